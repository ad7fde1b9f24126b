using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Worklist.Tests;

internal static class MagickFirst
{
    [DllImport("libdl.so.2")]
    private static extern IntPtr dlopen(string file, int flags);

    [ModuleInitializer]
    internal static void Init()
    {
        var arch = RuntimeInformation.ProcessArchitecture == Architecture.Arm64 ? "arm64" : "x64";
        var h = dlopen(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, $"libMagick.Native-Q8-{arch}.dll.so"), 0x1 | 0x8);
        if (h == IntPtr.Zero) throw new Exception("dlopen failed");
    }
}
