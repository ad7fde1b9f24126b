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

namespace GARTEFEN.WildRose.Gateway.Receiver
{
    public class WGR_MetaReceiver : WGR_Receiver
    {
        private const int C_SimilarMatchLength = 6;

        public WGC_MetaPolling MetaPollingConfig { get; set; } = new WGC_MetaPolling();

        private readonly Dictionary<string, WGM_BundleItem> _Bundles = new(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, WGM_CandidateFile> _Candidates = new(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Similar 모드 전용 묶음 목록 — Similar 번들은 폴더 단위가 아니라,
        /// 파일명 유사도 기준으로 동적으로 생성/매칭되기 때문에,
        /// 폴더 단위의 _Bundles 관리와는 별개로 여기서 따로 추적함.
        /// </summary>
        private readonly List<WGM_BundleItem> _Similars = new();

        public WGR_MetaReceiver(ILogger logger) : base(logger)
        {
            this.ConfigContainer.Add(this.MetaPollingConfig);
        }
        protected override bool DoPrepare(WGC_ConfigContainer configs)
        {
            var cfg = configs.Get<WGC_MetaPolling>(Logger);
            if (cfg == null )
            {
                return false;
            }
            // 공유 폴더는 자격 증명이 필요할 수 있으므로 먼저 연결
            ConnectShare(cfg.UNCPath, cfg.UserID, cfg.Password);

            if( !Directory.Exists(cfg.UNCPath) )
            {
                Logger?.LogError("UNCPath does not exist: {UNCPath}", cfg.UNCPath);
                return false;
            }
            Logger?.LogInformation("File polling has started: {Summary}", cfg.Summary);
            return true;
        }
        protected override int DoWork(WGC_ConfigContainer configs)
        {
            var config = configs.Get<WGC_MetaPolling>(Logger);
            if (config == null)
            {
                return -1;
            }

            // #주의 : OnChange 같은 이벤트를 사용하면 폭주에 대응하기 힘들다.
            var scanTime = new WC_Interval (1, 0, 0); // 대기열 처리 주기를 1초에 1번으로 강제 설정한다. (부하방지)
            var polling = new WC_Interval(config.IntervalSeconds, 0, 0); // 사용자가 설정한 내용대로 대기열 처리주기
            var metaFilter = string.IsNullOrEmpty(config.MetaFilter) ? "" : config.MetaFilter[1..];

            /// 사용자가 Stop 버튼을 누르고 Wait를 하면 종료될 때 까지 기다린다.
            while (!this.IsRequestBreak)
            {
                if( !scanTime.CheckNow() )
                {
                    /// 처리 시간이 아직 도달하지 않음
                    this.EnterIdle(500);
                    continue;
                }

                EnsureCandidate(config.CompletionSeconds, config.BundleType);
                EnsureBundle(config.BundleSeconds, metaFilter);

                /// 지정된 주기가 아직 도달하지 않음
                if (!polling.CheckNow())
                {
                    LoggingAlive();
                    continue;
                }

                /// UNC 경로 연결 시도
                if (ConnectShare(config.UNCPath, config.UserID, config.Password).IsFailed) // 연결이 필요없으면 그냥 통과
                {
                    polling.Reset(); /// 다시 처리할때까지 대기시간을 갱신한다.
                    continue;
                }
                try
                {
                    if( config.BundleType == EW_BundleType.Folder )
                    {
                        ScanFolder(config.UNCPath, config.Filter);
                    }
                    else
                    {
                        ScanFiles(config.UNCPath, config.Filter);
                    }
                    if (!string.IsNullOrEmpty(config.MetaFilter))
                    {
                        if (config.BundleType == EW_BundleType.Folder)
                        {
                            ScanFolder(config.UNCPath, config.MetaFilter);
                        }
                        else
                        {
                            ScanFiles(config.UNCPath, config.MetaFilter);
                        }
                    }
                    EnsureCandidate(config.CompletionSeconds, config.BundleType);
                    EnsureBundle(config.BundleSeconds, metaFilter);
                    polling.Reset();
                }
                catch (Exception ex)
                {
                    Logger?.LogError(ex, "Exception occurred while processing: {Error}", ex.Message);
                    polling.Reset();
                    continue;
                }
            }
            var disconnect = WIN_NetDrive.Disconnect(config.UNCPath);
            if (disconnect.IsFailed)
            {
                Logger?.LogWarning(disconnect.Error, "Failed to disconnect from {UNC}: {error}", config.UNCPath, disconnect.ErrorMessage);
            }
            return 0;
        }

        protected override void DoComplete(int exitCode, WGC_ConfigContainer configs)
        {
            Logger?.LogInformation("File polling has ended.");
        }


        /// <summary>
        /// 지정된 폴더의 하위 폴더에서 설정한 확장자를 스캔하여, _Candidates에 후보 파일을 추가한다.
        /// (잠금 여부 검사는 여기서 하지 않는다.)
        /// </summary>
        /// <param name="scanFolder"></param>
        /// <param name="filter"></param>
        protected void ScanFolder( string scanFolder, string filter )
        {
            var dirs = Directory.EnumerateDirectories(scanFolder, "*", SearchOption.TopDirectoryOnly);
            foreach (var dir in dirs)
            {
                if (this.IsRequestBreak)
                {
                    return;
                }
                ScanFiles(dir, filter);
            }
        }

        protected void ScanFiles(string scanFolder, string filters)
        {
            var files = Directory.EnumerateFiles(scanFolder, filters, SearchOption.TopDirectoryOnly);
            foreach (var file in files)
            {
                if (this.IsRequestBreak)
                {
                    return;
                }
                var c = _Candidates.GetValueOrDefault(file);
                if (c == null)
                {
                    c = new WGM_CandidateFile(file);
                    _Candidates[file] = c;
                    this.ResetAlive();
                }
            }
        }

        /// <summary>
        /// 후보 파일 중 “독점 잠금이 해제되어 준비된(Exclusive)” 파일만 골라서 _Bundles로 옮긴다.
        /// </summary>
        protected void EnsureCandidate(int nCompletionSec, EW_BundleType bundleType)
        {
            // Keys 컬렉션을 ToList로 복사한 뒤 순회 — 순회 도중 딕셔너리에서 항목을 지우기 때문 (Remove 호출) 그대로 순회하면 예외가 날 수 있음
            foreach (var file in _Candidates.Keys.ToList())
            {
                var cFile = _Candidates[file];
                switch ( cFile.IsExclusive(nCompletionSec))
                {
                    case EW_FileExclusive.Expired:
                        // 대기 시간이 초과된 후보는 폐기
                        _Candidates.Remove(file);
                        break;
                    case EW_FileExclusive.Exclusive:
                        // 계속 수정이 되지 않고 유지되는 상태면, 처리할 대상이 되었으므로 승격 작업
                        Logger?.LogInformation("File has been detected: {File}", cFile.FilePath);
                        CandidateToBundle(cFile, bundleType);
                        _Candidates.Remove(file);
                        break;
                    case EW_FileExclusive.Locked:
                        // 아직 잠겨 있으면 해당 번들의 마지막 변경 시간을 UpdateLast로 연장
                        var bundle = this.FindBundle(bundleType, cFile.FilePath, false);
                        if( bundle != null)
                        {
                            bundle.UpdateLast();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 후보 파일을 번들로 옮기기
        /// </summary>
        /// <param name="candidate"></param>
        /// <param name="bundleType"></param>
        protected void CandidateToBundle(WGM_CandidateFile candidate, EW_BundleType bundleType)
        {
            var oringalFileName = WC_Func.ExtractFileName(candidate.FilePath, true);
            var rcvFolderPath = DM_Convension.GetReceivingFolder(true);
            var newFileName = $"{WC_Func.MakeGUID()}^{oringalFileName}";
            var rcvPath = WC_Func.MakePath(rcvFolderPath, newFileName);
            if (!WC_Func.MoveFile(candidate.FilePath, rcvPath, true))
            {
                /// 파일 이동 실패
                Logger?.LogError("Failed to move file: {FilePath} to {RcvPath}", candidate.FilePath, rcvPath);
                return;
            }
            var bundle = this.FindBundle(bundleType, candidate.FilePath, true);
            var newItem = new WGM_FileItem()
            {
                OriginalFileName = oringalFileName,
                FilePath = rcvPath,
            };
            bundle.Files.Add(newItem);
            bundle.UpdateLast();
        }

        /// <summary>
        /// 일정 시간 동안 묶음에 추가되는 파일이 없어면, 해당 묶음을 완료되었다고 간주하고 처리한다. (Folder 타입은 비어 있는 폴더도 삭제한다.)
        /// </summary>
        /// <param name="bundleSec"></param>
        /// <param name="metaExt"></param>
        protected void EnsureBundle( int bundleSec, string metaExt)
        {
            // Keys 컬렉션을 ToList로 복사한 뒤 순회 (Remove 호출 시 예외를 방지하기 위함)
            foreach (var path in _Bundles.Keys.ToList())
            {
                var bundle = _Bundles[path];
                if (bundle.IsInactivity(bundleSec))
                {
                    FinalizeBundle(bundle, metaExt);
                    _Bundles.Remove(path);
                }
            }

            /// Similar 묶음 처리 — 마지막 갱신 시각 기준 지정 시간 무활동이면 확정
            for (int i = _Similars.Count - 1; i >= 0; i--)
            {
                var bundle = _Similars[i];
                if (bundle.IsInactivity(bundleSec))
                {
                    FinalizeBundle(bundle, metaExt);
                    _Similars.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// 일정 시간 동안 파일 추가가 없는 묶음을 완료로 간주하고 처리한다.
        /// </summary>
        /// <param name="bundle"></param>
        /// <param name="metaExt"></param>
        protected void FinalizeBundle(WGM_BundleItem bundle, string metaExt)
        {
            /// 파일이 하나도 없는 빈 번들은 무시
            if (bundle.Files.Count == 0)
            {
                return;
            }
            /// Folder 타입은 해당 폴더가 비어 있을 경우 폴더도 삭제한다.
            if(bundle.Type == EW_BundleType.Folder)
            {
                WC_Func.DeleteEmptyDirctory(bundle.Name.Replace("Folder:",""));
            }

            var files = new WGM_FileItem[bundle.Files.Count];
            bundle.Files.CopyTo(files);

            /// 메타 파일을 분리
            var multiItem = new WGM_BundleSource();
            var bUsedMeta = !string.IsNullOrEmpty(metaExt);
            foreach (var item in files)
            {
                if (!File.Exists(item.FilePath))
                {
                    /// 이미 사라진 파일이면 무시
                    continue;
                }
                /// 파일의 확장자가 meta ext와 같은지 확인
                if (bUsedMeta && string.Equals(Path.GetExtension(item.FilePath), metaExt, StringComparison.OrdinalIgnoreCase))
                {

                    multiItem.Meta.Add(item);
                }
                else
                {
                    multiItem.Source.Add(item);
                }
            }
            Parsing(multiItem);
        }

        /// <summary>
        /// 매칭할 번들을 찾아서 리턴하다.
        /// </summary>
        /// <param name="type">번들 타입에 따라 매칭을 해야함</param>
        /// <param name="path">지정된 Path 를 기준으로 매칭</param>
        /// <param name="addNewBundle">새 Bundle 을 만들어야 하는지 여부</param>
        /// <returns></returns>
        WGM_BundleItem FindBundle(EW_BundleType type, string path, bool addNewBundle)
        {
            WGM_BundleItem? bundle;
            var folder = WC_Func.ExtractDirectory(path);
            var fileName = WC_Func.ExtractFileName(path, false);
            if (type == EW_BundleType.Similar)
            {
                /// Similar 묶음 매칭
                /// 기준이 되는 Path 는 매칭을 확인만 하고, 실제 파일 추가는 호출자에서 수행한다.

                /// 파일명이 길수록 서로 다른 파일을 구분하기 쉬우므로, 문자 수에 비례해 최소 매칭 길이를 올림
                /// (10글자 이하면 최소값 유지, 11글자 이상부터는 70% 비율 적용)
                int minLength = fileName.Length > 10 ? (int)(fileName.Length * 0.7) : C_SimilarMatchLength;

                for (int i = _Similars.Count - 1; i >= 0; i--)
                {
                    var item = _Similars[i];
                    if (item.Files.Count == 0)
                    {
                        // 비어 있는 번들은 여기서 정리
                        _Similars.RemoveAt(i);
                        continue;
                    }
                    if (WC_Func.IsSimilar(fileName, item.Name, minLength))
                    {
                        return item;
                    }
                }
                /// 매칭되는 번들이 없으면 addNewBundle 여부에 따라 새 번들 생성 후 목록에 추가
                if (addNewBundle)
                {
                    bundle = new WGM_BundleItem(type, fileName);
                    _Similars.Add(bundle);
                    return bundle;
                }
                return null;
            }

            /// Folder/Same/All 타입은 키로 관리하는 기존 방식
            var key = type switch
            {
                EW_BundleType.Folder => $"Folder:{folder}",
                EW_BundleType.Same => $"Same:{fileName}",
                _ => "ALL"
            };
            bundle = _Bundles.GetValueOrDefault(key);
            if (bundle == null && addNewBundle)
            {
                bundle = new WGM_BundleItem(type,key);
                _Bundles[key] = bundle;
            }
            return bundle;
        }
    }
}
