using System;
using System.Xml;

namespace DalmeVik.Config.Xml
{
	/// <summary>
	/// XML 문서 에러 처리 클래스.
	/// </summary>
	public class DalmeVikXmlException : DalmeVikException
	{
		/// <summary>
		/// XML 문서 에러 처리 클래스.
		/// </summary>
		public DalmeVikXmlException(InvalidOperationException ex)
			: base(ex, ConfigErrorCodes.TERRCODE_OPC_TOOL_INVALID_XML_DOCUMENT)
		{ }
	}
}
