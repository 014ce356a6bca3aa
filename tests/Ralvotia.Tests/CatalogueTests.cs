/*
 * Checks the HTML catalogues printed for games and movies. Each test fills the game or movie table
 * through Kiosk.Exec, runs a generator (Game, Movie or Movie2, or the main window's print menu)
 * and reads the numbered pages back in the system code page. The constructor plants stale pages
 * and a stale picture in the output folder, so the exact file lists asserted afterwards also show
 * that the generator clears the folder before writing. Dispose closes the window, deletes the
 * temporary folder and removes the 打印 folder under the application path, which the menu test
 * writes into.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Ralvotia;
using Ralvotia.GetHtml;
using Xunit;

/// <summary>
/// The printed catalogues: numbered pages in the system code page, in an output folder that each
/// run wipes first.
/// </summary>
public class CatalogueTests : IDisposable
{
    /// <summary>
    /// Passed to the generators as the service number; each page is expected to end with it or
    /// contain it.
    /// </summary>
    private const string Phone = "0371-5550199";
    /// <summary>
    /// Per-test folder, also given to Kiosk.Start as the local folder; it holds the templates, the
    /// background picture and the out folder.
    /// </summary>
    private readonly string temp = Kiosk.TempDir();
    private readonly string output;
    private readonly Form1 form;

    public CatalogueTests()
    {
        // Start empties every table, so each test begins with no games and no movies.
        form = Kiosk.Start(temp);
        output = Path.Combine(temp, "out");
        Directory.CreateDirectory(output);
        // Page-9 files of both catalogues and an old game.jpg: the asserted file lists have no
        // 0009 pages, and game.jpg ends up holding the background.
        File.WriteAllText(Path.Combine(output, "游戏0009.html"), "old");
        File.WriteAllText(Path.Combine(output, "电影0009.html"), "old");
        File.WriteAllText(Path.Combine(output, "game.jpg"), "old");
    }

    public void Dispose()
    {
        form.Dispose();
        Directory.Delete(temp, true);
        // The menu test writes under the application folder rather than the temporary one, so that
        // folder is removed as well.
        string printed = Path.Combine(Program.APPPath, "打印");
        if (Directory.Exists(printed))
        {
            Directory.Delete(printed, true);
        }
    }

    /// <summary>
    /// Only number, name and file type are set; the file type picks the group a game is printed in.
    /// </summary>
    private static void Game(string number, string name, string type)
    {
        Kiosk.Exec("insert into gameinfo(gamenumber,gamename,filetype) values(?,?,?)", number, name, type);
    }

    /// <summary>
    /// Size is in bytes and is printed in whole megabytes, e.g. 3 * 1024 * 1024 shows as 3M.
    /// </summary>
    private static void Movie(string number, string name, string kind, int size)
    {
        Kiosk.Exec("insert into movieinfo(movienumber,moviename,moviekind,moviesize) values(?,?,?,?)", number, name, kind, size);
    }

    /// <summary>
    /// Ordinal order puts the ASCII game.jpg before the page names that start with CJK characters.
    /// </summary>
    private static string[] Files(string dir)
    {
        return Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
    }

    /// <summary>
    /// A page is named by its prefix plus a four-digit number, e.g. page 2 of 游戏 is 游戏0002.html; it
    /// is read with Encoding.Default, the system code page.
    /// </summary>
    private static string Read(string dir, string name, int page)
    {
        return File.ReadAllText(Path.Combine(dir, name + page.ToString("0000") + ".html"), Encoding.Default);
    }

    /// <summary>
    /// Escape makes the part match literally, so characters such as | or ? are not read as regex
    /// syntax.
    /// </summary>
    private static int Count(string text, string part)
    {
        return Regex.Matches(text, Regex.Escape(part)).Count;
    }

    [Fact]
    public void GameCatalogueFillsEightyNamesAPageAlternatingTemplatesWithinEachType()
    {
        // [7] decodes to one character, so the decoded name is 13 characters long; page 1 shows
        // only the first 12.
        Game("F001", "[7]一二三四五六七八九十甲乙", "FC");
        // F002 to F081 bring FC to 81 games: 80 fill page 1 and one spills onto page 2.
        for (int i = 2; i <= 81; i++)
        {
            Game("F" + i.ToString("000"), "n" + i, "FC");
        }
        Game("G001", "单", "GB");
        Game("M001", "[9]", "MD");
        // An empty file type: this game appears on no page.
        Game("X001", "无类", "");
        string a = Path.Combine(temp, "a.htm"), b = Path.Combine(temp, "b.htm"), bg = Path.Combine(temp, "bg.jpg");
        // The templates only echo placeholders, separated by | so each value can be checked by
        // position: slot 1 and slot 80 number and name, the page label, the type and @kf@, which
        // becomes the phone.
        File.WriteAllText(a, "A|@c1@|@n1@|@c80@|@n80@|@p@|@t@|@kf@");
        File.WriteAllText(b, "B|@c1@|@n1@|@c80@|@n80@|@p@|@t@|@kf@");
        File.WriteAllText(bg, "bg");

        // FC's 81 games fill pages 1 and 2; GB and MD get one page each, and each type starts
        // again on the first template; the game without a type is left out.
        new Game(output, Phone, a, b, bg).GetGameHtml("全部");

        // game.jpg is the background picture copied under a fixed name, replacing the stale one.
        Assert.Equal(new[] { "game.jpg", "游戏0001.html", "游戏0002.html", "游戏0003.html", "游戏0004.html" }, Files(output));
        Assert.Equal("bg", File.ReadAllText(Path.Combine(output, "game.jpg")));
        string[] pages = Enumerable.Range(1, 4).Select(p => Read(output, "游戏", p)).ToArray();
        Assert.All(pages, p => Assert.EndsWith(Phone, p));
        // The cut drops the phone after the last |, which EndsWith already checked; the type FC is
        // printed one letter per line with <br>.
        Assert.Equal("A|F001|ガ一二三四五六七八九十甲|F080|n80|第1页|F<br>C<br>|", pages[0].Substring(0, pages[0].LastIndexOf('|') + 1));
        // Page 2 uses template B; its unused 80th slot gets &nbsp; as the number and an empty
        // name.
        Assert.StartsWith("B|F081|n81|&nbsp;||第2页|F<br>C<br>|", pages[1]);
        // GB starts again on template A, while the page count carries on at 3.
        Assert.StartsWith("A|G001|单|&nbsp;||第3页|G<br>B<br>|", pages[2]);
        // A name of just [9] decodes to the single character ギ.
        Assert.StartsWith("A|M001|ギ|&nbsp;||第4页|M<br>D<br>|", pages[3]);
    }

    [Fact]
    public void GameMenuFillsEverySlotOfTheShippedTemplatesAndStopsAfterTheLastFullPage()
    {
        // 160 games of one type: exactly two full pages of 80.
        for (int i = 1; i <= 160; i++)
        {
            Game("S" + i.ToString("000"), "名" + i.ToString("000"), "FC");
        }
        // The menu takes the phone from the settings, not from an argument.
        Program._SysConfigClass.kfdh = Phone;
        // Queues an OK press for the modal message box opened during the menu run.
        Kiosk.Answer(Kiosk.Press("OK"));
        Kiosk.Call(form, "menuPrintGame_Click", form, EventArgs.Empty);

        // The menu writes into 打印\游戏 under the application path, using the shipped templates.
        string dir = Path.Combine(Program.APPPath, "打印", "游戏");
        Assert.Equal(new[] { "game.jpg", "游戏0001.html", "游戏0002.html" }, Files(dir));
        string[] pages = Enumerable.Range(1, 2).Select(p => Read(dir, "游戏", p)).ToArray();
        for (int p = 0; p < 2; p++)
        {
            // No @ left on a page means every placeholder in the shipped templates was replaced.
            Assert.DoesNotContain("@", pages[p]);
            Assert.Contains("第" + (p + 1) + "页", pages[p]);
            Assert.Contains("F<br>C<br>", pages[p]);
            Assert.Contains("game.jpg", pages[p]);
            Assert.Contains(Phone, pages[p]);
        }
        for (int row = 1; row <= 160; row++)
        {
            // Row n lands on page (n-1)/80 + 1, e.g. S080 on page 1 and S081 on page 2; the > and
            // < around the value match it as whole cell text.
            Assert.Contains(">S" + row.ToString("000") + "<", pages[(row - 1) / 80]);
            Assert.Contains(">名" + row.ToString("000") + "<", pages[(row - 1) / 80]);
        }
        // Both pages are full, so no slot is padded with &nbsp;, and the file list above shows no
        // third page.
        Assert.Equal(new[] { 0, 0 }, pages.Select(p => Count(p, "&nbsp;")));
    }

    [Fact]
    public void MovieCatalogueShowsTheFirstRowOfEachNumberTenAPage()
    {
        // Two rows share D01 and only the first, of 3 MB, is printed. Its decoded name of 19
        // characters appears cut to 18 with "...".
        Movie("D01", "[9]一二三四五六七八九十一二三四五六七八", "片", 3 * 1024 * 1024);
        Movie("D01", "下部", "片", 1);
        for (int i = 2; i <= 11; i++)
        {
            // D02 to D11 give eleven distinct numbers: ten on page 1 and D11 alone on page 2.
            Movie("D" + i.ToString("00"), "影" + i, "片", 0);
        }

        new Movie(output, Phone, "pics").GetMovieHtml("");

        Assert.Equal(new[] { "电影0001.html", "电影0002.html" }, Files(output));
        string first = Read(output, "电影", 1), second = Read(output, "电影", 2);
        // Each printed movie starts with <b>&nbsp;&nbsp;, so this count is the number of movies on
        // the page.
        Assert.Equal(10, Count(first, "<b>&nbsp;&nbsp;"));
        Assert.Equal(1, Count(second, "<b>&nbsp;&nbsp;"));
        Assert.Contains("D01&nbsp;&nbsp;ギ一二三四五六七八九十一二三四五六七...</b>", first);
        Assert.Contains("容量：3M", first);
        // The second D01 row never appears.
        Assert.DoesNotContain("下部", first);
        Assert.Contains("D10&nbsp;&nbsp;影10</b>", first);
        Assert.Contains("D11&nbsp;&nbsp;影11</b>", second);
        Assert.Contains("第2页", second);
        Assert.Contains(Phone, second);
    }

    [Fact]
    public void ShortFilmCatalogueHeadsTheKindAndFillsFortyThreeRowsAColumn()
    {
        Movie("S000", "别类", "动作", 0);
        // [10] decodes to one character, making the name 12 characters long; the cell shows 11
        // with "..." and the title attribute holds the full name.
        Movie("S001", "[10]一二三四五六七八九十一", "短片小品", 0);
        // S001 to S129 make 129 short films.
        for (int i = 2; i <= 129; i++)
        {
            Movie("S" + i.ToString("000"), "短" + i, "短片小品", 0);
        }

        new Movie2(output, Phone).GetMovieHtml();

        Assert.Equal(new[] { "电影0001.html", "电影0002.html" }, Files(output));
        string first = Read(output, "电影", 1), second = Read(output, "电影", 2);
        // Joins both pages and splits them at the column cells, dropping the text before the first
        // column; six columns result across the two pages.
        string[] columns = Regex.Split(first + second, "<td width='270' valign='top'>").Skip(1).ToArray();
        // The kind heading appears once, at the top of the first column.
        Assert.Equal(new[] { 1, 0, 0, 0, 0, 0 }, columns.Select(c => Count(c, "styleA'>短片小品</span>")));
        // The heading takes a row, so the first column holds 42 films and the next two hold 43
        // each. 42 + 43 + 43 = 128 fill page 1, and S129 sits alone on page 2.
        Assert.Equal(new[] { 42, 43, 43, 1, 0, 0 }, columns.Select(c => Count(c, "color:red")));
        // S043 opens the second column, right after the 42 films of the first.
        Assert.Contains(">S043<", columns[1]);
        Assert.Contains(">S129<", columns[3]);
        Assert.Contains("title='ク一二三四五六七八九十一'>ク一二三四五六七八九十...</td>", first);
        Assert.DoesNotContain("S000", first + second);
        Assert.Contains("第2页", second);
        Assert.Contains(Phone, second);
    }
}
