using System;
using System.Collections;

namespace DalmeVik.Config.Text
{
	/// <summary>
	/// 문자열 패턴을 매칭 시키는 클래스<br/>
	/// 사용자가 구현한 클래스이다.<br/>
	/// 최초 형식은 C++버젼으로부터 제공되었고, 이후에 C#으로 코드를 변경했다.
	/// </summary>
	public class PatternMatch
	{
		private static readonly char CHAR_QUESTION = '?';
		private static readonly char CHAR_ASTERISK = '*';
		private static readonly char[] DivisionChars = new char[] { CHAR_QUESTION, CHAR_ASTERISK };
		private string[] _Elements;
		private StringComparison _ComparisonType;

		/// <summary>
		/// PatternMatch 클래스의 생성자
		/// </summary>
		/// <param name="pattern">패턴</param>
		/// <param name="comparisonType">대소문자 구분 옵션</param>
		public PatternMatch(string pattern, StringComparison comparisonType)
		{
			Elements = DivideElements(pattern);
			ComparisonType = comparisonType;
		}

		private string[] Elements
		{
			get
			{
				if (_Elements == null)
				{
					_Elements = new string[] { };
				}

				return _Elements;
			}
			set { _Elements = value; }
		}

		private StringComparison ComparisonType
		{
			get { return _ComparisonType; }
			set { _ComparisonType = value; }
		}

		/// <summary>
		/// 입력된 문자열이 패턴과 일치하는지 확인함.
		/// </summary>
		/// <returns>매치된 경우에는 <b>true</b></returns>
		public bool Match(string input)
		{
			int start = 0;
			bool forward = false;
			// The element after the last '*' whose literal was found, and where to look for it
			// again when a later element does not fit.
			int first = 0, retry = -1, retryStart = 0;

			if (string.IsNullOrEmpty(input))
			{
				return false;
			}

			StringComparison method = ComparisonType;

		Retry:
			for (int i = first; i < Elements.Length; i++)
			{
				string element = Elements[i];

				// A '?' skips exactly one character without checking it, so the next literal must
				// begin right after it; past the end of the input nothing can match.
				if (element == CHAR_QUESTION.ToString())
				{
					start++;

					if (start > input.Length)
					{
						return false;
					}
				}
				else if (element == CHAR_ASTERISK.ToString())
				{
					// A '*' only marks that the next literal may appear anywhere from here on; it
					// consumes nothing itself.
					forward = true;
				}
				else
				{
					int index = -1;

					if (forward)
					{
						forward = false;
						index = input.IndexOf(element, start, method);

						if (index == -1)
						{
							return false;
						}

						retry = i;
						retryStart = index + 1;
					}
					else
					{
						if (input.Length >= start + element.Length)
						{
							// Without a preceding '*', the literal must sit exactly at start; the
							// count limits the search to that spot.
							index = input.IndexOf(element, start, element.Length, method);
						}
						else
						{
							index = -1;
						}
					}

					if (index == -1)
					{
						goto Mismatch;
					}

					start = index + element.Length;
				}
			}

			// A trailing '*' accepts any remaining text; otherwise the whole input must be
			// consumed. Example: "a?c" matches "abc" but not "abcd".
			if (forward || start == input.Length)
			{
				return true;
			}

		Mismatch:
			// The last '*' takes more of the input: its literal is looked for again further on.
			// Example: "*t" matches "Start" at its second 't'.
			if (retry == -1)
			{
				return false;
			}

			first = retry;
			start = retryStart;
			forward = true;
			goto Retry;
		}

		private string[] DivideElements(string pattern)
		{
			ArrayList list = new ArrayList();

			if (!string.IsNullOrEmpty(pattern))
			{
				int index, wildcardIndex;

				// The loop moves past each wildcard found: index takes wildcardIndex, then advances by
				// one.
				for (index = 0; index < pattern.Length; index = wildcardIndex, index++)
				{
					// Example: "ab*c?" splits into "ab", "*", "c", "?".
					wildcardIndex = pattern.IndexOfAny(DivisionChars, index);

					if (wildcardIndex == -1)
					{
						list.Add(pattern.Substring(index));

						break;
					}
					else
					{
						if (wildcardIndex > index)
						{
							list.Add(pattern.Substring(index, wildcardIndex - index));
						}

						list.Add(pattern.Substring(wildcardIndex, 1));
					}
				}
			}

			return (string[])list.ToArray(typeof(string));
		}
	}
}
