/*
 * Creates, saves and loads serial and license records as XML, passing the bytes through the shared
 * AES instance while encryption is on. A machine's serial carries its fingerprint hash, and a
 * license is then bound to that hash with a day limit or issued as an unbound trial. Saving and
 * loading read the same static flag, so a file must be loaded with the encryption setting it was
 * saved with. The file-level methods report errors as WC_Result instead of throwing.
 */
using GARTEFEN.WildRose.License.Entity;
using GARTEFEN.WildRose.WClass;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.License;

public static partial class WL_License
{
    /// <summary>
    /// Validate uses C_TrailDays when a trial has no TrialExpireUtc, and C_MaxTrialDays sets the
    /// ExpireUtc written into new trials.
    /// </summary>
    private const int C_TrailDays = 30;
    private const int C_MaxTrialDays = 90;
    private static readonly WC_AESKey _AesKey = new(27, 41);
    private static WC_AES _AES = new(_AesKey);
    private static bool _UseEncryption = true;
    /// <summary> Set AES key for encryption/decryption </summary>
    public static void SetAesKey(WC_AESKey key)
    {
        // This affects every later save and load in the process, since _AES is shared static
        // state.
        _AES = new(key);
    }
    /// <summary> Enable AES encryption (default is on) </summary>
    public static void EnableEncryption(bool enable)
    {
        _UseEncryption = enable;
    }
    public static string GetLicensePath()
    {
        return WC_Func.MakePath(path: $"License\\license.lic");
    }

    /// <summary>
    /// Without a fingerprint argument, the current machine's fingerprint is collected; the hash is
    /// finalized before returning, so the result is ready to save or compare.
    /// </summary>
    public static WLE_SerialInfo CreateSerial(WLE_Fingerprint? fingerprint = null)
    {
        WLE_SerialInfo serial = new ()
        {
            Fingerprint = fingerprint ?? WLE_Fingerprint.NewCollect(),
        };
        serial.FinalizeHash();
        return serial;
    }
    public static WC_Result CreateSerialFile(string path, WLE_Fingerprint? fingerprint = null)
    {
        try
        {
            var serial = CreateSerial(fingerprint);
            SaveXml(path, serial, _UseEncryption);
            return WC_Result.Ok();
        }
        catch (Exception ex)
        {
            return WC_Result.Fail(ex);
        }
    }
    /// <summary>
    /// serial is null on every failed result: a missing file, a null deserialization, or any
    /// exception from decrypting or parsing.
    /// </summary>
    public static WC_Result LoadSerialInfo(string serialFile, out WLE_SerialInfo? serial)
    {
        serial = null;
        try
        {
            if (!File.Exists(serialFile))
            {
                return WC_Result.Fail("File does not exist.");
            }
            serial = LoadXml<WLE_SerialInfo>(serialFile, _UseEncryption);
            if (serial is null)
            {
                return WC_Result.Fail("Failed to load serial info.");
            }
            return WC_Result.Ok();
        }
        catch (Exception ex)
        {
            serial = null;
            return WC_Result.Fail(ex);
        }
    }

    /// <summary>
    /// ExpireUtc is set 90 days out, but Validate judges trials by TrialExpireUtc, which is left
    /// unset here and so defaults to 30 days after IssuedAtUtc; no fingerprint binding applies.
    /// </summary>
    public static WLE_LicenseInfo CreateTrialLicense ( string? note = null)
    {
        return new WLE_LicenseInfo
        {
            IsTrialLicense = true,
            IssuedAtUtc = DateTimeOffset.UtcNow,
            ExpireUtc = DateTimeOffset.UtcNow.AddDays(C_MaxTrialDays),
            MinScore = 70,
            SerialFingerprintHash = String.Empty,
            LicenseCode = WL_LicenseCode.GenernateCode("TR"),
            Notes = String.IsNullOrEmpty(note) ? "This is a trial license." : note,
        };
    }
    public static WC_Result CreateTrialLicenseFile(string licenseFile, string? note = null)
    {
        try
        {
            var license = CreateTrialLicense(note);
            SaveXml(licenseFile, license, _UseEncryption);
            return WC_Result.Ok();
        }
        catch (Exception ex)
        {
            return WC_Result.Fail(ex);
        }
    }

