/*
 * Pulls a value out of free text by finding a hint on a line and reading the whitespace-separated
 * blocks that follow it or come before an end hint. It also builds such hint tokens from sample
 * text. ParseToken cuts each line to the window between the hints and passes it to one of three
 * extractors: a single word classified as integer, double or text; a run of words joined by single
 * whitespace characters; or a span shaped like a date format that parses as a date. All extractors
 * work on the run list from AnalyzeBlockLength and reject a value lying more than c_MAX_DISTANCE
 * characters from its hint.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;

namespace GARTEFEN.WildRose.WClass;

public class WC_TextParserToken
{
    public static WC_TextParserToken Clone(WC_TextParserToken src)
    {
        return new WC_TextParserToken
        {
            StartHint = src.StartHint,
            EndHint = src.EndHint,
            Pattern = src.Pattern,
            DateFormat = src.DateFormat,
            FindReverse = src.FindReverse,
            MultiBlock = src.MultiBlock
        };
    }

    public string StartHint { get; set; } = "";
    public string EndHint { get; set; } = "";
    public EW_TextPattern Pattern { get; set; }
    public string DateFormat { get; set; } = "";
    /// <summary>
    /// When set, the extractors take the block nearest the window's end instead of its start.
    /// </summary>
    public bool FindReverse { get; set; }
    public bool MultiBlock { get; set; } = true;
}

public class WC_TextParser
{
    // Ignore a block that is too far from the hint. It maybe serial or uuid.
    private const int c_MAX_DISTANCE = 10;

    /// <summary>
    /// text 파싱 <br />
    /// 각 행에서 startHint 뒤, endHint 앞 부분의 문자열을 대상으로 값을 찾는다. <br />
    /// <see cref="WC_TextParserToken"/> 토큰을 사용해 앞 마지막 / 뒤 처음 문자열을 확인한다. <br />
    /// 1. multiBlock = True <br />
    /// 한 칸 공백으로 연결된 문자열 블록들을 최대한 뽑는다. <br />
    /// 2. multiBlock = False <br />
    /// 하나의 문자열 블록만 뽑고, pattern이 Text가 아니면 블록의 형식이 pattern과 같아야 한다. <br />
    /// 3. patten = date <br />
    /// dateFormat과 같은 블록 구조를 가진 문자열 중 dateFormat으로 해석되는 문자열을 가져온다. <br />
    /// </summary>
    /// <param name="srcText"> parsing 할 텍스트 </param>
    /// <param name="token"> parsing 할 기준이 될 시작, 끝 hint를 제시 </param>
    /// <returns> 찾은 text 문자열, 찾지 못했다면 empty 리턴 </returns>
    public static string ParseToken(string srcText, WC_TextParserToken token)
    {
        if (string.IsNullOrEmpty(srcText)) return string.Empty;

        // At least one hint is needed, and a Date token without a format can never match.
        if (string.IsNullOrEmpty(token.StartHint) && string.IsNullOrEmpty(token.EndHint)) return string.Empty;

        if (token.Pattern == EW_TextPattern.Date)
            if (string.IsNullOrEmpty(token.DateFormat))
                return string.Empty;

        var lines = WC_Func.SplitLines(srcText);
        if (lines.Length == 0) return string.Empty;

        // Lines are tried in order and the first non-empty value wins; a failed or rejected line
        // falls through to the next.
        for (var index0 = 0; index0 < lines.Length; index0++)
        {
            if (string.IsNullOrEmpty(lines[index0])) continue;

            // Matching is case-insensitive and finds first occurrences, so an end hint that also
            // appears before the start hint makes the window empty and the line is skipped.
            var hintIndex1 = string.IsNullOrEmpty(token.StartHint) ? -1 : lines[index0].IndexOf(token.StartHint, StringComparison.OrdinalIgnoreCase);
            var hintIndex2 = string.IsNullOrEmpty(token.EndHint) ? -1 : lines[index0].IndexOf(token.EndHint, StringComparison.OrdinalIgnoreCase);
            // A single hint is enough: a missing start hint starts the window at column 0, and a
            // missing end hint runs it to the last character.
            if (hintIndex1 == -1 && hintIndex2 == -1) continue;


            hintIndex1 = hintIndex1 == -1 ? 0 : hintIndex1 + token.StartHint.Length;
            // hintIndex2 is the inclusive last index. Example: "Ver: 1.2" with start hint "Ver:"
            // gives 4 and 7, so src is " 1.2".
            hintIndex2 = hintIndex2 == -1 ? lines[index0].Length - 1 : hintIndex2 - 1;

            if (hintIndex1 >= hintIndex2) continue;

            var result = string.Empty;
            var src = lines[index0].Substring(hintIndex1, hintIndex2 - hintIndex1 + 1);

            if (token.Pattern == EW_TextPattern.Date)
            {
                result = ExtractDateBlocks(src, token.FindReverse, token.DateFormat);
            }
            else
            {
                if (token.MultiBlock)
                {
                    result = ExtractMultiBlocks(src, token.FindReverse);
                }
                else
                {
                    result = ExtractSingleBlocks(src, token.FindReverse, out var resultPattern);
                    // A single block must carry the token's Pattern unless that is Text, which
                    // accepts any word.
                    if (token.Pattern == EW_TextPattern.Text) { }
                    else if (token.Pattern != resultPattern) continue; // ignore like uuid
                }
            }

            if (!string.IsNullOrEmpty(result)) return result;
        }

        return string.Empty;
    }
    /// <summary>
    /// srcText에서 hints에 나온 단어 중 가장 긴 단어를 우선으로 찾고,<br />
    /// multiBlock 여부에 따라 다음 나오는 단어들을 token으로 반환함.
    /// </summary>
    public static WC_TextParserToken? BuildToken(string srcText, List<string> hints, bool multiBlock)
    {
        if (hints.Count == 0) return null;

        // Longer hints are tried first on each line, so a hint containing a shorter one wins.
        // Lines stay the outer loop, so an earlier line beats a longer hint that appears later.
        hints = hints.OrderByDescending(x => x.Length).ToList();

        foreach (var line in WC_Func.SplitLines(srcText))
        {
            if (string.IsNullOrEmpty(line)) continue;

            foreach (var hint in hints)
            {
                if (string.IsNullOrEmpty(hint)) continue;

                var index0 = line.IndexOf(hint, StringComparison.OrdinalIgnoreCase);
                if (index0 < 0) continue;

                var text = line[(index0 + hint.Length)..];
                // Stays Text for multi-block; in single-block mode it receives the word's
                // classification and becomes the token's Pattern.
                EW_TextPattern dummy = EW_TextPattern.Text;
                if (string.IsNullOrEmpty(multiBlock ? ExtractMultiBlocks(text, findReverse: false) : ExtractSingleBlocks(text, findReverse: false, out dummy))) continue;

                return new WC_TextParserToken
                {
                    StartHint = hint,
                    EndHint = string.Empty,
                    FindReverse = false,
                    MultiBlock = multiBlock,
                    Pattern = dummy,
                    DateFormat = "",
                };
            }
        }

        return null;
    }

    public static WC_TextParserToken? BuildTokenDate(string srcText, List<string> hints)
    {
        // 일반적으로 사용하는 날짜 포맷 리스트 (순차적으로 매칭)
        var dateFormats = new List<string>()
        {
            "yyyy/MM/dd HH:mm:ss",
            "yyyy-MM-dd HH:mm:ss",
            "yyyy.MM.dd HH:mm:ss",
            "yyyyMMddHHmmss",

            "yyyy/MM/dd HH:mm",
            "yyyy-MM-dd HH:mm",
            "yyyy.MM.dd HH:mm",
            "yyyyMMddHHmm",

            "yyyy/MM/dd",
            "yyyy-MM-dd",
            "yyyy.MM.dd",
            "yyyyMMdd",
        };

        if (hints.Count == 0) return null;

        hints = hints.OrderByDescending(x => x.Length).ToList();

        foreach (var line in WC_Func.SplitLines(srcText))
        {
            if (string.IsNullOrEmpty(line)) continue;

            foreach (var hint in hints)
            {
                if (string.IsNullOrEmpty(hint)) continue;

                var index0 = line.IndexOf(hint, StringComparison.OrdinalIgnoreCase);
                if (index0 < 0) continue;

                var text = line[(index0 + hint.Length)..];

                // Date-time formats come first. The extractor slides over the blocks, so the date
                // block of a date-time value alone would also satisfy a date-only format.
                foreach (var format in dateFormats)
                {
                    if (string.IsNullOrEmpty(ExtractDateBlocks(text, findReverse: false, format))) continue;

                    return new WC_TextParserToken
                    {
                        StartHint = hint,
                        EndHint = string.Empty,
                        FindReverse = false,
                        MultiBlock = false,
                        Pattern = EW_TextPattern.Date,
                        DateFormat = format,
                    };
                }
            }
        }

        return null;
    }

    // ------------------------------------------------------------------------

    /// <summary>
    /// text 내에 공백을 제외하고 정확히 하나의 문자열 블록만 포함함 <br />
    /// 문자열 블록 : 공백으로 구분되는 문자열 단위
    /// </summary>
    private static string ExtractSingleBlocks(string text, bool findReverse, out EW_TextPattern outPattern)
    {
        outPattern = EW_TextPattern.Text;
        var lengths = AnalyzeBlockLength(text);
        if (lengths.Count == 0) return string.Empty; // ignore empty text

        string blockText = string.Empty;

        // Skips one trailing whitespace run, which may be at most c_MAX_DISTANCE long, and takes
        // the word before it; index1 walks back from the text end to that word's start.
        if (findReverse)
        {
            var index0 = lengths.Count - 1;
            var index1 = text.Length;

            // eliminate tail whitespaces
            if (lengths[index0].blank)
            {
                if (lengths[index0].length > c_MAX_DISTANCE) return string.Empty; // too distance
                index0--;
                index1 -= lengths[index0 + 1].length;
            }
            // get text block from tail
            if (index0 >= 0)
            {
                index1 -= lengths[index0].length;
                blockText = text.Substring(index1, lengths[index0].length);
            }
        }
        else
        {
            // Example: "  42 kg" gives runs (blank 2, word 2, blank 1, word 2); the leading blank
            // is skipped and "42" is returned as Integer, and later words are ignored.
            var index0 = 0;
            var index1 = 0;
            // eliminate header whitespaces
            if (lengths[index0].blank)
            {
                if (lengths[index0].length > c_MAX_DISTANCE) return string.Empty; // too distance
                index0++;
                index1 += lengths[index0 - 1].length;
            }
            // get text block from header
            if (index0 < lengths.Count)
            {
                blockText = text.Substring(index1, lengths[index0].length);
            }
        }

        // int is tried first so whole numbers report Integer rather than Double; both use
        // current-culture parsing.
        if (int.TryParse(blockText, out _))
        {
            outPattern = EW_TextPattern.Integer;
        }
        else if (double.TryParse(blockText, out _))
        {
            outPattern = EW_TextPattern.Double;
        }

        return blockText;
    }

    /// <summary>
    /// 문자열 블록 = 공백으로 구분되는 문자열의 단위 <br />
    /// 문자열 블록은 여러 개일 수 있음. 시작과 끝의 공백 블록은 제외됨.
    /// </summary>
    private static string ExtractMultiBlocks(string text, bool findReverse)
    {
        var lengths = AnalyzeBlockLength(text);
        if (lengths.Count == 0) return string.Empty; // ignore empty text

        int index0;
        int index1 = 0;
        int length = 0;
        if (findReverse)
        {
            index0 = lengths.Count - 1;
            index1 = text.Length;
            length = 0;

            // Removing the leading blank shortens the list, so index0 moves down to keep pointing
            // at the last run; index1 counts from the text end and is unaffected.
            if (lengths[0].blank)
            {
                lengths.RemoveAt(0);
                if (lengths.Count == 0) return string.Empty; // ignore empty text
                index0--;
            }

            if (lengths[index0].blank)
            {
                if (lengths[index0].length > c_MAX_DISTANCE) return string.Empty; // too distance
                index0--;
                index1 -= lengths[index0 + 1].length;
            }

            for (var i = index0; i >= 0; i--)
            {
                // One whitespace character joins neighbouring words; two or more end the value.
                if (lengths[i].blank && (lengths[i].length > 1)) break;
                length += lengths[i].length;
                index1 -= lengths[i].length;
            }

            if (length > 0) return text.Substring(index1, length);
        }
        else
        {
            index0 = 0;
            index1 = 0;
            length = 0;

            if (lengths[^1].blank)
            {
                lengths.RemoveAt(lengths.Count - 1);
                if (lengths.Count == 0) return string.Empty; // ignore empty text
            }

            if (lengths[index0].blank)
            {
                if (lengths[index0].length > c_MAX_DISTANCE) return string.Empty; // too distance
                index0++;
                index1 += lengths[index0 - 1].length;
            }

            // Example: " Foo Bar  Baz" gives runs (blank 1, word 3, blank 1, word 3, blank 2, word
            // 3); 3 + 1 + 3 = 7 characters are collected before the double space, giving "Foo
            // Bar".
            for (var i = index0; i < lengths.Count; i++)
            {
                if (lengths[i].blank && (lengths[i].length > 1)) break;
                length += lengths[i].length;
            }

            if (length > 0) return text.Substring(index1, length);
        }

        return string.Empty;
    }

    /// <summary>
    /// 문자열 블록 = 공백으로 구분되는 문자열의 단위 <br />
    /// 날짜 포맷 구조와 같은 문자열 구조를 찾음 (문자열 구조인 문자열 길이 형태가 모두 같아야함)
    /// </summary>
    private static string ExtractDateBlocks(string text, bool findReverse, string dateFormat)
    {
        // The format is split into runs like the text, so a window matches only the same sequence
        // of word and blank lengths.
        var formats = AnalyzeBlockLength(dateFormat);
        var blocks = AnalyzeBlockLength(text);
        if (formats.Count == 0 || formats.Count > blocks.Count) return string.Empty; // ignore invalid arguments

        // startIndex only counts iterations: blocks.Count - formats.Count + 1 windows, taken
        // forward from the start or backward from the end.
        var startIndex = blocks.Count;
        var addIndex = findReverse ? -1 : 1;
        var index0 = findReverse ? (blocks.Count - formats.Count) : 0;
        var index1 = findReverse ? (text.Length - 1) : 0; // end

        // Example: format "yyyy/MM/dd HH:mm:ss" has runs (word 10, blank 1, word 8). With text
        // runs (blank 1, word 10, blank 1, word 8), the first forward window fails on the blank
        // flag and index1 advances by 1. The second window matches at distance 1 and tries
        // Substring(1, 19).
        while (startIndex >= formats.Count)
        {
            var diff = false;
            for (var i = 0; i < formats.Count; i++)
            {
                var l = formats[i];
                var r = blocks[index0 + i];
                if ((l.blank != r.blank) || (l.length != r.length))
                {
                    diff = true;
                    break;
                }
            }

            if (!diff)
            {
                var matchIndex = findReverse ? (index1 - (dateFormat.Length - 1)) : index1;
                var substr = text.Substring(matchIndex, dateFormat.Length);

                // Going backward, index1 is the last matched index, so the distance is one more
                // than the characters after the window.
                var distance = findReverse ? text.Length - index1 : index1;
                if (distance <= c_MAX_DISTANCE)
                {
                    // A window shaped like the date but failing the exact invariant-culture parse
                    // moves on to the next window.
                    if (DateTime.TryParseExact(substr, dateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out _)) return substr;
                }
            }

            startIndex--;
            index1 += findReverse ? -blocks[index0 + formats.Count - 1].length : blocks[index0].length;
            index0 += addIndex;
        }

        return string.Empty;
    }

    /// <summary>
    /// Run-length encodes the text into alternating whitespace and non-whitespace runs that add up
    /// to its length, e.g. "ab  c" gives (false 2, true 2, false 1); null or empty text gives an
    /// empty list.
    /// </summary>
    private static List<(bool blank, int length)> AnalyzeBlockLength(string text)
    {
        var result = new List<(bool blank, int length)>();
        if (string.IsNullOrEmpty(text)) return result;

        var blank = char.IsWhiteSpace(text[0]);
        int length = 1;

        for (var i = 1; i < text.Length; i++)
        {
            var ch = char.IsWhiteSpace(text[i]);
            if (ch == blank) length++;
            else
            {
                result.Add((blank, length));
                blank = ch;
                length = 1;
            }
        }

        result.Add((blank, length));
        return result;
    }
}
