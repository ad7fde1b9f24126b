using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;

namespace GARTEFEN.WildRose.PDF.Utility
{
    /// <summary>
    /// Scans the Windows Fonts folder and /usr/share/fonts to build a map:
    ///   { 'Family Name' → { FontStyle → absolute TTF/OTF file path } }
    ///
    /// *.ttf files are always scanned; *.otf files are scanned as well
    /// while <see cref="EnableOtfScan"/> is true (the default).
    /// All failures are swallowed — a missing entry simply means the font
    /// will be handled by a fallback.
    ///
    /// Build is performed lazily on first access and cached for the
    /// lifetime of the process.
    /// </summary>
    public static class WPDF_FontMap
    {
        /// <summary>
        /// Whether .otf files are scanned in addition to .ttf files.
        /// Default is true.  Must be set before the first lookup,
        /// since the map is built only once.
        /// </summary>
        public static bool EnableOtfScan { get; set; } = true;

        // ── public API ─────────────────────────────────────────────

        /// <summary>
        /// Look up the physical font file path for a font family and style.
        ///
        /// Matching order:
        ///   1. Exact family name key (built from name table entry 1 Family)
        ///   2. Exact (family, style) pair within the matched key
        ///   3. Style fallback — Regular, then the first available style
        ///   4. Prefix match — the longest key that is a prefix of the
        ///      requested name, or that the requested name is a prefix of
        ///   5. The fallback family (DejaVu Sans), by the same steps
        /// </summary>
        public static bool TryGetFontFile(string familyName, FontStyle style, out string fontFile)
        {
            // Cleared first so every false return leaves an empty path rather than an unassigned
            // one.
            fontFile = string.Empty;
            if (string.IsNullOrWhiteSpace(familyName))
                return false;

            // The map is built at most once per process, so EnableOtfScan changes after this first
            // call have no effect.
            EnsureLoaded();

            // ── 1 + 2: exact key + exact style ───────────────────
            if (_FontMap.TryGetValue(familyName, out var styleMap) && styleMap.Count > 0)
            {
                // An exact style hit wins; the fallbacks below may return a file whose weight or
                // slant differs from the request.
                if (styleMap.TryGetValue(style, out string? file))
                {
                    fontFile = file;
                    return true;
                }

                // Style fallback 1: Regular
                if (styleMap.TryGetValue(FontStyle.Regular, out string? reg))
                {
                    fontFile = reg;
                    return true;
                }

                // Style fallback 2: first available style
                fontFile = styleMap.Values.FirstOrDefault() ?? string.Empty;
                // Only an empty style map reaches false here, and BuildMap never stores an empty
                // one.
                return !string.IsNullOrEmpty(fontFile);
            }

            // ── 3: prefix match  ──────────────────────────────────
            // Handles variant family names that start with a known
            // base family, e.g. "Segoe UI Semibold" matches "Segoe UI"
            string? bestMatch = null;
            // Starts at -1 so that even a zero-length key can win the first comparison.
            int bestLen = -1;

            foreach (string key in _FontMap.Keys)
            {
                // Matching runs both ways: "Segoe UI Semibold" picks the key "Segoe UI", and
                // "Sego" picks a longer key such as "Segoe UI". The longest matching key wins, and
                // ties keep the first key met in dictionary order.
                if (familyName.StartsWith(key, StringComparison.OrdinalIgnoreCase) ||
                    key.StartsWith(familyName, StringComparison.OrdinalIgnoreCase))
                {
                    if (key.Length > bestLen)
                    {
                        bestMatch = key;
                        bestLen = key.Length;
                    }
                }
            }

            if (bestMatch != null && _FontMap.TryGetValue(bestMatch, out var prefixStyleMap)
                && prefixStyleMap.Count > 0)
            {
                if (prefixStyleMap.TryGetValue(style, out string? pfile))
                {
                    fontFile = pfile;
                    return true;
                }

                if (prefixStyleMap.TryGetValue(FontStyle.Regular, out string? preg))
                {
                    fontFile = preg;
                    return true;
                }

                fontFile = prefixStyleMap.Values.FirstOrDefault() ?? string.Empty;
                return !string.IsNullOrEmpty(fontFile);
            }

            // ── 5: fallback family ───────────────────────────────
            // No key matched in either direction; the fallback family is looked up once, and
            // when it is missing too the caller receives an empty path.
            if (!familyName.Equals(C_FallbackFamily, StringComparison.OrdinalIgnoreCase))
                return TryGetFontFile(C_FallbackFamily, style, out fontFile);
            return false;
        }

        // ── build ──────────────────────────────────────────────────

        // Outer key : Family Name  (from the font's name table)
        // Inner key : FontStyle (derived from the SubFamily name)
        // Value     : absolute file path

