/*
 * Carries the details of an HTTP error reply: the response, its status code and three fields
 * parsed from the reply's "Error" header. HttpConnection builds one when GetResponse fails with a
 * protocol error, appending GetMessage's text to the message. GetMessage maps the numeric status
 * codes in its table to fixed English text and returns an empty string for any other code.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;

namespace Omron.Cxmw.Modules.Messaging
{
    /// <summary>
    /// 通信での発生した例外を格納するクラス
    /// </summary>
    /// <remarks>
    /// サーバエラーが発生した場合に、原因特定するために、お使いください。
    /// </remarks>
    public class HttpException : Exception
    {
        /// <summary>
        /// mResponse stays null when there is no inner exception or it carries no response. In that
        /// case the status code keeps its default and the three strings stay empty.
        /// </summary>
        private HttpWebResponse mResponse = null;
        private HttpStatusCode mStatusCode;
        private string mErrorCode = "";
        private string mErrorContent = "";
        private string mProgram = "";

        /// <summary>
        /// <see cref="HttpException"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">文字列説明</param>
        /// <param name="innerException">発生と同時にスローされる例外の参照</param>
        public HttpException(string message, WebException innerException) : base(message, innerException)
        {
            // The inner response must be an HttpWebResponse, or this cast throws.
            if (innerException != null)
            {
                mResponse = (HttpWebResponse)innerException.Response;
            }
            if (mResponse != null)
            {
                mStatusCode = mResponse.StatusCode;
                // Without an "Error" header, Program, ErrorCode and ErrorContent all stay empty.
                string errStr = mResponse.Headers["Error"];
                if (errStr != null)
                {
                    // The first alternative expects at least three space-separated parts, and the
                    // second accepts two. For example, "prog E1 some text" gives program "prog",
                    // errCode "E1" and errContent "some text". The content stops at the first
                    // character outside printable ASCII.
                    MatchCollection mc = Regex.Matches(
                        errStr,
                        @"\s*(?<program>[^\s]+)\s+(?<errCode>[^\s]+)\s+(?<errContent>[\x20-\x7e]+)" +
                        @"|" +
                        @"\s*(?<program>[^\s]+)\s+(?<errCode>[^\s]+)\s*",
                        RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    // Only the first match is used. When the two-part alternative matches, the
                    // errContent group did not take part, so its Value is the empty string.
                    if (mc.Count > 0)
                    {
                        mProgram = mc[0].Groups["program"].Value;
                        mErrorCode = mc[0].Groups["errCode"].Value;
                        mErrorContent = mc[0].Groups["errContent"].Value;
                    }
                }
            }
        }

        /// <summary>
        /// HTTPのレスポンスオブジェクトを取得します。
        /// </summary>
        /// <value> HttpWebResponse型を返します。</value>
        public HttpWebResponse Response
        {
            get { return mResponse; }
        }

        /// <summary>
        /// HTTPのステータスコードを取得します。
        /// </summary>
        /// <value>HttpStatusCode型を返します。</value>
        public HttpStatusCode StatusCode
        {
            get { return mStatusCode; }
        }

        /// <summary>
        /// サーバから返ってくるレスポンスの付属データ、エラーコードを取得できます。
        /// </summary>
        /// <value>Error Codeを返します。</value>
        /// <remarks>
        /// 詳細はドキュメントを参照してください。
        /// </remarks>
        public string ErrorCode
        {
            get { return mErrorCode; }
        }

        /// <summary>
        /// サーバから返ってくるレスポンスの付属データ、エラー先の詳細情報を取得できます。
        /// </summary>
        /// <value>エラー先のContentを返します。</value>
        public string ErrorContent
        {
            get { return mErrorContent; }
        }

        /// <summary>
        /// サーバから返ってくるレスポンスの付属データ、エラー先のプログラム名を取得できます。
        /// </summary>
        /// <value>プログラム名を返します。</value>
        public string Program
        {
            get { return mProgram; }
        }

        /// <summary>
        /// HTTPのステータスコードに対応した説明
        /// </summary>
        public string StatusCodeDescription
        {
            // The description is computed from the stored status code on each read, so it is empty
            // for codes outside GetMessage's table.
            get { return GetMessage(mStatusCode); }
        }

        /// <summary>
        /// HTTPのステータスコードから各説明を取得するメソッドです。
        /// </summary>
        /// <param name="code">HttpStatus</param>
        /// <returns>エラーメッセージ</returns>
        public static string GetMessage(HttpStatusCode code)
        {
            string message = "";
            // The status is compared as a plain integer, because these codes are not named members
            // of HttpStatusCode. Several codes map to the same "Unexpected error" text.
            switch ((int)code)
            {
                case 900:
                    message = "Unexpected error";
                    break;
                case 901:
                    message = "Invalid header (Conetent-Length)";
                    break;
                case 902:
                    message = "Invalid header (Cookie)";
                    break;
                case 903:
                    message = "Invalid header (Host)";
                    break;
                case 904:
                    message = "Invalid command";
                    break;
                case 905:
                    message = "Invalid argument";
                    break;
                case 910:
                    message = "Unexpected error";
                    break;
                case 911:
                    message = "Session count is already max";
                    break;
                case 920:
                    message = "Unexpected error";
                    break;
                case 921:
                    message = "Already locked by others";
                    break;
                case 922:
                    message = "Failed to file-lock. Resource busy.";
                    break;
                case 923:
                    message = "Failed to file-unlock. Resource busy.";
                    break;
                case 924:
                    message = "Hash values differ";
                    break;
                case 925:
                    message = "No such file";
                    break;
                case 991:
                    message = "Subsystem error";
                    break;
            }
            return message;
        }
    }
}
