/*
 * Checks that items queued with the main window's UDM.AddDownFile are copied by the DownLoadIng
 * window into per-type folders under the local folder, logged in hdown and listed by GetALRecord.
 * Item creates each source file in a temporary folder. The copying runs on another thread, so each
 * test waits with Kiosk.Pump on a database condition before asserting. Dispose closes the window
 * and removes both folders.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ralvotia;
using Xunit;

/// <summary>
/// Copying to the local folder: LocalPath queues on its DownLoadIng, whose thread copies.
/// </summary>
public class CopyTests : IDisposable
{
    /// <summary>
    /// The copy target: Kiosk.Start stores it as the local folder (xzlj).
    /// </summary>
    private readonly string local = Kiosk.TempDir();
    private readonly string source = Kiosk.TempDir();
    private readonly Form1 form;

    public CopyTests()
    {
        form = Kiosk.Start(local);
    }

    public void Dispose()
    {
        form.Dispose();
        Directory.Delete(local, true);
        Directory.Delete(source, true);
    }

    /// <summary>
    /// The source file holds its own code, so a copied file's text shows which item it came from;
    /// the price 1.5 is what the log's hdj column should hold.
    /// </summary>
    private DownClass Item(DownType type, string code, string name)
    {
        DownClass dc = new DownClass();
        dc.DDownType = type;
        dc.DCode = code;
        dc.DName = name;
        dc.DPath = Path.Combine(source, code);
        File.WriteAllText(dc.DPath, code);
        dc.DDJ = 1.5m;
        return dc;
    }

    [Fact]
    public void SongAndLyricLandInMyMusicAndTheDownloadIsLogged()
    {
        Kiosk.Exec("insert into musicinfo(musicnumber,musicname,charm) values(?,?,?)", "10001", "歌.mp3", 3);
        // Picks the local path as the target before anything is queued, as each test that expects
        // copies does.
        form._LocalPath.SetCur();
        // The serial that the log row must carry in hxh.
        Program.XH = 7;
        DownClass song = Item(DownType.音乐, "10001", "歌.MP3");
        song.DLrcPath = Path.Combine(source, "歌.lrc");
        File.WriteAllText(song.DLrcPath, "[00:01]");
        // The same song is queued twice: the charm rises from 3 to 5, yet GetALRecord lists it
        // only once.
        form.UDM.AddDownFile(song);
        form.UDM.AddDownFile(song);
        // The charm rises after each logged row, so the second rise ends both copies.
        Kiosk.Pump(() => DataHelper.ExecuteScalar("select charm from musicinfo").ToString() == "5");

        // Songs go to My Music under the given name, with the lyric file beside them.
        Assert.Equal("10001", File.ReadAllText(Path.Combine(local, "My Music", "歌.MP3")));
        Assert.Equal("[00:01]", File.ReadAllText(Path.Combine(local, "My Music", "歌.lrc")));
        Assert.Single(form._LocalPath.GetALRecord());
        DataTable row = DataHelper.GetDataTable("select htype,hname,hdj,hxh from hdown");
        Assert.Equal("0", row.Rows[0]["htype"].ToString());
        Assert.Equal("歌.MP3", row.Rows[0]["hname"].ToString());
        Assert.Equal(1.5m, Convert.ToDecimal(row.Rows[0]["hdj"]));
        Assert.Equal("7", row.Rows[0]["hxh"].ToString());
        Assert.Equal("5", DataHelper.ExecuteScalar("select charm from musicinfo").ToString());
    }

    [Fact]
    public void EachTypeHasItsFolderAndAMissingSourceIsLoggedButNotListed()
    {
        form._LocalPath.SetCur();
        form.UDM.AddDownFile(Item(DownType.电影, "1", "film.rmvb"));
        form.UDM.AddDownFile(Item(DownType.电子书, "2", "book.txt"));
        form.UDM.AddDownFile(Item(DownType.游戏, "3", "game.nes"));
        form.UDM.AddDownFile(Item(DownType.学习资料, "4", "lesson.mp3"));
        // Study material is routed by extension: .mp3 goes to My Music and .avi to Video.
        form.UDM.AddDownFile(Item(DownType.学习资料, "5", "lesson.avi"));
        DownClass missing = Item(DownType.电影, "6", "gone.rmvb");
        // The source is gone, so no file arrives, but a log row is still written: hdown reaches
        // six while only five records are listed.
        File.Delete(missing.DPath);
        form.UDM.AddDownFile(missing);
        Kiosk.Pump(() => DataHelper.ExecuteScalar("select count(*) from hdown").ToString() == "6");

        Assert.True(File.Exists(Path.Combine(local, "Video", "film.rmvb")));
        Assert.True(File.Exists(Path.Combine(local, "Ebook", "book.txt")));
        Assert.True(File.Exists(Path.Combine(local, "Nes", "game.nes")));
        Assert.True(File.Exists(Path.Combine(local, "My Music", "lesson.mp3")));
        Assert.True(File.Exists(Path.Combine(local, "Video", "lesson.avi")));
        Assert.False(File.Exists(Path.Combine(local, "Video", "gone.rmvb")));
        Assert.Equal(5, form._LocalPath.GetALRecord().Count);
    }

    [Fact]
    public void AStopDropsTheQueue()
    {
        form._LocalPath.SetCur();
        // StopDown before queueing: the first two items are dropped, and only the third, added
        // after IsStop clears, is copied and logged.
        form._LocalPath.StopDown();
        form.UDM.AddDownFile(Item(DownType.电影, "1", "film.rmvb"));
        form.UDM.AddDownFile(Item(DownType.电影, "2", "film2.rmvb"));
        DownLoadIng copier = form._LocalPath._DownLoadIng;
        // Waits until the copier leaves the stopped state before adding the next item.
        Kiosk.Pump(() => !copier.IsStop);
        form.UDM.AddDownFile(Item(DownType.电影, "3", "film3.rmvb"));
        Kiosk.Pump(() => DataHelper.ExecuteScalar("select count(*) from hdown").ToString() == "1");

        Assert.Equal(new[] { "film3.rmvb" }, Directory.GetFiles(Path.Combine(local, "Video")).Select(Path.GetFileName));
    }

    [Fact]
    public void TheCopyWindowRefusesOnlyTheUsersClose()
    {
        DownLoadIng copier = form._LocalPath._DownLoadIng;
        // e.Cancel must be true for UserClosing and false for the other two reasons.
        foreach (CloseReason reason in new[] { CloseReason.UserClosing, CloseReason.ApplicationExitCall, CloseReason.WindowsShutDown })
        {
            FormClosingEventArgs e = new FormClosingEventArgs(reason, false);
            Kiosk.Call(copier, "DownLoadIng_FormClosing", copier, e);
            Assert.Equal(reason == CloseReason.UserClosing, e.Cancel);
        }
    }
}
