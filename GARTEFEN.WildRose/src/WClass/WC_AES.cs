/*
 * Derives AES-256 key material and uses it for whole-buffer encryption. WC_AESKey makes a key and
 * IV either from two integer seeds or from a key text and a salt text. WC_AES holds a WC_AESKey
 * and builds a fresh CBC/PKCS7 Aes object on each call, reading the key object's current values
 * each time. WC_Crypto shares one WC_AES built from the default seeds and turns text into Base64
 * ciphertext and back.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace GARTEFEN.WildRose.WClass
{
    /// <summary>
    /// AES-256 key and IV. Made from two numbers or from a key text and a salt text.
    /// </summary>
    public class WC_AESKey
    {
        public byte[] Key { get; private set; } = new byte[32];
        public byte[] IV { get; private set; } = new byte[16];

        public WC_AESKey() : this(19, 73)
        {
        }

        public WC_AESKey(int keySeed, int ivSeed)
        {
            using var sha = SHA256.Create();
            // A SHA-256 hash is 32 bytes, exactly an AES-256 key; BitConverter uses the machine's
            // byte order, so the seed bytes follow it.
            Key = sha.ComputeHash(BitConverter.GetBytes(keySeed));
            IV = sha.ComputeHash(BitConverter.GetBytes(ivSeed)).AsSpan(0, 16).ToArray();
        }

        public void SetKeyAscII(string key, string salt)
        {
            using var sha = SHA256.Create();
            // The salt is hashed to 32 bytes before PBKDF2 runs 1000 iterations; the two GetBytes
            // calls read one stream, so the IV is the 16 bytes after the key.
            using var kdf = new Rfc2898DeriveBytes(Encoding.ASCII.GetBytes(key), sha.ComputeHash(Encoding.ASCII.GetBytes(salt)), 1000);
            Key = kdf.GetBytes(32);
            IV = kdf.GetBytes(16);
        }
    }

    /// <summary>
    /// AES-256-CBC with PKCS7 padding.
    /// </summary>
    public class WC_AES(WC_AESKey key)
    {
        private readonly WC_AESKey _Key = key;

        private Aes Create()
        {
            var aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            // Because these are read per call, SetKeyAscII on the shared key changes every later
            // Encrypt and Decrypt.
            aes.Key = _Key.Key;
            aes.IV = _Key.IV;
            return aes;
        }

        public byte[] Encrypt(byte[] data)
        {
            using var aes = Create();
            using var enc = aes.CreateEncryptor();
            // PKCS7 always adds padding: 5 bytes become 16, and 16 bytes become 32.
            return enc.TransformFinalBlock(data, 0, data.Length);
        }

        /// <summary>
        /// Throws CryptographicException when data was not made with this key.
        /// </summary>
        public byte[] Decrypt(byte[] data)
        {
            using var aes = Create();
            using var dec = aes.CreateDecryptor();
            return dec.TransformFinalBlock(data, 0, data.Length);
        }

        public bool TryDecryptFile(string path, out MemoryStream stream)
        {
            stream = null!;
            try
            {
                // A missing file or a wrong key both end in false, with stream left null.
                stream = new MemoryStream(Decrypt(File.ReadAllBytes(path)));
                return true;
            }
            catch
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Text encryption for values kept in config files (Base64 of the AES bytes).
    /// </summary>
    public static class WC_Crypto
    {
        private static readonly WC_AES _AES = new(new WC_AESKey());

        public static string Encrypt(string text)
        {
            return Convert.ToBase64String(_AES.Encrypt(Encoding.UTF8.GetBytes(text ?? string.Empty)));
        }

        public static bool TryDecrypt(string encrypted, out string text)
        {
            text = string.Empty;
            // Encrypt of an empty text still yields 16 padded bytes in Base64, so only a null or
            // empty input string fails here.
            if (string.IsNullOrEmpty(encrypted)) return false;
            try
            {
                text = Encoding.UTF8.GetString(_AES.Decrypt(Convert.FromBase64String(encrypted)));
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
