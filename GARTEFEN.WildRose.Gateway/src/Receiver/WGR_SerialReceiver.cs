/*
 * Receives a byte stream from a serial port on the receiver's worker loop and turns it into files
 * for parsing. DoPrepare opens the port and sets the writer's folder, DoWork polls the port until
 * a stop is requested, and DoComplete closes it through Dispose. Each chunk read is appended to
 * the file writer and then fed to the protocol. The protocol's matches come back through OnMatched
 * to send a reply, finish the current file, or both. A file is also finished after a configured
 * stretch with no bytes once some were received; _ReceiveLength and _LastReceivedTime carry that
 * state between passes.
 */
using GARTEFEN.WildRose;
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.Gateway.Model;
using GARTEFEN.WildRose.Gateway.Protocol;
using GARTEFEN.WildRose.Gateway.Writer;
using RENROTEC.Share;

using Microsoft.Extensions.Logging;

using System.Text;
using System.IO.Ports;

namespace GARTEFEN.WildRose.Gateway.Receiver
{
    public class WGR_SerialReceiver : WGR_Receiver, IDisposable, IWGR_ProtocolCallback
    {
        /// <summary>
        /// Size of the read buffer; each Read call takes at most this many bytes.
        /// </summary>
        private const int BufferSize = 512;

        ///////////////////////////////////////////////////////////////////////////////////////////
        public WGC_RS232 RS232Config { get; set; } = new WGC_RS232();

        ///////////////////////////////////////////////////////////////////////////////////////////
        private readonly WGR_FileWriter _Writer = new WGR_FileWriter();
        private readonly byte[] _Buffer = new byte[BufferSize];

        private SerialPort? _SerialPort = null;
        protected IWGR_Protocol? _Protocol = null;

        /// <summary>
        /// Bytes received since the inactivity timer last fired, and the time of the latest byte;
        /// both feed the timeout check in DoWork.
        /// </summary>
        private int _ReceiveLength = 0;
        private DateTime? _LastReceivedTime = null;


        ///////////////////////////////////////////////////////////////////////////////////////////
        public WGR_SerialReceiver(ILogger logger) : base(logger)
        {
            // Registers the settings object in the container so a WGC_RS232 entry is present
            // there.
            ConfigContainer.Add(RS232Config);
        }

        ///////////////////////////////////////////////////////////////////////////////////////////
        public void Dispose()
        {
            // Nulling the field after disposal makes ReadData and WriteData skip the port instead
            // of touching a disposed object.
            if (_SerialPort != null)
            {
                if (_SerialPort.IsOpen)
                {
                    _SerialPort.Close();
                }
                _SerialPort.Dispose();
                _SerialPort = null;
            }

            GC.SuppressFinalize(this);
        }

        protected override bool DoPrepare(WGC_ConfigContainer threadParam)
        {
            var config = threadParam.Get<WGC_RS232>(Logger);
            if (config == null)
            {
                return false;
            }

            if (!OpenSerial(config))
            {
                return false;
            }

            _Writer.ReceiveDirectory = DM_Convension.GetReceivingFolder(true);

            Logger?.LogInformation("Serial communication has started: {Summary}", config.Summary);
            return true;
        }

        protected override int DoWork(WGC_ConfigContainer threadParam)
        {
            try
            {
                var config = threadParam.Get<WGC_RS232>(Logger);
                if (config == null)
                {
                    return -1;
                }

                // Each pass drains whatever is waiting; when nothing was read it checks the
                // inactivity timeout and then idles, so the loop does not spin.
                while (!IsRequestBreak)
                {
                    int nRead = ReadData();
                    if (nRead > 0)
                    {
                        ResetAlive();
                        Logger?.LogInformation("Data has been received: {Total} (+{Current})", _ReceiveLength, nRead);
                    }
                    else
                    {
                        // Fires only when the timeout is enabled (above zero) and bytes arrived
                        // since the last reset. Example: with InactivitySeconds 5 and the last
                        // byte at time t, the first empty pass at t plus 5 seconds or later
                        // finishes the file.
                        if (config.InactivitySeconds > 0 && _ReceiveLength > 0 && _LastReceivedTime.HasValue)
                        {
                            // The subtraction yields a nullable TimeSpan; the cast holds because
                            // HasValue was checked above.
                            double inactiveSeconds = ((TimeSpan)(DateTime.UtcNow - _LastReceivedTime)).TotalSeconds;
                            if (inactiveSeconds >= config.InactivitySeconds)
                            {
                                FinalizeData();
                                // Clearing both values keeps the timeout from firing again until
                                // new bytes arrive.
                                _ReceiveLength = 0;
                                _LastReceivedTime = null;
                            }
                        }

                        LoggingAlive();
                        EnterIdle(10);
                    }
                }

                return 0;
            }
            catch (Exception ex)
            {
                Logger?.LogError(ex, "Unhandled exception occurred : {Error}", ex.Message);
                return -1;
            }
        }

