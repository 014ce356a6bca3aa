/*
 * Pins down the library's behaviour with concrete inputs and expected outputs: paging, .xls
 * export, the numeric, boolean, date, email and substring helpers, the registration code,
 * thumbnails, the web tree and the gradient label. Small helpers build the fixtures. PageOf pages
 * a 45-row table, Tree and Html build and render a web tree, and Paint calls the label's OnPaint
 * on a bitmap.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web.UI;
using System.Windows.Forms;
using MimeTec;
using MimeTec.Data;
using MimeTec.Windows.Controls;
using Xunit;
using Node = MimeTec.Web.TreeNode;
using WebTree = MimeTec.Web.TreeView;

/// <summary>
/// The shared library: paging, export, helper methods, the web tree and the gradient label.
/// </summary>
public class MimeTecTests
{
    /// <summary>
    /// Fills a table with the numbers 1 to 45, pages it in place, and returns the numbers that are
    /// left so whole pages can be compared as arrays.
    /// </summary>
    private static int[] PageOf(int pageCode, int pageSize)
    {
        DataTable table = new DataTable();
        table.Columns.Add("n", typeof(int));
        for (int i = 1; i <= 45; i++)
        {
            table.Rows.Add(i);
        }
        TablePage.GetPage(table, pageCode, pageSize);
        int[] left = new int[table.Rows.Count];
        for (int i = 0; i < left.Length; i++)
        {
            left[i] = (int)table.Rows[i][0];
        }
        return left;
    }

    [Fact]
    public void GetPageKeepsTheRowsOfThatPage()
    {
        // Page 3 of size 10 skips (3-1)*10 = 20 rows and keeps 21-30. Page 5 holds only the five
        // leftover rows, 41-45, while page 6 and page 0 leave nothing.
        Assert.Equal(new[] { 21, 22, 23, 24, 25, 26, 27, 28, 29, 30 }, PageOf(3, 10));
        Assert.Equal(new[] { 41, 42, 43, 44, 45 }, PageOf(5, 10));
        Assert.Empty(PageOf(6, 10));
        Assert.Empty(PageOf(0, 10));
    }

    [Fact]
    public void CreateWritesGb2312TabSeparatedLinesToAnXlsFile()
    {
        // A folder named by a fresh GUID keeps test runs apart, and the finally block deletes it
        // along with everything written into it.
        string dir = Path.Combine(Path.GetTempPath(), "mimetec-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        try
        {
            DataTable table = new DataTable();
            table.Columns.Add("名称");
            table.Columns.Add("数量", typeof(int));
            table.Rows.Add(" 苹果 ", 3);
            ExcelFile file = new ExcelFile(table);

            // The spaces around the path are dropped and ".xls" is appended. The cell " 苹果 " comes
            // out trimmed, every field is followed by a tab, and every row ends with a newline,
            // all encoded in GB2312.
            Assert.True(file.Create(" " + Path.Combine(dir, "水果") + " "));
            Encoding gb2312 = Encoding.GetEncoding("gb2312");
            string nl = Environment.NewLine;
            Assert.Equal(gb2312.GetBytes("名称\t数量\t" + nl + "苹果\t3\t" + nl),
                File.ReadAllBytes(Path.Combine(dir, "水果.xls")));

            // A name already ending in .Xls, in any letter case, gets no second extension, so the
            // folder then holds exactly two files.
            Assert.True(file.Create(Path.Combine(dir, "b.Xls")));
            Assert.True(File.Exists(Path.Combine(dir, "b.Xls")));
            Assert.Equal(2, Directory.GetFiles(dir).Length);

            // A path made only of spaces throws a plain Exception rather than returning false.
            Assert.Throws<Exception>(() => file.Create("   "));
        }
        finally
        {
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void ValReadsTheLeadingNumberInDecimalHexOctalAndExponentForm()
    {
        // Null, non-numeric text and unknown objects all give 0. Spaces between digits are
        // skipped, so "  12 34abc" reads 1234, and reading stops where the number can't go on, as
        // at the second dot of "1.2.3".
        Assert.Equal(0, Methods.Val(null));
        Assert.Equal(0, Methods.Val("abc"));
        Assert.Equal(0, Methods.Val(new object()));
        Assert.Equal(7.5, Methods.Val(7.5));
        Assert.Equal(1234, Methods.Val("  12 34abc"));
        Assert.Equal(-3.25, Methods.Val("-3.25x"));
        Assert.Equal(1.2, Methods.Val("1.2.3"));
        // &H reads hex and &O reads octal. &HFFFF comes out signed as -1, while a trailing & keeps
        // it 65535, and an unknown prefix such as &X gives 0.
        Assert.Equal(31, Methods.Val("&H1F"));
        Assert.Equal(-1, Methods.Val("&HFFFF"));
        Assert.Equal(65535, Methods.Val("&HFFFF&"));
        Assert.Equal(15, Methods.Val("&O17"));
        Assert.Equal(0, Methods.Val("&X12"));
        Assert.Equal(1500, Methods.Val("1.5e3"));
        // The third argument compares to 12 decimal places, since 2.5E-2 need not come out as
        // exactly 0.025 in a double.
        Assert.Equal(0.025, Methods.Val("2.5E-2"), 12);
        Assert.Equal(12, Methods.Val("12%"));
    }

    [Fact]
    public void IsNumericAcceptsNumbersAndNumericText()
    {
        // Booleans, chars and char arrays count as numeric, and text may carry spaces, a sign and
        // thousands separators. Null and a DateTime do not count.
        Assert.True(Methods.IsNumeric(3.5));
        Assert.True(Methods.IsNumeric(true));
        Assert.True(Methods.IsNumeric(" -1,234.5 "));
        Assert.True(Methods.IsNumeric('7'));
        Assert.True(Methods.IsNumeric(new[] { '4', '2' }));
        Assert.False(Methods.IsNumeric("12a"));
        Assert.False(Methods.IsNumeric(null));
        Assert.False(Methods.IsNumeric(DateTime.Now));
    }

    [Fact]
    public void IsEmailWantsOneAtAndNoEmptyPartBetweenTheDots()
    {
        // Spaces around the address are allowed. A second @, an empty part on either side of @, an
        // inner space, an underscore in the domain or an empty label between dots is rejected.
        Assert.True(Methods.IsEmail(" user1@mail.example.cn "));
        Assert.True(Methods.IsEmail("first.last_2-x@my-mail.example.cn"));
        Assert.False(Methods.IsEmail("a@b@c.com"));
        Assert.False(Methods.IsEmail("@b.com"));
        Assert.False(Methods.IsEmail("a@"));
        Assert.False(Methods.IsEmail("a b@c.com"));
        Assert.False(Methods.IsEmail("a@c_d.com"));
        Assert.False(Methods.IsEmail("a@b..com"));
    }

    [Fact]
    public void GetRegCodeGivesFiveGroupsOfFiveFromTheSha1()
    {
        // SHA-1("abc") in Base64 is "qZk+NkcGgWq6PiVxeFDCbJzQ2J0=": upper-cased, its first 25
        // characters with the '+' turned into '8'.
        Assert.Equal("QZK8N-KCGGW-Q6PIV-XEFDC-BJZQ2", Methods.GetRegCode("abc"));
        // Besides the fixed example, any input must give five groups of five capital letters or
        // digits joined by hyphens.
        Assert.Matches("^[A-Z0-9]{5}(-[A-Z0-9]{5}){4}$", Methods.GetRegCode("machine1"));
    }

    [Fact]
    public void SubLeftAndSubRightClampTheLengthToTheString()
    {
        // Negative lengths give "" and lengths past the end give the whole string, instead of
        // throwing.
        Assert.Equal("ab", Methods.SubLeft("abcdef", 2));
        Assert.Equal("", Methods.SubLeft("abcdef", -1));
        Assert.Equal("abcdef", Methods.SubLeft("abcdef", 10));
        Assert.Equal("ef", Methods.SubRight("abcdef", 2));
        Assert.Equal("", Methods.SubRight("abcdef", -3));
        Assert.Equal("abcdef", Methods.SubRight("abcdef", 99));
    }

    [Fact]
    public void ToBooleanTreatsEmptyZeroAndFalseTextAsFalse()
    {
        // Null, DBNull, zero of any numeric type, blank text, "0" and "false" in any case with
        // spaces all count as false. Any other number, text or object counts as true.
        Assert.False(Methods.ToBoolean(null));
        Assert.False(Methods.ToBoolean(DBNull.Value));
        Assert.False(Methods.ToBoolean(0));
        Assert.True(Methods.ToBoolean(-1));
        Assert.True(Methods.ToBoolean(true));
        Assert.False(Methods.ToBoolean(false));
        Assert.False(Methods.ToBoolean(0.0));
        Assert.False(Methods.ToBoolean("0"));
        Assert.False(Methods.ToBoolean("  "));
        Assert.False(Methods.ToBoolean(" False "));
        Assert.True(Methods.ToBoolean("yes"));
        Assert.True(Methods.ToBoolean(new object()));
    }

    [Fact]
    public void IsDateTimeAcceptsDatesAndParsableText()
    {
        // Text must name a real date, so 29 Feb passes in 2020 but fails in 2021. A number shaped
        // like a date, such as 20200229, is not a date.
        Assert.True(Methods.IsDateTime(new DateTime(2020, 2, 29)));
        Assert.True(Methods.IsDateTime("2020-02-29"));
        Assert.False(Methods.IsDateTime("2021-02-29"));
        Assert.False(Methods.IsDateTime(20200229));
        Assert.False(Methods.IsDateTime(null));
    }

    [Fact]
    public void GetThumbsImageFitsTheBoxAndKeepsTheAspect()
    {
        // Each case scales a blank bitmap into a 50×50 box and returns only the result's size,
        // disposing both images.
        Func<int, int, Size> thumb = (w, h) =>
        {
            using (Bitmap source = new Bitmap(w, h))
            using (Image result = Methods.GetThumbsImage(source, 50, 50))
            {
                return result.Size;
            }
        };
        // The longer side is fitted to 50 and the other side scaled by the same ratio, so 200×100
        // becomes 50×25. An image already inside the box keeps its size, and a null image gives
        // null.
        Assert.Equal(new Size(50, 25), thumb(200, 100));
        Assert.Equal(new Size(25, 50), thumb(100, 200));
        Assert.Equal(new Size(20, 10), thumb(20, 10));
        Assert.Null(Methods.GetThumbsImage(null, 50, 50));
    }

    /// <summary>
    /// Root A has children A1 and A2, A2 has child A21, and B is a second root. A21 and B share the
    /// value "x" so GetNode's search order can be checked.
    /// </summary>
    private static WebTree Tree()
    {
        WebTree tree = new WebTree();
        tree.ID = "tree";
        tree.ExpandImage = "e.gif";
        tree.CollapseImage = "c.gif";
        tree.EmptyImage = "n.gif";
        Node a = new Node("A", "a");
        Node a2 = new Node("A2", "a2");
        a.Nodes.Add(new Node("A1", "a1"));
        a.Nodes.Add(a2);
        a2.Nodes.Add(new Node("A21", "x"));
        tree.Nodes.Add(a);
        tree.Nodes.Add(new Node("B", "x"));
        new Page().Controls.Add(tree);
        return tree;
    }

    private static string Html(WebTree tree)
    {
        StringWriter sw = new StringWriter();
        tree.RenderControl(new HtmlTextWriter(sw));
        return sw.ToString();
    }

    /// <summary>
    /// Plain is the inline style of an unselected label when no CSS classes are set. Toggle builds
    /// the expected expand or collapse icon, which posts the node's text back under the control ID
    /// "tree".
    /// </summary>
    private const string Plain = "style=\"border:#cccccc solid 1px;background-color:#f5f5f5;color:#000000;\">";

    private static string Toggle(string image, string text)
    {
        return "<img src='" + image + "' align='absmiddle' onclick=\"javascript:__doPostBack('tree','" + text + "')\">";
    }

    [Fact]
    public void TreeRendersChildrenOnlyUnderExpandedNodes()
    {
        WebTree tree = Tree();
        string html = Html(tree);
        // At first, A shows the collapse image, a childless node shows the empty image with no
        // postback, and A's children are not rendered at all.
        Assert.Contains(Toggle("c.gif", "A") + "<label", html);
        Assert.Contains("<img src='n.gif' align='absmiddle' ><label", html);
        Assert.DoesNotContain(">A1</label>", html);

        // Posting back a node's text toggles it. A then shows the expand image and its children,
        // A2 stays closed so A21 is absent, and exactly two "<Table" tags are rendered. A second
        // postback closes A again.
        tree.RaisePostBackEvent("A");
        html = Html(tree);
        Assert.Contains(Toggle("e.gif", "A"), html);
        Assert.Contains(">A1</label>", html);
        Assert.Contains(Toggle("c.gif", "A2"), html);
        Assert.DoesNotContain(">A21</label>", html);
        Assert.Equal(2, html.Split(new[] { "<Table" }, StringSplitOptions.None).Length - 1);

        tree.RaisePostBackEvent("A");
        Assert.DoesNotContain(">A1</label>", Html(tree));
    }

    [Fact]
    public void SelectingANodeRaisesAfterSelectedAndHighlightsIt()
    {
        WebTree tree = Tree();
        string picked = null;
        tree.AfterSelected += (s, e) => picked = e.NewSelectedValue;
        Assert.Contains(Plain + "A</label>", Html(tree));

        // Posting back "v_" plus a value selects that node. AfterSelected receives the new value,
        // SelectedValue and GetSelectedNode follow it, and only the selected label changes to the
        // highlight style.
        tree.RaisePostBackEvent("v_a");
        Assert.Equal("a", picked);
        Assert.Equal("a", tree.SelectedValue);
        Assert.Same(tree.Nodes[0], tree.GetSelectedNode());
        string html = Html(tree);
        Assert.Contains("onclick=\"javascript:__doPostBack('tree','v_a')\" style=\"border:#dcdcdc dashed 1px;background-color:#316ac5;color:#ffffff;\">A</label>", html);
        Assert.Contains(Plain + "B</label>", html);

        // Once both class names are set, labels get class attributes in place of the inline
        // styles.
        tree.cssClass_Selected = "on";
        tree.cssClass_UnSelected = "off";
        html = Html(tree);
        Assert.Contains("class=\"on\">A</label>", html);
        Assert.Contains("class=\"off\">B</label>", html);
    }

    [Fact]
    public void GetNodeSearchesDepthFirst()
    {
        WebTree tree = Tree();
        // Both A21 and B carry "x", and A21 is returned because A's subtree is searched before B.
        // An unknown value gives null, and so does GetSelectedNode when nothing is selected.
        Assert.Equal("A21", tree.GetNode("x").Text);
        Assert.Null(tree.GetNode("zz"));
        Assert.Null(tree.GetSelectedNode());
    }

    /// <summary>
    /// OnPaint is protected, so reflection calls it with a PaintEventArgs that draws onto a 100×40
    /// bitmap. The width argument sets only the label's width, which may differ from the bitmap's.
    /// </summary>
    private static Bitmap Paint(LinearGradientMode mode, int width = 100)
    {
        Bitmap bitmap = new Bitmap(100, 40);
        using (LinearGradientLabel label = new LinearGradientLabel())
        using (Graphics g = Graphics.FromImage(bitmap))
        {
            label.Size = new Size(width, bitmap.Height);
            label.BeginColor = Color.Red;
            label.EndColor = Color.Blue;
            label.GradientDirectionMode = mode;
            typeof(LinearGradientLabel).GetMethod("OnPaint", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(label, new object[] { new PaintEventArgs(g, new Rectangle(Point.Empty, bitmap.Size)) });
        }
        return bitmap;
    }

    private static void Near(Color expected, Color actual)
    {
        // Each channel may be off by up to 15, since a gradient's color at a given pixel is
        // interpolated, not exact.
        Assert.True(Math.Abs(expected.R - actual.R) < 16 && Math.Abs(expected.G - actual.G) < 16
            && Math.Abs(expected.B - actual.B) < 16, expected + " expected, got " + actual);
    }

    [Fact]
    public void LinearGradientLabelPaintsFromBeginToEndColor()
    {
        using (Bitmap across = Paint(LinearGradientMode.Horizontal))
        using (Bitmap down = Paint(LinearGradientMode.Vertical))
        {
            Near(Color.Red, across.GetPixel(1, 20));
            // Halfway along a horizontal red-to-blue gradient, each of red and blue is about half,
            // giving roughly (128, 0, 128).
            Near(Color.FromArgb(128, 0, 128), across.GetPixel(50, 20));
            Near(Color.Blue, across.GetPixel(98, 20));
            // A vertical gradient changes only from top to bottom, so the top of the right edge is
            // red and the bottom of the left edge is blue.
            Near(Color.Red, down.GetPixel(98, 1));
            Near(Color.Blue, down.GetPixel(1, 38));
        }
        // A label of no width (docked or sized to nothing) paints no gradient, and no error.
        using (Bitmap empty = Paint(LinearGradientMode.Horizontal, 0))
        {
            // Alpha 0 shows the fresh bitmap's pixel was never drawn on.
            Assert.Equal(0, empty.GetPixel(1, 20).A);
        }
    }
}
