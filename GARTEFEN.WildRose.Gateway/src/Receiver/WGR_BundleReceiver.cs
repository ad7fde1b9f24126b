/*
 * Polls a shared folder for files matching a filter, waits until each file is no longer in use,
 * moves it into the receiving folder under a GUID-prefixed name and groups it with related files.
 * A group is handed to Parsing once it has had no activity for BundleSeconds. DoWork drives the
 * loop: once a second it runs EnsureCandidate and then EnsureBundle, and every IntervalSeconds it
 * reconnects the share and rescans with ScanFolder or ScanFiles. Scanned paths wait in _Candidates
 * until IsExclusive reports them ready. CandidateToBundle then places each one through FindBundle,
 * either into _Bundles (keyed by folder, by name, or by a single ALL key) or into the _Similars
 * list.
 */
namespace GARTEFEN.WildRose.Gateway.Receiver
{
    using GARTEFEN.WildRose.Gateway.Config;
    using GARTEFEN.WildRose.Gateway.Model;
    using GARTEFEN.WildRose.WClass;
    using GARTEFEN.WildRose.Windows.Utility;
    using RENROTEC.Share;
    using Microsoft.Extensions.Logging;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// 파일들을 묶어 수신/처리
    /// </summary>
    public class WGR_BundleReceiver : WGR_Receiver
    {
        /// <summary>
        /// Minimum number of matching characters passed to IsSimilar for names of 10 characters or
        /// fewer; longer names use 70% of their length instead.
        /// </summary>
        private const Int32 C_SimilarMatchLength = 6;

        /// <summary>
        /// 번들 주기 설정
        /// </summary>
        public WGC_BundlePolling BundlePollingConfig { get; set; } = new WGC_BundlePolling();

        /// <summary>
        /// 병합 문서
        /// </summary>
        private readonly Dictionary<String, WGM_BundleItem> _Bundles;

        /// <summary>
        /// 후보 파일
        /// </summary>
        private readonly Dictionary<String, WGM_CandidateFile> _Candidates;

        /// <summary>
        /// Similar 타입 번들들
        /// </summary>
        private readonly List<WGM_BundleItem> _Similars;

        /// <summary>
        /// 생성자
        /// </summary>
        public WGR_BundleReceiver(ILogger? logger) 
            : base(logger)
        {
            // Keys are case-insensitive, so keys differing only in letter case share one entry;
            // FindBundle builds them as "Folder:<dir>", "Same:<name>" or "ALL".
            _Bundles = new Dictionary<String, WGM_BundleItem>(StringComparer.OrdinalIgnoreCase);
            // Keyed by the full file path as enumerated, case-insensitive, so a file that is
            // already waiting is not added again by later scans.
            _Candidates = new Dictionary<String, WGM_CandidateFile>(StringComparer.OrdinalIgnoreCase);
            // Similar bundles are matched by IsSimilar rather than by key, so they are kept in a
            // list and searched from the newest entry backwards.
            _Similars = new List<WGM_BundleItem>();

            // Registers the default settings object with the container; DoPrepare and DoWork read
            // the settings back through configs.Get.
            ConfigContainer.Add(BundlePollingConfig);
        }

        /// <summary>
        /// 작업 준비
        /// </summary>
        protected override Boolean DoPrepare(WGC_ConfigContainer configs)
        {
            WGC_BundlePolling? bundlePolling = configs.Get<WGC_BundlePolling>(Logger);
            // Without bundle polling settings the receiver does not start.
            if (bundlePolling == null) return false;

            // 공유 폴더는 자격 증명이 필요할 수 있으므로 먼저 연결
            ConnectShare(bundlePolling.UNCPath, bundlePolling.UserID, bundlePolling.Password);

            // Checked after ConnectShare, so a share that needs credentials is connected before
            // its existence is tested.
            if (!Directory.Exists(bundlePolling.UNCPath))
            {
                Logger?.LogError("UNCPath does not exist: {UNCPath}", bundlePolling.UNCPath);
                return false;
            }

            Logger?.LogInformation("File polling has started: {Summary}", bundlePolling.Summary);
            return true;
        }

