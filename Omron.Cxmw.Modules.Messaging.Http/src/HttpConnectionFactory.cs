/*
 * Creates HttpConnection instances for the IConnectionFactory contract, passing the URL on so the
 * constructor validates it and runs the license check.
 */
namespace Omron.Cxmw.Modules.Messaging
{
    /// <summary>
    /// HttpConnectionインスタンスを作成します。
    /// </summary>
    public class HttpConnectionFactory : IConnectionFactory
    {

        #region IConnectionFactory メンバ

        /// <summary>
        /// HttpConnectionインスタンスを作成し返します。
        /// </summary>
        /// <param name="url">HttpConnectionインスタンスに設定するベース アドレスです。</param>
        /// <returns>HttpConnectionインスタンスを返します。</returns>
        public IConnection CreateInstance(string url)
        {
            return new HttpConnection(url);
        }

        #endregion
    }
}
