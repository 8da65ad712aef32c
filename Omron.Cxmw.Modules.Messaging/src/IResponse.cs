using System.IO;
using System.Text;

namespace Omron.Cxmw.Modules.Messaging
{
	/// <summary>
	/// リクエストに対するレスポンスを表すインタフェース
	/// </summary>
	public interface IResponse : System.IDisposable
	{
		/// <summary>
		/// 応答のデータ長
		/// </summary>
		long ContentLength { get; }

		/// <summary>
		/// タイムアウト時間を設定もしくは取得するプロパティ
		/// </summary>
		int Timeout { get; set; }

		/// <summary>
		/// 応答を受信したあと、バイナリ形式のストリームを取得します。
		/// </summary>
		/// <returns>応答を受信したあとのストリームを返します。</returns>
		BinaryReader GetBinaryReader();

		/// <summary>
		/// 応答を受信したあと、テキスト形式のストリームを取得します。
		/// </summary>
		/// <returns>応答を受信したあとのストリームを返します。</returns>
		StreamReader GetStreamReader();

		/// <summary>
		/// 応答を受信したあと、テキスト形式のストリームを取得します。
		/// </summary>
		/// <param name="encodinf">ストリームを読むのに使うエンコード方式を設定します。</param>
		/// <returns>応答を受信したあとのストリームを返します。</returns>
		StreamReader GetStreamReader( Encoding encodinf );

		/// <summary>
		/// 応答を受信したあと、文字列でストリームを取得します。
		/// </summary>
		/// <returns>応答を受信したあとのストリームを文字列形式で返します。</returns>
		string GetString();

		/// <summary>
		/// 応答を受信したあと、バイナリ形式でストリームを取得します。
		/// </summary>
		/// <returns>応答を受信したあとのストリームをバイナリ形式で返します。</returns>
		byte[] GetBytes();

		/// <summary>
		/// レスポンスのストリームを閉じます。
		/// </summary>
		void Close();
	}
}
