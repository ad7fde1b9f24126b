/*
 * Collects written bytes in a temporary file that is created on the first non-empty Write and
 * named from NamePrefix, a UTC timestamp and a unique number. Finalize asks the temp file to
 * Complete, and Close destroys it and clears the reference, so the next Write starts a new file.
 */
namespace GARTEFEN.WildRose.Gateway.Writer
{
    using GARTEFEN.WildRose.Gateway.Model;
    using GARTEFEN.WildRose.WClass;
    using GARTEFEN.WildRose.Windows.Utility;
    using System;

    /// <summary>
    /// 파일에 기록
    /// </summary>
    public class WGR_FileWriter : IWGR_Writer
    {
        public String ReceiveDirectory { get; set; } = String.Empty;

        public String NamePrefix { get; set; } = String.Empty;

        private WC_TempFile? _TempFile;

        /// <summary>
        /// Empty until the first non-empty Write creates the temp file, and empty again after
        /// Close.
        /// </summary>
        public String FilePath => _TempFile?.FilePath ?? String.Empty;
        public String FileName => WC_Func.ExtractFileName(FilePath, true);

        public void Close()
        {
            _TempFile?.Destroy();
            _TempFile = null;
        }

        public void Write(Byte[] data, Int32 length)
        {
            // Zero or negative lengths create no file.
            if (length > 0)
            {
                EnsureTempFile().WriteData(data, length);
            }
        }

        public WC_Result Finalize(Boolean closeOnFail = true)
        {
            // Fails when nothing has been written since construction or since the last Close.
            if (_TempFile == null) return WC_Result.Fail("No files to finalize.");

            if (!_TempFile.Complete())
            {
                // With closeOnFail false, the temp file is kept and left for the caller to close.
                if (closeOnFail)
                {
                    Close();
                }

                return WC_Result.Fail("Completion failed");
            }

            return WC_Result.Ok();
        }

        /// <summary>
        /// 임시 파일 확보
        /// </summary>
        private WC_TempFile EnsureTempFile()
        {
            if (_TempFile == null)
            {
                String path = GetFilePath();
                _TempFile = new WC_TempFile();
                _TempFile.Open(path);
            }

            return _TempFile;
        }

        /// <summary>
        /// 출력 파일 경로 계산
        /// </summary>
        private String GetFilePath()
        {
            Int32 count = WC_Func.GetUniqueNumber();
            // Falls back to the default temp folder when IsValidPath rejects ReceiveDirectory.
            String folder = WC_Func.IsValidPath(ReceiveDirectory, false) ?
                ReceiveDirectory : WIN_Folder.GetDefaultTempFolder(false);

            WC_Func.EnsureFolderPath(folder);

            // The count is padded to at least three digits (7 becomes 007, while 1234 stays 1234)
            // to tell apart files created in the same millisecond.
            String fileName = $"{NamePrefix}{DateTime.UtcNow:yyyyMMdd_HHmmss_fff}_{count:D3}.dat";
            return WC_Func.MakePath(folder, fileName);
        }
    }
}
