namespace DalmeVik.Config
{
	/// <summary>
	/// Configuration 에러코드 정의.
	/// </summary>
	public class ConfigErrorCodes
	{
		/// <summary>
		/// Configuration failure의 시작 에러코드. 
		/// </summary>
		private static readonly int CONFIGERR_BIAS = unchecked((int)0xC0B00751);

		/// <summary>
		/// 노드 타입이 같지 않습니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_NODETYPE_NOT_EQUAL = CONFIGERR_BIAS + 0;

		/// <summary>
		/// 대상을 찾을 수 없습니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_NODE_NOT_FOUND = CONFIGERR_BIAS + 1;

		/// <summary>
		/// 호스트를 찾을 수 없습니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_MACHINE_NOT_FOUND = CONFIGERR_BIAS + 2;

		/// <summary>
		/// 심볼 시트를 찾을 수 없습니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_SYMBOLSHEET_NOT_FOUND = CONFIGERR_BIAS + 3;

		/// <summary>
		/// 심볼을 찾을 수 없습니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_SYMBOL_NOT_FOUND = CONFIGERR_BIAS + 4;

		/// <summary>
		/// 장치 주소가 같지 않습니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_DEVICEADDRESS_NOT_EQUAL = CONFIGERR_BIAS + 5;

		/// <summary>
		/// 잘못된 장치 주소 입니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_INVALID_DEVICEADDRESS = CONFIGERR_BIAS + 6;

		/// <summary>
		/// 태그 이름이 같지 않습니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_NOTEQUAL_NAME = CONFIGERR_BIAS + 7;

		/// <summary>
		/// 태그 데이타 타입이 같지 않습니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_NOTEQUAL_DATATYPE = CONFIGERR_BIAS + 8;

		/// <summary>
		/// 태그 데이타 포맷이 같지 않습니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_NOTEQUAL_DATACOUNT = CONFIGERR_BIAS + 9;

		/// <summary>
		/// 데이타 포맷이 지원 범위를 벗어 났습니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_DATACOUNT_RANGE = CONFIGERR_BIAS + 10;

		/// <summary>
		/// 태그 이름이 중복된것이 있습니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_DUPLICATE_NAME = CONFIGERR_BIAS + 11;

		/// <summary>
		/// OPC 데이타 접근을 지원하지 않은 버전의 NXD 파일입니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_NPX_GROUPARRAY = CONFIGERR_BIAS + 12;

		/// <summary>
		/// 태그의 수가 OPC 서버의 제한을 벗어났습니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_TAGS_COUNT_OVER = CONFIGERR_BIAS + 13;

		/// <summary>
		/// 모든 태그 합의 크기가 OPC 서버의 제한을 벗어났습니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_TAGS_SIZE_OVER = CONFIGERR_BIAS + 14;

		/// <summary>
		/// 값이 유효하지 않습니다. 
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_INVALIDVALUE = CONFIGERR_BIAS + 32;

		/// <summary>
		/// 열거형 형식 검사에 실패했습니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_INVALID_ENUM = CONFIGERR_BIAS + 33;

		/// <summary>
		/// 수치 형식 검사에 실패했습니다. 수치가 아닌 문자가 존재합니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_INVALID_NUMERIC = CONFIGERR_BIAS + 34;

		/// <summary>
		/// 수치 범위 검사에 실패했습니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_INVALID_RANGE = CONFIGERR_BIAS + 35;

		/// <summary>
		/// 문자열 길이 검사에 실패했습니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_INVALID_LENGHT = CONFIGERR_BIAS + 36;

		/// <summary>
		/// 문자 형식 검사에 실패했습니다. 문자형식에 맞지 않은 문자가 존재합니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_INVALID_CHAR = CONFIGERR_BIAS + 37;

		/// <summary>
		/// 유효하지 않은 실수 형식 입니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_INVALID_NUMERIC_FORMAT = CONFIGERR_BIAS + 38;

