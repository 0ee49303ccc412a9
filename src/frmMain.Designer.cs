using System;
namespace ChapCuttor
{
    #region 设计器窗口变量定义
    partial class frmMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grbList;
        private System.Windows.Forms.GroupBox grbOperate;
        private System.Windows.Forms.LinkLabel linkHomePage;
        private System.Windows.Forms.ListView lvwTitles;
        private System.Windows.Forms.Button btnAnalyze;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnOption;
        private System.Windows.Forms.Button btnSaveOut;
        private System.Windows.Forms.OpenFileDialog diaOpenFile;
        private System.Windows.Forms.StatusStrip staState;
        private System.Windows.Forms.ToolStripStatusLabel staStateText;
        private System.Windows.Forms.ToolStripProgressBar prgDone;
        private System.Windows.Forms.MenuStrip menuMainStrip;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuF_Open;
        private System.Windows.Forms.ToolStripMenuItem mnuF_Close;
        private System.Windows.Forms.ToolStripSeparator mnuF_Bar1;
        private System.Windows.Forms.ToolStripMenuItem mnuF_Exit;
        private System.Windows.Forms.ToolStripMenuItem menuOpreate;
        private System.Windows.Forms.ToolStripMenuItem mnuO_Order;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ColumnHeader colTitle;
        private System.Windows.Forms.ColumnHeader colID;
        #endregion

