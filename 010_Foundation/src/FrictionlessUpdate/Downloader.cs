/*
 * Streams a file over HTTP to disk while reporting progress, outcome and telemetry. Each call to
 * DownloadFileAsync cancels any earlier run, marks the shared DownloadStateManager as downloading,
 * then copies the response in 8 KB chunks, updating the percentage and sending
 * DownloadProgressMessage when the length is known. On success it sets Completed, reports
 * telemetry and sends DownloadCompletedMessage; on failure it deletes the partial file, records a
 * failure reason and sends FailedDownloadMessage, except that a real cancel only sets Cancelled.
 * CancelDownload signals the current token and marks the state cancelled straight away.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Foundation.Contracts;
using Foundation.Contracts.FrictionlessUpdate;
using Foundation.Contracts.TelemetryV3.Amplitude;
using Foundation.FrictionlessUpdate.Messages;

namespace Foundation.FrictionlessUpdate
{
    public class Downloader : IDownloader
    {
        private readonly IMessageBusWeakReferences _messageBus;
        /// <summary>
        /// Held as the concrete type because its setters are internal; the constructor casts, so
        /// any other IDownloadStateManager implementation throws InvalidCastException.
        /// </summary>
        private readonly DownloadStateManager _stateManager;
        private readonly IDownloadFunnelAmplitudeTelemetryService _downloadFunnelAmplitudeTelemetryService;
        /// <summary>
        /// Token source of the run in progress, or null when none; replaced on each call and
        /// cleared by the run that owns it.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        public Downloader(IMessageBusWeakReferences messageBus, IDownloadStateManager stateManager, IDownloadFunnelAmplitudeTelemetryService downloadFunnelAmplitudeTelemetryService)
        {
            _messageBus = messageBus;
            _stateManager = (DownloadStateManager)stateManager;
            _downloadFunnelAmplitudeTelemetryService = downloadFunnelAmplitudeTelemetryService;
        }

        public async Task DownloadFileAsync(string url, string savePath)
        {
            // Starting a new download cancels and disposes the previous run's source first, so an
            // earlier run stops at its next cancellation check.
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource?.Dispose();
            // The local copy lets the finally block tell whether a later call has already replaced
            // the field.
            var cancellationTokenSource = _cancellationTokenSource = new CancellationTokenSource();
            var cancellationToken = _cancellationTokenSource.Token;

            // Declared outside the try so every catch can record how far the download got.
            int progressPercentage = 0;
            _stateManager.SetDownloading(savePath);
            _downloadFunnelAmplitudeTelemetryService.ReportDownloadStarted();

            try
            {
                // Uses the system proxy with the current user's default network credentials.
                var handler = new HttpClientHandler()
                {
                    Proxy = System.Net.WebRequest.GetSystemWebProxy(),
                    UseProxy = true
                };
                handler.Proxy.Credentials = System.Net.CredentialCache.DefaultNetworkCredentials;

                using (var client = new HttpClient(handler))
                {
                    // ResponseHeadersRead returns once the headers arrive, so the body is streamed
                    // rather than buffered in memory.
                    using (var response = await client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead, cancellationToken))
                    {
                        response.EnsureSuccessStatusCode();

                        // Without a Content-Length header totalBytes is -1; a zero length also
                        // disables progress, which keeps the percentage calculation from dividing
                        // by zero.
                        var totalBytes = response.Content.Headers.ContentLength ?? -1;
                        var canReportProgress = totalBytes > 0;
                        long totalBytesRead = 0;
                        long downloadTimeMs = 0;

                        // FileMode.Create overwrites any existing file at savePath, and
                        // FileShare.None locks it while writing.
                        using (var fileStream = new FileStream(savePath, FileMode.Create, FileAccess.Write, FileShare.None))
                        {
                            using (var httpStream = await response.Content.ReadAsStreamAsync())
                            {
                                byte[] buffer = new byte[8192];
                                totalBytesRead = 0;

                                var downloadStopwatch = System.Diagnostics.Stopwatch.StartNew();

                                while (true)
                                {
                                    // Checked before every chunk so a cancel stops the loop
                                    // between reads.
                                    cancellationToken.ThrowIfCancellationRequested();
                                    
                                    var readTask = httpStream.ReadAsync(buffer, 0, buffer.Length, cancellationToken);
                                    // Each read races a 5-second delay, so a read that stalls for
                                    // 5 seconds ends the download.
                                    var timeoutTask = Task.Delay(TimeSpan.FromSeconds(5), cancellationToken);
                                    var completedTask = await Task.WhenAny(readTask, timeoutTask);
                                    
                                    // If the delay won because the token was cancelled, the next
                                    // line throws OperationCanceledException; otherwise the
                                    // IOException message contains "timed out", which
                                    // IsNetworkError matches, so it is recorded as NoInternet.
                                    if (completedTask == timeoutTask)
                                    {
                                        cancellationToken.ThrowIfCancellationRequested();
                                        throw new IOException("Read operation timed out - connection may have been lost");
                                    }

                                    // readTask has already finished here, so this await only
                                    // unwraps its byte count; 0 means end of stream.
                                    int bytesRead = await readTask;
                                    if (bytesRead == 0) break;

                                    await fileStream.WriteAsync(buffer, 0, bytesRead, cancellationToken);
                                    totalBytesRead += bytesRead;

                                    if (canReportProgress)
                                    {
                                        // Multiplies before dividing in long arithmetic: 4,096 of
                                        // 10,000 bytes gives 409,600 / 10,000 = 40 percent,
                                        // truncated.
                                        progressPercentage = (int)((totalBytesRead * 100) / totalBytes);
                                        _stateManager.UpdateProgress(progressPercentage);
                                        _messageBus.Send(new DownloadProgressMessage { ProgressPercentage = progressPercentage });
                                    }
                                }

                                downloadStopwatch.Stop();
                                downloadTimeMs = downloadStopwatch.ElapsedMilliseconds;
                            }
                        }

                        // Reached only after the file stream is disposed, so the file is flushed
                        // and closed before subscribers hear of completion.
                        _stateManager.SetCompleted();
                        _downloadFunnelAmplitudeTelemetryService.ReportDownloadCompleted(totalBytesRead, downloadTimeMs);
                        _messageBus.Send(new DownloadCompletedMessage());
                    }
                }
            }
            catch (HttpRequestException ex)
            {
                // HTTP failures, including a non-success status thrown by EnsureSuccessStatusCode,
                // are classified by DetermineFailureReason.
                DeletePartialFile(savePath);
                var failureReason = DetermineFailureReason(ex);
                _stateManager.SetFailed(failureReason, progressPercentage, savePath);
                _messageBus.Send(new FailedDownloadMessage());
            }
            catch (IOException ex) when (ex.InnerException is System.Net.Sockets.SocketException || IsNetworkError(ex))
            {
                // Socket-level read failures and the 5-second read timeout land here as
                // NoInternet.
                DeletePartialFile(savePath);
                _stateManager.SetFailed(DownloadFailureReason.NoInternet, progressPercentage, savePath);
                _messageBus.Send(new FailedDownloadMessage());
            }
            catch (System.Net.Sockets.SocketException)
            {
                // Covers a SocketException thrown directly rather than wrapped.
                DeletePartialFile(savePath);
                _stateManager.SetFailed(DownloadFailureReason.NoInternet, progressPercentage, savePath);
                _messageBus.Send(new FailedDownloadMessage());
            }
            catch (TaskCanceledException ex) when (ex.InnerException is TimeoutException || !cancellationToken.IsCancellationRequested)
            {
                // A TaskCanceledException whose token was not cancelled comes from HttpClient's
                // own timeout, so it counts as a network error, not a user cancel.
                DeletePartialFile(savePath);
                _stateManager.SetFailed(DownloadFailureReason.NetworkError, progressPercentage, savePath);
                _messageBus.Send(new FailedDownloadMessage());
            }
            catch (OperationCanceledException)
            {
                // A real cancel deletes the partial file and sets Cancelled without sending
                // FailedDownloadMessage.
                DeletePartialFile(savePath);
                _stateManager.SetCancelled();
            }
            catch (Exception)
            {
                // Any other exception is recorded as Other.
                DeletePartialFile(savePath);
                _stateManager.SetFailed(DownloadFailureReason.Other, progressPercentage, savePath);
                _messageBus.Send(new FailedDownloadMessage());
            }
            finally
            {
                // Only the run that still owns the field disposes and clears it; a newer call's
                // source is left alone.
                if (_cancellationTokenSource == cancellationTokenSource)
                {
                    _cancellationTokenSource?.Dispose();
                    _cancellationTokenSource = null;
                }
            }
        }

        private static DownloadFailureReason DetermineFailureReason(HttpRequestException ex)
        {
            // Matches known connection error texts and socket, connect-failure or name-resolution
            // causes; anything else, such as a 404 status from EnsureSuccessStatusCode, becomes
            // NetworkError.
            if (ex.Message.Contains("No connection could be made") ||
                ex.Message.Contains("The remote name could not be resolved") ||
                ex.Message.Contains("A connection attempt failed") ||
                ex.InnerException is System.Net.Sockets.SocketException ||
                ex.InnerException is System.Net.WebException { Status: System.Net.WebExceptionStatus.ConnectFailure or System.Net.WebExceptionStatus.NameResolutionFailure })
            {
                return DownloadFailureReason.NoInternet;
            }

            return DownloadFailureReason.NetworkError;
        }

        private static bool IsNetworkError(IOException ex)
        {
            var message = ex.Message;
            // Any one match returns true, so an IOException saying "Unable to read data from the
            // transport connection" counts as a network error even without an inner
            // SocketException.
            return message.Contains("Unable to read data from the transport connection") ||
                   message.Contains("An existing connection was forcibly closed") ||
                   message.Contains("connection was lost") ||
                   message.Contains("timed out") ||
                   message.Contains("The remote host closed the connection");
        }

        private static void DeletePartialFile(string savePath)
        {
            // Missing files are skipped, so calling this before the file was created does nothing.
            if (File.Exists(savePath))
            {
                File.Delete(savePath);
            }
        }

        public void CancelDownload()
        {
            // Signals the running download, if any, and sets Cancelled at once rather than waiting
            // for the loop to observe the token.
            _cancellationTokenSource?.Cancel();
            _stateManager.SetCancelled();
        }
    }
}
