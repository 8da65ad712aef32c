/*
 * Holds process-wide HTTP settings: the connection limit, the idle time and the default timeout.
 * The static constructor fills them with built-in defaults and then overrides each one with a
 * positive value from the local-machine registry. HttpConnection reads DefaultTimeout when each
 * instance is created, and SetRequestHeader applies ConnectionLimit and MaxIdleTime on every
 * request. DefaultTimeout has no setter, so the registry is the only way to change it.
 */
using System;
using Microsoft.Win32;

namespace Omron.Cxmw.Modules.Messaging
{
    /// <summary>
    /// HTTP通信メッセージング機能に関する共通設定を行います。
    /// </summary>
    /// <remarks>
    /// いずれの設定もプロセスごと(AppDomainごと)の設定となります。
    /// <para>注意事項:
    /// 各プロパティ(ConnectionLimit,MaxIdleTime,DefaultTimeout)は.NET Framework標準のシステム設定に由来しており、
    /// 設定変更によるアプリケーション動作への影響を考慮する必要があります。
    /// 例えば、ConnectionLimit属性がデフォルトよりも小さくした場合には、同時に接続できるセッション数が制限されるため、
    /// セッション管理機能部では影響を受けることになります。
    /// <paramref name="DefaultTimeout"/>は、通信相手が不在な場合に返答を待機する時間であり、
    /// 長く設定した場合には、不在を認識するまでの時間がかかることになりますし、
    /// 短く設定した場合には、不在を認識するまでの時間は短くなりますが、重い処理を行っている相手の処理まで破棄してしまうことがあります。
    /// アプリケーションの設計に依存するため、運用検討を踏まえて最適な値を選定するために使用されます。
    /// <para>通信処理開始前に変更してください。また、
    /// 変更を反映するにはアプリケーションを再起動する必要があります。
    /// なお、アプリケーションは、このクラスのプロパティを通信ごと(インタンスの生成時など)に読み取ることはしません。
    /// <para>このクラスの設定を変更するのに、通信機能は必要ありません。
    /// </remarks>
    public static class HttpSystem
    {
        /// <summary>
        /// These built-in values are used when the registry key is missing, a value is absent or
        /// not positive, or reading the registry fails.
        /// </summary>
        private const int cInitial_ConnectionLimit = 10;
        private const int cInitial_MaxIdleTime = 8000;
        private const int cInitial_DefaultTimeout = 5000;

        /// <summary>
        /// プロセスに開く最大コネクション数を取得、または設定します。
        /// </summary>
        /// <value>コネクション数</value>
        /// <remarks>
        /// デフォルトは10です。0以下の値を設定した場合は<c>ArgumentOutOfRangeException</c>がスローされます。
        /// <para>変更を反映するにはアプリケーションを再起動する必要があります。
        /// なお、アプリケーションは、このクラスのプロパティを通信ごと(インタンスの生成時など)に読み取ることはありません。
        /// </remarks>
        public static int ConnectionLimit
        {
            get { return mConnectionLimit; }
            set
            {
                HttpTrace.TraceSource.Trace(string.Format("HttpSystem.set_ConnectionLimit({0})", value));
                // Zero and negative values are rejected, so the ServicePoint always gets a limit
                // of at least 1.
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }
                mConnectionLimit = value;
            }
        }

