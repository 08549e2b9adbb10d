/*
 * Turns a block of editor text into a ready-to-send HttpWebRequest, reading it either as a raw
 * HTTP message (request line, headers, blank line, body) or as a body alone, depending on the
 * mode. The constructor settles the mode first, then ParseRequest fills the header collection,
 * method, version, URI and encoded body, and CreateWebRequest copies those onto the
 * HttpWebRequest. Send or SendAs then writes the body bytes to the request stream. Response
 * handling is left to the caller through the WebRequest property.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;

namespace RestPad {
    /// <summary>
    /// Manual uses the text's own request line, version and Host header; Autocorrect still parses
    /// the request line and headers but takes the URI from the address box and fixes version and
    /// Content-Length; Override treats all the text as a POST body.
    /// </summary>
    public enum RequestMode {
        Manual,
        Autocorrect,
        Override
    }

    public class HttpRequest {
        /// <summary>
        /// Holds the bytes actually written by Send, after any gzip or deflate encoding; for GET it
        /// stays empty.
        /// </summary>
        private byte[] requestBody = new byte[0];
        /// <summary>
        /// Headers parsed from the text; stays empty in Override mode, so no header-driven setting
        /// applies there.
        /// </summary>
        private WebHeaderCollection requestedHeaders;
        private string textBody;
        private string attachedFile;

        public HttpRequest(string requestText, RequestMode mode,
            string httpMethod, string addressText, string attachedFile) {

            // The trailing space is part of each test, so a line like "GETX" does not count as a
            // request line.
            bool isRequestHttpMethod = requestText.StartsWith("GET ",    StringComparison.OrdinalIgnoreCase) ||
                                       requestText.StartsWith("PUT ",    StringComparison.OrdinalIgnoreCase) ||
                                       requestText.StartsWith("POST ",   StringComparison.OrdinalIgnoreCase) ||
                                       requestText.StartsWith("DELETE ", StringComparison.OrdinalIgnoreCase);

            if (addressText.IndexOf("://", StringComparison.Ordinal) < 0) {
                addressText = "http://" + addressText;
            }

            this.attachedFile = attachedFile;
            // Mode must be set before ParseRequest, since parsing, method, version and URI all
            // branch on it.
            this.Mode = GetRequestMode(isRequestHttpMethod, mode);
            
            ParseRequest(isRequestHttpMethod, requestText, httpMethod, addressText);
            // Built last because it reads the method, version, URI, headers and body length that
            // ParseRequest set.
            WebRequest = CreateWebRequest();
        }

        public string HttpMethod { get; private set; }
        public RequestMode Mode { get; private set; }
        public Uri RequestedUri { get; private set; }
        public Version HttpVersion { get; private set; }
        public HttpWebRequest WebRequest { get; private set; }

        public string Body {
            get { return textBody; }
        }

        public void Send() {
            SendAs(string.Empty, string.Empty);
        }

        /// <summary>
        /// In Manual mode the name and password are ignored and any typed Authorization header is
        /// sent as is; otherwise that header is dropped in favour of the credentials.
        /// </summary>
        public void SendAs(string userName, string password) {
            if (Mode != RequestMode.Manual && !string.IsNullOrEmpty(userName)) {
                WebRequest.Headers.Remove("Authorization");
                WebRequest.Credentials = new NetworkCredential(userName, password);
            }

            // No request stream is opened when the length is zero, so a GET or empty body sends
            // headers only.
            if (WebRequest.ContentLength > 0) {
                using (Stream outgoing = WebRequest.GetRequestStream()) {
                    outgoing.Write(requestBody, 0, requestBody.Length);
                }
            }
        }

        /// <summary>
        /// A text without a recognised method is accepted only outside Manual mode, and then is
        /// always treated as a bare body.
        /// </summary>
        private static RequestMode GetRequestMode(bool isValidHttpMethod, RequestMode mode) {
            if (!isValidHttpMethod) {
                if (mode == RequestMode.Manual) {
                    throw new ArgumentException("The request line must begin with the desired http method.");
                } else {
                    return RequestMode.Override;
                }
            }
            return mode;
        }

        /// <summary>
        /// Needs HttpMethod and requestedHeaders already set, which is why ParseRequest calls it
        /// last.
        /// </summary>
        private byte[] GetEncodedBody(string bodyText) {
            if (HttpMethod.Equals("GET", StringComparison.OrdinalIgnoreCase)) {
                return new byte[0];
            }

            byte[] body = null;
            // An existing attached file replaces the typed body entirely; a missing path falls
            // back to the text.
            if (!string.IsNullOrEmpty(attachedFile) && File.Exists(attachedFile)) {
                body = File.ReadAllBytes(attachedFile);
            }
            else {
                body = Encoding.UTF8.GetBytes(bodyText);
            }
            string contentEncoding = requestedHeaders["Content-Encoding"];

            if (string.IsNullOrEmpty(contentEncoding)) {
                return body;
            }

            // For any Content-Encoding other than gzip or deflate the bytes pass through the
            // memory stream unchanged.
            MemoryStream memoryStream = new MemoryStream();
            Stream encodedStream = memoryStream;

            if (contentEncoding.Equals("gzip", StringComparison.OrdinalIgnoreCase)) {
                encodedStream = new GZipStream(encodedStream, CompressionMode.Compress);
            }
            else if (contentEncoding.Equals("deflate", StringComparison.OrdinalIgnoreCase)) {
                encodedStream = new DeflateStream(encodedStream, CompressionMode.Compress);
            }

            // Disposing the compressor flushes its final block; reading the array before this
            // would give truncated data.
            using (encodedStream) {
                encodedStream.Write(body, 0, body.Length);
            }

            return memoryStream.ToArray();
        }

        private HttpWebRequest CreateWebRequest() {

            HttpWebRequest request = System.Net.WebRequest.Create(RequestedUri) as HttpWebRequest;
            request.Method = HttpMethod;
            request.ProtocolVersion = HttpVersion;

            // Set the headers on the request. 
            request.ContentType = requestedHeaders.GetValue("content-type", request.ContentType);
            // This header value survives only in Manual mode; the end of this method overwrites it
            // for GET and for the other modes.
            request.ContentLength = requestedHeaders.GetValue("content-length", 0L);
            request.Accept = requestedHeaders.GetValue("accept", request.Accept);
            request.UserAgent = requestedHeaders.GetValue("user-agent", request.UserAgent);
            request.Referer = requestedHeaders.GetValue("referer", request.Referer);
            request.Date = requestedHeaders.GetValue("date", request.Date);

            if (requestedHeaders["if-modified-since"] != null) {
                request.IfModifiedSince = requestedHeaders.GetValue("if-modified-since", request.IfModifiedSince);
            }

            string range = requestedHeaders["range"];
            if (!string.IsNullOrEmpty(range)) {
                // For "bytes=0-99, 200-, -500" the unit is "bytes" and each comma-separated part
                // becomes one AddRange call.
                string unit = range.Substring(0, range.IndexOf('=')).Trim();

                foreach (string part in range.Substring(range.IndexOf('=') + 1).Split(',')) {
                    string[] bounds = part.Trim().Split('-');

                    if (bounds[0].Length > 0 && bounds[1].Length > 0) {
                        request.AddRange(unit, long.Parse(bounds[0]), long.Parse(bounds[1]));
                    }
                    else {
                        // "200-" asks from offset 200 to the end; "-500" passes -500, asking for
                        // the last 500 units.
                        request.AddRange(unit, bounds[0].Length > 0 ? long.Parse(bounds[0]) : -long.Parse(bounds[1]));
                    }
                }
            }

            // Grab user headers.
            var specialHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { 
                "content-length", "accept", "user-agent", "connection", "host", "expect", "content-type",
                "referer", "date", "if-modified-since", "range"
            };

            // The skipped names are restricted on HttpWebRequest.Headers and would throw if set
            // there; they are applied through properties above or derived from the URI and
            // version.
            foreach (string key in requestedHeaders) {
                if (!specialHeaders.Contains(key)) {
                    request.Headers[key] = requestedHeaders[key];
                }
            }

            // Only the exact lowercase value "close" turns persistence off; any other or missing
            // Connection value means keep-alive.
            bool keepAlive = !"close".Equals(requestedHeaders.GetValue("connection", "keep-alive"));

            if (request.ProtocolVersion.Minor == 1 && !keepAlive) {
                request.KeepAlive = keepAlive;
            }
            else if (request.ProtocolVersion.Minor == 0 && keepAlive) {
                request.KeepAlive = keepAlive;
            }

            // In Manual mode a non-GET keeps the typed Content-Length, so it must match the body
            // or the stream write will not fit the declared size.
            if (request.Method.Equals("GET", StringComparison.OrdinalIgnoreCase)) {
                request.ContentLength = 0;
            }
            else if (Mode != RequestMode.Manual) {
                request.ContentLength = requestBody.Length;
            }

            return request;
        }

        private void ParseRequest(bool isValidHttpMethod, string requestText, 
            string httpMethod, string addressText) {

            string requestLine = string.Empty;
            requestedHeaders = new WebHeaderCollection();

            // Headers end at the first empty line; whatever follows, blank lines included, becomes
            // the body.
            if (Mode != RequestMode.Override) {
                // Read the request header with a string reader.
                using (StringReader textReader = new StringReader(requestText)) {
                    requestLine = textReader.ReadLine();
                    string headerLine = textReader.ReadLine();

                    while (!string.IsNullOrEmpty(headerLine)) {    
                        requestedHeaders.Add(headerLine);
                        headerLine = textReader.ReadLine();
                    }
                    textBody = textReader.ReadToEnd();
                }
            }
            else {
                textBody = requestText;
            }

            // Method is resolved before the body, since a GET gets no body bytes at all.
            HttpMethod = GetHttpMethod(isValidHttpMethod, httpMethod, requestLine);
            HttpVersion = GetHttpVersion(requestLine);
            RequestedUri = GetRequestedUri(addressText, requestLine);

            // Any post critical settings goes after this.
            requestBody = GetEncodedBody(textBody);
        }

        /// <summary>
        /// A method passed in from outside wins over the one on the request line; the request line
        /// is used only when none is given.
        /// </summary>
        private string GetHttpMethod(bool isValidHttpMethod, string httpMethod, string requestLine) {
            if (Mode == RequestMode.Override) {
                return "POST";
            }

            if (string.IsNullOrEmpty(httpMethod)) {
                return requestLine.Substring(0, requestLine.IndexOf(' '));
            }
            else if (!isValidHttpMethod) {
                return "GET";
            }
            return httpMethod;
        }

        private Version GetHttpVersion(string requestLine) {
            if (Mode == RequestMode.Manual) {
                int versionIndex = requestLine.IndexOf("HTTP/", StringComparison.OrdinalIgnoreCase);

                if (versionIndex < 0) {
                    throw new ArgumentException(
                        "The http request line must contain a version entry.  (Ex: HTTP/1.1)");
                }
                // Takes three characters after "HTTP/", so "HTTP/1.1" gives Version(1, 1); a
                // two-digit minor would be cut.
                return new Version(requestLine.Substring(versionIndex + "HTTP/".Length, 3));
            }
            return new Version(1, 1);
        }

        private Uri GetRequestedUri(string addressText, string requestLine) {
            if (Mode != RequestMode.Manual) {
                return new Uri(addressText);
            }

            string host = requestedHeaders["Host"];
            int fileIndex = requestLine.IndexOf('/');

            if (string.IsNullOrEmpty(host) || fileIndex < 0) {
                throw new ArgumentException(
                    "The host header is required along with a valid http request line.");
            }
            return new Uri("http://" + host + requestLine.Substring(
                fileIndex, requestLine.IndexOf(' ', fileIndex) - fileIndex));
        }
    }
}
