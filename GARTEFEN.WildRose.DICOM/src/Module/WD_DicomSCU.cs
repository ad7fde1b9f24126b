/*
 * Runs DICOM verification (C-ECHO), storage (C-STORE) and worklist query (C-FIND) as a client,
 * blocking the calling thread until each exchange ends. Each public operation builds a request,
 * records responses through OnResponseReceived into a local captured by a lambda, sends it through
 * SendRequestAsync on a new client, then lets VerifyLastResponse turn a missing, cancelled or
 * unsuccessful final response into an exception. The Try variants catch those exceptions and
 * return them in a WC_Result. Both timeout settings are static, so changing them affects every
 * later request from any caller.
 */
using GARTEFEN.WildRose.DICOM.Module;
using GARTEFEN.WildRose.WClass;
using FellowOakDicom;
using FellowOakDicom.Network;
using FellowOakDicom.Network.Client;

namespace GARTEFEN.WildRose.DICOM.Module
{
    public static class WD_DicomSCU
    {
        /// <summary>Request timeout (sec). Exceeded → timeout. Default 5.</summary>
        public static int RequestTimeoutSeconds { get; set; } = 5;
        /// <summary>Response overall timeout (sec), wall-clock. Default 10.</summary>
        public static int ResponseTimeoutSeconds { get; set; } = 10;
        #region - Public method -
        /// <summary>Echo verification request</summary>
        /// <param name="connInfo">Connection information (containing host, port, AE information)</param>
        /// <returns>Returns true on success, false on failure</returns>
        public static bool Echo(WD_ConnectionInfo connInfo) => TryEcho(connInfo).IsSuccess;

        /// <inheritdoc cref="Echo(WD_ConnectionInfo)"/>
        public static WC_Result TryEcho(WD_ConnectionInfo connInfo)
        {
            // Stays null unless the peer answers; VerifyLastResponse reads that as a timeout.
            DicomCEchoResponse? lastResponse = null;

            var request = new DicomCEchoRequest();
            request.OnResponseReceived += (req, rsp) =>
            {
                lastResponse = rsp;
            };

            try
            {
                // Blocks until SendAsync finishes, so lastResponse is checked only after the
                // exchange is over; network and timeout failures arrive here as exceptions and
                // become a failed result.
                SendRequestAsync(connInfo, request).GetAwaiter().GetResult();
                VerifyLastResponse(lastResponse, request);

                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                return WC_Result.Fail(ex);
            }
        }

        /// <summary>Send dicom file</summary>
        /// <param name="connInfo">Connection information (containing host, port, AE information)</param>
        /// <param name="dcm">DICOM file object to send</param>
        public static void Send(WD_ConnectionInfo connInfo, DicomFile dcm, bool omitImplicitVr)
        {
            DicomCStoreResponse? lastResponse = null;

            var request = new DicomCStoreRequest(dcm);
            request.OmitImplicitVrTransferSyntaxInAssociationRequest = omitImplicitVr;
            request.OnResponseReceived += (req, rsp) =>
            {
                lastResponse = rsp;
            };

            // Unlike TryEcho this throws on any failure; TrySend wraps it for callers that want a
            // result instead.
            SendRequestAsync(connInfo, request).GetAwaiter().GetResult();
            VerifyLastResponse(lastResponse, request);
        }

        /// <inheritdoc cref="Send(WD_ConnectionInfo, DicomFile, bool)"/>
        public static WC_Result TrySend(WD_ConnectionInfo connInfo, DicomFile dcm, bool omitImplicitVr)
        {
            try
            {
                Send(connInfo, dcm, omitImplicitVr);
                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                return WC_Result.Fail(ex);
            }
        }

        /// <summary>Find MWL (Modality Worklist) items from PACS (C-FIND)</summary>
        public static List<WD_MWLItem> Find(WD_ConnectionInfo connInfo, WD_MWLItem searchFilter)
        {
            var request = searchFilter.ToDicomRequest();

            List<WD_MWLItem> results = new List<WD_MWLItem>();
            DicomCFindResponse? lastResponse = null;

            // C-FIND sends one Pending response per matching worklist item, each carrying that
            // item's dataset, then a final response with the overall status; only Pending datasets
            // become results, and lastResponse ends as the final one.
            request.OnResponseReceived += (req, response) =>
            {
                lastResponse = response;
                if (response.Status.State == DicomState.Pending)
                {
                    var item = WD_MWLItem.FromDataset(response.Dataset);
                    // FromDataset returns null for a missing or empty dataset, which is skipped.
                    if (item != null) results.Add(item);
                }
            };

            SendRequestAsync(connInfo, request).GetAwaiter().GetResult();
            // A final status other than Success throws here, so items already gathered are
            // discarded with the exception.
            VerifyLastResponse(lastResponse, request);

            return results;
        }

        /// <inheritdoc cref="Find(WD_ConnectionInfo, WD_MWLItem)"/>
        public static WC_Result TryFind(WD_ConnectionInfo connInfo, WD_MWLItem searchFilter, out List<WD_MWLItem> result)
        {
            try
            {
                result = Find(connInfo, searchFilter);
                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                // The out list is an empty list, not null, on failure, so callers can iterate it
                // without a check.
                result = new();
                return WC_Result.Fail(ex);
            }
        }

        #endregion
        #region - Auxiliary method -

        /// <summary>Return the string of the command classification of a request (DicomRequest)</summary>
        public static string GetRequestString(DicomRequest request, bool withType = false)
            => GetCommandString(request.Type, withType);