		/// <summary>
		/// 유효하지 않은 실수형식의 소수점 자리수 입니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_INVALID_DECIMAL_DIGITS = CONFIGERR_BIAS + 39;

		/// <summary>
		/// 유효하지 않은 범위의 하한 값입니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_INVALID_RANGE_GE_LT = CONFIGERR_BIAS + 40;

		/// <summary>
		/// 유효하지 않은 범위의 상한 값입니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_INVALID_RANGE_GT_LE = CONFIGERR_BIAS + 41;

		/// <summary>
		/// 태그의 수가 OPC 서버에서 지원하는 최대 수가 넘었습니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_CHECK_TAGS_COUNT = CONFIGERR_BIAS + 48;

		/// <summary>
		/// 모든 태그 합의 크기가 OPC 서버에서 지원하는 최대 수가 넘었습니다. 
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_CHECK_TAGS_SIZE = CONFIGERR_BIAS + 49;

		/// <summary>
		/// 잘못된 파라미터 입니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_INVALID_PARAMETER = CONFIGERR_BIAS + 50;

		/// <summary>
		/// 존재하는 이름의 항목이 있습니다.
		/// 시트 일괄 수정 툴에서 사용        
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_ITEMNAME_EXIST = CONFIGERR_BIAS + 51;

		/// <summary>
		/// 그룹배열 노드가 포함되어 있습니다.
		/// 시트 일괄 수정 툴에서 사용        
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_CONTAINS_GROUPARRAY = CONFIGERR_BIAS + 52;

		/// <summary>
		/// 가져오기에 사용된 파일에 있는 아이템의 타입이 삽입하는 위치에 있는 아이템의 타입과 일치하지 않습니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_IMPORT_ITEMTYPE_UNMATCH = CONFIGERR_BIAS + 53;

		/// <summary>
		/// OPC 서버 정보가 등록되지 않았습니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_OPCSERVER_NOT_REGISTERED = CONFIGERR_BIAS + 54;

		/// <summary>
		/// OPC 서버 연결 실패했습니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_FAILED_CONNECT_OPCSERVER = CONFIGERR_BIAS + 55;

		/// <summary>
		/// OPC 서버의 종료 요청에 실패했습니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_FAILED_SHUTDOWN_REQUEST_OPCSERVER = CONFIGERR_BIAS + 56;

		/// <summary>
		/// 파일을 찾을 수 없습니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_FILE_NOT_FOUND = CONFIGERR_BIAS + 57;

		/// <summary>
		/// I/O 에러가 발생했습니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_IO = CONFIGERR_BIAS + 58;

		/// <summary>
		/// 보안 에러가 발생했습니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_SECURITY = CONFIGERR_BIAS + 59;

		/// <summary>
		/// 권한 부재로 파일에 접근할 수 없었습니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_UNAUTHORIZED_ACCESS = CONFIGERR_BIAS + 60;

		/// <summary>
		/// XML 스키마 검사에 실패했습니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_XML_SCHEMA_VALIDATION = CONFIGERR_BIAS + 61;

		/// <summary>
		/// 올바르지 않은 XML 문서 입니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_INVALID_XML_DOCUMENT = CONFIGERR_BIAS + 62;

		/// <summary>
		/// OPC TagLink 값이 없기 때문에 파일에 쓰지 않습니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_SAVE_EMPTY_NPX = CONFIGERR_BIAS + 63;

		/// <summary>
		/// OPC TagLink 파일을 열 수 없습니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_FILE_OPEN_FAILED = CONFIGERR_BIAS + 64;

		/// <summary>
		/// 같은 노드에 스캔주기가 중복으로 등록되어 있습니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_DUPLICATION_SCANCYCLE = CONFIGERR_BIAS + 65;

		/// <summary>
		/// 알 수 없는 오류가 발생했습니다.
		/// </summary>
		public static readonly int TERRCODE_OPC_TOOL_GENERAL_ERROR = CONFIGERR_BIAS + 79;
	}
}
