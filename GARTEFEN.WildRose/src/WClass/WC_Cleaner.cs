/*
 * Deletes expired files and date-named folders under a root folder, either as a worker thread
 * (DoPrepare, then DoWork with the base CancelToken) or on demand through Clean. Mode picks the
 * layout: plain files, yyyyMMdd folders, yyyyMM/dd folders or yyyy/MM/dd folders. Each layout
 * walker builds a cutoff of today minus PeriodDays and compares folder names with it as strings.
 * Older folders are deleted whole, newer ones are kept, and the cutoff day's folder goes to the
 * file cleaner, which judges files by creation date. Each walker returns true only when its folder
 * was left with nothing it counts, so a parent can remove an emptied month or year.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Globalization;
using System.IO;
using System.Threading;

using static GARTEFEN.WildRose.WExtension.Ext_String;

namespace GARTEFEN.WildRose.WClass
{
    public class WC_Cleaner(ILogger logger)
        : WC_ParameterizedThread<WC_CleanerParam>(logger)
    {
        #region Override Methods
        /// <summary>
        /// Runs before DoWork: Filter goes through EnsureString with "*.*" as its argument, and the
        /// result is whether the target folder exists.
        /// </summary>
        protected override bool DoPrepare(WC_CleanerParam p)
        {
            p.Filter = p.Filter.EnsureString("*.*");
            return Directory.Exists(p.Folder);
        }

        /// <summary>
        /// Dispatches on Mode with the thread's CancelToken; the walker's bool result is not passed
        /// on, and 0 is returned in every case.
        /// </summary>
        protected override int DoWork(WC_CleanerParam p)
        {
            switch (p.Mode)
            {
                case WC_CleanerParam.SubFolderMode.YYYYMMDD:
                    if (CleanYYYYMMDD(p, CancelToken))
                    {
                        _ = p.DeleteFolder;
                    }
                    break;
                case WC_CleanerParam.SubFolderMode.YYYYMM_DD:
                    if (CleanYYYYMM_DD(p, CancelToken))
                    {
                        _ = p.DeleteFolder;
                    }
                    break;
                case WC_CleanerParam.SubFolderMode.YYYY_MM_DD:
                    if (CleanYYYY_MM_DD(p, CancelToken))
                    {
                        _ = p.DeleteFolder;
                    }
                    break;
                // Any Mode other than the three folder layouts cleans plain files directly in
                // Folder.
                default:
                    if (CleanDirectory(p, CancelToken))
                    {
                        _ = p.DeleteFolder;
                    }
                    break;
            }
            return 0;
        }
        #endregion

        #region public methods
        /// <summary>
        /// Same dispatch as DoWork, but with a caller-supplied token that may be null. DoPrepare is
        /// not run here, so Filter is used as given and a missing folder simply makes the walker
        /// return false.
        /// </summary>
        public void Clean(WC_CleanerParam param, CancellationToken? stopToken)
        {
            switch (param.Mode)
            {
                case WC_CleanerParam.SubFolderMode.YYYYMMDD:
                    if (CleanYYYYMMDD(param, stopToken))
                    {
                        _ = param.DeleteFolder;
                    }
                    break;
                case WC_CleanerParam.SubFolderMode.YYYYMM_DD:
                    if (CleanYYYYMM_DD(param, stopToken))
                    {
                        _ = param.DeleteFolder;
                    }
                    break;
                case WC_CleanerParam.SubFolderMode.YYYY_MM_DD:
                    if (CleanYYYY_MM_DD(param, stopToken))
                    {
                        _ = param.DeleteFolder;
                    }
                    break;
                default:
                    if (CleanDirectory(param, stopToken))
                    {
                        _ = param.DeleteFolder;
                    }
                    break;
            }
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Compares calendar days only, so a file created on the cutoff day itself is kept.
        /// Example: with a cutoff seven days back, a file created eight days ago is expired and one
        /// created seven days ago is not.
        /// </summary>
        private static bool IsExpired(string file, DateTime criteria)
        {
            return File.GetCreationTime(file).Date < criteria.Date;
        }

        #region clean sub folders
        /// <summary>
        /// Clean files in the folder
        /// </summary>
        private bool CleanDirectory(WC_CleanerParam param, CancellationToken? stopToken)
        {
            return CleanDirectory(param.Folder, param.Filter, param.PeriodDays, stopToken);
        }

        /// <summary>
        /// Clean files in the folder
        /// </summary>
        private bool CleanDirectory(string folder, string filter, int peridoDays, CancellationToken? stopToken)
        {
            if (!Directory.Exists(folder))
            {
                return false;
            }

            // A PeriodDays of zero or less deletes every matching file regardless of age; a
            // negative value would also push expiredDate into the future.
            bool deleteAll = peridoDays <= 0;
            DateTime expiredDate = DateTime.Now.Date.AddDays(-peridoDays);

            try
            {
                // Starts true and turns false once any kept file is seen, so the result means
                // "everything matched was removed".
                bool isExpired = true;
                foreach (string file in Directory.EnumerateFiles(folder, filter))
                {
                    // Cancellation returns false at once; files already deleted stay deleted.
                    if (stopToken?.IsCancellationRequested == true)
                    {
                        return false;
                    }
                    // Files with the System attribute are neither deleted nor counted as kept.
                    if ((File.GetAttributes(file) & FileAttributes.System) != FileAttributes.System)
                    {
                        if (deleteAll || IsExpired(file, expiredDate))
                        {
                            File.Delete(file);
                        }
                        else
                        {
                            isExpired = false;
                        }
                    }
                }

                // A narrower filter can leave non-matching files behind, so emptiness is
                // re-checked against all files before reporting the folder as expired.
                if (isExpired && filter != "*.*")
                {
                    isExpired = Directory.GetFiles(folder, "*.*").Length == 0;
                }

                return isExpired;
            }
            catch (Exception e)
            {
                Logger?.LogError(e, "Unhandled exception occurred : {Error}", e.Message);
                return false;
            }
        }

        /// <summary>
        /// Clean folder: yyyyMMdd
        /// </summary>
        private bool CleanYYYYMMDD(WC_CleanerParam param, CancellationToken? stopToken)
        {
            if (!Directory.Exists(param.Folder))
            {
                return false;
            }

            // Names are compared with the cutoff as fixed-width digit strings, so ordinal order
            // matches date order. Example: with PeriodDays = 7, any folder named earlier than the
            // cutoff day is removed with all its contents.
            bool deleteAll = param.PeriodDays <= 0;
            DateTime expiredDate = DateTime.Now.Date.AddDays(-param.PeriodDays);
            string yyyyMMdd = expiredDate.ToString("yyyyMMdd");

            try
            {
                bool isExpired = true;
                // Only direct subfolders are examined; loose files in the root are not deleted
                // here, only checked at the end.
                foreach (string yyyyMMddPath in Directory.EnumerateDirectories(param.Folder, "*", SearchOption.TopDirectoryOnly))
                {
                    if (stopToken?.IsCancellationRequested == true)
                    {
                        return false;
                    }

                    string yyyyMMddName = WC_Func.ExtractFileName(yyyyMMddPath, true);
                    // A folder whose name is not a valid yyyyMMdd value is left untouched, and its
                    // presence keeps the root from being reported as expired.
                    if (!DateTime.TryParseExact(yyyyMMddName, "yyyyMMdd", null, DateTimeStyles.None, out _))
                    {
                        isExpired = false;
                        continue;
                    }

                    int result = string.Compare(yyyyMMddName, yyyyMMdd, StringComparison.Ordinal);
                    if (deleteAll || result < 0)
                    {
                        Directory.Delete(yyyyMMddPath, true);
                    }
                    else if (result > 0)
                    {
                        isExpired = false;
                    }
                    else
                    {
                        WC_CleanerParam subParam = (WC_CleanerParam)param.Clone();
                        subParam.Folder = yyyyMMddPath;
                        if (!CleanDirectory(subParam, stopToken))
                        {
                            isExpired = false;
                        }
                    }
                }

                // Even when every dated folder is gone, a remaining file directly in the root
                // keeps the result false.
                if (isExpired)
                {
                    isExpired = Directory.GetFiles(param.Folder, "*.*").Length == 0;
                }

                return isExpired;
            }
            catch (Exception e)
            {
                Logger?.LogError(e, "Unhandled exception occurred : {Error}", e.Message);
                return false;
            }
        }

        /// <summary>
        /// Clean folder: yyyyMM/dd
        /// </summary>
        private bool CleanYYYYMM_DD(WC_CleanerParam param, CancellationToken? stopToken)
        {
            if (!Directory.Exists(param.Folder))
            {
                return false;
            }

            bool deleteAll = param.PeriodDays <= 0;
            DateTime expiredDate = DateTime.Now.Date.AddDays(-param.PeriodDays);
            // Month and day are compared separately: yyyyMM against the top-level names, then dd
            // against the names inside the cutoff month.
            string yyyyMM = expiredDate.ToString("yyyyMM");
            string dd = expiredDate.ToString("dd");

            try
            {
                bool isExpired = true;
                foreach (string yyyyMMPath in Directory.EnumerateDirectories(param.Folder, "*", SearchOption.TopDirectoryOnly))
                {
                    if (stopToken?.IsCancellationRequested == true)
                    {
                        return false;
                    }

                    string yyyyMMName = WC_Func.ExtractFileName(yyyyMMPath, true);
                    if (!DateTime.TryParseExact(yyyyMMName, "yyyyMM", null, DateTimeStyles.None, out _))
                    {
                        isExpired = false;
                        continue;
                    }

                    // Months older than the cutoff month go whole; for the cutoff month itself the
                    // day folders inside are examined.
                    int result = string.Compare(yyyyMMName, yyyyMM, StringComparison.Ordinal);
                    if (deleteAll || result < 0)
                    {
                        Directory.Delete(yyyyMMPath, true);
                    }
                    else if (result > 0)
                    {
                        isExpired = false;
                    }
                    else
                    {
                        // Tracks whether the cutoff month can be removed entirely: it stays true
                        // only if every day folder in it was deleted or fully emptied.
                        bool isMonthExpired = true;
                        foreach (string ddPath in Directory.EnumerateDirectories(yyyyMMPath, "*", SearchOption.TopDirectoryOnly))
                        {
                            if (stopToken?.IsCancellationRequested == true)
                            {
                                return false;
                            }

                            string ddName = WC_Func.ExtractFileName(ddPath, true);
                            // "dd" accepts only valid day numbers, so names like "00" or "32" are
                            // kept and block the month's removal.
                            if (!DateTime.TryParseExact(ddName, "dd", null, DateTimeStyles.None, out _))
                            {
                                isMonthExpired = false;
                                continue;
                            }

                            // Two-digit day names compare correctly as strings; for example with a
                            // cutoff day of "12", folder "05" is deleted, "20" is kept, and "12"
                            // goes through the file cleaner.
                            int compare = string.Compare(ddName, dd, StringComparison.Ordinal);
                            if (compare < 0)
                            {
                                Directory.Delete(ddPath, true);
                            }
                            else if (compare > 0)
                            {
                                isMonthExpired = false;
                            }
                            else
                            {
                                WC_CleanerParam subParam = (WC_CleanerParam)param.Clone();
                                subParam.Folder = ddPath;
                                if (!CleanDirectory(subParam, stopToken))
                                {
                                    isMonthExpired = false;
                                }
                            }
                        }

                        // Once all day content is gone, the month folder itself is deleted; a
                        // failure here is only a warning and keeps the root from counting as
                        // expired.
                        if (isMonthExpired)
                        {
                            try
                            {
                                Directory.Delete(yyyyMMPath, true);
                            }
                            catch (Exception e)
                            {
                                Logger?.LogWarning(e, "Failed to delete directory: {Dir}", yyyyMMPath);
                                isExpired = false;
                            }
                        }
                        else
                        {
                            isExpired = false;
                        }
                    }
                }

                if (isExpired)
                {
                    isExpired = Directory.GetFiles(param.Folder, "*.*").Length == 0;
                }

                return isExpired;
            }
            catch (Exception e)
            {
                Logger?.LogError(e, "Unhandled exception occurred : {Error}", e.Message);
                return false;
            }
        }

        /// <summary>
        /// Clean folder: yyyy/MM/dd
        /// </summary>
        private bool CleanYYYY_MM_DD(WC_CleanerParam param, CancellationToken? stopToken)
        {
            if (!Directory.Exists(param.Folder))
            {
                return false;
            }

            // Year, month and day of the cutoff are kept as separate strings to match the three
            // folder levels.
            bool deleteAll = param.PeriodDays <= 0;
            DateTime expiredDate = DateTime.Now.Date.AddDays(-param.PeriodDays);
            string yyyy = expiredDate.ToString("yyyy");
            string MM = expiredDate.ToString("MM");
            string dd = expiredDate.ToString("dd");

            try
            {
                bool isExpired = true;
                foreach (string yyyyPath in Directory.EnumerateDirectories(param.Folder, "*", SearchOption.TopDirectoryOnly))
                {
                    if (stopToken?.IsCancellationRequested == true)
                    {
                        return false;
                    }

                    string yyyyName = WC_Func.ExtractFileName(yyyyPath, true);
                    if (!DateTime.TryParseExact(yyyyName, "yyyy", null, DateTimeStyles.None, out _))
                    {
                        isExpired = false;
                        continue;
                    }

                    int resultY = string.Compare(yyyyName, yyyy, StringComparison.Ordinal);
                    // Unlike the other layouts, each deletion here has its own try/catch, so one
                    // locked folder is logged as a warning and the sweep continues with the next
                    // one.
                    if (deleteAll || resultY < 0)
                    {
                        try
                        {
                            Directory.Delete(yyyyPath, true);
                        }
                        catch (Exception e)
                        {
                            Logger?.LogWarning(e, "Failed to delete directory: {Dir}", yyyyPath);
                            isExpired = false;
                        }
                        // Skips the rest of the loop body after the year has been handled by
                        // deletion, whether or not the deletion succeeded.
                        continue;
                    }
                    else if (resultY > 0)
                    {
                        isExpired = false;
                    }
                    else
                    {
                        // Within the cutoff year, true only if every month folder was removed; any
                        // kept or unparsable month prevents deleting the year.
                        bool isMonthExpired = true;
                        foreach (string MMPath in Directory.EnumerateDirectories(yyyyPath, "*", SearchOption.TopDirectoryOnly))
                        {
                            if (stopToken?.IsCancellationRequested == true)
                            {
                                return false;
                            }

                            string MMName = WC_Func.ExtractFileName(MMPath, true);
                            if (!DateTime.TryParseExact(MMName, "MM", null, DateTimeStyles.None, out _))
                            {
                                isMonthExpired = false;
                                continue;
                            }

                            int resultM = string.Compare(MMName, MM, StringComparison.Ordinal);
                            // Months earlier than the cutoff month in the cutoff year are removed
                            // whole.
                            if (resultM < 0)
                            {
                                try
                                {
                                    Directory.Delete(MMPath, true);
                                }
                                catch (Exception e)
                                {
                                    Logger?.LogWarning(e, "Failed to delete directory: {Dir}", MMPath);
                                    isMonthExpired = false;
                                }

                                continue;
                            }
                            else if (resultM > 0)
                            {
                                isMonthExpired = false;
                            }
                            else
                            {
                                // Within the cutoff month, true only if every day folder was
                                // removed or fully emptied by the file cleaner.
                                bool isDayExpired = true;
                                foreach (string ddPath in Directory.EnumerateDirectories(MMPath, "*", SearchOption.TopDirectoryOnly))
                                {
                                    if (stopToken?.IsCancellationRequested == true)
                                    {
                                        return false;
                                    }

                                    string ddName = WC_Func.ExtractFileName(ddPath, true);
                                    if (!DateTime.TryParseExact(ddName, "dd", null, DateTimeStyles.None, out _))
                                    {
                                        isDayExpired = false;
                                        continue;
                                    }

                                    int resultD = string.Compare(ddName, dd, StringComparison.Ordinal);
                                    if (resultD < 0)
                                    {
                                        try
                                        {
                                            Directory.Delete(ddPath, true);
                                        }
                                        catch (Exception e)
                                        {
                                            Logger?.LogWarning(e, "Failed to delete directory: {Dir}", ddPath);
                                            isDayExpired = false;
                                        }

                                        continue;
                                    }
                                    else if (resultD > 0)
                                    {
                                        isDayExpired = false;
                                    }
                                    else
                                    {
                                        WC_CleanerParam subParam = (WC_CleanerParam)param.Clone();
                                        subParam.Folder = ddPath;
                                        if (!CleanDirectory(subParam, stopToken))
                                        {
                                            isDayExpired = false;
                                        }
                                    }
                                }

                                // An emptied cutoff month is deleted, which lets the year-level
                                // check go on to delete the year.
                                if (isDayExpired)
                                {
                                    try
                                    {
                                        Directory.Delete(MMPath, true);
                                    }
                                    catch (Exception e)
                                    {
                                        Logger?.LogWarning(e, "Failed to delete directory: {Dir}", MMPath);
                                        isMonthExpired = false;
                                    }
                                }
                                else
                                {
                                    isMonthExpired = false;
                                }
                            }
                        }

                        // The year folder goes only when all its months went; otherwise the root
                        // is reported as not expired.
                        if (isMonthExpired)
                        {
                            try
                            {
                                Directory.Delete(yyyyPath, true);
                            }
                            catch (Exception e)
                            {
                                Logger?.LogWarning(e, "Failed to delete directory: {Dir}", yyyyPath);
                                isExpired = false;
                            }
                        }
                        else
                        {
                            isExpired = false;
                        }
                    }
                }

                // Files sitting directly in the root also count, as in the other layouts.
                if (isExpired)
                {
                    isExpired = Directory.GetFiles(param.Folder, "*.*").Length == 0;
                }

                return isExpired;
            }
            catch (Exception e)
            {
                Logger?.LogError(e, "Unhandled exception occurred : {Error}", e.Message);
                return false;
            }
        }
        #endregion
        #endregion
    }
}
