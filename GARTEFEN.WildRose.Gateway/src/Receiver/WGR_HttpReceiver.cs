/*
 * Runs an HTTP listener on the receiver thread and turns each accepted POST into a file that is
 * handed to the parser. DoPrepare creates and starts the listener from the WGC_Http settings,
 * DoWork loops on GetHttpContext until a break is requested, and DoComplete disposes the listener.
 * GetHttpContext makes the blocking accept cancellable by stopping the listener when the token
 * fires, and restarts the listener if it stopped for any other reason. Each accepted request runs
 * on its own task through ProcessHttpContext, which calls the three virtual hooks in order:
 * verify, process body, create response. Any failure inside a request is logged and answered with
 * a plain-text error body.
 */
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.Gateway.Model;
using GARTEFEN.WildRose.Gateway.Writer;
using GARTEFEN.WildRose.WClass;
using RENROTEC.Share;
using Microsoft.Extensions.Logging;
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace GARTEFEN.WildRose.Gateway.Receiver
{
    public class WGR_HttpReceiver : WGR_Receiver, IDisposable
    {
        public WGC_Http HttpConfig { get; set; } = new WGC_Http();

        /// <summary>
        /// Created by StartListen, stopped and restarted by GetHttpContext, and closed and set to
        /// null by Dispose.
        /// </summary>
        private HttpListener _HttpListener;

        public WGR_HttpReceiver(ILogger logger) : base(logger)
        {
            // Registering the settings object means the base class's XML save/load and EnsureAll
            // cover the HTTP settings, and DoPrepare/DoWork later fetch it back with
            // Get<WGC_Http>.
            this.ConfigContainer.Add(this.HttpConfig);
        }

        public void Dispose()
        {
            if (_HttpListener != null)
            {
                if (_HttpListener.IsListening)
                {
                    _HttpListener.Stop();
                }
                _HttpListener.Close();
                // Setting it to null makes a second Dispose call a no-op.
                _HttpListener = null;
            }
            GC.SuppressFinalize(this);
        }

        protected override bool DoPrepare(WGC_ConfigContainer threadParam)
        {
            var config = threadParam.Get<WGC_Http>(Logger);
            if (config == null )
            {
                return false;
            }
            // A missing config or a listener that fails to start makes DoPrepare return false.
            if (!StartListen(config))
            {
                return false;
            }
            Logger?.LogInformation("Http listening has started: {Summary}", config.Summary);
            return true;
        }
        protected override int DoWork(WGC_ConfigContainer threadParam)
        {
            try
            {
                var config = threadParam.Get<WGC_Http>(Logger);
                if (config == null)
                {
                    return -1;
                }
                while(!this.IsRequestBreak)
                {
                    // Blocks until a request arrives or the cancel token stops the listener.
                    var result = GetHttpContext(_HttpListener, out var ctx, this.CancelToken);
                    if (result.IsFailed)
                    {
                        Logger?.LogError(result.Error, "GetHttpContext failed: {Error}", result.ErrorMessage);
                    }
                    else if (ctx == null)
                    {
                        // A null context with a successful result means the wait ended by
                        // cancellation, so only the alive log is written.
                        this.LoggingAlive();
                    }
                    else
                    {
                        ResetAlive();
                        // The task is not awaited, so the loop goes straight back to accepting
                        // while requests are handled concurrently; ProcessHttpContext catches its
                        // own exceptions.
                        _ = Task.Run(() =>
                        {
                            return this.ProcessHttpContext(config, ctx, this.CancelToken);
                        }, this.CancelToken);
                    }
                }
                // 0 means the loop ended on a break request; -1 means a missing config or an
                // unhandled exception.
                return 0;
            }
            catch(Exception ex)
            {
                Logger?.LogError(ex, "Unhandled exception occurred : {Error}", ex.Message);
            }
            return -1;
        }
        protected override void DoComplete(int exitCode, WGC_ConfigContainer threadParam)
        {
            this.Dispose();

            Logger?.LogInformation("Http listening has ended.");
        }

        private bool StartListen(WGC_Http config)
        {
            try
            {
                // ApiEntry is what ProcessHttpContext compares the request path against, so an
                // empty entry would reject every request.
                if (string.IsNullOrEmpty(config.ApiEntry))
                {
                    Logger?.LogError("StartListen failed: {Api} (Entry is empty)", config.Summary);
                    return false;
                }
                _HttpListener = new HttpListener();
                _HttpListener.Prefixes.Clear();
                // BindUrl is used as the only prefix; HttpListener throws on an invalid prefix,
                // and that exception is logged and turned into false below.
                _HttpListener.Prefixes.Add(config.BindUrl);
                _HttpListener.Start();
                return true;
            }
            catch( Exception ex)
            {
                Logger?.LogError(ex, "StartListen failed: {Error}", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// GetContext를 CancelToken으로 취소 가능하게 감싸기
        /// </summary>
        /// <param name="listener"></param>
        /// <param name="context"></param>
        /// <param name="token"></param>
        /// <returns>Listener가 중단되지 않은 경우, 항상 성공이 반환됩니다.</returns>
        private static WC_Result GetHttpContext(HttpListener listener, out HttpListenerContext context, CancellationToken token)
        {
            // The out value is set before any return, so callers always see null unless a request
            // was accepted.
            context = null;
            if (listener == null || !listener.IsListening)
            {
                return WC_Result.Fail("Listener is not active.");
            }
            var tokenRegister = default(CancellationTokenRegistration);
            var cancel = false;
            try
            {
                // Stopping the listener makes the blocked GetContext throw, and the flag lets the
                // catch block treat that throw as cancellation.
                tokenRegister = token.Register(() =>
                {
                    try
                    {
                        listener.Stop();
                        cancel = true;
                    }
                    catch { }
                });
                context = listener.GetContext();
                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                if (cancel)
                {
                    // A cancellation returns success with a null context, which DoWork treats as
                    // an idle pass.
                    return WC_Result.Ok();
                }
                return WC_Result.Fail(ex);
            }
            finally
            {
                // Disposing the registration stops the callback from stopping the listener after
                // this call has returned.
                tokenRegister.Dispose();
                /// 취소가 아니고, Start 되지 않은 경우, Start 시킨다.
                if( !listener.IsListening && !token.IsCancellationRequested)
                {
                    try
                    {
                        listener.Start();
                    } catch { }
                }

            }
        }

        protected async Task ProcessHttpContext(WGC_Http config, HttpListenerContext ctx, CancellationToken token)
        {
            try
            {
                var api = ctx.Request.Url?.AbsolutePath ?? "";
                // Removes the first ApiPath.Length characters; for example, ApiPath "/api/" and
                // path "/api/upload" give "upload". A path shorter than ApiPath makes Substring
                // throw, which ends in the catch block.
                var api2 = api.Substring(config.ApiPath.Length, api.Length - config.ApiPath.Length);
                // Only POST to the configured entry is accepted, with both compared
                // case-insensitively; anything else gets 404 with no body.
                if ( !string.Equals(ctx.Request.HttpMethod, "POST", StringComparison.OrdinalIgnoreCase) ||
                    !string.Equals(api2, config.ApiEntry, StringComparison.OrdinalIgnoreCase))
                {
                    Logger?.LogError("Unknown request: {Method} {Url}", ctx.Request.HttpMethod, ctx.Request.Url?.ToString());
                    ctx.Response.StatusCode = 404;
                    ctx.Response.Close();
                    return;
                }
                Logger?.LogInformation("Received request: {Method} {Url}", ctx.Request.HttpMethod, ctx.Request.Url?.ToString());

                // Set before the hooks, so a hook that sets a different status keeps it, because
                // the catch block only replaces 200.
                ctx.Response.StatusCode = 200;

                // The default implementation accepts every request.
                var result = this.OnVerifyContext(config, ctx, token);
                if (result.IsFailed)
                {
                    throw new Exception("Invalid request", result.Error);
                }

                byte[] body;
                using (var ms = new MemoryStream())
                {
                    // The whole body is buffered in memory before processing.
                    await ctx.Request.InputStream.CopyToAsync(ms, token).ConfigureAwait(false);
                    body = ms.ToArray();
                }
                if ( body.Length == 0)
                {
                    throw new Exception("Empty body received", result.Error);
                }

                // The default implementation saves the body to a file and queues it for parsing.
                result = this.OnProcessContentBody(body, token);
                if (result.IsFailed)
                {
                    throw new Exception("Invalid body", result.Error);
                }

                // The default implementation returns no bytes, so the reply is an empty 200.
                result = this.OnCreateResponse(out var response, out var contentType, token);
                if (result.IsFailed)
                {
                    throw new Exception("Failed to create response", result.Error);
                }

                ctx.Response.StatusCode = 200;
                // A null content type leaves the response's current content type in place.
                ctx.Response.ContentType = contentType ?? ctx.Response.ContentType;
                // The length is reset to zero first, so an empty or null response sends no body.
                ctx.Response.ContentLength64 = 0;
                if (response != null && response.Length > 0)
                {
                    ctx.Response.ContentLength64 = response.Length;
                    await ctx.Response.OutputStream.WriteAsync(response, token).ConfigureAwait(false);
                }
                ctx.Response.Close();

                Logger?.LogInformation("Request processed successfully.");
            } catch (Exception ex)
            {
                Logger?.LogError(ex, "ProcessHttpContext failed: {error}", ex.Message);

                try
                {
                    // 200으로 이미 세팅된 상태면, 500으로 변경
                    if (ctx.Response.StatusCode == 200)
                    {
                        ctx.Response.StatusCode = 500;
                    }

                    // 본문에 간단한 텍스트로 실패 사유 전달
                    var msg = ex.Message;
                    // The exception message, UTF-8 encoded, becomes the response body.
                    var bytes = Encoding.UTF8.GetBytes(msg);

                    ctx.Response.ContentType = "text/plain";
                    ctx.Response.ContentLength64 = bytes.Length;
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);

                    ctx.Response.Close();
                } 
                catch {
                    /// Ignore exceptions from failed response handling, as we are already in a failure state.
                    return;
                }
            }
        }


        /// <summary>
        /// HttpListener가 수신한 요청을 검증하는 용도의 API
        /// </summary>
        /// <param name="config"></param>
        /// <param name="ctx"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        protected virtual WC_Result OnVerifyContext(WGC_Http config, HttpListenerContext ctx, CancellationToken token)
        {
            return WC_Result.Ok();
        }

        /// <summary>
        /// HttpListener가 수신한 바이너리를 처리하는 API
        /// </summary>
        /// <param name="body"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        protected virtual WC_Result OnProcessContentBody(byte[] body, CancellationToken token)
        {
            // Empty input fails without touching the disk.
            if (body.Length == 0)
            {
                return WC_Result.Fail("Empty body.");
            }

            try
            {
                /// 수신한 데이터를 파일로 저장하는 역할
                var stream = new WGR_FileWriter();
                stream.ReceiveDirectory = DM_Convension.GetReceivingFolder(true);
                stream.Write(body, body.Length);
                // The Finalize result becomes this method's result, so a failed save makes
                // ProcessHttpContext answer with "Invalid body".
                var write = stream.Finalize(false);
                if (write.IsSuccess)
                {
                    // The saved file is wrapped in a one-item collection, and Parsing passes it to
                    // the parser's AddSource.
                    var files = new WGM_FileCollection();
                    var c1 = new WGM_FileItem()
                    {
                        OriginalFileName = stream.FileName,
                        FilePath = stream.FilePath,
                    };
                    Logger?.LogInformation("Data reception is complete : {fileName}", stream.FileName);
                    files.Add(c1);
                    this.Parsing(files);
                }
                else
                {
                    /// 파일로 저장하지 못함 
                    Logger?.LogError("Failed to save body to file: {Error}", write.ErrorMessage);
                }
                stream.Close();
                return write;
            }
            catch (Exception ex)
            {
                return WC_Result.Fail(ex);
            }
        }

        /// <summary>
        /// 수신 응답인 response를 구성하는 용도의 API
        /// </summary>
        /// <param name="response"></param>
        /// <param name="contentType"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        protected virtual WC_Result OnCreateResponse(out byte[] response, out string contentType, CancellationToken token)
        {
            // Returning null bytes and a null content type yields an empty 200 with the existing
            // content type.
            response = null;
            contentType = null;
            return WC_Result.Ok();
        }
    }
}
