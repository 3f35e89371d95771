/*
 * Stand-in for LiveCharts.WinForms.GeoMap (a WPF heat map hosted in WinForms), which is not served and
 * needs WPF, which Mono lacks. A plain WinForms control: draws the lands of the map file given as Source
 * (<LvcMap> with Width, Height and Shapes/MapShape of Id, Name and an SVG Path of M, L and Z commands),
 * fills each by its HeatMap value between the gradient's colours (DefaultLandFill where it has none),
 * raises LandClick with the clicked land's MapData, and gives as Child a LiveCharts.Wpf.GeoMap whose
 * UpdateKey sets a heat and repaints.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Media;
using System.Xml.Linq;
using LiveCharts.Maps;

namespace LiveCharts.WinForms
{
    public class GeoMap : UserControl
    {
        private readonly List<(MapData land, GraphicsPath path)> lands = new();
        private SizeF mapSize = new SizeF(1, 1);
        private string source;

        public GeoMap()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            Child = new Wpf.GeoMap(this);
        }

        public event Action<object, MapData> LandClick;

        public Dictionary<string, double> HeatMap { get; set; } = new();

        public GradientStopCollection GradientStopCollection { get; set; } = new();

        public SolidColorBrush DefaultLandFill { get; set; }

        public SolidColorBrush LandStroke { get; set; }

        public double LandStrokeThickness { get; set; } = 1;

        /// <summary>
        /// This stub keeps the value but never reads it, so the map neither zooms nor pans; in
        /// LiveCharts, true lets the user zoom and pan.
        /// </summary>
        public bool EnableZoomingAndPanning { get; set; }

        public bool BackColorTransparent { get; set; }

        public Wpf.GeoMap Child { get; }

        public string Source
        {
            get => source;
            set
            {
                source = value;
                XElement map = XElement.Load(value);
                mapSize = new SizeF(float.Parse(map.Element("Width").Value, CultureInfo.InvariantCulture),
                    float.Parse(map.Element("Height").Value, CultureInfo.InvariantCulture));
                lands.Clear();
                foreach (XElement shape in map.Element("Shapes").Elements("MapShape"))
                {
                    MapData land = new MapData { Id = shape.Element("Id").Value, Name = shape.Element("Name")?.Value, Data = shape.Element("Path").Value };
                    lands.Add((land, ParsePath(land.Data)));
                }
                Invalidate();
            }
        }

        /// <summary>
        /// Only M, L and Z are understood, and every number pair is taken as absolute coordinates.
        /// SVG path data also has curve commands and treats lowercase commands as relative.
        /// </summary>
        private static GraphicsPath ParsePath(string data)
        {
            GraphicsPath path = new GraphicsPath();
            List<PointF> figure = new();
            string[] tokens = data.Replace(",", " ").Split(new[] { ' ', '\n', '\r', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < tokens.Length; i++)
            {
                string token = tokens[i].ToUpperInvariant();
                if ((token == "M" || token == "Z") && figure.Count > 1)
                {
                    path.AddPolygon(figure.ToArray());
                    figure.Clear();
                }
                if (token == "M" || token == "L" || token == "Z")
                    continue;
                figure.Add(new PointF(float.Parse(tokens[i], CultureInfo.InvariantCulture), float.Parse(tokens[++i], CultureInfo.InvariantCulture)));
            }
            if (figure.Count > 1)
                path.AddPolygon(figure.ToArray());
            return path;
        }

        private Matrix MapToControl()
        {
            float scale = Math.Min(Width / mapSize.Width, Height / mapSize.Height);
            Matrix matrix = new Matrix();
            matrix.Translate((Width - mapSize.Width * scale) / 2, (Height - mapSize.Height * scale) / 2);
            matrix.Scale(scale, scale);
            return matrix;
        }

        private System.Drawing.Color HeatColor(double heat, double min, double max)
        {
            List<GradientStop> stops = GradientStopCollection.OrderBy(stop => stop.Offset).ToList();
            double offset = max > min ? (heat - min) / (max - min) : 0;
            GradientStop lower = stops.LastOrDefault(stop => stop.Offset <= offset) ?? stops.First();
            GradientStop upper = stops.FirstOrDefault(stop => stop.Offset >= offset) ?? stops.Last();
            double t = upper.Offset > lower.Offset ? (offset - lower.Offset) / (upper.Offset - lower.Offset) : 0;
            int Mix(byte from, byte to) => (int)Math.Round(from + (to - from) * t);
            return System.Drawing.Color.FromArgb(Mix(lower.Color.A, upper.Color.A), Mix(lower.Color.R, upper.Color.R),
                Mix(lower.Color.G, upper.Color.G), Mix(lower.Color.B, upper.Color.B));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.Transform = MapToControl();
            double min = HeatMap.Count > 0 ? HeatMap.Values.Min() : 0;
            double max = HeatMap.Count > 0 ? HeatMap.Values.Max() : 0;
            using Pen pen = new Pen(LandStroke?.Color.ToDrawingColor() ?? System.Drawing.Color.Black, (float)LandStrokeThickness / e.Graphics.Transform.Elements[0]);
            foreach ((MapData land, GraphicsPath path) in lands)
            {
                System.Drawing.Color fill = HeatMap.TryGetValue(land.Id, out double heat) && GradientStopCollection.Count > 0
                    ? HeatColor(heat, min, max)
                    : DefaultLandFill?.Color.ToDrawingColor() ?? System.Drawing.Color.White;
                using SolidBrush brush = new SolidBrush(fill);
                e.Graphics.FillPath(brush, path);
                e.Graphics.DrawPath(pen, path);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            Matrix matrix = MapToControl();
            matrix.Invert();
            PointF[] point = { e.Location };
            matrix.TransformPoints(point);
            foreach ((MapData land, GraphicsPath path) in lands)
            {
                if (path.IsVisible(point[0]))
                {
                    LandClick?.Invoke(this, land);
                    return;
                }
            }
        }
    }
}

namespace LiveCharts.Wpf
{
    /// <summary>
    /// Stand-in for the WPF map inside the WinForms host: updates one land's heat.
    /// </summary>
    public class GeoMap
    {
        private readonly WinForms.GeoMap host;

        internal GeoMap(WinForms.GeoMap host) => this.host = host;

        public void UpdateKey(string key, double value)
        {
            host.HeatMap[key] = value;
            host.Invalidate();
        }
    }
}

namespace LiveCharts.Maps
{
    /// <summary>
    /// One land of the map file.
    /// </summary>
    public class MapData
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Data { get; set; }
    }
}
