/*
 * Tests file helpers and logger providers, each test working in a fresh TestDir folder.
 * WC_TempFile is run through its open, write, complete and destroy cycle. WC_Xslt reads the
 * stylesheet from a file and WC_MemXslt takes it from a stream; each writes either to a returned
 * memory stream or to an output file. The two logger providers are checked for which levels their
 * WL_LoggerFilter lets through and for the exact line text they write.
 */
using System;
using System.IO;
using System.Text;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WLogging;
using Microsoft.Extensions.Logging;

namespace GARTEFEN.WildRose.Tests;

public class FileTests
{
    [Fact]
    public void TempFile_writes_through_a_temp_file_then_moves_it_in_place()
    {
        using var d = new TestDir();
        // The test never creates the "out" subfolder, so WC_TempFile itself has to make the
        // target's folder.
        string target = Path.Combine(d.Path, "out", "report.txt");
        var tf = new WC_TempFile();
        Assert.True(tf.Open(target));
        Assert.Equal(5, tf.WriteText("hello"));
        Assert.True(File.Exists(tf.TempPath));
        // Until Complete the written data exists only in the temp file, and nothing appears at the
        // target path.
        Assert.False(File.Exists(target));
        Assert.True(tf.Complete());
        Assert.Equal("hello", File.ReadAllText(target));
        // Exactly one file is left in the folder, so Complete leaves no temp file behind.
        Assert.Single(Directory.GetFiles(Path.Combine(d.Path, "out")));

        // Destroy drops the unfinished temp file and never touches the target.
        Assert.True(tf.Open(Path.Combine(d.Path, "out", "other.txt")));
        // Captured here so the test can check, after Destroy, that this path no longer exists.
        string temp = tf.TempPath;
        tf.WriteText("x");
        Assert.True(tf.Destroy());
        Assert.False(File.Exists(temp));
        Assert.False(File.Exists(Path.Combine(d.Path, "out", "other.txt")));
    }

    private const string Xml = "<doc><p id=\"7\">Kim</p></doc>";
    /// <summary>
    /// The output element asks for euc-kr, so the bytes of the transformed stream have to be
    /// decoded with that encoding rather than UTF-8.
    /// </summary>
    private const string Xsl = """
        <xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
          <xsl:output method="xml" encoding="euc-kr" indent="no"/>
          <xsl:template match="/"><out name="{doc/p}" id="{doc/p/@id}"/></xsl:template>
        </xsl:stylesheet>
        """;

    [Fact]
    public void Xslt_transforms_a_file_to_a_stream_and_to_a_file()
    {
        using var d = new TestDir();
        string xml = d.File("in.xml", Xml), xsl = d.File("t.xslt", Xsl), outPath = Path.Combine(d.Path, "out.xml");

        Assert.True(WC_Xslt.TryTransformXmlToStream(xml, xsl, out var ms).IsSuccess);
        // ReadToEnd starts at the stream's current position, so the returned stream must already
        // be positioned at its start for this to see the output.
        string text = new StreamReader(ms, Encoding.GetEncoding("euc-kr")).ReadToEnd();
        // The attribute values come from the p element's text and from its id attribute, and the
        // writer closes the empty element with " />".
        Assert.Contains("<out name=\"Kim\" id=\"7\" />", text);

        Assert.True(WC_Xslt.TryTransformXml(xml, xsl, outPath).IsSuccess);
        Assert.Contains("name=\"Kim\"", File.ReadAllText(outPath));

        // A missing input file is reported through a failed result, not an exception.
        Assert.True(WC_Xslt.TryTransformXml(Path.Combine(d.Path, "missing.xml"), xsl, outPath).IsFailed);
    }

    [Fact]
    public void MemXslt_transforms_with_a_stylesheet_held_in_memory()
    {
        using var d = new TestDir();
        string xml = d.File("in.xml", Xml), outPath = Path.Combine(d.Path, "out.xml");
        // The same stylesheet stream is used for both transforms below.
        var xsl = new MemoryStream(Encoding.UTF8.GetBytes(Xsl));

        Assert.True(WC_MemXslt.TryTransformXmlToStream(xml, xsl, out var ms).IsSuccess);
        Assert.Contains("id=\"7\"", new StreamReader(ms).ReadToEnd());
        Assert.True(WC_MemXslt.TryTransformXml(xml, xsl, outPath).IsSuccess);
        Assert.Contains("name=\"Kim\"", File.ReadAllText(outPath));

        // An empty stream holds no stylesheet, so the transform fails.
        Assert.True(WC_MemXslt.TryTransformXmlToStream(xml, new MemoryStream(), out _).IsFailed);
    }

    [Fact]
    public void FileLogger_writes_levels_the_filter_lets_through_to_prefix_and_date_file()
    {
        using var d = new TestDir();
        // Debug lies below this range and Critical above it, so only the Information entry should
        // reach the file.
        var filter = new WL_LoggerFilter { MinLevel = LogLevel.Information, MaxLevel = LogLevel.Error };
        using var provider = new WL_FileLoggerProvider(d.Path, "svc", filter);
        var log = provider.CreateLogger("Cat");
        log.LogDebug("hidden debug");
        log.LogInformation("shown {N}", 1);
        log.LogCritical("hidden critical");

        // The file name is the prefix, an underscore and the local date as yyyyMMdd.
        string file = Path.Combine(d.Path, $"svc_{DateTime.Now:yyyyMMdd}.log");
        // The file is read while the provider is still undisposed, so each entry must already be
        // in the file when its logging call returns.
        string text = File.ReadAllText(file);
        // Level and category each appear in brackets, and the {N} placeholder is replaced by its
        // argument.
        Assert.Contains("[Information] [Cat] shown 1", text);
        Assert.DoesNotContain("hidden", text);
    }

    [Fact]
    public void ConsoleLogger_writes_through_its_filter()
    {
        // Console output is redirected into a StringWriter and restored in finally, so later tests
        // get the real console back.
        var old = Console.Out;
        var sw = new StringWriter();
        Console.SetOut(sw);
        try
        {
            // An empty category name leaves the category bracket out of the line.
            var log = new WL_ConsoleLoggerProvider(new WL_LoggerFilter { MinLevel = LogLevel.Warning }).CreateLogger("");
            log.LogInformation("no");
            log.LogWarning("yes");
        }
        finally { Console.SetOut(old); }
        // Information is below the Warning minimum, so the whole output is the single Warning
        // line.
        Assert.Equal("[Warning] yes" + Environment.NewLine, sw.ToString());
    }
}
