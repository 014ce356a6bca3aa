/*
 * Covers start-up through the splash window FormWelcome: the settings, today's download serial,
 * the music kinds and the trial period kept in a record file under the system directory. The
 * constructor saves that file's text, or null if the file is missing. Dispose writes the text back
 * or deletes the file, so tests may delete and rewrite it freely. TrialPasses writes a first and a
 * last date joined by & and runs the splash's private ReadFile and IsDemoOk on it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ralvotia;
using Xunit;

/// <summary>
/// The start: Form1's Load shows the splash, whose Load checks the trial, reads the settings,
/// today's serial and the music kinds. The trial record is put back as it was found.
/// </summary>
public class StartupTests : IDisposable
{
    /// <summary>
    /// The trial record; its prior contents are restored by Dispose.
    /// </summary>
    private readonly string record = Environment.SystemDirectory + "\\sysprn.dll";
    private readonly string saved;
    private readonly string local = Kiosk.TempDir();
    private readonly Form1 form;

    public StartupTests()
    {
        saved = File.Exists(record) ? File.ReadAllText(record) : null;
        form = Kiosk.Start(local);
    }

    public void Dispose()
    {
        form.Dispose();
        Directory.Delete(local, true);
        if (saved == null)
        {
            File.Delete(record);
        }
        else
        {
            File.WriteAllText(record, saved);
        }
    }

    [Fact]
    public void TheSplashReadsSettingsSerialAndMusicKinds()
    {
        // With no record, the splash creates a new one, which is checked at the end.
        File.Delete(record);
        // Every field is given: the first that fails to convert leaves the rest unread.
        Kiosk.Exec("insert into SysConfig values(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)",
            1, 2.5m, 1, 1, "123", 1, 1, 1, 1, "", 1, 1, 1, 1, 1, 1, 1, 1, 8, 1, 1, 1, 1, 1, 1, 1, "", "", "", "ad");
        // Yesterday's serial 9 is ignored; today's 4 makes the next serial 5.
        Kiosk.Exec("insert into hdown(hrq,hxh) values(?,?)", DateTime.Now.AddDays(-1).ToString(), 9);
        Kiosk.Exec("insert into hdown(hrq,hxh) values(?,?)", DateTime.Now.ToString(), 4);
        // Empty, null and duplicate kinds are dropped, leaving just 摇滚 and 流行.
        foreach (object kind in new object[] { "流行", "", DBNull.Value, "摇滚", "流行" })
        {
            Kiosk.Exec("insert into musicinfo(kinds) values(?)", kind);
        }
        // Closes the splash as soon as it shows, so Form1's Load can carry on.
        Kiosk.Answer(splash => splash.Close());
        form.Show();

        Assert.Equal(2.5m, Program._SysConfigClass.dydj);
        Assert.Equal("123", Program._SysConfigClass.kfdh);
        Assert.Equal(1, Program._SysConfigClass.xzfs);
        Assert.Equal(8, Program._SysConfigClass.yyjf);
        Assert.Equal("ad", Program._SysConfigClass.adcode);
        // After loading, xzlj is the 本地路径 folder under the startup path, replacing the temporary
        // folder that Start set.
        Assert.Equal(Application.StartupPath + "\\本地路径\\", Program._SysConfigClass.xzlj);
        Assert.Equal(5, Program.XH);
        Assert.Equal(new[] { "摇滚", "流行" }, form.almusicleft.Cast<string>().OrderBy(k => k));
        Assert.Equal(2, Kiosk.Field<ListBox>(form, "lstKinds").Items.Count);
        Assert.True(File.Exists(record));
        // A new record leaves all 15 trial days, and the count also appears in the window title.
        Assert.Equal(15, Program.LastDay);
        Assert.Contains("15", form.Text);
    }

    [Fact]
    public void TheSerialCountsOnlyToday()
    {
        // No hdown rows at all: the serial starts at 1.
        Assert.Equal(1, new Other().GetHdownXH());
        Kiosk.Exec("insert into hdown(hrq,hxh) values(?,?)", DateTime.Now.ToString(), 4);
        Assert.Equal(5, new Other().GetHdownXH());
        // After a row dated yesterday is added last, the result is 1 again, even though today's
        // row remains.
        Kiosk.Exec("insert into hdown(hrq,hxh) values(?,?)", DateTime.Now.AddDays(-1).ToString(), 4);
        Assert.Equal(1, new Other().GetHdownXH());
    }

    private bool TrialPasses(string first, string last)
    {
        // Both dates use the current culture's DateTime.ToString form.
        File.WriteAllText(record, first + "&" + last);
        using (FormWelcome splash = new FormWelcome())
        {
            // ReadFile's result is passed straight to IsDemoOk, which sets Program.LastDay.
            return (bool)Kiosk.Call(splash, "IsDemoOk", Kiosk.Call(splash, "ReadFile"));
        }
    }

    [Fact]
    public void TheTrialLastsFifteenDaysAndTheClockMayNotGoBack()
    {
        File.Delete(record);
        using (FormWelcome splash = new FormWelcome())
        {
            // WriteFile on a missing record creates one, and reading it back passes with 15 days
            // left.
            Kiosk.Call(splash, "WriteFile");
            Assert.True((bool)Kiosk.Call(splash, "IsDemoOk", Kiosk.Call(splash, "ReadFile")));
        }
        Assert.Equal(15, Program.LastDay);

        string now = DateTime.Now.ToString();
        // Rejected: started 16 days ago, started tomorrow, or last seen tomorrow, as happens when
        // the clock has been set back.
        Assert.False(TrialPasses(DateTime.Now.AddDays(-16).ToString(), now));
        Assert.False(TrialPasses(DateTime.Now.AddDays(1).ToString(), now));
        Assert.False(TrialPasses(now, DateTime.Now.AddDays(1).ToString()));

        // Started 15 days and one hour ago: still accepted, with 0 days left, and the record still
        // begins with that first date.
        string first = DateTime.Now.AddDays(-15).AddHours(-1).ToString();
        Assert.True(TrialPasses(first, first));
        Assert.Equal(0, Program.LastDay);
        Assert.StartsWith(first + "&", File.ReadAllText(record));
    }
}
