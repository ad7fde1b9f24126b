// Stand-in for MigraDoc.DocumentObjectModel.Shapes.Image (MigraDoc is not served under a usable
// licence): only the members WPDF_Renderer.ImagesToPdf calls.
namespace MigraDoc.DocumentObjectModel.Shapes
{
    public class Image
    {
        private Unit? _Width;
        private Unit? _Height;

        public Image(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public bool LockAspectRatio { get; set; }

        public Unit Width { set => _Width = value; }

        public Unit Height { set => _Height = value; }

        /// <summary>
        /// Size in points for an image of the given natural size: a set side is kept, an unset side
        /// follows the aspect ratio when locked, or the natural size otherwise.
        /// </summary>
        public void GetSize(double naturalWidth, double naturalHeight, out double width, out double height)
        {
            width = _Width?.Point ?? naturalWidth;
            height = _Height?.Point ?? naturalHeight;
            if (LockAspectRatio && naturalWidth > 0 && naturalHeight > 0)
            {
                if (_Width.HasValue && !_Height.HasValue)
                    height = width * naturalHeight / naturalWidth;
                else if (_Height.HasValue && !_Width.HasValue)
                    width = height * naturalWidth / naturalHeight;
            }
        }
    }
}
