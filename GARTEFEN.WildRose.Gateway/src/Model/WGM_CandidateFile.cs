/*
 * Watches one file for readiness. Each check compares the file's size and its later write or
 * creation time against the snapshot from the previous check, and reports Exclusive, Locked or
 * Expired.
 */
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.WClass;

namespace GARTEFEN.WildRose.Gateway.Model
{
    public class WGM_CandidateFile
    {
        public WGM_CandidateFile(string path)
        {
            FilePath = path;
            // Takes the first snapshot. FileSize starts at 0, so a non-empty file reads as Locked
            // here, and it can only become Exclusive on a later call with an unchanged size.
            IsExclusive(0);
        }
        public string FilePath { get; }
        public long FileSize { get; private set; } = 0;
        public DateTime LastModifyDate { get; private set; } = DateTime.MinValue;

        public bool IsExpired()
        {
            return !File.Exists(FilePath);
        }

        public EW_FileExclusive IsExclusive(int limitSeconds)
        {
            try
            {
                if(File.Exists(FilePath))
                {
                    FileInfo fileInfo = new(FilePath);
                    DateTime writeDate = fileInfo.LastWriteTime > fileInfo.CreationTime ?
                                        fileInfo.LastWriteTime : fileInfo.CreationTime;
                    long size = fileInfo.Length;

                    // Exclusive needs all three conditions: the limit has passed since the last
                    // write, the size matches the previous call, and WC_Func.IsFileExclusive
                    // agrees. Both branches refresh the snapshot.
                    if ((DateTime.Now - writeDate).TotalSeconds >= limitSeconds &&
                        size == FileSize &&
                        WC_Func.IsFileExclusive(FilePath))
                    {
                        LastModifyDate = writeDate;
                        FileSize = size;
                        return EW_FileExclusive.Exclusive;
                    }
                    else
                    {
                        LastModifyDate = writeDate;
                        FileSize = size;
                        return EW_FileExclusive.Locked;
                    }
                }
                else
                {
                    LastModifyDate = DateTime.MinValue;
                    FileSize = 0;
                    return EW_FileExclusive.Expired;
                }
            }
            catch
            {
                // An I/O error reports Expired and leaves the snapshot as it was.
                return EW_FileExclusive.Expired;
            }
        }
    }
}
