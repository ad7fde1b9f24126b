using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.Gateway.Model;
using GARTEFEN.WildRose.Gateway.Modality;
using GARTEFEN.WildRose.Gateway.PT001.Philips.Module;
using GARTEFEN.WildRose.Gateway.Receiver;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.Windows.Utility;
using Microsoft.Extensions.Logging;
using System.IO.Ports;

namespace GARTEFEN.WildRose.Gateway.PT001.Philips
{
	/// <summary>
	/// Modality for model TC70. Philips_TRIM3 below uses the same wiring and differs
	/// only in model code and XSLT script.
	/// </summary>
	public class Philips_TC70 : WGM_Modality<EW_Model_Philips>
	{
		/// <summary>
		/// The flag set lists the receiver types this modality offers. CreateGateway must handle
		/// every flag listed here, or that type falls through to the Fail branch.
		/// </summary>
		public Philips_TC70() : base( EW_Vendor.Philips, EW_Model_Philips.TC70, EW_ReceiverType.RS232 | EW_ReceiverType.TCPServer | EW_ReceiverType.Polling | EW_ReceiverType.Http )
		{
		}

		/// <summary>
		/// Creates a new receiver instance based on the specified type and logger factory. (Override base)
		/// </summary>
		/// <param name="type">The type of receiver to create.</param>
		/// <param name="loggerFactory">The factory used to create a logger for the receiver.</param>
		/// <param name="receiver">The created receiver instance, or <see langword="null"/> if the operation fails.</param>
		/// <returns>A <see cref="WC_Result"/> indicating the success or failure of the operation.</returns>
		public override WC_Result CreateGateway( EW_ReceiverType type, ILoggerFactory loggerFactory, out IWGR_Receiver receiver )
		{
			// 1. Create logger
			var logger = loggerFactory.CreateLogger( $"{Vendor}.{Model}.{type}" );

			// 2. Create parser(Id: Philips_ECGParser)
			var philipsParser = new Philips_ECGParser( loggerFactory.CreateLogger( $"{Vendor}.ECG" ) );

			// 3. Set XSLT script file
			var startupConfig = philipsParser.ConfigContainer.Get<WGC_ScriptParser>();
			// Without a WGC_ScriptParser in the container, the parser keeps whatever script
			// settings it already had.
			if ( startupConfig != null )
			{
				// The path is resolved under the product folder. Each model has its own script, so
				// a copy for a new model must change this file name.
				startupConfig.ScriptPath = WIN_Folder.MakeProductPath( @"Script\Philips_TC70.xslt" );
				startupConfig.ScriptFilter = "*.xslt";
			}

			// A new parser is built on every call, so receivers never share parser state or script
			// settings.
			switch ( type )
			{
				case EW_ReceiverType.RS232:
					{
						// 4-1. Create receiver instance
						var serialReceiver = new WGR_SerialReceiver( logger );

						// 4-2. Set default config
						serialReceiver.BasicConfig.Vendor = Vendor;
						// All four branches fill the same three basic fields; keep them in step
						// when adding a receiver type.
						serialReceiver.BasicConfig.Model = Model.ToString();
						serialReceiver.BasicConfig.ReceiverType = type;

						// 4-3. Set serial default config
						var rs232Config = serialReceiver.ConfigContainer.Get<WGC_RS232>();
						if ( rs232Config != null )
						{
							// Serial defaults are COM1, 19200 baud, 8 data bits, no parity and one
							// stop bit. The TCP and HTTP branches set no port, so they keep the
							// receiver's own settings.
							rs232Config.ComPort = 1;
							rs232Config.BaudRate = 19200;
							rs232Config.DataBits = 8;
							rs232Config.StopBits = StopBits.One;
							rs232Config.Parity = Parity.None;
						}

						// 4-4. Set primary parser
						serialReceiver.SetParser( philipsParser );

						// The out value is set only on a handled type; callers should use it only
						// when the result is Ok.
						receiver = serialReceiver;
						return WC_Result.Ok();
					}
				case EW_ReceiverType.TCPServer:
					{
						var tcpReceiver = new WGR_TcpServerReceiver( logger );

						tcpReceiver.BasicConfig.Vendor = Vendor;
						tcpReceiver.BasicConfig.Model = Model.ToString();
						tcpReceiver.BasicConfig.ReceiverType = type;

						tcpReceiver.SetParser( philipsParser );

						receiver = tcpReceiver;
						return WC_Result.Ok();
					}
				case EW_ReceiverType.Polling:
					{
						var fileReceiver = new WGR_FileReceiver( logger );

						fileReceiver.BasicConfig.Vendor = Vendor;
						fileReceiver.BasicConfig.Model = Model.ToString();
						fileReceiver.BasicConfig.ReceiverType = type;

						// Adds *.xml to the filters the file receiver can offer for the watched
						// folder.
						fileReceiver.FilePollingConfig.AvailableFilters.Add( "*.xml" );

						fileReceiver.SetParser( philipsParser );

						receiver = fileReceiver;
						return WC_Result.Ok();
					}
				case EW_ReceiverType.Http:
					{
						// HTTP uses the Philips subclass so each upload is answered with the fixed
						// acknowledgement from OnCreateResponse.
						var httpReceiver = new Philips_HttpReceiver( logger );

						httpReceiver.BasicConfig.Vendor = Vendor;
						httpReceiver.BasicConfig.Model = Model.ToString();
						httpReceiver.BasicConfig.ReceiverType = type;

						httpReceiver.SetParser( philipsParser );

						receiver = httpReceiver;
						return WC_Result.Ok();
					}
				// Any value not handled above lands here, including combined flags. The receiver
				// is null, so the caller must check the result.
				default:
					receiver = null;
					return WC_Result.Fail( $"Unsupported type: {type}" );
			}
		}
	}

