using System;
using System.IO;
using System.Text;

namespace Omron.Cxmw.Modules.Messaging
{
	/// <summary>
	/// ストリーミング対応のリクエストを表すインタフェース
	/// </summary>
	public interface IStreamedRequest : IDisposable
	{
		/// <summary>
		/// Requestのデータ長
		/// </summary>
		long ContentLength { get; }

		/// <summary>
		/// タイムアウト時間を設定もしくは取得するプロパティ
		/// </summary>
		int Timeout { get; set; }

		/// <summary>
		/// 送信した要求に対する応答を受信し、レスポンスのインスタンスを取得します。
		/// </summary>
		/// <returns>レスポンスのインスタンスを返します。</returns>
		IResponse GetResponse();

		/// <summary>
		/// バイナリ形式のストリームを取得します。
		/// </summary>
		/// <returns>リクエストのストリームを返します。</returns>
		BinaryWriter GetBinaryWriter();

		/// <summary>
		/// テキスト形式のストリームを取得します。
		/// </summary>
		/// <returns>リクエストのストリームを返します。</returns>
		StreamWriter GetStreamWriter();

		/// <summary>
		/// テキスト形式のストリームを取得します。
		/// </summary>
		/// <param name="encoding">ストリームを書き込むのに使うエンコード方式を設定します。</param>
		/// <returns>リクエストのストリームを返します。</returns>
		StreamWriter GetStreamWriter( Encoding encoding );

		/// <summary>
		/// リクエストのストリームを閉じます。
		/// </summary>
		void Close();
	}
}
