/*
 * Tests the Music upload dialog against a kiosk started on one temp folder, with source files
 * written to a second temp folder. Each test runs Upload, which calls the private AddMusic with
 * dialog-style paths and then the save button, and then uses Songs to read the musicinfo rows
 * back. Library makes the shared 上传资源库 folders under the startup path only when they are missing,
 * so Dispose deletes only what the test created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ralvotia;
using Ralvotia.UpLoad;
using Xunit;

/// <summary>
/// Music upload: numbers after the highest one, duplicates dropped, files copied under
/// 上传资源库\歌曲 by number and rows inserted with the encoded name.
/// </summary>
public class UploadTests : IDisposable
{
    private readonly string local = Kiosk.TempDir();
    private readonly string source = Kiosk.TempDir();
    private readonly List<string> created = new List<string>();
    private readonly Form1 form;
    private readonly string songs;

    public UploadTests()
    {
        form = Kiosk.Start(local);
        songs = Library("歌曲");
    }

    public void Dispose()
    {
        form.Dispose();
        foreach (string dir in created)
        {
            Directory.Delete(dir, true);
        }
        Directory.Delete(local, true);
        Directory.Delete(source, true);
    }

    private string Library(string folder)
    {
        string root = Path.Combine(Application.StartupPath, "上传资源库");
        foreach (string dir in new[] { root, Path.Combine(root, folder) })
        {
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
                // The subfolder is inserted ahead of its root, so Dispose deletes it first.
                // Deleting the root first would take the subfolder with it, and the later delete
                // of the subfolder would throw.
                created.Insert(0, dir);
            }
        }
        return Path.Combine(root, folder);
    }

    /// <summary>
    /// Writes the file under the source folder and returns its path as the file dialog gives it.
    /// </summary>
    private string Source(string folder, string name, string text)
    {
        Directory.CreateDirectory(Path.Combine(source, folder));
        File.WriteAllText(Path.Combine(source, folder, name), text);
        // The path is joined with backslashes instead of Path.Combine, so it has the form the file
        // dialog returns. The second test turns these separators into '/'.
        return source + "\\" + folder + "\\" + name;
    }

    /// <summary>
    /// Shows the dialog, adds the files as a browse does and saves with 完成并继续.
    /// </summary>
    private void Upload(params string[] paths)
    {
        using (Music music = new Music())
        {
            music.Show();
            typeof(Music).GetMethod("AddMusic", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(string[]) }, null)
                .Invoke(music, new object[] { paths });
            Kiosk.Answer(Kiosk.Press("OK"));
            Kiosk.Call(music, "btnok_Click", null, null);
        }
    }

    private static DataRow[] Songs(params string[] numbers)
    {
        DataRow[] rows = DataHelper.GetDataTable("select * from musicinfo order by mid").Rows.Cast<DataRow>().ToArray();
        // Ordering by mid keeps the rows in insertion order, and musicnumber is compared as text.
        Assert.Equal(numbers, rows.Select(r => r["musicnumber"].ToString()));
        return rows;
    }

    [Fact]
    public void UploadNumbersFrom10001AndStoresTheEncodedName()
    {
        char ga = (char)12460;
        // Both ga+"歌.mp3" files share a name, so only the first (content "a") is stored as 10001.
        // Number 10002 is used up with no file or row behind it, and the next song gets 10003. The
        // .lrc is copied under its own name, and note.txt yields no row.
        Upload(Source("a", ga + "歌.mp3", "a"), Source("b", ga + "歌.mp3", "b"), Source("a", "歌.MP3", "cc"),
            Source("a", ga + "歌.lrc", "[00:01]"), Source("a", "note.txt", "x"));

        DataRow[] rows = Songs("10001", "10003");
        DataRow first = rows[0];
        Assert.Equal("[7]歌.mp3", first["musicname"]);
        Assert.Equal("[", first["fp"]);
        Assert.Equal("歌曲\\10001", first["encryptfilename"]);
        Assert.Equal(".mp3", first["filetype"]);
        Assert.Equal("1", first["size"].ToString());
        Assert.Equal("歌.MP3", rows[1]["musicname"]);
        Assert.Equal("g", rows[1]["fp"]);
        Assert.Equal("a", File.ReadAllText(Path.Combine(songs, "10001")));
        Assert.Equal("cc", File.ReadAllText(Path.Combine(songs, "10003")));
        Assert.Equal("[00:01]", File.ReadAllText(Path.Combine(songs, ga + "歌.lrc")));
        Assert.False(File.Exists(Path.Combine(songs, "10002")));
    }

    [Fact]
    public void NumbersJumpFrom49999To100001AndEncodedNamesInTheDatabaseAreDropped()
    {
        char ga = (char)12460;
        // Numbering follows the numeric maximum: "9" sorts after "49998" as text but is ignored
        // here. So the next songs get 49999, then 100001 (skipped past 50000), then 100002. The
        // stored "[7]旧.mp3" name makes the upload of ga+"旧.mp3" a duplicate, so it takes 100001
        // but no row or file.
        Kiosk.Exec("insert into musicinfo(musicnumber,musicname) values(?,?)", "49998", "[7]旧.mp3");
        Kiosk.Exec("insert into musicinfo(musicnumber,musicname) values(?,?)", "9", "九.mp3");

        // The folder dialog and Directory.GetFiles give '/' paths here.
        Upload(new[] { Source("a", "新.mp3", "a"), Source("a", ga + "旧.mp3", "b"), Source("a", "另.mp3", "c"),
            Source("a", "另.lrc", "[00:02]") }.Select(p => p.Replace('\\', '/')).ToArray());

        DataRow[] rows = Songs("49998", "9", "49999", "100002");
        Assert.Equal("新.mp3", rows[2]["musicname"]);
        Assert.Equal("x", rows[2]["fp"]);
        Assert.Equal("另.mp3", rows[3]["musicname"]);
        Assert.Equal("c", File.ReadAllText(Path.Combine(songs, "100002")));
        Assert.Equal("[00:02]", File.ReadAllText(Path.Combine(songs, "另.lrc")));
        Assert.False(File.Exists(Path.Combine(songs, "100001")));
    }
}
