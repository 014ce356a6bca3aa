/*
 * Drives the four delete dialogs of Ralvotia.Del through their private handlers. Open picks the
 * dialog and the library subfolder for a table, Insert adds records whose files are stored as e
 * plus the number, and the tests search, exclude and delete through the button and grid handlers.
 * Message boxes and the batch search window are answered by Kiosk.Answer steps queued before the
 * call that opens them. Library folders the test had to create are recorded and deleted in
 * Dispose; folders that already existed are kept.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ralvotia;
using Ralvotia.Del;
using Xunit;

/// <summary>
/// The four delete dialogs: a search or a batch search fills the grid, a double-clicked row is
/// left out, and deleting removes the records and the library files of the rows left.
/// </summary>
public class DeleteTests : IDisposable
{
    private readonly string local = Kiosk.TempDir();
    /// <summary>
    /// Folders this test created, newest first, so a subfolder is deleted before its parent.
    /// </summary>
    private readonly List<string> created = new List<string>();
    private readonly Form1 form;
    /// <summary>
    /// Set by Open; btnokquit_Click may already have disposed it before Dispose runs.
    /// </summary>
    private Form dialog;
    private string table;
    private string folder;

    public DeleteTests()
    {
        form = Kiosk.Start(local);
    }

    public void Dispose()
    {
        if (dialog != null)
        {
            dialog.Dispose();
        }
        form.Dispose();
        foreach (string dir in created)
        {
            Directory.Delete(dir, true);
        }
        Directory.Delete(local, true);
    }

    /// <summary>
    /// Shows the dialog for the table; its files live in the library folder named here.
    /// </summary>
    private void Open(string table)
    {
        // Also sets the column prefix Insert and the assertions derive from the table name.
        this.table = table;
        switch (table)
        {
            case "movieinfo":
                dialog = new Movie();
                folder = "电影";
                break;
            case "gameinfo":
                dialog = new Game();
                folder = "游戏";
                break;
            case "txtinfo":
                dialog = new Txt();
                folder = "电子书";
                break;
            // Any other table (bkinfo in these tests) uses the material dialog.
            default:
                dialog = new MaterialDeleteForm();
                folder = "学习资料";
                break;
        }
        string root = Path.Combine(Application.StartupPath, "上传资源库");
        foreach (string dir in new[] { root, Path.Combine(root, folder) })
        {
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
                // Inserted at the front so that Dispose deletes the subfolder before the root.
                created.Insert(0, dir);
            }
        }
        // Shown modelessly, so its handlers can be called directly from the test.
        dialog.Show();
    }

    private bool Movies
    {
        get { return table == "movieinfo"; }
    }

    /// <summary>
    /// The library file of a record, under its stored (encrypted) name, which is not its number.
    /// </summary>
    private string Stored(string number)
    {
        // e plus the number, e.g. e101, matching the folder\e101 that Insert stores in
        // encryptfilename.
        return Path.Combine(Application.StartupPath, "上传资源库", folder, "e" + number);
    }

    /// <summary>
    /// A record with its file (a movie also with its picture), stored as the upload stores them.
    /// </summary>
    private void Insert(string number, string name)
    {
        // movieinfo gives movie, so the columns become movienumber and moviename; bkinfo gives bk.
        string prefix = table.Replace("info", "");
        Kiosk.Exec("insert into " + table + "(" + prefix + "number," + prefix + "name,encryptfilename) values(?,?,?)", number, name, folder + "\\e" + number);
        File.WriteAllText(Stored(number), number);
        if (Movies)
        {
            // Only movies have a picture, stored under the file name plus .jpg.
            Kiosk.Exec("update movieinfo set picpath=? where movienumber=?", folder + "\\e" + number + ".jpg", number);
            File.WriteAllText(Stored(number + ".jpg"), number);
        }
    }

    private DataGridView Grid
    {
        get { return Kiosk.Field<DataGridView>(dialog, "dataGridView1"); }
    }

    private IEnumerable<string> Codes()
    {
        // The numbers in the colbh column, in grid order.
        return Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["colbh"].Value.ToString());
    }

    /// <summary>
    /// Step for the batch search window: types the codes, sets the range checkbox and presses 确定.
    /// </summary>
    private static Action<Form> Batch(string codes, bool range)
    {
        return delegate(Form batch)
        {
            ((TextBox)batch.Controls.Find("textBox1", true)[0]).Text = codes;
            ((CheckBox)batch.Controls.Find("checkBox1", true)[0]).Checked = range;
            // Press only builds a step, which is applied to the batch window at once.
            Kiosk.Press("确定")(batch);
        };
    }

    [Theory]
    [InlineData("movieinfo", false)]
    [InlineData("gameinfo", false)]
    [InlineData("txtinfo", false)]
    [InlineData("bkinfo", false)]
    [InlineData("gameinfo", true)]
    public void DeleteRemovesTheFoundRowsButTheDoubleClickedOne(string table, bool close)
    {
        Open(table);
        // The grid is expected to show this name decoded, with the character 12460 in place of
        // [7].
        Insert("101", "雨[7]一");
        Insert("102", "雨二");
        Insert("103", "晴三");
        Insert("104", "雨四");
        ((TextBox)dialog.Controls.Find("textBox1", true)[0]).Text = " 雨 ";
        Kiosk.Call(dialog, "button1_Click", null, null);
        Assert.Equal(new[] { "101", "102", "104" }, Codes());
        Assert.Equal("雨" + (char)12460 + "一", Grid.Rows[0].Cells["colname"].Value);

        // Double-clicking row 0 (101) takes it out of the delete set, so it survives along with
        // 103, which the search never found.
        Kiosk.Call(dialog, "dataGridView1_CellDoubleClick", null, new DataGridViewCellEventArgs(0, 0));
        // Answers the two message boxes the delete opens: Yes first, then OK.
        Kiosk.Answer(Kiosk.Press("Yes"), Kiosk.Press("OK"));
        // btnokquit_Click also closes the dialog (checked through IsDisposed); btnok_Click keeps
        // it open with an empty grid.
        Kiosk.Call(dialog, close ? "btnokquit_Click" : "btnok_Click", null, null);

        Assert.Equal(close, dialog.IsDisposed);
        if (!close)
        {
            Assert.Empty(Codes());
        }
        string prefix = table.Replace("info", "");
        Assert.Equal(new[] { "101", "103" },
            DataHelper.GetDataTable("select " + prefix + "number from " + table + " order by 1").Rows.Cast<DataRow>().Select(r => r[0].ToString()));
        foreach (string number in new[] { "101", "102", "103", "104" })
        {
            bool kept = number == "101" || number == "103";
            Assert.Equal(kept, File.Exists(Stored(number)));
            // A movie's picture is deleted along with its record; the other tables never had one.
            Assert.Equal(kept && Movies, File.Exists(Stored(number + ".jpg")));
        }
    }

    [Theory]
    [InlineData("movieinfo")]
    [InlineData("gameinfo")]
    [InlineData("txtinfo")]
    [InlineData("bkinfo")]
    public void BatchSearchTakesAStringRangeOrTheListedNumbers(string table)
    {
        Open(table);
        // The numbers make string order and numeric order differ: as strings, 1025 and 11 fall
        // between 102 and 103.
        foreach (string number in new[] { "100", "102", "1025", "103", "11", "2" })
        {
            Insert(number, "名" + number);
        }

        // Range mode: the expected rows are those from 102 up to 11 in string order, which takes
        // 1025 and 103 but neither 100 nor 2.
        Kiosk.Answer(Batch("102 999,11", true));
        Kiosk.Call(dialog, "button2_Click", null, null);
        Assert.Equal(new[] { "102", "1025", "103", "11" }, Codes());

        // List mode: the codes are split at commas, line breaks and spaces, and 999, which has no
        // record, adds no row.
        Kiosk.Answer(Batch("11,2\r\n999 100", false));
        Kiosk.Call(dialog, "button2_Click", null, null);
        Assert.Equal(new[] { "100", "11", "2" }, Codes());
    }
}
