/*
 * Stand-in for the few System.Windows.Media types (PresentationCore) that the form hands to GeoMap;
 * Mono has no PresentationCore. Only the members the form uses.
 */
namespace System.Windows.Media
{
    public struct Color
    {
        public byte A, R, G, B;

        public static Color FromRgb(byte r, byte g, byte b) => new Color { A = 255, R = r, G = g, B = b };

        internal Drawing.Color ToDrawingColor() => Drawing.Color.FromArgb(A, R, G, B);
    }

    public static class Colors
    {
        public static Color White => Color.FromRgb(255, 255, 255);
        public static Color Black => Color.FromRgb(0, 0, 0);
        public static Color DarkSlateGray => Color.FromRgb(47, 79, 79);
    }

    public class GradientStop
    {
        public GradientStop(Color color, double offset)
        {
            Color = color;
            Offset = offset;
        }

        public Color Color { get; }
        public double Offset { get; }
    }

    public class GradientStopCollection : List<GradientStop>
    {
    }

    public class SolidColorBrush
    {
        public SolidColorBrush(Color color) => Color = color;

        public Color Color { get; }
    }
}