        /// <summary>
        /// プロセスに開くコネクションの最大アイドル時間を取得、または設定します。アイドル時間を過ぎたコネクションは破棄されます。
        /// </summary>
        /// <value>アイドル実施を表すミリ秒数</value>
        /// <remarks>
        /// デフォルトは8000です。0や-1を設定した場合や0以下の値を設定した場合は<c>ArgumentOutOfRangeException</c>がスローされます。
        /// <para>変更を反映するにはアプリケーションを再起動する必要があります。
        /// なお、アプリケーションは、このクラスのプロパティを通信ごと(インタンスの生成時など)に読み取ることはありません。
        /// </remarks>
        public static int MaxIdleTime
        {
            get { return mMaxIdleTime; }
            set
            {
                HttpTrace.TraceSource.Trace(string.Format("HttpSystem.set_ConnectionLeaseTimeout({0})", value));
                // Only positive millisecond values are accepted, so -1 cannot be used here to mean
                // no limit.
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }
                mMaxIdleTime = value;
            }
        }

        /// <summary>
        /// タイムアウトまでの時間を取得します。
        /// </summary>
        /// <value> タイムアウトになるまでの時間(ミリ秒)を返します。</value>
        /// <remarks>
        /// <para>変更を反映するにはアプリケーションを再起動する必要があります。
        /// なお、アプリケーションは、このクラスのプロパティを通信ごと(インタンスの生成時など)に読み取ることはしません。
        /// </remarks>
        public static int DefaultTimeout { get { return mDefaultTimeout; } }

        /// <summary>
        /// HttpSystem静的コンストラクタ（レジストリ設定値取得）
        /// </summary>
        static HttpSystem()
        {
            // The defaults are assigned before the try block, so every field has a valid value
            // even if reading the registry fails part-way.
            mConnectionLimit = cInitial_ConnectionLimit;
            mMaxIdleTime = cInitial_MaxIdleTime;
            mDefaultTimeout = cInitial_DefaultTimeout;
            // The key lives under ConnectionSystem.RootKeyPath with "\HTTP" appended, and it is
            // opened from HKEY_LOCAL_MACHINE.
            mKeyPath = ConnectionSystem.RootKeyPath + @"\HTTP";

            try
            {
                HttpTrace.TraceSource.Trace("HttpSystem() Construct");
                // The key is opened read-only, and a missing key returns null, which leads to the
                // error trace below instead of an exception.
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey(mKeyPath, false);
                if (regKey != null)
                {
                    // Values are read in a fixed order. If one read throws, for example because a
                    // value is not a DWORD, the values already read keep their registry settings
                    // and the rest keep the defaults.
                    mConnectionLimit = GetConfigValue(regKey, "ConnectionLimit",
                                                      cInitial_ConnectionLimit);
                    HttpTrace.TraceSource.TraceInformation(string.Format("HttpSystem() ConnectionLimit={0}", mConnectionLimit));
                    mMaxIdleTime = GetConfigValue(regKey, "MaxIdleTime",
                                                  cInitial_MaxIdleTime);
                    HttpTrace.TraceSource.TraceInformation(string.Format("HttpSystem() MaxIdleTime={0}", mMaxIdleTime));
                    mDefaultTimeout = GetConfigValue(regKey, "DefaultTimeout",
                                                     cInitial_DefaultTimeout);
                    HttpTrace.TraceSource.TraceInformation(string.Format("HttpSystem() DefaultTimeout={0}", mDefaultTimeout));
                }
                else
                {
                    HttpTrace.TraceSource.TraceError("HttpSystem() - Cannot open registry");
                }
            }
            catch (Exception ex)
            {
                // Any failure is only traced, so the class stays usable with whatever values were
                // assigned before the failure.
                HttpTrace.TraceSource.TraceError(string.Format("HttpSystem() - Error : {0}", ex.Message));
            }
        }

        // レジストリから設定値を取得する(正値)
        private static int GetConfigValue(RegistryKey regKey, string name, int defaultValue)
        {
            // GetValue returns defaultValue when the name is absent. The cast to int fails for any
            // value type other than a DWORD, and that failure is caught by the static constructor.
            int val = (int)regKey.GetValue(name, defaultValue);
            // Zero and negative registry values fall back to the default. For example, a
            // ConnectionLimit of 0 becomes 10.
            if (val <= 0)
            {
                HttpTrace.TraceSource.TraceInformation(string.Format("HttpSystem() {0}={1}. Invalid Parameter. Reset default value.", name, val));
                val = defaultValue;
            }
            return val;
        }

        // 設定値
        private static int mConnectionLimit;
        private static int mMaxIdleTime;
        private static int mDefaultTimeout;
        private static string mKeyPath;
    }
}