        /// <summary>
        /// 작업 실행
        /// </summary>
        protected override Int32 DoWork(WGC_ConfigContainer configs)
        {
            WGC_BundlePolling? bundlePolling = configs.Get<WGC_BundlePolling>(Logger);
            if (bundlePolling == null) { return -1; }

            // One-second tick that paces the candidate and bundle checks; between ticks the thread
            // idles for 500 ms.
            WC_Interval job = new WC_Interval(1, 0, 0);
            // Separate, longer timer for the directory scan. For example, with IntervalSeconds 30,
            // completion and inactivity are still checked every second, but the share is listed
            // only every 30 seconds.
            WC_Interval waiter = new WC_Interval(bundlePolling.IntervalSeconds, 0, 0);

            while (!IsRequestBreak)
            {
                if (!job.CheckNow()) { EnterIdle(500); continue; }

                // 세션 완료
                EnsureCandidate(bundlePolling.CompletionSeconds, bundlePolling.BundleType);
                // Runs after EnsureCandidate, so a bundle that has just received a file has its
                // time refreshed by UpdateLast before its inactivity is tested.
                EnsureBundle(bundlePolling.BundleSeconds);

                // Between scans only the keep-alive logging runs.
                if (!waiter.CheckNow()) { LoggingAlive(); continue; }

                // 작업이 연결 해제되었을 수 있으므로 다시 연결
                // The share is reconnected before every scan; on failure the interval restarts, so
                // the next attempt waits a full interval.
                if (ConnectShare(bundlePolling.UNCPath, bundlePolling.UserID, bundlePolling.Password).IsFailed)
                {
                    waiter.Reset();
                    continue;
                }

                // 스캔
                try
                {
                    // Folder mode scans each immediate subfolder of UNCPath; every other bundle
                    // type scans UNCPath itself.
                    if (bundlePolling.BundleType == EW_BundleType.Folder)
                    {
                        ScanFolder(bundlePolling.UNCPath, bundlePolling.Filter);
                    }
                    else
                    {
                        ScanFiles(bundlePolling.UNCPath, bundlePolling.Filter);
                    }

                    // Handles what the scan has just found without waiting for the next one-second
                    // tick.
                    EnsureCandidate(bundlePolling.CompletionSeconds, bundlePolling.BundleType);
                    EnsureBundle(bundlePolling.BundleSeconds);
                    waiter.Reset();
                }
                catch (Exception ex)
                {
                    Logger?.LogError(ex, "Exception occurred while processing: {Error}", ex.Message);
                    // A failed scan is logged and retried after a full interval; the loop keeps
                    // running.
                    waiter.Reset();
                }
            }

            // Reached only after a break is requested; a failed disconnect is logged as a warning,
            // and the exit code stays 0.
            WC_Result disconnect = WIN_NetDrive.Disconnect(bundlePolling.UNCPath);
            if (disconnect.IsFailed)
            {
                Logger?.LogWarning(disconnect.Error, "Failed to disconnect from {UNC}: {error}",
                    bundlePolling.UNCPath, disconnect.ErrorMessage);
            }
            return 0;
        }

        /// <summary>
        /// 작업 종료
        /// </summary>
        protected override void DoComplete(Int32 exitCode, WGC_ConfigContainer configs)
        {
            Logger?.LogInformation("File polling has ended.");
        }

        /// <summary>
        /// 폴더에서 파일을 검색
        /// </summary>
        protected void ScanFolder(string scanFolder, string filter)
        {
            // Goes only one level deep: files lying directly in the scanned folder, and folders
            // below the first level, are not scanned in this mode.
            foreach (String folder in Directory.EnumerateDirectories(scanFolder, "*", SearchOption.TopDirectoryOnly))
            {
                if (IsRequestBreak) { return; }
                ScanFiles(folder, filter);
            }
        }

