/*
 * Stand-in for LiveChartsCore.SkiaSharpView.WinForms.PolarChart, which is not served. A plain WinForms
 * control holding the axes and series the form sets; it hands them to the served LiveChartsCore
 * SKPolarChart, which draws the chart into an image that is painted on the control.
 */
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using LiveChartsCore.SkiaSharpView.SKCharts;
using SkiaSharp;

namespace LiveChartsCore.SkiaSharpView.WinForms
{
    public class PolarChart : Control
    {
        public PolarChart()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
        }

        public IEnumerable<PolarAxis> AngleAxes { get; set; } = new List<PolarAxis>();

        public IEnumerable<PolarAxis> RadiusAxes { get; set; } = new List<PolarAxis>();

        public IEnumerable<ISeries> Series { get; set; } = new ObservableCollection<ISeries>();

        /// <summary>
        /// Redraws the chart with the current axes and series.
        /// </summary>
        public new void Update()
        {
            Invalidate();
            base.Update();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Width <= 0 || Height <= 0)
                return;
            SKPolarChart chart = new SKPolarChart
            {
                Width = Width,
                Height = Height,
                Background = new SKColor(BackColor.R, BackColor.G, BackColor.B, BackColor.A),
                AngleAxes = AngleAxes,
                RadiusAxes = RadiusAxes,
                Series = Series
            };
            using SKImage image = chart.GetImage();
            using SKData png = image.Encode(SKEncodedImageFormat.Png, 100);
            using Bitmap bitmap = new Bitmap(png.AsStream());
            e.Graphics.DrawImage(bitmap, 0, 0);
        }
    }
}
