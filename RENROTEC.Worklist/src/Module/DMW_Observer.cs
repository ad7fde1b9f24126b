/*
 * A background thread scans the outbound folder every two seconds for top-level XML documents and
 * imports each one it can open exclusively into the local database. To import a document, it loads
 * it, moves its instance files into today's local data folder under one new GUID, and saves a
 * rewritten copy of the document there. It then finds or creates the patient and inserts a study
 * inside one transaction. If the import succeeds, the source XML is deleted and OnStudyInserted
 * reports the new study key. If it fails, the XML is renamed with an ".err" suffix, which takes it
 * out of the "*.xml" scan.
 */
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.Medical.Entity;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using GARTEFEN.WildRose.Database;
using GARTEFEN.WildRose.WClass;
using RENROTEC.Share;



namespace RENROTEC.Worklist.Module
{
    class DMW_Observer : WC_Thread
    {
        /// <summary>
        /// Seconds between folder scans, given to WC_Interval.
        /// </summary>
        const int C_IntervalSeconds = 2;

        public DMW_Observer(ILogger logger) : base(logger)
        {

        }

        /// <summary>
        /// Raised synchronously on the observer thread after a study is committed and the source
        /// XML deletion is attempted, so handlers that touch UI must marshal themselves.
        /// </summary>
        public event EventHandler<int>? OnStudyInserted;

        protected override int DoWork()
        {
            // Milliseconds passed to EnterIdle on each pass where the interval has not yet
            // elapsed.
            int SleepMs=2000;
            string sIncomingFolder = DM_Convension.GetOutboundFolder(true);

            var interval = new WC_Interval(C_IntervalSeconds, 0, 0);

            base.Logger?.LogInformation("Incoming observer started: {Folder}", sIncomingFolder);

            while (!base.IsRequestBreak)
            {
                if (!interval.CheckNow())
                {
                    EnterIdle(SleepMs);
                    continue;
                }

                // Enumeration errors such as a missing folder are logged here, and the loop keeps
                // running.
                try
                {
                    // 폴더 내 모든 파일 중 *.xml 형식인 파일만
                    foreach (string filePath in Directory.EnumerateFiles(sIncomingFolder, "*.xml", SearchOption.TopDirectoryOnly))
                    {
                        // Checked per file so a stop request does not wait for the rest of a large
                        // folder.
                        if (base.IsRequestBreak)
                            break;

                        //아직 사용중이면 다음루프에서 다시 시도
                        if (!WC_Func.IsFileExclusive(filePath))
                            continue;

                        ProcessFile(filePath);
                        ResetAlive();
                    }

                }
                catch (Exception ex)
                {
                    base.Logger?.LogError(ex, "Unhandled exception occurred while observing: {error}", ex.Message);

                }

                // Restarts the interval after every scan, including a failed one.
                interval.Reset();

            }//while (!base.IsRequestBreak)

            base.Logger?.LogInformation("Incoming observer terminated");

            
            return 0;
        }


        private void ProcessFile(string? filePath)
        {
            base.Logger?.LogInformation("Processing incoming file: {File}", WC_Func.ExtractFileName(filePath, true));

            // A null token means the lock was not obtained; it is turned into an exception, so
            // that file is renamed to ".err" rather than retried.
            object? token = DMW_LocalDB.LockEx(5);

            try
            {
                if (token == null)
                    throw new Exception("Local DB is locked");


                WME_MedicalDoc doc;
                WC_Result result;

                result = WME_DocFactory.LoadDocument(filePath, out doc);
                if (result.IsFailed || doc == null)
                {
                    throw new Exception("Failed to load document: " + result.ErrorMessage);
                }


                result = ImportAsLocal(token, doc, out int nNewStudyKey);
                if (result.IsFailed)
                {
                    throw new Exception("Failed to import document as local DB: " + result.ErrorMessage);
                }

                DMW_LocalDB.Unlock(token);

                // 로컬 DB에 데이터 저장이 완료되면 원본(이동된) 문서 파일 삭제 시도하되 잠겨있으면 다음 루프에서 다시 시도
                WC_Func.DeleteFile(filePath);

                OnStudyInserted?.Invoke(this, nNewStudyKey);
            }
            catch (Exception ex)
            {
                // For example, "a.xml" becomes "a.xml.err", which is left in place for inspection.
                string sErrorFilePath = filePath + ".err";

                WC_Func.MoveFile(filePath, sErrorFilePath, true);

                base.Logger?.LogError(ex, "{Error}", ex.Message);
            }
            finally
            {
                // Runs on every path, including when the token is null.
                DMW_LocalDB.Unlock(token);
            }

        }



