using System.Diagnostics;
using Omron.Cxmw.Modules.Tracing;


namespace Omron.Cxmw.Modules.Messaging
{
	/// <summary>
	/// HTTPメッシングライブラリのトレースログを取得するクラス。
	/// </summary>
	/// <remarks>
	/// CustomTracing.dllに含まれる、トレースログより、主にトレースレベル関係のみを取り出し実装しています。
	/// 本ライブラリ内では、このクラスによりアクセスされ、ログが出力されます。
	/// システムログ、アプリケーションログ、通信ログに対して個別に出力するレベルを設定する機能を持ちます。
	/// 出力するマスタログについてはプログラム側からの設定は不開なものとし、以下に設定されているものとする。
	/// まずプログラム側から特に参照するキーを指定しない場合には、以下と同じキーが通信モジュール共通で参照されます。
	/// <paramref name="system.diagnostics">
	/// システムログ
	/// <c>
    /// <add name="systemDefaultTraceSource">
    /// <listeners>
    /// <add name="SYS_Log"
    /// type="Omron.Cxmw.Modules.Tracing.CustomTraceListener,CustomTracing"
    /// initializeData="C:\Program Files\Omron\" />
    /// <remove name="Default" />
    /// </listeners>
    /// </source>
		/// </c>
    /// </system.diagnostics>
    /// </paramref>
    ///<paramref name="appSettings">
    ///アプリケーションログ
    ///<c>
    ///<add key="CBASES_TRACE" value="mdson" />
    ///<add key="CBASES_APPLOG" value="false" />
    ///</c>
    ///</appSettings>
	/// <para>
	/// 変更したい場合は、アプリケーションログには、<c>CBASES_TRACE</c>、システムログには<c>TraceSource</c>に関して、
	/// キーをElementNameで指定してください。
	/// <c>CustomTraceSource</c>クラスの仕様である「SectionName/ElementName/PropertyName」を鑑みて、各キーは決まります。
	/// 必ず、ルートの要素から存在しないようにしてください。これは、デフォルト(ソースの条件にあてはまらないとき)の条件を出力してしまう。
	/// 本クラスでは、それを防ぐために使用します。</para>
	/// </remarks>
	public class HttpTrace
	{
        private static CustomTraceSource mHttpTrace;
        private static object mSync = new object();
        private static bool mInit = false;
        private static int mDataLength = 1024;

        /// <summary>
        /// TraceSourse
        /// </summary>
        /// <exception cref="ConfigurationErrorsException">ログ取得に失敗した際にスローされます</exception>
        public static CustomTraceSource TraceSource
        {
            get
            {
                // Every access goes through the lock, so the first use from any thread creates the
                // source once.
                Initialize();
                return mHttpTrace;
            }
        }

        /// <summary>
        /// データレングス
        /// </summary>
        public static int DataLength
        {
            get { return mDataLength; }
        }

        private static void Initialize()
        {
            lock (mSync)
            {
                if (mInit == false)
                {
                    mHttpTrace = new CustomTraceSource("Omron.Cxmw.Modules.Messaging.HttpNexMessaging");
                    // Only when the config file leaves the source off are the default listener
                    // removed and the registry settings loaded instead.
                    if (mHttpTrace.SourceLevels == SourceLevels.Off)
                    {
                        mHttpTrace.Listeners.Remove("Default");
                        mHttpTrace.LoadConfig(@"SOFTWARE\Omron\Tracing\HTTP");
                    }
                    // Set even when LoadConfig fails to find settings, so loading is never
                    // retried.
                    mInit = true;
                }
            }
        }
	}
}
