using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MimeTec.Data;
using Ralvotia;
using Xunit;

// The program keeps its state in statics and its window in Program._Form1: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Test helpers: a fresh main window on an emptied database, message pumping while the copy
/// threads work, answers for the modal dialogs, and calls to the forms' private handlers.
/// </summary>
static class Kiosk
{
    public static readonly string[] Tables = { "SysConfig", "musicinfo", "mtvinfo", "movieinfo", "gameinfo", "txtinfo", "bkinfo", "hdown" };

    /// <summary>
    /// A temporary folder, deleted when the test ends (with Dispose).
    /// </summary>
    public static string TempDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "ralvotia-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>
    /// Empties the tables and creates the main window as Program.Main does, with its handle, so
    /// that the copy threads can Invoke it. The local folder (xzlj) is a temporary one.
    /// </summary>
    public static Form1 Start(string localFolder)
    {
        foreach (string table in Tables)
        {
            Exec("delete from " + table);
        }
        Program._SysConfigClass = new SysConfigClass();
        Program._SysConfigClass.xzlj = localFolder + "\\";
        Program.APPPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');
        Program.XH = 1;
        Program.IsStopDown = false;
        Program._Form1 = new Form1();
        IntPtr handle = Program._Form1.Handle;
        return Program._Form1;
    }

    /// <summary>
    /// Runs SQL with ? values on the program's own IData, under DataHelper's lock.
    /// </summary>
    public static void Exec(string sql, params object[] values)
    {
        DataHelper.ExecuteScalar("select 1");
        Type helper = typeof(DataHelper);
        object sync = helper.GetField("Sync", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        IData data = (IData)helper.GetField("data", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        lock (sync)
        {
            try
            {
                foreach (object value in values)
                {
                    data.AddParameter("?", value);
                }
                data.ExecuteNonQuery(sql);
            }
            finally
            {
                data.ClearParameter();
            }
        }
    }

    /// <summary>
    /// Pumps the window's messages until the condition holds; fails after 15 seconds.
    /// </summary>
    public static void Pump(Func<bool> until)
    {
        DateTime end = DateTime.Now.AddSeconds(15);
        while (!until())
        {
            Assert.True(DateTime.Now < end, "timed out");
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    /// <summary>
    /// Answers the next modal dialogs in order, one step each, as they open. The returned list
    /// collects the text of each message box answered.
    /// </summary>
    public static List<string> Answer(params Action<Form>[] steps)
    {
        List<string> seen = new List<string>();
        Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
        List<Form> done = new List<Form>();
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        timer.Interval = 50;
        timer.Tick += delegate
        {
            foreach (Form form in new ArrayList(Application.OpenForms))
            {
                if (form.Modal && form.Visible && !done.Contains(form) && queue.Count > 0)
                {
                    done.Add(form);
                    // Mono's message box draws its text itself; the dialogs show it in labels.
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (text != null)
                    {
                        seen.Add((string)text.GetValue(form));
                    }
                    foreach (Control c in form.Controls)
                    {
                        if (c is Label)
                        {
                            seen.Add(c.Text);
                        }
                    }
                    queue.Dequeue()(form);
                    break;
                }
            }
            if (queue.Count == 0)
            {
                timer.Dispose();
            }
        };
        timer.Start();
        return seen;
    }

    /// <summary>
    /// A step that presses the button with this text (Yes, No and OK on a message box).
    /// </summary>
    public static Action<Form> Press(string text)
    {
        return delegate(Form form)
        {
            foreach (Control c in AllControls(form))
            {
                if (c is Button && c.Text == text)
                {
                    ((Button)c).PerformClick();
                    return;
                }
            }
            throw new InvalidOperationException("no button " + text + " on " + form.Text);
        };
    }

    private static IEnumerable AllControls(Control parent)
    {
        ArrayList all = new ArrayList();
        foreach (Control c in parent.Controls)
        {
            all.Add(c);
            all.AddRange((ICollection)AllControls(c));
        }
        return all;
    }

    /// <summary>
    /// Calls a private member of the first commit's forms, e.g. a click handler.
    /// </summary>
    public static object Call(object target, string method, params object[] args)
    {
        try
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }
        catch (TargetInvocationException e)
        {
            throw e.InnerException;
        }
    }

    public static T Field<T>(object target, string name)
    {
        return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
    }
}
