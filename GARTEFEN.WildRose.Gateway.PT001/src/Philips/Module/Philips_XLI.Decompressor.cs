using System;
using System.Linq;

namespace GARTEFEN.WildRose.Gateway.PT001.Philips.Module
{
	public static partial class Philips_XLI
	{
		/// <summary>
		/// Reads an XLI block one lead at a time. Each chunk is the 8-byte map (compressed size,
		/// gain, first delta) and its LZW data, expanded, reordered and delta-decoded as Expand does.
		/// </summary>
		private sealed class XliDecompressor : IDisposable
		{
			private byte[]? _Data;
			private int _Offset;

			public XliDecompressor( byte[] xliData )
			{
				_Data = xliData;
			}

			/// <summary>
			/// The samples of the next lead, or null when no chunk is left.
			/// </summary>
			public int[]? ReadLeadPayload()
			{
				if ( _Data == null || _Offset + 8 > _Data.Length )
					return null;

				var (sampleLen, _, key) = ReadMapStruct( _Data, _Offset );
				_Offset += 8;

				byte[] raw = new byte[ sampleLen ];
				Buffer.BlockCopy( _Data, _Offset, raw, 0, ( int )sampleLen );
				_Offset += ( int )sampleLen;

				// Without a sample count the stream's own length gives it: two bytes per sample.
				byte[] expanded = LzwExpand( raw, 0 );
				var unpacked = ReorderBytes( expanded, expanded.Length / 2 );
				DecodeECG( unpacked, key );

				return unpacked.Select( v => ( int )v ).ToArray();
			}

			public void Dispose()
			{
				_Data = null;
			}
		}
	}
}
