using System.Runtime.InteropServices;

namespace GARTEFEN.WildRose.Imaging.Magick;

/// <summary>
/// Magick.NET's native library carries its own GLib, cairo and fontconfig. Under Mono it is opened
/// before libgdiplus (System.Drawing, WinForms), its symbols bound to itself, so that each keeps its
/// own copies; loaded the usual way, either order aborts the process. Programs call this first.
/// </summary>
public static class Magick_Native {
   [DllImport("libdl.so.2")]
   private static extern IntPtr dlopen(string file, int flags);

   public static void LoadFirst() {
      if (Environment.OSVersion.Platform != PlatformID.Unix) return;
      string arch = RuntimeInformation.ProcessArchitecture == Architecture.Arm64 ? "arm64" : "x64";
      string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, $"libMagick.Native-Q8-{arch}.dll.so");
      // RTLD_NOW | RTLD_DEEPBIND
      if (File.Exists(path) && dlopen(path, 0x2 | 0x8) == IntPtr.Zero) {
         throw new DllNotFoundException(path);
      }
   }
}
