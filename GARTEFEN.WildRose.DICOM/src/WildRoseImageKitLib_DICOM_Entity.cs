/*
 * Groups DICOM attributes into entity collections for an instance, the Part 10 file meta, the
 * modality equipment and the series. Each class exposes one typed WD_Entity per tag, and the
 * generic argument (UI, IS, CS, DA, TM, SQ and others) picks the value type. Each constructor
 * passes every one of its properties to the base InitEntities. Nullable warnings are turned off
 * around each class.
 */
#pragma warning disable IDE0130 // Force objects into logic namespace, ignore folder precept
namespace GARTEFEN.WildRose.DICOM
{

    // ------------------------------------------------------------------------------------------------
    //  - Instance
    // ------------------------------------------------------------------------------------------------

#nullable disable
    public class WDE_Instance : Entity.WD_EntityCollection
    {
        /// <summary>
        /// Get-only properties keep the same entity object for the collection's lifetime, so
        /// callers change its value rather than replace it.
        /// </summary>
        public Entity.WD_Entity<Type.WDT_UI> SOPClassUID { get; } 
            = new(FellowOakDicom.DicomTag.SOPClassUID);
        public Entity.WD_Entity<Type.WDT_UI> SOPInstanceUID { get; } 
            = new(FellowOakDicom.DicomTag.SOPInstanceUID);
        public Entity.WD_Entity<Type.WDT_IS> InstanceNumber { get; } 
            = new(FellowOakDicom.DicomTag.InstanceNumber);

        /// <summary>
        /// ImageType uses the CS value type.
        /// </summary>
        public Entity.WD_Entity<Type.WDT_CS> ImageType { get; } 
            = new(FellowOakDicom.DicomTag.ImageType);
        public Entity.WD_Entity<Type.WDT_IS> NumberOfFrames { get; } 
            = new(FellowOakDicom.DicomTag.NumberOfFrames);

        public Entity.WD_Entity<Type.WDT_UI> FrameOfReferenceUID { get; } 
            = new(FellowOakDicom.DicomTag.FrameOfReferenceUID);

        /// <summary>
        /// Date and time are kept as separate DA and TM entities for each pair, here and in
        /// WDE_Series.
        /// </summary>
        public Entity.WD_Entity<Type.WDT_DA> InstanceCreationDate { get; } 
            = new(FellowOakDicom.DicomTag.InstanceCreationDate);
        public Entity.WD_Entity<Type.WDT_TM> InstanceCreationTime { get; } 
            = new(FellowOakDicom.DicomTag.InstanceCreationTime);

        public Entity.WD_Entity<Type.WDT_DA> AcquisitionDate { get; } 
            = new(FellowOakDicom.DicomTag.AcquisitionDate);
        public Entity.WD_Entity<Type.WDT_TM> AcquisitionTime { get; } 
            = new(FellowOakDicom.DicomTag.AcquisitionTime);

        public Entity.WD_Entity<Type.WDT_DA> ContentDate { get; } 
            = new(FellowOakDicom.DicomTag.ContentDate);
        public Entity.WD_Entity<Type.WDT_TM> ContentTime { get; } 
            = new(FellowOakDicom.DicomTag.ContentTime);

        /// <summary>
        /// A sequence-valued entity whose items are held by the SQ value type.
        /// </summary>
        public Entity.WD_Entity<Type.WDT_SQ> ReferencedSeriesSequence { get; } 
            = new(FellowOakDicom.DicomTag.ReferencedSeriesSequence);

        /// <summary>
        /// Property initializers run before this body, so every entity already exists when the list
        /// is built. A new property that is left out of this list is not passed to InitEntities.
        /// </summary>
        public WDE_Instance() : base()
        {
            InitEntities([
                SOPClassUID,
                SOPInstanceUID,
                InstanceNumber,

                ImageType,
                NumberOfFrames,

                FrameOfReferenceUID,

                InstanceCreationDate,
                InstanceCreationTime,
                AcquisitionDate,
                AcquisitionTime,
                ContentDate,
                ContentTime,

                ReferencedSeriesSequence
            ]);
        }
    }
#nullable restore

    // ------------------------------------------------------------------------------------------------
    //  - Meta
    // ------------------------------------------------------------------------------------------------

#nullable disable
    /// <summary>
    /// Meta information entities for DICOM Part 10 file.
    /// <para>Note: Always use LittleEndianExplicit TS, and not recommended to change.</para>
    /// </summary>
    public class WDE_Meta : Entity.WD_EntityCollection
    {
        /// <summary>
        /// These four entities make up the whole meta group this class registers.
        /// </summary>
        public Entity.WD_Entity<Type.WDT_UI> ImplementationClassUID { get; } 
            = new(FellowOakDicom.DicomTag.ImplementationClassUID);
        public Entity.WD_Entity<Type.WDT_SH> ImplementationVersionName { get; } 
            = new(FellowOakDicom.DicomTag.ImplementationVersionName);
        /// <summary>
        /// Typed as WDT_AE, so its text value follows the AE title checks: not blank, at most 16
        /// characters, and no backslash, LF, CR, FF or ESC.
        /// </summary>
        public Entity.WD_Entity<Type.WDT_AE> SourceAETitle { get; } 
            = new(FellowOakDicom.DicomTag.SourceApplicationEntityTitle);
        public Entity.WD_Entity<Type.WDT_UI> TransferSyntaxUID { get; } 
            = new(FellowOakDicom.DicomTag.TransferSyntaxUID);