        /// <summary>
        /// 파일들을 검색
        /// </summary>
        protected void ScanFiles(String scanFolder, String filters)
        {
            // 대상폴더의 파일 추가
            foreach (String file in Directory.EnumerateFiles(scanFolder, filters, SearchOption.TopDirectoryOnly))
            {
                // Stopping partway through the enumeration leaves the files not yet seen for a
                // later scan.
                if (IsRequestBreak) { return; }

                // Only new paths are added; an existing candidate keeps its object, so its timing
                // state is not restarted.
                if (_Candidates.GetValueOrDefault(file) == null)
                {
                    WGM_CandidateFile cand = new WGM_CandidateFile(file);
                    _Candidates[file] = cand;
                    // Finding a new file resets the alive state kept by the base class.
                    ResetAlive();
                }
            }
        }

        /// <summary>
        /// 후보 세션 처리
        /// </summary>
        protected void EnsureCandidate(Int32 nCompletionSec, EW_BundleType bundleType)
        {
            // Iterates over a copy of the keys because entries are removed inside the loop.
            foreach (String key in _Candidates.Keys.ToList())
            {
                WGM_CandidateFile cand = _Candidates[key];
                // IsExclusive(nCompletionSec) decides the state; any state other than the three
                // handled below leaves the candidate for the next pass.
                switch (cand.IsExclusive(nCompletionSec))
                {
                    case EW_FileExclusive.Expired:   // 해당 파일이 없어짐
                        _Candidates.Remove(key);
                        break;

                    case EW_FileExclusive.Exclusive: // 파일이 오픈되지 않음 - 일정 시간 이상
                        Logger?.LogInformation("File has been detected: {File}", cand.FilePath);
                        // The candidate is removed afterwards even if the move inside
                        // CandidateToBundle fails, so such a file returns only if a later scan
                        // finds it again.
                        CandidateToBundle(cand, bundleType);
                        _Candidates.Remove(key);
                        break;

                    case EW_FileExclusive.Locked:    // 파일이 오픈된 상태
                        // 번들 찾기 - 새 번들은 생성하지 않고 기존 번들을 연장
                        FindBundle(bundleType, cand.FilePath, false)?.UpdateLast();
                        break;
                }
            }
        }

        /// <summary>
        /// 후보 파일을 번들로 이동
        /// </summary>
        protected void CandidateToBundle(WGM_CandidateFile candidate, EW_BundleType bundleType)
        {
            // The file name with extension is kept both for OriginalFileName and for the temporary
            // name.
            String fileName = WC_Func.ExtractFileName(candidate.FilePath, true);
            String rcvFolder = DM_Convension.GetReceivingFolder(true);
            // The GUID prefix before "^" keeps files that share a name from colliding in the
            // receiving folder.
            String tempName = WC_Func.MakeGUID() + "^" + fileName;
            String rcvPath = WC_Func.MakePath(rcvFolder, tempName);

            // If the move fails, nothing is added to any bundle.
            if (!WC_Func.MoveFile(candidate.FilePath, rcvPath, true))
            {
                Logger?.LogError("Failed to move file: {FilePath} to {RcvPath}", candidate.FilePath, rcvPath);
                return;
            }

            // 번들 찾아 넣기 (없으면 새 번들 생성)
            WGM_BundleItem bundle = FindBundle(bundleType, candidate.FilePath, true);
            WGM_FileItem item = new WGM_FileItem
            {
                OriginalFileName = fileName,
                FilePath = rcvPath,
            };

            bundle.Files.Add(item);
            // Refreshes the bundle's last-activity time, so its inactivity window in EnsureBundle
            // restarts with each added file.
            bundle.UpdateLast();
        }

