/*
 * Applies an XSLT stylesheet to an XML file and either returns the result as an in-memory stream
 * or writes it to a file. TransformXml and both Try methods build on TransformXmlToStream. The Try
 * variants turn any exception into a failed WC_Result instead of throwing. The static constructor
 * registers the code-page encoding provider, so a stylesheet can request output encodings beyond
 * the built-in ones.
 */
using GARTEFEN.WildRose.WConst;
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Xsl;

namespace GARTEFEN.WildRose.WClass
{
    public static class WC_Xslt
    {
        static WC_Xslt()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        public static MemoryStream TransformXmlToStream(string sourceXmlPath, string xsltPath)
        {
            // The source reader ignores DTDs and has no resolver, so the input document pulls in
            // no external entities; the stylesheet, by contrast, is loaded with an XmlUrlResolver
            // so its imports and includes can be resolved.
            XmlReaderSettings settings = new XmlReaderSettings
            {
                DtdProcessing = DtdProcessing.Ignore,
                XmlResolver = null
            };

            using (XmlReader xmlReader = XmlReader.Create(sourceXmlPath, settings))
            {
                XmlUrlResolver xmlResolver = new XmlUrlResolver();

                XslCompiledTransform xslTransform = new XslCompiledTransform();
                xslTransform.Load(xsltPath, new XsltSettings(), xmlResolver);

                // The stylesheet's own xsl:output settings are used when present; only when they
                // are absent does output fall back to indented UTF-8.
                XmlWriterSettings outputSettings =
                    xslTransform.OutputSettings?.Clone() ??
                    new XmlWriterSettings
                    {
                        Indent = true,
                        Encoding = Encoding.UTF8,
                        CloseOutput = false
                    };

                // Forced off even when the stylesheet's settings are used, so disposing the writer
                // leaves the MemoryStream open for the caller, who then owns and must dispose it.
                outputSettings.CloseOutput = false;

                var stream = new MemoryStream();
                using (XmlWriter writer = XmlWriter.Create(stream, outputSettings))
                {
                    xslTransform.Transform(xmlReader, writer);
                    stream.Position = 0;
                    return stream;
                }
            }
        }

        public static WC_Result TryTransformXmlToStream(string sourceXmlPath, string xsltPath, out MemoryStream stream)
        {
            try
            {
                stream = TransformXmlToStream(sourceXmlPath, xsltPath);
                return stream == null ?
                    WC_Result.Fail("Failed to create memory-stream.") : WC_Result.Ok();
            }
            catch (Exception ex)
            {
                // An out parameter must be assigned on every path, so a failure hands back null.
                stream = null;
                return WC_Result.Fail(ex);
            }
        }

        public static void TransformXml(string sourceXmlPath, string xsltPath, string outputXmlPath)
        {
            // The output path is checked before any transform runs, so a bad path fails without
            // reading the source or the stylesheet.
            if (!WC_Func.IsValidPath(outputXmlPath, false))
            {
                throw new ArgumentException("Invalid target path", outputXmlPath);
            }

            using (MemoryStream memoryStream = TransformXmlToStream(sourceXmlPath, xsltPath))
            {
                // FileMode.Create overwrites an existing file, but the transform has already
                // finished in memory, so a failed transform leaves any existing file untouched.
                using (FileStream resultStream = new FileStream(
                    outputXmlPath, FileMode.Create, FileAccess.Write))
                {
                    memoryStream.CopyTo(resultStream);
                }
            }
        }

        public static WC_Result TryTransformXml(string sourceXmlPath, string xsltPath, string outputXmlPath)
        {
            try
            {
                TransformXml(sourceXmlPath, xsltPath, outputXmlPath);
                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                return WC_Result.Fail(ex);
            }
        }
    }
}
