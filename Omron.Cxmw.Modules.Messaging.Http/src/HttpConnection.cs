/*
 * Sends HTTP requests to one base address, or to other addresses, and wraps each reply in an
 * HttpResponse. Both constructors first run the license check; its notification is guarded by
 * static fields, so the warning appears at most once across all instances. Connect only marks the
 * instance usable and does no network work, so the order is: construct, Connect, Request or
 * GetStreamedRequest, then Close. Every Request and RequestTo overload funnels text into UTF-8
 * bytes and ends in the private RequestTo(HttpWebRequest, ...). That method applies
 * SetRequestHeader (timeout, ServicePoint limits, method), writes the body for POST and waits for
 * the response.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;
using Omron.Cxmw.Modules.Messaging.Properties;

namespace Omron.Cxmw.Modules.Messaging
{
    /// <summary>
    /// HttpConnectionクラス
    /// </summary>
    [LicenseProvider(typeof(Omron.Cxmw.Modules.NexLicenseProvider.MwNexLicenseProvider))]
    public class HttpConnection : IConnection, IDisposable
    {
        /// <summary>
        /// HttpConnectionインスタンスを初期化します。
        /// </summary>
        public HttpConnection()
        {
            // The instance is still built when the license is missing or invalid; the check only
            // logs and shows a warning and never throws out of the constructor.
            this.ValidateLicense();
            mBaseAddress = null;
        }

        /// <summary>
        /// HttpConnectionインスタンスを初期化します。
        /// </summary>
        public HttpConnection(string uriString)
        {
            this.ValidateLicense();
            Uri tmpUri = this.ValidateHttpUrl(uriString);
            mBaseAddress = tmpUri;
        }

        #region IConnection メンバ


        /// <summary>
        /// ライセンス認証を行います
        /// </summary>
        private void ValidateLicense()
        {
            // mSync and mInformed are static, so this lock orders the checks across all instances
            // and lets the event log, dialog and trace run at most once.
            lock (mSync)
            {
                try
                {
                    // LicenseManager.Validate throws when the provider grants no license, and that
                    // case is handled by the catch block below rather than by the IsLicensed test.
                    license =
                        (Omron.Cxmw.Modules.NexLicenseProvider.CommonNexLicense)LicenseManager.Validate(typeof(HttpConnection), this);
                    if (!license.IsLicensed && !mInformed)
                    {
                        // ライセンスエラーが発生した場合、ライセンスエラー通知画面
                        // を表示する。またイベントログへエラーログを出力する。
                        mInformed = true;
                        license.WriteEvenLog();
                        // ShowDialog is modal, so the constructing thread stays inside the lock
                        // until the user closes the warning; other instances being constructed
                        // wait as well.
                        license.WarningMsgBox.ShowDialog();
                        //Debug Trace
                        HttpTrace.TraceSource.TraceWarning("License Error:" + license.License);
                    }
                }
                catch
                {
                    // ライセンスがない場合、ライセンスエラー通知画面
                    // を表示する。またイベントログへエラーログを出力する。
                    if (!mInformed)
                    {
                        mInformed = true;
                        Omron.Cxmw.Modules.NexLicenseProvider.CommonNexLicense.WriteNoLicenseEvenLog(
                            typeof(HttpConnection));
                        Omron.Cxmw.Modules.NexLicenseProvider.CommonNexLicense.ShowNoLicenseWarning(
                            typeof(HttpConnection));
                        //Debug Trace
                        HttpTrace.TraceSource.TraceWarning("No License");
                    }
                }
            }
        }

        /// <summary>
        /// The license is kept only so that Dispose, and so Close, can release it.
        /// </summary>
        private Omron.Cxmw.Modules.NexLicenseProvider.CommonNexLicense license;
        private Uri mBaseAddress;
        /// <summary>
        /// This is a flag, not a socket. Connect sets it and Close clears it. Request and
        /// GetStreamedRequest refuse to run without it, and RequestTo uses it to choose between
        /// relative and absolute addressing.
        /// </summary>
        private bool mIsConnected;
        /// <summary>
        /// Neither this field nor mEnableBlocking is assigned anywhere after its initializer, so
        /// CanStream and EnableBlocking always report true.
        /// </summary>
        private bool mCanStream = true;
        private bool mEnableBlocking = true;
        /// <summary>
        /// The base wait time in milliseconds, where -1 means wait without limit. It is copied from
        /// HttpSystem.DefaultTimeout when the instance is created, and ReviseTimeout adds each
        /// call's extra time to it.
        /// </summary>
        private int mTimeout = HttpSystem.DefaultTimeout;

        private static bool mInformed = false;
        private static object mSync = new object();


        /// <summary>
        /// HTTP 通信に対する接続状態を取得します。
        /// </summary>
        /// <value>
        /// HTTP 通信が確立している場合は <see langword="true"/>。それ以外の場合は、<see langword="false"/>。
        /// </value>
        public bool IsConnected
        {
            get { return mIsConnected; }
        }

        /// <summary>
        /// HTTP のベース アドレスを取得します。 
        /// </summary>
        public string BaseAddress
        {
            get { return (mBaseAddress == null) ? null : mBaseAddress.ToString(); }
        }

        /// <summary>
        /// タイムアウト時間を取得または設定します。
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException"> 0以下の内で-1以外の値が設定された場合にスローされます。
        /// </exception>
        public int Timeout
        {
            get { return mTimeout; }
            set
            {
                // 0、または-1以外で0以下の場合はエラー
                if ((value != -1) && (value <= 0))
                {
                    throw new ArgumentOutOfRangeException();
                }
                mTimeout = value;
            }
        }

        /// <summary>
        /// EnableBlocking プロパティの設定を行います。
        /// </summary>
        /// <exception cref="NotSupportedException">
        /// 値として、<see langword="True"/>以外の値が設定された場合にスローされます。
        /// </exception>
        public bool EnableBlocking
        {
            get { return mEnableBlocking; }
            set
            {
                // Only true is accepted, and even then nothing is stored, because the field
                // already holds true.
                if (!value)
                {
                    throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// HTTP 通信は Stream 型の処理が可能かどうかを返します。
        /// </summary>
        public bool CanStream
        {
            get { return mCanStream; }
        }

        /// <summary>
        /// HTTP の通信の確立を行います。
        /// </summary>
        /// <remarks>
        ///  <see cref="Connect(String)"/> メソッドを利用して、ベース アドレスに接続先を直接指定した場合には、
        /// このメソッドは必要ありません。
        /// </remarks>
        /// <exception cref="InvalidOperationException">Close メソッドが未実行で、連続して Connect メソッドを呼び出した
        /// 場合にスローされます。
        /// </exception>
        public void Connect()
        {
            HttpTrace.TraceSource.Trace("HttpConnection.Connect()");
            // Calling Connect twice without Close throws. The no-argument form also needs a base
            // address from the constructor, because it cannot supply one itself.
            if (mIsConnected == true)
            {
                throw new InvalidOperationException(Resources.ErrorConnetcted);
            }
            if (mBaseAddress == null)
            {
                throw new InvalidOperationException(Resources.ErrorNoBaseAddress);
            }
            mIsConnected = true;
        }

        /// <summary>
        /// 指定した uri を使用して HTTP 通信で接続します。
        /// </summary>
        /// <param name="uriString">接続先アドレス</param>
        /// <remarks>
        /// このメソッドに接続先を指定した場合は、<see cref="BaseAddress"/> には、
        /// 指定した接続先アドレスが設定されます
        /// </remarks>
        public void Connect(string uriString)
        {
            HttpTrace.TraceSource.Trace(string.Format("HttpConnection.Connect({0})", uriString));
            if (mIsConnected == true)
            {
                throw new InvalidOperationException(Resources.ErrorConnetcted);
            }
            // This replaces any base address given to the constructor. If validation throws, both
            // the address and the flag stay unchanged.
            Uri tmpUri = ValidateHttpUrl(uriString);
            mBaseAddress = tmpUri;
            mIsConnected = true;
        }

        private Uri ValidateHttpUrl(string uriString)
        {
            if (uriString == null)
            {
                throw new ArgumentNullException();
            }
            if (!uriString.StartsWith(@"http://"))
            {
                throw new FormatException();
            }

            // The prefix test alone does not make the text well formed. A malformed remainder
            // still makes the Uri constructor throw UriFormatException, which derives from
            // FormatException.
            return new Uri(uriString);
        }

        /// <summary>
        /// 接続を閉じます
        /// </summary>
        /// <remarks>
        /// 尚、クローズ動作中に例外が発生しても処理は打ち切ります。
        /// </remarks>
        public void Close()
        {
            HttpTrace.TraceSource.Trace("HttpConnection.Close()");
            // The base address is kept, so Connect() can be called again after Close.
            mIsConnected = false;
            Dispose();
        }

        /// <summary>
        /// ベース アドレスに対して POST メソッドで Request を行います。
        /// </summary>
        /// <param name="textData">送信テキスト。</param>
        /// <returns>GetResponse を呼び出して得られる応答。</returns>
        public IResponse Request(string textData)
        {
            // Each Request overload fills the missing values with an extra timeout of 0 and a null
            // request type, which SetRequestHeader turns into a default POST.
            return Request(textData, 0);
        }

        /// <summary>
        /// ベース アドレスに対して POST メソッドで Request を行います。
        /// </summary>
        /// <param name="textData">送信テキスト。</param>
        /// <param name="additionalTimeout">応答待機する時間に追加する時間(ミリ秒)。</param>
        /// <returns>GetResponse を呼び出して得られる応答。</returns>
        public IResponse Request(string textData, int additionalTimeout)
        {
            return Request(textData, additionalTimeout, null);
        }

        /// <summary>
        /// ベース アドレスに対して POST メソッドで Request を行います。
        /// </summary>
        /// <param name="textData">送信テキスト。</param>
        /// <param name="requestType">送信リクエストタイプ。</param>
        /// <returns>GetResponse を呼び出して得られる応答。</returns>
        public IResponse Request(string textData, IRequestType requestType)
        {
            return Request(textData, 0, requestType);
        }

        /// <summary>
        /// ベース アドレスに対して POST メソッドで Request を行います。
        /// </summary>
        /// <param name="textData">送信テキスト。</param>
        /// <param name="requestType">送信リクエストタイプ。</param>
        /// <param name="additionalTimeout">応答待機する時間に追加する時間(ミリ秒)。</param>
        /// <returns>GetResponse を呼び出して得られる応答。</returns>
        public IResponse Request(string textData, int additionalTimeout, IRequestType requestType)
        {
            HttpTrace.TraceSource.Trace(string.Format("HttpConnection.Request({0},{1},{2})", textData, additionalTimeout, requestType));
            if (textData == null)
            {
                throw new ArgumentNullException();
            }
            // Encoding.UTF8.GetBytes adds no byte-order mark. For example, the text "é" is sent as
            // 2 bytes.
            byte[] bdata = Encoding.UTF8.GetBytes(textData);
            return Request(bdata, additionalTimeout, requestType);
        }

        /// <summary>
        /// ベース アドレスに対して POST メソッドで Request を行います。
        /// </summary>
        /// <param name="binaryData">送信バイナリ。</param>
        /// <returns>GetResponse を呼び出して得られる応答。</returns>
        public IResponse Request(byte[] binaryData)
        {
            return Request(binaryData, 0);
        }

        /// <summary>
        /// ベース アドレスに対して POST メソッドで Request を行います。
        /// </summary>
        /// <param name="binaryData">送信バイナリ。</param>
        /// <param name="additionalTimeout">応答待機する時間に追加する時間(ミリ秒)。</param>
        /// <returns>GetResponse を呼び出して得られる応答。</returns>
        public IResponse Request(byte[] binaryData, int additionalTimeout)
        {
            return Request(binaryData, additionalTimeout, null);
        }

        /// <summary>
        /// ベース アドレスに対して POST メソッドで Request を行います。
        /// </summary>
        /// <param name="binaryData">送信バイナリ。</param>
        /// <param name="requestType">送信リクエストタイプ。</param>
        /// <returns>GetResponse を呼び出して得られる応答。</returns>
        public IResponse Request(byte[] binaryData, IRequestType requestType)
        {
            return Request(binaryData, 0, requestType);
        }

        /// <summary>
        /// ベース アドレスに対して POST メソッドで Request を行います。
        /// </summary>
        /// <param name="binaryData">送信バイナリ。</param>
        /// <param name="requestType">送信リクエストタイプ。</param>
        /// <param name="additionalTimeout">応答待機する時間に追加する時間(ミリ秒)。</param>
        /// <returns>GetResponse を呼び出して得られる応答。</returns>
        public IResponse Request(byte[] binaryData, int additionalTimeout, IRequestType requestType)
        {
            HttpTrace.TraceSource.Trace(string.Format("HttpConnection.Request({0},{1},{2})", binaryData, additionalTimeout, requestType));
            if (!mIsConnected)
            {
                throw new InvalidOperationException(Resources.ErrorClosed);
            }
            // A new HttpWebRequest is created for every call. Keep-alive lets the shared
            // ServicePoint reuse the TCP connection for later calls to the same host.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(mBaseAddress);
            // persistent connectionがONになる
            request.KeepAlive = true;

            return RequestTo(request, binaryData, additionalTimeout, requestType);
        }

        public IResponse RequestTo(string address, string textData)
        {
            return RequestTo(address, textData, 0);
        }

        public IResponse RequestTo(string address, string textData, int additionalTimeout)
        {
            return RequestTo(address, textData, additionalTimeout, null);
        }

        public IResponse RequestTo(string address, string textData, IRequestType requestType)
        {
            return RequestTo(address, textData, 0, requestType);
        }

        /// <summary>
        /// A null text fails here; a null address is left for the byte overload to reject.
        /// </summary>
        public IResponse RequestTo(string address, string textData, int additionalTimeout, IRequestType requestType)
        {
            HttpTrace.TraceSource.Trace(string.Format("HttpConnection.RequestTo({0},{1},{2},{3})", address, textData, additionalTimeout, requestType));
            if (textData == null)
            {
                throw new ArgumentNullException();
            }
            byte[] bdata = Encoding.UTF8.GetBytes(textData);
            return RequestTo(address, bdata, additionalTimeout, requestType);
        }

        public IResponse RequestTo(string address, byte[] binaryData)
        {
            return RequestTo(address, binaryData, 0);
        }

        public IResponse RequestTo(string address, byte[] binaryData, int additionalTimeout)
        {
            return RequestTo(address, binaryData, additionalTimeout, null);
        }

        public IResponse RequestTo(string address, byte[] binaryData, IRequestType requestType)
        {
            return RequestTo(address, binaryData, 0, requestType);
        }

        public IResponse RequestTo(string address, byte[] binaryData, int additionalTimeout, IRequestType requestType)
        {
            HttpTrace.TraceSource.Trace(string.Format("HttpConnection.RequestTo({0},{1},{2},{3})", address, binaryData, additionalTimeout, requestType));
            if (address == null)
            {
                throw new ArgumentNullException("address");
            }
            HttpWebRequest request;
            if (mIsConnected)
            {
                Uri uri = new Uri(mBaseAddress, address);
                request = (HttpWebRequest)WebRequest.Create(uri);
                // persistent connectionがONになる
                request.KeepAlive = true;
            }
            else
            {
                request = (HttpWebRequest)WebRequest.Create(ValidateHttpUrl(address));
                // persistent connectionがOFFになる
                request.KeepAlive = false;
            }

            return RequestTo(request, binaryData, additionalTimeout, requestType);
        }


        #endregion

        /// <summary>
        /// Combines the base timeout with a per-call extra time, where -1 on either side means no
        /// limit. With a 5000 ms base: +3000 gives 8000, 0 gives 5000, -2000 gives 3000, and -5000
        /// gives 0, which throws.
        /// </summary>
        private int ReviseTimeout(int additionalTimeout)
        {
            int revisedTimeout = 0;
            if ((mTimeout == -1) || (additionalTimeout == -1))
            {
                revisedTimeout = -1;
            }
            else if (additionalTimeout > 0)
            {
                // The sum is done in long so that large values clamp instead of wrapping. For
                // example, Int32.MaxValue + 10 becomes Int32.MaxValue rather than a negative
                // number.
                long t = (long)mTimeout + (long)additionalTimeout;
                if (t > Int32.MaxValue)
                {
                    revisedTimeout = Int32.MaxValue;
                }
                else
                {
                    revisedTimeout = (int)t;
                }
            }
            else
            {
                // A negative extra time shortens the wait, but the result must stay above zero.
                revisedTimeout = mTimeout + additionalTimeout;
                if (revisedTimeout <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
            return revisedTimeout;
        }

        private IResponse RequestTo(HttpWebRequest request, byte[] binaryData, int additionalTimeout, IRequestType requestType)
        {
            HttpTrace.TraceSource.Trace(string.Format("HttpConnection.RequestTo({0},{1},{2},{3})", request, binaryData, additionalTimeout, requestType));

            // The method, timeout and buffering must be set before GetRequestStream, because
            // HttpWebRequest rejects those changes once the request has started.
            SetRequestHeader(request, additionalTimeout, requestType);

            HttpTrace.TraceSource.Trace(string.Format("Request to {0}", request.Address));
            HttpWebResponse response = null;
            try
            {
                // Only POST sends a body. For a GET request, binaryData may be null and is
                // ignored.
                if (request.Method.Equals("POST"))
                {
                    if (binaryData == null)
                    {
                        throw new ArgumentNullException("binaryData");
                    }
                    // ContentLength must equal the number of bytes written; a mismatch makes the
                    // request fail.
                    request.ContentLength = binaryData.Length;

                    Stream rs = request.GetRequestStream();
                    rs.Write(binaryData, 0, binaryData.Length);
                    // Closing the request stream completes the body before GetResponse is called.
                    rs.Close();
                }
                HttpTrace.TraceSource.Trace(
                    string.Format("Call GetResponse(). Timeout={0}ms (Base={1}ms,Additional={2}ms), Resource={3}/{4}",
                                  request.Timeout, Timeout, additionalTimeout
                                  , request.ServicePoint.CurrentConnections, request.ServicePoint.ConnectionLimit));
                // GetResponse blocks for up to request.Timeout milliseconds.
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {
                HttpTrace.TraceSource.TraceWarning(string.Format("Caught Exception - {0} {1}", ex.GetType(), ex.Message));
                // A protocol error means the server replied with an error status. It is rethrown
                // as HttpException, whose message appends GetMessage's text for that status; that
                // text is empty for codes outside its table.
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    HttpWebResponse tmpResponse = (HttpWebResponse)ex.Response;
                    tmpResponse.Close();
                    HttpException httpEx = new HttpException(ex.Message + " " + HttpException.GetMessage(tmpResponse.StatusCode), ex);
                    HttpTrace.TraceSource.TraceWarning(string.Format("Throw HttpException - {0}", httpEx.Message));
                    throw httpEx;
                }

                throw ex;
            }
            catch (Exception ex)
            {
                HttpTrace.TraceSource.TraceWarning(string.Format("Caught Exception - {0} {1}", ex.GetType(), ex.Message));
                throw ex;
            }

            // The response receives the revised timeout, so reads of the body use the same limit
            // as the wait for the reply. That limit may be -1, which HttpResponse accepts.
            return new HttpResponse(response, request.Timeout);
        }

        /// <summary>
        /// HTTP通信にてストリーミング送信を行う場合に利用する、ストリーミング処理用のストリームを生成します。
        /// </summary>
        /// <param name="contentLnegth">送信データの長さを表す、値です。</param>
        /// <returns>IStreamedRequest型 を返します。</returns>
        public IStreamedRequest GetStreamedRequest(long contentLnegth)
        {
            return GetStreamedRequest(contentLnegth, 0);
        }

        /// <summary>
        /// HTTP通信にてストリーミング送信を行う場合に利用する、ストリーミング処理用のストリームを生成します。
        /// </summary>
        /// <param name="contentLnegth">送信データの長さを表す、値です。</param>
        /// <param name="additionalTimeout">応答待機する時間に追加する時間(ミリ秒)。</param>
        /// <returns>IStreamedRequest型 を返します。</returns>
        public IStreamedRequest GetStreamedRequest(long contentLnegth, int additionalTimeout)
        {
            return GetStreamedRequest(contentLnegth, additionalTimeout, null);
        }


        /// <summary>
        /// HTTP通信にてストリーミング送信を行う場合に利用する、ストリーミング処理用のストリームを生成します。
        /// </summary>
        /// <param name="contentLnegth">送信データの長さを表す、値です。</param>
        /// <param name="requestType">送信リクエストタイプ。</param>
        /// <returns>IStreamedRequest型 を返します。</returns>
        public IStreamedRequest GetStreamedRequest(long contentLnegth, IRequestType requestType)
        {
            return GetStreamedRequest(contentLnegth, 0, requestType);
        }


        /// <summary>
        /// HTTP通信にてストリーミング送信を行う場合に利用する、ストリーミング処理用のストリームを生成します。
        /// </summary>
        /// <param name="contentLnegth">送信データの長さを表す、値です。</param>
        /// <param name="requestType">送信リクエストタイプ。</param>
        /// <param name="additionalTimeout">応答待機する時間に追加する時間(ミリ秒)。</param>
        /// <returns>IStreamedRequest型 を返します。</returns>
        public IStreamedRequest GetStreamedRequest(long contentLnegth, int additionalTimeout, IRequestType requestType)
        {
            // An empty address resolves to the base address itself in GetStreamedRequestCommon.
            return GetStreamedRequestCommon(contentLnegth, "", additionalTimeout, requestType);
        }

        /// <summary>
        /// Builds a request whose body the caller writes later. The returned HttpStreamedRequest
        /// holds the open request stream, the request and this connection.
        /// </summary>
        private IStreamedRequest GetStreamedRequestCommon(long contentLnegth, string address, int additionalTimeout, IRequestType requestType)
        {
            HttpTrace.TraceSource.Trace(string.Format("HttpConnection.GetStreamedRequestCommon({0},{1},{2},{3})", contentLnegth, address, additionalTimeout, requestType));
            if (address == null)
            {
                throw new ArgumentNullException("address");
            }
            if (!mIsConnected)
            {
                throw new InvalidOperationException(Resources.ErrorClosed);
            }
            // The address is resolved as in RequestTo. For example, "" gives the base address and
            // "x" replaces the last segment of the base path.
            Uri tempUri = new Uri(mBaseAddress, address);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(tempUri);
            SetRequestHeader(request, additionalTimeout, requestType);
            // This check must follow SetRequestHeader, because the method becomes "POST" only
            // there. A request type set to GetRequest leaves the default "GET" and is rejected.
            if (request.Method.Equals("GET"))
            {
                throw new ArgumentException(Resources.ErrorCannotUseGetMethod, "requestType");
            }
            request.KeepAlive = true;
            // The content length is fixed up front, so the caller must write exactly this many
            // bytes to the stream returned below.
            request.ContentLength = contentLnegth;
            // GetRequestStream opens the connection at this point, before any body data exists.
            Stream stream = (Stream)request.GetRequestStream();

            return new HttpStreamedRequest(stream, request, this);
        }

        /// <summary>
        /// Applies per-request settings. A request type whose Protocol is not "http" is rejected,
        /// and a null one becomes a default HttpRequestType: POST, empty headers and cookies,
        /// buffering on.
        /// </summary>
        private void SetRequestHeader(HttpWebRequest request, int additionalTimeout, IRequestType requestType)
        {
            HttpRequestType httpRequestType;
            if (requestType != null)
            {
                if (!requestType.Protocol.Equals("http"))
                {
                    throw new ArgumentException("requestType");
                }
                httpRequestType = requestType as HttpRequestType;
            }
            else
            {
                httpRequestType = new HttpRequestType();
            }

            // ReviseTimeout may throw ArgumentOutOfRangeException before anything is sent.
            request.Timeout = ReviseTimeout(additionalTimeout);
            // With a null proxy, requests go directly to the host and any system proxy setting is
            // ignored.
            request.Proxy = null;

            // The ServicePoint is shared by every request to the same host, so this setting and
            // the limits below also affect other requests to that endpoint.
            request.ServicePoint.UseNagleAlgorithm = false;
            request.Credentials = new NetworkCredential("USERNAME_PLACEHOLDER", "PASSWORD_PLACEHOLDER");
            // PreAuthenticate sends the Authorization header on later requests to the same URI
            // without waiting for a 401 challenge.
            request.PreAuthenticate = true;
            if (httpRequestType.Headers != null)
            {
                // The caller's header collection replaces the request's headers rather than being
                // merged into them.
                request.Headers = httpRequestType.Headers;
            }
            if (httpRequestType.Cookies != null)
            {
                // A new CookieContainer is built for each request, so only the caller's cookies
                // are sent and no cookies carry over between calls.
                request.CookieContainer = new CookieContainer();
                request.CookieContainer.Add(httpRequestType.Cookies);
            }

            // These limits are read from HttpSystem on every request, so a value set through
            // HttpSystem affects the requests built after it.
            request.ServicePoint.ConnectionLimit = HttpSystem.ConnectionLimit;
            request.ServicePoint.MaxIdleTime = HttpSystem.MaxIdleTime;

            // Only PostRequest changes the method. GetRequest keeps the default GET along with the
            // default Expect100Continue and buffering settings.
            if (httpRequestType.HttpMethod == HttpRequestType.HttpMethods.PostRequest)
            {
                request.Method = "POST";
                // Without Expect100Continue the body goes out at once, with no extra round trip to
                // wait for "100 Continue".
                request.ServicePoint.Expect100Continue = false;	// コネクションを再利用するため
                // When buffering is false, the body is sent without a copy being kept in memory,
                // which depends on ContentLength having been set.
                request.AllowWriteStreamBuffering = httpRequestType.AllowWriteStreamBuffering;
            }
        }

        /// <summary>
        /// HTTP通信にてストリーミング送信を行う場合に利用する、ストリーミング処理用のストリームを生成します。
        /// </summary>
        /// <param name="contentLnegth">送信データの長さを表す、値です。</param>
        /// <param name="address">接続するアドレスです。</param>
        /// <returns>IStreamedRequest型 を返します。</returns>
        public IStreamedRequest GetStreamedRequest(long contentLnegth, string address, int additionalTimeout)
        {
            // This overload passes a null request type, which SetRequestHeader turns into a
            // default POST.
            return GetStreamedRequest(contentLnegth, address, additionalTimeout, null);
        }

        /// <summary>
        /// HTTP通信にてストリーミング送信を行う場合に利用する、ストリーミング処理用のストリームを生成します。
        /// </summary>
        /// <param name="contentLnegth">送信データの長さを表す、値です。</param>
        /// <param name="address">接続するアドレスです。</param>
        /// <param name="requestType">送信リクエストタイプ。</param>
        /// <returns>IStreamedRequest型 を返します。</returns>
        public IStreamedRequest GetStreamedRequest(long contentLnegth, string address, IRequestType requestType)
        {
            return GetStreamedRequest(contentLnegth, address, 0, requestType);
        }

        /// <summary>
        /// HTTP通信にてストリーミング送信を行う場合に利用する、ストリーミング処理用のストリームを生成します。
        /// </summary>
        /// <param name="contentLnegth">送信データの長さを表す、値です。</param>
        /// <param name="address">接続するアドレスです。</param>
        /// <param name="requestType">送信リクエストタイプ。</param>
        /// <param name="additionalTimeout">応答待機する時間に追加する時間(ミリ秒)。</param>
        /// <returns>IStreamedRequest型 を返します。</returns>
        public IStreamedRequest GetStreamedRequest(long contentLnegth, string address, int additionalTimeout, IRequestType requestType)
        {
            return GetStreamedRequestCommon(contentLnegth, address, additionalTimeout, requestType);
        }

        #region IDisposable メンバ

        /// <summary>
        /// 使用中のリソースを全てを破棄します。
        /// </summary>
        public void Dispose()
        {
            // Dispose releases only the license and leaves the connected flag as it is, unlike
            // Close.
            if (license != null) license.Dispose();
        }

        #endregion

        #region IConnection メンバ

        /// <summary>
        /// HttpConnectionが操作対象としているEndpointのコネクション情報を格納/参照するためのプロパティを取得または設定します。
        /// </summary>
        /// <value>IConnectionOptions型 を返します。</value>
        /// <exception cref="NotSupportedException">値の取得、格納処理を行った場合に常にスローされます。
        /// この機能は未サボートです。
        /// </exception>
        public IConnectionOptions ConnectionOptions
        {
            get
            {
                // Both accessors throw NotSupportedException on every call.
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        #endregion
    }
}