        protected override void DoComplete(int exitCode, WGC_ConfigContainer threadParam)
        {
            Dispose();
            Logger?.LogInformation("Serial communication has ended.");
        }

        ///////////////////////////////////////////////////////////////////////////////////////////
        public void SetProtocol(IWGR_Protocol protocol)
        {
            _Protocol = protocol;
            // Registers this receiver as the match callback, so OnMatched runs inside Process on
            // the worker loop, in the middle of ReadData. A null protocol would throw at this
            // call.
            _Protocol.SetMatchCallback(this);
        }

        /// <summary>
        /// Complete finishes the current file, Ack writes the action's reply bytes to the port, and
        /// AckComplete sends the reply before finishing; any other action kind is ignored.
        /// </summary>
        public void OnMatched(WGR_ProtocolAction action, int findPos)
        {
            switch (action.Action)
            {
                case E_ProtocolAction.eProtocolAction_Complete:
                    FinalizeData();
                    break;
                case E_ProtocolAction.eProtocolAction_Ack:
                    WriteData(action.AckPattern.Buffer, action.AckPattern.Length);
                    break;
                case E_ProtocolAction.eProtocolAction_AckComplete:
                    WriteData(action.AckPattern.Buffer, action.AckPattern.Length);
                    FinalizeData();
                    break;
            }
        }

        ///////////////////////////////////////////////////////////////////////////////////////////
        protected bool OpenSerial(WGC_RS232 config)
        {
            string portName = $"COM{config.ComPort}";
            try
            {
                _SerialPort = new SerialPort(portName, config.BaudRate, config.Parity, config.DataBits, config.StopBits);
                // The encoding only affects string reads and writes; this class moves raw bytes.
                _SerialPort.Encoding = Encoding.ASCII;
                _SerialPort.Open();

                return true;
            }
            catch (Exception ex)
            {
                Logger?.LogError("Serial Port({portName}) Error : {error}", portName, ex.Message);
                return false;
            }
        }

        private int ReadData()
        {
            try
            {
                int nRead = 0;
                // Keeps reading while the driver reports buffered bytes, so one call can cover
                // several chunks; a missing port yields 0.
                while (_SerialPort != null && _SerialPort.BytesToRead > 0)
                {
                    int bytesRead = _SerialPort.Read(_Buffer, 0, BufferSize);
                    ProcessData(_Buffer, bytesRead);

                    nRead += bytesRead;
                    _ReceiveLength += bytesRead;
                    _LastReceivedTime = DateTime.UtcNow;
                }

                return nRead;
            }
            catch (Exception ex)
            {
                Logger?.LogError("Read data error : {error}", ex.Message);
                // Errors become 0 bytes, so DoWork treats the pass as idle rather than stopping.
                return 0;
            }
        }

        private void WriteData(byte[] data, int length)
        {
            try
            {
                // Clamping to the array length keeps a larger length from overrunning it, and zero
                // bytes are not sent; failures are only logged so the read loop keeps going.
                int size = Math.Min(data.Length, length);
                if (_SerialPort != null && size > 0)
                {
                    _SerialPort.Write(data, 0, size);
                }
            }
            catch (Exception ex)
            {
                Logger?.LogError("Write data error : {error}", ex.Message);
            }
        }

        protected void ProcessData(byte[] data, int length)
        {
            // The whole chunk is written before matching, so when a match finishes the file, bytes
            // that follow the terminator in the same chunk are already in that file.
            _Writer.Write(data, length);
            _Protocol?.Process(data, length);

            ResetAlive();
        }

        protected bool FinalizeData()
        {
            // On failure the writer is left open and nothing is passed to Parsing.
            var result = _Writer.Finalize(true);
            if (result.IsFailed)
            {
                Logger?.LogError("Failed to finalize the file: {error}", result.ErrorMessage);
                return false;
            }

            // The finished file goes to Parsing as a one-item collection, and the writer is closed
            // only after Parsing returns.
            WGM_FileCollection fileCollection = new WGM_FileCollection();

            WGM_FileItem fileItem = new WGM_FileItem
            {
                OriginalFileName = _Writer.FileName,
                FilePath = _Writer.FilePath
            };

            Logger?.LogInformation("Data reception is complete : {fileName}", _Writer.FileName);
            fileCollection.Add(fileItem);

            Parsing(fileCollection);
            _Writer.Close();
           
            return true;
        }
    }
}