        /// <summary>
        /// 번들 처리
        /// </summary>
        protected void EnsureBundle(Int32 bundleSec)
        {
            // Folder, Same 번들 - 딕셔너리
            foreach (String key in _Bundles.Keys.ToList())
            {
                WGM_BundleItem bundle = _Bundles[key];
                // A bundle is finalized once IsInactivity(bundleSec) holds; added files and locked
                // files keep pushing this out through UpdateLast.
                if (bundle.IsInactivity(bundleSec))
                {
                    FinalizeBundle(bundle);
                    // Removed even when FinalizeBundle skipped it for having no files.
                    _Bundles.Remove(key);
                }
            }

            // Similar 번들 리스트
            for (Int32 i = _Similars.Count - 1; i >= 0; i--)
            {
                // Walking the list backwards lets RemoveAt run without skipping the next element.
                WGM_BundleItem bundle = _Similars[i];
                if (bundle.IsInactivity(bundleSec))
                {
                    FinalizeBundle(bundle);
                    _Similars.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// 번들 찾기
        /// </summary>
        private WGM_BundleItem? FindBundle(EW_BundleType type, String path, Boolean addNewBundle)
        {
            WGM_BundleItem? bundle;
            // The folder feeds the Folder key; the name feeds the Same key or the Similar
            // comparison.
            String folder = WC_Func.ExtractDirectory(path);
            String name = WC_Func.ExtractFileName(path, false);

            if (type == EW_BundleType.Similar)
            {
                // For names longer than 10 characters, the match length is 70% of the length,
                // truncated: for example, 15 characters give 10. Shorter names use 6.
                Int32 matchLen = name.Length > 10 ? 
                    (Int32)(name.Length * 0.70) : WGR_BundleReceiver.C_SimilarMatchLength;

                // Newest bundles are checked first, so a name that matches several bundles joins
                // the most recently created one.
                for (Int32 i = _Similars.Count - 1; i >= 0; i--)
                {
                    bundle =  _Similars[i];
                    // Bundles left with no files are dropped from the list as the search meets
                    // them.
                    if (bundle.Files.Count == 0) { _Similars.RemoveAt(i); continue; }
 
                    // Compared against the bundle's name, which comes from the file that created
                    // it, not against the files added later.
                    if (WC_Func.IsSimilar(name, bundle.Name, matchLen)) { return bundle; }
                }

                if (addNewBundle)
                {
                    // The new bundle is named after this file, so this file becomes the reference
                    // for later similarity checks.
                    bundle = new WGM_BundleItem(type, name);
                    _Similars.Add(bundle);
                    return bundle;
                }

                return null;
            }

            // Any type other than Folder, Same or Similar gathers every file into one shared ALL
            // bundle.
            String key = type switch
            {
                EW_BundleType.Folder => $"Folder:{folder}",
                EW_BundleType.Same => $"Same:{name}",
                _ => $"ALL",
            };

            bundle = _Bundles.GetValueOrDefault(key);
            // With addNewBundle false, as for locked files, a missing bundle yields null and
            // nothing is created.
            if (bundle == null && addNewBundle)
            {
                // The key doubles as the bundle name; FinalizeBundle relies on the "Folder:"
                // prefix to recover the directory.
                bundle = new WGM_BundleItem(type, key);
                _Bundles[key] = bundle;
            }

            return bundle;
        }

        /// <summary>
        /// 시간 경과한 번들 처리
        /// </summary>
        protected void FinalizeBundle(WGM_BundleItem bundle)
        {
            // Empty bundles are not parsed.
            if (bundle.Files.Count == 0) { return; }

            if (bundle.Type == EW_BundleType.Folder)
            {
                // Removes the prefix to get the source directory and passes it to
                // DeleteEmptyDirctory before the files are parsed.
                WC_Func.DeleteEmptyDirctory(bundle.Name.Replace("Folder:", ""));
            }

            // All files of the bundle are passed to Parsing together, as one list.
            Parsing(bundle.Files);
        }
    }
}