        private const string C_UnixFontsFolder = "/usr/share/fonts";

        /// <summary>
        /// Family taken when no key matches: the Debian default sans, as Arial is on Windows.
        /// </summary>
        private const string C_FallbackFamily = "DejaVu Sans";

        private static Dictionary<string, Dictionary<FontStyle, string>> _FontMap = new(StringComparer.OrdinalIgnoreCase);
        private static readonly object _lock = new();
        /// <summary>
        /// Volatile so a thread that sees true on the lock-free read also sees the finished
        /// _FontMap assigned before it.
        /// </summary>
        private static volatile bool _loaded = false;

        private static void EnsureLoaded()
        {
            if (_loaded)
                return;

            lock (_lock)
            {
                // Checked again under the lock so two threads racing past the first check build
                // the map only once.
                if (_loaded)
                    return;

                // A complete map is swapped in before _loaded becomes true, so readers never see a
                // half-filled dictionary.
                _FontMap = BuildMap();
                _loaded = true;
            }
        }

        // ── font info from name table ──────────────────────────────

        /// <summary>
        /// Parses the TrueType / OpenType name table of a font file to
        /// extract all family names (entry 1) and the style derived from
        /// the SubFamily name (entry 2).
        /// </summary>
        private static bool TryGetFontInfo(string fontPath,
            out List<string> familyNames, out FontStyle style)
        {
            familyNames = new List<string>();
            style = FontStyle.Regular;

            try
            {
                // =====================================================================
                // TrueType / OpenType name table parser
                // =====================================================================
                ushort ReadUInt16BE(System.IO.BinaryReader br)
                {
                    byte[] b = br.ReadBytes(2);
                    // Font files store integers big-endian; b[0]=0x01, b[1]=0x02 gives 0x0102 =
                    // 258. A read at end of file returns fewer bytes, and the index throws into
                    // the catch below.
                    return (ushort)((b[0] << 8) | b[1]);
                }

                uint ReadUInt32BE(System.IO.BinaryReader br)
                {
                    byte[] b = br.ReadBytes(4);
                    return ((uint)b[0] << 24) | ((uint)b[1] << 16) |
                           ((uint)b[2] << 8)  |  (uint)b[3];
                }

                // FileShare.Read lets the scan open fonts that other processes hold open for
                // reading.
                using var fs = new System.IO.FileStream(
                    fontPath, System.IO.FileMode.Open,
                    System.IO.FileAccess.Read, System.IO.FileShare.Read);

                using var br = new System.IO.BinaryReader(fs);

                // Skip past sfnt version + numTables
                fs.Seek(4, System.IO.SeekOrigin.Begin);
                // Offset 4 is numTables; the table directory starts at offset 12, and each record
                // is 16 bytes: tag, checksum, offset, length.
                ushort numTables = ReadUInt16BE(br);

                // Skip searchRange, entrySelector, rangeShift
                fs.Seek(12, System.IO.SeekOrigin.Begin);

                // Locate the name table
                uint nameTableOffset = 0;
                for (int k = 0; k < numTables; k++)
                {
                    // ReadChars uses the reader's default UTF-8 decoding; the four-byte ASCII tag
                    // "name" decodes to four chars.
                    string tableTag = new string(br.ReadChars(4));
                    uint checkSum = ReadUInt32BE(br);
                    uint tblOffset = ReadUInt32BE(br);
                    uint tblLength = ReadUInt32BE(br);

                    if (tableTag == "name")
                    {
                        // Only the offset is needed, so scanning stops here. Skipping the
                        // remaining records has no effect on later reads, because the next step
                        // seeks absolutely.
                        nameTableOffset = tblOffset;
                        // fast-forward to the end of the table directory
                        int remainingTables = numTables - (k + 1);
                        if (remainingTables <= 0)
                            break;

                        br.BaseStream.Seek(remainingTables * 16, System.IO.SeekOrigin.Current);
                        break;
                    }
                }

                // Offset 0 doubles as "not found"; a real name table can never start at offset 0,
                // where the header is.
                if (nameTableOffset == 0)
                    return false;

                // Read name table header
                fs.Seek(nameTableOffset, System.IO.SeekOrigin.Begin);
                ushort nameFormat = ReadUInt16BE(br); // not used
                ushort count = ReadUInt16BE(br);
                // The string offset is relative to the start of the name table, so absolute
                // position = table offset + strOffset.
                ushort strOffset = ReadUInt16BE(br);

                long stringPool = nameTableOffset + strOffset;

                string? subFamilyName = null;

                for (int k = 0; k < count; k++)
                {
                    ushort platformID = ReadUInt16BE(br);
                    ushort platformSpecificID = ReadUInt16BE(br); // not used
                    ushort languageID = ReadUInt16BE(br);        // not used
                    ushort nameID = ReadUInt16BE(br);
                    ushort nameLength = ReadUInt16BE(br);
                    ushort nameOffset = ReadUInt16BE(br);

                    long nameStringOffset = stringPool + nameOffset;
                    // Each 12-byte name record is followed by a jump into the string pool, so the
                    // position is saved and restored to stay on the record array.
                    long originalPos = fs.Position;
                    fs.Seek(nameStringOffset, System.IO.SeekOrigin.Begin);

                    byte[] rawBytes = br.ReadBytes(nameLength);
                    string value;
                    // Platforms 0 and 3 store UTF-16BE strings; the others are read as single-byte
                    // ASCII.
                    if (platformID == 0 || platformID == 3)
                    {
                        value = System.Text.Encoding.BigEndianUnicode.GetString(rawBytes);
                    }
                    else
                    {
                        value = System.Text.Encoding.ASCII.GetString(rawBytes);
                    }
                    fs.Seek(originalPos, System.IO.SeekOrigin.Begin);

                    if (nameID == 1)
                    {
                        // Family name — always collected
                        value = value.Trim();
                        // One file can list the family in several languages or platforms; each
                        // distinct spelling becomes an alias.
                        if (!string.IsNullOrWhiteSpace(value) &&
                            !familyNames.Contains(value))
                        {
                            familyNames.Add(value);
                        }
                    }
                    else if (nameID == 2 && subFamilyName == null)
                    {
                        subFamilyName = value;
                    }
                }

                // A font without any family name cannot be keyed, so it is dropped from the map.
                if (familyNames.Count == 0)
                    return false;

                // Derive style from SubFamily name
                if (!string.IsNullOrWhiteSpace(subFamilyName))
                {
                    string sub = subFamilyName.ToLowerInvariant();
                    // Substring test, so "Bold Italic", "BoldItalic" and "Semibold" all count as
                    // bold, and "Oblique" (as DejaVu names its slanted faces) counts as italic.
                    bool isBold = sub.Contains("bold");
                    bool isItalic = sub.Contains("italic") || sub.Contains("oblique");

                    if (isBold && isItalic) style = FontStyle.Bold | FontStyle.Italic;
                    else if (isBold) style = FontStyle.Bold;
                    else if (isItalic) style = FontStyle.Italic;
                    else style = FontStyle.Regular;
                }
                else
                {
                    style = FontStyle.Regular;
                }

                return true;
            }
            catch
            {
                // Font file cannot be parsed (corrupted, truncated etc.)
                // Caller will skip it gracefully.
                return false;
            }
        }

