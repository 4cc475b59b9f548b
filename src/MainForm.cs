/*
 * Provides the single window of a tool that indexes Word documents under a chosen folder into an
 * Access table and searches them by body text or by file name. A scan runs on a background thread
 * that receives a ThreadMessage bundling the progress bar, counters and notice panel, while
 * controllerSwitch keeps the inputs locked until the thread finishes. A search fills d_titleList
 * with ID, name and path. Clicking a row either loads the stored text and lists matching passages
 * in d_contentList, or opens the file in Word; the row's path is kept for the locate menu. On load
 * the form restores the saved folder, compacts the database and reads a Machine record, and
 * formSwitch uses its activation state and date window to decide whether the inputs stay enabled.
 */
using System;
using System.Data;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace WordSearcher
{
	public class MainForm : Form
	{
		// Variable Collections.
		private Machine machine = null;
		private WordOperator wordOperator = new WordOperator();
		private StringOperator stringOperator = new StringOperator();
		private FuncOperator funcOperator = new FuncOperator();
		private TipsFactory tips = new TipsFactory();
		private FileOperator fileOperator = new FileOperator();
		/// <summary>
		/// Rebuilt on each scan to carry the progress widgets and the activation flag to the worker
		/// thread.
		/// </summary>
		private ThreadMessage tempMsg = null;
		private Microsoft.Office.Interop.Word._Document doc = null;
		/// <summary>
		/// Path of the row last opened in body-text mode; searchInit resets it to null, which makes
		/// the locate menu do nothing.
		/// </summary>
		private string selectedFilePath = null;

		private TextBox t_Retrieval;
		private Button b_Retrieval;
		private TextBox t_Path;
		private Button b_Set;
		private Button b_Deploy;
		private System.ComponentModel.IContainer components = null;
		private ProgressBar progressBar1;
		private DataGridView d_titleList;
		private Label l_currentNum;
		private Label l_counts;
		private Label label1;
		private DataGridView d_contentList;
		private Panel p_notice;
		// 提示框
		private RichTextBox r_tips;
		private Label l_tipsTxt;
		private Label l_tips;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem 复制ToolStripMenuItem;
		private ToolStripMenuItem 定位ToolStripMenuItem;
		private DataGridViewTextBoxColumn Content;
		private ComboBox c_kind;
		private RichTextBox rt_introduce;
		private NotifyIcon notifyIcon1;
		private DataGridViewTextBoxColumn ID;
		private DataGridViewTextBoxColumn title;
		private DataGridViewTextBoxColumn path;
		private Panel p_about;
		private GroupBox g_pay;
        private RichTextBox rt_pay;
		private TextBox t_code;
		private Label l_machineCode;
		private TextBox t_sn;
		private Label l_sn;
		private Button b_try;
		private Button b_active;

		public MainForm()
		{
			InitializeComponent();
		}

		// 搜寻事件：
		private void b_Retrieval_Click(object sender, EventArgs e)
		{
			b_Retrieval.Enabled = false;
			// Step 1:初始数据表格
			searchInit();
			// Single quotes are doubled so the keyword fits inside the quoted LIKE literal: O'Neil
			// becomes O''Neil.
			string keyword = t_Retrieval.Text.Replace("'", "''");
			// 第一种功能：搜索文档内容
			DataTable dt = null;
			// Index 0 is 检索正文 and matches fileContent; any other index is 检索标题 and matches
			// fileName.
			if(c_kind.SelectedIndex == 0)
			{
				dt = AccessHelper.GetDataSet("select Information.ID,Information.fileName,Information.filePath from Information where fileContent like '%" + keyword + "%'");
			}
			// 第二种功能：搜索文档标题
			else
			{
				dt = AccessHelper.GetDataSet("select Information.ID,Information.fileName,Information.filePath from Information where fileName like '%" + keyword + "%'");
			}
			AccessHelper.closeConnection();
			foreach (DataRow d in dt.Rows)
			{
				// Column order ID, fileName, filePath matches the grid's ID, title and path
				// columns; ID and path are hidden but read back by the click handlers.
				this.d_titleList.Rows.Add(d.ItemArray[0], d.ItemArray[1], d.ItemArray[2]);
			}
			this.d_titleList.ClearSelection();
			b_Retrieval.Enabled = true;
		}

		private void b_Deploy_Click(object sender, EventArgs e)
		{
			// Does nothing when no folder is set. The inputs are locked and the notice panel shown
			// before the thread starts; the catch unlocks them if setup throws.
			if (this.t_Path.Text.Trim() != "")
			{
				try
				{
					controllerSwitch(false, "controller");
					searchInit();
					// The total label shows whatever initProgressBar returns after being given the
					// file count from getCounts.
					l_counts.Text = funcOperator.initProgressBar(progressBar1, funcOperator.getCounts(t_Path.Text));
					l_currentNum.Text = "0";
					tempMsg = new ThreadMessage(progressBar1, l_currentNum, l_tipsTxt, p_notice, machine.Active);
					Thread readFiles = new Thread(new ParameterizedThreadStart(deploy_thread));
					readFiles.Name = "Thread_Deploy";
					// A background thread, so closing the form does not wait for a scan in
					// progress.
					readFiles.IsBackground = true;
					readFiles.Start(tempMsg);
				}
				catch (Exception ex)
				{
					controllerSwitch(true, "controller");
					MessageBox.Show(ex.Message);
				}
			}
		}
		// 线程1：火力全开
		public void deploy_thread(object msg)
		{
			// Runs off the UI thread: reads the folder, then calls updateFiles, then announces
			// completion.
			ThreadMessage threadMsg = (ThreadMessage)msg;
			funcOperator.readFiles(t_Path.Text, threadMsg);
			funcOperator.updateFiles(t_Path.Text);
			MessageBox.Show("客官，让您久等了。*^_^*" + '\r' + "扫描完毕，请检索内容。");
			// Marshalled to the UI thread because it touches controls; it is the only place a
			// successful scan re-enables the inputs.
			this.Invoke(new MethodInvoker(delegate { controllerSwitch(true, "controller"); }));
		}

		// 设置本地内容
		private void b_Set_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog fbd = new FolderBrowserDialog();

			if(fbd.ShowDialog() ==DialogResult.OK)
			{
				this.t_Path.Text = fbd.SelectedPath; 
				// The same DocSearch.TXT in the Templates special folder that MainForm_Load reads
				// back, so the chosen folder survives restarts.
				string filePath = Environment.GetFolderPath(Environment.SpecialFolder.Templates) + @"\DocSearch.TXT";
				fileOperator.writeFile(filePath, fbd.SelectedPath);
			}
		}


		//获取选择列表ID，搜索段落信息
		private void d_titleList_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			// 判断内容表中是否存在数据
			if (this.d_titleList.Rows.Count != 0)
			{
				// 检索内容
				if (c_kind.SelectedIndex == 0)
				{
					this.d_titleList.Enabled = false;
					this.d_contentList.Rows.Clear();
					// Cell 0 is the hidden ID column and is cast straight to int.
					int ID = (int)this.d_titleList.CurrentRow.Cells[0].Value;
					selectedFilePath = this.d_titleList.CurrentRow.Cells[2].Value.ToString();		// 获取该文档路径，以便给右键菜单的定位功能提供查询结果
					// Fetches the full text of the single row with that ID; dt.Rows[0] requires
					// that the row exists.
					DataTable dt = AccessHelper.GetDataSet("select Information.fileContent from Information where ID = " + ID);
					AccessHelper.closeConnection();
					string fileContent = dt.Rows[0].ItemArray[0].ToString();
					// getNextString receives the raw search text, not the quote-doubled one, and
					// writes matching passages into d_contentList.
					stringOperator.getNextString(fileContent, t_Retrieval.Text, this.d_contentList);
					this.d_contentList.ClearSelection();
					this.d_titleList.Enabled = true;
				}
				// 检索标题
				else
				{
					// In title mode a single click opens the document itself, using the hidden
					// path column.
					wordOperator.openWord(d_titleList.CurrentRow.Cells[2].Value.ToString());
				}
			}
		}
		//双击打开选中的Word文档
		private void d_titleList_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// 检索标题时单击已打开该文档
			if(this.d_titleList.Rows.Count != 0 && c_kind.SelectedIndex == 0)
			wordOperator.openWord(d_titleList.CurrentRow.Cells[2].Value.ToString());
		}

		// 窗体在加载时进行的操作
		private void MainForm_Load(object sender, EventArgs e)
		{
			// Lets the scan thread update the progress bar and labels it receives in ThreadMessage
			// without Invoke.
			CheckForIllegalCrossThreadCalls = false;
			// 输出提示信息
			r_tips.Text = tips.scanningTips();
			rt_introduce.Text = tips.introduceTips();
			rt_pay.Text = tips.payTips();
			// 设置下拉列表框显示第一行内容
			c_kind.SelectedIndex = 0;
			//Step 2:读取配置文件中的路径信息
			string filePath = Environment.GetFolderPath(Environment.SpecialFolder.Templates) + @"\DocSearch.TXT";
			t_Path.Text = fileOperator.readFile(filePath);
			// Compacts Information.mdb in the working directory at every start.
			AccessHelper.CompressAccess(Environment.CurrentDirectory + @"\Information.mdb");
			// 读取机器码
			machine = funcOperator.getMachine(t_code);
			formSwitch(machine);
		}
		

		// 响应回车键进行搜索
		private void t_Retrieval_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Enter reuses the search handler and passes null for EventArgs, which that handler
			// does not read.
			if (e.KeyChar == (char)Keys.Enter)		// 回车键
				b_Retrieval_Click(sender, null);
		}
		// 复制内容菜单点击事件：复制选中单元格的内容
		private void 复制ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// Copies the selected cell's value; the empty catch discards clipboard errors.
				if (d_contentList.CurrentCell != null)
					Clipboard.SetDataObject(d_contentList.CurrentCell.Value);
			}
			catch { }
		}

		private void 定位ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (selectedFilePath != null)
			{
				wordOperator.getLocation(doc, selectedFilePath , d_contentList);
			}
		}

		// 窗体事件：最大最小化
		private void MainForm_SizeChanged(object sender, EventArgs e)
		{
			// Minimizing hides the form; notifyIcon1_MouseClick shows it again.
			if (WindowState == FormWindowState.Normal)
				notifyIcon1.Visible = true;
			if (WindowState == FormWindowState.Minimized)
				this.Hide();
		}
		// 窗体事件：窗体退出时
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Cancel keeps the form open; OK ends the UI thread's message loop.
			DialogResult msgBox = MessageBox.Show("确定退出吗？", "退出", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
			if (msgBox == DialogResult.OK)
				Application.ExitThread();				// 彻底退出应用程序
			else e.Cancel = true;       //表示不退出程序
		}
		// 鼠标事件：图标的单击
		private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
		{
			if (WindowState == FormWindowState.Minimized)
			{
				Show();
				WindowState = FormWindowState.Normal;
			}
		}

		// 自定义事件集
		// 检索表格初始化
		public void searchInit()
		{
			// Resets both grids, forgets the opened path and hides the about and activation panel.
			selectedFilePath = null;
			d_titleList.Rows.Clear();
			d_contentList.Rows.Clear();
			p_about.Visible = false;
		}

		// 控制器切换
		public void controllerSwitch(bool isEnable, string kind)
		{
			// All six inputs are enabled or disabled together. The kind argument picks the extra
			// work: "controller" shows the notice panel while the inputs are locked, and "form"
			// hides the activation fields when enabling.
			b_Deploy.Enabled = isEnable;
			b_Retrieval.Enabled = isEnable;
			b_Set.Enabled = isEnable;
			t_Retrieval.Enabled = isEnable;
			t_Path.Enabled = isEnable;
			c_kind.Enabled = isEnable;
			switch (kind) { 
				case "controller":
					if (isEnable) p_notice.Visible = false;
					else p_notice.Visible = true;
					break;
				case "form":
					if (isEnable)
					{
						// When the machine is not active, as after b_try_Click, enabling unlocks
						// the inputs but keeps the activation fields shown.
						if (machine.Active) 
						{
							rt_pay.Text = tips.friendlyTips(machine.Start, machine.End);
							l_machineCode.Visible = false;
							l_sn.Visible = false;
							t_code.Visible = false;
							t_sn.Visible = false;
							b_active.Visible = false;
							b_try.Visible = false;
						}
					}
					break;
			}
		}

		// 激活窗口切换
		public void formSwitch(Machine machine)
		{
			// A null machine leaves every control as the designer set it.
			if (machine != null)
			{
				// Not active: the inputs are locked, the machine code is shown for activation, and
				// the trial button is disabled once Times reaches 3.
				if (!machine.Active)
				{
					controllerSwitch(false, "form");
					t_code.Text = machine.Code;
					if (machine.Times >= 3)
						b_try.Enabled = false;
				}
				else
				{
					DateTime start = machine.Start;
					DateTime end = machine.End;
					// Now.Date drops the time of day, so a day equal to End still passes when End
					// carries no time.
					DateTime today = DateTime.Now.Date;
					// 第一项验证：验证机器码 如果机器码匹配 则继续，否则过期 & 重置激活状态
					if (funcOperator.isMached(machine))
					{
						// 第二项判定：验证时间
						if (today >= start && today <= end)
						{
							controllerSwitch(true, "form");
						}
						else
						{
							// timesUp runs before locking; the machine-code mismatch branch below
							// repeats the same steps.
							funcOperator.timesUp(t_code);
							controllerSwitch(false, "form");
							if (machine.Times >= 3)
								b_try.Enabled = false;
							MessageBox.Show("软件使用已过期，请重新激活。");
						}
					}
					else
					{
						funcOperator.timesUp(t_code);
						controllerSwitch(false, "form");
						if (machine.Times >= 3)
							b_try.Enabled = false;
						MessageBox.Show("非本机软件，请重新激活。");
					}
				}
			}
		}

		private void b_active_Click(object sender, EventArgs e)
		{
			// After activeMyself succeeds, the form branch hides the activation fields only if
			// machine.Active reads true.
			if (funcOperator.activeMyself(t_code.Text, t_sn.Text, machine))
			{
				MessageBox.Show("激活成功。");
				controllerSwitch(true, "form");
			}
			else
				MessageBox.Show("激活失败");
		}

		private void b_try_Click(object sender, EventArgs e)
		{
			// The trial button is disabled right after one trial, and the inputs are unlocked
			// whatever tryAgain did.
			funcOperator.tryAgain(machine);
			b_try.Enabled = false;
			controllerSwitch(true, "form");
		}

		private void rt_introduce_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			// Opens the clicked link with the shell's default handler.
			Process.Start(e.LinkText);
		}

		// 释放资源
		protected override void Dispose(bool disposing)
		{
			// Components such as the tray icon and context menu are freed only on explicit
			// disposal.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// 界面布局
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.t_Retrieval = new System.Windows.Forms.TextBox();
			this.b_Retrieval = new System.Windows.Forms.Button();
			this.t_Path = new System.Windows.Forms.TextBox();
			this.b_Set = new System.Windows.Forms.Button();
			this.b_Deploy = new System.Windows.Forms.Button();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.d_titleList = new System.Windows.Forms.DataGridView();
			this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.title = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.path = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.l_currentNum = new System.Windows.Forms.Label();
			this.l_counts = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.d_contentList = new System.Windows.Forms.DataGridView();
			this.Content = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.复制ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.定位ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.p_notice = new System.Windows.Forms.Panel();
			this.l_tipsTxt = new System.Windows.Forms.Label();
			this.l_tips = new System.Windows.Forms.Label();
			this.r_tips = new System.Windows.Forms.RichTextBox();
			this.c_kind = new System.Windows.Forms.ComboBox();
			this.rt_introduce = new System.Windows.Forms.RichTextBox();
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.p_about = new System.Windows.Forms.Panel();
			this.g_pay = new System.Windows.Forms.GroupBox();
			this.b_try = new System.Windows.Forms.Button();
			this.b_active = new System.Windows.Forms.Button();
			this.t_sn = new System.Windows.Forms.TextBox();
			this.l_sn = new System.Windows.Forms.Label();
			this.t_code = new System.Windows.Forms.TextBox();
			this.l_machineCode = new System.Windows.Forms.Label();
			this.rt_pay = new System.Windows.Forms.RichTextBox();
			((System.ComponentModel.ISupportInitialize)(this.d_titleList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.d_contentList)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			this.p_notice.SuspendLayout();
			this.p_about.SuspendLayout();
			this.g_pay.SuspendLayout();
			this.SuspendLayout();
			// 
			// t_Retrieval
			// 
			this.t_Retrieval.Font = new System.Drawing.Font("宋体", 10F);
			this.t_Retrieval.Location = new System.Drawing.Point(12, 11);
			this.t_Retrieval.Name = "t_Retrieval";
			this.t_Retrieval.Size = new System.Drawing.Size(206, 23);
			this.t_Retrieval.TabIndex = 0;
			this.t_Retrieval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.t_Retrieval_KeyPress);
			// 
			// b_Retrieval
			// 
			this.b_Retrieval.Font = new System.Drawing.Font("宋体", 10F);
			this.b_Retrieval.Location = new System.Drawing.Point(324, 11);
			this.b_Retrieval.Name = "b_Retrieval";
			this.b_Retrieval.Size = new System.Drawing.Size(75, 23);
			this.b_Retrieval.TabIndex = 1;
			this.b_Retrieval.Text = "搜索";
			this.b_Retrieval.UseVisualStyleBackColor = true;
			this.b_Retrieval.Click += new System.EventHandler(this.b_Retrieval_Click);
			// 
			// t_Path
			// 
			this.t_Path.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
			this.t_Path.BackColor = System.Drawing.Color.White;
			this.t_Path.Font = new System.Drawing.Font("宋体", 10F);
			this.t_Path.Location = new System.Drawing.Point(405, 11);
			this.t_Path.Name = "t_Path";
			this.t_Path.ReadOnly = true;
			this.t_Path.Size = new System.Drawing.Size(525, 23);
			this.t_Path.TabIndex = 2;
			// 
			// b_Set
			// 
			this.b_Set.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.b_Set.Font = new System.Drawing.Font("宋体", 10F);
			this.b_Set.Location = new System.Drawing.Point(946, 11);
			this.b_Set.Name = "b_Set";
			this.b_Set.Size = new System.Drawing.Size(75, 23);
			this.b_Set.TabIndex = 3;
			this.b_Set.Text = "设置路径";
			this.b_Set.UseVisualStyleBackColor = true;
			this.b_Set.Click += new System.EventHandler(this.b_Set_Click);
			// 
			// b_Deploy
			// 
			this.b_Deploy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.b_Deploy.Font = new System.Drawing.Font("宋体", 10F);
			this.b_Deploy.Location = new System.Drawing.Point(1039, 11);
			this.b_Deploy.Name = "b_Deploy";
			this.b_Deploy.Size = new System.Drawing.Size(75, 23);
			this.b_Deploy.TabIndex = 4;
			this.b_Deploy.Text = "扫描文件";
			this.b_Deploy.UseVisualStyleBackColor = true;
			this.b_Deploy.Click += new System.EventHandler(this.b_Deploy_Click);
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(32, 22);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(820, 32);
			this.progressBar1.TabIndex = 6;
			// 
			// d_titleList
			// 
			this.d_titleList.AllowUserToAddRows = false;
			this.d_titleList.AllowUserToDeleteRows = false;
			this.d_titleList.AllowUserToResizeColumns = false;
			this.d_titleList.AllowUserToResizeRows = false;
			dataGridViewCellStyle9.BackColor = System.Drawing.Color.WhiteSmoke;
			this.d_titleList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle9;
			this.d_titleList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
			this.d_titleList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.d_titleList.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.d_titleList.BackgroundColor = System.Drawing.Color.White;
			this.d_titleList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.d_titleList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.d_titleList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("黑体", 10F);
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.d_titleList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
			this.d_titleList.ColumnHeadersHeight = 25;
			this.d_titleList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.title,
            this.path});
			this.d_titleList.Location = new System.Drawing.Point(12, 41);
			this.d_titleList.Name = "d_titleList";
			this.d_titleList.ReadOnly = true;
			this.d_titleList.RowHeadersVisible = false;
			this.d_titleList.RowHeadersWidth = 15;
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.d_titleList.RowsDefaultCellStyle = dataGridViewCellStyle5;
			this.d_titleList.RowTemplate.Height = 23;
			this.d_titleList.Size = new System.Drawing.Size(387, 558);
			this.d_titleList.TabIndex = 7;
			this.d_titleList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.d_titleList_CellContentClick);
			this.d_titleList.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.d_titleList_CellContentDoubleClick);
			// 
			// ID
			// 
			dataGridViewCellStyle6.Padding = new System.Windows.Forms.Padding(1, 0, 1, 10);
			this.ID.DefaultCellStyle = dataGridViewCellStyle6;
			this.ID.Frozen = true;
			this.ID.HeaderText = "ID";
			this.ID.Name = "ID";
			this.ID.ReadOnly = true;
			this.ID.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.ID.Visible = false;
			// 
			// title
			// 
			this.title.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.title.DefaultCellStyle = dataGridViewCellStyle7;
			this.title.HeaderText = "Word文档标题";
			this.title.MinimumWidth = 385;
			this.title.Name = "title";
			this.title.ReadOnly = true;
			this.title.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.title.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.title.Width = 385;
			// 
			// path
			// 
			this.path.HeaderText = "文件路径";
			this.path.Name = "path";
			this.path.ReadOnly = true;
			this.path.Visible = false;
			// 
			// l_currentNum
			// 
			this.l_currentNum.AutoSize = true;
			this.l_currentNum.BackColor = System.Drawing.Color.Transparent;
			this.l_currentNum.Location = new System.Drawing.Point(399, 33);
			this.l_currentNum.Name = "l_currentNum";
			this.l_currentNum.Size = new System.Drawing.Size(11, 12);
			this.l_currentNum.TabIndex = 9;
			this.l_currentNum.Text = "0";
			// 
			// l_counts
			// 
			this.l_counts.AutoSize = true;
			this.l_counts.BackColor = System.Drawing.Color.Transparent;
			this.l_counts.Location = new System.Drawing.Point(461, 33);
			this.l_counts.Name = "l_counts";
			this.l_counts.Size = new System.Drawing.Size(11, 12);
			this.l_counts.TabIndex = 10;
			this.l_counts.Text = "0";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(431, 33);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(11, 12);
			this.label1.TabIndex = 11;
			this.label1.Text = "/";
			// 
			// d_contentList
			// 
			this.d_contentList.AllowUserToAddRows = false;
			this.d_contentList.AllowUserToDeleteRows = false;
			this.d_contentList.AllowUserToResizeColumns = false;
			this.d_contentList.AllowUserToResizeRows = false;
			dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.d_contentList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle8;
			this.d_contentList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.d_contentList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.d_contentList.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.d_contentList.BackgroundColor = System.Drawing.Color.White;
			this.d_contentList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.d_contentList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("黑体", 10F);
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.d_contentList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.d_contentList.ColumnHeadersHeight = 25;
			this.d_contentList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Content});
			this.d_contentList.ContextMenuStrip = this.contextMenuStrip1;
			this.d_contentList.Location = new System.Drawing.Point(405, 41);
			this.d_contentList.Name = "d_contentList";
			this.d_contentList.ReadOnly = true;
			this.d_contentList.RowHeadersVisible = false;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.d_contentList.RowsDefaultCellStyle = dataGridViewCellStyle3;
			this.d_contentList.RowTemplate.Height = 23;
			this.d_contentList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.d_contentList.Size = new System.Drawing.Size(709, 558);
			this.d_contentList.TabIndex = 12;
			// 
			// Content
			// 
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(1, 0, 1, 10);
			this.Content.DefaultCellStyle = dataGridViewCellStyle1;
			this.Content.HeaderText = "Word文档“关键字”段落显示";
			this.Content.Name = "Content";
			this.Content.ReadOnly = true;
			this.Content.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.复制ToolStripMenuItem,
            this.定位ToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(101, 48);
			// 
			// 复制ToolStripMenuItem
			// 
			this.复制ToolStripMenuItem.Name = "复制ToolStripMenuItem";
			this.复制ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
			this.复制ToolStripMenuItem.Text = "复制";
			this.复制ToolStripMenuItem.Click += new System.EventHandler(this.复制ToolStripMenuItem_Click);
			// 
			// 定位ToolStripMenuItem
			// 
			this.定位ToolStripMenuItem.Name = "定位ToolStripMenuItem";
			this.定位ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
			this.定位ToolStripMenuItem.Text = "定位";
			this.定位ToolStripMenuItem.Click += new System.EventHandler(this.定位ToolStripMenuItem_Click);
			// 
			// p_notice
			// 
			this.p_notice.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.p_notice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.p_notice.Controls.Add(this.l_tipsTxt);
			this.p_notice.Controls.Add(this.l_tips);
			this.p_notice.Controls.Add(this.r_tips);
			this.p_notice.Controls.Add(this.l_currentNum);
			this.p_notice.Controls.Add(this.l_counts);
			this.p_notice.Controls.Add(this.label1);
			this.p_notice.Controls.Add(this.progressBar1);
			this.p_notice.Location = new System.Drawing.Point(128, 158);
			this.p_notice.Name = "p_notice";
			this.p_notice.Size = new System.Drawing.Size(883, 299);
			this.p_notice.TabIndex = 13;
			this.p_notice.Visible = false;
			// 
			// l_tipsTxt
			// 
			this.l_tipsTxt.AutoSize = true;
			this.l_tipsTxt.Location = new System.Drawing.Point(95, 71);
			this.l_tipsTxt.Name = "l_tipsTxt";
			this.l_tipsTxt.Size = new System.Drawing.Size(0, 12);
			this.l_tipsTxt.TabIndex = 14;
			// 
			// l_tips
			// 
			this.l_tips.AutoSize = true;
			this.l_tips.Location = new System.Drawing.Point(30, 71);
			this.l_tips.Name = "l_tips";
			this.l_tips.Size = new System.Drawing.Size(59, 12);
			this.l_tips.TabIndex = 13;
			this.l_tips.Text = "扫描文件:";
			// 
			// r_tips
			// 
			this.r_tips.BackColor = System.Drawing.Color.White;
			this.r_tips.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.r_tips.Font = new System.Drawing.Font("黑体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.r_tips.ForeColor = System.Drawing.Color.OrangeRed;
			this.r_tips.Location = new System.Drawing.Point(32, 99);
			this.r_tips.Name = "r_tips";
			this.r_tips.ReadOnly = true;
			this.r_tips.Size = new System.Drawing.Size(820, 182);
			this.r_tips.TabIndex = 12;
			this.r_tips.Text = "";
			// 
			// c_kind
			// 
			this.c_kind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.c_kind.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.c_kind.Font = new System.Drawing.Font("宋体", 10F);
			this.c_kind.FormattingEnabled = true;
			this.c_kind.Items.AddRange(new object[] {
            "检索正文",
            "检索标题"});
			this.c_kind.Location = new System.Drawing.Point(226, 12);
			this.c_kind.Name = "c_kind";
			this.c_kind.Size = new System.Drawing.Size(88, 21);
			this.c_kind.TabIndex = 14;
			// 
			// rt_introduce
			// 
			this.rt_introduce.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.rt_introduce.BackColor = System.Drawing.Color.White;
			this.rt_introduce.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rt_introduce.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.rt_introduce.Location = new System.Drawing.Point(14, 13);
			this.rt_introduce.Name = "rt_introduce";
			this.rt_introduce.ReadOnly = true;
			this.rt_introduce.Size = new System.Drawing.Size(713, 460);
			this.rt_introduce.TabIndex = 15;
			this.rt_introduce.Text = "";
			this.rt_introduce.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rt_introduce_LinkClicked);
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
			this.notifyIcon1.Text = "Word文档检索工具";
			this.notifyIcon1.Visible = true;
			this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseClick);
			// 
			// p_about
			// 
			this.p_about.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.p_about.Controls.Add(this.g_pay);
			this.p_about.Controls.Add(this.rt_introduce);
			this.p_about.Location = new System.Drawing.Point(39, 81);
			this.p_about.Name = "p_about";
			this.p_about.Size = new System.Drawing.Size(1049, 486);
			this.p_about.TabIndex = 16;
			// 
			// g_pay
			// 
			this.g_pay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.g_pay.Controls.Add(this.b_try);
			this.g_pay.Controls.Add(this.b_active);
			this.g_pay.Controls.Add(this.t_sn);
			this.g_pay.Controls.Add(this.l_sn);
			this.g_pay.Controls.Add(this.t_code);
			this.g_pay.Controls.Add(this.l_machineCode);
			this.g_pay.Controls.Add(this.rt_pay);
			this.g_pay.Location = new System.Drawing.Point(733, 11);
			this.g_pay.Name = "g_pay";
			this.g_pay.Size = new System.Drawing.Size(308, 462);
			this.g_pay.TabIndex = 23;
			this.g_pay.TabStop = false;
			this.g_pay.Text = "激活工具";
			// 
			// b_try
			// 
			this.b_try.Location = new System.Drawing.Point(177, 425);
			this.b_try.Name = "b_try";
			this.b_try.Size = new System.Drawing.Size(75, 23);
			this.b_try.TabIndex = 22;
			this.b_try.Text = "试用";
			this.b_try.UseVisualStyleBackColor = true;
			this.b_try.Click += new System.EventHandler(this.b_try_Click);
			// 
			// b_active
			// 
			this.b_active.Location = new System.Drawing.Point(63, 425);
			this.b_active.Name = "b_active";
			this.b_active.Size = new System.Drawing.Size(75, 23);
			this.b_active.TabIndex = 21;
			this.b_active.Text = "激活";
			this.b_active.UseVisualStyleBackColor = true;
			this.b_active.Click += new System.EventHandler(this.b_active_Click);
			// 
			// t_sn
			// 
			this.t_sn.Location = new System.Drawing.Point(7, 390);
			this.t_sn.Name = "t_sn";
			this.t_sn.Size = new System.Drawing.Size(292, 21);
			this.t_sn.TabIndex = 20;
			// 
			// l_sn
			// 
			this.l_sn.AutoSize = true;
			this.l_sn.Location = new System.Drawing.Point(9, 366);
			this.l_sn.Name = "l_sn";
			this.l_sn.Size = new System.Drawing.Size(53, 12);
			this.l_sn.TabIndex = 19;
			this.l_sn.Text = "激活码：";
			// 
			// t_code
			// 
			this.t_code.BackColor = System.Drawing.Color.White;
			this.t_code.Location = new System.Drawing.Point(9, 332);
			this.t_code.Name = "t_code";
			this.t_code.ReadOnly = true;
			this.t_code.Size = new System.Drawing.Size(290, 21);
			this.t_code.TabIndex = 18;
			// 
			// l_machineCode
			// 
			this.l_machineCode.AutoSize = true;
			this.l_machineCode.Location = new System.Drawing.Point(7, 307);
			this.l_machineCode.Name = "l_machineCode";
			this.l_machineCode.Size = new System.Drawing.Size(53, 12);
			this.l_machineCode.TabIndex = 17;
			this.l_machineCode.Text = "机器码：";
			// 
			// rt_pay
			// 
			this.rt_pay.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rt_pay.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.rt_pay.ForeColor = System.Drawing.Color.Red;
			this.rt_pay.Location = new System.Drawing.Point(7, 26);
			this.rt_pay.Name = "rt_pay";
			this.rt_pay.ReadOnly = true;
			this.rt_pay.Size = new System.Drawing.Size(292, 267);
			this.rt_pay.TabIndex = 16;
			this.rt_pay.Text = "";
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1126, 611);
			this.Controls.Add(this.p_about);
			this.Controls.Add(this.p_notice);
			this.Controls.Add(this.c_kind);
			this.Controls.Add(this.d_contentList);
			this.Controls.Add(this.d_titleList);
			this.Controls.Add(this.b_Deploy);
			this.Controls.Add(this.b_Set);
			this.Controls.Add(this.t_Path);
			this.Controls.Add(this.b_Retrieval);
			this.Controls.Add(this.t_Retrieval);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MainForm";
			this.Text = "WordSearcher —— Word文档批量搜索专家V2.0  by示例作者";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged);
			((System.ComponentModel.ISupportInitialize)(this.d_titleList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.d_contentList)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			this.p_notice.ResumeLayout(false);
			this.p_notice.PerformLayout();
			this.p_about.ResumeLayout(false);
			this.g_pay.ResumeLayout(false);
			this.g_pay.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
