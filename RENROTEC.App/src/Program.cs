/*
 * Starts the gateway manager. It loads Magick's native library, validates the license into
 * DM_Common, then runs FormMain on the STA thread.
 */
using GARTEFEN.WildRose.Imaging.Magick;
using GARTEFEN.WildRose.License;
using RENROTEC.Share;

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
            DM_Common.License = WL_License.Validate(DM_Common.SerialInfo);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
