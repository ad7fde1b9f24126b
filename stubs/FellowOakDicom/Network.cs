// Stand-in for fo-dicom's FellowOakDicom.Network (requests, responses, status) and Network.Client (client factory)
// (fo-dicom is not served here). It does not speak the DICOM protocol itself: each request runs one of dcmtk's
// command-line SCUs (echoscu, storescu, findscu; Debian package "dcmtk", found on PATH) and turns its output into
// responses.
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;

namespace FellowOakDicom.Network
{
    /// <summary>
    /// SendAsync takes the queued requests in order and gives each a new DcmtkCall with its own
    /// temporary folder, which it tries to delete once the request ends. Store and find requests
    /// save their dataset there as a file. Each request runs its tool with the client's AE titles
    /// and timeouts, then raises OnResponseReceived for each status read from the output, so
    /// nothing is reported until the tool has exited. DicomCommandField values serve here only as
    /// each request's Type.
    /// </summary>
    public enum DicomCommandField : ushort
    {
        CStoreRequest = 0x0001, CStoreResponse = 0x8001, CGetRequest = 0x0010, CGetResponse = 0x8010,
        CFindRequest = 0x0020, CFindResponse = 0x8020, CMoveRequest = 0x0021, CMoveResponse = 0x8021,
        CEchoRequest = 0x0030, CEchoResponse = 0x8030, NEventReportRequest = 0x0100, NEventReportResponse = 0x8100,
        NGetRequest = 0x0110, NGetResponse = 0x8110, NSetRequest = 0x0120, NSetResponse = 0x8120,
        NActionRequest = 0x0130, NActionResponse = 0x8130, NCreateRequest = 0x0140, NCreateResponse = 0x8140,
        NDeleteRequest = 0x0150, NDeleteResponse = 0x8150, CCancelRequest = 0x0FFF,
    }

    /// <summary>
    /// Only Medium is defined here; fo-dicom also has Low and High, and the priority given is not
    /// passed to any tool.
    /// </summary>
    public enum DicomPriority : ushort { Medium = 0 }

    /// <summary>Only the worklist query (no query/retrieve level) is supported.</summary>
    public enum DicomQueryRetrieveLevel { NotApplicable }

    public enum DicomState { Success, Cancel, Pending, Warning, Failure }

    public sealed class DicomStatus
    {
        public DicomStatus(ushort code, string description)
        {
            Code = code;
            Description = description;
            State = code switch
            {
                0x0000 => DicomState.Success,
                0xFE00 => DicomState.Cancel,
                0xFF00 or 0xFF01 => DicomState.Pending,
                0x0001 or 0x0107 or 0x0116 or >= 0xB000 and <= 0xBFFF => DicomState.Warning,
                _ => DicomState.Failure,
            };
        }
        public ushort Code { get; }
        public string Description { get; }
        public DicomState State { get; }

        public static readonly DicomStatus Success = new(0x0000, "Success");
        public static readonly DicomStatus Cancel = new(0xFE00, "Cancel");

        public override bool Equals(object? obj) => obj is DicomStatus s && s.Code == Code;
        public override int GetHashCode() => Code;
        public static bool operator ==(DicomStatus? a, DicomStatus? b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(DicomStatus? a, DicomStatus? b) => !(a == b);
        public override string ToString() => $"{Code:X4} {Description}";
    }

    public class DicomNetworkException : Exception
    {
        public DicomNetworkException(string message) : base(message) { }
        public DicomNetworkException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class DicomServiceOptions
    {
        public TimeSpan? RequestTimeout { get; set; }
    }

    public abstract class DicomResponse
    {
        protected DicomResponse(DicomStatus status, DicomDataset? dataset) { Status = status; Dataset = dataset; }
        public DicomStatus Status { get; }
        public DicomDataset? Dataset { get; }
    }

    public class DicomCEchoResponse : DicomResponse { internal DicomCEchoResponse(DicomStatus s) : base(s, null) { } }
    public class DicomCStoreResponse : DicomResponse { internal DicomCStoreResponse(DicomStatus s) : base(s, null) { } }
    public class DicomCFindResponse : DicomResponse { internal DicomCFindResponse(DicomStatus s, DicomDataset? ds) : base(s, ds) { } }

    public abstract class DicomRequest
    {
        protected DicomRequest(DicomCommandField type) { Type = type; }
        public DicomCommandField Type { get; }
        public DicomDataset Dataset { get; protected set; } = new();

        /// <summary>Runs the dcmtk tool for this request and reports each response it gives.</summary>
        internal abstract Task RunAsync(Client.DcmtkCall call, CancellationToken token);

        static readonly Regex _Status = new(@"DIMSE Status\s*:\s*0x([0-9A-Fa-f]{4})(?::\s*(.*))?");

        /// <summary>The statuses of the incoming DIMSE messages, in order, from a tool's debug output.</summary>
        internal static List<DicomStatus> ParseStatuses(string output)
            => _Status.Matches(output).Cast<Match>()
                .Select(m => new DicomStatus(Convert.ToUInt16(m.Groups[1].Value, 16), m.Groups[2].Value.Trim())).ToList();
    }

