namespace Omron.Cxmw.Modules.Messaging
{
	/// <summary>
	/// コネクションのインタフェース
	/// </summary>
	public interface IConnection : System.IDisposable
	{
		/// <summary>
		/// 接続状態を返すプロパティ
		/// </summary>
		bool IsConnected { get; }

		/// <summary>
		/// 接続先のアドレスを返すプロパティ
		/// </summary>
		string BaseAddress { get; }

		/// <summary>
		/// タイムアウト時間(msec)を設定もしくは取得するプロパティ
		/// </summary>
		int Timeout { set; get; }

		/// <summary>
		/// 受信中の受付を可能とする場合はtrue、以下はfalse
		/// </summary>
		bool EnableBlocking { set; get; }

		/// <summary>
		/// ストリーミング対応の場合はtrue、以下はfalse
		/// false:Request無しでGetResponseだと例外が投げられる
		/// </summary>
		bool CanStream { get; }

		/// <summary>
		/// コネクション独自のオプション
		/// </summary>
		IConnectionOptions ConnectionOptions { get; set; }
		
		/// <summary>
		/// レジストリに設定された値で初期化を行います。
		/// </summary>
		void Connect();

		/// <summary>
		/// 引数で設定された値で初期化を行います。
		/// </summary>
		/// <param name="uri">初期化に使用する値</param>
		void Connect( string uri );

		/// <summary>
		/// コネクションを切断します。
		/// </summary>
		void Close();

		/// <summary>
		/// パラメータを送って、パラメータから応答を取得するメソッドです。
		/// </summary>
		/// <param name="textData">送るテキスト</param>
		/// <returns>応答を返します。</returns>
		IResponse Request( string textData );

		/// <summary>
		/// パラメータを送って、パラメータから応答を取得するメソッドです。
		/// </summary>
		/// <param name="textData">送るテキスト</param>
		/// <param name="additionalTimeout">受信時の追加タイムアウト(msec)</param>
		/// <returns>応答を返します。</returns>
		IResponse Request( string textData, int additionalTimeout );

		/// <summary>
		/// パラメータを送って、パラメータから応答を取得するメソッドです。
		/// </summary>
		/// <param name="textData">送るテキスト</param>
		/// <param name="requestType">要求種別</param>
		/// <returns>応答を返します。</returns>
		IResponse Request( string textData, IRequestType requestType );

		/// <summary>
		/// パラメータを送って、パラメータから応答を取得するメソッドです。
		/// </summary>
		/// <param name="textData">送るテキスト</param>
		/// <param name="additionalTimeout">受信時の追加タイムアウト(msec)</param>
		/// <param name="requestType">要求種別</param>
		/// <returns>応答を返します。</returns>
		IResponse Request( string textData, int additionalTimeout, IRequestType requestType );
		
		/// <summary>
		/// パラメータを送って、パラメータから応答を取得するメソッドです。
		/// </summary>
		/// <param name="binaryData">送るバイナリ</param>
		/// <returns>応答を返します。</returns>
		IResponse Request( byte[] binaryData );

		/// <summary>
		/// パラメータを送って、パラメータから応答を取得するメソッドです。
		/// </summary>
		/// <param name="binaryData">送るバイナリ</param>
		/// <param name="additionalTimeout">受信時の追加タイムアウト(msec)</param>
		/// <returns>応答を返します。</returns>
		IResponse Request( byte[] binaryData, int additionalTimeout );

		/// <summary>
		/// パラメータを送って、パラメータから応答を取得するメソッドです。
		/// </summary>
		/// <param name="binaryData">送るバイナリ</param>
		/// <param name="requestType">要求種別</param>
		/// <returns>応答を返します。</returns>
		IResponse Request( byte[] binaryData, IRequestType requestType );

		/// <summary>
		/// パラメータを送って、パラメータから応答を取得するメソッドです。
		/// </summary>
		/// <param name="binaryData">送るバイナリ</param>
		/// <param name="additionalTimeout">受信時の追加タイムアウト(msec)</param>
		/// <param name="requestType">要求種別</param>
		/// <returns>応答を返します。</returns>
		IResponse Request( byte[] binaryData, int additionalTimeout, IRequestType requestType );

		/// <summary>
		/// パラメータを送って、パラメータから応答を取得するメソッドです。
		/// </summary>
		/// <param name="address">送信先アドレス</param>
		/// <param name="textData">送るテキスト</param>
		/// <returns>応答を返します。</returns>
		IResponse RequestTo( string address, string textData );

		/// <summary>
		/// パラメータを送って、パラメータから応答を取得するメソッドです。
		/// </summary>
		/// <param name="address">送信先アドレス</param>
		/// <param name="textData">送るテキスト</param>
		/// <param name="additionalTimeout">受信時の追加タイムアウト(msec)</param>
		/// <returns>応答を返します。</returns>
		IResponse RequestTo( string address, string textData, int additionalTimeout );

		/// <summary>
		/// パラメータを送って、パラメータから応答を取得するメソッドです。
		/// </summary>
		/// <param name="address">送信先アドレス</param>
		/// <param name="textData">送るテキスト</param>
		/// <param name="requestType">要求種別</param>
		/// <returns>応答を返します。</returns>
		IResponse RequestTo( string address, string textData, IRequestType requestType );