    /// <summary>
    /// A limitedDays of zero or less becomes 36500 days (365*100), about a century, while e.g. 30
    /// gives an ExpireUtc of now + 30 days. The bound hash is later compared ordinally with the
    /// serial's hash.
    /// </summary>
    public static WLE_LicenseInfo CreateLicense(string serialFingerprintHash, int limitedDays = 0, int minScore = 70, string? notes = null)
    {
        if (limitedDays <= 0)
        {
            limitedDays = 365 * 100;
        }
        var issuedAt = DateTimeOffset.UtcNow;
        var expireAt = DateTimeOffset.UtcNow.AddDays(limitedDays);

        return new WLE_LicenseInfo
        {
            IsTrialLicense  = false,
            IssuedAtUtc     = issuedAt,
            ExpireUtc     = expireAt,
            MinScore            = minScore,
            SerialFingerprintHash = serialFingerprintHash,
            LicenseCode = WL_LicenseCode.GenernateCode("DX"),
            Notes = String.IsNullOrEmpty(notes) ? "Genuine license" : notes,
        };
    }
    public static WC_Result CreateLicenseFile(string licenseFile, string serialFingerprintHash, int limitedDays = 0, int minScore = 70, string? notes = null)
    {
        try
        {
            var license = CreateLicense(serialFingerprintHash, limitedDays, minScore, notes);
            SaveXml(licenseFile, license, _UseEncryption);
            return WC_Result.Ok();
        }
        catch (Exception ex)
        {
            return WC_Result.Fail(ex);
        }
    }
    public static WC_Result LoadLicenseInfo(string licenseFile, out WLE_LicenseInfo? license)
    {
        license = null;
        try
        {
            if(!File.Exists(licenseFile))
            {
                return WC_Result.Fail("File does not exist.");
            }
            license = LoadXml<WLE_LicenseInfo>(licenseFile, _UseEncryption);
            if (license is null)
            {
                return WC_Result.Fail("Failed to load license info.");
            }
            return WC_Result.Ok();
        }
        catch (Exception ex)
        {
            license = null;
            return WC_Result.Fail(ex);
        }
    }
    /// <summary>
    /// An unusable path gives a failure naming the path, and serialization or write errors are
    /// caught into the result.
    /// </summary>
    public static WC_Result SaveLicenseInfo(string licenseFile, WLE_LicenseInfo license)
    {
        try
        {
            if (!WC_Func.EnsureFilePath(licenseFile))
            {
                return WC_Result.Fail("Invalid file path: " + licenseFile);
            }

            SaveXml(licenseFile, license, _UseEncryption);
            return WC_Result.Ok();
        }
        catch (Exception ex)
        {
            return WC_Result.Fail(ex);
        }
    }
}
///<summary>
///  Serialization
///</summary>
public static partial class WL_License
{
    private static byte[] SerializeBytes<T>(T obj)
    {
        var serializer = new XmlSerializer(typeof(T));
        var settings = new XmlWriterSettings
        {
            Indent = true,
            Encoding = Encoding.UTF8,
            OmitXmlDeclaration = false
        };

        using var ms = new MemoryStream();
        // The writer is disposed in its own block before ToArray so the buffered XML is flushed
        // into the stream; reading earlier could return a truncated document.
        using (var writer = XmlWriter.Create(ms, settings))
        {
            serializer.Serialize(writer, obj);
        }
        return ms.ToArray();
    }