	/// <summary>
	/// Same wiring as Philips_TC70; only the model code and script file differ.
	/// </summary>
	public class Philips_TRIM3 : WGM_Modality<EW_Model_Philips>
	{
		public Philips_TRIM3() : base( EW_Vendor.Philips, EW_Model_Philips.TRIM3, EW_ReceiverType.RS232 | EW_ReceiverType.TCPServer | EW_ReceiverType.Polling | EW_ReceiverType.Http )
		{
		}

		/// <summary>
		/// Creates a new receiver instance based on the specified type and logger factory. (Override base)
		/// </summary>
		/// <param name="type">The type of receiver to create.</param>
		/// <param name="loggerFactory">The factory used to create a logger for the receiver.</param>
		/// <param name="receiver">The created receiver instance, or <see langword="null"/> if the operation fails.</param>
		/// <returns>A <see cref="WC_Result"/> indicating the success or failure of the operation.</returns>
		public override WC_Result CreateGateway( EW_ReceiverType type, ILoggerFactory loggerFactory, out IWGR_Receiver receiver )
		{
			// 1. Create logger
			var logger = loggerFactory.CreateLogger( $"{Vendor}.{Model}.{type}" );

			// 2. Create parser(Id: Philips_ECGParser)
			var philipsParser = new Philips_ECGParser( loggerFactory.CreateLogger( $"{Vendor}.ECG" ) );

			// 3. Set XSLT script file
			var startupConfig = philipsParser.ConfigContainer.Get<WGC_ScriptParser>();
			if ( startupConfig != null )
			{
				// Must name the TRIM3 script; pointing it at the TC70 script would apply the other
				// model's transform.
				startupConfig.ScriptPath = WIN_Folder.MakeProductPath( @"Script\Philips_TRIM3.xslt" );
				startupConfig.ScriptFilter = "*.xslt";
			}

			switch ( type )
			{
				case EW_ReceiverType.RS232:
					{
						// 4-1. Create receiver instance
						var serialReceiver = new WGR_SerialReceiver( logger );

						// 4-2. Set default config
						serialReceiver.BasicConfig.Vendor = Vendor;
						serialReceiver.BasicConfig.Model = Model.ToString();
						serialReceiver.BasicConfig.ReceiverType = type;

						// 4-3. Set serial default config
						var rs232Config = serialReceiver.ConfigContainer.Get<WGC_RS232>();
						if ( rs232Config != null )
						{
							rs232Config.ComPort = 1;
							rs232Config.BaudRate = 19200;
							rs232Config.DataBits = 8;
							rs232Config.StopBits = StopBits.One;
							rs232Config.Parity = Parity.None;
						}

						// 4-4. Set primary parser
						serialReceiver.SetParser( philipsParser );

						receiver = serialReceiver;
						return WC_Result.Ok();
					}
				case EW_ReceiverType.TCPServer:
					{
						var tcpReceiver = new WGR_TcpServerReceiver( logger );

						tcpReceiver.BasicConfig.Vendor = Vendor;
						tcpReceiver.BasicConfig.Model = Model.ToString();
						tcpReceiver.BasicConfig.ReceiverType = type;

						tcpReceiver.SetParser( philipsParser );

						receiver = tcpReceiver;
						return WC_Result.Ok();
					}
				case EW_ReceiverType.Polling:
					{
						var fileReceiver = new WGR_FileReceiver( logger );

						fileReceiver.BasicConfig.Vendor = Vendor;
						fileReceiver.BasicConfig.Model = Model.ToString();
						fileReceiver.BasicConfig.ReceiverType = type;

						fileReceiver.FilePollingConfig.AvailableFilters.Add( "*.xml" );

						fileReceiver.SetParser( philipsParser );

						receiver = fileReceiver;
						return WC_Result.Ok();
					}
				case EW_ReceiverType.Http:
					{
						var httpReceiver = new Philips_HttpReceiver( logger );

						httpReceiver.BasicConfig.Vendor = Vendor;
						httpReceiver.BasicConfig.Model = Model.ToString();
						httpReceiver.BasicConfig.ReceiverType = type;

						httpReceiver.SetParser( philipsParser );

						receiver = httpReceiver;
						return WC_Result.Ok();
					}
				default:
					receiver = null;
					return WC_Result.Fail( $"Unsupported type: {type}" );
			}
		}
	}
}
