using System;

namespace DalmeVik.Config.ProEasy
{
	/// <summary>
	/// PROeasy 데이타 타입
	/// </summary>
	public class ProEasyDataType
	{
		#region PROeasy에서 액세스 가능한 데이타 타입 - 기본
		/// <summary>
		/// System.Empty with Variant (VT_EMPTY)
		/// <para>아무 값이 지정되지 않은 상태</para>
		/// </summary>
		public static readonly ushort Null = 0;

		/// <summary>
		/// 1비트 워드
		/// </summary>
		public static readonly ushort Bit = 1;

		/// <summary>
		/// 부호 있는 16비트 워드
		/// </summary>
		public static readonly ushort SignedWord = 2;

		/// <summary>
		/// 부호 없는 16비트 워드
		/// </summary>
		public static readonly ushort UnsignedWord = 3;

		/// <summary>
		/// 16진수 16비트 워드
		/// </summary>
		public static readonly ushort HexWord = 4;

		/// <summary>
		/// BCD 형식 16비트 워드
		/// </summary>
		public static readonly ushort BCDWord = 5;

		/// <summary>
		/// 부호 있는 32비트 더블워드
		/// </summary>
		public static readonly ushort SignedDWord = 6;

		/// <summary>
		/// 부호 없는 32비트 더블워드
		/// </summary>
		public static readonly ushort UnsignedDWord = 7;

		/// <summary>
		/// 16진수 32비트 더블워드
		/// </summary>
		public static readonly ushort HexDWord = 8;

		/// <summary>
		/// BCD 형식 32비트 더블워드
		/// </summary>
		public static readonly ushort BCDDWord = 9;

		/// <summary>
		/// float 형식
		/// </summary>
		public static readonly ushort Float = 10;

		/// <summary>
		/// double 형식
		/// </summary>
		public static readonly ushort Double = 11;

		/// <summary>
		/// UNICODE 문자열
		/// </summary>
		public static readonly ushort String = 12;
		#endregion

		#region PROeasy에서 액세스 가능한 데이타 타입 - 확장
		/// <summary>
		/// Extended types use the high bit; 32768 is 0x8000 and 36864 is 0x9000, well above the
		/// basic codes 0 to 12.
		/// </summary>
		public static readonly ushort Group = 32768;

		public static readonly ushort SymbolSheet = 36864;
		#endregion

		#region PROeasy에서 액세스 불가능한 타입 - Pro 서버에서만 사용함
		/// <summary>
		/// 513 lies outside both the basic and the extended ranges.
		/// </summary>
		public static readonly ushort Bool = 513;
		#endregion
	}

	/// <summary>
	/// 지원 버전
	/// </summary>
	public class ProServerSupportVersion
	{
		/// <summary>
		/// 지원 버전 확인 실패
		/// </summary>
		public static readonly int NotSet = 0;

		/// <summary>
		/// E 버전이 필요 1.30에서 OPC Event Item사용을 위해 추가하고 Group 갯수 설정등의
		/// 변화가 있을 때마다 버전 업.
		/// </summary>
		public static readonly int EX_1_30 = 5300;
	}

	/// <summary>
	/// HMI 노드타입
	/// </summary>
	public class NodeTypeEX
	{
		/// <summary>
		/// These node type codes are not consecutive; compare against the constants, not against
		/// ranges.
		/// </summary>
		public static readonly byte NPX_NodeTypeEx_ProServer = 0;
		public static readonly byte NPX_NodeTypeEx_AGP = 1;
		public static readonly byte NPX_NodeTypeEx_GP = 2;
		public static readonly byte NPX_NodeTypeEx_PC_HMI = 3;
		public static readonly byte NPX_NodeTypeEx_LT = 65;
		public static readonly byte NPX_NodeTypeEx_GP4000 = 33;
		public static readonly byte NPX_NodeTypeEx_SP5000 = 129;
		public static readonly byte NPX_NodeTypeEx_ST6000 = 49;
	}

	/// <summary>
	/// NPX_SymbolInformation구조체에 코멘트를 더한 
	/// NPX_SymbolInformationEX 구조체
	/// </summary>
	public struct NPX_SymbolInformationEX
	{
		/// <summary>
		/// 원본 심볼 정보
		/// </summary>
		private NPX_SymbolInformation _SymbolInfo;

		/// <summary>
		/// 응용심볼에 설정된 코멘트
		/// </summary>
		private string _Comment;

		/// <summary>
		/// Internal, so only this assembly can build the struct; a default instance has a null
		/// comment and a default symbol info.
		/// </summary>
		internal NPX_SymbolInformationEX(NPX_SymbolInformation symbolInfo, string comment)
		{
			_SymbolInfo = symbolInfo;
			_Comment = comment;
		}

		/// <summary>
		/// 응용심볼 종류(NPX_AppKind 참조)
		/// </summary>
		public ushort AppKind
		{
			get
			{
				return _SymbolInfo.AppKind;
			}
		}

		/// <summary>
		/// 심볼의 Data Count
		/// </summary>
		public ushort DataCount
		{
			get
			{
				return _SymbolInfo.DataCount;
			}
		}

		/// <summary>
		/// 심볼 데이타의 전체 byte수
		/// </summary>
		public uint SizeOf
		{
			get
			{
				return _SymbolInfo.SizeOf;
			}
		}

		/// <summary>
		/// 응용심볼의 이름
		/// </summary>
		public string SymbolName
		{
			get
			{
				return _SymbolInfo.SymbolName;
			}
		}

		/// <summary>
		/// 응용심볼명에 해당하는 장치 주소
		/// </summary>
		public string DeviceAddress
		{
			get
			{
				return _SymbolInfo.DeviceAddress;
			}
		}

		/// <summary>
		/// 응용심볼에 설정된 코멘트
		/// </summary>
		public string Comment
		{
			get
			{
				return _Comment;
			}
		}
	}
}
