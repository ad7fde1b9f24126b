/*
 * Decodes compressed ECG lead data into sample arrays keyed by integer lead code. Expand2 pulls
 * per-lead payloads from XliDecompressor and stores each under the lead named by the matching
 * label. Expand instead walks length-prefixed lead blocks itself and runs each one through
 * LzwExpand, ReorderBytes and DecodeECG. Both end in CalculateRedundancy, which rebuilds keys 2 to
 * 5 from keys 0 and 1.
 */
using GARTEFEN.WildRose.WEnum;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using GARTEFEN.WildRose.Medical.Code;
using GARTEFEN.WildRose.Medical.Utility;

namespace GARTEFEN.WildRose.Gateway.PT001.Philips.Module
{
	public static partial class Philips_XLI
	{
		/// <summary>
		/// Codes are BITS wide: MAX_VALUE ends a stream, MAX_CODE is the last code the dictionary
		/// assigns, and OFFSET is the bias removed from stored values in DecodeECG.
		/// </summary>
		private const int BITS = 10;
		private const int MAX_VALUE = 1023;
		private const int MAX_CODE = 1022;
		private const int OFFSET = 64;
		private const int TABLE_SIZE = 1229;

		public static Dictionary<int, short[]> Expand2( byte[] xliData, string[] leadLabels )
		{
			using var decompressObject = new XliDecompressor( xliData );

			List<int[]> leads = [];
			// Stops at the first payload that is not an int array, or once there is one payload
			// per label, so any extra payloads are ignored.
			while ( decompressObject.ReadLeadPayload() is int[] lead )
			{
				leads.Add( lead );
				if ( leads.Count >= leadLabels.Length )
					break;
			}

			int idx = 0;
			var result = new Dictionary<int, short[]>();
			foreach ( var lead in leads )
			{
				var data = lead.Select( v => (short)v ).ToArray();
				var leadType = LOINC_ECGLead.GetLeadByName( leadLabels[ idx ] );
				// An unknown label drops its payload, but idx still advances to keep later labels
				// aligned; two labels naming the same lead make Add throw.
				if ( leadType != EW_ECGLead.Unknown )
					result.Add( (int)leadType, data );
				idx++;
			}

			CalculateRedundancy( result );
			return result;
		}

		public static Dictionary<int, short[]> Expand( byte[] xliData, int sampleCount, int leadCount )
		{
			var result = new Dictionary<int, short[]>();
			int offset = 0;
			for ( int i = 0; i < leadCount; i++ )
			{
				var (sampleLen, gain, key) = ReadMapStruct( xliData, offset );
				offset += 8;

				if ( i is 2 or 3 or 4 or 5 )
				{
					offset += ( int )sampleLen;
					Console.WriteLine( $"Lead {i} skipped (redundancy)" );
					continue;
				}

				byte[] raw = new byte[ sampleLen ];
				Buffer.BlockCopy( xliData, offset, raw, 0, ( int )sampleLen );
				offset += ( int )sampleLen;

				var unpacked = ReorderBytes( LzwExpand( raw, sampleCount * 2 ), sampleCount );
				DecodeECG( unpacked, key );

				result[ i ] = unpacked;
			}

			CalculateRedundancy( result, sampleCount );

			return result;
		}

		private static void CalculateRedundancy( Dictionary<int, short[]> ecgLeads )
		{
			if ( ecgLeads.TryGetValue( 0, out var lead1 ) )
				CalculateRedundancy( ecgLeads, lead1.Length );
		}
		/// <summary>
		/// Example: key 0 = 100 and key 1 = 300 give key 2 = 200, key 3 = -200, key 4 = (100 - 200)
		/// / 2 = -50 and key 5 = 250. Any existing entries at keys 2 to 5 are overwritten.
		/// </summary>
		private static void CalculateRedundancy( Dictionary<int, short[]> ecgLeads, int sampleCount )
		{
			if ( !ecgLeads.TryGetValue( 0, out var lead1 ) ||
				  !ecgLeads.TryGetValue( 1, out var lead2 ) )
				return;

			var lead3 = new short[ sampleCount ];
			var aVR = new short[ sampleCount ];
			var aVL = new short[ sampleCount ];
			var aVF = new short[ sampleCount ];

			for ( int i = 0; i < sampleCount; i++ )
				lead3[ i ] = ( short )( lead2[ i ] - lead1[ i ] );

			for ( int i = 0; i < sampleCount; i++ )
			{
				aVR[ i ] = ( short )( -( lead1[ i ] + lead2[ i ] ) / 2 );
				aVL[ i ] = ( short )( ( lead1[ i ] - lead3[ i ] ) / 2 );
				aVF[ i ] = ( short )( ( lead2[ i ] + lead3[ i ] ) / 2 );
			}

			ecgLeads[ 2 ] = lead3;
			ecgLeads[ 3 ] = aVR;
			ecgLeads[ 4 ] = aVL;
			ecgLeads[ 5 ] = aVF;
		}

		private static (uint sampleLen, short gain, short key) ReadMapStruct( byte[] data, int offset )
		{
			uint sampleLen = BitConverter.ToUInt32( data, offset );
			short gain = BitConverter.ToInt16( data, offset + 4 );
			short key = BitConverter.ToInt16( data, offset + 6 );
			return (sampleLen, gain, key);
		}