		/// <summary>
		/// パラメータを送って、パラメータから応答を取得するメソッドです。
		/// </summary>
		/// <param name="address">送信先アドレス</param>
		/// <param name="textData">送るテキスト</param>
		/// <param name="additionalTimeout">受信時の追加タイムアウト(msec)</param>
		/// <param name="requestType">要求種別</param>
		/// <returns>応答を返します。</returns>
		IResponse RequestTo( string address, string textData, int additionalTimeout, IRequestType requestType );
		
		/// <summary>
		/// パラメータを送って、パラメータから応答を取得するメソッドです。
		/// </summary>
		/// <param name="address">送信先アドレス</param>
		/// <param name="binaryData">送るバイナリ</param>
		/// <returns>応答を返します。</returns>
		IResponse RequestTo( string address, byte[] binaryData );

		/// <summary>
		/// パラメータを送って、パラメータから応答を取得するメソッドです。
		/// </summary>
		/// <param name="address">送信先アドレス</param>
		/// <param name="binaryData">送るバイナリ</param>
		/// <param name="additionalTimeout">受信時の追加タイムアウト(msec)</param>
		/// <returns>応答を返します。</returns>
		IResponse RequestTo( string address, byte[] binaryData, int additionalTimeout );

		/// <summary>
		/// パラメータを送って、パラメータから応答を取得するメソッドです。
		/// </summary>
		/// <param name="address">送信先アドレス</param>
		/// <param name="binaryData">送るバイナリ</param>
		/// <param name="requestType">要求種別</param>
		/// <returns>応答を返します。</returns>
		IResponse RequestTo( string address, byte[] binaryData, IRequestType requestType );

		/// <summary>
		/// パラメータを送って、パラメータから応答を取得するメソッドです。
		/// </summary>
		/// <param name="address">送信先アドレス</param>
		/// <param name="binaryData">送るバイナリ</param>
		/// <param name="additionalTimeout">受信時の追加タイムアウト(msec)</param>
		/// <param name="requestType">要求種別</param>
		/// <returns>応答を返します。</returns>
		IResponse RequestTo( string address, byte[] binaryData, int additionalTimeout, IRequestType requestType );


		/// <summary>
		/// ストリーミング対応のリクエストのストリームに書き込みを行います。
		/// </summary>
		/// <param name="contentLnegth">送信するデータの長さ</param>
		/// <returns>ストリーミング対応のリクエストを返します。</returns>
		IStreamedRequest GetStreamedRequest( long contentLnegth );

		/// <summary>
		/// ストリーミング対応のリクエストのストリームに書き込みを行います。
		/// </summary>
		/// <param name="contentLnegth">送信するデータの長さ</param>
		/// <param name="additionalTimeout">受信時の追加タイムアウト(msec)</param>
		/// <returns>ストリーミング対応のリクエストを返します。</returns>
		IStreamedRequest GetStreamedRequest( long contentLnegth, int additionalTimeout );

		/// <summary>
		/// ストリーミング対応のリクエストのストリームに書き込みを行います。
		/// </summary>
		/// <param name="contentLnegth">送信するデータの長さ</param>
		/// <param name="requestType">要求種別</param>
		/// <returns>ストリーミング対応のリクエストを返します。</returns>
		IStreamedRequest GetStreamedRequest( long contentLnegth, IRequestType requestType );

		/// <summary>
		/// ストリーミング対応のリクエストのストリームに書き込みを行います。
		/// </summary>
		/// <param name="contentLnegth">送信するデータの長さ</param>
		/// <param name="additionalTimeout">受信時の追加タイムアウト(msec)</param>
		/// <param name="requestType">要求種別</param>
		/// <returns>ストリーミング対応のリクエストを返します。</returns>
		IStreamedRequest GetStreamedRequest( long contentLnegth, int additionalTimeout, IRequestType requestType );

		/// <summary>
		/// ストリーミング対応のリクエストのストリームに書き込みを行います。
		/// </summary>
		/// <param name="contentLnegth">送信するデータの長さ</param>
		/// <param name="address">リクエストの送り先アドレス</param>
		/// <param name="additionalTimeout">受信時の追加タイムアウト(msec)</param>
		/// <returns>ストリーミング対応のリクエストを返します。</returns>
		IStreamedRequest GetStreamedRequest( long contentLnegth, string address, int additionalTimeout );

		/// <summary>
		/// ストリーミング対応のリクエストのストリームに書き込みを行います。
		/// </summary>
		/// <param name="contentLnegth">送信するデータの長さ</param>
		/// <param name="address">リクエストの送り先アドレス</param>
		/// <param name="requestType">要求種別</param>
		/// <returns>ストリーミング対応のリクエストを返します。</returns>
		IStreamedRequest GetStreamedRequest( long contentLnegth, string address, IRequestType requestType );

		/// <summary>
		/// ストリーミング対応のリクエストのストリームに書き込みを行います。
		/// </summary>
		/// <param name="contentLnegth">送信するデータの長さ</param>
		/// <param name="address">リクエストの送り先アドレス</param>
		/// <param name="additionalTimeout">受信時の追加タイムアウト(msec)</param>
		/// <param name="requestType">要求種別</param>
		/// <returns>ストリーミング対応のリクエストを返します。</returns>
		IStreamedRequest GetStreamedRequest( long contentLnegth, string address, int additionalTimeout, IRequestType requestType );
	}
}
