/*
 * Polls a shared folder for files matching a filter and hands each file to Parsing on its own once
 * it is no longer in use. DoWork checks the waiting candidates every second through
 * CompletePolling. Every IntervalSeconds it reconnects the share and rescans either UNCPath or
 * each of its immediate subfolders. Scanned paths wait in _Candidate until IsExclusive reports
 * them exclusive; FinalizeFile then moves each one into _ReceivingFolder under a GUID-prefixed
 * name and parses it. Expired candidates are dropped, and locked ones simply wait.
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
    /// 수신 파일(작업)
    /// </summary>
    public class WGR_FileReceiver : WGR_Receiver
    {
        /// <summary>
        /// 폴링 구성
        /// </summary>
        public WGC_FilePolling FilePollingConfig { get; set; } = new WGC_FilePolling();

        /// <summary>
        /// 후보 파일들
        /// </summary>
        private readonly Dictionary<String, WGM_CandidateFile> _Candidate;

        /// <summary>
        /// 수신 폴더
        /// </summary>
        private readonly String _ReceivingFolder;

        public WGR_FileReceiver(ILogger? logger)
            : base(logger)
        {
            // Path keys are case-insensitive, so the same file is not queued twice across scans.
            _Candidate = new Dictionary<String, WGM_CandidateFile>(StringComparer.OrdinalIgnoreCase);
            // Resolved once here, so every file this receiver handles goes to the same folder for
            // the receiver's lifetime.
            _ReceivingFolder = DM_Convension.GetReceivingFolder(true);
            // The default settings object is registered so that DoPrepare and DoWork can fetch it
            // from the container.
            ConfigContainer.Add(FilePollingConfig);
        }

        /// <summary>
        /// 작업 준비
        /// </summary>
        protected override Boolean DoPrepare(WGC_ConfigContainer configs)
        {
            WGC_FilePolling? filePolling = configs.Get<WGC_FilePolling>(Logger);
            if (filePolling == null) return false;

            // 공유 폴더는 자격 증명이 필요할 수 있으므로 먼저 연결
            ConnectShare(filePolling.UNCPath, filePolling.UserID, filePolling.Password);

            // Tested after ConnectShare, so a credential-protected share is connected before its
            // existence is checked.
            if (!Directory.Exists(filePolling.UNCPath))
            {
                Logger?.LogError("UNCPath does not exist: {UNCPath}", filePolling.UNCPath);
                return false;
            }

            Logger?.LogInformation("File polling has started: {Summary}", filePolling.Summary);
            return true;
        }

        /// <summary>
        /// 작업 실행
        /// </summary>
        protected override Int32 DoWork(WGC_ConfigContainer configs)
        {
            WGC_FilePolling? filePolling = configs.Get<WGC_FilePolling>(Logger);
            if (filePolling == null) 
            {
                return -1; 
            }

            // One-second tick for the completion checks; the thread idles for 500 ms between
            // ticks.
            WC_Interval mainLoop = new WC_Interval(1, 0, 0);
            // Scan timer of IntervalSeconds, reset after every scan attempt, whether or not it
            // succeeds.
            WC_Interval waiter = new WC_Interval(filePolling.IntervalSeconds, 0, 0);

            while (!IsRequestBreak)
            {
                if (!mainLoop.CheckNow()) { EnterIdle(500); continue; }

                // 세션 완료
                CompletePolling(filePolling.CompletionSeconds);

                // Between scans only the keep-alive logging runs.
                if (!waiter.CheckNow()) 
                {  
                    LoggingAlive(); 
                    continue; 
                }

                // 작업이 연결 해제되었을 수 있으므로 다시 연결
                if (ConnectShare(filePolling.UNCPath, filePolling.UserID, filePolling.Password).IsFailed)
                {
                    // A failed connection waits a full interval before the next attempt.
                    waiter.Reset();
                    continue;
                }

                // 스캔
                try
                {
                    // SubFolderMode scans only the immediate subfolders, not the files lying
                    // directly in UNCPath.
                    if (filePolling.SubFolderMode)
                    {
                        ScanFolder(filePolling.UNCPath, filePolling.Filter);
                    }
                    else
                    {
                        ScanFiles(filePolling.UNCPath, filePolling.Filter);
                    }
   
                    // Checks the newly found candidates straight away instead of at the next tick.
                    CompletePolling(filePolling.CompletionSeconds);
                }
                catch (Exception ex)
                {
                    Logger?.LogError(ex, "Exception occurred while processing: {Error}", ex.Message);
                }

                // Placed after the try/catch, so an exception also delays the next scan by a full
                // interval.
                waiter.Reset();
            }

            // Runs once a break request ends the loop; a failure here is only a warning, and the
            // exit code stays 0.
            WC_Result disconnect = WIN_NetDrive.Disconnect(filePolling.UNCPath);
            if (disconnect.IsFailed)
            {
                Logger?.LogWarning(disconnect.Error, "Failed to disconnect from {UNC}: {error}",
                    filePolling.UNCPath, disconnect.ErrorMessage);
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
        /// 후보 파일 처리
        /// </summary>
        protected void CompletePolling(Int32 completionWaitSeconds)
        {
            // With no candidates there is nothing to check, and the debug log is skipped on idle
            // ticks.
            if (_Candidate.Count == 0) { return; }

            DebugLog($"CompletePolling: {completionWaitSeconds}s [cnt={_Candidate.Count}]");

            // Iterates over a copy of the keys so that entries can be removed during the loop.
            foreach (String key in _Candidate.Keys.ToList())
            {
                WGM_CandidateFile can = _Candidate[key];
                EW_FileExclusive exclusive = can.IsExclusive(completionWaitSeconds);
                // Locked and any other unhandled states leave the candidate in place to be checked
                // again at the next tick.
                switch (exclusive)
                {
                    case EW_FileExclusive.Exclusive:
                        Logger?.LogInformation("File has been detected: {File}", can.FilePath);
                        FinalizeFile(can.FilePath);
                        // Removed even if the move in FinalizeFile failed; such a file returns
                        // only if a later scan finds it again.
                        _Candidate.Remove(key);
                        break;

                    case EW_FileExclusive.Expired:
                        _Candidate.Remove(key);
                        break;
                }
            }
        }

        /// <summary>
        /// 처리할 파일 이동
        /// </summary>
        protected void FinalizeFile(String filePath)
        {
            DebugLog("FinalizeFile: " + filePath);

            String fileName = WC_Func.ExtractFileName(filePath, true);
            // For example, a.csv becomes <GUID>^a.csv in the receiving folder, which keeps files
            // with equal names apart.
            String tempName = WC_Func.MakeGUID() + "^" + fileName;
            String rcvPath = WC_Func.MakePath(_ReceivingFolder, tempName);

            // Parsing is skipped when the move fails.
            if (!WC_Func.MoveFile(filePath, rcvPath, true)) 
            { 
                Logger?.LogError("Failed to move file: {FilePath} to {RcvPath}", filePath, rcvPath);
                return; 
            }

            WGM_FileItem item = new WGM_FileItem
            {
                OriginalFileName = fileName,
                FilePath = rcvPath,
            };

            // Each file is parsed on its own, as a single item.
            Parsing(item);
        }

        /// <summary>
        /// 폴더 단위 스캔
        /// </summary>
        protected void ScanFolder(string scanFolder, string filter)
        {
            // Only the direct subfolders are scanned, one level deep.
            foreach (String folder in Directory.EnumerateDirectories(scanFolder, "*", SearchOption.TopDirectoryOnly))
            {
                if (IsRequestBreak) { return; }
                ScanFiles(folder, filter);
            }
        }

        /// <summary>
        /// 후보 파일 검색
        /// </summary>
        protected void ScanFiles(String scanFolder, String filter)
        {
            // 대상폴더의 파일 추가
            foreach (String file in Directory.EnumerateFiles(scanFolder, filter, SearchOption.TopDirectoryOnly))
            {
                if (IsRequestBreak) { return; }

                // Only new paths are added, so an existing candidate keeps its timing state.
                if (_Candidate.GetValueOrDefault(file) == null)
                {
                    DebugLog("Candidate: " + file);
                    WGM_CandidateFile cand = new WGM_CandidateFile(file);
                    _Candidate[file] = cand;
                    ResetAlive();
                }
            }
        }
    }
}