		/// <summary>
		/// An expectedByteCount of 0 or less expands the whole stream, up to its end code.
		/// </summary>
		private static byte[] LzwExpand( byte[] input, int expectedByteCount )
		{
			// In fixed mode the buffer holds exactly expectedByteCount bytes and later bytes are
			// discarded; in grow mode it doubles as needed and is trimmed to outIdx at the end.
			bool grow = expectedByteCount <= 0;
			byte[] output = new byte[ grow ? Math.Max( 16, input.Length * 2 ) : expectedByteCount ];

			ushort nextFreeCode = 256;
			ushort code, oldCode;
			byte finalCharacter;

			int bitCount = 0;
			uint bitBuffer = 0;
			int offset = 0;
			int outIdx = 0;

			ushort[] prefix = new ushort[ TABLE_SIZE ];
			byte[] append = new byte[ TABLE_SIZE ];
			byte[] stack = new byte[ 4096 ];

			// Initialize
			oldCode = ReadCode( input, ref bitCount, ref bitBuffer, ref offset );
			finalCharacter = ( byte )oldCode;
			output[ outIdx++ ] = finalCharacter;

			// Without a fixed length, a stream that runs out before its end code ends there too.
			while ( ( code = ReadCode( input, ref bitCount, ref bitBuffer, ref offset ) ) != MAX_VALUE && !( grow && bitCount < 0 ) )
			{
				byte[] ds;
				// A code not yet in the table stands for the previous string followed by its own
				// first byte, which stack[0] supplies.
				if ( code >= nextFreeCode )
				{
					stack[ 0 ] = finalCharacter;
					ds = DecodeString( stack, prefix, append, oldCode, 1 );
				}
				else
				{
					ds = DecodeString( stack, prefix, append, code, 0 );
				}

				finalCharacter = ds[ 0 ];
				foreach ( var b in ds )
				{
					if ( outIdx >= output.Length )
					{
						if ( !grow )
							break;
						Array.Resize( ref output, output.Length * 2 );
					}
					output[ outIdx++ ] = b;
				}

				// Once code 1022 is assigned, the table is frozen and later codes only reuse
				// existing entries.
				if ( nextFreeCode <= MAX_CODE )
				{
					prefix[ ( int )nextFreeCode ] = oldCode;
					append[ ( int )nextFreeCode ] = finalCharacter;
					nextFreeCode++;
				}

				oldCode = code;
			}

			if ( grow )
				Array.Resize( ref output, outIdx );
			return output;
		}

		private static ushort ReadCode( byte[] input, ref int bitCount, ref uint bitBuffer, ref int offset )
		{
			while ( bitCount <= 24 && offset < input.Length )
			{
				// Bytes are packed from the top of the 32-bit buffer, so codes come out most
				// significant bit first: bytes 0x12 0x34 give a first code of 0b0001001000 = 72.
				bitBuffer |= ( uint )input[ offset++ ] << ( 24 - bitCount );
				bitCount += 8;
			}

			var result = ( ushort )( bitBuffer >> ( 32 - BITS ) );
			bitBuffer <<= BITS;
			bitCount -= BITS;
			return result;
		}

		private static byte[] DecodeString( byte[] stack, ushort[] prefix, byte[] append, ushort code, int initialOffset )
		{
			byte[] temp = new byte[ 4096 ];
			int index = 0;

			// Walks the prefix chain back to a literal, collecting bytes in reverse order and then
			// flipping them; chains of 4000 entries or more throw.
			while ( code > 255 )
			{
				temp[ index++ ] = append[ code ];
				code = prefix[ code ];
				if ( index >= 4000 ) throw new Exception( "DecodeString overflow" );
			}

			temp[ index++ ] = ( byte )code;

			byte[] result = new byte[ index + initialOffset ];
			int j = 0;
			for ( int i = index - 1; i >= 0; i-- )
				result[ j++ ] = temp[ i ];
			for ( int k = 0; k < initialOffset; k++ )
				result[ j++ ] = stack[ k ];

			return result;
		}

		private static byte[] Concat( byte[] array, byte value )
		{
			var result = new byte[ array.Length + 1 ];
			Array.Copy( array, result, array.Length );
			result[ array.Length ] = value;
			return result;
		}

		private static short[] ReorderBytes( byte[] raw, int sampleCount )
		{
			var output = new short[ sampleCount ];
			// High bytes fill the first sampleCount bytes and low bytes the next sampleCount:
			// raw[i] = 0x01 and raw[i + sampleCount] = 0x2C give 300.
			for ( int i = 0; i < sampleCount; i++ )
				output[ i ] = ( short )( ( raw[ i ] << 8 ) | raw[ i + sampleCount ] );
			return output;
		}

		private static void DecodeECG( short[] data, short key )
		{
			if ( data.Length < 3 ) return;

			long x0 = key;
			long x1 = data[ 0 ];
			long x2 = data[ 1 ];

			for ( int i = 2; i < data.Length; i++ )
			{
				// From index 2, each sample is twice the previous output, minus the one before,
				// minus a difference. That difference is key for index 2 and the prior stored
				// value less OFFSET after that, so with key 0 and data 10, 12, 70, sample 2
				// becomes 24 - 10 - 0 = 14.
				long next = ( x2 * 2 ) - x1 - x0;

				x0 = data[ i ] - OFFSET;
				data[ i ] = ( short )next;

				x1 = x2;
				x2 = next;
			}
		}
	}
}
