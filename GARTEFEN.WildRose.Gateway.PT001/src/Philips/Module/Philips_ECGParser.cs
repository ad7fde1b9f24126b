/*
 * Turns a raw ECG document into one whose ECGData holds one wave per decoded lead. OnParseECGRaw
 * checks that the raw data carries exactly one wave. XLIExapnsion base64-decodes that wave's text
 * and hands the bytes, with its space-separated lead labels, to Philips_XLI.Expand2. The resulting
 * lead dictionary is then copied into fixed-length short arrays, and every failure is logged and
 * returns null instead of throwing.
 */
using GARTEFEN.WildRose.Gateway.Parser;
using GARTEFEN.WildRose.Medical.Code;
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.Medical.Entity;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using static GARTEFEN.WildRose.Gateway.PT001.Philips.Module.Philips_XLI;

namespace GARTEFEN.WildRose.Gateway.PT001.Philips.Module
{
	public class Philips_ECGParser : WGP_ECGParser
	{
		public Philips_ECGParser( ILogger logger ) : base( logger )
		{
		}

		protected override WME_ECGDoc? OnParseECGRaw( WME_ECGDoc rawDoc )
		{
			try
			{
				var rawData = rawDoc?.RawData;
				if ( rawData == null || rawData.WaveCount != 1 )
				{
					Logger?.LogError( "Invalid Philips data: must be 1 waves" );
					return null;
				}

				var result = XLIExapnsion( rawData, out var xli );
				if ( result.IsFailed )
				{
					Logger?.LogError( "XLI Expansion failed: {Error}", result.ErrorMessage );
					return null;
				}

				var ecgDoc = new WME_ECGDoc();
				ecgDoc.DeepCopy( rawDoc );

				ecgDoc.ECGData.Clear();
				ecgDoc.ECGData.SamplingRate = rawData.SamplingRate;
				// Ten seconds of samples: at 500 Hz this is 5000 samples, so 10000 bytes are
				// copied per lead. A shorter decoded lead makes BlockCopy throw and the catch
				// returns null, while a longer one is cut.
				ecgDoc.ECGData.SampleCount = rawData.SamplingRate * 10;
				ecgDoc.ECGData.Amplitude = rawData.Amplitude;

				if ( rawData.Filter != null )
				{
					ecgDoc.ECGData.Filter = new WME_ECGFilter();
					ecgDoc.ECGData.Filter.DeepCopy( rawData.Filter );
				}

				// Sorting by the integer lead key fixes the wave order, including the leads
				// derived by CalculateRedundancy.
				foreach ( var lead in xli.OrderBy( x => x.Key ) )
				{
					var leadType = (EW_ECGLead)lead.Key;
					var wave = new WME_ECGWave
					{
						Lead = leadType,
						WaveData = new short[ ecgDoc.ECGData.SampleCount ]
					};

					Buffer.BlockCopy( lead.Value, 0, wave.WaveData, 0, ( ecgDoc.ECGData.SampleCount * sizeof( short ) ) );
					ecgDoc.ECGData.Leads.Add( wave );
				}

				ecgDoc.RawData = null;

				return ecgDoc;
			}
			catch ( Exception ex )
			{
				Logger?.LogError( ex, "Unhandled exception occurred : {Error}", ex.Message );
				return null;
			}
		}

		private static WC_Result XLIExapnsion( WME_RawData rawData, out Dictionary<int, short[]> result )
		{
			try
			{
				var wave = rawData.Waves.FirstOrDefault();
				var data = wave?.WaveData;
				if ( wave == null || string.IsNullOrEmpty( data ) )
				{
					result = [];
					return WC_Result.Fail( "Wave data is empty" );
				}

				// A blank name falls back to the standard twelve-lead order, and the labels decide
				// which lead each decoded payload is stored under.
				if ( string.IsNullOrEmpty( wave.Name ) )
					wave.Name = "I II III aVR aVL aVF V1 V2 V3 V4 V5 V6";

				wave.Name = wave.Name.Trim();
				var leadLabels = wave.Name.Split( [ ' ' ], StringSplitOptions.RemoveEmptyEntries ).ToArray();

				var rawBytes = Convert.FromBase64String( data );

				// New algorithme
				result = Expand2( rawBytes, leadLabels );
				return WC_Result.Ok();
			}
			catch ( Exception ex )
			{
				result = [];
				return WC_Result.Fail( ex );
			}
		}
	}
}
