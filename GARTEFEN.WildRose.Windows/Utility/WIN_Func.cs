using System.Drawing.Imaging;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;

namespace GARTEFEN.WildRose.Windows.Utility
{
    /// <summary>
    /// Screen, dialog, timing and image helpers for the forms.
    /// </summary>
    public static class WIN_Func
    {
        private static float _DpiScale;

        /// <summary>
        /// The screen's DPI over 96 (1 at 96 DPI, 1.5 at 144 DPI).
        /// </summary>
        public static float GetDpiScale()
        {
            if (_DpiScale > 0)
                return _DpiScale;
            try
            {
                using var g = Graphics.FromHwnd(IntPtr.Zero);
                _DpiScale = g.DpiX / 96f;
            }
            catch (Exception)
            {
                _DpiScale = 1f;
            }
            if (_DpiScale <= 0)
                _DpiScale = 1f;
            return _DpiScale;
        }

        /// <summary>
        /// Lets the user pick a folder; returns the folder, or an empty string when cancelled.
        /// </summary>
        public static string ShowFolderBrowserDialog(string description, bool showNewFolderButton = false)
        {
            using var dialog = new FolderBrowserDialog
            {
                Description = description,
                ShowNewFolderButton = showNewFolderButton,
            };
            return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedPath : string.Empty;
        }

        /// <summary>
        /// Runs action once after delayMs, on the calling thread's synchronization context (the UI
        /// thread when called from it), else on a pool thread.
        /// </summary>
        public static void RunAfterDelay(int delayMs, Action action)
        {
            var context = SynchronizationContext.Current;
            Task.Delay(Math.Max(0, delayMs)).ContinueWith(_ =>
            {
                if (context != null)
                    context.Post(_ => action(), null);
                else
                    action();
            });
        }

        /// <summary>
        /// Saves the image file src as dest in format (Jpg with quality 1..100), scaled to
        /// resizeWidth pixels wide with the same aspect when resizeWidth is above 0.
        /// </summary>
        public static WC_Result ConvertImage(string src, EW_ImageFormat format, int quality, int resizeWidth, string dest)
        {
            ImageFormat? imageFormat = format switch
            {
                EW_ImageFormat.Png => ImageFormat.Png,
                EW_ImageFormat.Jpg => ImageFormat.Jpeg,
                EW_ImageFormat.Bmp => ImageFormat.Bmp,
                _ => null,
            };
            if (imageFormat == null)
                return WC_Result.NotSupport($"Image format {format} is not supported");

            try
            {
                using var source = Image.FromFile(src);
                Image image = source;
                if (resizeWidth > 0 && resizeWidth != source.Width)
                {
                    int height = Math.Max(1, (int)Math.Round((double)source.Height * resizeWidth / source.Width));
                    image = new Bitmap(source, resizeWidth, height);
                }
                try
                {
                    if (imageFormat.Equals(ImageFormat.Jpeg))
                    {
                        var codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
                        using var parameters = new EncoderParameters(1);
                        parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)Math.Max(1, Math.Min(100, quality)));
                        image.Save(dest, codec, parameters);
                    }
                    else
                    {
                        image.Save(dest, imageFormat);
                    }
                }
                finally
                {
                    if (!ReferenceEquals(image, source))
                        image.Dispose();
                }
                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                return WC_Result.Fail(ex);
            }
        }
    }
}
