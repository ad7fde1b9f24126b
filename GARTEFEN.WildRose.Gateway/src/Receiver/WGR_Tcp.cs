/*
 * TCP intake in two roles that share one receive path. WGR_TcpClientReceiver reads one connection:
 * standalone it connects out in DoPrepare, while a connection accepted by WGR_TcpServerReceiver
 * arrives through AcceptClient with the server's parser, a copy of its protocol and its configs.
 * Bytes are appended to the file writer and fed to the protocol, and matches come back through
 * OnMatched. Files are finished by matches, by an inactivity timeout, or when the peer closes. The
 * server polls its listener, starts one client receiver per connection and tracks them in a locked
 * list. Each client removes itself from that list when its loop ends.
 */
using GARTEFEN.WildRose;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.Gateway.Protocol;
using GARTEFEN.WildRose.Gateway.Writer;
using RENROTEC.Share;

using Microsoft.Extensions.Logging;

using System.Net;
using System.Net.Sockets;
using System.Diagnostics.CodeAnalysis;
using GARTEFEN.WildRose.Gateway.Model;

namespace GARTEFEN.WildRose.Gateway.Receiver
{
    public class WGR_TcpClientReceiver : WGR_Receiver, IDisposable, IWGR_ProtocolCallback
    {
        private const int BufferSize = 512;

        ///////////////////////////////////////////////////////////////////////////////////////////
        public WGC_TcpClient TcpClientConfig { get; set; } = new WGC_TcpClient();

        ///////////////////////////////////////////////////////////////////////////////////////////
        private readonly WGR_TcpServerReceiver? _Server;

        private WGR_FileWriter _Writer = new WGR_FileWriter();
        private readonly byte[] _Buffer = new byte[BufferSize];

        private IWGR_Protocol? _Protocol = null;

        private TcpClient? _Client = null;
        private NetworkStream? _Stream = null;

        private int _ReceiveLength = 0;
        private DateTime? _LastReceivedTime = null;


        ///////////////////////////////////////////////////////////////////////////////////////////
        public WGR_TcpClientReceiver(ILogger logger, WGR_TcpServerReceiver? server = null) : base(logger)
        {
            // A non-null server marks this instance as an accepted connection: DoPrepare then
            // skips Connect and DoWork reports back through RemoveClient.
            _Server = server;
            ConfigContainer.Add(TcpClientConfig);
        }

        ///////////////////////////////////////////////////////////////////////////////////////////
        public void Dispose()
        {
            // Also runs from Connect on failure, when the stream or client may not exist yet; each
            // call is null-conditional.
            _Stream?.Dispose();
            _Client?.Close();
            _Writer?.Close();

            GC.SuppressFinalize(this);
        }

        protected override bool DoPrepare(WGC_ConfigContainer threadParam)
        {
            var config = threadParam.Get<WGC_TcpClient>(Logger);
            if (config == null)
            {
                return false;
            }

            // Only a standalone receiver dials out; an accepted one already has its socket from
            // AcceptClient, which therefore has to run before the gateway starts.
            if (_Server == null && !Connect(config))
            {
                return false;
            }

            _Writer.ReceiveDirectory = DM_Convension.GetReceivingFolder(true);

            if (_Server == null)
            {
                Logger?.LogInformation("TCP communication has started: {Summary}", config.Summary);
            }

            return true;
        }

