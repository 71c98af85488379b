using System;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using DalmeVik.Config.IO;

namespace DalmeVik.Config.Xml
{
	/// <summary>
	/// C# XMLSerializer를 이용한 XML Serilaizing 방식을 이용해
	/// XML 파일을 읽고 쓰는 기능을 제공함.
	/// </summary>
	public class ConfigSerializer
	{
		/// <summary>
		/// XML 파일을 읽어 지정된 Type으로 Deserialize 함.
		/// </summary>
		/// <param name="type">Deserialize할 Type</param>
		/// <param name="fileName">Root 노드를 확인할 XML 파일</param>
		/// <exception cref="DalmeVikFileNotFoundException">
		/// 파일을 찾을 수 없음.
		/// </exception>
		/// <exception cref="DalmeVikIOException">
		/// I/O 에러
		/// </exception>
		/// <exception cref="DalmeVikSecurityException">
		/// 보안 에러
		/// </exception>
		/// <exception cref="DalmeVikUnauthorizedAccessException">
		/// 권한 없슴.
		/// </exception>
		/// <exception cref="DalmeVikXmlSchemaValidationException">
		/// XML Schema 검증 오류.
		/// </exception>
		/// <exception cref="DalmeVikXmlException">
		/// 잘못된 형식의 XML.
		/// </exception>
		/// <returns>
		/// XML 파일을 Deserialize한 Object
		/// </returns>
		public static object Deserialize(Type type, string fileName)
		{
			XmlReader reader = null;
			object result = null;

			try
			{
				// GetXmlReader runs inside the try, so a missing file or bad XML is also turned
				// into an DalmeVikException.
				reader = ConfigXmlStreams.GetXmlReader(fileName);
				XmlSerializer ser = new XmlSerializer(type);

				result = ser.Deserialize(reader);
			}
			catch (Exception ex)
			{
				// Every failure, including serializer setup errors, leaves this method only as an
				// DalmeVikException.
				throw CreateDalmeVikException(ex);
			}
			finally
			{
				// The reader is closed even when deserializing throws, releasing the file handle.
				if (reader != null)
				{
					reader.Close();
				}
			}

			return result;
		}

		/// <summary>
		/// XML 파일을 Schema로 검증하고 지정된 Type으로 Deserialize 함.
		/// </summary>
		/// <param name="type">Deserialize할 Type</param>
		/// <param name="fileName">Root 노드를 확인할 XML 파일</param>
		/// <param name="schmeName">XML을 검증할 Schema 파일</param>
		/// <exception cref="DalmeVikFileNotFoundException">
		/// 파일을 찾을 수 없음.
		/// </exception>
		/// <exception cref="DalmeVikIOException">
		/// I/O 에러
		/// </exception>
		/// <exception cref="DalmeVikSecurityException">
		/// 보안 에러
		/// </exception>
		/// <exception cref="DalmeVikUnauthorizedAccessException">
		/// 권한 없슴.
		/// </exception>
		/// <exception cref="DalmeVikXmlSchemaValidationException">
		/// XML Schema 검증 오류.
		/// </exception>
		/// <exception cref="DalmeVikXmlException">
		/// 잘못된 형식의 XML.
		/// </exception>
		/// <returns>
		/// XML 파일을 Deserialize한 Object
		/// </returns>
		public static object Deserialize(Type type, string fileName, string schmeName)
		{
			XmlReader reader = null;
			object result = null;

			try
			{
				// With a schema, validation errors surface during Deserialize, wrapped in
				// InvalidOperationException by XmlSerializer.
				reader = ConfigXmlStreams.GetXmlReader(fileName, schmeName);
				XmlSerializer ser = new XmlSerializer(type);

				result = ser.Deserialize(reader);
			}
			catch (Exception ex)
			{
				throw CreateDalmeVikException(ex);
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
			}

			return result;
		}

		/// <summary>
		/// XML Document를 XML 파일로 저장함
		/// </summary>
		/// <param name="document">Node 작업을 완료한 XmlDocument</param>
		/// <param name="fileName">XML로 저장할 파일의 경로 및 파일명</param>
		/// <exception cref="DalmeVikFileNotFoundException">
		/// 파일을 찾을 수 없음.
		/// </exception>
		/// <exception cref="DalmeVikIOException">
		/// I/O 에러
		/// </exception>
		/// <exception cref="DalmeVikSecurityException">
		/// 보안 에러
		/// </exception>
		/// <exception cref="DalmeVikUnauthorizedAccessException">
		/// 권한 없슴.
		/// </exception>
		/// <exception cref="DalmeVikXmlSchemaValidationException">
		/// XML Schema 검증 오류.
		/// </exception>
		/// <exception cref="DalmeVikXmlException">
		/// 잘못된 형식의 XML.
		/// </exception>
		public static void Serialize(XmlDocument document, string fileName)
		{
			try
			{
				// Disposing the writer also closes the file, because GetXmlWriter sets
				// CloseOutput.
				using (XmlWriter writer = ConfigXmlStreams.GetXmlWriter(fileName))
				{
					document.Save(writer);
				}
			}
			catch (Exception ex)
			{
				throw CreateDalmeVikException(ex);
			}
		}

