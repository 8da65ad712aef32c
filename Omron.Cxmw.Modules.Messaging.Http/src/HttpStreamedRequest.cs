/*
 * Wraps an open HTTP request body stream so that callers can write a request and then read the
 * server's reply. The constructor checks its arguments and copies the request's timeout onto the
 * stream's write timeout. Writers from GetBinaryWriter or GetStreamWriter write to the stream only
 * while it can still be written. The caller must Close or Dispose first, and only then call
 * GetResponse, which turns HTTP error statuses into HttpException.
 */
using System;
using System.IO;
using System.Text;
using System.Net;

namespace Omron.Cxmw.Modules.Messaging
{
    /// <summary>
    /// This class represents the request that is made.
    /// </summary>
    public class HttpStreamedRequest : IStreamedRequest, IDisposable
    {
        /// <summary>
        /// Request body stream that every writer wraps; closing it ends the write phase and allows
        /// GetResponse.
        /// </summary>
        private Stream mStream;
        private HttpWebRequest mRequest;
        private HttpConnection mHttpConnection;
        private int mTimeout = HttpSystem.DefaultTimeout;

        public HttpStreamedRequest(Stream stream, HttpWebRequest request, HttpConnection connection)
        {
            HttpTrace.TraceSource.Trace(string.Format("HttpStreamedRequest({0},{1},{2})", stream, request, connection));
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            mStream = stream;
            mRequest = request;
            // Goes through the property so the value is checked and copied to
            // mStream.WriteTimeout, which is why mStream must already be assigned here.
            this.Timeout = request.Timeout;
            mHttpConnection = connection;
        }

        #region IStreamedRequest Members

        public long ContentLength
        {
            get
            {
                return mRequest.ContentLength;
            }
        }

        public int Timeout
        {
            get
            {
                return mTimeout;
            }
            set
            {
                // Accepts -1 as the infinite marker and any positive number of milliseconds; for
                // example 30000 passes, while 0 or -5 throw.
                if (value != -1 && value <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }
                mTimeout = value;
                // Also bounds each write to the body stream by the same limit.
                mStream.WriteTimeout = value;
            }
        }

        /// <summary>
        /// Gets the headers that will be send to the server.
        /// </summary>
        public WebHeaderCollection Headers
        {
            get
            {
                return mRequest.Headers;
            }
        }

        /// <summary>
        /// Gets the response that is send by the server.
        /// </summary>
        public IResponse GetResponse()
        {
            HttpTrace.TraceSource.Trace("HttpStreamedRequest.GetResponse()");
            HttpWebResponse response = null;

            // A stream that can still be written is still open, so the body is treated as
            // unfinished and the response is refused until Close is called.
            if ((mStream.CanWrite))
            {
                throw new InvalidOperationException(Properties.Resources.ErrorStreamIsOpen);
            }

            // get the server's http response
            try
            {
                response = (HttpWebResponse)mRequest.GetResponse();
            }
            catch (WebException ex)
            {
                // ProtocolError means the server did answer, but with an error status, and
                // ex.Response carries that reply; other failures have no usable status code.
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    HttpWebResponse r = (HttpWebResponse)ex.Response;
                    string message;
                    try
                    {
                        // Adds the text that HttpException gives for the status code to the
                        // original message.
                        message = ex.Message + " " + HttpException.GetMessage(r.StatusCode);
                    }
                    finally
                    {
                        // Runs in finally so the error response is released even if building the
                        // message throws.
                        r.Close();
                    }
                    throw new HttpException(message, ex);
                }
                else
                {
                    throw ex;
                }
            }
            // Gives the response the same timeout, so reading the reply is bounded like writing
            // the body.
            return new HttpResponse(response, mTimeout);
        }

        /// <summary>
        /// Gets a System.IO.BinaryWriter that is bound to the stream.
        /// </summary>
        /// <returns>System.IO.BinaryWriter</returns>
        public BinaryWriter GetBinaryWriter()
        {
            HttpTrace.TraceSource.Trace("HttpStreamedRequest.GetBinaryWriter()");
            // CanWrite turns false once the stream is closed, so no writer can be created after
            // Close.
            if (!mStream.CanWrite)
            {
                throw new InvalidOperationException(Properties.Resources.ErrorReleasedSocket);
            }

            return new BinaryWriter(mStream);
        }

        /// <summary>
        /// Gets a System.IO.StreamWriter that is bound to the stream using UTF8 encoding.
        /// </summary>
        /// <returns>System.IO.StreamWriter</returns>
        public StreamWriter GetStreamWriter()
        {
            HttpTrace.TraceSource.Trace("HttpStreamedRequest.GetStreamWriter()");
            if (!mStream.CanWrite)
            {
                throw new InvalidOperationException(Properties.Resources.ErrorReleasedSocket);
            }

            // UTF8Encoding(false) writes no byte order mark at the start of the body.
            return new StreamWriter(mStream, new UTF8Encoding(false));
        }

        /// <summary>
        /// Gets a System.IO.StreamWriter that is bound to the stream using the encoding specified.
        /// </summary>
        /// <param name="encoding">The encoding to use.</param>
        public StreamWriter GetStreamWriter(Encoding encoding)
        {
            HttpTrace.TraceSource.Trace(string.Format("HttpStreamedRequest.GetStreamWriter({0})", encoding));
            if (encoding == null)
            {
                throw new ArgumentNullException("encoding");
            }
            if (!mStream.CanWrite)
            {
                throw new InvalidOperationException(Properties.Resources.ErrorReleasedSocket);
            }

            return new StreamWriter(mStream, encoding);
        }

        /// <summary>
        /// Closes the opened stream.
        /// </summary>
        public void Close()
        {
            HttpTrace.TraceSource.Trace("HttpStreamedRequest.Close()");
            mStream.Close();
        }

        /// <summary>
        /// Closes the opened stream.
        /// </summary>
        public void Dispose()
        {
            HttpTrace.TraceSource.Trace("HttpStreamedRequest.Dispose()");
            // Dispose only delegates to Close, so using-blocks and explicit Close end the write
            // phase the same way.
            this.Close();
        }

        #endregion
    }
}
