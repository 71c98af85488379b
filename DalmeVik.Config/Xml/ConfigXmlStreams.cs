using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace DalmeVik.Config.Xml
{
	/// <summary>
	/// XML 스트림 생성을 위한 유틸리티 함수
	/// </summary>
	public class ConfigXmlStreams
	{
		/// <summary>
		/// XML 스트림 생성을 위한 유틸리티 함수<br>
		/// 인코딩 시에 UTF-8을 기본으로 함.
		/// </summary>
		/// <param name="xmlName">
		/// XML 파일명
		/// </param>
		/// <returns>XmlWriter를 반환</returns>
		public static XmlWriter GetXmlWriter(string xmlName)
		{
			XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();

			// CloseOutput makes closing the writer also close the file stream it opened.
			xmlWriterSettings.CloseOutput = true;
			xmlWriterSettings.Indent = true;
			xmlWriterSettings.Encoding = System.Text.Encoding.UTF8;

			return XmlWriter.Create(xmlName, xmlWriterSettings);
		}

		/// <summary>
		/// XML Schema 읽기 중의 검증 이벤트 처리 (무시함)
		/// </summary>
		private static void XmlShemaValidation(object sender, ValidationEventArgs e)
		{
		}

		/// <summary>
		/// Xml Schema 파일에서 Schema를 읽음.
		/// </summary>
		/// <param name="schemaName">Xml Schema 파일명</param>
		/// <returns>XmlSchema</returns>
		private static XmlSchema GetXmlSchema(string schemaName)
		{
			using (XmlTextReader schemaReader = new XmlTextReader(schemaName))
			{
				// DTDs are refused in the schema file so no external entities are resolved while
				// reading it.
				schemaReader.DtdProcessing = DtdProcessing.Prohibit;
				// Problems in the schema file go to a handler that ignores them, so a faulty schema
				// still loads without raising an exception.
				return XmlSchema.Read(schemaReader, new ValidationEventHandler(XmlShemaValidation));
			}
		}

		/// <summary>
		/// XML 파일로 XmlReader를 생성함.
		/// </summary>
		/// <param name="xmlName">XML 파일명</param>
		/// <returns>XmlReader</returns>
		public static XmlReader GetXmlReader(string xmlName)
		{
			return XmlReader.Create(xmlName);	
		}

		/// <summary>
		/// XML 파일로 XmlReader를 생성함.
		/// </summary>
		/// <param name="xmlName">XML 파일명</param>
		/// <param name="schemaName">Xml Schema 파일명</param>
		/// <returns>XmlReader</returns>
		public static XmlReader GetXmlReader(string xmlName, string schemaName)
		{
			// The XmlTextReader is wrapped so DTD prohibition applies beneath the validating
			// reader built from these settings.
			XmlTextReader xmlReader = new XmlTextReader(xmlName);
			XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();

			xmlReader.DtdProcessing = DtdProcessing.Prohibit;
			xmlReaderSettings.ValidationType = ValidationType.Schema;
			// The schema is read from disk on every call; nothing is cached.
			xmlReaderSettings.Schemas.Add(GetXmlSchema(schemaName));
			return XmlReader.Create(xmlReader, xmlReaderSettings);
		}
	}
}
