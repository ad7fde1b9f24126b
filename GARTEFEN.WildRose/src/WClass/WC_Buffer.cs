using System;

namespace GARTEFEN.WildRose.WClass
{
    /// <summary>
    /// A byte array and the count of bytes in use.
    /// </summary>
    public class WC_Buffer(int capacity)
    {
        public byte[] Buffer { get; private set; } = new byte[capacity];
        public int Length { get; private set; }

        public void Copy(WC_Buffer source) => Set(source.Buffer, 0, source.Length, false);

        /// <summary>
        /// Copies length bytes of data from offset; a length of 0 takes the rest of the array.
        /// </summary>
        public void Set(byte[] data, int offset, int length) => Set(data, offset, length, true);

        private void Set(byte[] data, int offset, int length, bool zeroIsAll)
        {
            if (length == 0 && zeroIsAll) length = data.Length - offset;
            if (Buffer.Length < length) Buffer = new byte[length];
            Array.Copy(data, offset, Buffer, 0, length);
            Length = length;
        }
    }
}
