namespace DalmeVik.Config.NetApi
{
	using System;
	using DalmeVik;

	/// <summary>
	/// OPC サーバのレジストリ登録エラーを表す例外です。
	/// </summary>
	public class OPCServerRegistrationException : DalmeVikException
	{
		#region 初期化

		/// <summary>
		/// OPC サーバのレジストリ登録エラーを表す例外のインスタンスを初期化します。
		/// </summary>
		public OPCServerRegistrationException()
			: base(ConfigErrorCodes.TERRCODE_OPC_TOOL_OPCSERVER_NOT_REGISTERED)
		{

		}
		#endregion // 初期化
	}

	/// <summary>
	/// OPC サーバへの接続エラーを表す例外です。
	/// </summary>
	public class OPCServerConnectException : DalmeVikException
	{
		#region 初期化

		/// <summary>
		/// OPC サーバへの接続エラーを表す例外のインスタンスを初期化します。
		/// </summary>
		public OPCServerConnectException(Exception innerException)
			: base(innerException, ConfigErrorCodes.TERRCODE_OPC_TOOL_FAILED_CONNECT_OPCSERVER)
		{

		}
		#endregion // 初期化
	}

	/// <summary>
	/// OPCサーバへのシャットダウン要求エラーを表す例外です。
	/// </summary>
	public class OPCServerShutdownRequestException : DalmeVikException
	{
		#region 初期化

		/// <summary>
		/// OPCサーバへのシャットダウン要求エラーを表す例外のインスタンスを初期化します。
		/// </summary>
		public OPCServerShutdownRequestException(Exception innerException)
			: base(innerException, ConfigErrorCodes.TERRCODE_OPC_TOOL_FAILED_SHUTDOWN_REQUEST_OPCSERVER)
		{

		}
		#endregion // 初期化
	}
}
