using System;

namespace CalreLio.Updater
{
    /// <summary>A user-facing failure, keyed so the copy can be looked up per locale.</summary>
    public sealed class UpdateException : Exception
    {
        public readonly string Code;
        public UpdateException(string code, Exception inner = null) : base(code, inner)
        {
            Code = code;
        }
    }

    /// <summary>
    /// Turns whatever the stack threw into one of our plain-language codes.
    /// </summary>
    public static class UpdateError
    {
        public static UpdateException Classify(Exception ex)
        {
            var u = ex as UpdateException;
            if (u != null) return u;

            if (ex is OperationCanceledException) return new UpdateException("cancelled", ex);

            var web = ex as System.Net.WebException;
            if (web != null)
            {
                switch (web.Status)
                {
                    case System.Net.WebExceptionStatus.NameResolutionFailure:
                    case System.Net.WebExceptionStatus.ProxyNameResolutionFailure:
                        return new UpdateException("offline", ex);

                    // The connection failed or dropped - a TCP reset, a proxy
                    // hanging up, a half-open connection.
                    case System.Net.WebExceptionStatus.ConnectFailure:
                    case System.Net.WebExceptionStatus.ReceiveFailure:
                    case System.Net.WebExceptionStatus.SendFailure:
                    case System.Net.WebExceptionStatus.PipelineFailure:
                    case System.Net.WebExceptionStatus.ConnectionClosed:
                    case System.Net.WebExceptionStatus.KeepAliveFailure:
                        return new UpdateException("connection", ex);

                    case System.Net.WebExceptionStatus.Timeout:
                        return new UpdateException("timeout", ex);
                    case System.Net.WebExceptionStatus.RequestCanceled:
                        return new UpdateException("cancelled", ex);

                    // Anything that broke the TLS handshake. Almost always
                    // something between the user and us rather than them and
                    // the internet - a corporate proxy doing inspection,
                    // antivirus with HTTPS scanning switched on, or a clock
                    // far enough out that certificates look expired.
                    case System.Net.WebExceptionStatus.TrustFailure:
                    case System.Net.WebExceptionStatus.SecureChannelFailure:
                        return new UpdateException("tls", ex);

                    case System.Net.WebExceptionStatus.ProtocolError:
                        var resp = web.Response as System.Net.HttpWebResponse;
                        int code = resp != null ? (int)resp.StatusCode : 0;
                        if (code == 404) return new UpdateException("notfound", ex);
                        if (code >= 500) return new UpdateException("server", ex);
                        return new UpdateException("http", ex);
                    default:
                        return new UpdateException("connection", ex);
                }
            }

            var io = ex as System.IO.IOException;
            if (io != null)
            {
                int hr = System.Runtime.InteropServices.Marshal.GetHRForException(io) & 0xFFFF;
                if (hr == 0x27 || hr == 0x70) // ERROR_HANDLE_DISK_FULL / ERROR_DISK_FULL
                    return new UpdateException("disk_full", ex);
                return new UpdateException("disk", ex);
            }

            if (ex is UnauthorizedAccessException) return new UpdateException("disk", ex);

            return new UpdateException("unknown", ex);
        }
    }

    public sealed class ReleaseInfo
    {
        public string Version = "";
        public string Url = "";
        public string Sha256 = "";
        public long Size;
        public string NotesHe = "";
        public string NotesEn = "";

        // Notes in the requested language, falling back to whichever language has any.
        public string NotesFor(string lang)
        {
            string notes = lang == "en" ? NotesEn : NotesHe;
            if (!string.IsNullOrWhiteSpace(notes)) return notes;
            return string.IsNullOrWhiteSpace(NotesEn) ? NotesHe : NotesEn;
        }
    }
}
