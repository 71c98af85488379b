using System;
using DalmeVik.Config.ProEasy;

namespace DalmeVik.Config
{
	/// <summary>
	/// DALMEVIK Exception 예외 처리 클래스
    /// 에러코드를 보관하고, 에러코드에 해당하는 오류 메시지를 제공함.
	/// Exception을 상속하므로 Exception과 사용방법은 동일함.
	/// </summary>
	public class DalmeVikException : Exception
	{
		private int _ErrorCode;

		/// <summary>
		/// 에러코드를 매개변수로 받아 예외를 생성함.
		/// </summary>
		protected DalmeVikException(int errorCode)
		{
			// ErrorCode is set through the protected setter, so subclasses can change it later.
			ErrorCode = errorCode;
		}

		/// <summary>
		/// XML Validation Check, File IO 에러 등 C# 레벨에서 발생하는 예외를 감쌈.
		/// <br>기타 에러코드 'ConfigErrorCodes.TERRCODE_OPC_TOOL_GENERAL_ERROR'을 
		/// <br>사용함.
		/// </summary>
		public DalmeVikException(Exception exception)
			: base(exception.Message, exception)
		{
			// Wrapped exceptions without a specific code all share the general error code.
			ErrorCode = ConfigErrorCodes.TERRCODE_OPC_TOOL_GENERAL_ERROR;
		}

		/// <summary>
		/// 원래 예외와 에러코드를 매개변수로 받아 예외를 생성함.
		/// </summary>
		protected DalmeVikException(Exception exception, int errorCode)
			: base(exception.Message, exception)
		{
			ErrorCode = errorCode;
		}

		/// <summary>
		/// 에러코드
		/// </summary>
		public int ErrorCode
		{
			get
			{
				return _ErrorCode;
			}
			protected set
			{
				_ErrorCode = value;
			}
		}

		/// <summary>
		/// 에러코드에 해당하는 오류 메시지.
		/// </summary>
		public override string Message
		{
			get
			{
				// Message always comes from the error code table, never from the wrapped
				// exception's text, which stays available through InnerException.
				return ProEasyAPI.EasyLoadErrorMessage(ErrorCode);
			}
		}
	}
}
