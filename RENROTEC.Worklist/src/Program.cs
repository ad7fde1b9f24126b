using GARTEFEN.WildRose.Imaging.Magick;

namespace RENROTEC.Worklist;

internal static class Program
{
	/// <summary>
	/// The worklist program's start.
	/// </summary>
	[STAThread]
	static void Main()
	{
		// Magick.NET's native library is opened before System.Drawing (see Magick_Native); else the
		// first image sent to the PACS aborts the program.
		Magick_Native.LoadFirst();

		ApplicationConfiguration.Initialize();
		Application.Run(new FrmDMWorklist());
	}
}
