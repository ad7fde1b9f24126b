using System.IO;
using System.Runtime.InteropServices;

namespace RENROTEC.App
{
    internal static class Program
    {
        private const int RTLD_NOW = 2;
        private const int RTLD_DEEPBIND = 8;

        [DllImport("libdl.so.2")]
        private static extern IntPtr dlopen(string file, int flags);

        /// <summary>
        /// The gateway manager.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            LoadMagickNative();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }

        /// <summary>
        /// Magick.NET's native library carries its own GLib, cairo and fontconfig. Loaded before
        /// libgdiplus (System.Drawing, WinForms) and bound to itself, it keeps to its own copies and
        /// libgdiplus to the system's; loaded the usual way, either order crashes under Mono.
        /// </summary>
        private static void LoadMagickNative()
        {
            string arch = RuntimeInformation.ProcessArchitecture == Architecture.Arm64 ? "arm64" : "x64";
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, $"libMagick.Native-Q8-{arch}.dll.so");
            if (File.Exists(path))
            {
                dlopen(path, RTLD_NOW | RTLD_DEEPBIND);
            }
        }
    }
}
