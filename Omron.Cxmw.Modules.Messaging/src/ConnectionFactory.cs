/*
 * Creates connections by mapping the scheme at the front of a URL to a connection factory type
 * registered under HKEY_LOCAL_MACHINE. The first call to CreateInstance runs Initialise, which
 * builds the scheme table once under a lock. To do so it reads the scheme, assembly and type
 * values of each registry subkey and loads each assembly. CreateInstance then takes the text
 * before "://", looks up that scheme, creates the registered type by reflection and passes it the
 * whole URL. The table is never rebuilt, so registry changes made after the first call are not
 * seen.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using Microsoft.Win32;

using Omron.Cxmw.Modules.Tracing;
using Omron.Cxmw.Modules.Messaging.Properties;


namespace Omron.Cxmw.Modules.Messaging
{
	/// <summary>
	/// コネクションの設定情報を管理する静的クラス
	/// </summary>
	public static class ConnectionSystem
	{
		private static string mKeyPath = @"SOFTWARE\Omron\NexMessaging";
		
		/// <summary>
		/// このモジュールの設定情報を保存しているレジストリパス
		/// </summary>
		public static string RootKeyPath
		{
			get { return mKeyPath; }
		}
	}

	/// <summary>
	/// コネクションの生成を行う静的クラス
	/// </summary>
	public static class ConnectionFactory
	{
		private static CustomTraceSource mTraceSource = new CustomTraceSource("Omron.Cxmw.Modules.Messaging");
		private static string mKeyPath = ConnectionSystem.RootKeyPath;

		private static bool mInitialized = false;
		private static object mSync = new object();
		/// <summary>
		/// Null until Initialise runs. Keys are scheme names, compared case-sensitively by the
		/// default comparer.
		/// </summary>
		private static Dictionary<string, SchemeInfo> mSchemes = null;

		/// <summary>
		/// 引数で与えられたURLに対するコネクションのインスタンスを生成します。
		/// </summary>
		/// <param name="url">URL</param>
		/// <returns>指定のURLに対するコネクションのインスタンスを返します。</returns>
		public static IConnection CreateInstance( string url )
		{
			mTraceSource.Trace( $"ConnectionFactory.CreateInstance({url})" );

			if( url == null )
			{
				throw new ArgumentNullException( "url" );
			}

			Initialise();

			string scheme = "";
			int index = url.IndexOf( "://" );
			if( index > 0 )
			{
				scheme = url.Substring( 0, index );
			}
			else
			{
				throw new FormatException( Resources.ErrorNoScheme );
			}

			if( mSchemes.ContainsKey( scheme ) )
			{
				SchemeInfo info = mSchemes[scheme];

				IConnectionFactory factory = null;
				try
				{
					// Uses the parameterless constructor and matches the type name ignoring case.
					// A missing type returns null, and a failed cast or constructor throws into
					// the catch below; in both cases factory stays null.
					factory = (IConnectionFactory)info.Assembly.CreateInstance( info.TypeName, true, BindingFlags.CreateInstance, null, null, null, null );
				}
				catch ( Exception e )
				{
					mTraceSource.TraceError( e.Message );
				}
				finally
				{
					// The finally turns every failure to create the factory, whether caught or a
					// null result, into NotSupportedException.
					if( factory == null )
					{
						mTraceSource.TraceError( $"Failed to create instance. Assembly:{info.Assembly.FullName}. Type:{info.TypeName}." );
						throw new NotSupportedException( Resources.ErrorInstall );
					}
				}

				return factory.CreateInstance( url );
			}
			else
			{
				throw new NotSupportedException( Resources.ErrorNoSupport );
			}
		}

		private static void Initialise()
		{
			mTraceSource.Trace( "ConnectionFactory.Initialise()" );

			// The lock makes concurrent first calls build the table only once.
			lock( mSync )
			{
				if( !mInitialized )
				{
					mSchemes = GetSchemes();

					mInitialized = true;
					mTraceSource.TraceInformation( "Scheme DB is initialised" );
				}
			}
		}

		private static Dictionary<string, SchemeInfo> GetSchemes()
		{
			mTraceSource.Trace( "ConnectionFactory.GetSchemes()" );

			Dictionary<string, SchemeInfo> schemes = new Dictionary<string, SchemeInfo>();

			// Opened read-only. If the key is absent the table stays empty, and every URL then
			// ends in NotSupportedException.
			RegistryKey moduleKey = Registry.LocalMachine.OpenSubKey( mKeyPath, false );
			if( moduleKey != null )
			{
				string[] subKeyNames = moduleKey.GetSubKeyNames();

				foreach( string keyName in subKeyNames )
				{
					RegistryKey currentKey = Registry.LocalMachine.OpenSubKey( mKeyPath + "\\" + keyName );

					string schemeName = (string)currentKey.GetValue( "scheme", string.Empty );
					string assemblyName = (string)currentKey.GetValue( "assembly", string.Empty );
					string typeName = (string)currentKey.GetValue( "type", string.Empty );

					// All three values are required. An absent value defaults to an empty string,
					// so the subkey is logged and skipped.
					if( !schemeName.Equals( string.Empty ) && !assemblyName.Equals( string.Empty ) && !typeName.Equals( string.Empty ) )
					{
						try
						{
							Assembly assembly = Assembly.Load( assemblyName );
							// A scheme name already added makes Add throw, which the catch
							// swallows, so the first subkey enumerated keeps that scheme.
							schemes.Add( schemeName, new SchemeInfo( assembly, typeName ) );

							mTraceSource.TraceInformation( $"Add to scheme DB. Scheme:{schemeName}. Assembly:{assemblyName}." );
						}
						catch
						{
							mTraceSource.TraceError( $"Failed to load assembly. Assembly:{assemblyName}." );
						}
					}
					else
					{
						mTraceSource.TraceWarning( $"Registry {keyName} is invalid. Scheme:{schemeName}. Assembly:{assemblyName}. Type:{typeName}." );
					}

					currentKey.Close();
				}

				moduleKey.Close();
			}

			return schemes;
		}

		/// <summary>
		/// Pairs a loaded assembly with the name of the factory type to create from it; both are
		/// fixed at construction.
		/// </summary>
		internal class SchemeInfo
		{
			private Assembly mAssembly;
			private string mTypeName;

			public SchemeInfo( Assembly assembly, string typeName )
			{
				this.mAssembly = assembly;
				this.mTypeName = typeName;
			}

			public Assembly Assembly
			{
				get { return this.mAssembly; }
			}

			public string TypeName
			{
				get { return this.mTypeName; }
			}
		}
	}
}
