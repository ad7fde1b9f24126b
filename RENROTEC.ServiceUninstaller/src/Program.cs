/*
 * Uninstalls every installed service whose file in the executable's folder matches the service
 * file pattern, deletes that file and its config file, and returns 0, or -1 at the first failed
 * uninstall.
 */
using System.IO;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.Windows.Utility;
using RENROTEC.Share;

class Program
{
  static int Main(string[] args)
  {
    //========================================================
    // 현재 폴더의 모든 서비스를 언인스톨한다. 
    //========================================================
    var pattern = DM_Convension.GetServiceFilePattern();
    var allSvc = WC_Func.GetDirFiles(WC_Func.GetExecutePath(), pattern, false);
    if (allSvc != null && allSvc.Count >0)
    {
      foreach (var f in allSvc)
      {
        var serviceName = WC_Func.ExtractFileName(f, false);

        if (WIN_Service.IsInstalled(serviceName))
        {
          // 제거
          if (WIN_Service.UninstallWait(serviceName, true, 5).IsFailed == true)
          {
            // Returning here skips deletion of this service's files and leaves every later file
            // unprocessed.
            return -1;
          }
        }

        //=============================================
        // 제거후 지운다. 
        //=============================================
        try
        {
          // Any delete error is swallowed, so a locked file neither stops the loop nor changes the
          // exit code.
          if (File.Exists(f))
          {
            File.Delete(f);
          }

          var v = DM_Convension.GetServiceConfigFilePath(serviceName);
          if (File.Exists(v))
          {
            File.Delete(v);
          }
        }
        catch
        {
          // do nothing
        }
      }
    }
    return 0;
  }
}
