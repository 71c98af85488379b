namespace DalmeVik.Config.ProEasy
{
	/// <summary>
	/// PROeasy API 상수
	/// </summary>
	internal class APIConstant
	{
		/// <summary>
		/// 종료 표시자. (End of symbol size in wsz)
		/// </summary>
		public const int EOSZ = 2;

		/// <summary>
		/// HMI 내에서 심볼시트의 "이름"의 길이
		/// </summary>
		public const int MAX_PS_NAME_LENZ = 64 + EOSZ;

		/// <summary>
		/// NXD의 타이틀(내부적으로는 HMI노드의 이름) 길이
		/// </summary>
		public const int MAX_NPX_TITLE_LENZ = 256 * 2;

		/// <summary>
		/// 시스템에서 지원할 수 있는 PATH 길이
		/// </summary>
		public const int MAX_PATH_LENZ = 260 * 2 + EOSZ;

		/// <summary>
		/// 프로토콜 드라이버 이름의 길이
		/// </summary>
		public const int MAX_PROTOCOL_DRIVERNAME_LENZ = 256 * 2 + EOSZ;

		/// <summary>
		/// HMI 내에서 응용심볼의 "이름"의 길이
		/// </summary>
		public const int MAX_SYMBOLNAME_LENZ = 32 * 2 + 1;

		/// <summary>
		/// 주소의 길이: 통신드라이버 및 다른 모듈에서의 설정에 따른 주소값 
		/// </summary>
		public const int MAX_DEVICEADDRESS_LENZ = 128 * 2 + 1;

		/// <summary>
		/// 어플리케이션내에서 심볼시트의 내용에 대한 설명 등을 나타내는 문자열의 길이 
		/// </summary>
		public const int MAX_SYMBOLSHEETNAME_LENZ = 64 + EOSZ;
	}
}
