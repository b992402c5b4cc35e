/*
 * Tests call the parseMain form's private click handlers by reflection, using a temporary .frm
 * file built from the Form constant. They then read the filled ListViews back as arrays of cell
 * text and compare them with expected grids. The constructor and Dispose give each test a fresh
 * form and file. Click fills the handler's text box, hooks Application.Idle to close other forms,
 * then invokes the handler.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using 读取vb组件列表;

public class ParseMainTests : IDisposable
{
    /// <summary>
    /// Sample VB form source joined with CRLF: one form holding a Font property block and one
    /// nested button, then module-level constants, a Type, a Declare, one Private line declaring
    /// two names, and a Sub and a Function that each hold one Dim.
    /// </summary>
    const string Form = "Begin VB.Form frmMain\r\n   BeginProperty Font\r\n   EndProperty\r\n"
        + "   Begin VB.CommandButton cmdOK\r\n   End\r\nEnd\r\nAttribute VB_Name = \"frmMain\"\r\n"
        + "Private Const MAX_ITEMS = 10\r\nPublic Const APP_NAME = \"x\"\r\n"
        + "Private Type POINTAPI\r\n    x As Long\r\nEnd Type\r\n"
        + "Private Declare Function GetTickCount Lib \"kernel32\" () As Long\r\n"
        + "Private mCount As Integer, lastName As String\r\n"
        + "Private Sub cmdOK_Click()\r\n    Dim lastIndex As Integer\r\nEnd Sub\r\n"
        + "Public Function Calc(ByVal a As Long) As Long\r\n    Dim basis As Long\r\nEnd Function\r\n";

    readonly parseMain form = new parseMain();
    readonly string file;

    public ParseMainTests()
    {
        // The GUID file name keeps test instances from sharing a file.
        file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".frm");
        File.WriteAllText(file, Form);
    }

    public void Dispose()
    {
        File.Delete(file);
        form.Dispose();
    }

    T Field<T>(string name)
    {
        // A field name that does not match makes GetField return null, so the cast fails here with
        // a NullReferenceException.
        return (T)typeof(parseMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    // Runs a click handler on the list "file, empty line, missing path"; the Idle handler closes
    // the message box that ends each parse.
    void Click(string handler, string textBox)
    {
        Field<TextBox>(textBox).Lines = new[] { file, "", file + ".missing" };
        EventHandler idle = (s, e) =>
        {
            // ToArray takes a snapshot, because closing a form changes OpenForms during the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                if (f != form) f.Close();
        };
        Application.Idle += idle;
        // The null sender and EventArgs.Empty stand in for a button click; finally unhooks the
        // Idle handler even when the handler throws.
        try { typeof(parseMain).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty }); }
        finally { Application.Idle -= idle; }
    }

    string[][] Rows(string listView)
    {
        // Each item becomes an array of its subitem texts, and the first subitem carries the
        // item's own text.
        return Field<ListView>(listView).Items.Cast<ListViewItem>()
            .Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text).ToArray()).ToArray();
    }

    [Fact]
    public void ControlsTabListsBeginLines()
    {
        Click("btnParseControls_Click", "textBox1");
        // Only Begin lines give rows, so the BeginProperty Font line adds no row.
        Assert.Equal(new[] { new[] { file, "VB.Form", "frmMain" }, new[] { file, "VB.CommandButton", "cmdOK" } }, Rows("listView1"));
    }

    [Fact]
    public void VariablesTabFillsFiveGrids()
    {
        Click("btnParseVar_Click", "textBox2");
        // Each grid starts with a header row that has a single cell.
        Assert.Equal(new[] {
            new[] { "常量定义" },
            new[] { "MAX_ITEMS", "Private Const MAX_ITEMS = 10", "局部共享", file },
            new[] { "APP_NAME", "Public Const APP_NAME = \"x\"", "全局共享", file } }, Rows("listViewConst"));
        var types = Rows("listViewType");
        Assert.Equal("类型声明", types[0].Single());
        Assert.Equal(2, types.Length);
        Assert.Equal(new[] { "POINTAPI", "局部共享", file }, new[] { types[1][0], types[1][2], types[1][3] });
        // Contains is used because the cell holds the whole Type block, not just this member line.
        Assert.Contains("x As Long", types[1][1]);
        Assert.Equal(new[] {
            new[] { "API 声明" },
            new[] { "GetTickCount", "Private Declare Function GetTickCount Lib \"kernel32\" () As Long", "局部共享", file } }, Rows("listViewAPI"));
        // Cells are trimmed before comparing, so surrounding spaces in the variable grids do not
        // affect the result.
        Assert.Equal(new[] {
            new[] { "全局变量" },
            new[] { "mCount", "mCount As Integer", "局部共享", file },
            new[] { "lastName", "lastName As String", "局部共享", file } },
            Rows("listViewPubvar").Select(r => r.Select(c => c.Trim()).ToArray()));
        Assert.Equal(new[] {
            new[] { "私有变量" },
            new[] { "lastIndex", "lastIndex As Integer", "局部变量 来自事件/过程[cmdOK_Click]", file },
            new[] { "basis", "basis As Long", "局部变量 来自函数[Calc]", file } },
            Rows("listViewPrivar").Select(r => r.Select(c => c.Trim()).ToArray()));
    }

    [Fact]
    public void EventsTabListsConstants()
    {
        Click("btnParseProc_Click", "textBox3");
        Assert.Equal(new[] {
            new[] { "事件过程" },
            new[] { "MAX_ITEMS", "Private Const MAX_ITEMS = 10", "局部共享", file },
            new[] { "APP_NAME", "Public Const APP_NAME = \"x\"", "全局共享", file } }, Rows("listViewProc"));
    }
}