        /// <summary>Convert the command classification (DicomCommandField) to a human-readable string</summary>
        public static string GetCommandString(DicomCommandField command, bool withType = false)
        {
            // Maps the command to its name and whether it is the request side; for example
            // CFindRequest with withType true gives "C-FIND Request", and an unmapped command
            // gives "Unknown" or, with withType, "Unknown Response" because its flag is false.
            var (cmd, request) = command switch
            {
                DicomCommandField.CStoreRequest => ("C-STORE", true),
                DicomCommandField.CStoreResponse => ("C-STORE", false),
                DicomCommandField.CGetRequest => ("C-GET", true),
                DicomCommandField.CGetResponse => ("C-GET", false),
                DicomCommandField.CFindRequest => ("C-FIND", true),
                DicomCommandField.CFindResponse => ("C-FIND", false),
                DicomCommandField.CMoveRequest => ("C-MOVE", true),
                DicomCommandField.CMoveResponse => ("C-MOVE", false),
                DicomCommandField.CEchoRequest => ("C-ECHO", true),
                DicomCommandField.CEchoResponse => ("C-ECHO", false),
                DicomCommandField.NEventReportRequest => ("N-EVENT-REPORT", true),
                DicomCommandField.NEventReportResponse => ("N-EVENT-REPORT", false),
                DicomCommandField.NGetRequest => ("N-GET", true),
                DicomCommandField.NGetResponse => ("N-GET", false),
                DicomCommandField.NSetRequest => ("N-SET", true),
                DicomCommandField.NSetResponse => ("N-SET", false),
                DicomCommandField.NActionRequest => ("N-ACTION", true),
                DicomCommandField.NActionResponse => ("N-ACTION", false),
                DicomCommandField.NCreateRequest => ("N-CREATE", true),
                DicomCommandField.NCreateResponse => ("N-CREATE", false),
                DicomCommandField.NDeleteRequest => ("N-DELETE", true),
                DicomCommandField.NDeleteResponse => ("N-DELETE", false),
                DicomCommandField.CCancelRequest => ("C-CANCEL", true),
                _ => ("Unknown", false),
            };
            if (!withType) return cmd;
            return request ? cmd + " Request" : cmd + " Response";
        }

        /// <summary>Common method for sending DICOM requests (async → sync wrapping)</summary>
        private static async Task SendRequestAsync(WD_ConnectionInfo connInfo, DicomRequest request)
        {
            var reqType = WD_DicomSCU.GetRequestString(request);
            var localAE = connInfo.LocalAE;
            var remoteAE = connInfo.RemoteAE;
            // A new client is created for every request, so no association is reused between
            // calls; the false argument leaves TLS off.
            var client = DicomClientFactory.Create(
                                connInfo.RemoteHost,
                                connInfo.RemotePort,
                                false,
                                localAE,
                                remoteAE);

            // Fixed timeouts in milliseconds for connecting, association request and release; a
            // linger of 0 releases the association as soon as the queued request is done.
            client.ClientOptions.ConnectionTimeoutInMs = 5000;
            client.ClientOptions.AssociationRequestTimeoutInMs = 5000;
            client.ClientOptions.AssociationReleaseTimeoutInMs = 3000;
            client.ClientOptions.AssociationLingerTimeoutInMs = 0;
            // Per-request timeout read from the static setting at send time, so a change applies
            // to the next request.
            client.ServiceOptions.RequestTimeout = TimeSpan.FromSeconds(RequestTimeoutSeconds);

            await client.AddRequestAsync(request).ConfigureAwait(false);

            // Total wall-clock timeout for response
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(ResponseTimeoutSeconds));

            try
            {
                // ConfigureAwait(false) keeps continuations off the caller's synchronization
                // context, which the blocking GetResult callers need to avoid waiting on their own
                // thread.
                await client.SendAsync(cts.Token, DicomClientCancellationMode.ImmediatelyReleaseAssociation)
                            .ConfigureAwait(false);
            }
            catch (OperationCanceledException) when (cts.IsCancellationRequested)
            {
                // Only a cancellation caused by the wall-clock token becomes TimeoutException; any
                // other cancellation falls through to the general catch.
                throw new TimeoutException($"{reqType} response total wall-clock timeout: {WD_DicomSCU.ResponseTimeoutSeconds} sec");
            }
            catch (Exception ex)
            {
                // Other failures are rethrown as DicomNetworkException keeping the original as the
                // inner exception, with the request type prefixed to the message.
                throw new DicomNetworkException($"{reqType} send failed: {ex.Message}", ex);
            }
        }

        /// <summary>Expression of response verification content</summary>
        private static void VerifyLastResponse(DicomResponse? lastResponse, DicomRequest request)
        {
            var reqType = WD_DicomSCU.GetRequestString(request);

            // No recorded response is reported as a request timeout, citing RequestTimeoutSeconds.
            if (lastResponse is null)
            {
                throw new TimeoutException($"{reqType} request timeout: {WD_DicomSCU.RequestTimeoutSeconds} sec");
            }
            else if (lastResponse.Status == DicomStatus.Cancel)
            {
                throw new OperationCanceledException($"{reqType} was cancelled by the peer.");
            }
            else if (lastResponse.Status != DicomStatus.Success)
            {
                // Any status other than Success, such as a warning, is treated as failure; the
                // message carries the status code and description.
                throw new DicomNetworkException($"{lastResponse.Status.Code} - {lastResponse.Status.Description}");
            }
        }

        #endregion
    }
}
