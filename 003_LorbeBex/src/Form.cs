/*
 * Defines a Windows Forms window whose disposal simply passes to the base form, and a private
 * class pairing an EnumMethod value with a description string.
 */
using MultiCriteriaDecisionMaking.Enums;

namespace LorbeBex
{
    public class Form : System.Windows.Forms.Form
    {
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private class MethodValueDescription
        {
            public EnumMethod Value { get; set; }
            public string Description { get; set; }
        }
    }
}
