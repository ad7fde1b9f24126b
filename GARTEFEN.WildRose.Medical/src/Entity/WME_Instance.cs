/*
 * Describes one file by name, byte size, SHA-256 hash and full path, and maps these to attributes
 * of an Instance element. Both SetFile overloads first reset size and hash, then set the name and
 * path. They read the file only if it exists, so a missing file leaves size 0 and hash empty while
 * name and path are still filled. The two overloads differ only in how the stored name is formed:
 * one extracts it from the path, the other makes it relative to a base folder.
 */
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Xml;

namespace GARTEFEN.WildRose.Medical.Entity;

//
// <Instance name="ECG.dat" size="123456" hash="...sha256..." />
//
public class WME_Instance : IW_XmlReadWrite, IW_ClearAndDeepCopy<WME_Instance>
{
    public string FileName { get; set; } = string.Empty;
    public int FileSize { get; set; } = 0;
    public string FileHash { get; set; } = string.Empty;
    public string? FullPath { get; set; } = null;
    public void WriteToXml(XmlDocument doc, XmlNode node)
    {
        node.SetAttribute("name", FileName);
        node.SetAttributeInt("size", FileSize);
        node.SetAttribute("hash", FileHash);
        node.SetAttribute("path", FullPath);
    }
    public void ReadFromXml(XmlNode node)
    {
        FileName = node.GetAttribute("name");
        FileSize = node.GetAttributeInt("size");
        FileHash = node.GetAttribute("hash");
        FullPath = node.GetAttribute("path");
    }

    public void Clear()
    {
        FileName = string.Empty;
        FileSize = 0;
        FileHash = string.Empty;
        // FullPath becomes an empty string here, while a new instance starts with null.
        FullPath = string.Empty;
    }

    public void DeepCopy(WME_Instance source)
    {
        this.FileName = source.FileName;
        this.FileSize = source.FileSize;
        this.FileHash = source.FileHash;
        this.FullPath = source.FullPath;
    }

    public void SetFile(string filePath)
    {
        this.FileName = WC_Func.ExtractFileName(filePath, true);
        this.FileSize = 0;
        this.FileHash = string.Empty;
        this.FullPath = filePath;

        if (File.Exists(filePath))
        {
            // 파일 읽기 전용으로 오픈 후 정보 읽기
            using var fs = File.OpenRead(filePath);
            using var sha = SHA256.Create();

            // ComputeHash reads the stream to its end, so the hash covers the whole file. It is
            // stored as Base64 text, not hex.
            byte[] hash = sha.ComputeHash(fs);

            // The size comes from the same open stream that was hashed, so size and hash describe
            // the same file contents.
            this.FileSize = (int)fs.Length;
            this.FileHash = Convert.ToBase64String(hash);
        }
    }
    public void SetFile(string filePath, string baseFolder)
    {
        // The name is the path relative to the base folder. For example, base "C:\data" and file
        // "C:\data\ecg\a.dat" give "ecg\a.dat", and a file outside the base gives a path with ".."
        // segments.
        this.FileName = Path.GetRelativePath(baseFolder, filePath);
        this.FileSize = 0;
        this.FileHash = string.Empty;
        this.FullPath = filePath;

        if (File.Exists(filePath))
        {
            // 파일 읽기 전용으로 오픈 후 정보 읽기
            using var fs = File.OpenRead(filePath);
            using var sha = SHA256.Create();

            byte[] hash = sha.ComputeHash(fs);

            this.FileSize = (int)fs.Length;
            this.FileHash = Convert.ToBase64String(hash);
        }
    }
}
