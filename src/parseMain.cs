/*
 * Scans Visual Basic 6 source files, named one per line in a text box, and lists what it finds in
 * list views, tagging each row with the bare file name. The first tab collects form "Begin" lines
 * as control type and name. The second tab joins continued lines and collapses spaces, then fills
 * five lists: constants, Type blocks, Declare statements, module-level variables and
 * procedure-local Dim variables. The third tab reruns only the constant scan into its own list.
 * Files are read whole in the system default encoding, and any file that fails to load is skipped.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace 读取vb组件列表
{
	/// <summary>
	/// Each Parse button handler passes its text box's Lines to a callMain method, which clears the
	/// matching list views and refills them file by file.
	/// </summary>
	public class parseMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Attached to every list view, so its SourceControl tells mSaveLvToFile_Click which list
		/// to save.
		/// </summary>
		private System.Windows.Forms.ContextMenu lvPopm;
		private System.Windows.Forms.MenuItem mSaveLvToFile;
        /// <summary>
        /// Reused across saves, so it keeps the last chosen file name between calls.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDlg;
        private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		/// <summary>
		/// File list for the variables tab; each line goes to loadForm, so a blank line reads as no
		/// file and adds nothing.
		/// </summary>
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Button btnParseVar;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.Splitter splitter3;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.Splitter splitter4;
		private System.Windows.Forms.ColumnHeader columnHeader12;
		private System.Windows.Forms.ColumnHeader columnHeader13;
		private System.Windows.Forms.ColumnHeader columnHeader14;
		private System.Windows.Forms.ColumnHeader columnHeader15;
		private System.Windows.Forms.Splitter splitter5;
		private System.Windows.Forms.ColumnHeader columnHeader16;
		private System.Windows.Forms.ColumnHeader columnHeader17;
		private System.Windows.Forms.ColumnHeader columnHeader18;
		private System.Windows.Forms.ColumnHeader columnHeader19;
		private System.Windows.Forms.ColumnHeader columnHeader20;
		private System.Windows.Forms.ColumnHeader columnHeader21;
		private System.Windows.Forms.ColumnHeader columnHeader22;
		private System.Windows.Forms.ColumnHeader columnHeader23;
		/// <summary>
		/// The variables tab's five lists, filled by parseVar; each starts with a heading row added
		/// by callMain2, then holds rows of name, declaration, scope note and file.
		/// </summary>
		private System.Windows.Forms.ListView listViewConst;
		private System.Windows.Forms.ListView listViewType;
		private System.Windows.Forms.ListView listViewAPI;
		private System.Windows.Forms.ListView listViewPubvar;
		private System.Windows.Forms.ListView listViewPrivar;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.Button btnParseControls;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.ColumnHeader columnHeader40;
		private System.Windows.Forms.ColumnHeader columnHeader41;
		private System.Windows.Forms.ColumnHeader columnHeader42;
		private System.Windows.Forms.ColumnHeader columnHeader43;
		/// <summary>
		/// Filled through the single-list callMain2 overload and parseProc.
		/// </summary>
		private System.Windows.Forms.ListView listViewProc;
		private System.Windows.Forms.Splitter splitter6;
		private System.Windows.Forms.Button btnParseProc;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Splitter splitter7;
		private System.Windows.Forms.Panel panel8;
		/// <summary>
		/// Columns are file, control type and control name, in the order parseControls builds each
		/// row.
		/// </summary>
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		/// <summary>
		/// Left null by the designer code, which is why Dispose checks it before use.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public parseMain()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Components are released only on an explicit Dispose, not from a finalizer; the base form
		/// then releases its child controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// Inside each docking container, controls are added in reverse of their on-screen order
		/// because WinForms docks the last added control first: listViewConst is added last to
		/// panel3 and takes the top slot, while listViewPrivar fills what remains. Every list view
		/// uses lvPopm and hides its column headers, and the three text boxes start with one file
		/// path per line.
		/// </summary>
		private void InitializeComponent()
		{
            this.lvPopm = new System.Windows.Forms.ContextMenu ();
            this.mSaveLvToFile = new System.Windows.Forms.MenuItem ();
            this.saveFileDlg = new System.Windows.Forms.SaveFileDialog ();
            this.tabControl1 = new System.Windows.Forms.TabControl ();
            this.tabPage1 = new System.Windows.Forms.TabPage ();
            this.tabPage2 = new System.Windows.Forms.TabPage ();
            this.btnParseControls = new System.Windows.Forms.Button ();
            this.panel1 = new System.Windows.Forms.Panel ();
            this.btnParseVar = new System.Windows.Forms.Button ();
            this.panel2 = new System.Windows.Forms.Panel ();
            this.panel3 = new System.Windows.Forms.Panel ();
            this.textBox2 = new System.Windows.Forms.TextBox ();
            this.listViewConst = new System.Windows.Forms.ListView ();
            this.splitter1 = new System.Windows.Forms.Splitter ();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader ();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader ();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader ();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader ();
            this.splitter2 = new System.Windows.Forms.Splitter ();
            this.splitter3 = new System.Windows.Forms.Splitter ();
            this.listViewType = new System.Windows.Forms.ListView ();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader ();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader ();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader ();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader ();
            this.splitter4 = new System.Windows.Forms.Splitter ();
            this.listViewAPI = new System.Windows.Forms.ListView ();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader ();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader ();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader ();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader ();
            this.splitter5 = new System.Windows.Forms.Splitter ();
            this.listViewPubvar = new System.Windows.Forms.ListView ();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader ();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader ();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader ();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader ();
            this.listViewPrivar = new System.Windows.Forms.ListView ();
            this.columnHeader20 = new System.Windows.Forms.ColumnHeader ();
            this.columnHeader21 = new System.Windows.Forms.ColumnHeader ();
            this.columnHeader22 = new System.Windows.Forms.ColumnHeader ();
            this.columnHeader23 = new System.Windows.Forms.ColumnHeader ();
            this.tabPage3 = new System.Windows.Forms.TabPage ();
            this.panel4 = new System.Windows.Forms.Panel ();
            this.panel5 = new System.Windows.Forms.Panel ();
            this.textBox3 = new System.Windows.Forms.TextBox ();
            this.panel6 = new System.Windows.Forms.Panel ();
            this.columnHeader40 = new System.Windows.Forms.ColumnHeader ();
            this.columnHeader41 = new System.Windows.Forms.ColumnHeader ();
            this.columnHeader42 = new System.Windows.Forms.ColumnHeader ();
            this.columnHeader43 = new System.Windows.Forms.ColumnHeader ();
            this.listViewProc = new System.Windows.Forms.ListView ();
            this.splitter6 = new System.Windows.Forms.Splitter ();
            this.btnParseProc = new System.Windows.Forms.Button ();
            this.panel7 = new System.Windows.Forms.Panel ();
            this.textBox1 = new System.Windows.Forms.TextBox ();
            this.splitter7 = new System.Windows.Forms.Splitter ();
            this.panel8 = new System.Windows.Forms.Panel ();
            this.listView1 = new System.Windows.Forms.ListView ();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader ();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader ();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader ();
            this.tabControl1.SuspendLayout ();
            this.tabPage1.SuspendLayout ();
            this.tabPage2.SuspendLayout ();
            this.panel1.SuspendLayout ();
            this.panel2.SuspendLayout ();
            this.panel3.SuspendLayout ();
            this.tabPage3.SuspendLayout ();
            this.panel4.SuspendLayout ();
            this.panel5.SuspendLayout ();
            this.panel6.SuspendLayout ();
            this.panel7.SuspendLayout ();
            this.panel8.SuspendLayout ();
            this.SuspendLayout ();
            // 
            // lvPopm
            // 
            this.lvPopm.MenuItems.AddRange (new System.Windows.Forms.MenuItem[] {
            this.mSaveLvToFile});
            // 
            // mSaveLvToFile
            // 
            this.mSaveLvToFile.Index = 0;
            this.mSaveLvToFile.Text = "保存到文件(&F)...";
            this.mSaveLvToFile.Click += new System.EventHandler (this.mSaveLvToFile_Click);
            // 
            // saveFileDlg
            // 
            this.saveFileDlg.DefaultExt = "txt";
            this.saveFileDlg.Filter = "文本文件|*.txt|所有文件|*.*";
            this.saveFileDlg.Title = "保存列表内容到文件";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add (this.tabPage1);
            this.tabControl1.Controls.Add (this.tabPage2);
            this.tabControl1.Controls.Add (this.tabPage3);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point (0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size (445, 461);
            this.tabControl1.TabIndex = 3;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add (this.panel8);
            this.tabPage1.Controls.Add (this.splitter7);
            this.tabPage1.Controls.Add (this.panel7);
            this.tabPage1.Controls.Add (this.btnParseControls);
            this.tabPage1.Location = new System.Drawing.Point (4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size (437, 436);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "分析组件";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add (this.splitter1);
            this.tabPage2.Controls.Add (this.panel3);
            this.tabPage2.Controls.Add (this.panel2);
            this.tabPage2.Controls.Add (this.panel1);
            this.tabPage2.Location = new System.Drawing.Point (4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size (437, 436);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "分析变量";
            // 
            // btnParseControls
            // 
            this.btnParseControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnParseControls.Location = new System.Drawing.Point (0, 0);
            this.btnParseControls.Name = "btnParseControls";
            this.btnParseControls.Size = new System.Drawing.Size (437, 23);
            this.btnParseControls.TabIndex = 3;
            this.btnParseControls.Text = "解析组件";
            this.btnParseControls.Click += new System.EventHandler (this.btnParseControls_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add (this.btnParseVar);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point (0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size (437, 24);
            this.panel1.TabIndex = 0;
            // 
            // btnParseVar
            // 
            this.btnParseVar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnParseVar.Location = new System.Drawing.Point (0, 0);
            this.btnParseVar.Name = "btnParseVar";
            this.btnParseVar.Size = new System.Drawing.Size (437, 24);
            this.btnParseVar.TabIndex = 0;
            this.btnParseVar.Text = "解析变量";
            this.btnParseVar.Click += new System.EventHandler (this.btnParseVar_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add (this.textBox2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point (0, 24);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size (200, 412);
            this.panel2.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.Controls.Add (this.listViewPrivar);
            this.panel3.Controls.Add (this.splitter5);
            this.panel3.Controls.Add (this.listViewPubvar);
            this.panel3.Controls.Add (this.splitter4);
            this.panel3.Controls.Add (this.listViewAPI);
            this.panel3.Controls.Add (this.splitter3);
            this.panel3.Controls.Add (this.listViewType);
            this.panel3.Controls.Add (this.splitter2);
            this.panel3.Controls.Add (this.listViewConst);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point (200, 24);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size (237, 412);
            this.panel3.TabIndex = 2;
            // 
            // textBox2
            // 
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox2.Location = new System.Drawing.Point (0, 0);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox2.Size = new System.Drawing.Size (200, 412);
            this.textBox2.TabIndex = 0;
            this.textBox2.Text = @"E:\sf\源码\sourse.wks\DataDim.bas
E:\sf\源码\sourse.wks\FuctionDim.bas
E:\sf\源码\sourse.wks\help.frm
E:\sf\源码\sourse.wks\Logon.frm
E:\sf\源码\sourse.wks\Main.frm
E:\sf\源码\sourse.wks\Setup.frm
E:\sf\源码\sourse.wks\UserMgr.frm
E:\sf\源码\sourse.wks\dorecord.frm
E:\sf\源码\sourse.wks\SysSet.frm
E:\sf\源码\sourse.wks\Deviceset.frm
E:\sf\源码\sourse.wks\SetDevsb.frm
E:\sf\源码\sourse.wks\CopyNow.frm
E:\sf\源码\sourse.wks\CopyAuto.frm
E:\sf\源码\sourse.wks\ViewData.frm
E:\sf\源码\sourse.wks\ViewFail.frm
E:\sf\源码\sourse.wks\SetDgst.frm
E:\sf\源码\sourse.wks\SetDevsD.frm
E:\sf\源码\sourse.wks\SetDevsB1.frm
E:\sf\源码\sourse.wks\SetDevsD1.frm
E:\sf\源码\sourse.wks\SetDevice1.frm
E:\sf\源码\sourse.wks\ViewDataTJ.frm
E:\sf\源码\sourse.wks\About.frm
E:\sf\源码\sourse.wks\ViewDLQ.frm";
            this.textBox2.WordWrap = false;
            // 
            // listViewConst
            // 
            this.listViewConst.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listViewConst.Columns.AddRange (new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7});
            this.listViewConst.ContextMenu = this.lvPopm;
            this.listViewConst.Dock = System.Windows.Forms.DockStyle.Top;
            this.listViewConst.FullRowSelect = true;
            this.listViewConst.GridLines = true;
            this.listViewConst.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewConst.Location = new System.Drawing.Point (0, 0);
            this.listViewConst.Name = "listViewConst";
            this.listViewConst.Size = new System.Drawing.Size (237, 81);
            this.listViewConst.TabIndex = 5;
            this.listViewConst.View = System.Windows.Forms.View.Details;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point (200, 24);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size (3, 412);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "名称";
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "声明";
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "备注";
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "文件";
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point (0, 81);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size (237, 3);
            this.splitter2.TabIndex = 6;
            this.splitter2.TabStop = false;
            // 
            // splitter3
            // 
            this.splitter3.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter3.Location = new System.Drawing.Point (0, 165);
            this.splitter3.Name = "splitter3";
            this.splitter3.Size = new System.Drawing.Size (237, 3);
            this.splitter3.TabIndex = 8;
            this.splitter3.TabStop = false;
            // 
            // listViewType
            // 
            this.listViewType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listViewType.Columns.AddRange (new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader11});
            this.listViewType.ContextMenu = this.lvPopm;
            this.listViewType.Dock = System.Windows.Forms.DockStyle.Top;
            this.listViewType.FullRowSelect = true;
            this.listViewType.GridLines = true;
            this.listViewType.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewType.Location = new System.Drawing.Point (0, 84);
            this.listViewType.Name = "listViewType";
            this.listViewType.Size = new System.Drawing.Size (237, 81);
            this.listViewType.TabIndex = 7;
            this.listViewType.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "名称";
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "声明";
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "备注";
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "文件";
            // 
            // splitter4
            // 
            this.splitter4.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter4.Location = new System.Drawing.Point (0, 249);
            this.splitter4.Name = "splitter4";
            this.splitter4.Size = new System.Drawing.Size (237, 3);
            this.splitter4.TabIndex = 10;
            this.splitter4.TabStop = false;
            // 
            // listViewAPI
            // 
            this.listViewAPI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listViewAPI.Columns.AddRange (new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader12,
            this.columnHeader13,
            this.columnHeader14,
            this.columnHeader15});
            this.listViewAPI.ContextMenu = this.lvPopm;
            this.listViewAPI.Dock = System.Windows.Forms.DockStyle.Top;
            this.listViewAPI.FullRowSelect = true;
            this.listViewAPI.GridLines = true;
            this.listViewAPI.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewAPI.Location = new System.Drawing.Point (0, 168);
            this.listViewAPI.Name = "listViewAPI";
            this.listViewAPI.Size = new System.Drawing.Size (237, 81);
            this.listViewAPI.TabIndex = 9;
            this.listViewAPI.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "名称";
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "声明";
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "备注";
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "文件";
            // 
            // splitter5
            // 
            this.splitter5.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter5.Location = new System.Drawing.Point (0, 333);
            this.splitter5.Name = "splitter5";
            this.splitter5.Size = new System.Drawing.Size (237, 3);
            this.splitter5.TabIndex = 12;
            this.splitter5.TabStop = false;
            // 
            // listViewPubvar
            // 
            this.listViewPubvar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listViewPubvar.Columns.AddRange (new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader16,
            this.columnHeader17,
            this.columnHeader18,
            this.columnHeader19});
            this.listViewPubvar.ContextMenu = this.lvPopm;
            this.listViewPubvar.Dock = System.Windows.Forms.DockStyle.Top;
            this.listViewPubvar.FullRowSelect = true;
            this.listViewPubvar.GridLines = true;
            this.listViewPubvar.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewPubvar.Location = new System.Drawing.Point (0, 252);
            this.listViewPubvar.Name = "listViewPubvar";
            this.listViewPubvar.Size = new System.Drawing.Size (237, 81);
            this.listViewPubvar.TabIndex = 11;
            this.listViewPubvar.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "名称";
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "声明";
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "备注";
            // 
            // columnHeader19
            // 
            this.columnHeader19.Text = "文件";
            // 
            // listViewPrivar
            // 
            this.listViewPrivar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listViewPrivar.Columns.AddRange (new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader20,
            this.columnHeader21,
            this.columnHeader22,
            this.columnHeader23});
            this.listViewPrivar.ContextMenu = this.lvPopm;
            this.listViewPrivar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewPrivar.FullRowSelect = true;
            this.listViewPrivar.GridLines = true;
            this.listViewPrivar.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewPrivar.Location = new System.Drawing.Point (0, 336);
            this.listViewPrivar.Name = "listViewPrivar";
            this.listViewPrivar.Size = new System.Drawing.Size (237, 76);
            this.listViewPrivar.TabIndex = 13;
            this.listViewPrivar.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader20
            // 
            this.columnHeader20.Text = "名称";
            // 
            // columnHeader21
            // 
            this.columnHeader21.Text = "声明";
            // 
            // columnHeader22
            // 
            this.columnHeader22.Text = "备注";
            // 
            // columnHeader23
            // 
            this.columnHeader23.Text = "文件";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add (this.splitter6);
            this.tabPage3.Controls.Add (this.panel6);
            this.tabPage3.Controls.Add (this.panel5);
            this.tabPage3.Controls.Add (this.panel4);
            this.tabPage3.Location = new System.Drawing.Point (4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size (437, 436);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "分析事件/函数";
            // 
            // panel4
            // 
            this.panel4.Controls.Add (this.btnParseProc);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point (0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size (437, 24);
            this.panel4.TabIndex = 0;
            // 
            // panel5
            // 
            this.panel5.Controls.Add (this.textBox3);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel5.Location = new System.Drawing.Point (0, 24);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size (200, 412);
            this.panel5.TabIndex = 2;
            // 
            // textBox3
            // 
            this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox3.Location = new System.Drawing.Point (0, 0);
            this.textBox3.Multiline = true;
            this.textBox3.Name = "textBox3";
            this.textBox3.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox3.Size = new System.Drawing.Size (200, 412);
            this.textBox3.TabIndex = 0;
            this.textBox3.Text = @"E:\sf\源码\sourse.wks\DataDim.bas
E:\sf\源码\sourse.wks\FuctionDim.bas
E:\sf\源码\sourse.wks\help.frm
E:\sf\源码\sourse.wks\Logon.frm
E:\sf\源码\sourse.wks\Main.frm
E:\sf\源码\sourse.wks\Setup.frm
E:\sf\源码\sourse.wks\UserMgr.frm
E:\sf\源码\sourse.wks\dorecord.frm
E:\sf\源码\sourse.wks\SysSet.frm
E:\sf\源码\sourse.wks\Deviceset.frm
E:\sf\源码\sourse.wks\SetDevsb.frm
E:\sf\源码\sourse.wks\CopyNow.frm
E:\sf\源码\sourse.wks\CopyAuto.frm
E:\sf\源码\sourse.wks\ViewData.frm
E:\sf\源码\sourse.wks\ViewFail.frm
E:\sf\源码\sourse.wks\SetDgst.frm
E:\sf\源码\sourse.wks\SetDevsD.frm
E:\sf\源码\sourse.wks\SetDevsB1.frm
E:\sf\源码\sourse.wks\SetDevsD1.frm
E:\sf\源码\sourse.wks\SetDevice1.frm
E:\sf\源码\sourse.wks\ViewDataTJ.frm
E:\sf\源码\sourse.wks\About.frm
E:\sf\源码\sourse.wks\ViewDLQ.frm";
            this.textBox3.WordWrap = false;
            // 
            // panel6
            // 
            this.panel6.Controls.Add (this.listViewProc);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point (200, 24);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size (237, 412);
            this.panel6.TabIndex = 3;
            // 
            // columnHeader40
            // 
            this.columnHeader40.Text = "名称";
            // 
            // columnHeader41
            // 
            this.columnHeader41.Text = "声明";
            // 
            // columnHeader42
            // 
            this.columnHeader42.Text = "备注";
            // 
            // columnHeader43
            // 
            this.columnHeader43.Text = "文件";
            // 
            // listViewProc
            // 
            this.listViewProc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listViewProc.Columns.AddRange (new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader40,
            this.columnHeader41,
            this.columnHeader42,
            this.columnHeader43});
            this.listViewProc.ContextMenu = this.lvPopm;
            this.listViewProc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewProc.FullRowSelect = true;
            this.listViewProc.GridLines = true;
            this.listViewProc.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewProc.Location = new System.Drawing.Point (0, 0);
            this.listViewProc.Name = "listViewProc";
            this.listViewProc.Size = new System.Drawing.Size (237, 412);
            this.listViewProc.TabIndex = 5;
            this.listViewProc.View = System.Windows.Forms.View.Details;
            // 
            // splitter6
            // 
            this.splitter6.Location = new System.Drawing.Point (200, 24);
            this.splitter6.Name = "splitter6";
            this.splitter6.Size = new System.Drawing.Size (3, 412);
            this.splitter6.TabIndex = 4;
            this.splitter6.TabStop = false;
            // 
            // btnParseProc
            // 
            this.btnParseProc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnParseProc.Location = new System.Drawing.Point (0, 0);
            this.btnParseProc.Name = "btnParseProc";
            this.btnParseProc.Size = new System.Drawing.Size (437, 24);
            this.btnParseProc.TabIndex = 0;
            this.btnParseProc.Text = "解析事件";
            this.btnParseProc.Click += new System.EventHandler (this.btnParseProc_Click);
            // 
            // panel7
            // 
            this.panel7.Controls.Add (this.textBox1);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel7.Location = new System.Drawing.Point (0, 23);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size (167, 413);
            this.panel7.TabIndex = 5;
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Location = new System.Drawing.Point (0, 0);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox1.Size = new System.Drawing.Size (167, 413);
            this.textBox1.TabIndex = 6;
            this.textBox1.Text = @"E:\sf\源码\sourse.wks\DataDim.bas
E:\sf\源码\sourse.wks\FuctionDim.bas
E:\sf\源码\sourse.wks\help.frm
E:\sf\源码\sourse.wks\Logon.frm
E:\sf\源码\sourse.wks\Main.frm
E:\sf\源码\sourse.wks\Setup.frm
E:\sf\源码\sourse.wks\UserMgr.frm
E:\sf\源码\sourse.wks\dorecord.frm
E:\sf\源码\sourse.wks\SysSet.frm
E:\sf\源码\sourse.wks\Deviceset.frm
E:\sf\源码\sourse.wks\SetDevsb.frm
E:\sf\源码\sourse.wks\CopyNow.frm
E:\sf\源码\sourse.wks\CopyAuto.frm
E:\sf\源码\sourse.wks\ViewData.frm
E:\sf\源码\sourse.wks\ViewFail.frm
E:\sf\源码\sourse.wks\SetDgst.frm
E:\sf\源码\sourse.wks\SetDevsD.frm
E:\sf\源码\sourse.wks\SetDevsB1.frm
E:\sf\源码\sourse.wks\SetDevsD1.frm
E:\sf\源码\sourse.wks\SetDevice1.frm
E:\sf\源码\sourse.wks\ViewDataTJ.frm
E:\sf\源码\sourse.wks\About.frm
E:\sf\源码\sourse.wks\ViewDLQ.frm";
            this.textBox1.WordWrap = false;
            // 
            // splitter7
            // 
            this.splitter7.Location = new System.Drawing.Point (167, 23);
            this.splitter7.Name = "splitter7";
            this.splitter7.Size = new System.Drawing.Size (3, 413);
            this.splitter7.TabIndex = 6;
            this.splitter7.TabStop = false;
            // 
            // panel8
            // 
            this.panel8.Controls.Add (this.listView1);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Location = new System.Drawing.Point (170, 23);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size (267, 413);
            this.panel8.TabIndex = 7;
            // 
            // listView1
            // 
            this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listView1.Columns.AddRange (new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader1,
            this.columnHeader2});
            this.listView1.ContextMenu = this.lvPopm;
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView1.Location = new System.Drawing.Point (0, 0);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size (267, 413);
            this.listView1.TabIndex = 5;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "所在文件";
            this.columnHeader3.Width = 120;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "组件类型";
            this.columnHeader1.Width = 120;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "组件名";
            this.columnHeader2.Width = 90;
            // 
            // parseMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size (6, 14);
            this.ClientSize = new System.Drawing.Size (445, 461);
            this.Controls.Add (this.tabControl1);
            this.Name = "parseMain";
            this.Text = "解析vb组件";
            this.Resize += new System.EventHandler (this.parseMain_Resize);
            this.tabControl1.ResumeLayout (false);
            this.tabPage1.ResumeLayout (false);
            this.tabPage2.ResumeLayout (false);
            this.panel1.ResumeLayout (false);
            this.panel2.ResumeLayout (false);
            this.panel3.ResumeLayout (false);
            this.tabPage3.ResumeLayout (false);
            this.panel4.ResumeLayout (false);
            this.panel5.ResumeLayout (false);
            this.panel6.ResumeLayout (false);
            this.panel7.ResumeLayout (false);
            this.panel8.ResumeLayout (false);
            this.ResumeLayout (false);

		}
		#endregion

		/// <summary>
		/// WinForms needs a single-threaded apartment for its message loop and for common dialogs
		/// such as the save dialog.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new parseMain());
		}
        /// <summary>
        /// Returns the whole file, or null for an empty name or for any exception while opening or
        /// reading. Every parser treats null as "skip this file", so a blank or unreadable entry
        /// adds no rows and raises no error.
        /// </summary>
        string loadForm(string fileName)
        {
            if (fileName != "")
            {
                try
                {
                    // The using block closes the reader even when ReadToEnd throws.
                    using (StreamReader mySr = new StreamReader(fileName, Encoding.Default))
                        return mySr.ReadToEnd();
                }
                catch
                {
                    return null;
                }
            }
            else
                return null;
        }

        void parseControls(ListView lv, string fileName, string s)
        {
            if (s == null)
                return;
            // The characters of Environment.NewLine are used as separate separators, so CRLF text
            // gives an empty entry between lines; those entries fail the test below.
            string[] s2 = s.Split(Environment.NewLine.ToCharArray());
            for (int i = 0; i < s2.Length; i++)
            {
                // The six-character minimum keeps Substring(0, 6) in range.
                if (s2[i].Trim() != "" && s2[i].Trim().Length >= 6)
                {
                    string ss = s2[i].Trim();
                    // "BeginProperty Font" fails this test because its sixth character is not a
                    // space.
                    if (ss.Substring(0, "Begin ".Length).ToUpper() == "Begin ".ToUpper())
                    {
                        // The first token, "Begin", is overwritten with the file name. So "Begin
                        // VB.CommandButton cmdOK" in Main.frm becomes the row Main.frm,
                        // VB.CommandButton, cmdOK.
                        string[] ss2 = ss.Split(" ".ToCharArray());
                        string className = ss2[1];
                        string objName = ss2[2];
                        // Only the part after the last backslash is kept; a name with no backslash
                        // is used as given.
                        if (fileName.LastIndexOf("\\") != -1)
                            ss2[0] = fileName.Substring(fileName.LastIndexOf("\\") + 1);
                        else
                            ss2[0] = fileName;
                        ListViewItem lvi = new ListViewItem(ss2, -1);
                        lv.Items.Add(lvi);
                    }
                }
            }
        }

        /// <summary>
        /// The list is cleared once, so it ends up holding every file's rows in text-box order. The
        /// message box appears after the last file even when some files were skipped.
        /// </summary>
        void callMain(ListView lv, string[] listFiles)
        {
            lv.Items.Clear();
            for (int i = 0; i < listFiles.Length; i++)
                parseControls(lv, listFiles[i], loadForm(listFiles[i]));
            MessageBox.Show("分析完毕！");
        }

        private void btnParseControls_Click(object sender, System.EventArgs e)
        {
            callMain(listView1, textBox1.Lines);
        }

        private void parseMain_Resize(object sender, System.EventArgs e)
        {
            // Any exception from the height assignment is swallowed, so a resize never reports an
            // error from here.
            try { listView1.Height = textBox1.Top - listView1.Top; }
            catch { }
        }

        /// <summary>
        /// Splits on every character of SplitChar and returns the token at the given position. With
        /// the single spaces left by replace2bank, CharIndex("Private Sub Form_Load()", " ", 2)
        /// gives "Form_Load()". An index past the last token throws IndexOutOfRangeException.
        /// </summary>
        string CharIndex(string sSrc, string SplitChar, int CharIndex)
        {
            string[] strs = sSrc.Split(SplitChar.ToCharArray());
            return strs[CharIndex];
        }

        private void mSaveLvToFile_Click(object sender, System.EventArgs e)
        {
            // Anything other than a list view as the menu's source is ignored.
            if ((mSaveLvToFile.GetContextMenu().SourceControl) is ListView)
            {
                if (saveFileDlg.ShowDialog(this) == DialogResult.OK && saveFileDlg.FileName != "")
                {
                    string txtContent = "";
                    ListView srcControl = (ListView)mSaveLvToFile.GetContextMenu().SourceControl;
                    for (int i = 0; i < srcControl.Items.Count; i++)
                    {
                        // Each row becomes its sub-item texts joined by commas and ended by CRLF.
                        // The first sub-item is the item's own text, so a heading row from
                        // callMain2 becomes a one-field line.
                        string lvLine = "";
                        for (int j = 0; j < srcControl.Items[i].SubItems.Count; j++)
                        {
                            if(j != srcControl.Items[i].SubItems.Count-1)
                                lvLine += srcControl.Items[i].SubItems[j].Text + ",";
                            else
                                lvLine += srcControl.Items[i].SubItems[j].Text + "\r\n";
                        }
                        // Prefixing both strings with CRLF makes the search match whole lines
                        // only. With content "a,b\r\n", the new line "b\r\n" is searched as
                        // "\r\nb\r\n" inside "\r\na,b\r\n", is not found, and is kept. An exact
                        // repeat of an earlier line is dropped.
                        if (("\r\n" + txtContent).IndexOf("\r\n" + lvLine) == -1)
                            txtContent += lvLine;
                    }
                    try
                    {
                        // Passing false overwrites an existing file, and the text is written in
                        // the same default encoding loadForm reads with. Any exception shows the
                        // error message instead of the completion one.
                        StreamWriter mySw = new StreamWriter(saveFileDlg.FileName, false, Encoding.Default);
                        mySw.Write(txtContent);
                        mySw.Close();
                        MessageBox.Show("保存文件完成！");
                    }
                    catch { MessageBox.Show("保存文件错误！"); }
                }
            }
        }

        private void btnParseVar_Click(object sender, System.EventArgs e)
        {
            callMain2(listViewConst, listViewType, listViewAPI, listViewPubvar, listViewPrivar, textBox2.Lines);
        }

        /// <summary>
        /// Each list is cleared and given its heading row before any file is parsed, so parsed rows
        /// always follow the heading. All files then append to all five lists in text-box order.
        /// </summary>
        void callMain2(ListView lv1, ListView lv2, ListView lv3, ListView lv4, ListView lv5, string[] listFiles)
        {
            lv1.Items.Clear();
            lv1.Items.Add("常量定义");
            lv2.Items.Clear();
            lv2.Items.Add("类型声明");
            lv3.Items.Clear();
            lv3.Items.Add("API 声明");
            lv4.Items.Clear();
            lv4.Items.Add("全局变量");
            lv5.Items.Clear();
            lv5.Items.Add("私有变量");
            for (int i = 0; i < listFiles.Length; i++)
            {
                parseVar(lv1, lv2, lv3, lv4, lv5, listFiles[i], loadForm(listFiles[i]));  //分析变量定义
            }
            MessageBox.Show("分析完毕！");

        }

        void parseVar(ListView lv1, ListView lv2, ListView lv3, ListView lv4, ListView lv5, string fileName, string s)
        {
            if (s == null)
                return;
            // Must come before the split, so that continued statements are whole lines and tokens
            // are separated by exactly one space.
            s = replace2bank(s);
            // Splitting on the characters of "\r\n" treats each character separately, so real
            // lines alternate with empty entries that no scan matches. Two arrays are built
            // because parsePublicVar and parsePrivateVar blank lines in the array they receive; s3
            // keeps parsePrivateVar's input free of parsePublicVar's changes.
            string[] s2 = s.Split("\r\n".ToCharArray());
            string[] s3 = s.Split("\r\n".ToCharArray());
            // Each scan returns entries of name, declaration and scope separated by '\r', or null
            // when it finds nothing. Splitting an entry gives three sub-items, and the file name
            // added below makes four, matching the four columns.
            string[] varConst = parseVarConst(s2);
            if (varConst != null)
            {
                for (int j = 0; j < varConst.Length; j++)
                {
                    // The last entry is always empty because every entry ends with a backtick;
                    // this skip drops it.
                    if(varConst[j].Trim()=="")continue;
                    string[] strs = varConst[j].Split("\r".ToCharArray());
                    ListViewItem lvi = new ListViewItem(strs, -1);
                    if(fileName.LastIndexOf("\\") != -1)
                    lvi.SubItems.Add(fileName.Substring(fileName.LastIndexOf("\\")+1));
                    else
                        lvi.SubItems.Add(fileName);
                    lv1.Items.Add(lvi);
                }
            }
            string[] varType = parseVarType(s2);
            if (varType != null)
            {
                for (int j = 0; j < varType.Length; j++)
                {
                    if (varType[j].Trim() == "") continue;
                    // Type entries use ÿ as separator because their declaration holds the whole
                    // block joined by newlines, which a '\r' split would break apart.
                    string[] strs = varType[j].Split("ÿ".ToCharArray());
                    ListViewItem lvi = new ListViewItem(strs, -1);
                    if (fileName.LastIndexOf("\\") != -1)
                        lvi.SubItems.Add(fileName.Substring(fileName.LastIndexOf("\\") + 1));
                    else
                        lvi.SubItems.Add(fileName);
                    lv2.Items.Add(lvi);
                }
            }
            string[] varAPI = parseAPI(s2);
            if (varAPI != null)
            {
                for (int j = 0; j < varAPI.Length; j++)
                {
                    if (varAPI[j].Trim() == "") continue;
                    string[] strs = varAPI[j].Split("\r".ToCharArray());
                    ListViewItem lvi = new ListViewItem(strs, -1);
                    if (fileName.LastIndexOf("\\") != -1)
                        lvi.SubItems.Add(fileName.Substring(fileName.LastIndexOf("\\") + 1));
                    else
                        lvi.SubItems.Add(fileName);
                    lv3.Items.Add(lvi);
                }
            }
            // Must run after the constant, type and API scans. parsePublicVar blanks procedure,
            // constant, Declare and Type lines in s2, so any scan of s2 placed after it would find
            // none of them.
            string[] varPublicVar = parsePublicVar(s2);
            if (varPublicVar != null)
            {
                for (int j = 0; j < varPublicVar.Length; j++)
                {
                    if (varPublicVar[j].Trim() == "") continue;
                    string[] strs = varPublicVar[j].Split("\r".ToCharArray());
                    ListViewItem lvi = new ListViewItem(strs, -1);
                    if (fileName.LastIndexOf("\\") != -1)
                        lvi.SubItems.Add(fileName.Substring(fileName.LastIndexOf("\\") + 1));
                    else
                        lvi.SubItems.Add(fileName);
                    lv4.Items.Add(lvi);
                }
            }
            string[] varPrivateVar = parsePrivateVar(s3);
            if (varPrivateVar != null)
            {
                for (int j = 0; j < varPrivateVar.Length; j++)
                {
                    if (varPrivateVar[j].Trim() == "") continue;
                    string[] strs = varPrivateVar[j].Split("\r".ToCharArray());
                    ListViewItem lvi = new ListViewItem(strs, -1);
                    if (fileName.LastIndexOf("\\") != -1)
                        lvi.SubItems.Add(fileName.Substring(fileName.LastIndexOf("\\") + 1));
                    else
                        lvi.SubItems.Add(fileName);
                    lv5.Items.Add(lvi);
                }
            }
        }
        /// <summary>
        /// Removes line continuations, first "&amp; _" and then a bare "_" before CRLF, and then
        /// shrinks space runs until none remain. For example, "Dim a,  _\r\n    b" becomes "Dim a,
        /// b" and then "Dim a, b". The space-splitting helpers rely on this: a double space would
        /// give empty tokens and shift every index.
        /// </summary>
        string replace2bank(string s)
        {
            s = s.Trim().Replace("& _\r\n", "");
            s = s.Trim().Replace("_\r\n", "");
            while (s.IndexOf("  ") != -1)
                s = s.Replace("  ", " ");
            return s;
        }
        /// <summary>
        /// Scanning starts at the first line beginning with "Attribute "; a file without one yields
        /// null.
        /// </summary>
        string[] parsePrivateVar(string[] sSrc)
        {
            string strTemp = "";
            string strProcName = "";
            int i = 0;
            for (; i < sSrc.Length; i++)
            {
                if (sSrc[i].Trim().ToUpper().IndexOf("Attribute ".ToUpper()) == 0)
                {
                    break;
                }
            }
            for (; i < sSrc.Length; i++)
            {
                if ((sSrc[i].Trim().ToUpper().IndexOf("sub ".ToUpper()) == 0) ||
                    (sSrc[i].Trim().ToUpper().IndexOf("private sub ".ToUpper()) == 0) ||
                    (sSrc[i].Trim().ToUpper().IndexOf("public sub ".ToUpper()) == 0)
                    )
                {
                    // The name is token 1 when the line starts with "Sub", and token 2 otherwise,
                    // cut at "(": "Private Sub Command1_Click()" gives "Command1_Click".
                    if (CharIndex(sSrc[i], " ", 0).Trim().ToUpper() == "sub".ToUpper())
                        strProcName = CharIndex(sSrc[i], " ", 1);
                    else
                        strProcName = CharIndex(sSrc[i], " ", 2);
                    if (strProcName.Trim().ToUpper().IndexOf("(") != -1)
                        strProcName = strProcName.Substring(0, strProcName.Trim().ToUpper().IndexOf("("));
                    int j = i;
                    // i advances with j, consuming the body line by line. The loop stops at a line
                    // starting with "End Sub", which the outer loop's increment then steps past,
                    // or at the end of the array.
                    while(j < sSrc.Length)
                    {
                        if (sSrc[i].Trim().ToUpper().IndexOf("end sub".ToUpper()) == 0)
                            break;
                        if (sSrc[i].Trim().ToUpper().IndexOf("Dim ".ToUpper()) == 0)
                        {
                            // Everything after the first space is split on commas, so "Dim a As
                            // Long, b" gives " a As Long" and " b". The first entry yields the
                            // name "a "; the second has neither AS nor a quote and is used whole
                            // as both name and declaration.
                            string[] declares = sSrc[i].Trim().Substring(sSrc[i].Trim().IndexOf(" ")).Split(",".ToCharArray());
                            foreach (string s in declares)
                            {
                                if (s.Trim().ToUpper().IndexOf(" AS ") != -1)
                                    strTemp += s.Trim().Substring(0, s.Trim().ToUpper().IndexOf(" AS ") + 1) + "\r" + s.Trim() + "\r局部变量";
                                else if (s.Trim().ToUpper().IndexOf("'") != -1)
                                    strTemp += s.Trim().Substring(0, s.Trim().ToUpper().IndexOf("'")) + "\r" + s.Trim() + "\r局部变量";
                                else
                                    strTemp += s.Trim() + "\r" + s.Trim() + "\r局部变量";
                                // The procedure name is added to the scope note, and the backtick
                                // closes the entry.
                                strTemp += " 来自事件/过程["+strProcName+"]`";
                            }
                        }
                        j++;
                        i++;
                    }
                }
                else
                    if ((sSrc[i].Trim().ToUpper().IndexOf("function ".ToUpper()) == 0) ||
                    (sSrc[i].Trim().ToUpper().IndexOf("private function ".ToUpper()) == 0) ||
                    (sSrc[i].Trim().ToUpper().IndexOf("public function ".ToUpper()) == 0)
                    )
                {
                    // Same rule as for Sub: "Private Function GetName(id As Long) As String" gives
                    // "GetName".
                    if (CharIndex(sSrc[i], " ", 0).Trim().ToUpper() == "function".ToUpper())
                        strProcName = CharIndex(sSrc[i], " ", 1);
                    else
                        strProcName = CharIndex(sSrc[i], " ", 2);
                    if (strProcName.Trim().ToUpper().IndexOf("(") != -1)
                        strProcName = strProcName.Substring(0, strProcName.Trim().ToUpper().IndexOf("("));
                    int j = i;
                    while (j < sSrc.Length)
                    {
                        if (sSrc[i].Trim().ToUpper().IndexOf("end function".ToUpper()) == 0)
                            break;
                        if (sSrc[i].Trim().ToUpper().IndexOf("Dim ".ToUpper()) == 0)
                        {
                            string[] declares = sSrc[i].Trim().Substring(sSrc[i].Trim().IndexOf(" ")).Split(",".ToCharArray());
                            foreach (string s in declares)
                            {
                                if (s.Trim().ToUpper().IndexOf(" AS ") != -1)
                                    strTemp += s.Trim().Substring(0, s.Trim().ToUpper().IndexOf(" AS ") + 1) + "\r" + s.Trim() + "\r局部变量";
                                else if (s.Trim().ToUpper().IndexOf("'") != -1)
                                    strTemp += s.Trim().Substring(0, s.Trim().ToUpper().IndexOf("'")) + "\r" + s.Trim() + "\r局部变量";
                                else
                                    strTemp += s.Trim() + "\r" + s.Trim() + "\r局部变量";
                                strTemp += " 来自函数[" + strProcName + "]`";
                            }
                        }
                        j++;
                        i++;
                    }
                }
                else
                    if ((sSrc[i].Trim().ToUpper().IndexOf("const ".ToUpper()) == 0) ||
                    (sSrc[i].Trim().ToUpper().IndexOf("private const ".ToUpper()) == 0) ||
                    (sSrc[i].Trim().ToUpper().IndexOf("public const ".ToUpper()) == 0) ||
                    (sSrc[i].Trim().ToUpper().IndexOf("private Declare ".ToUpper()) == 0) ||
                    (sSrc[i].Trim().ToUpper().IndexOf("public Declare ".ToUpper()) == 0) ||
                    (sSrc[i].Trim().ToUpper().IndexOf("Declare ".ToUpper()) == 0)
                    )
                    sSrc[i] = "";
                else
                            if ((sSrc[i].Trim().ToUpper().IndexOf("type ".ToUpper()) == 0) ||
                        (sSrc[i].Trim().ToUpper().IndexOf("private type ".ToUpper()) == 0) ||
                        (sSrc[i].Trim().ToUpper().IndexOf("public type ".ToUpper()) == 0)
                        )
                {
                    // Blanks every line from the Type header through the first line starting with
                    // "End Type", so member lines such as "x As Long" are consumed here rather
                    // than matched as something else.
                    int j = i;
                    while (j < sSrc.Length)
                    {
                        if (sSrc[i].Trim().ToUpper().IndexOf("end type".ToUpper()) == 0)
                        {
                            sSrc[i] = "";
                            break;
                        }
                        sSrc[i] = "";
                        j++;
                        i++;
                    }
                }
            }
            if (strTemp != "")
            {
                // PadLeft with a width below the length returns the string unchanged. The backtick
                // split then gives one entry per declaration plus a final empty one, which
                // parseVar skips.
                string[] varList = strTemp.PadLeft(strTemp.Length - 1).Split("`".ToCharArray());
                return varList;
            }
            else
                return null;
        }
        /// <summary>
        /// Works in two passes over the same array. Without the first pass's blanking, "Private
        /// Sub", "Public Const" and Dim lines inside procedures would also match the second pass's
        /// Private, Public and Dim prefixes. The blanking changes the caller's array in place.
        /// </summary>
        string[] parsePublicVar(string[] sSrc)
        {
            string strTemp = "";
            int i = 0;
            for (; i < sSrc.Length; i++)
            {
                if (sSrc[i].Trim().ToUpper().IndexOf("Attribute ".ToUpper()) == 0)
                {
                    break;
                }
            }
            for (; i < sSrc.Length; i++)
            {
                if((sSrc[i].Trim().ToUpper().IndexOf("sub ".ToUpper()) == 0)||
                    (sSrc[i].Trim().ToUpper().IndexOf("private sub ".ToUpper()) == 0)||
                    (sSrc[i].Trim().ToUpper().IndexOf("public sub ".ToUpper()) == 0)
                    )
                {
                    int j = i;
                    while(j < sSrc.Length)
                    {
                        if(sSrc[i].Trim().ToUpper().IndexOf("end sub".ToUpper()) == 0)
                        {
                            sSrc[i] = "";
                            break;
                        }
                        sSrc[i] = "";
                        j++;
                        i++;
                    }
                }
                else
                    if ((sSrc[i].Trim().ToUpper().IndexOf("function ".ToUpper()) == 0) ||
                    (sSrc[i].Trim().ToUpper().IndexOf("private function ".ToUpper()) == 0) ||
                    (sSrc[i].Trim().ToUpper().IndexOf("public function ".ToUpper()) == 0)
                    )
                {
                    int j = i;
                    while (j < sSrc.Length)
                    {
                        if (sSrc[i].Trim().ToUpper().IndexOf("end function".ToUpper()) == 0)
                        {
                            sSrc[i] = "";
                            break;
                        }
                        sSrc[i] = "";
                        j++;
                        i++;
                    }
                }
                else
                    if ((sSrc[i].Trim().ToUpper().IndexOf("const ".ToUpper()) == 0)||
                    (sSrc[i].Trim().ToUpper().IndexOf("private const ".ToUpper()) == 0)||
                    (sSrc[i].Trim().ToUpper().IndexOf("public const ".ToUpper()) == 0)||
                    (sSrc[i].Trim().ToUpper().IndexOf("private Declare ".ToUpper()) == 0) ||
                    (sSrc[i].Trim().ToUpper().IndexOf("public Declare ".ToUpper()) == 0)||
                    (sSrc[i].Trim().ToUpper().IndexOf("Declare ".ToUpper()) == 0)
                    )
                    sSrc[i] = "";
                else
                    if ((sSrc[i].Trim().ToUpper().IndexOf("type ".ToUpper()) == 0) ||
                    (sSrc[i].Trim().ToUpper().IndexOf("private type ".ToUpper()) == 0) ||
                    (sSrc[i].Trim().ToUpper().IndexOf("public type ".ToUpper()) == 0)
                    )
                {
                    int j = i;
                    while (j < sSrc.Length)
                    {
                        if (sSrc[i].Trim().ToUpper().IndexOf("end type".ToUpper()) == 0)
                        {
                            sSrc[i] = "";
                            break;
                        }
                        sSrc[i] = "";
                        j++;
                        i++;
                    }
                }
            }
            // The second pass restarts at the same Attribute line the first pass started from.
            i=0;
            for (; i < sSrc.Length; i++)
            {
                if (sSrc[i].Trim().ToUpper().IndexOf("Attribute ".ToUpper()) == 0)
                {
                    break;
                }
            }
            for (; i < sSrc.Length; i++)
            {
                if ((sSrc[i].Trim().ToUpper().IndexOf("Private ".ToUpper()) == 0) ||
                    (sSrc[i].Trim().ToUpper().IndexOf("Public ".ToUpper()) == 0) ||
                    (sSrc[i].Trim().ToUpper().IndexOf("Dim ".ToUpper()) == 0)
                    )
                {
                    // "Public gUser As String, gId" gives the entries "gUser " and "gId". Both get
                    // the scope of the whole line, here "全局共享", because the line does not contain
                    // "Private".
                    string[] declares = sSrc[i].Trim().Substring(sSrc[i].Trim().IndexOf(" ")).Split(",".ToCharArray());
                    foreach (string s in declares)
                    {
                        // The name is the text up to the first " AS " found in the upper-cased
                        // entry, so "x As Integer" gives "x ". An entry without AS but with a
                        // comment is cut at the quote mark.
                        if (s.Trim().ToUpper().IndexOf(" AS ") != -1)
                            strTemp += s.Trim().Substring(0, s.Trim().ToUpper().IndexOf(" AS ") + 1) + "\r" + s.Trim() + "\r" + getVarDomain(sSrc[i]);
                        else if (s.Trim().ToUpper().IndexOf("'") != -1)
                            strTemp += s.Trim().Substring(0, s.Trim().ToUpper().IndexOf("'")) + "\r" + s.Trim() + "\r" + getVarDomain(sSrc[i]);
                        else
                            strTemp += s.Trim() + "\r" + s.Trim() + "\r" + getVarDomain(sSrc[i]);
                        // The backtick closes each entry, one per comma-separated declaration.
                        strTemp += "`";
                    }
                }
            }
            if (strTemp != "")
            {
                string[] varList = strTemp.PadLeft(strTemp.Length - 1).Split("`".ToCharArray());
                return varList;
            }
            else
                return null;
        }
        /// <summary>
        /// Lists only lines starting with "Private Declare " or "Public Declare "; a bare "Declare"
        /// line is not listed. "Public Declare Sub Sleep Lib ..." gives the name "Sleep" and the
        /// scope "全局共享".
        /// </summary>
        string[] parseAPI(string[] sSrc)
        {
            string strTemp = "";
            int i = 0;
            for (; i < sSrc.Length; i++)
            {
                if (sSrc[i].Trim().ToUpper().IndexOf("Attribute ".ToUpper()) == 0)
                {
                    break;
                }
            }
            for (; i < sSrc.Length; i++)
            {
                if ((sSrc[i].Trim().ToUpper().IndexOf("Private Declare ".ToUpper()) == 0) ||
                    (sSrc[i].Trim().ToUpper().IndexOf("Public Declare ".ToUpper()) == 0) 
                    )
                {
                    string temp = sSrc[i];
                    strTemp += getAPIName(temp) + "\r" + temp + "\r" + getVarDomain(temp) + "`";
                }
            }
            if (strTemp != "")
            {
                string[] varList = strTemp.PadLeft(strTemp.Length - 1).Split("`".ToCharArray());
                return varList;
            }
            else
                return null;
        }
        /// <summary>
        /// Returns the token after "Function" or "Sub".
        /// </summary>
        string getAPIName(string srcCodeLine)
        {
            string[] strs = srcCodeLine.Split(" ".ToCharArray());
            string varName = "";
            for (int i = 0; i < strs.Length; i++)
            {
                if (strs[i].Trim().ToUpper() == "Function".ToUpper() || strs[i].Trim().ToUpper() == "Sub".ToUpper())
                {
                    // Returns "" when neither keyword appears or when it is the last token; the
                    // search stops at the first match.
                    if (i + 1 < strs.Length)
                        varName = strs[i + 1];
                    break;
                }
            }
            return varName;
        }
        string[] parseVarType(string[] sSrc)
        {
            string strTemp = "";
            int i = 0;
            for (; i < sSrc.Length; i++)
            {
                if (sSrc[i].Trim().ToUpper().IndexOf("Attribute ".ToUpper()) == 0)
                {
                    break;
                }
            }
            for (; i < sSrc.Length; i++)
            {
                // Accepts a trimmed line that starts with "TYPE " or contains " TYPE " anywhere,
                // so "Public Type POINTAPI" matches.
                if ((sSrc[i].Trim().ToUpper().IndexOf("TYPE ") == 0) ||
                    (sSrc[i].Trim().ToUpper().IndexOf(" TYPE ") != -1)
                    )
                {
                    string temp = sSrc[i];
                    string temp2 = "";
                    int j = i;
                    // Collects lines from the header through the first line containing "END TYPE",
                    // each followed by a newline. The empty entries from the split are collected
                    // too, so each real line is followed by a blank one. i moves with j, so the
                    // outer loop resumes after the block.
                    while (j < sSrc.Length)
                    {
                        temp2 += sSrc[j] + Environment.NewLine;
                        if (sSrc[i].Trim().ToUpper().IndexOf("END TYPE") != -1)
                            break;
                        j++;
                        i++;
                    }
                    // The scope comes from the header line alone.
                    strTemp += getVarTypeName(temp) + "ÿ" + temp2 + "ÿ" + getVarDomain(temp) + "`";
                }
            }
            if (strTemp != "")
            {
                string[] varList = strTemp.PadLeft(strTemp.Length - 1).Split("`".ToCharArray());
                return varList;
            }
            else
                return null;
        }
        /// <summary>
        /// Takes token 1 when the first token is TYPE and token 2 otherwise, so "Public Type
        /// POINTAPI" gives "POINTAPI".
        /// </summary>
        string getVarTypeName(string srcCodeLine)
        {
            string[] strs = srcCodeLine.Split(" ".ToCharArray());
            if(strs[0].Trim().ToUpper() == "TYPE")
                return strs[1].Trim();
            else
                return strs[2].Trim();
        }
        string[] parseVarConst(string[] sSrc)
        {
            string strTemp = "";
            int i;
            for (i = 0; i < sSrc.Length; i++)
            {
                // Unlike the other scans, this one reads the whole array rather than starting at
                // the Attribute line, and it does not trim. A line must begin exactly with "CONST
                // " in any case, or contain " CONST " anywhere. The length test keeps Substring(0,
                // 6) in range.
                if (sSrc[i].Length >= 6)
                    if ((sSrc[i].Substring(0, "CONST ".Length).ToUpper() == "CONST ") ||
                        (sSrc[i].ToUpper().IndexOf(" CONST ")!=-1) 
                        )
                {
                    string temp = sSrc[i];
                    strTemp += getVarName(temp) + "\r" + temp + "\r" + getVarDomain(temp) + "`";
                }
            }
            if (strTemp != "")
            {
                string[] varList = strTemp.PadLeft(strTemp.Length - 1).Split("`".ToCharArray());
                return varList;
            }
            else
                return null;
        }
        /// <summary>
        /// "Private Const MAX_LEN = 10" gives "MAX_LEN", and "Const PI = 3.14" gives "PI".
        /// </summary>
        string getVarName(string srcCodeLine)
        {
            string[] strs = srcCodeLine.Split(" ".ToCharArray());
            if (strs[0].Trim().ToUpper() == "CONST")
                return strs[1].Trim();
            else
                return strs[2].Trim();
        }
        /// <summary>
        /// "PRIVATE" anywhere in the upper-cased line, even inside a name or a comment, gives
        /// "局部共享". Every other line, Dim lines included, gives "全局共享".
        /// </summary>
        string getVarDomain(string srcCodeLine)
        {
            if (srcCodeLine.Trim().ToUpper().IndexOf("Private".ToUpper()) != -1)
                return "局部共享";
            else
                return "全局共享";
        }

        private void btnParseProc_Click(object sender, System.EventArgs e)
        {
            callMain2(listViewProc, textBox3.Lines);
        }

        /// <summary>
        /// Same pattern as the five-list overload, with one list and one heading row.
        /// </summary>
        void callMain2(ListView lv1, string[] listFiles)
        {
            lv1.Items.Clear();
            lv1.Items.Add("事件过程");
            for (int i = 0; i < listFiles.Length; i++)
            {
                parseProc(lv1, listFiles[i], loadForm(listFiles[i]));
            }
            MessageBox.Show("分析完毕！");

        }

        /// <summary>
        /// Runs only parseVarConst, so the list receives constant declarations in the same
        /// four-column form parseVar uses for constants.
        /// </summary>
        void parseProc(ListView lv1, string fileName, string s)
        {
            if (s == null)
                return;
            s = replace2bank(s);
            string[] s2 = s.Split("\r\n".ToCharArray());
            string[] varConst = parseVarConst(s2);
            if (varConst != null)
            {
                for (int j = 0; j < varConst.Length; j++)
                {
                    if (varConst[j].Trim() == "") continue;
                    string[] strs = varConst[j].Split("\r".ToCharArray());
                    ListViewItem lvi = new ListViewItem(strs, -1);
                    if (fileName.LastIndexOf("\\") != -1)
                        lvi.SubItems.Add(fileName.Substring(fileName.LastIndexOf("\\") + 1));
                    else
                        lvi.SubItems.Add(fileName);
                    lv1.Items.Add(lvi);
                }
            }
        }

	}
}
