/*
 * Holds the per-request choices that HttpConnection.SetRequestHeader applies: the HTTP method,
 * extra headers, cookies and whether POST bodies are buffered. SetRequestHeader accepts only
 * request types whose Protocol is "http". The default method is POST; when GetRequest is chosen,
 * the request keeps HttpWebRequest's default method of GET. The streaming path refuses GetRequest.
 */
using System.Net;

namespace Omron.Cxmw.Modules.Messaging
{
    /// <summary>
    /// HttpMessageingクラスに対して与えるリクエストタイプの設定を行うクラス
    /// </summary>
    public class HttpRequestType : IRequestType
    {
        private WebHeaderCollection mHeaders;
        private CookieCollection mCookies;
        /// <summary>
        /// POST is the default, so every constructor that does not take a method produces POST
        /// requests.
        /// </summary>
        private HttpMethods mHttpMethod = HttpMethods.PostRequest;
        /// <summary>
        /// When false, SetRequestHeader turns off write-stream buffering on POST requests, so the
        /// body is sent without a copy being kept in memory.
        /// </summary>
        private bool mbuffering = true;

       /// <summary>
        /// 要求メソッド
        /// </summary>
        public enum HttpMethods
        { 
           /// <summary>
           /// GETメソッド
           /// </summary>
           GetRequest,
           /// <summary>
           /// POSTメソッド
           /// </summary>
           PostRequest
        }


        /// <summary>
        /// 基本HTTP方式、データ、ヘッダーの設定でHttpRequestTypeのインスタンスを初期化します。
        /// </summary>
        public HttpRequestType()
        {
            // Empty collections, rather than null, are created so that SetRequestHeader always
            // finds something to apply.
            mHeaders = new WebHeaderCollection();
            mCookies = new CookieCollection();
        }

        /// <summary>
        /// ユーザー定義のHTTP方式、データ、ヘッダーの設定でHttpRequestTypeのインスタンスを初期化します。
        /// </summary>
        /// <param name="httpMethod">HTTPメソッドの設定</param>
        public HttpRequestType(HttpMethods httpMethod)
        {
            mHttpMethod = httpMethod;
            mHeaders = new WebHeaderCollection();
            mCookies = new CookieCollection();
        }

        /// <summary>
        /// ユーザー定義のHTTP方式、データ、ヘッダーの設定で HttpRequestTypeのインスタンスを初期化します。
        /// </summary>
        /// <param name="headers">HTTPヘッダーの情報</param>
        public HttpRequestType(WebHeaderCollection headers)
        {
            // The given collection is stored as is, so a null here leaves the request's default
            // headers in place, and later changes to the collection show up in later requests.
            mHeaders = headers;
            mCookies = new CookieCollection();
        }

        /// <summary>
        /// ユーザー定義のHTTP方式、データ、ヘッダーの設定で HttpRequestTypeのインスタンスを初期化します。
        /// </summary>
        /// <param name="cookies">Cookie情報</param>
        public HttpRequestType(CookieCollection cookies)
        {
            mHeaders = new WebHeaderCollection();
            mCookies = cookies;
        }

        /// <summary>
        /// ユーザー定義のHTTP方式、データ、ヘッダーの設定で HttpRequestTypeのインスタンスを初期化します。
        /// </summary>
        /// <param name="httpMethod">HTTPメソッドの設定</param>
        /// <param name="cookies">Cookie情報</param>
        /// <param name="headers">HTTPヘッダーの情報</param>
        public HttpRequestType(HttpMethods httpMethod, CookieCollection cookies, WebHeaderCollection headers)
        {
            mHttpMethod = httpMethod;
            // Either argument may be null. SetRequestHeader then skips that part and keeps the
            // request's own default.
            mHeaders = headers;
            mCookies = cookies;
        }

        /// <summary>
        /// HTTPレスポンスに付属するHTTP方式をを取得、または設定できます。
        /// </summary>
        /// <value>Setコマンド等で、返ってくるHTTP方式を返します。</value>
        public HttpMethods HttpMethod
        {
            get { return mHttpMethod; }
            set { mHttpMethod = value; }
        }

        /// <summary>
        /// HTTPレスポンスに付属するCookieを取得、または設定できます。
        /// </summary>
        /// <value>Setコマンド等で、返ってくるCookie情報を返します。</value>
        public CookieCollection Cookies
        {
            get { return mCookies; }
            set { mCookies = value; }
        }

        /// <summary>
        /// HTTPレスポンスに付属するデータ取り扱い方をを取得、または設定できます。
        /// </summary>
        public bool AllowWriteStreamBuffering
        {
            get { return mbuffering; }
            set { mbuffering = value; }
        }

        /// <summary>
        /// HTTPレスポンスに付属するHttpのヘッダーをを取得、または設定できます。
        /// </summary>
        /// <value>Setコマンド等で、返ってくるヘッダーを返します。</value>
        public WebHeaderCollection Headers
        {
            get { return mHeaders; }
            set { mHeaders = value;}
        }

        #region IRequestType メンバ

        /// <summary>
        /// プロトコルを取得します。常に「HTTP」。
        /// </summary>
        public string Protocol
        {
            // This must stay exactly "http", because SetRequestHeader compares it case-sensitively
            // and throws ArgumentException for any other value.
            get { return "http"; }
        }
        #endregion
    }
}
