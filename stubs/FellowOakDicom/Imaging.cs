// Stand-in for fo-dicom's FellowOakDicom.Imaging.DicomPixelData / PhotometricInterpretation and
// FellowOakDicom.IO.Buffer (fo-dicom is not served here): writes image attributes and pixel frames into a dataset.
using FellowOakDicom.IO.Buffer;

namespace FellowOakDicom.IO.Buffer
{
    public interface IByteBuffer
    {
        byte[] Data { get; }
    }

    public class MemoryByteBuffer : IByteBuffer
    {
        public MemoryByteBuffer(byte[] data) { Data = data; }
        public byte[] Data { get; }
    }
}

namespace FellowOakDicom.Imaging
{
    public sealed class PhotometricInterpretation
    {
        PhotometricInterpretation(string value) { Value = value; }
        public string Value { get; }
        public override string ToString() => Value;

        public static readonly PhotometricInterpretation Monochrome2 = new("MONOCHROME2"), Rgb = new("RGB"),
            YbrFull = new("YBR_FULL"), YbrFull422 = new("YBR_FULL_422");
    }

    /// <summary>
    /// Pixel data of a dataset: frames go into (7FE0,0010) as fragments when the dataset's transfer syntax is
    /// encapsulated, else appended as native pixels (OB for 8 bits allocated or less, OW above).
    /// </summary>
    public class DicomPixelData
    {
        readonly DicomDataset _Dataset;
        DicomPixelData(DicomDataset dataset) { _Dataset = dataset; }

        public static DicomPixelData Create(DicomDataset dataset, bool newPixelData = false)
        {
            if (newPixelData) dataset.Remove(DicomTag.PixelData);
            return new DicomPixelData(dataset);
        }

        public ushort Width { set => _Dataset.AddOrUpdate(DicomTag.Columns, value); }
        public ushort Height { set => _Dataset.AddOrUpdate(DicomTag.Rows, value); }
        public int NumberOfFrames { set => _Dataset.AddOrUpdate(DicomTag.NumberOfFrames, value); }
        public PhotometricInterpretation PhotometricInterpretation
        {
            set => _Dataset.AddOrUpdate(DicomTag.PhotometricInterpretation, value.Value);
        }

        public void AddFrame(IByteBuffer data)
        {
            if (_Dataset.InternalTransferSyntax.IsEncapsulated)
            {
                if (_Dataset.GetItem(DicomTag.PixelData) is not DicomFragmentSequence frags)
                    _Dataset.AddOrUpdate(frags = new DicomFragmentSequence(DicomTag.PixelData, DicomVR.OB));
                frags.Fragments.Add(data.Data);
                return;
            }
            var old = (_Dataset.GetItem(DicomTag.PixelData) as DicomElement)?.Buffer ?? [];
            var vr = _Dataset.GetSingleValueOrDefault(DicomTag.BitsAllocated, (ushort)8) > 8 ? DicomVR.OW : DicomVR.OB;
            _Dataset.AddOrUpdate(DicomElement.Create(DicomTag.PixelData, vr, old.Concat(data.Data).ToArray()));
        }
    }
}
