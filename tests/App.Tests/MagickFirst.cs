using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace App.Tests;

internal static class MagickFirst
{
    [DllImport("libdl.so.2")]
    private static extern IntPtr dlopen(string file, int flags);

    // Magick.Native carries its own GLib, cairo and fontconfig: loaded first and bound to itself
    // (RTLD_NOW | RTLD_DEEPBIND), it keeps to its own copies and libgdiplus to the system's.
    [ModuleInitializer]
    internal static void Init()
    {
        string arch = RuntimeInformation.ProcessArchitecture == Architecture.Arm64 ? "arm64" : "x64";
        dlopen(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, $"libMagick.Native-Q8-{arch}.dll.so"), 2 | 8);
    }
}
