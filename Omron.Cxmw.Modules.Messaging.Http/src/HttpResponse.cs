/*
 * Wraps one HttpWebResponse and reads its body with a time limit. The response, headers and
 * cookies are exposed directly. The timeout is the revised value from HttpConnection, or -1 for no
 * limit, and it becomes the ReadTimeout of the body stream. GetString and GetBytes read the whole
 * body and close it, so only one body read works on each instance. Close and Dispose both close
 * the underlying response.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using Omron.Cxmw.Modules.Messaging.Properties;


namespace Omron.Cxmw.Modules.Messaging
{
    /// <summary>
    /// HTTPの返信を表すクラス。
    /// </summary>
    public class HttpResponse : IResponse, IDisposable
    {
        /// <summary>
        /// <see cref="HttpResponse"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="response">HttpWebResponseのインスタンス</param>
        /// <param name="timeout">応答とバイナリ読て取りタイムアウト時間</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="response"/>が<c>null</c>の場合。
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// 0以下の内で-1以外の値が<paramref name="timeout"/>に指定された場合。
        /// </exception>
        public HttpResponse(HttpWebResponse response, int timeout)
        {
            HttpTrace.TraceSource.Trace(string.Format("HttpResponse({0},{1})", response, timeout));
            if (response == null)
            {
                throw new ArgumentNullException();
            }

            // The rule matches HttpConnection.Timeout: -1 or a positive number of milliseconds.
            // For example, 0 throws.
            if (timeout <= 0 && timeout != -1)
            {
                throw new ArgumentOutOfRangeException();
            }

            mResponse = response;
            mTimeout = timeout;
        }

        #region IResponse インタフェースメンバ

        /// <summary>
        /// 返ってくるHTTPヘッダの要素に付随する各種情報を取得します。
        /// </summary>
        /// <value>ヘッダに付随する情報を返します。</value>
        public long ContentLength
        {
            get { return mResponse.ContentLength; }
        }

        /// <summary>
        /// HTTPレスポンスに付属するCookieを取得できます。
        /// </summary>
        /// <value>Setコマンド等で、返ってくるCookie情報を返します。</value>
        public CookieCollection Cookies
        {
            get { return mResponse.Cookies; }
        }

        /// <summary>
        /// タイムアウトの時間を取得または設定します。
        /// </summary>
        public int Timeout
        {
            get
            {
                return mTimeout;
            }
            set
            {
                if (value <= 0 && value != -1)
                {
                    throw new ArgumentOutOfRangeException();
                }
                mTimeout = value;
            }
        }

        /// <summary>
        /// 返ってくるHTTPヘッダの要素を取得します。
        /// </summary>
        /// <value>返ってくるHTTPヘッダの要素を返します。</value>
        public WebHeaderCollection Headers
        {
            get { return mResponse.Headers; }
        }

        /// <summary>
        /// 受信するデータのMIMEタイプを取得します。
        /// </summary>
        /// <value> 返ってくるレスポンスに付属するMIMEタイプを返します。</value>
        public string ContentType
        {
            get { return mResponse.ContentType; }
        }

        /// <summary>
        /// レスポンスするコードページを取得します。 
        /// </summary>
        /// <remarks>
        /// レスポンスで返ってきたデータのエンコード方法を取得できます。
        /// </remarks>
        public string ContentEncoding
        {
            get { return mResponse.ContentEncoding; }
        }

        /// <summary>
        /// BinaryReaderを取得します。
        /// </summary>
        /// <returns>BinaryReaderを返します。</returns>
        public BinaryReader GetBinaryReader()
        {
            HttpTrace.TraceSource.Trace("HttpResponse.GetBinaryReader()");
            // Each call asks the response for its stream again, so mixing a BinaryReader and a
            // StreamReader on one response reads from the same body.
            Stream stream = mResponse.GetResponseStream();
            if (!stream.CanRead)
            {
                throw new InvalidOperationException(Resources.ErrorReleasedSocket);
            }
            // A ReadTimeout of -1 means a read waits without limit; otherwise each Read fails once
            // it blocks longer than mTimeout milliseconds.
            stream.ReadTimeout = mTimeout;
            return new BinaryReader(stream);
        }

        /// <summary>
        /// 応答本文を受信します。
        /// </summary>
        /// <returns>StreamReaderを返します。</returns>
        public StreamReader GetStreamReader()
        {
            HttpTrace.TraceSource.Trace("HttpResponse.GetStreamReader()");
            // The default reading encoding is UTF-8, which still detects a byte-order mark at the
            // start of the body.
            return GetStreamReader(new UTF8Encoding(true));
        }

        /// <summary>
        /// 指定したエンコードで応答本文を受信します。
        /// </summary>
        /// <param name="encoding">文字エンコード</param>
        /// <returns>読み取るストリーム</returns>
        public StreamReader GetStreamReader(Encoding encoding)
        {
            HttpTrace.TraceSource.Trace(string.Format("HttpResponse.GetStreamReader({0})", encoding));
            if (encoding == null)
            {
                throw new ArgumentNullException();
            }
            Stream stream = mResponse.GetResponseStream();
            if (!stream.CanRead)
            {
                throw new InvalidOperationException(Resources.ErrorReleasedSocket);
            }
            stream.ReadTimeout = mTimeout;
            return new StreamReader(stream, encoding);
        }

        /// <summary>
        /// 応答本文文字列を受信します。
        /// </summary>
        /// <returns>本文の文字列</returns>
        public string GetString()
        {
            HttpTrace.TraceSource.Trace("HttpResponse.GetString()");
            StreamReader rs = GetStreamReader();
            string str = rs.ReadToEnd();
            // Closing the reader also closes the response stream, so the body cannot be read a
            // second time.
            rs.Close();
            return str;
        }


        /// <summary>
        /// 応答本文のデータが入った Byte 配列を取得します。
        /// </summary>
        /// <returns>配列に入った受信データ</returns>
        public byte[] GetBytes()
        {
            HttpTrace.TraceSource.Trace("HttpResponse.GetBtyes()");
            BinaryReader reader = GetBinaryReader();
            int nread = 0;
            long length = 0;
            // The body is read in 4096-byte chunks into a memory stream that starts with 32 KB of
            // capacity and grows as needed. For example, a 10000-byte body takes three reads of
            // 4096, 4096 and 1808 bytes.
            byte[] buffer = new byte[cBufferSize];

            MemoryStream stream = new MemoryStream(cInitMemorySize);

            // Read returns 0 only at the end of the body; a stalled read throws once ReadTimeout
            // expires.
            while ((nread = reader.Read(buffer, 0, buffer.Length)) != 0)
            {
                length += nread;
                if (stream.Length < length)
                {
                    stream.SetLength(length);
                }
                stream.Write(buffer, 0, nread);
            }

            reader.Close();
            // The whole response is closed here, so this object cannot be read again after
            // GetBytes.
            mResponse.Close();

            byte[] returnValue = stream.ToArray();
            stream.Close();
            return returnValue;
        }

        /// <summary>
        /// 応答を閉じます。
        /// </summary>
        /// <remarks>
        /// 尚、クローズ動作中に発した例外も、この段階で、上位に投げます。
        /// </remarks>
        public void Close()
        {
            HttpTrace.TraceSource.Trace("HttpResponse.Close()");
            // Exceptions thrown while closing are passed on to the caller.
            mResponse.Close();
        }

        /// <summary>
        /// バイナリ読み取り等のために、保持しているストリームを廃棄し、
        /// TCP/IP接続に使用していたソケットを開放させます
        /// </summary>
        /// <remarks>
        /// ストリームを破棄すると、このクラスは、無効になります。
        /// </remarks>
        public void Dispose()
        {
            HttpTrace.TraceSource.Trace("HttpResponse.Dispose()");
            Close();
        }
        #endregion

        /// <summary>
        /// cBufferSize is the chunk size per read in GetBytes, and cInitMemorySize is the starting
        /// capacity of its memory stream.
        /// </summary>
        private const int cBufferSize = 4096;
        private const int cInitMemorySize = 32 * 1024;
        private HttpWebResponse mResponse = null;
        private int mTimeout = HttpSystem.DefaultTimeout;
    }
}
