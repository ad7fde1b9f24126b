// Stand-in for MigraDoc.DocumentObjectModel.Unit (MigraDoc is not served under a usable licence):
// only the members WPDF_Renderer.ImagesToPdf calls. A length held in points.
namespace MigraDoc.DocumentObjectModel
{
    public struct Unit
    {
        private const double C_PointPerMillimeter = 72.0 / 25.4;

        private Unit(double point)
        {
            Point = point;
        }

        public double Point { get; }

        public static Unit FromPoint(double value) => new(value);

        public static Unit FromMillimeter(double value) => new(value * C_PointPerMillimeter);

        public static Unit operator -(Unit a, Unit b) => new(a.Point - b.Point);
    }
}
