/*
 * Writes a sample INI file and checks IniFile.Read and Find. The sample shows that lines before
 * the first section and lines with an empty key are dropped. Text after ';' is cut, even inside a
 * value, and keys and values are trimmed. A value splits at the first '='. Lookups ignore case
 * unless the third argument asks for an exact match. Read returns false for a missing file or an
 * empty path.
 */
using System.IO;
using Xunit;

public class IniFileTests
{
    [Fact]
    public void ReadAndFindFollowTheFileFormat()
    {
        string path = Path.GetTempFileName();
        try
        {
            File.WriteAllText(path,
                "; comment\nOrphan=dropped\n[General] ; header\n  Name = Value ; trailing\nPath=a;b\nEmpty=\n" +
                "Eq=b=c\n=nokey\n[Other]\nname=second\nNAME=third\n");
            var ini = new IniFile(path);
            Assert.True(ini.Read());

            Assert.Equal("Value", ini.Find("general", "NAME"));
            Assert.Equal("a", ini.Find("General", "Path"));
            Assert.Equal("", ini.Find("General", "Empty"));
            Assert.Equal("b=c", ini.Find("General", "Eq"));
            Assert.Null(ini.Find("General", "Missing"));
            // General keeps four entries (Name, Path, Empty and Eq), because "=nokey" is dropped.
            Assert.Equal(4, ini.Find("GENERAL").Count);
            Assert.Equal("second", ini.Find("Other", "Name"));
            Assert.Empty(ini.Find(""));
            // Only General and Other count; Orphan, which comes before any section, was dropped.
            Assert.Equal(2, ini.GetAll().Count);

            Assert.Equal("Value", ini.Find("General", "Name", true));
            Assert.Null(ini.Find("general", "Name", true));
            Assert.Null(ini.Find("General", "NAME", true));
            // Other keeps both name and NAME; the lookup that ignores case returns the first of
            // them, "second".
            Assert.Equal("third", ini.Find("Other", "NAME", true));
        }
        finally
        {
            File.Delete(path);
        }

        Assert.False(new IniFile(path).Read());
        Assert.False(new IniFile("").Read());
    }
}
