/*
 * Builds a medical document from a collection of meta files by running the first file through the
 * XSLT script named in the config container's script-parser entry, then reading the transformed
 * output back as a WME_MedicalDoc. An empty collection yields an empty document. A missing file,
 * missing script, failed transform, failed load or exception is logged and yields null.
 */
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.Gateway.Model;
using GARTEFEN.WildRose.Gateway.Parser;
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.WClass;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;

namespace GARTEFEN.WildRose.Gateway.AE001.COSMED.Module
{
    public class COSMED_QuarkCPETParser : WGP_MetaParser
    {
        public COSMED_QuarkCPETParser(Microsoft.Extensions.Logging.ILogger logger) : base(logger)
        {
        }

        /// <summary>
        /// Parses the meta information into medical document using configuration container.
        /// </summary>
        /// <param name="meta">
        /// Collection of meta files (e.g., LDT, XML) containing patient study information.
        /// </param>
        /// <param name="config">
        /// Configuration container holding parser-specific configuration objects.
        /// </param>
        /// <returns>
        /// Primary <see cref="WME_MedicalDoc"/> object containing structured medical data.
        /// </returns>
        protected override WME_MedicalDoc ParseMetaInformation(WGM_FileCollection meta, WGC_ConfigContainer config)
        {
            if (meta.Count == 0)
                return new WME_MedicalDoc();

            // Only the first file is parsed; any further entries in the collection are ignored.
            string filePath = meta[0].FilePath;

            if (!File.Exists(filePath))
            {
                Logger?.LogError("Meta file not found: {File}", filePath);
                return null;
            }

            var scriptConfig = config.Get<WGC_ScriptParser>(Logger);
            // A missing script-parser entry and a configured path that does not exist on disk are
            // handled the same way.
            if (scriptConfig == null || !File.Exists(scriptConfig.ScriptPath))
            {
                Logger?.LogError("XSLT script not found: {Path}", scriptConfig?.ScriptPath);
                return null;
            }

            // Declared outside the try so the finally block can dispose whichever streams were
            // created, even if an exception occurs midway.
            MemoryStream? inputStream = null;
            MemoryStream? outputStream = null;

            try
            {
                using var scriptStream = File.OpenRead(scriptConfig.ScriptPath);
                inputStream = new MemoryStream();
                scriptStream.CopyTo(inputStream);
                // Rewinds after the copy so the transform reads the script from its start rather
                // than from its end.
                inputStream.Position = 0;

                var result = WC_MemXslt.TryTransformXmlToStream(filePath, inputStream, out outputStream);
                if (result.IsFailed || outputStream == null)
                {
                    Logger?.LogError("Failed to transform meta XML: {Error}", result.ErrorMessage);
                    return null;
                }

                // Rewinds so ReadFromStream starts at the first byte of the transformed output.
                outputStream.Position = 0;

                var doc = new WME_MedicalDoc();
                result = doc.ReadFromStream(outputStream);
                if (result.IsFailed)
                {
                    Logger?.LogError("Failed to load MedicalDoc: {Error}", result.ErrorMessage);
                    return null;
                }

                return doc;
            }
            catch (Exception ex)
            {
                base.Logger?.LogError(ex, "Unhandled exception occurred while parsing: {error}", ex.Message);
                return null;
            }
            finally
            {
                // The script file stream is closed by its using declaration. These two streams,
                // including the output returned by the transform, are disposed here.
                inputStream?.Dispose();
                outputStream?.Dispose();
            }
        }
    }
}