    public class DicomCEchoRequest : DicomRequest
    {
        public delegate void ResponseDelegate(DicomCEchoRequest request, DicomCEchoResponse response);
        public ResponseDelegate? OnResponseReceived { get; set; }

        public DicomCEchoRequest() : base(DicomCommandField.CEchoRequest) { }

        internal override async Task RunAsync(Client.DcmtkCall call, CancellationToken token)
        {
            string output = await call.RunAsync("echoscu", ["-v"], token).ConfigureAwait(false);
            // echoscu reports "Received Echo Response (Success)" or "(Unknown Status: 0x....)".
            var m = Regex.Match(output, @"Received Echo Response \((.*)\)");
            if (!m.Success) return;
            var code = Regex.Match(m.Groups[1].Value, "0x([0-9A-Fa-f]{1,4})");
            var status = m.Groups[1].Value == "Success" ? DicomStatus.Success
                : new DicomStatus(code.Success ? Convert.ToUInt16(code.Groups[1].Value, 16) : (ushort)0x0110, m.Groups[1].Value);
            OnResponseReceived?.Invoke(this, new DicomCEchoResponse(status));
        }
    }

    public class DicomCStoreRequest : DicomRequest
    {
        public delegate void ResponseDelegate(DicomCStoreRequest request, DicomCStoreResponse response);
        public ResponseDelegate? OnResponseReceived { get; set; }

        public DicomCStoreRequest(DicomFile file) : base(DicomCommandField.CStoreRequest) { File = file; Dataset = file.Dataset; }
        public DicomFile File { get; }

        /// <summary>
        /// dcmtk's storescu has no switch for this: the file is always proposed in its own transfer syntax
        /// (a compressed file in its JPEG syntax, else explicit VR little endian first), together with the
        /// uncompressed ones.
        /// </summary>
        public bool OmitImplicitVrTransferSyntaxInAssociationRequest { get; set; }

        internal override async Task RunAsync(Client.DcmtkCall call, CancellationToken token)
        {
            string path = Path.Combine(call.WorkFolder, "store.dcm");
            File.Save(path);
            string propose = (File.FileMetaInfo.TransferSyntax?.UID.UID) switch
            {
                "1.2.840.10008.1.2.4.50" => "-xy",
                "1.2.840.10008.1.2.4.51" => "-xx",
                "1.2.840.10008.1.2.4.70" => "-xs",
                _ => "-xe",
            };
            string output = await call.RunAsync("storescu", ["-d", "-R", propose], token, path).ConfigureAwait(false);
            foreach (var status in ParseStatuses(output))
                OnResponseReceived?.Invoke(this, new DicomCStoreResponse(status));
        }
    }

    public class DicomCFindRequest : DicomRequest
    {
        public delegate void ResponseDelegate(DicomCFindRequest request, DicomCFindResponse response);
        public ResponseDelegate? OnResponseReceived { get; set; }

        /// <summary>Only the modality worklist model is run (findscu -W), whatever SOP class is given.</summary>
        public DicomCFindRequest(DicomUID affectedSopClassUid, DicomQueryRetrieveLevel level, DicomPriority priority = DicomPriority.Medium)
            : base(DicomCommandField.CFindRequest) { }

        /// <summary>Runs a worklist query (findscu -W); findscu writes each matching dataset to rsp0001.dcm, rsp0002.dcm, ...</summary>
        internal override async Task RunAsync(Client.DcmtkCall call, CancellationToken token)
        {
            string query = Path.Combine(call.WorkFolder, "query.dcm");
            new DicomFile(Dataset).Save(query);
            string output = await call.RunAsync("findscu", ["-d", "-W", "-X", "-od", call.WorkFolder], token, query).ConfigureAwait(false);
            int n = 0;
            foreach (var status in ParseStatuses(output))
            {
                DicomDataset? ds = null;
                string rsp = Path.Combine(call.WorkFolder, $"rsp{++n:D4}.dcm");
                if (status.State == DicomState.Pending && System.IO.File.Exists(rsp)) ds = DicomFile.Open(rsp).Dataset;
                OnResponseReceived?.Invoke(this, new DicomCFindResponse(status, ds));
            }
        }
    }
}

namespace FellowOakDicom.Network.Client
{
    public enum DicomClientCancellationMode { ImmediatelyReleaseAssociation }

    public class DicomClientOptions
    {
        public int ConnectionTimeoutInMs { get; set; } = 5000;
        public int AssociationRequestTimeoutInMs { get; set; } = 5000;
        /// <summary>
        /// The release and linger timeouts are kept but never passed to the tools; CommonArguments
        /// uses only the connection, association request and request timeouts.
        /// </summary>
        public int AssociationReleaseTimeoutInMs { get; set; } = 10000;
        public int AssociationLingerTimeoutInMs { get; set; } = 50;
    }

