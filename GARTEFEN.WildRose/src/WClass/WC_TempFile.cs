/*
 * Writes a file through a randomly named temporary file in the target's directory. The file is
 * moved to the requested path only when Complete is called, so the target name appears only after
 * writing ends. Destroy instead deletes the temporary file.
 */
using System;
using System.IO;
using System.Text;

namespace GARTEFEN.WildRose.WClass;

/// <summary>
/// 간단 텍스트 파일을 저장하는 image <br />
/// 안전하게 저장하기 위해 임시 파일에 저장한 후 실제 경로로 변경함.
/// </summary>
public class WC_TempFile
{
    private string _FilePath = "";
    private string _TempPath = "";

    private FileStream? _FileStream;

    /// <summary>
    /// completion 에서는 최종 파일 경로
    /// </summary>
    public string FilePath
    {
        get => _FilePath;
    }
    /// <summary>
    /// completion 이전에는 임시 파일 경로
    /// </summary>
    public string TempPath
    {
        get => _TempPath;
    }

    /// <summary>
    /// 파일을 오픈한다.
    /// </summary>
    /// <param name="filePath">최종 저장 경로</param>
    /// <returns>파일 오픈 여부</returns>
    public bool Open(string filePath)
    {
        try
        {
            // Starting over discards an unfinished temporary file from an earlier Open and clears
            // both paths.
            Destroy();

            // 랜덤한 tempPath를 만듦
            _TempPath = MakeTempPath(filePath);
            if (!WC_Func.EnsureFilePath(_TempPath))
            {
                return false;
            }

            _FileStream = new FileStream(_TempPath, FileMode.Create, FileAccess.ReadWrite);
            if (_FileStream == null)
            {
                _TempPath = string.Empty;
                return false;
            }

            // The final path is stored only once the stream is open, so a failed Open leaves
            // FilePath empty.
            _FilePath = filePath;
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Returns the bytes written: 0 when no file is open, when the text is empty or when the write
    /// fails. Without an encoding it uses UTF-8, whose GetBytes adds no byte-order mark.
    /// </summary>
    public int WriteText(string text, Encoding? encoding = null)
    {
        if (_FileStream == null) return 0;
        if (string.IsNullOrEmpty(text)) return 0;

        if (encoding == null) encoding = Encoding.UTF8;

        var data = encoding.GetBytes(text);
        return WriteData(data);
    }

    public int WriteData(byte[] data) => WriteData(data, data.Length);

    public int WriteData(byte[] data, int length)
    {
        // Clamped to the array, so an oversized length writes the whole array and zero or less
        // writes nothing.
        var writeSize = Math.Min(data.Length, length);
        if (_FileStream == null || writeSize <= 0)
        {
            return 0;
        }

        try
        {
            _FileStream.Write(data, 0, (int)writeSize);
        }
        catch
        {
            return 0;
        }

        return (int)writeSize;
    }

    public bool Complete()
    {
        try
        {
            if (_FileStream != null)
            {
                _FileStream.Close();
                _FileStream.Dispose();
                _FileStream = null;

                // File.Move without overwrite throws when the target already exists, and Complete
                // then returns false; with no open file it returns true and moves nothing.
                File.Move(_TempPath, _FilePath);
            }

            return true;
        }
        catch
        {
            return false;
        }
    }

    public bool Destroy()
    {
        try
        {
            if (_FileStream != null)
            {
                _FileStream.Close();
                _FileStream.Dispose();
                _FileStream = null;

                // Only a file still held open is deleted; after Complete the stream is null and
                // nothing is removed.
                File.Delete(_TempPath);
            }

            return true;
        }
        catch
        {
            return false;
        }
        finally
        {
            // Runs even when closing or deleting throws.
            _FilePath = string.Empty;
            _TempPath = string.Empty;
        }
    }

    private static string MakeTempPath(string filePath)
    {
        var directory = WC_Func.ExtractDirectory(filePath);
        var fileName = WC_Func.GetRandomName("tmp");
        return WC_Func.MakePath(directory, fileName);
    }
}
