/*
 * Exercises the shared utility types: building and parsing tokens from a text report, an untyped
 * comparer wrapping a typed delegate, a one-to-one two-way map, and a wrapping sequence counter.
 * It also covers the event broker's publish-and-subscribe path, the XML and string extension
 * helpers, and enum descriptions and code mappings. Most tests stand alone. The event test changes
 * the broker's static subscriber list and its started state, so it undoes both in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WEvent;
using GARTEFEN.WildRose.WExtension;
using Microsoft.Extensions.Logging.Abstractions;

namespace GARTEFEN.WildRose.Tests;

public class DataTests
{
    /// <summary>
    /// The report mixes \r\n and \n line endings and uses runs of spaces between fields, so parsing
    /// is checked against both.
    /// </summary>
    private const string Report = "ECG REPORT\r\nPatient ID:  P-0012   Name: HONG GILDONG\nDate: 2024-03-05 14:22:10\nHR 72 bpm\n";

    [Fact]
    public void TextParser_builds_tokens_from_a_report_and_parses_with_them()
    {
        // Both hints occur in the text, and the token keeps "Patient ID:". As a single-block
        // token, it yields only the ID and stops before the next field on the same line.
        var id = WC_TextParser.BuildToken(Report, ["ID:", "Patient ID:"], multiBlock: false)!;
        Assert.Equal("Patient ID:", id.StartHint);
        Assert.Equal("P-0012", WC_TextParser.ParseToken(Report, id));

        // With multiBlock, the value spans the space between the two words of the name.
        var name = WC_TextParser.BuildToken(Report, ["Name:"], multiBlock: true)!;
        Assert.Equal("HONG GILDONG", WC_TextParser.ParseToken(Report, name));

        // BuildTokenDate works out the date format from the text after the hint and stores it on
        // the token.
        var date = WC_TextParser.BuildTokenDate(Report, ["Date:"])!;
        Assert.Equal("yyyy-MM-dd HH:mm:ss", date.DateFormat);
        Assert.Equal("2024-03-05 14:22:10", WC_TextParser.ParseToken(Report, date));

        // A single-block token with a number pattern skips a block of another kind.
        var hr = new WC_TextParserToken { StartHint = "HR", MultiBlock = false, Pattern = EW_TextPattern.Integer };
        // "HR" is followed by the number and then "bpm"; the integer pattern returns just "72".
        Assert.Equal("72", WC_TextParser.ParseToken(Report, hr));
        // The text after "Name:" holds no integer block, so the result is an empty string, not
        // null.
        Assert.Equal("", WC_TextParser.ParseToken(Report, new WC_TextParserToken { StartHint = "Name:", MultiBlock = false, Pattern = EW_TextPattern.Integer }));
        // A hint missing from the text gives no token at all.
        Assert.Null(WC_TextParser.BuildToken(Report, ["Missing:"], true));
    }

    [Fact]
    public void Comparer_sorts_through_the_typed_delegate()
    {
        // ArrayList.Sort takes a non-generic IComparer. WC_Comparer<int> adapts the typed lambda,
        // which is reversed here to sort in descending order.
        var list = new System.Collections.ArrayList { 3, 1, 2 };
        list.Sort(new WC_Comparer<int>((a, b) => b.CompareTo(a)));
        Assert.Equal(new object[] { 3, 2, 1 }, list.ToArray());
        // A string element cannot go to the int delegate. ArrayList.Sort wraps exceptions thrown
        // by the comparer in InvalidOperationException, which is what the test sees.
        Assert.Throws<InvalidOperationException>(() => new System.Collections.ArrayList { 1, "x" }.Sort(new WC_Comparer<int>((a, b) => a - b)));
    }

    [Fact]
    public void MirrorMap_keeps_both_directions_one_to_one()
    {
        var map = new WC_MirrorMap<string, int>();
        map.Add("A", 1);
        map.Add("B", 2);
        // Mirror value 1 already belongs to "A", so a second source for it is refused.
        Assert.Throws<ArgumentException>(() => map.Add("C", 1));
        Assert.True(map.TryGetSource(2, out var s) && s == "B");
        // Mirror value 2 can have only one source, so pairing it with "A" drops both (A, 1) and
        // (B, 2) and leaves one pair.
        map.AddOrReplace("A", 2);
        Assert.Equal(1, map.Count);
        Assert.False(map.ContainsMirror(1));
        Assert.Equal("A", map.GetSource(2));
        // Removing by the mirror value also clears the source side, as the next line shows.
        map.RemoveByMirror(2);
        Assert.False(map.TryGetMirror("A", out _));
    }

    [Fact]
    public void Sequence_cycles_from_base_to_max()
    {
        var seq = new WC_Sequence(5, 1, 7);
        // The values run 5, 6, 7 and then wrap back to 5.
        Assert.Equal(new uint[] { 5, 6, 7, 5 }, Enumerable.Range(0, 4).Select(_ => seq.GetSequence()).ToArray());
        // The out-of-range value 100 is stored as 7.
        seq.SetSequence(100);
        Assert.Equal(7u, seq.Sequence);
    }

    [Fact]
    public void EventBroker_delivers_a_published_event_to_its_subscriber()
    {
        var publisher = new WE_Publisher();
        uint pid = publisher.IssueId();
        Assert.True(publisher.Register(pid, 42, 1000));
        // Registering the same publisher and event pair a second time returns false.
        Assert.False(publisher.Register(pid, 42, 1000));

        object? got = null;
        using var arrived = new ManualResetEventSlim();
        // Subscriber 9 listens for event 42. Its callback formats the event id, both arguments and
        // the user object "u", then wakes the test thread.
        WE_EventBroker.Subscriber.Register(9, 42, (id, w, l, user) => { got = $"{id}:{w}:{l}:{user}"; arrived.Set(); }, "u");
        Assert.False(WE_EventBroker.PublishEvent(pid, 42, "w", "l"));    // not started: dropped
        WE_EventBroker.Start(NullLogger.Instance);
        try
        {
            Assert.True(WE_EventBroker.PublishEvent(pid, 42, "w", "l"));
            // Delivery happens on another thread, so the test waits up to 3 s for the callback.
            Assert.True(arrived.Wait(3000));
            Assert.Equal("42:w:l:u", got);
        }
        finally
        {
            // Unregister and Stop return the static broker to the state it had before this test.
            WE_EventBroker.Subscriber.Unregister(9);
            WE_EventBroker.Stop();
        }
    }

    [Fact]
    public void Xml_extensions_read_and_write_attributes_and_elements()
    {
        var doc = new XmlDocument();
        var root = doc.AppendChild(doc.CreateElement("Root"))!;
        root.SetAttribute("Name", "gw1");
        root.SetAttributeInt("Port", 104);
        root.SetAttributeBool("On", true);
        root.SetAttributeEnum("Speed", EW_ECGSpeed.Speed50);
        // The asserts below show that the stored attribute text differs from the input, while
        // GetAttributeCrypto gives the input back.
        root.SetAttributeCrypto("Pwd", "s3cret");
        root.SetChildElementInt("Count", 3);
        root.WriteMultilineText("Memo", "a\r\nb");

        var back = new XmlDocument();
        // Reloading from OuterXml checks that the values survive serialization, not just the
        // in-memory DOM.
        back.LoadXml(doc.OuterXml);
        var node = back.DocumentElement!;
        Assert.Equal("gw1", node.GetAttribute("Name"));
        Assert.Equal(104, node.GetAttributeInt("Port"));
        Assert.True(node.GetAttributeBool("On"));
        // Speed25 is the fallback argument, and the stored Speed50 must win over it.
        Assert.Equal(EW_ECGSpeed.Speed50, node.GetAttributeEnum("Speed", EW_ECGSpeed.Speed25));
        Assert.NotEqual("s3cret", node.GetAttribute("Pwd"));
        Assert.Equal("s3cret", node.GetAttributeCrypto("Pwd"));
        // A missing attribute or element yields the supplied default.
        Assert.Equal("def", node.GetAttributeCrypto("Missing", "def"));
        Assert.Equal(3, node.GetChildElementInt("Count"));
        Assert.Equal(7, node.GetChildElementInt("Nothing", 7));
        Assert.Equal("a\r\nb", node.ReadMultilineText("Memo"));
    }

    [Fact]
    public void String_extensions_check_hosts_dates_and_booleans()
    {
        // Spaces are removed before the check. An octet with a leading zero, or only three octets,
        // gives an empty string.
        Assert.Equal("10.0.0.1", "10. 0.0.1 ".EnsureIPv4());
        Assert.Equal("", "010.0.0.1".EnsureIPv4());
        Assert.Equal("", "1.2.3".EnsureIPv4());
        Assert.Equal("pacs-01.local", "pacs-01.local".EnsureHostName());
        Assert.Equal("", "bad host".EnsureHostName());
        // 256 is out of range for an octet, and this text is not accepted as a host name either.
        Assert.Equal("", "256.1.1.1".EnsureHostName());
        // The date is read as yyyyMMdd, and month 13 gives DateTime.MinValue instead of an
        // exception.
        Assert.Equal(new DateTime(2024, 1, 2), "20240102".EnsureDateTime());
        Assert.Equal(DateTime.MinValue, "20241302".EnsureDateTime());
        // Surrounding spaces are trimmed and "Yes" counts as true; an unrecognised word returns
        // the supplied default.
        Assert.True(" Yes ".ToBoolean());
        Assert.True("maybe".ToBoolean(true));
        Assert.Equal("def", "".EnsureString("def"));
    }

    [Fact]
    public void Enum_extensions_give_descriptions_and_dicom_codes()
    {
        Ext_Enum.InitializeDescription();
        Assert.Equal("25 mm/sec", ((Enum)EW_ECGSpeed.Speed25).GetDescription());
        Assert.Equal("GARTEFEN_Default", ((Enum)EW_MeasurementDesign.GARTEFEN_Default).GetDescription());
        Assert.Equal("Lead aVR", EW_ECGLead.aVR.ToDicom());
        // The result comes from the trimmed text, matched regardless of case, not from the value
        // the method is called on.
        Assert.Equal(EW_ECGLead.aVR, EW_ECGLead.Unknown.FromLOINC(" avr "));
        Assert.Equal("F", EW_Gender.Female.ToDicom());
        Assert.Equal(EW_Gender.Unknown, EW_Gender.Male.FromDicom("X"));
        // "m" maps to Month even though the call is made on Year.
        Assert.Equal(EW_AgeUnit.Month, EW_AgeUnit.Year.FromDicom("m"));
        Assert.Equal("jpg", EW_ImageFormat.Jpg.ToExtension());
        // 4:2:2 chroma passes the DICOM check and 4:2:0 does not.
        Assert.True(EW_JpegChroma.Chroma422.IsDicomSupportedChrome());
        Assert.False(EW_JpegChroma.Chroma420.IsDicomSupportedChrome());
    }
}
