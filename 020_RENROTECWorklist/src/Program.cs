using System.Runtime.InteropServices;
using GARTEFEN.WildRose.WClass;

namespace RENROTEC.Worklist;

internal static class Program
{
	private const int RTLD_LAZY = 0x1;
	private const int RTLD_DEEPBIND = 0x8;

	[DllImport("libdl.so.2")]
	private static extern IntPtr dlopen(string file, int flags);

	/// <summary>
	/// The worklist program's start.
	/// </summary>
	[STAThread]
	static void Main()
	{
		// Magick.NET's native library carries its own GLib, cairo and fontconfig. Under Mono it is
		// opened first with its symbols bound to itself, so that it and System.Drawing (libgdiplus)
		// each keep their own copies; else the first image sent to the PACS aborts the program.
		if (Environment.OSVersion.Platform == PlatformID.Unix)
		{
			var arch = RuntimeInformation.ProcessArchitecture == Architecture.Arm64 ? "arm64" : "x64";
			dlopen(WC_Func.MakePath(null, $"libMagick.Native-Q8-{arch}.dll.so"), RTLD_LAZY | RTLD_DEEPBIND);
		}

		ApplicationConfiguration.Initialize();
		Application.Run(new FrmDMWorklist());
	}
}