        // ── build map ─────────────────────────────────────────────

        private static Dictionary<string, Dictionary<FontStyle, string>> BuildMap()
        {
            var map = new Dictionary<string, Dictionary<FontStyle, string>>(
                StringComparer.OrdinalIgnoreCase);

            try
            {
                string fontsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);

                // Only the top level of the Windows Fonts folder is scanned; the Debian font
                // folder keeps its fonts in subfolders. Folders that do not exist are skipped.
                var folders = new[] { (fontsFolder, SearchOption.TopDirectoryOnly), (C_UnixFontsFolder, SearchOption.AllDirectories) }
                    .Where(f => Directory.Exists(f.Item1)).ToList();

                // ToList makes the list mutable, so the .otf files can be appended after the .ttf
                // files.
                var files = folders.SelectMany(f => Directory.EnumerateFiles(f.Item1, "*.ttf", f.Item2)).ToList();

                if (EnableOtfScan)
                {
                    files.AddRange(folders.SelectMany(f => Directory.EnumerateFiles(f.Item1, "*.otf", f.Item2)));
                }

                // .ttf files come first, so for a shared (family, style) pair they win over .otf
                // files.
                foreach (string fontPath in files)
                {
                    if (!TryGetFontInfo(fontPath, out var familyNames, out var style))
                        continue;

                    foreach (string family in familyNames)
                    {
                        // Register under every family alias found in the
                        // name table so lookups work with any of them.
                        if (!map.TryGetValue(family, out var styleMap))
                        {
                            styleMap = new Dictionary<FontStyle, string>();
                            map[family] = styleMap;
                        }

                        // First file wins for each (family, style) pair
                        if (!styleMap.ContainsKey(style))
                            styleMap[style] = fontPath;
                    }
                }

                // Any exception while enumerating discards the partial map, and the empty one
                // below is returned instead.
                return map;
            }
            catch
            {
                // Fonts folder not accessible — return empty map.
                // All lookups will miss; caller falls back gracefully.
                return new Dictionary<string, Dictionary<FontStyle, string>>(
                    StringComparer.OrdinalIgnoreCase);
            }
        }
    }
}
