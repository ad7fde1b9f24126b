using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using GARTEFEN.WildRose.WClass;

namespace GARTEFEN.WildRose.Windows.Utility
{
    /// <summary>
    /// Connects a UNC share with a user and password (Windows: WNetAddConnection2). A local folder
    /// needs no connection and always succeeds.
    /// </summary>
    public static class WIN_NetDrive
    {
        private const int RESOURCETYPE_DISK = 1;
        private const int ERROR_SESSION_CREDENTIAL_CONFLICT = 1219;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class NETRESOURCE
        {
            public int Scope;
            public int Type = RESOURCETYPE_DISK;
            public int DisplayType;
            public int Usage;
            public string? LocalName;
            public string? RemoteName;
            public string? Comment;
            public string? Provider;
        }

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetAddConnection2(NETRESOURCE netResource, string? password, string? username, int flags);

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetCancelConnection2(string name, int flags, bool force);

        private static bool IsWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

        private static bool IsUNCPath(string? path)
        {
            return !String.IsNullOrWhiteSpace(path) && (path!.StartsWith(@"\\") || path.StartsWith("//"));
        }

        public static WC_Result Connect(string? uncPath, string? userId, string? password)
        {
            // 연결이 필요없는 로컬 폴더
            if (!IsUNCPath(uncPath))
            {
                return WC_Result.Ok();
            }

            try
            {
                if (!IsWindows)
                {
                    // No Windows networking here: a share is usable only when it is already mounted.
                    return Directory.Exists(uncPath) ? WC_Result.Ok() : WC_Result.Fail($"Network folder is not reachable: {uncPath}");
                }

                var res = new NETRESOURCE { RemoteName = uncPath!.TrimEnd('\\') };
                int code = WNetAddConnection2(res, String.IsNullOrEmpty(password) ? null : password, String.IsNullOrEmpty(userId) ? null : userId, 0);
                // Already connected with other credentials: the share is usable.
                if (code == 0 || code == ERROR_SESSION_CREDENTIAL_CONFLICT)
                {
                    return WC_Result.Ok();
                }
                return WC_Result.Fail(new Win32Exception(code));
            }
            catch (Exception ex)
            {
                return WC_Result.Fail(ex);
            }
        }

        public static WC_Result Disconnect(string? uncPath)
        {
            if (!IsUNCPath(uncPath) || !IsWindows)
            {
                return WC_Result.Ok();
            }

            try
            {
                int code = WNetCancelConnection2(uncPath!.TrimEnd('\\'), 0, true);
                return code == 0 ? WC_Result.Ok() : WC_Result.Fail(new Win32Exception(code));
            }
            catch (Exception ex)
            {
                return WC_Result.Fail(ex);
            }
        }
    }
}