        public WDE_Meta() : base()
        {
            // All four meta properties are registered, in declaration order.
            InitEntities([
                ImplementationClassUID,
                ImplementationVersionName,
                SourceAETitle,
                TransferSyntaxUID
            ]);
        }
    }
#nullable restore

    // ------------------------------------------------------------------------------------------------
    //  - Modality
    // ------------------------------------------------------------------------------------------------

#nullable disable
    public class WDE_Modality : Entity.WD_EntityCollection
    {
        /// <summary>
        /// Built on the same tag as WDE_Series.Modality, but the two are separate entity objects,
        /// so setting one does not set the other.
        /// </summary>
        public Entity.WD_Entity<Type.WDT_CS> Modality { get; } 
            = new(FellowOakDicom.DicomTag.Modality);
        public Entity.WD_Entity<Type.WDT_SH> StationName { get; } 
            = new(FellowOakDicom.DicomTag.StationName);
        /// <summary>
        /// Manufacturer and SoftwareVersions use LO, while the station, model and serial fields use
        /// SH.
        /// </summary>
        public Entity.WD_Entity<Type.WDT_LO> Manufacturer { get; } 
            = new(FellowOakDicom.DicomTag.Manufacturer);
        public Entity.WD_Entity<Type.WDT_SH> ManufacturerModelName { get; } 
            = new(FellowOakDicom.DicomTag.ManufacturerModelName);
        public Entity.WD_Entity<Type.WDT_SH> DeviceSerialNumber { get; } 
            = new(FellowOakDicom.DicomTag.DeviceSerialNumber);
        public Entity.WD_Entity<Type.WDT_LO> SoftwareVersions { get; } 
            = new(FellowOakDicom.DicomTag.SoftwareVersions);

        public WDE_Modality() : base()
        {
            // All six equipment properties are registered, in declaration order.
            InitEntities([
                Modality,
                StationName,
                Manufacturer,
                ManufacturerModelName,
                DeviceSerialNumber,
                SoftwareVersions
            ]);
        }
    }
#nullable restore

    // ------------------------------------------------------------------------------------------------
    //  - Series
    // ------------------------------------------------------------------------------------------------

#nullable disable
    public class WDE_Series : Entity.WD_EntityCollection
    {
        /// <summary>
        /// Typed as UI, so this entity holds a UID string, such as one produced by
        /// WDU_UID.GetSeriesUID.
        /// </summary>
        public Entity.WD_Entity<Type.WDT_UI> SeriesInstanceUID { get; } 
            = new(FellowOakDicom.DicomTag.SeriesInstanceUID);
        public Entity.WD_Entity<Type.WDT_IS> SeriesNumber { get; } 
            = new(FellowOakDicom.DicomTag.SeriesNumber);
        public Entity.WD_Entity<Type.WDT_CS> Modality { get; } 
            = new(FellowOakDicom.DicomTag.Modality);

        /// <summary>
        /// The only person-name (PN) entity among these collections.
        /// </summary>
        public Entity.WD_Entity<Type.WDT_PN> PerformingPhysicianName { get; } 
            = new(FellowOakDicom.DicomTag.PerformingPhysicianName);
        public Entity.WD_Entity<Type.WDT_LO> ProtocolName { get; } 
            = new(FellowOakDicom.DicomTag.ProtocolName);

        public Entity.WD_Entity<Type.WDT_LO> RequestedProcedureDescription { get; } 
            = new(FellowOakDicom.DicomTag.RequestedProcedureDescription);       
        /// <summary>
        /// Holds coded items as a sequence, alongside the free-text description above it.
        /// </summary>
        public Entity.WD_Entity<Type.WDT_SQ> RequestedProcedureCodeSequence { get; } 
            = new(FellowOakDicom.DicomTag.RequestedProcedureCodeSequence);

        public Entity.WD_Entity<Type.WDT_LO> SeriesDescription { get; } 
            = new(FellowOakDicom.DicomTag.SeriesDescription);

        public Entity.WD_Entity<Type.WDT_DA> SeriesDate { get; } 
            = new(FellowOakDicom.DicomTag.SeriesDate);
        public Entity.WD_Entity<Type.WDT_TM> SeriesTime { get; } 
            = new(FellowOakDicom.DicomTag.SeriesTime);

        public Entity.WD_Entity<Type.WDT_LO> BodyPartExamined { get; } 
            = new(FellowOakDicom.DicomTag.BodyPartExamined);

        public WDE_Series() : base()
        {
            // All eleven series properties are registered, in declaration order.
            InitEntities([
                SeriesInstanceUID,
                SeriesNumber,
                Modality,

                PerformingPhysicianName,
                ProtocolName,

                RequestedProcedureDescription,
                RequestedProcedureCodeSequence,

                SeriesDescription,

                SeriesDate,
                SeriesTime,

                BodyPartExamined
            ]);
        }
    }
#nullable restore
}
