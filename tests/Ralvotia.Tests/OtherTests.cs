using System;
using System.Linq;
using Ralvotia;
using Xunit;

/// <summary>
/// Other's text rules: pinyin initials (in GB2312), full-width to half-width, and the escapes of
/// the characters the GB2312 pages cannot hold.
/// </summary>
public class OtherTests
{
    private readonly Other other = new Other();

    [Fact]
    public void GetPYCharGivesTheGB2312InitialOfTheFirstChar()
    {
        // The first and the last character of each initial's range; 亍 lies past the
        // pinyin-ordered part of GB2312.
        Func<string, string> initials = chars => string.Concat(chars.Select(c => other.GetPYChar(c.ToString())));
        Assert.Equal("abcdefghjklmnopqrstwxyz", initials("啊芭擦搭蛾发噶哈击喀垃妈拿哦啪期然撒塌挖昔压匝"));
        Assert.Equal("abcdefghjklmnopqrstwxyz*", initials("澳怖错堕贰咐过祸骏阔络穆诺沤瀑群弱所唾误迅孕座亍"));
        Assert.Equal("z", other.GetPYChar("中华"));
        Assert.Equal("h", other.GetPYChar("Hello"));
        Assert.Equal("*", other.GetPYChar(""));
    }

    [Fact]
    public void ToDBCTurnsFullWidthCharsAndTheIdeographicSpaceHalfWidth()
    {
        Assert.Equal("0123 ABC,xyz!~中。", other.ToDBC("０１２３　ＡＢＣ，ｘｙｚ！～中。"));
    }

    [Fact]
    public void JAPEncodeWritesListIndexesAndJAPUncodeRestoresThem()
    {
        // \ is entry 0, ガ 7, ギ 9, ヴ 53 and ＼ 55 of the list; カ and ツ are not in it.
        string name = "a\\bガギカツヴ＼ガ";
        string encoded = other.JAPEncode(name);
        Assert.Equal("a[0]b[7][9]カツ[53][55][7]", encoded);
        Assert.Equal(name, other.JAPUncode(encoded));
        Assert.Equal("[57]ガ", other.JAPUncode("[57][7]"));
        // A [ of the name itself is escaped too, so a bracketed number in it comes back.
        Assert.Equal("歌[1] [56]ガ[", other.JAPUncode(other.JAPEncode("歌[1] [56]ガ[")));
    }
}
