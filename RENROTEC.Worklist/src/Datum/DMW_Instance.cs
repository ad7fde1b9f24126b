/*
 * Maps one database row to a stored file record, with -1 passed as the fallback for its keys and
 * sequence number.
 */
using GARTEFEN.WildRose.Database.Module;

namespace RENROTEC.Worklist.Datum
{
    public class DMW_Instance
    {
        public int InstanceKey {get; set; }
        public int StudyKey {get; set; }
        public int FileSequence { get; set; }
        public string? FilePath { get; set; }

        public static DMW_Instance FromDB(WDB_DataRow row)
        {
            // FilePath gets no fallback, and the property is declared nullable.
            return new DMW_Instance()
            {
                InstanceKey = row.GetInt("instance_key", -1),
                StudyKey = row.GetInt("study_key", -1),
                FileSequence = row.GetInt("file_seq", -1),
                FilePath = row.GetString("file_path")
            };
        }
    }
}
