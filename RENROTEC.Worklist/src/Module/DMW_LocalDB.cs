/*
 * Stores patients, orders, imaging studies, their instance files, and order-to-study matches in a
 * local SQLite database, all through static methods that share one connection. Open must succeed
 * before any query runs, and on the first start it also builds the schema. Callers then take a
 * token with Lock or LockEx and pass it to every data method, which refuses to run unless that
 * token is the current holder. A typical flow goes through FindOrCreatePatient, InsertUnmatchStudy
 * (which also stores its instances), FindOrCreateOrder and finally MatchOrder, which links the
 * order to the study. Failures come back as a WC_Result or as the key -1.
 */
using GARTEFEN.WildRose.Culture.Name;
using GARTEFEN.WildRose.Database;
using GARTEFEN.WildRose.Database.Interface;
using GARTEFEN.WildRose.Database.Module;
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.Medical.Entity;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using RENROTEC.Worklist.Datum;
using System;
using System.Collections.Generic;

namespace RENROTEC.Worklist.Module
{
    /// <summary>
    /// Static holder of the shared connection and of the single-owner lock token that gates every
    /// data method.
    /// </summary>
    public static class DMW_LocalDB
    {
        private const string C_DBFileName = "LocalDB\\dmw_local.db";
        private const string C_SchemaFileName = "LocalDB\\dmw_local.sql";

        /// <summary>
        /// Reserved patient ID for the one shared row that takes studies and orders whose patient
        /// has no ID. Both GetPatientKey and InsertUnknownPatient use it.
        /// </summary>
        private const string C_UnknownPatientID = "$UNKNOWN";

        /// <summary>
        /// Created by the static constructor but not connected until Open runs.
        /// </summary>
        private static IWDB_Database? _Database;
        /// <summary>
        /// Guards Lock and Unlock so that two threads can never both see a free slot and each take
        /// it.
        /// </summary>
        private static readonly object _LockSync;

        /// <summary>
        /// Token of the current lock holder, or null when nobody holds the lock. Data methods
        /// compare against it by reference.
        /// </summary>
        private static object? _LockToken;

        /// <summary>
        /// Gives direct access to the connection. Calls made through it skip the token check that
        /// the data methods perform.
        /// </summary>
        public static IWDB_Database Database { get => _Database!; }

        /// <summary>
        /// Only builds the SQLite object and does not connect, so a query made before Open runs
        /// against an unconnected database.
        /// </summary>
        static DMW_LocalDB()
        {
            _LockSync = new object();
            _Database = new GARTEFEN.WildRose.Database.SQLite.SQLite_Database();
        }

        /// <summary>
        /// Disconnects only. The lock token is left as it is.
        /// </summary>
        public static void Close()
        {
            _Database!.Disconnect();
        }

        /// <summary>
        /// Returns false if the connection fails or if a freshly created database cannot take its
        /// schema. On a later start the file exists, so the schema step is skipped.
        /// </summary>
        public static bool Open()
        {
            var dbPath = WC_Func.MakePath(null, C_DBFileName);

            // The first start has no database yet: an empty file is an empty SQLite database,
            // which the shipped schema then fills with the tables and views.
            var create = !System.IO.File.Exists(dbPath);
            if (create)
            {
                // The folder may not exist on the first start, so it is created before the file is
                // written into it.
                WC_Func.EnsureFolderPath(System.IO.Path.GetDirectoryName(dbPath));
                System.IO.File.WriteAllBytes(dbPath, new byte[0]);
            }

            var result = _Database!.Connect(dbPath);
            // Runs the schema only when this call created the file, so it never runs again against
            // an existing database.
            if (result.IsSuccess && create)
            {
                result = CreateSchema();
                if (result.IsFailed)
                {
                    // Removed so that the next start tries again.
                    _Database!.Disconnect();
                    System.IO.File.Delete(dbPath);
                }
            }

            return result.IsSuccess;
        }