        #region 加载器窗口定义
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.grbList = new System.Windows.Forms.GroupBox();
            this.btnSelUndo = new System.Windows.Forms.Button();
            this.btnOrder = new System.Windows.Forms.Button();
            this.btnSelNone = new System.Windows.Forms.Button();
            this.btnSelAll = new System.Windows.Forms.Button();
            this.lvwTitles = new System.Windows.Forms.ListView();
            this.colID = new System.Windows.Forms.ColumnHeader();
            this.colTitle = new System.Windows.Forms.ColumnHeader();
            this.colMemo = new System.Windows.Forms.ColumnHeader();
            this.grbOperate = new System.Windows.Forms.GroupBox();
            this.btnSaveOut = new System.Windows.Forms.Button();
            this.btnOption = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnAnalyze = new System.Windows.Forms.Button();
            this.linkHomePage = new System.Windows.Forms.LinkLabel();
            this.diaOpenFile = new System.Windows.Forms.OpenFileDialog();
            this.staState = new System.Windows.Forms.StatusStrip();
            this.staStateText = new System.Windows.Forms.ToolStripStatusLabel();
            this.prgDone = new System.Windows.Forms.ToolStripProgressBar();
            this.menuMainStrip = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuF_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuF_Close = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuF_Bar1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuF_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpreate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuO_Order = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuO_CopyCutBoard = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuH_About = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcoMain = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.conMnuM_ShowMain = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuM_Hide = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuM_Bar1 = new System.Windows.Forms.ToolStripSeparator();
            this.conMnuM_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.grbList.SuspendLayout();
            this.grbOperate.SuspendLayout();
            this.staState.SuspendLayout();
            this.menuMainStrip.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbList
            // 
            this.grbList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grbList.Controls.Add(this.btnSelUndo);
            this.grbList.Controls.Add(this.btnOrder);
            this.grbList.Controls.Add(this.btnSelNone);
            this.grbList.Controls.Add(this.btnSelAll);
            this.grbList.Controls.Add(this.lvwTitles);
            this.grbList.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grbList.Location = new System.Drawing.Point(6, 26);
            this.grbList.Name = "grbList";
            this.grbList.Size = new System.Drawing.Size(598, 307);
            this.grbList.TabIndex = 1;
            this.grbList.TabStop = false;
            this.grbList.Text = "标题(&T)";
            // 
            // btnSelUndo
            // 
            this.btnSelUndo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelUndo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSelUndo.Location = new System.Drawing.Point(134, 278);
            this.btnSelUndo.Name = "btnSelUndo";
            this.btnSelUndo.Size = new System.Drawing.Size(72, 23);
            this.btnSelUndo.TabIndex = 3;
            this.btnSelUndo.Text = "恢复初始";
            this.btnSelUndo.Click += new System.EventHandler(this.btnSelUndo_Click);
            // 
            // btnOrder
            // 
            this.btnOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOrder.Location = new System.Drawing.Point(511, 278);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new System.Drawing.Size(75, 23);
            this.btnOrder.TabIndex = 4;
            this.btnOrder.Text = "重排(&R)";
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // btnSelNone
            // 
            this.btnSelNone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelNone.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSelNone.Location = new System.Drawing.Point(71, 278);
            this.btnSelNone.Name = "btnSelNone";
            this.btnSelNone.Size = new System.Drawing.Size(57, 23);
            this.btnSelNone.TabIndex = 2;
            this.btnSelNone.Text = "全不选";
            this.btnSelNone.Click += new System.EventHandler(this.btnSelNone_Click);
            // 
            // btnSelAll
            // 
            this.btnSelAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSelAll.Location = new System.Drawing.Point(8, 278);
            this.btnSelAll.Name = "btnSelAll";
            this.btnSelAll.Size = new System.Drawing.Size(57, 23);
            this.btnSelAll.TabIndex = 1;
            this.btnSelAll.Text = "全选";
            this.btnSelAll.Click += new System.EventHandler(this.btnSelAll_Click);
            // 
            // lvwTitles
            // 
            this.lvwTitles.AllowDrop = true;
            this.lvwTitles.Anchor = (((System.Windows.Forms.AnchorStyles.Top 
            | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.lvwTitles.AutoArrange = false;
            this.lvwTitles.CheckBoxes = true;
            this.lvwTitles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                    this.colID,
                    this.colTitle,
                    this.colMemo});
            this.lvwTitles.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lvwTitles.FullRowSelect = true;
            this.lvwTitles.GridLines = true;
            this.lvwTitles.HideSelection = false;
            this.lvwTitles.Location = new System.Drawing.Point(8, 17);
            this.lvwTitles.Name = "lvwTitles";
            this.lvwTitles.Size = new System.Drawing.Size(580, 255);
            this.lvwTitles.TabIndex = 0;
            this.lvwTitles.UseCompatibleStateImageBehavior = false;
            this.lvwTitles.View = System.Windows.Forms.View.Details;
			this.lvwTitles.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvwTitles_ItemChecked);
            this.lvwTitles.DragEnter += new System.Windows.Forms.DragEventHandler(this.lstTitles_DragEnter);
            this.lvwTitles.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstTitles_DragDrop);
            // 
            // colID
            // 
            this.colID.Text = "ID";
            this.colID.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colID.Width = 51;
            // 
            // colTitle
            // 
            this.colTitle.Text = "输出标题";
            this.colTitle.Width = 140;
            // 
            // colMemo
            // 
            this.colMemo.Text = "内容";
            this.colMemo.Width = 380;
            // 
            // grbOperate
            // 
            this.grbOperate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grbOperate.Controls.Add(this.btnSaveOut);
            this.grbOperate.Controls.Add(this.btnOption);
            this.grbOperate.Controls.Add(this.btnExit);
            this.grbOperate.Controls.Add(this.btnAnalyze);
            this.grbOperate.Controls.Add(this.linkHomePage);
            this.grbOperate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grbOperate.Location = new System.Drawing.Point(6, 339);
            this.grbOperate.Name = "grbOperate";
            this.grbOperate.Size = new System.Drawing.Size(598, 56);
            this.grbOperate.TabIndex = 2;
            this.grbOperate.TabStop = false;
            this.grbOperate.Text = "操作(&O)";
            // 
            // btnSaveOut
            // 
            this.btnSaveOut.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSaveOut.Location = new System.Drawing.Point(88, 24);
            this.btnSaveOut.Name = "btnSaveOut";
            this.btnSaveOut.Size = new System.Drawing.Size(75, 23);
            this.btnSaveOut.TabIndex = 1;
            this.btnSaveOut.Text = "输出(&O)";
            this.btnSaveOut.Click += new System.EventHandler(this.btnSaveOut_Click);
            // 
            // btnOption
            // 
            this.btnOption.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOption.Location = new System.Drawing.Point(168, 24);
            this.btnOption.Name = "btnOption";
            this.btnOption.Size = new System.Drawing.Size(75, 23);
            this.btnOption.TabIndex = 2;
            this.btnOption.Text = "选项(&O)";
            this.btnOption.Click += new System.EventHandler(this.btnOption_Click);
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnExit.Location = new System.Drawing.Point(511, 24);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 4;
            this.btnExit.Text = "退出(&E)";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnAnalyze
            // 
            this.btnAnalyze.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAnalyze.Location = new System.Drawing.Point(8, 24);
            this.btnAnalyze.Name = "btnAnalyze";
            this.btnAnalyze.Size = new System.Drawing.Size(75, 23);
            this.btnAnalyze.TabIndex = 0;
            this.btnAnalyze.Text = "分析(&A)";
            this.btnAnalyze.Click += new System.EventHandler(this.btnAnalyze_Click);
            // 
            // linkHomePage
            // 
            this.linkHomePage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.linkHomePage.AutoSize = true;
            this.linkHomePage.Location = new System.Drawing.Point(410, 28);
            this.linkHomePage.Name = "linkHomePage";
            this.linkHomePage.Size = new System.Drawing.Size(92, 17);
            this.linkHomePage.TabIndex = 3;
            this.linkHomePage.TabStop = true;
            this.linkHomePage.Text = "示例作者的主页";
            this.linkHomePage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHomePage_LinkClicked);
            // 
            // diaOpenFile
            // 
            this.diaOpenFile.Filter = "文本文件(*.txt)|*.txt|所有文件|*.*";
            this.diaOpenFile.Title = "打开文本文件";
            // 
            // staState
            // 
            this.staState.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.staState.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                    this.staStateText,
                    this.prgDone});
            this.staState.Location = new System.Drawing.Point(0, 406);
            this.staState.Name = "staState";
            this.staState.Size = new System.Drawing.Size(610, 22);
            this.staState.TabIndex = 3;
            this.staState.Text = "statusStrip1";
            // 
            // staStateText
            // 
            this.staStateText.AutoSize = false;
            this.staStateText.Name = "staStateText";
            this.staStateText.Size = new System.Drawing.Size(362, 17);
            this.staStateText.Spring = true;
            this.staStateText.Text = "准备就绪";
            this.staStateText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // prgDone
            // 
            this.prgDone.AutoSize = false;
            this.prgDone.Name = "prgDone";
            this.prgDone.Size = new System.Drawing.Size(200, 16);
            // 
            // menuMainStrip
            // 
            this.menuMainStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                    this.menuFile,
                    this.menuOpreate,
                    this.menuHelp});
            this.menuMainStrip.Location = new System.Drawing.Point(0, 0);
            this.menuMainStrip.Name = "menuMainStrip";
            this.menuMainStrip.Size = new System.Drawing.Size(610, 25);
            this.menuMainStrip.TabIndex = 0;
            this.menuMainStrip.Text = "menuStrip1";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                    this.mnuF_Open,
                    this.mnuF_Close,
                    this.mnuF_Bar1,
                    this.mnuF_Exit});
            this.menuFile.Name = "menuFile";
            this.menuFile.Size = new System.Drawing.Size(58, 21);
            this.menuFile.Text = "文件(&F)";
            // 
            // mnuF_Open
            // 
            this.mnuF_Open.Image = global::ChapCuttor.Properties.Resources.icoOpen;
            this.mnuF_Open.Name = "mnuF_Open";            this.mnuF_Open.ShortcutKeys = System.Windows.Forms.Keys.O|System.Windows.Forms.Keys.Control;
            this.mnuF_Open.Size = new System.Drawing.Size(174, 22);
            this.mnuF_Open.Text = "打开(&O)...";
			this.mnuF_Open.Click += new System.EventHandler(this.mnuF_Open_Click);
            // 
            // mnuF_Close
            // 
            this.mnuF_Close.Image = global::ChapCuttor.Properties.Resources.icoClose;
            this.mnuF_Close.Name = "mnuF_Close";
            this.mnuF_Close.Size = new System.Drawing.Size(174, 22);
            this.mnuF_Close.Text = "关闭(&C)";
            this.mnuF_Close.Click += new System.EventHandler(this.mnuF_Close_Click);
            // 
            // mnuF_Bar1
            // 
            this.mnuF_Bar1.Name = "mnuF_Bar1";
            this.mnuF_Bar1.Size = new System.Drawing.Size(171, 6);
            // 
            // mnuF_Exit
            // 
            this.mnuF_Exit.Name = "mnuF_Exit";
            this.mnuF_Exit.Size = new System.Drawing.Size(174, 22);
            this.mnuF_Exit.Text = "退出(&E)";
            this.mnuF_Exit.Click += new System.EventHandler(this.mnuF_Exit_Click);
            // 
            // menuOpreate
            // 
            this.menuOpreate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                    this.mnuO_Order,
                    this.mnuO_CopyCutBoard});
            this.menuOpreate.Name = "menuOpreate";
            this.menuOpreate.Size = new System.Drawing.Size(62, 21);
            this.menuOpreate.Text = "操作(&O)";
            // 
            // mnuO_Order
            // 
            this.mnuO_Order.Image = global::ChapCuttor.Properties.Resources.icoOrder;
            this.mnuO_Order.Name = "mnuO_Order";            this.mnuO_Order.ShortcutKeys = System.Windows.Forms.Keys.D|System.Windows.Forms.Keys.Control;
            this.mnuO_Order.Size = new System.Drawing.Size(209, 22);
            this.mnuO_Order.Text = "重新排序(&O)";
            this.mnuO_Order.Click += new System.EventHandler(this.mnuO_Order_Click);
            // 
            // mnuO_CopyCutBoard
            // 
            this.mnuO_CopyCutBoard.Name = "mnuO_CopyCutBoard";
            this.mnuO_CopyCutBoard.ShortcutKeys = System.Windows.Forms.Keys.C|System.Windows.Forms.Keys.Control;
            this.mnuO_CopyCutBoard.Size = new System.Drawing.Size(209, 22);
            this.mnuO_CopyCutBoard.Text = "复制到剪贴板(&B)";
            this.mnuO_CopyCutBoard.Click += new System.EventHandler(this.mnuO_CopyCutBoard_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                    this.mnuH_About});
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.Size = new System.Drawing.Size(61, 21);
            this.menuHelp.Text = "帮助(&H)";
            // 
            // mnuH_About
            // 
            this.mnuH_About.Name = "mnuH_About";
            this.mnuH_About.Size = new System.Drawing.Size(125, 22);
            this.mnuH_About.Text = "关于(&A)...";
            this.mnuH_About.Click += new System.EventHandler(this.mnuH_About_Click);
            // 
            // notifyIcoMain
            // 
            this.notifyIcoMain.ContextMenuStrip = this.contextMenu;
            this.notifyIcoMain.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcoMain.Icon")));
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                    this.conMnuM_ShowMain,
                    this.conMnuM_Hide,
                    this.conMnuM_Bar1,
                    this.conMnuM_Exit});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(154, 76);
            // 
            // conMnuM_ShowMain
            // 
            this.conMnuM_ShowMain.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.conMnuM_ShowMain.Image = global::ChapCuttor.Properties.Resources.icoShow;
            this.conMnuM_ShowMain.Name = "conMnuM_ShowMain";
            this.conMnuM_ShowMain.Size = new System.Drawing.Size(153, 22);
            this.conMnuM_ShowMain.Text = "显示主窗口(&S)";
            this.conMnuM_ShowMain.Click += new System.EventHandler(this.conMnuM_ShowMain_Click);
            // 
            // conMnuM_Hide
            // 
            this.conMnuM_Hide.Name = "conMnuM_Hide";
            this.conMnuM_Hide.Size = new System.Drawing.Size(153, 22);
            this.conMnuM_Hide.Text = "隐藏界面(&H)";
            this.conMnuM_Hide.Click += new System.EventHandler(this.conMnuM_Hide_Click);
            // 
            // conMnuM_Bar1
            // 
            this.conMnuM_Bar1.Name = "conMnuM_Bar1";
            this.conMnuM_Bar1.Size = new System.Drawing.Size(150, 6);
            // 
            // conMnuM_Exit
            // 
            this.conMnuM_Exit.Name = "conMnuM_Exit";
            this.conMnuM_Exit.Size = new System.Drawing.Size(153, 22);
            this.conMnuM_Exit.Text = "退出(&E)";
            this.conMnuM_Exit.Click += new System.EventHandler(this.conMnuM_Exit_Click);
            // 
            // frmMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
            this.ClientSize = new System.Drawing.Size(610, 428);
            this.Controls.Add(this.staState);
            this.Controls.Add(this.menuMainStrip);
            this.Controls.Add(this.grbList);
            this.Controls.Add(this.grbOperate);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuMainStrip;
            this.MinimumSize = new System.Drawing.Size(532, 400);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = CHC_FormText;
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.grbList.ResumeLayout(false);
            this.grbOperate.ResumeLayout(false);
            this.grbOperate.PerformLayout();
            this.staState.ResumeLayout(false);
            this.staState.PerformLayout();
            this.menuMainStrip.ResumeLayout(false);
            this.menuMainStrip.PerformLayout();
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion        
        private System.Windows.Forms.ColumnHeader colMemo;
        private System.Windows.Forms.NotifyIcon notifyIcoMain;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem conMnuM_ShowMain;
        private System.Windows.Forms.ToolStripMenuItem conMnuM_Hide;
        private System.Windows.Forms.ToolStripSeparator conMnuM_Bar1;
        private System.Windows.Forms.ToolStripMenuItem conMnuM_Exit;
        private System.Windows.Forms.ToolStripMenuItem mnuO_CopyCutBoard;
        private System.Windows.Forms.Button btnOrder;
        private System.Windows.Forms.Button btnSelNone;
        private System.Windows.Forms.Button btnSelAll;
        private System.Windows.Forms.Button btnSelUndo;
        private System.Windows.Forms.ToolStripMenuItem mnuH_About;
    }
}
