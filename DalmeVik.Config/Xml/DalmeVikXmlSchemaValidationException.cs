using System;

namespace DalmeVik.Config.Xml
{
	/// <summary>
	/// XML Schema 검증 관련 에러처리 클래스.
	/// </summary>
	public class DalmeVikXmlSchemaValidationException : DalmeVikException
	{
		/// <summary>
		/// XML Schema 검증 관련 에러처리 클래스.
		/// </summary>
		public DalmeVikXmlSchemaValidationException(InvalidOperationException ex)
			: base(ex, ConfigErrorCodes.TERRCODE_OPC_TOOL_XML_SCHEMA_VALIDATION)
		{ }
	}
}