        /// <summary>
        /// Runs the schema script shipped beside the program (LocalDB\dmw_local.sql).
        /// </summary>
        private static WC_Result CreateSchema()
        {
            // The whole script is read and sent as one command. A missing script makes ReadAllText
            // throw instead of returning a failed result.
            var expr = System.IO.File.ReadAllText(WC_Func.MakePath(null, C_SchemaFileName));

            var result = _Database!.CreateCommandText(expr, out var cmd);
            if (result.IsFailed)
            {
                return result;
            }

            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Non-blocking attempt to take the lock. It returns a fresh token object, or null if
        /// someone already holds one. The token is a new object each time, so an old token never
        /// matches a later holder.
        /// </summary>
        public static object? Lock()
        {
            lock(_LockSync)
            {
                if(_LockToken != null)
                {
                    return null;
                }

                _LockToken = new object();

                return _LockToken;
            }
        }

        /// <summary>
        /// Retries Lock about every 200 ms until timeoutSeconds have passed. For example, a timeout
        /// of 5 gives roughly 25 tries. With a timeout of 0 or less, the loop never runs and the
        /// method returns null without trying at all.
        /// </summary>
        public static object? LockEx(int timeoutSeconds)
        {
            var checkTime = DateTime.Now;
            while((DateTime.Now - checkTime).TotalSeconds < timeoutSeconds)
            {
                var lockToken = Lock();
                if(lockToken != null)
                {
                    return lockToken;
                }

                System.Threading.Thread.Sleep(200);
            }

            return null;
        }

        /// <summary>
        /// Frees the lock only if the caller passes the current token. A stale or foreign token is
        /// silently ignored, so the lock stays held.
        /// </summary>
        public static void Unlock(object? token)
        {
            lock(_LockSync)
            {
                if(_LockToken == token)
                {
                    _LockToken = null;
                }
            }
        }

        /// <summary>
        /// Reference comparison against the current holder, read without taking _LockSync.
        /// </summary>
        public static bool VerifyToken(object? token)
        {
            return _LockToken == token;
        }

        /// <summary>
        /// Looks up the shared unknown-patient row and creates it on first use. It returns -1 if
        /// the token is not current or if the insert fails.
        /// </summary>
        public static int GetUnknownPatientKey(object token)
        {
            var patKey = GetPatientKey(token, C_UnknownPatientID);
            if (patKey != -1)
            {
                return patKey;
            }

            return InsertUnknownPatient(token);
        }

        /// <summary>
        /// Inserts the shared placeholder patient under the reserved ID with gender Unknown. On
        /// success it returns the new key, otherwise -1.
        /// </summary>
        public static int InsertUnknownPatient(object token)
        {
            if(!VerifyToken(token))
            {
                return -1;
            }

            var unknown = new WME_Patient()
            {
                Id = C_UnknownPatientID,
                Name = new WME_PersonName()
                {
                    GivenName = "Unknown",
                },

                Gender = EW_Gender.Unknown,
            };

            var result = InsertPatient(token, unknown, out var patKey);
            if(!result.IsSuccess)
            {
                return -1;
            }

            return patKey;
        }

        /// <summary>
        /// Returns the pat_key for an exact pat_id match, or -1 when the token is not current, the
        /// query fails, or no row exists. An empty ID is looked up as the reserved unknown ID.
        /// </summary>
        public static int GetPatientKey(object token, string patId)
        {
            if(!VerifyToken(token))
            {
                return -1;
            }

            if(string.IsNullOrEmpty(patId))
            {
                patId = C_UnknownPatientID;
            }

            var expr = "SELECT pat_key FROM TBL_PATIENT WHERE pat_id = @patId";

            var result = _Database!.CreateCommandText(expr, out var cmd);
            if(result.IsFailed)
            {
                return -1;
            }

            cmd.AddParameter("@patId", patId);

            // No matching row gives a null scalar, and that case is mapped to -1 like any failure.
            var valResult = cmd.ExecuteScalar(out var value);
            if(valResult.IsFailed || value.IsNull)
            {
                return -1;
            }

            return value.AsInt(-1);
        }

        /// <summary>
        /// Inserts one patient row and reads the new key back through RETURNING. patKey stays -1 on
        /// every failure path, and an empty patient ID is refused before any SQL runs.
        /// </summary>
        public static WC_Result InsertPatient(object token, WME_Patient patient, out int patKey)
        {
            patKey = -1;

            if (!VerifyToken(token))
            {
                return WC_Result.Fail("Invalid database token.");
            }

            if(string.IsNullOrEmpty(patient.Id))
            {
                return WC_Result.Fail("Patient ID is empty.");
            }

            var expr = "INSERT INTO TBL_PATIENT (pat_id, pat_nm_first, pat_nm_middle, ";
            expr += " pat_nm_last, pat_nm_prefix, pat_nm_suffix, pat_gender)";
            expr += " VALUES (@patId, @firstNm, @middleNm, @lastNm, @prefix, @suffix, @gender)";
            expr += " RETURNING pat_key;";

            var result = _Database!.CreateCommandText(expr, out var cmd);
            if (result.IsFailed)
            {
                return result;
            }

            // A patient with no name at all gets its ID as the first name. This change is written
            // into the caller's patient object.
            if (string.IsNullOrEmpty(patient.Name.FullName))
            {
                patient.Name.FirstName = patient.Id;
            }

            cmd.AddParameter("@patId", patient.Id);
            cmd.AddParameter("@firstNm", patient.Name.FirstName);
            cmd.AddParameter("@middleNm", patient.Name.MiddleName);
            cmd.AddParameter("@lastNm", patient.Name.LastName);
            cmd.AddParameter("@prefix", patient.Name.Prefix);
            cmd.AddParameter("@suffix", patient.Name.Suffix);
            cmd.AddParameter("@gender", patient.Gender);

            result = cmd.ExecuteScalar(out var timeKeyValue);
            if (result.IsFailed)
            {
                return result;
            }

            // AsInt falls back to -1 if the returned value cannot be read as an integer, so the
            // check below catches that case.
            patKey = timeKeyValue.AsInt(-1);
            if(patKey < 0)
            {
                return WC_Result.Fail("Failed to get inserted patient key.");
            }

            return WC_Result.Ok();
        }

        /// <summary>
        /// A patient with an empty ID is mapped to the shared unknown row. Otherwise the patient is
        /// looked up by ID and inserted only if absent. An existing row is returned as it is,
        /// without updating its name or gender from the given patient.
        /// </summary>
        public static WC_Result FindOrCreatePatient(object token, WME_Patient patient, out int patKey)
        {
            if(!VerifyToken(token))
            {
                patKey = -1;

                return WC_Result.Fail("Invalid database token.");
            }

            if(string.IsNullOrEmpty(patient.Id))
            {
                patKey = GetUnknownPatientKey(token);
                if(patKey >= 0)
                {
                    return WC_Result.Ok();
                }

                return WC_Result.Fail("Failed to get unknown patient key.");
            }

            patKey = GetPatientKey(token, patient.Id);
            if(patKey >= 0)
            {
                return WC_Result.Ok();
            }

            return InsertPatient(token, patient, out patKey);
        }

        /// <summary>
        /// Reads one TBL_STUDY row by key into studyRow. A null reader or a null row is turned into
        /// a failed result, so studyRow is non-null only when the result is Ok.
        /// </summary>
        public static WC_Result GetStudy(object token, int studyKey, out WDB_DataRow? studyRow)
        {
            studyRow = null;

            if (!VerifyToken(token))
            {
                return WC_Result.Fail("Invalid database token.");
            }

            var expr = "SELECT * FROM TBL_STUDY WHERE study_key = @studyKey";

            var cmdResult = _Database!.CreateCommandText(expr, out var cmd);
            if (cmdResult.IsFailed)
            {
                return cmdResult;
            }

            cmd.AddParameter("@studyKey", studyKey);

            cmdResult = cmd.ExecuteReader(out var reader);
            if (cmdResult.IsFailed || reader == null)
            {
                if(!cmdResult.IsFailed)
                {
                    return WC_Result.Fail("Failed to execute reader.");
                }

                return cmdResult;
            }

            studyRow = reader.ReadRow(true);
            if (studyRow == null)
            {
                return WC_Result.Fail("Failed to read data.");
            }

            return WC_Result.Ok();
        }

        /// <summary>
        /// Same pattern as GetStudy, but reads from the VEW_STUDY_UNMATCH view instead of
        /// TBL_STUDY.
        /// </summary>
        public static WC_Result GetUnmatchStudy(object token, int studyKey, out WDB_DataRow? studyRow)
        {
            studyRow = null;

            if (!VerifyToken(token))
            {
                return WC_Result.Fail("Invalid database token.");
            }

            var expr = "SELECT * FROM VEW_STUDY_UNMATCH WHERE study_key = @studyKey";

            var cmdResult = _Database!.CreateCommandText(expr, out var cmd);
            if (cmdResult.IsFailed)
            {
                return cmdResult;
            }

            cmd.AddParameter("@studyKey", studyKey);

            cmdResult = cmd.ExecuteReader(out var reader);
            if (cmdResult.IsFailed || reader == null)
            {
                if(!cmdResult.IsFailed)
                {
                    return WC_Result.Fail("Failed to execute reader.");
                }

                return cmdResult;
            }

            studyRow = reader.ReadRow(true);
            if (studyRow == null)
            {
                return WC_Result.Fail("Failed to read data.");
            }

            return WC_Result.Ok();
        }

        /// <summary>
        /// Builds a filtered query over VEW_STUDY_UNMATCH. The date range is always applied, and
        /// each other filter is added only when set. Filter values are collected as name/value
        /// pairs, because the command exists only after the full SQL text is known. An empty result
        /// comes back as whatever ReadAll returns.
        /// </summary>
        public static WC_Result GetUnmatchStudyList(object token, DMW_SearchParam param, out WDB_DataTable? studyList)
        {
            studyList = null;

            if(!VerifyToken(token))
            {
                return WC_Result.Fail("Invalid database token.");
            }

            var cmdParams = new List<(string Name, object Value)>();
            // The column name is put straight into the SQL text, but it can only be one of two
            // fixed literals, never user input.
            var testDate = param.DateType == EDM_QueryDateType.Test ? "test_dt" : "register_dt";
            var expr = "SELECT * FROM VEW_STUDY_UNMATCH ";
            expr += $" WHERE {testDate} >= @startDate AND {testDate} <= @endDate";
            if (!string.IsNullOrEmpty(param.PatientID))
            {
                // The trailing % makes this a prefix match: "123" matches "123", "1234" and
                // "12345".
                param.PatientID += "%";

                expr += " AND pat_id LIKE @patId";

                cmdParams.Add(("@patId", param.PatientID));
            }
            if(!string.IsNullOrEmpty(param.PatientName))
            {
                // The name filter may add several parameters to cmdParams. An empty condition adds
                // nothing to the query.
                var cond = CreateNameContidion(param.PatientName, cmdParams);
                if(!string.IsNullOrEmpty(cond))
                {
                    expr += " AND " + cond;
                }
            }
            // Unknown means "any gender", so no gender filter is added.
            if (param.PatientGender != EW_Gender.Unknown)
            {
                expr += " AND pat_gender = @patGender";

                cmdParams.Add(("@patGender", param.PatientGender));
            }
            if (!string.IsNullOrEmpty(param.AccessionNumber))
            {
                param.AccessionNumber += "%";

                expr += " AND accession_no LIKE @accessionNo";

                cmdParams.Add(("@accessionNo", param.AccessionNumber));
            }

            var cmdResult = _Database!.CreateCommandText(expr, out var cmd);
            if (cmdResult.IsFailed)
            {
                return cmdResult;
            }

            // Both date bounds are inclusive, because the query uses >= and <=.
            cmd.AddParameter("@startDate", param.StartDate);
            cmd.AddParameter("@endDate", param.EndDate);

            foreach (var item in cmdParams)
            {
                cmd.AddParameter(item.Name, item.Value);
            }

            cmdResult = cmd.ExecuteReader(out var reader);
            if (cmdResult.IsFailed || reader == null)
            {
                if(!cmdResult.IsFailed)
                {
                    return WC_Result.Fail("Failed to execute reader.");
                }

                return cmdResult;
            }

            studyList = reader.ReadAll();
            if (studyList == null)
            {
                return WC_Result.Fail("Failed to read data.");
            }

            return WC_Result.Ok();
        }

        /// <summary>
        /// Inserts a study with a NULL order_key, which MatchOrder fills in later. It then inserts
        /// each instance with a 1-based file sequence. The method stops at the first instance that
        /// fails, and the study row and any instances already inserted are not removed here.
        /// </summary>
        public static WC_Result InsertUnmatchStudy(object token, WME_MedicalDoc doc, int patKey, string docPath, out int studyKey)
        {
            studyKey = -1;

            if (!VerifyToken(token))
            {
                return WC_Result.Fail("Invalid database token.");
            }

            var expr = "INSERT INTO TBL_STUDY (order_key, pat_key, test_dt, age_at_test, accession_no, prsc_code, ";
            expr += " performer_id, performed_dept, performed_room, device_code, doc_type, doc_path, instance_cnt, register_dt)";
            expr += " VALUES (NULL, @patKey, @testDt, @ageAtTest, @accessionNo, @prscCode, @performerId, @performedDept,";
            expr += " @performedRoom, @deviceCode, @docTyp, @docPath, @instanceCnt, @registerDt)";
            expr += " RETURNING study_key;";

            var cmdResult = _Database!.CreateCommandText(expr, out var cmd);
            if (cmdResult.IsFailed)
            {
                return cmdResult;
            }

            var docType = WME_DocFactory.IsEmbededContents(doc);
            // Embedded content counts as one extra instance. For example, an embedded document
            // with 3 instance files stores instance_cnt = 4, while only 3 TBL_INSTANCE rows are
            // written.
            var instanceCnt = (docType == true ? 1 : 0) + doc.Study.Instances.Count;

            cmd.AddParameter("@patKey", patKey);
            cmd.AddParameter("@testDt", doc.Study.TestStartDate);
            // A missing age is passed as null, and a missing accession number is stored as an
            // empty string.
            cmd.AddParameter("@ageAtTest", doc.Patient.Age?.Value);
            cmd.AddParameter("@accessionNo", doc.Prescription.AccessionNumber ?? string.Empty);
            cmd.AddParameter("@prscCode", doc.Study.Prescription.Code);
            cmd.AddParameter("@performerId", doc.Study.Performer.Id);
            cmd.AddParameter("@performedDept", doc.Study.PerformedDepartment.Code);
            cmd.AddParameter("@performedRoom", doc.Study.PerformedRoom.Code);
            cmd.AddParameter("@deviceCode", doc.Study.TestDevice.Code.Code);
            cmd.AddParameter("@docTyp", doc.ClassDocType);
            cmd.AddParameter("@docPath", docPath);
            cmd.AddParameter("@instanceCnt", instanceCnt);
            // The register date is the local clock time at insert. GetUnmatchStudyList can filter
            // on it.
            cmd.AddParameter("@registerDt", DateTime.Now);

            cmdResult = cmd.ExecuteScalar(out var timeSyncVal);
            if (cmdResult.IsFailed)
            {
                return cmdResult;
            }

            studyKey = timeSyncVal.AsInt(-1);
            if (studyKey < 0)
            {
                return WC_Result.Fail("Failed to get inserted study key.");
            }

            for (int seq = 0; seq < doc.Study.Instances.Count; ++seq)
            {
                var instance = doc.Study.Instances[seq];

                // seq + 1 makes file_seq start at 1 in the same order as doc.Study.Instances.
                cmdResult = InsertInstance(token, instance, studyKey, seq + 1);
                if (cmdResult.IsFailed)
                {
                    return cmdResult;
                }
            }

            return WC_Result.Ok();
        }

        /// <summary>
        /// Reads one row from VEW_STUDY_MATCH by match key, using the same null and failure
        /// handling as GetStudy.
        /// </summary>
        public static WC_Result GetMatchStudy(object token, int matchKey, out WDB_DataRow? studyRow)
        {
            studyRow = null;

            if (!VerifyToken(token))
            {
                return WC_Result.Fail("Invalid database token.");
            }

            var expr = "SELECT * FROM VEW_STUDY_MATCH WHERE match_key = @matchKey";

            var cmdResult = _Database!.CreateCommandText(expr, out var cmd);
            if (cmdResult.IsFailed)
            {
                return cmdResult;
            }

            cmd.AddParameter("@matchKey", matchKey);

            cmdResult = cmd.ExecuteReader(out var reader);
            if (cmdResult.IsFailed || reader == null)
            {
                if(!cmdResult.IsFailed)
                {
                    return WC_Result.Fail("Failed to execute reader.");
                }

                return cmdResult;
            }

            studyRow = reader.ReadRow(true);
            if (studyRow == null)
            {
                return WC_Result.Fail("Failed to read data.");
            }

            return WC_Result.Ok();
        }

        /// <summary>
        /// Works like GetUnmatchStudyList, except that the date range applies to match_dt and there
        /// is no gender filter.
        /// </summary>
        public static WC_Result GetMatchStudyList(object token, DMW_SearchParam param, out WDB_DataTable? studyList)
        {
            studyList = null;

            if(!VerifyToken(token))
            {
                return WC_Result.Fail("Invalid database token.");
            }

            var cmdParams = new List<(string Name, object Value)>();
            var expr = "SELECT * FROM VEW_STUDY_MATCH ";
            expr += " WHERE match_dt >= @startDate AND match_dt <= @endDate";
            if (!string.IsNullOrEmpty(param.PatientID))
            {
                param.PatientID += "%";

                expr += " AND pat_id LIKE @patId";

                cmdParams.Add(("@patId", param.PatientID));
            }
            if(!string.IsNullOrEmpty(param.PatientName))
            {
                var cond = CreateNameContidion(param.PatientName, cmdParams);
                if(!string.IsNullOrEmpty(cond))
                {
                    expr += " AND " + cond;
                }
            }
            if (!string.IsNullOrEmpty(param.AccessionNumber))
            {
                param.AccessionNumber += "%";

                expr += " AND accession_no LIKE @accessionNo";

                cmdParams.Add(("@accessionNo", param.AccessionNumber));
            }

            var cmdResult = _Database!.CreateCommandText(expr, out var cmd);
            if (cmdResult.IsFailed)
            {
                return cmdResult;
            }

            cmd.AddParameter("@startDate", param.StartDate);
            cmd.AddParameter("@endDate", param.EndDate);

            foreach (var item in cmdParams)
            {
                cmd.AddParameter(item.Name, item.Value);
            }

            cmdResult = cmd.ExecuteReader(out var reader);
            if (cmdResult.IsFailed || reader == null)
            {
                if(!cmdResult.IsFailed)
                {
                    return WC_Result.Fail("Failed to execute reader.");
                }

                return cmdResult;
            }

            studyList = reader.ReadAll();
            if (studyList == null)
            {
                return WC_Result.Fail("Failed to read data.");
            }

            return WC_Result.Ok();
        }

        /// <summary>
        /// Returns every TBL_INSTANCE row of a study as a DMW_Instance. A study with no instances
        /// gives an empty list with Ok. instList stays null only on failure.
        /// </summary>
        public static WC_Result GetInstanceList(object token, int studyKey, out List<DMW_Instance>? instList)
        {
            instList = null;

            if (!VerifyToken(token))
            {
                return WC_Result.Fail("Invalid database token.");
            }

            var expr = "SELECT * FROM TBL_INSTANCE WHERE study_key = @studyKey";

            var cmdResult = _Database!.CreateCommandText(expr, out var cmd);
            if (cmdResult.IsFailed)
            {
                return cmdResult;
            }

            cmd.AddParameter("@studyKey", studyKey);

            cmdResult = cmd.ExecuteReader(out var reader);
            if (cmdResult.IsFailed || reader == null)
            {
                if (!cmdResult.IsFailed)
                {
                    return WC_Result.Fail("Failed to execute reader.");
                }

                return cmdResult;
            }

            instList = new List<DMW_Instance>();

            // Field names are read once before the loop and attached to each row below, because
            // rows here are read with false.
            var fieldNames = reader.ReadFieldNames();

            while (!reader.IsEOF)
            {
                var row = reader.ReadRow(false);
                // Null rows are skipped, not treated as errors, and the loop continues until
                // IsEOF.
                if (row != null)
                {
                    row.FieldNames = fieldNames;

                    var instance = DMW_Instance.FromDB(row);
                    instList.Add(instance);
                }
            }

            return WC_Result.Ok();
        }

        /// <summary>
        /// Convenience overload for callers that don't need the new instance key.
        /// </summary>
        public static WC_Result InsertInstance(object token, WME_Instance instance, int studyKey, int fileSeq)
        {
            return InsertInstance(token, instance, studyKey, fileSeq, out _);
        }

        /// <summary>
        /// Inserts one TBL_INSTANCE row for instance.FullPath and returns its key through
        /// RETURNING. instKey stays -1 on any failure.
        /// </summary>
        public static WC_Result InsertInstance(object token, WME_Instance instance, int studyKey, int fileSeq, out int instKey)
        {
            instKey = -1;

            if (!VerifyToken(token))
            {
                return WC_Result.Fail("Invalid database token.");
            }

            var expr = "INSERT INTO TBL_INSTANCE (study_key, file_seq, file_path)";
            expr += " VALUES (@studyKey, @fileSeq, @filePath)";
            expr += " RETURNING instance_key;";

            var cmdResult = _Database!.CreateCommandText(expr, out var cmd);
            if (cmdResult.IsFailed)
            {
                return cmdResult;
            }

            cmd.AddParameter("@studyKey", studyKey);
            cmd.AddParameter("@fileSeq", fileSeq);
            cmd.AddParameter("@filePath", instance.FullPath);

            cmdResult = cmd.ExecuteScalar(out var instKeyVal);
            if (cmdResult.IsFailed)
            {
                return cmdResult;
            }

            instKey = instKeyVal.AsInt(-1);
            if (instKey < 0)
            {
                return WC_Result.Fail("Failed to get inserted instance key.");
            }

            return WC_Result.Ok();
        }

        /// <summary>
        /// An order with a known accession number reuses the existing row and does not touch the
        /// patient. Otherwise the patient is found or created first, and a new order is inserted.
        /// An accession number that was not found becomes the external_key of the new order.
        /// </summary>
        public static WC_Result FindOrCreateOrder(object token, DMW_OrderItem order, out int orderKey)
        {
            orderKey = -1;  //Unknown Order

            if (!VerifyToken(token))
            {
                return WC_Result.Fail("Invalid database token.");
            }

            //externalKey가 있다면 우선 있던걸로 쓰면된다.
            if(!string.IsNullOrEmpty(order.Prescription.AccessionNumber))
            {
                orderKey = GetOrderByExternalKey(token, order.Prescription.AccessionNumber);
                if(orderKey >= 0)
                {
                    return WC_Result.Ok();
                }
            }

            // The patient comes first because the order row needs its pat_key. An order with an
            // empty patient ID is attached to the shared unknown patient.
            var result = FindOrCreatePatient(token, order.Patient, out var patKey);
            if(result.IsFailed)
            {
                return WC_Result.Fail("Failed to find or create patient: " + result.ErrorMessage);
            }

            //신규 오더 추가

            var expr = "INSERT INTO TBL_ORDER (external_key, pat_key, prsc_code, request_dt, request_dept) ";
            expr += " VALUES (@externalKey, @patKey, @prscCode, @requestDt, @requestDept)";
            expr += " RETURNING order_key;";

            var cmdResult = _Database!.CreateCommandText(expr, out var cmd);
            if (cmdResult.IsFailed)
            {
                return cmdResult;
            }

            //DMS에서 정해지지 않은 경우 accessionNo를 만들어 넣어준다.
            if (string.IsNullOrEmpty(order.Prescription.AccessionNumber))
            {
                // The generated GUID is written into the caller's order, so after the call the
                // caller can read the external key under which the order was stored.
                order.Prescription.AccessionNumber = WC_Func.MakeGUID();
            }

            cmd.AddParameter("@externalKey", order.Prescription.AccessionNumber);
            cmd.AddParameter("@patKey", patKey);
            cmd.AddParameter("@prscCode", order.Prescription.Prescription.Code);
            cmd.AddParameter("@requestDt", order.Prescription.RequestDate);
            cmd.AddParameter("@requestDept", order.Prescription.RequestDepartment.Code);

            cmdResult = cmd.ExecuteScalar(out var timeKeyValue);
            if (cmdResult.IsFailed)
            {
                return cmdResult;
            }

            orderKey = timeKeyValue.AsInt(-1);
            if(orderKey < 0)
            {
                return WC_Result.Fail("Failed to create order.");
            }

            return WC_Result.Ok();
        }

        /// <summary>
        /// Returns the order_key whose external_key exactly equals the accession number. It returns
        /// -1 for a token that is not current, an empty number, a failed query, or no row.
        /// </summary>
        public static int GetOrderByExternalKey(object token, string accessionNo)
        {
            if(!VerifyToken(token) || string.IsNullOrEmpty(accessionNo))
            {
                return -1;
            }

            var expr = "SELECT order_key FROM TBL_ORDER WHERE external_key = @externalKey";

            var cmdResult = _Database!.CreateCommandText(expr, out var cmd);
            if(cmdResult.IsFailed)
            {
                return -1;
            }

            cmd.AddParameter("@externalKey", accessionNo);

            var orderKeyResult = cmd.ExecuteScalar(out var orderKey);
            if(orderKeyResult.IsFailed || orderKey.IsNull)
            {
                return -1;
            }

            return orderKey.AsInt(-1);
        }

        /// <summary>
        /// Works in two steps: it inserts a TBL_MATCH row stamped with the current time, then
        /// writes orderKey into the study's order_key. If the update fails, the match row from the
        /// first step stays in place and the result is the failure.
        /// </summary>
        public static WC_Result MatchOrder(object token, int orderKey, int studyKey, out int matchKey)
        {
            matchKey = -1;

            if (!VerifyToken(token))
            {
                return WC_Result.Fail("Invalid database token.");
            }

            var expr = "INSERT INTO TBL_MATCH (order_key, study_key, match_dt) ";
            expr += " VALUES (@orderKey, @studyKey, @matchDt)";
            expr += " RETURNING match_key;";

            var cmdResult = _Database!.CreateCommandText(expr, out var cmd);
            if (cmdResult.IsFailed)
            {
                return cmdResult;
            }

            cmd.AddParameter("@orderKey", orderKey);
            cmd.AddParameter("@studyKey", studyKey);
            cmd.AddParameter("@matchDt", DateTime.Now);

            cmdResult = cmd.ExecuteScalar(out var matchKeyVal);
            if (cmdResult.IsFailed)
            {
                return cmdResult;
            }

            matchKey = matchKeyVal.AsInt(-1);
            if (matchKey < 0)
            {
                return WC_Result.Fail("Failed to create order.");
            }

            expr = "UPDATE TBL_STUDY SET order_key = @orderKey ";
            expr += "WHERE study_key = @studyKey";

            cmdResult = _Database!.CreateCommandText(expr, out cmd);
            if (cmdResult.IsFailed)
            {
                return cmdResult;
            }

            cmd.AddParameter("@orderKey", orderKey);
            cmd.AddParameter("@studyKey", studyKey);

            cmdResult = cmd.ExecuteNonQuery();
            if(cmdResult.IsFailed)
            {
                return cmdResult;
            }

            return WC_Result.Ok();
        }

        private static string CreateNameContidion(string searchName, List<(string Name, object Value)> cmdParams)
        {
            string result = string.Empty;

            //search param을 생성한다.
            var searchParams = DWC_NameTranslator.BuildSearchParam(searchName);

            //와일드 카드 옵션이 들어있는지에 따라 분리된다.
            var eqParam = new List<DWC_NameSearchParam>();
            var likeParam = new List<DWC_NameSearchParam>();
            foreach (var param in searchParams)
            {
                if (param.IsLike)
                {
                    likeParam.Add(param);
                }
                else
                {
                    eqParam.Add(param);
                }
            }

            //우선 equal 문의 생성
            for(int index = 0; index < eqParam.Count; ++index)
            {
                var param = eqParam[index];

                var column = NamePart2Column(param.Part);

                // Each parameter is named after its column, as in @pat_nm_last, so the SQL text
                // and cmdParams match.
                result += " " + column + " = " + "@" + column;

                cmdParams.Add(("@" + column, param.Value));

                // AND is placed only between parts, so nothing dangles after the last one.
                if(index < eqParam.Count - 1 )
                {
                    result += " AND";
                }
            }

            //like는 empty는 아니다
            if(likeParam.Count > 0 )
            {
                var likeCon = string.Empty;

                for (int index = 0; index < likeParam.Count; ++index)
                {
                    var param = likeParam[index];

                    var column = NamePart2Column(param.Part);

                    likeCon += " " + column + " LIKE " + "@" + column;

                    cmdParams.Add(("@" + column, param.Value + "%"));

                    if (index < likeParam.Count - 1)
                    {
                        likeCon += " OR";
                    }
                }

                // With no exact parts, the LIKE group stands alone without a leading AND.
                if (!string.IsNullOrEmpty(result))
                {
                    result += " AND ( "; //이전에 내용이 있어서 붙여준다
                    result += likeCon;
                    result += " )";
                }
                else
                {
                    result = "( " + likeCon + " )";
                }
            }

            return result;
        }

        /// <summary>
        /// Extension method that maps a name part to its TBL_PATIENT or view column. Any part it
        /// does not list maps to an empty string.
        /// </summary>
        private static string NamePart2Column(this EDWC_NamePart part)
        {
            switch(part)
            {
                case EDWC_NamePart.Prefix:
                    return "pat_nm_prefix";

                case EDWC_NamePart.First:
                    return "pat_nm_first";

                case EDWC_NamePart.Middle:
                    return "pat_nm_middle";

                case EDWC_NamePart.Last:
                    return "pat_nm_last";

                case EDWC_NamePart.Suffix:
                    return "pat_nm_suffix";

                case EDWC_NamePart.LastFirst:
                    return "pat_nm_lastfirst";

                default:
                    return string.Empty;
            }
        }
    }
}
