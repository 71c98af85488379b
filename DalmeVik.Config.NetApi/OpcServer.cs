/*
 * Wraps an out-of-process COM server found by ProgID. The constructor resolves the COM type.
 * Connect creates a single instance and keeps it until Disconnect or Dispose releases it.
 * IsExecuting reads the registered executable path and looks for a running process with that file.
 * ShutdownRequest connects first, then calls IPeltetroShutdown on the instance and wraps any
 * failure in the OPC exception types.
 */
namespace DalmeVik.Config.NetApi
{
	using System;

	using System.Runtime.InteropServices;
	using DalmeVik.Config.NetApi.Rcw;

	using Microsoft.Win32;
	using System.IO;
	using System.Diagnostics;

	/// <summary>
	/// OPCサーバを管理するクラスです。
	/// </summary>
	public class OpcServer : IPeltetroShutdown, IDisposable
	{
		#region 通信

		/// <summary>
		/// OPC サーバを初期化します。
		/// </summary>
		/// <param name="progID"></param>
		public OpcServer(string progID)
		{
			Initialize(progID);
		}

		/// <summary>
		/// このサーバが起動中か否かを示す値を取得します。
		/// </summary>
		/// <value>このサーバが起動中の場合は true。それ以外の場合は false。</value>
		public bool IsExecuting
		{
			get
			{
				RegistryKey localServerSubKey = null;
				try
				{
					// The LocalServer32 default value holds the server executable's path.
					localServerSubKey = Registry.ClassesRoot.OpenSubKey("CLSID\\{" + _OpcServerType.GUID + "}\\LocalServer32");
					if (localServerSubKey == null)
					{
						throw new OPCServerRegistrationException();
					}

					string serverName = (string)localServerSubKey.GetValue(String.Empty);
					if (String.IsNullOrEmpty(serverName))
					{
						throw new OPCServerRegistrationException();
					}

					foreach (Process process in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(serverName)))
					{
						// Each Process is disposed, including those left after an early return.
						using (process)
						{
							if (process != null && String.Compare(serverName, process.MainModule.FileName, true) == 0)
							{
								return true;
							}
						}
					}
					return false;
				}
				finally
				{
					if (localServerSubKey != null)
					{
						localServerSubKey.Close();
					}
				}
			}
		}

		private Type _OpcServerType;

		/// <summary>
		/// OPC サーバを初期化します。
		/// </summary>
		/// <param name="progID"></param>
		private void Initialize(string progID)
		{
			// GetTypeFromProgID returns null for an unregistered ProgID, which is reported as a
			// registration error.
			_OpcServerType = Type.GetTypeFromProgID(progID);
			if (_OpcServerType == null)
			{
				throw new OPCServerRegistrationException();
			}
		}

		private object _opcServer = null;

		/// <summary>
		/// OPCサーバと接続します。
		/// </summary>
		public void Connect()
		{
			try
			{
				// Repeated calls reuse the existing instance instead of starting another.
				if (_opcServer == null)
				{
					_opcServer = Activator.CreateInstance(_OpcServerType);
				}
			}
			catch (Exception ex)
			{
				throw new OPCServerConnectException(ex);
			}
		}

		/// <summary>
		/// OPCサーバとの接続を切断します。
		/// </summary>
		public void Disconnect()
		{
			if (_opcServer != null)
			{
				// Clearing the field after the release lets a later Connect create a fresh
				// instance.
				Marshal.ReleaseComObject(_opcServer);
				_opcServer = null;
			}
		}

		//============================================
		//		リソース取得関数
		//============================================
		private string GetStringResource(string resourceName)
		{
			return ConfigResourceManager.GetString(this.GetType(), resourceName);
		}

		#endregion // 通信

		#region 回避処理

		/// <summary>
		/// OPCサーバにシャットダウン要求を出します。
		/// </summary>
		public void ShutdownRequest()
		{
			Connect();

			// The cast queries the COM object for the interface and gives null when the server
			// lacks it.
			IPeltetroShutdown peltetroShutdown = _opcServer as IPeltetroShutdown;
			if (peltetroShutdown == null)
			{
				// GetType is used, so a subclass looks the message up under its own type name.
				throw new DalmeVikException(new Exception(GetStringResource("IPeltetroShutdownIsNotSupported")));
			}

			try
			{
				peltetroShutdown.ShutdownRequest();
			}
			catch (Exception ex)
			{
				throw new OPCServerShutdownRequestException(ex);
			}
		}

		#endregion // 回避処理

		#region IDisposable メンバ

		/// <summary>
		/// オブジェクトが占有しているリソースの解放処理を行います。
		/// </summary>
		public void Dispose()
		{
			Disconnect();
		}

		#endregion // IDisposable メンバ
	}
}
