using System;

namespace DalmeVik.Config
{
	/// <summary>
	/// 변환 관련 클래스
	/// </summary>
	public class Convert
	{
		/// <summary>
		/// 문자열로 변환 ('.NET Framework에기본제공되는 Converter)에서 float, double관련
		/// 부분에경우 실수값이 정상적으로 표시되지 않는 문제발생. 그래서 독자적으로 Converting 모듈작성.
		/// </summary>
		public static string ToString(object source)
		{
			// A null source yields an empty string rather than an exception.
			if (source == null)
			{
				return string.Empty;
			}

			Type datatype = source.GetType();

			if (datatype == typeof(float))
			{
				// The "R" round-trip format keeps enough digits that parsing the text gives back
				// the same float.
				return ((float)source).ToString("R");
			}
			else if (datatype == typeof(double))
			{
				return ((double)source).ToString("R");
			}
			else
			{
				return source.ToString();
			}
		}
	}
}
