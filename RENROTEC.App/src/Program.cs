/*
 * Loads the native Magick library first, then runs FormMain as the application's message loop with
 * visual styles enabled.
 */
using GARTEFEN.WildRose.Imaging.Magick;

namespace RENROTEC.App
{
    internal static class Program
    {
        /// <summary>
        /// The gateway manager.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Magick_Native.LoadFirst();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
