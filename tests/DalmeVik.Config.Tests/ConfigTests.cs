/*
 * Exercises the configuration library on files in a per-test temporary folder: ConfigSerializer
 * round trips and the backup it keeps, the mapping of read failures to the library's exception
 * types, PatternMatch wildcards, and ConfigDirectory's choice of target folder. TempFolderTests
 * creates a fresh folder for each test instance and deletes it with its contents in Dispose, which
 * xUnit calls after each test, so tests share no files. Sample is the plain type serialized
 * throughout.
 */
using System;
using System.IO;
using DalmeVik.Config;
using DalmeVik.Config.IO;
using DalmeVik.Config.Text;
using DalmeVik.Config.Xml;
using Xunit;

namespace DalmeVik.Config.Tests
{
	public class Sample
	{
		public string Name;
		public int Count;
	}

	/// <summary>
	/// A test class with a new temporary folder for each test, deleted after it.
	/// </summary>
	public abstract class TempFolderTests : IDisposable
	{
		/// <summary>
		/// The "N" format gives 32 hex digits without hyphens, so each instance gets its own folder
		/// name.
		/// </summary>
		protected readonly string dir = Path.Combine(Path.GetTempPath(), "dvtest-" + Guid.NewGuid().ToString("N"));

		protected TempFolderTests()
		{
			Directory.CreateDirectory(dir);
		}

		public void Dispose()
		{
			// Recursive, because the tests leave files such as the .bak copy behind.
			Directory.Delete(dir, true);
		}
	}

	public class ConfigTests : TempFolderTests
	{
		/// <summary>
		/// Writes the text to a file in the test folder and returns its full path for the
		/// serializer calls.
		/// </summary>
		private string Write(string name, string text)
		{
			string path = Path.Combine(dir, name);
			File.WriteAllText(path, text);
			return path;
		}

		[Fact]
		public void SerializeTwiceKeepsBackupAndReadsBack()
		{
			string file = Path.Combine(dir, "sample.xml");
			ConfigSerializer.Serialize(new Sample { Name = "first", Count = 1 }, file);
			// No file existed before the first write, so there is nothing to back up yet.
			Assert.False(File.Exists(file + ".bak"));
			ConfigSerializer.Serialize(new Sample { Name = "second", Count = 2 }, file);

			Sample now = (Sample)ConfigSerializer.Deserialize(typeof(Sample), file);
			// The .bak file holds the content that the second write replaced.
			Sample old = (Sample)ConfigSerializer.Deserialize(typeof(Sample), file + ".bak");
			Assert.Equal("second", now.Name);
			Assert.Equal(2, now.Count);
			Assert.Equal("first", old.Name);
		}

		[Fact]
		public void ReadErrorsMapToTheirExceptionTypes()
		{
			string xsd = Write("sample.xsd",
				"<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'>" +
				"<xs:element name='Sample'><xs:complexType><xs:sequence>" +
				"<xs:element name='Name' type='xs:string'/><xs:element name='Count' type='xs:int'/>" +
				"</xs:sequence></xs:complexType></xs:element></xs:schema>");
			string valid = Write("valid.xml", "<Sample><Name>a</Name><Count>3</Count></Sample>");
			// This file fails the schema, since Name is missing and "x" is not an int; it is still
			// well-formed XML.
			string invalid = Write("invalid.xml", "<Sample><Count>x</Count></Sample>");
			// Name is never closed, so this file is not well-formed; no schema is passed.
			string broken = Write("broken.xml", "<Sample><Name>a</Sample>");

			Assert.Equal(3, ((Sample)ConfigSerializer.Deserialize(typeof(Sample), valid, xsd)).Count);
			Assert.Throws<DalmeVikXmlSchemaValidationException>(() => ConfigSerializer.Deserialize(typeof(Sample), invalid, xsd));
			Assert.Throws<DalmeVikXmlException>(() => ConfigSerializer.Deserialize(typeof(Sample), broken));
			Assert.Throws<DalmeVikFileNotFoundException>(() => ConfigSerializer.Deserialize(typeof(Sample), Path.Combine(dir, "none.xml")));
			// The serializer refuses the type with no inner exception: the error itself is wrapped.
			Assert.IsType<InvalidOperationException>(Assert.Throws<DalmeVikException>(() => ConfigSerializer.Deserialize(typeof(Uri), valid)).InnerException);
		}

		[Fact]
		public void PatternMatchesWildcards()
		{
			Assert.True(new PatternMatch("a?c", StringComparison.Ordinal).Match("abc"));
			Assert.False(new PatternMatch("a?c", StringComparison.Ordinal).Match("abcd"));
			Assert.True(new PatternMatch("Tag*", StringComparison.Ordinal).Match("Tag12"));
			Assert.True(new PatternMatch("*12", StringComparison.Ordinal).Match("Tag12"));
			// The pattern is anchored at the end: "Tag123" ends in "3", not "12".
			Assert.False(new PatternMatch("*12", StringComparison.Ordinal).Match("Tag123"));
			Assert.True(new PatternMatch("t*g?2", StringComparison.OrdinalIgnoreCase).Match("TAG12"));
			// Ordinal comparison is case-sensitive, so "t" does not match "T".
			Assert.False(new PatternMatch("t*", StringComparison.Ordinal).Match("TAG"));
			// An empty input fails even against a lone star.
			Assert.False(new PatternMatch("*", StringComparison.Ordinal).Match(""));
			Assert.True(new PatternMatch("*t", StringComparison.Ordinal).Match("Start"));
			Assert.False(new PatternMatch("???*a", StringComparison.Ordinal).Match("ab"));
		}

		[Fact]
		public void TargetDirectoryFallsBackToCurrent()
		{
			Assert.Equal(dir, ConfigDirectory.SelectTargetDirectory(Path.Combine(dir, "a.xml")));
			// The file's folder does not exist, so the current directory is returned instead.
			Assert.Equal(Directory.GetCurrentDirectory(), ConfigDirectory.SelectTargetDirectory(Path.Combine(dir, "none", "a.xml")));
			Assert.Equal(Directory.GetCurrentDirectory(), ConfigDirectory.SelectTargetDirectory("a.xml"));
		}
	}
}
