using System;
using System.IO;
using System.Windows.Forms;
using Ralvotia;
using Xunit;

/// <summary>
/// The drives on the main window (UDiskManager with a UDiskShow each). This machine has no
/// removable drive, so its root drive stands in for one.
/// </summary>
public class UDiskTests : IDisposable
{
    private readonly string local = Kiosk.TempDir();
    private readonly Form1 form;
    private readonly DriveInfo drive = new DriveInfo("/");

    public UDiskTests()
    {
        form = Kiosk.Start(local);
    }

    public void Dispose()
    {
        form.Dispose();
        Directory.Delete(local, true);
    }

    [Fact]
    public void DrivesAreAddedFocusedAndDropped()
    {
        var seen = Kiosk.Answer(Kiosk.Press("确定"));
        form.UDM.ADD(drive);
        form.UDM.ADD2(drive);
        FlowLayoutPanel panel = Kiosk.Field<FlowLayoutPanel>(form, "flpUDisk");
        Assert.Equal(new[] { "发现U盘：/" }, seen);
        UDiskShow shown = Assert.IsType<UDiskShow>(Assert.Single(panel.Controls));
        Assert.Equal("/", form.UDM.GetCurUDiskName());
        Assert.Equal(BorderStyle.Fixed3D, shown.BorderStyle);
        Assert.Same(shown.GetALRecord(), form.UDM.GetCurUDiskALRecord());

        form.UDM.SetFocus("nowhere");
        Assert.Equal("", form.UDM.GetCurUDiskName());
        Assert.Equal(BorderStyle.None, shown.BorderStyle);
        Assert.Empty(form.UDM.GetCurUDiskALRecord());

        Kiosk.Call(shown, "UDiskShow_Click", null, null);
        Assert.Equal("/", form.UDM.GetCurUDiskName());
        Kiosk.Call(form, "btnLocalPath_Click", null, null);
        Assert.Same(form._LocalPath.GetALRecord(), form.UDM.GetCurUDiskALRecord());

        // The root drive is fixed, not removable, so the removal message drops it.
        Message removed = Message.Create(form.Handle, 0x0219, (IntPtr)0x8004, IntPtr.Zero);
        Kiosk.Call(form, "WndProc", removed);
        Assert.Empty(panel.Controls);
        Assert.Empty(Kiosk.Field<TreeView>(form, "treeView1").Nodes);
    }
}
