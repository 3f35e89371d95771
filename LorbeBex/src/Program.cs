/*
 * Runs the program's Form in a Windows Forms message loop on an STA thread.
 */
namespace LorbeBex
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            System.Windows.Forms.Application.Run(new Form());
        }
    }
}