    public interface IDicomClient
    {
        DicomClientOptions ClientOptions { get; }
        DicomServiceOptions ServiceOptions { get; }
        Task AddRequestAsync(DicomRequest request);
        Task SendAsync(CancellationToken cancellationToken = default,
            DicomClientCancellationMode cancellationMode = DicomClientCancellationMode.ImmediatelyReleaseAssociation);
    }

    public static class DicomClientFactory
    {
        public static IDicomClient Create(string host, int port, bool useTls, string callingAe, string calledAe)
        {
            // fo-dicom can open TLS connections; this stub throws for any such request.
            if (useTls) throw new NotSupportedException("TLS is not supported.");
            return new DcmtkClient(host, port, callingAe, calledAe);
        }
    }

    /// <summary>Runs the queued requests one after another, each as one dcmtk association.</summary>
    sealed class DcmtkClient : IDicomClient
    {
        readonly string _Host, _CallingAe, _CalledAe;
        readonly int _Port;
        readonly List<DicomRequest> _Requests = new();

        public DcmtkClient(string host, int port, string callingAe, string calledAe)
        {
            _Host = host; _Port = port; _CallingAe = callingAe; _CalledAe = calledAe;
        }

        public DicomClientOptions ClientOptions { get; } = new();
        public DicomServiceOptions ServiceOptions { get; } = new();

        public Task AddRequestAsync(DicomRequest request) { _Requests.Add(request); return Task.CompletedTask; }

        /// <summary>
        /// The cancellation mode is ignored: cancelling kills the running tool process, and
        /// requests still queued stay in the list.
        /// </summary>
        public async Task SendAsync(CancellationToken cancellationToken = default,
            DicomClientCancellationMode cancellationMode = DicomClientCancellationMode.ImmediatelyReleaseAssociation)
        {
            while (_Requests.Count > 0)
            {
                var request = _Requests[0];
                _Requests.RemoveAt(0);
                var call = new DcmtkCall(this);
                try { await request.RunAsync(call, cancellationToken).ConfigureAwait(false); }
                finally { try { Directory.Delete(call.WorkFolder, true); } catch (IOException) { } }
            }
        }

        /// <summary>
        /// Timeouts go to dcmtk in whole seconds, rounded up and at least 1: 5000 ms gives 5, 1500
        /// ms gives 2, and 0 ms gives 1.
        /// </summary>
        static int Seconds(double ms) => Math.Max(1, (int)Math.Ceiling(ms / 1000));

        internal List<string> CommonArguments() =>
        [
            "-aet", _CallingAe, "-aec", _CalledAe,
            "-to", Seconds(ClientOptions.ConnectionTimeoutInMs).ToString(),
            "-ta", Seconds(ClientOptions.AssociationRequestTimeoutInMs).ToString(),
            "-td", Seconds(ServiceOptions.RequestTimeout?.TotalMilliseconds ?? 60000).ToString(),
        ];

        internal string Host => _Host;
        internal int Port => _Port;
    }

    /// <summary>One dcmtk process with its own work folder.</summary>
    sealed class DcmtkCall
    {
        readonly DcmtkClient _Client;
        public DcmtkCall(DcmtkClient client)
        {
            _Client = client;
            WorkFolder = Path.Combine(Path.GetTempPath(), "dcmtk-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(WorkFolder);
        }
        public string WorkFolder { get; }

        static string Quote(string a) => "\"" + a.Replace("\"", "\\\"") + "\"";

        /// <summary>
        /// Runs the tool with the association arguments, host, port and files; returns its output. A tool that
        /// fails (e.g. the connection is refused) gives a DicomNetworkException with its error lines; cancellation
        /// kills the process.
        /// </summary>
        public async Task<string> RunAsync(string tool, List<string> options, CancellationToken token, params string[] files)
        {
            token.ThrowIfCancellationRequested();
            var args = options.Concat(_Client.CommonArguments()).Concat([_Client.Host, _Client.Port.ToString()]).Concat(files);
            var psi = new ProcessStartInfo(tool, string.Join(" ", args.Select(Quote)))
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, CreateNoWindow = true,
            };
            var output = new StringBuilder();
            using var process = new Process { StartInfo = psi, EnableRaisingEvents = true };
            var exited = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            process.Exited += (_, _) => exited.TrySetResult(true);
            DataReceivedEventHandler collect = (_, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
            process.OutputDataReceived += collect;
            process.ErrorDataReceived += collect;
            try { process.Start(); }
            catch (System.ComponentModel.Win32Exception ex) { throw new DicomNetworkException($"{tool} (dcmtk) could not be started: {ex.Message}", ex); }
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            using (token.Register(() => { try { process.Kill(); } catch (InvalidOperationException) { } }))
                await exited.Task.ConfigureAwait(false);
            process.WaitForExit();
            token.ThrowIfCancellationRequested();

            string text;
            lock (output) text = output.ToString();
            if (process.ExitCode != 0)
            {
                var errors = text.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("E:") || l.StartsWith("F:")).Select(l => l.Substring(2).Trim());
                throw new DicomNetworkException($"{tool} failed ({process.ExitCode}): {string.Join(" / ", errors)}");
            }
            return text;
        }
    }
}