    private static T DeserializeBytes<T>(byte[] xmlBytes)
    {
        var serializer = new XmlSerializer(typeof(T));
        using var ms = new MemoryStream(xmlBytes);
        return (T)serializer.Deserialize(ms)!;
    }
    private static void SaveXml<T>(string path, T obj, bool encrypt)
    {
        if (!WC_Func.EnsureFilePath(path))
        {
            throw new Exception("Invalid file path: " + path);
        }

        var xml = SerializeBytes(obj);
        var dataToWrite = encrypt ? _AES.Encrypt(xml) : xml;
        File.WriteAllBytes(path, dataToWrite);
    }

    /// <summary>
    /// encrypt must match the value used when saving, and decryption and XML errors propagate to
    /// the caller.
    /// </summary>
    private static T LoadXml<T>(string path, bool encrypt)
    {
        if (!File.Exists(path))
            throw new FileNotFoundException("File not found: " + path);

        var dataToRead = File.ReadAllBytes(path);
        var xml = encrypt ? _AES.Decrypt(dataToRead) : dataToRead;
        return DeserializeBytes<T>(xml);
    }
}

public static partial class WL_License
{
    public static class WL_LicenseCode
    {
        private const string B32 = "0123456789ABCDEFGHJKMNPQRSTVWXYZ";
        /// <summary>
        /// With prefix "DX" the result looks like DX-AAAAA-AAAAA-AAAAA-AAAAA-CC, 29 characters (26
        /// without a prefix). The 16 Guid bytes encode to 26 characters, the first 20 form the
        /// body, and CC is derived from the body.
        /// </summary>
        public static string GenernateCode(string prefix)
        {
            // 1) random bytes (16 bytes ~ 128-bit)
            byte[] rnd = Guid.NewGuid().ToByteArray();

            // 2) encode Base32 Crockford, get at least 20 chars then cut to 20
            string body = Base32Crockford(rnd).Substring(0, 20);

            // 3) checksum 2 chars (SHA256 of body)
            string chk = CalcChecksum(body); // 2 chars Base32 Crockford

            // 4) format: AAAAA-AAAAA-AAAAA-AAAAA-AA  (+ prefix optional)
            var sb = new StringBuilder();
            // A null or empty prefix drops both the prefix and its dash.
            if (!string.IsNullOrEmpty(prefix))
                sb.Append(prefix.ToUpperInvariant()).Append('-');

            for (int i = 0; i < 20; i += 5)
            {
                if (i > 0) sb.Append('-');
                sb.Append(body, i, 5);
            }
            sb.Append('-').Append(chk);

            return sb.ToString();
        }
        /// <summary>
        /// Shifts each byte into buffer and emits one character per complete 5 bits, most
        /// significant first. Only the low outputBits bits (at most 12) are read, so bits pushed
        /// past bit 31 never affect output. 16 bytes are 128 bits, giving 25 characters plus one
        /// from the 3 leftover bits.
        /// </summary>
        private static string Base32Crockford(ReadOnlySpan<byte> data)
        {
            int outputBits = 0;
            int buffer = 0;
            var sb = new StringBuilder((data.Length * 8 + 4) / 5);

            for (int i = 0; i < data.Length; i++)
            {
                buffer = (buffer << 8) | data[i];
                outputBits += 8;

                while (outputBits >= 5)
                {
                    int index = (buffer >> (outputBits - 5)) & 0x1F;
                    sb.Append(B32[index]);
                    outputBits -= 5;
                }
            }
            if (outputBits > 0)
            {
                // Leftover bits are moved to the top of a 5-bit group with zeros below, e.g. the 3
                // bits 101 become 10100.
                int index = (buffer << (5 - outputBits)) & 0x1F;
                sb.Append(B32[index]);
            }
            return sb.ToString();
        }
        private static string CalcChecksum(string body)
        {
            // สูตรง่าย: SHA256(body) -> Base32 แล้วเอา 2 ตัวแรก
            byte[] bytes = Encoding.ASCII.GetBytes(body);
            using var sha = SHA256.Create();
            string base32 = Base32Crockford(sha.ComputeHash(bytes));
            // The 32-byte hash encodes to 52 characters, and keeping two gives 1024 possible check
            // values.
            return base32.Substring(0, 2);
        }

    }
}