        /// <summary>
        /// Returns a failed result instead of throwing, with studyKey set to -1; movedFiles records
        /// each instance move so the catch block can put the files back.
        /// </summary>
        private static WC_Result ImportAsLocal(object token, WME_MedicalDoc doc, out int studyKey)
        {
            studyKey = -1;
            List<(string Src, string Dst)> movedFiles = new List<(string Src, string Dst)>();

            try
            {
                // 트렌젝션 시작
                DMW_LocalDB.Database.BeginTransaction();

                // 인스턴스 파일들의 위치를 로컬 데이터 폴더로 이동하고 생성
                string sLocalFolder = DM_Convension.GetTodayLocalDataFolder(true);
                string sGUID = WC_Func.MakeGUID();
                List<WME_Instance> instances = new List<WME_Instance>();
                // Instances whose file does not exist are dropped, and names follow the source
                // position, so a skipped second instance leaves a gap between "_inst_1" and
                // "_inst_3".
                for (int i = 0; i < doc.Study.Instances.Count; i++)
                {
                    WME_Instance src = doc.Study.Instances[i];
                    if (File.Exists(src.FullPath) == true)
                    {
                        WME_Instance dst = new WME_Instance();
                        string sExtName = WC_Func.ExtractFileExtension(src.FullPath,false);
                        string sDstFileName = $"{sGUID}_inst_{i + 1}.{sExtName}";
                        string dstPath = WC_Func.MakePath(sLocalFolder, sDstFileName);

                        WC_Func.MoveFile(src.FullPath, dstPath, true);
                        movedFiles.Add((src.FullPath, dstPath));
                        dst.SetFile(dstPath);
                        instances.Add(dst);
                    }
                }

                // 인스턴스 정보를 갱신한 후 로컬 데이터 폴더에 저장
                doc.Study.Instances = instances;
                string sLocalDocPath = WC_Func.MakePath(sLocalFolder, sGUID + ".xml");
                doc.SaveAsFile(sLocalDocPath,true);

                //--------------------------------------------------------------------------------
                // 새로 추가될 환자에 대한 로컬 DB 정보를 먼저 업데이트한다.
                // StudyKey는 로컬 DB에서 새로 생성된 Study의 Key값
                // PatientKey는 로컬 DB에서 새로 생성된 Patient의 Key값
                //--------------------------------------------------------------------------------   
                WC_Result result;

                // 로컬 DB내에 동일한 환자(ID,명, 생년월일, 성별이 정확히 일치하는)가 있는지 확인 후 없으면 새로 생성한다.
                result = DMW_LocalDB.FindOrCreatePatient(token, doc.Patient, out int patientKey);
                if (result.IsFailed)
                {
                    // Rethrowing sends the failure through the catch block, so the transaction is
                    // rolled back and the files are moved back.
                    throw result.Error!;
                }

                result = DMW_LocalDB.InsertUnmatchStudy(token, doc, patientKey, sLocalDocPath, out studyKey);
                if (result.IsFailed)
                {
                    throw result.Error!;
                }

                DMW_LocalDB.Database.CommitTransaction();
                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                studyKey = -1;
                // Each recorded move is reversed from its local path to its original path.
                DMW_LocalDB.Database.RollbackTransaction();
                foreach (var moved in movedFiles)
                    WC_Func.MoveFile(moved.Dst, moved.Src, true);
                return WC_Result.Fail(ex);
            }
        }



    }
}
