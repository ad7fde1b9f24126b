/*
 * Enables visual styles and GDI text rendering before any window is created.
 */
using System.Windows.Forms;

namespace RENROTEC.Worklist; 

internal static class ApplicationConfiguration
{
	public static void Initialize()
	{
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);
	}
}