		/// <summary>
		/// Object를 XML 파일로 저장함
		/// </summary>
		/// <param name="obj">XML로 변환할 Object</param>
		/// <param name="fileName">XML로 저장할 파일의 경로 및 파일명</param>
		/// <param name="backup">파일 백업 여부</param>
		/// <exception cref="DalmeVikFileNotFoundException">
		/// 파일을 찾을 수 없음.
		/// </exception>
		/// <exception cref="DalmeVikIOException">
		/// I/O 에러
		/// </exception>
		/// <exception cref="DalmeVikSecurityException">
		/// 보안 에러
		/// </exception>
		/// <exception cref="DalmeVikUnauthorizedAccessException">
		/// 권한 없슴.
		/// </exception>
		/// <exception cref="DalmeVikXmlSchemaValidationException">
		/// XML Schema 검증 오류.
		/// </exception>
		/// <exception cref="DalmeVikXmlException">
		/// 잘못된 형식의 XML.
		/// </exception>
		public static void Serialize(object obj, string fileName, bool backup)
		{
			XmlWriter writer = null;

			try
			{
				if (backup)
				{
					// The backup is taken before the writer is created, because creating the
					// writer truncates the existing file.
					FileBackup.Backup(fileName);
				}

				writer = ConfigXmlStreams.GetXmlWriter(fileName);
				// The runtime type of obj is used, so obj must not be null or a
				// NullReferenceException is wrapped as a general error.
				XmlSerializer ser = new XmlSerializer(obj.GetType());

				ser.Serialize(writer, obj);
				return;
			}
			catch (Exception ex)
			{
				throw CreateDalmeVikException(ex);
			}
			finally
			{
				if (writer != null)
				{
					writer.Close();
				}
			}
		}

		/// <summary>
		/// Object를 XML 파일로 저장함
		/// </summary>
		/// <param name="obj">XML로 변환할 Object</param>
		/// <param name="fileName">XML로 저장할 파일의 경로 및 파일명</param>
		/// <exception cref="DalmeVikFileNotFoundException">
		/// 파일을 찾을 수 없음.
		/// </exception>
		/// <exception cref="DalmeVikIOException">
		/// I/O 에러
		/// </exception>
		/// <exception cref="DalmeVikSecurityException">
		/// 보안 에러
		/// </exception>
		/// <exception cref="DalmeVikUnauthorizedAccessException">
		/// 권한 없슴.
		/// </exception>
		/// <exception cref="DalmeVikXmlSchemaValidationException">
		/// XML Schema 검증 오류.
		/// </exception>
		/// <exception cref="DalmeVikXmlException">
		/// 잘못된 형식의 XML.
		/// </exception>
		public static void Serialize(object obj, string fileName)
		{
			Serialize(obj, fileName, true);
		}

		/// <summary>
		/// Exception을 DalmeVikException으로 변경
		/// </summary>
		private static DalmeVikException CreateDalmeVikException(Exception ex)
		{
			// A null exception has nothing to wrap.
			if (ex == null)
			{
				return null;
			}

			// Existing DalmeVikExceptions pass through unchanged so their specific error code is
			// kept.
			if (ex is DalmeVikException)
			{
				return (DalmeVikException)ex;
			}

			// FileNotFoundException derives from IOException, so it must be tested first or it
			// would map to the I/O code.
			if (ex is System.IO.FileNotFoundException)
			{
				return new DalmeVikFileNotFoundException((System.IO.FileNotFoundException)ex);
			}

			if (ex is System.IO.IOException)
			{
				return new DalmeVikIOException((System.IO.IOException)ex);
			}

			if (ex is System.Security.SecurityException)
			{
				return new DalmeVikSecurityException((System.Security.SecurityException)ex);
			}

			if (ex is UnauthorizedAccessException)
			{
				return new DalmeVikUnauthorizedAccessException((UnauthorizedAccessException)ex);
			}

			// XmlSerializer wraps read errors in InvalidOperationException; the inner exception
			// decides which code applies.
			if (ex is InvalidOperationException)
			{
				if (ex.InnerException is XmlSchemaValidationException)
				{
					return new DalmeVikXmlSchemaValidationException((InvalidOperationException)ex);
				}

				if (ex.InnerException is XmlException)
				{
					return new DalmeVikXmlException((InvalidOperationException)ex);
				}

				if (ex.InnerException is InvalidOperationException)
				{
					return new DalmeVikXmlException((InvalidOperationException)ex);
				}

				// Any other inner exception is classified by the same rules, one level down; one
				// without an inner exception is wrapped as it is.
				if (ex.InnerException != null)
				{
					return CreateDalmeVikException(ex.InnerException);
				}
			}

			return new DalmeVikException(ex);
		}

		/// <summary>
		/// Enum 리터럴 값에 대한 XML 속성값을 가져옴.
		/// </summary>
		public static string GetXmlEnumAttributeName(Enum enumeration)
		{
			// The enum value's name finds its field; a combined flags value or an undefined number
			// has no such field and fieldInfo is null.
			FieldInfo fieldInfo = enumeration.GetType().UnderlyingSystemType.GetField(enumeration.ToString());
			XmlEnumAttribute[] attribs = (XmlEnumAttribute[])fieldInfo.GetCustomAttributes(typeof(XmlEnumAttribute), true);

			if (attribs == null || attribs.Length == 0)
			{
				// Without an XmlEnum attribute the member name itself is what XmlSerializer
				// writes.
				return fieldInfo.Name;
			}

			return attribs[0].Name;
		}
	}
}
