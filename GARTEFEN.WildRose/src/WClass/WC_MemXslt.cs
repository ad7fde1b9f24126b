using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Xsl;

namespace GARTEFEN.WildRose.WClass;
public static class WC_MemXslt
{
    static WC_MemXslt()
    {
        // Registers legacy code-page encodings so a stylesheet whose xsl:output names a
        // non-Unicode encoding can still be written; .NET 8 has only the Unicode ones built in.
        // Mono carries the code pages itself, and there the provider stops HttpListener from
        // answering any further request.
        if (Type.GetType("Mono.Runtime") == null)
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
    }

    /// <summary>
    /// xsltStream에 담긴 XSLT로 sourceXmlPath를 변환하여
    /// 변환 결과를 MemoryStream으로 반환
    /// </summary>
    public static MemoryStream TransformXmlToStream(string sourceXmlPath, MemoryStream xsltStream)
    {
        // A zero-length stylesheet is rejected here, before the source file is opened.
        if (xsltStream == null || xsltStream.Length == 0)
            throw new ArgumentException("XSLT stream is null or empty", "xsltStream");

        // 1) Source XML reader
        var sourceSettings = new XmlReaderSettings
        {
            DtdProcessing = DtdProcessing.Ignore,
            XmlResolver = null
        };
        // The DTD is skipped and external entities are not resolved, so the source XML cannot pull
        // in other files.
        using var sourceReader = XmlReader.Create(sourceXmlPath, sourceSettings);

        // 2) XSLT reader settings
        var xsltSettings = new XmlReaderSettings
        {
            DtdProcessing = DtdProcessing.Ignore,
            XmlResolver = null
        };

        // 3) XSLT 스트림 위치 초기화
        xsltStream.Position = 0;

        // xsl:import/include 처리용 리졸버
        var resolver = new XmlUrlResolver();   // null 이면 모든 xsl:import/include 실패

        // 변환기 로드
        var xslt = new XslCompiledTransform();
        using (var xsltReader = XmlReader.Create(xsltStream, xsltSettings))
        {
            // Load 시 리졸버를 직접 주입
            xslt.Load(
                stylesheet: xsltReader,
                settings: new XsltSettings(),
                stylesheetResolver: resolver
            );

            // 4) 출력 XmlWriterSettings 준비
            var writerSettings = xslt.OutputSettings?.Clone()
                                 ?? new XmlWriterSettings { Indent = true, Encoding = Encoding.UTF8, CloseOutput = false };
            // The cloned output settings may say CloseOutput = true; this is forced off so
            // disposing the writer leaves the returned MemoryStream open.
            writerSettings.CloseOutput = false;

            // 5) Transform → output MemoryStream
            var output = new MemoryStream();
            using (var writer = XmlWriter.Create(output, writerSettings))
            {
                // The position must be rewound after the writer has flushed. Here it happens
                // inside the using block, before Dispose, so any bytes still buffered are written
                // after Position = 0.
                xslt.Transform(sourceReader, writer);
                output.Position = 0;
                return output;
            }
        }
    }

    public static WC_Result TryTransformXmlToStream(string sourceXmlPath, MemoryStream xsltStream, out MemoryStream stream)
    {
        try
        {
            stream = TransformXmlToStream(sourceXmlPath, xsltStream);
            // TransformXmlToStream never returns null, so in practice failure reaches the caller
            // only through the catch.
            return stream == null ? WC_Result.Fail("Failed to create memory-stream.") : WC_Result.Ok();
        }
        catch (Exception ex)
        {
            stream = null;
            return WC_Result.Fail(ex);
        }
    }

    /// <summary>
    /// 디스크 파일로 저장하려면 별도 메서드를 유지(호환용)
    /// </summary>
    public static void TransformXml(string sourceXmlPath, MemoryStream xsltStream, string outputXmlPath)
    {
        // The target path is checked before any transform work, so a bad path fails without
        // reading the source.
        if (!WC_Func.IsValidPath(outputXmlPath, false)) throw new ArgumentException("Invalid target path", outputXmlPath);

        using var ms = TransformXmlToStream(sourceXmlPath, xsltStream);
        // FileMode.Create truncates an existing file, so the old content is gone once the copy
        // starts.
        using var fs = new FileStream(outputXmlPath, FileMode.Create, FileAccess.Write);
        ms.CopyTo(fs);
    }

    public static WC_Result TryTransformXml(string sourceXmlPath, MemoryStream xsltStream, string outputXmlPath)
    {
        try
        {
            TransformXml(sourceXmlPath, xsltStream, outputXmlPath);
            return WC_Result.Ok();
        }
        catch (Exception ex)
        {
            return WC_Result.Fail(ex);
        }
    }
}