        protected override int DoWork(WGC_ConfigContainer threadParam)
        {
            try
            {
                var config = threadParam.Get<WGC_TcpClient>(Logger);
                if (config == null)
                {
                    return -1;
                }

                // Reached when Connect was skipped and AcceptClient never supplied a socket.
                if (_Client == null || _Stream == null)
                {
                    Logger?.LogError("Client or Stream is not initialized.");
                    return -1;
                }

                while (!IsRequestBreak)
                {
                    // Checked every pass so a peer's orderly close ends the loop even while no
                    // data flows; data received before the close is handed on first.
                    if (!IsSocketConnected(_Client))
                    {
                        Logger?.LogInformation("[{Client}] closed by remote host.", this.BasicConfig.Name);
                        if (_ReceiveLength > 0) FinalizeData();
                        break;
                    }

                    var result = ReadData(out int nRead);
                    // A failed read ends the loop; since that is a break, not an exception, DoWork
                    // still returns 0.
                    if (result.IsFailed)
                    {
                        Logger?.LogError(result.Error, "{Error}", result.ErrorMessage);
                        break;
                    }

                    if (nRead > 0)
                    {
                        Logger?.LogInformation("Data has been received: {Total} (+{Current})", _ReceiveLength, nRead);
                    }
                    else
                    {
                        // Same inactivity rule as the serial receiver: enabled only above zero and
                        // only after bytes arrived, with both counters reset so it fires once per
                        // idle stretch.
                        if (config.InactivitySeconds > 0 && _ReceiveLength > 0 && _LastReceivedTime.HasValue)
                        {
                            double inactiveSeconds = ((TimeSpan)(DateTime.UtcNow - _LastReceivedTime)).TotalSeconds;
                            if (inactiveSeconds >= config.InactivitySeconds)
                            {
                                FinalizeData();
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
            }
            finally
            {
                // Runs on every exit, including the normal return, so the server's list drops this
                // connection; for a standalone receiver _Server is null and nothing happens.
                _Server?.RemoveClient(this);
            }
            return -1;
        }

        protected override void DoComplete(int exitCode, WGC_ConfigContainer threadParam)
        {
            Dispose();
        }

        ///////////////////////////////////////////////////////////////////////////////////////////
        public void SetProtocol(IWGR_Protocol protocol)
        {
            _Protocol = protocol;
            // The protocol can be null here, since the server passes the result of
            // _Protocol?.Clone(); the null-conditional call tolerates that and then no matching is
            // done.
            _Protocol?.SetMatchCallback(this);
        }

        /// <summary>
        /// Runs inside ReadData via Process, so an ack is written to the same stream during the
        /// read loop.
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
        public void AcceptClient(TcpClient tcpClient, IWG_Parser parser, IWGR_Protocol protocol, int inactivitySeconds, WGC_ConfigContainer configs)
        {
            _Client = tcpClient;
            _Stream = tcpClient.GetStream();

            this.SetParser(parser);
            this.SetProtocol(protocol);

            // ServerIP takes the peer's address and ServerPort the local port the connection
            // arrived on; the peer address also names this receiver in its log lines.
            TcpClientConfig.ServerIP = GetPeerIP();
            TcpClientConfig.ServerPort = GetLocalPort();
            TcpClientConfig.InactivitySeconds = inactivitySeconds;
            BasicConfig.Name = GetPeerIP();

            // The server's configs are copied in first, and this connection's TcpClientConfig is
            // added afterwards.
            ConfigContainer.Copy(configs);
            ConfigContainer.Add(TcpClientConfig);
        }

        public string GetPeerIP()
        {
            // Empty string when there is no client or the endpoint is not an IP endpoint; the port
            // getters return 0 in the same cases.
            return (_Client?.Client.RemoteEndPoint as IPEndPoint)?.Address.ToString() ?? String.Empty;
        }

        public int GetLocalPort()
        {
            return (_Client?.Client.LocalEndPoint as IPEndPoint)?.Port ?? 0;
        }

        public int GetRemotePort()
        {
            return (_Client?.Client.RemoteEndPoint as IPEndPoint)?.Port ?? 0;
        }

        public bool Connect(WGC_TcpClient config)
        {
            try
            {
                // This TcpClient constructor resolves the host and connects synchronously,
                // throwing on failure.
                _Client = new TcpClient(config.ServerIP, config.ServerPort);
                _Stream = _Client.GetStream();

                return true;
            }
            catch (Exception ex)
            {
                // Releases any partly created stream or client before reporting the failure.
                Dispose();
                Logger?.LogError("Failed to connect the server({Summary}) Error : {error}", config.Summary, ex.Message);
            }
            return false;
        }

        /// <summary>
        /// A readable socket with no bytes available means the peer closed: Poll with a zero
        /// timeout reports readable both when data waits and when the connection is closed, and
        /// Available tells the two apart. A missing socket counts as disconnected.
        /// </summary>
        public static bool IsSocketConnected(TcpClient? client)
        {
            if (client?.Client == null) return false;

            bool poll = client.Client.Poll(0, SelectMode.SelectRead);
            bool noData = client.Client.Available == 0;

            if (poll && noData)
            {
                return false;
            }

            return true;
        }

        private WC_Result ReadData(out int bytesRead)
        {
            bytesRead = 0;

            try
            {
                if (_Stream == null)
                {
                    return WC_Result.Fail("Stream is not initialized.");
                }

                int nRead = 0;
                // Drains everything the stream holds now, in reads of up to 512 bytes, without
                // blocking when nothing is waiting.
                while (_Stream.DataAvailable)
                {
                    int bytes = _Stream.Read(_Buffer, 0, BufferSize);
                    // A zero-byte read means the remote side shut down; chunks processed earlier
                    // in this call stay counted in _ReceiveLength though bytesRead stays 0.
                    if (bytes == 0)
                    {
                        return WC_Result.Fail("Connection closed by remote host.");
                    }

                    ProcessData(_Buffer, bytes);

                    nRead += bytes;
                    _ReceiveLength += bytes;
                    _LastReceivedTime = DateTime.UtcNow;
                }

                bytesRead = nRead;
                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                // Exceptions become a failed result, which makes DoWork leave its loop.
                return WC_Result.Fail("Read data error: " + ex.Message);
            }
        }

        private void WriteData(byte[] data, int length)
        {
            try
            {
                int size = Math.Min(data.Length, length);
                if (_Stream != null && size > 0)
                {
                    _Stream.Write(data, 0, size);
                }
            }
            catch (Exception ex)
            {
                Logger?.LogError("Write data error : {error}", ex.Message);
            }
        }

        protected void ProcessData(byte[] data, int length)
        {
            // The chunk reaches the file before the protocol sees it, so a match that finishes the
            // file includes the whole chunk.
            _Writer.Write(data, length);
            _Protocol?.Process(data, length);

            ResetAlive();
        }

        protected bool FinalizeData()
        {
            var result = _Writer.Finalize(true);
            if (result.IsFailed)
            {
                Logger?.LogError("Failed to finalize the file: {error}", result.ErrorMessage);
                return false;
            }

            WGM_FileCollection fileCollection = new WGM_FileCollection();

            WGM_FileItem fileItem = new WGM_FileItem
            {
                OriginalFileName = _Writer.FileName,
                FilePath = _Writer.FilePath
            };
           
            Logger?.LogInformation("Data reception is complete : {fileName}", _Writer.FileName);
            fileCollection.Add(fileItem);

            // Parsing gets a one-item collection; the writer is closed only after it returns, and
            // a failed Finalize above skips both.
            Parsing(fileCollection);
            _Writer.Close();

            return true;
        }
    }

    ///////////////////////////////////////////////////////////////////////////////////////////////
    public class WGR_TcpServerReceiver : WGR_Receiver, IDisposable
    {
        ///////////////////////////////////////////////////////////////////////////////////////////
        public WGC_TcpServer TcpServerConfig { get; set; } = new WGC_TcpServer();

        ///////////////////////////////////////////////////////////////////////////////////////////
        private TcpListener? _Listener = null;
        /// <summary>
        /// Template protocol: in this class it is never matched against directly, only cloned for
        /// each accepted connection.
        /// </summary>
        private IWGR_Protocol? _Protocol = null;

        /// <summary>
        /// Guards _Clients, which the listener loop adds to while each client removes itself from
        /// its own DoWork through RemoveClient.
        /// </summary>
        private readonly Object _ClientLock = new object();
        private readonly List<WGR_TcpClientReceiver> _Clients = new List<WGR_TcpClientReceiver>();

        ///////////////////////////////////////////////////////////////////////////////////////////
        public WGR_TcpServerReceiver(ILogger logger) : base(logger)
        {
            ConfigContainer.Add(TcpServerConfig);
        }


        ///////////////////////////////////////////////////////////////////////////////////////////
        public void Dispose()
        {
            try
            {
                List<WGR_TcpClientReceiver> clients;
                lock (_ClientLock)
                {
                    // Snapshots and clears the list under the lock, then stops the clients outside
                    // it, so the lock is not held while each one stops; a client that later calls
                    // RemoveClient finds nothing to remove.
                    clients = _Clients.ToList();
                    _Clients.Clear();
                }

                foreach (var client in clients)
                {
                    client.StopGateway();
                }

            }
            catch (Exception ex)
            {
                Logger?.LogError(ex, "Error disposing clients: {Error}", ex.Message);
            }

            // Stopped after the clients; an error while stopping them is logged and does not skip
            // this.
            _Listener?.Stop();
            GC.SuppressFinalize(this);
        }

        protected override bool DoPrepare(WGC_ConfigContainer threadParam)
        {
            // Reads from this receiver's own ConfigContainer, while DoWork reads threadParam.
            var config = ConfigContainer.Get<WGC_TcpServer>(Logger);
            if (config == null)
            {
                return false;
            }

            try
            {
                // Binds every local interface on the configured port.
                _Listener = new TcpListener(IPAddress.Any, config.ListenPort);
                _Listener.Start();
            }
            catch (Exception ex)
            {
                Logger?.LogError(ex, "Failed to start TCP listener on port {Port}: {Error}", config.ListenPort, ex.Message);
                return false;
            }
 
            Logger?.LogInformation("TCP listening started: {Summary}", config.Summary);

            return true;
        }


        protected override int DoWork(WGC_ConfigContainer threadParam)
        {
            try
            {
                var config = threadParam.Get<WGC_TcpServer>(Logger);
                if (config == null)
                {
                    return -1;
                }

                if (_Listener == null)
                {
                    Logger?.LogError("Listener is not initialized.");
                    return -1;
                }
               
                while (!IsRequestBreak)
                {
                    var sockets = new List<Socket> { _Listener.Server };
                    // The timeout is in microseconds, so this waits at most 50 ms. Select removes
                    // sockets that are not ready from the list, so a nonempty list means a
                    // connection is pending for the accept below. The short wait keeps
                    // IsRequestBreak checked often.
                    Socket.Select(sockets, null, null, 50 * 1000);
                    if (sockets.Count > 0)
                    {
                        TcpClient? tcpClient = null;
                        try
                        {
                            tcpClient = _Listener.AcceptTcpClient();

                            // Passing this server makes the new receiver skip Connect and
                            // unregister itself when its loop ends.
                            var newReceiver = new WGR_TcpClientReceiver(Logger, this);
                            // Passing threadParam lets every accepted connection inherit the server's
                            // configs. Each connection matches with its own copy of the protocol.
                            newReceiver.AcceptClient(tcpClient, _Parser, _Protocol?.Clone(), config.InactivitySeconds, threadParam);
                            // AcceptClient has to run first, because the receiver's DoWork needs
                            // the socket and stream it sets.
                            newReceiver.StartGateway(this.ExternalToken);

                            lock (_ClientLock)
                            {
                                _Clients.Add(newReceiver);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Only this connection is dropped; the server goes on listening.
                            tcpClient?.Close();
                            Logger?.LogError(ex, "Failed to accept a connection: {Error}", ex.Message);
                        }
                    }
                }

                return 0;
            }
            catch (Exception ex)
            {
                // Only failures outside the per-connection try reach here, ending the listener
                // loop with -1.
                Logger?.LogError(ex, "Unhandled exception occurred : {Error}", ex.Message);
                return -1;
            }
        }

        protected override void DoComplete(int exitCode, WGC_ConfigContainer threadParam)
        {
            Dispose();
            Logger?.LogInformation("TCP listening has ended.");
        }

        ///////////////////////////////////////////////////////////////////////////////////////////
        public void SetProtocol(IWGR_Protocol protocol)
        {
            // Only stored here. Each accepted client gets its own copy and registers its callback
            // on that in AcceptClient.
            _Protocol = protocol;
        }


        ///////////////////////////////////////////////////////////////////////////////////////////
        public void RemoveClient(WGR_TcpClientReceiver client)
        {
            try
            {
                lock (_ClientLock)
                {
                    // List.Remove just returns false for a client that is not listed, such as one
                    // already cleared by Dispose.
                    _Clients.Remove(client);
                }
            }
            catch (Exception ex)
            {
                Logger?.LogError(ex, "Error removing client: {Error}", ex.Message);
            }
        }
    }

}
