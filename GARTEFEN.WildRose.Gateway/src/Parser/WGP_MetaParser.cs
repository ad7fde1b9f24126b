/*
 * Turns a bundle of source files plus meta files into one document and writes it out. The subclass
 * builds the document from the meta files; ParseSource then attaches each remaining source file to
 * the study as an instance. All output (image, PDF, DICOM, outbound) is forwarded to a private
 * nested image parser, so results are written exactly as the image parser writes them.
 * BackupSource copies both file collections.
 */
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.Gateway.Model;
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.Medical.Entity;
using Microsoft.Extensions.Logging;

namespace GARTEFEN.WildRose.Gateway.Parser
{
    /// <summary>
    /// Parses a bundle of source images with their meta files: the document comes from the meta
    /// files (ParseMetaInformation), the images are attached to it and written as the image
    /// parser writes them.
    /// </summary>
    public abstract class WGP_MetaParser : WGP_Parser<WGM_BundleSource>
    {
        /// <summary>
        /// A single image parser instance, created in the constructor with this parser's logger and
        /// reused for every document. Its own settings, such as BackupSubFolder, are separate from
        /// this parser's and must be copied over before use.
        /// </summary>
        private readonly ImageOutput _Images;

        /// <summary>
        /// This default instance reaches the configs handed to parsing only through
        /// RefreshConfigContainer.
        /// </summary>
        public WGC_ScriptParser ScriptConfig { get; set; } = new();

        protected WGP_MetaParser(ILogger logger) : base(logger)
        {
            _Images = new ImageOutput(logger);
        }

        public override void RefreshConfigContainer()
        {
            base.RefreshConfigContainer();
            // The base entries are refreshed first, and the script settings are then added to the
            // same container.
            ConfigContainer.Add(ScriptConfig);
        }

        /// <summary>
        /// Builds the document from the meta files; null when they cannot be read.
        /// </summary>
        protected abstract WME_MedicalDoc ParseMetaInformation(WGM_FileCollection meta, WGC_ConfigContainer config);

        protected override WME_MedicalDoc? ParseSource(WGM_BundleSource source, WGC_ConfigContainer configs)
        {
            WME_MedicalDoc? doc = ParseMetaInformation(source.Meta, configs);
            // A null from the meta files ends the bundle before any source file is looked at, and
            // the caller gets null.
            if (doc == null) return null;

            // Invalid items are removed from the collection itself, so the loop and any later pass
            // over source.Source see only the pruned list.
            source.Source.RemoveInvalid();
            foreach (WGM_FileItem item in source.Source)
            {
                // Each source file becomes one instance, added in collection order. SetFile takes
                // the current path, while FileName keeps the original file name.
                WME_Instance instance = new();
                instance.SetFile(item.FilePath);
                instance.FileName = item.OriginalFileName;
                doc.Study.Instances.Add(instance);
            }
            return doc;
        }

        protected override void CreateImage(WME_MedicalDoc doc, string outputFolder, string outputName, WGC_ConfigContainer configs)
            => _Images.Image(doc, outputFolder, outputName, configs);

        protected override void CreatePDF(WME_MedicalDoc doc, string outputFolder, string outputName, WGC_ConfigContainer configs)
            => _Images.PDF(doc, outputFolder, outputName, configs);

        protected override void ProcessDicom(WME_MedicalDoc doc, string outputFolder, string outputName, WGC_ConfigContainer configs)
        {
            // The nested parser has its own BackupSubFolder. This parser's value is copied in just
            // before the DICOM step so that both use the same folder.
            _Images.BackupSubFolder = BackupSubFolder;
            _Images.Dicom(doc, outputFolder, outputName, configs);
        }

        protected override void CreateOutbound(WME_MedicalDoc doc, string outboundFolder)
            => _Images.Outbound(doc, outboundFolder);

        protected override void BackupSource(WGM_BundleSource source, string backupFolder)
        {
            // Source files are backed up first, then meta files, each through the image parser's
            // static BackupFile with this parser's logger.
            foreach (WGM_FileItem item in source.Source) WGP_ImageParser.BackupFile(item, backupFolder, Logger);
            foreach (WGM_FileItem item in source.Meta) WGP_ImageParser.BackupFile(item, backupFolder, Logger);
        }

        /// <summary>
        /// The image parser's outputs, reached from here.
        /// </summary>
        private sealed class ImageOutput(ILogger logger) : WGP_ImageParser(logger)
        {
            /// <summary>
            /// The base output methods are protected, so only a subclass can call them. These
            /// wrappers exist to expose them to the outer class and do nothing but forward the
            /// call.
            /// </summary>
            public void Image(WME_MedicalDoc doc, string folder, string name, WGC_ConfigContainer configs) => CreateImage(doc, folder, name, configs);
            public void PDF(WME_MedicalDoc doc, string folder, string name, WGC_ConfigContainer configs) => CreatePDF(doc, folder, name, configs);
            public void Dicom(WME_MedicalDoc doc, string folder, string name, WGC_ConfigContainer configs) => ProcessDicom(doc, folder, name, configs);
            public void Outbound(WME_MedicalDoc doc, string folder) => CreateOutbound(doc, folder);
        }
    }
}
