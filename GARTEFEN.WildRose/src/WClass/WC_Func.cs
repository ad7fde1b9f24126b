using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

namespace GARTEFEN.WildRose.WClass
{
    /// <summary>
    /// Common helpers for paths, files, names and numbers. Paths may be written with Windows
    /// separators; MakePath turns them into the separator of the running system.
    /// </summary>
    public static class WC_Func
    {
        private static int _UniqueNumber;

        #region path
        /// <summary>
        /// Executable folder (the application base folder).
        /// </summary>
        public static string GetExecutePath()
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
        }

        /// <summary>
        /// Joins basePath and path; a null basePath means the executable folder.
        /// </summary>
        public static string MakePath(string? basePath = null, string? path = null)
        {
            basePath ??= GetExecutePath();
            string result = string.IsNullOrEmpty(path) ? basePath : Path.Combine(basePath, path);
            return result.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Path of the sub folder name under root, created on request.
        /// </summary>
        public static string MakeFolder(string root, string name, bool create)
        {
            string path = MakePath(root, name);
            if (create)
            {
                EnsureFolderPath(path);
            }
            return path;
        }

        /// <summary>
        /// True when path is not empty, holds no invalid character and, if rooted is true, is an
        /// absolute path.
        /// </summary>
        public static bool IsValidPath(string? path, bool rooted = true)
        {
            if (string.IsNullOrWhiteSpace(path)) return false;
            if (path!.IndexOfAny(Path.GetInvalidPathChars()) >= 0) return false;
            try
            {
                if (rooted && !Path.IsPathRooted(path.Replace('\\', Path.DirectorySeparatorChar))) return false;
                Path.GetFullPath(path);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static string ExtractFileName(this string path, bool withExtension = true)
        {
            if (string.IsNullOrEmpty(path)) return string.Empty;
            string name = path.Substring(path.LastIndexOfAny(['\\', '/']) + 1);
            return withExtension ? name : Path.GetFileNameWithoutExtension(name);
        }

        public static string ExtractDirectory(string path)
        {
            if (string.IsNullOrEmpty(path)) return string.Empty;
            int idx = path.LastIndexOfAny(['\\', '/']);
            return idx < 0 ? string.Empty : path.Substring(0, idx);
        }

        public static string ExtractFileExtension(string path, bool withDot)
        {
            string ext = Path.GetExtension(ExtractFileName(path, true));
            return withDot || ext.Length == 0 ? ext : ext.Substring(1);
        }

        public static bool FileExists(this string? path)
        {
            return !string.IsNullOrEmpty(path) && File.Exists(path);
        }

        /// <summary>
        /// Creates the folder when missing; false when the path is invalid or cannot be made.
        /// </summary>
        public static bool EnsureFolderPath(string? folder)
        {
            if (!IsValidPath(folder, false)) return false;
            try
            {
                Directory.CreateDirectory(folder!.Replace('\\', Path.DirectorySeparatorChar));
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Creates the folder the file goes into.
        /// </summary>
        public static bool EnsureFilePath(string? filePath)
        {
            if (!IsValidPath(filePath, false)) return false;
            string folder = ExtractDirectory(filePath!);
            return folder.Length == 0 || EnsureFolderPath(folder);
        }

        /// <summary>
        /// Replaces the characters a file name cannot hold with '_'.
        /// </summary>
        public static string AdjustToFileName(string name)
        {
            char[] invalid = Path.GetInvalidFileNameChars().Concat(['\\', '/', ':', '*', '?', '"', '<', '>', '|']).ToArray();
            return new string((name ?? string.Empty).Select(c => invalid.Contains(c) ? '_' : c).ToArray());
        }

        public static List<string> GetDirFiles(string dir, string pattern, bool recursive)
        {
            if (!Directory.Exists(dir)) return new List<string>();
            return Directory.GetFiles(dir, pattern, recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly).ToList();
        }
        #endregion

        #region file
        public static bool MoveFile(string src, string dst, bool overwrite)
        {
            try
            {
                if (!EnsureFilePath(dst)) return false;
                if (File.Exists(dst))
                {
                    if (!overwrite) return false;
                    File.Delete(dst);
                }
                File.Move(src, dst);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool DeleteFile(string path)
        {
            try
            {
                if (File.Exists(path)) File.Delete(path);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// True when the file can be opened for exclusive access (no one else writes it).
        /// </summary>
        public static bool IsFileExclusive(string path)
        {
            try
            {
                using var fs = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes the folder when it holds no file and no sub folder.
        /// </summary>
        public static bool DeleteEmptyDirctory(string folder)
        {
            try
            {
                if (!Directory.Exists(folder) || Directory.EnumerateFileSystemEntries(folder).Any()) return false;
                Directory.Delete(folder);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region names and numbers
        public static string MakeGUID()
        {
            return Guid.NewGuid().ToString("N").ToUpperInvariant();
        }

        /// <summary>
        /// Random 8 character name, with the extension when one is given.
        /// </summary>
        public static string GetRandomName(string? ext)
        {
            string name = Path.GetFileNameWithoutExtension(Path.GetRandomFileName());
            return string.IsNullOrEmpty(ext) ? name : $"{name}.{ext!.TrimStart('.')}";
        }

        /// <summary>
        /// Process-wide counter, 0 to 999 and round again.
        /// </summary>
        public static int GetUniqueNumber()
        {
            return (int)((uint)Interlocked.Increment(ref _UniqueNumber) % 1000);
        }

        public static int EnsureNumberDef(int value, int min, int max, int def)
        {
            return value < min || value > max ? def : value;
        }

        /// <summary>
        /// Puts the two values in ascending order.
        /// </summary>
        public static void SwapRange<T>(ref T start, ref T end) where T : IComparable<T>
        {
            if (start.CompareTo(end) > 0)
            {
                (start, end) = (end, start);
            }
        }

        /// <summary>
        /// Seconds as "1h 2m 3s", zero parts left out.
        /// </summary>
        public static string ToIntervalString(this int seconds)
        {
            var t = TimeSpan.FromSeconds(seconds);
            var parts = new List<string>();
            if ((int)t.TotalHours > 0) parts.Add($"{(int)t.TotalHours}h");
            if (t.Minutes > 0) parts.Add($"{t.Minutes}m");
            if (t.Seconds > 0 || parts.Count == 0) parts.Add($"{t.Seconds}s");
            return string.Join(" ", parts);
        }

        public static string[] SplitLines(string text)
        {
            return (text ?? string.Empty).Split(["\r\n", "\r", "\n"], StringSplitOptions.None);
        }

        /// <summary>
        /// True when a and b are equal or start with the same minLength characters (ignoring case).
        /// </summary>
        public static bool IsSimilar(string a, string b, int minLength)
        {
            if (a == null || b == null) return false;
            if (string.Equals(a, b, StringComparison.OrdinalIgnoreCase)) return true;
            if (minLength <= 0 || a.Length < minLength || b.Length < minLength) return false;
            return string.Compare(a, 0, b, 0, minLength, StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Applies pattern to src; extracted is the first group when the pattern has one, else the
        /// whole match. No match or a bad pattern fails.
        /// </summary>
        public static WC_Result RegularExpress(string src, string pattern, out string extracted)
        {
            extracted = string.Empty;
            try
            {
                Match m = Regex.Match(src ?? string.Empty, pattern);
                if (!m.Success) return WC_Result.Fail($"No match: {pattern}");
                extracted = m.Groups.Count > 1 ? m.Groups[1].Value : m.Value;
                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                return WC_Result.Fail(ex);
            }
        }

        /// <summary>
        /// The date of the given day in the current week (weeks start on Monday).
        /// </summary>
        public static DateTime GetDayOfWeek(DayOfWeek day)
        {
            DateTime today = DateTime.Today;
            int offset = ((int)today.DayOfWeek + 6) % 7;
            int target = ((int)day + 6) % 7;
            return today.AddDays(target - offset);
        }
        #endregion
    }
}
