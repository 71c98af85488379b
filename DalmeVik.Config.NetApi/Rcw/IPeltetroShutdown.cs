using System;
using System.Runtime.InteropServices;

namespace DalmeVik.Config.NetApi.Rcw
{
	/// <summary>
	/// COM クライアントと対話型の OPC サーバとが、そのサーバを安全にシャットダウンさせるためのインタフェースを提供します。
	/// </summary>
	[ComVisible(false),
	 ComImport,
	 Guid("BEA2C234-3B04-4e27-9D3D-801958912267"),
	 InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPeltetroShutdown
	{
		/// <summary>
		/// OPC サーバに対して正常なシャットダウンを要求します。
		/// </summary>
		void ShutdownRequest();
	}
}
