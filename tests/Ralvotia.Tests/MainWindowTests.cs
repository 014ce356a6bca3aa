/*
 * Exercises the main window's copy controls through private fields and handlers. The constructor
 * stores a song with its lyric and a film in the 上传资源库 library under the application path, adds
 * records pointing at those files and sets the music price to 2. Tests choose a type and codes,
 * call the handlers, then wait with Kiosk.Pump for the copy list or the copied file. Dispose
 * deletes the library folder along with the temporary local folder.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Ralvotia;
using Xunit;

/// <summary>
/// The main window: copying by number and by music kind, and its menu reached by shortcut keys.
/// </summary>
public class MainWindowTests : IDisposable
{
    private readonly string local = Kiosk.TempDir();
    private readonly string library;
    private readonly Form1 form;

    public MainWindowTests()
    {
        form = Kiosk.Start(local);
        library = Path.Combine(Program.APPPath, "上传资源库");
        Directory.CreateDirectory(Path.Combine(library, "歌曲"));
        File.WriteAllText(Path.Combine(library, "歌曲", "10001"), "song");
        // The lyric lies beside the song under the decoded name with .lrc, and is copied as
        // 歌ガ.lrc.
        File.WriteAllText(Path.Combine(library, "歌曲", "歌ガ.lrc"), "lyric");
        File.WriteAllText(Path.Combine(library, "m7"), "film");
        // The name is stored encoded with JAPEncode, and the copies and lists show it decoded.
        Kiosk.Exec("insert into musicinfo(musicnumber,musicname,kinds,encryptfilename,charm) values(?,?,?,?,?)",
            "10001", new Other().JAPEncode("歌ガ.mp3"), "流行", "歌曲\\10001", 0);
        Kiosk.Exec("insert into movieinfo(movienumber,moviename,moviefiletype,encryptfilename) values(?,?,?,?)", "7", "片", ".rmvb", "m7");
        // The music price, which the song's hdown row must carry as hdj.
        Program._SysConfigClass.yydj = 2m;
    }

    public void Dispose()
    {
        form.Dispose();
        Directory.Delete(local, true);
        Directory.Delete(library, true);
    }

    private void Download(int type, string codes)
    {
        // In these tests index 0 copies music and index 1 copies movies.
        Kiosk.Field<ComboBox>(form, "cmbType").SelectedIndex = type;
        Kiosk.Field<TextBox>(form, "txtCode").Text = codes;
        Kiosk.Call(form, "btnDown_Click", null, null);
    }

    [Fact]
    public void ANumberTypedFullWidthIsCopiedToTheChosenTarget()
    {
        // Two OK presses, for the messages raised by the first and the second music Download.
        var seen = Kiosk.Answer(Kiosk.Press("OK"), Kiosk.Press("OK"));
        // No target has been chosen yet, so this only raises the message asking for a USB drive or
        // a local path.
        Download(0, "10001");
        Kiosk.Call(form, "btnLocalPath_Click", null, null);
        // The full-width digits and comma are read as half-width: 10001 is queued, and 9999 raises
        // the not-found message.
        Download(0, "１０００１，９９９９");
        Download(1, "7");
        // The song and the film make two entries in the copy list.
        Kiosk.Pump(() => Kiosk.Field<ListView>(form, "lvDown").Items.Count == 2);

        Assert.Equal(new[] { "请先选择U盘或本地路径.", "编号 9999 不存在." }, seen);
        Assert.Equal("song", File.ReadAllText(Path.Combine(local, "My Music", "歌ガ.mp3")));
        Assert.Equal("lyric", File.ReadAllText(Path.Combine(local, "My Music", "歌ガ.lrc")));
        Assert.Equal("film", File.ReadAllText(Path.Combine(local, "Video", "片.rmvb")));
        Assert.Equal("2", Convert.ToDecimal(DataHelper.ExecuteScalar("select hdj from hdown where htype=0")).ToString());
        TreeView tree = Kiosk.Field<TreeView>(form, "treeView1");
        // The tree's root shows the local folder and has two child nodes.
        Assert.Equal(Program._SysConfigClass.xzlj, tree.Nodes[0].Text);
        Assert.Equal(2, tree.Nodes[0].Nodes.Count);

        Kiosk.Call(form, "menuClear_Click", null, null);
        Assert.Empty(Kiosk.Field<ListView>(form, "lvDown").Items);
    }

    [Fact]
    public void ASongChosenByKindIsCopied()
    {
        Kiosk.Call(form, "btnLocalPath_Click", null, null);
        ListBox kinds = Kiosk.Field<ListBox>(form, "lstKinds");
        kinds.Items.Add("流行");
        kinds.SelectedItem = "流行";
        ListView songs = Kiosk.Field<ListView>(form, "lvMusic");
        // Selecting a kind fills the song list, whose column 1 shows the decoded name.
        Assert.Equal("歌ガ.mp3", songs.Items[0].SubItems[1].Text);
        // Forces the list's handle to exist before an item is selected.
        IntPtr handle = songs.Handle;
        songs.Items[0].Selected = true;
        Kiosk.Call(form, "lvMusic_DoubleClick", null, null);
        Kiosk.Pump(() => File.Exists(Path.Combine(local, "My Music", "歌ガ.mp3")));
    }

    [Fact]
    public void TheCopyWindowHandsShortcutKeysToTheMenu()
    {
        Type opened = null;
        // Records the type of the modal dialog that opens, then closes it at once.
        Kiosk.Answer(dialog => { opened = dialog.GetType(); dialog.Close(); });
        Message msg = new Message();
        // Ctrl+1 pressed in the copy window must open the movie delete dialog.
        Kiosk.Call(form._LocalPath._DownLoadIng, "ProcessCmdKey", msg, Keys.Control | Keys.D1);
        Assert.Equal(typeof(Ralvotia.Del.Movie), opened);
    }
}
