/*
 * Options dialog for chapter-splitting settings: a chapter title text, lists of output folders,
 * output file-name formats and filter strings, two count limits, and three flags. The caller sets
 * the public properties before showing the form, and the Load handler copies them into the
 * controls. Any edit enables the Apply button. ApplyConfig copies the controls back into the same
 * fields, flattening each list into one newline-separated string. Apply and OK both run it and set
 * ChangeOption, while Cancel only closes, so values from an earlier Apply click stay in the
 * fields.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ChapCuttor
{
    public class frmOption : Form
    {
        private GroupBox grbText;
        private Label lblLabel0;
        private TextBox txtTitleText;
        private Label lblLabel1;
        private Button btnOutPath;
        private ComboBox cmbOutPath;
        private NumericUpDown numChapsInFile;
        private Label lblLabel7;
        private Button btnFileSub;
        private Button btnFileAdd;
        private Label lblLabel6;
        private ComboBox cmbOutFile;
        private Label lblLabel5;
        private Label lblLabel4;
        private NumericUpDown numFilesInDir;
        private Button btnOutAdd;
        private Button btnOutSub;
        private ListBox lstTextFilter;
        private Button btnFilterSub;
        private Button btnFilterAdd;
        private Label lblLabel2;
        private GroupBox grbBoolean;
        private CheckBox chkConvertToSimple;
        private NumericUpDown numInvalidTitle;
        private Label lblLabel3;
        private CheckBox chkInvalidTitle;
        private CheckBox chkDelSpaceLine;
        private Button btnOK;
        private Button btnCancel;
        private Button btnApply;
        private System.ComponentModel.IContainer components;
        private Button btnFilterEdit;
        private FolderBrowserDialog diaFolderBrowser;

        /// <summary>
        /// Backing fields are shared by the properties, frmOption_Load and ApplyConfig, and hold
        /// the caller's values until ApplyConfig overwrites them from the controls.
        /// </summary>
        private string strTitleText;
        /// <summary>
        /// Each list is one string with entries separated by '\n'. All three must be non-null
        /// before the form loads, because the Load handler calls Split on each of them.
        /// </summary>
        private string strOutPaths = null;
        private string strFilters = null;
        private string strOutFiles = null;
        private int iChapsInFile = 0;
        private int iFilesInDir = 0;
        private bool bDelSpaceLine = false;
        private bool bConvertToSimple = false;
        private bool bSetInvalidLine = false;
        private int iInvalidLine;

        /// <summary>
        /// Index to select in each ComboBox on load. It must be -1 or below the number of entries
        /// loaded into that list, or the ComboBox throws when Load assigns it.
        /// </summary>
        private int iPathDefaultSelect = 0;
        private int iFileDefaultSelect = 0;
        /// <summary>
        /// Only ApplyConfig sets these, so GetOutPath and GetOutFile return null until Apply or OK
        /// has applied the settings.
        /// </summary>
        private string strOutPath = null;
        private string strOutFile = null;
        /// <summary>
        /// Set to true by the first successful apply and never cleared inside this form, so the
        /// caller can tell whether any settings were written back.
        /// </summary>
        private bool bChanged = false;

        public bool ChangeOption
        {
            get { return bChanged; }
        }

        public string GetOutPath
        {
            get { return strOutPath; }
        }

        public string GetOutFile
        {
            get { return strOutFile; }
        }

        public string TitleText
        {
            get { return strTitleText; }
            set { strTitleText = value; }
        }

        public string OutPaths
        {
            get { return strOutPaths; }
            set { strOutPaths = value; }
        }

        public string TextFilters
        {
            get { return strFilters; }
            set { strFilters = value; }
        }

        public string OutFiles
        {
            get { return strOutFiles; }
            set { strOutFiles = value; }
        }

        public int ChapsInFile
        {
            get { return iChapsInFile; }
            set { iChapsInFile = value; }
        }

        public int FilesInDir
        {
            get { return iFilesInDir; }
            set { iFilesInDir = value; }
        }

        public bool DelSpaceLine
        {
            get { return bDelSpaceLine; }
            set { bDelSpaceLine = value; }
        }

        public bool ConvertToSimple
        {
            get { return bConvertToSimple; }
            set { bConvertToSimple = value; }
        }

        public bool SetInvalidLine
        {
            get { return bSetInvalidLine; }
            set { bSetInvalidLine = value; }
        }

        public int InvalidLineNum
        {
            get { return iInvalidLine; }
            set { iInvalidLine = value; }
        }

        public int PathDefaultSelect
        {
            get { return iPathDefaultSelect; }
            set { iPathDefaultSelect = value; }
        }

        public int FileDefaultSelect
        {
            get { return iFileDefaultSelect; }
            set { iFileDefaultSelect = value; }
        }

        public frmOption()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and wires the change handlers. Apply starts disabled,
        /// Enter acts as OK and Escape as Cancel. The filter ListBox has no change handler, so the
        /// filter buttons enable Apply themselves.
        /// </summary>
        private void InitializeComponent()
        {
            this.grbText = new System.Windows.Forms.GroupBox();
            this.numChapsInFile = new System.Windows.Forms.NumericUpDown();
            this.lblLabel7 = new System.Windows.Forms.Label();
            this.btnFileSub = new System.Windows.Forms.Button();
            this.btnFileAdd = new System.Windows.Forms.Button();
            this.lblLabel6 = new System.Windows.Forms.Label();
            this.cmbOutFile = new System.Windows.Forms.ComboBox();
            this.lblLabel5 = new System.Windows.Forms.Label();
            this.lblLabel4 = new System.Windows.Forms.Label();
            this.numFilesInDir = new System.Windows.Forms.NumericUpDown();
            this.lstTextFilter = new System.Windows.Forms.ListBox();
            this.btnFilterEdit = new System.Windows.Forms.Button();
            this.btnFilterSub = new System.Windows.Forms.Button();
            this.btnFilterAdd = new System.Windows.Forms.Button();
            this.lblLabel2 = new System.Windows.Forms.Label();
            this.btnOutAdd = new System.Windows.Forms.Button();
            this.btnOutSub = new System.Windows.Forms.Button();
            this.cmbOutPath = new System.Windows.Forms.ComboBox();
            this.btnOutPath = new System.Windows.Forms.Button();
            this.lblLabel1 = new System.Windows.Forms.Label();
            this.txtTitleText = new System.Windows.Forms.TextBox();
            this.lblLabel0 = new System.Windows.Forms.Label();
            this.grbBoolean = new System.Windows.Forms.GroupBox();
            this.chkConvertToSimple = new System.Windows.Forms.CheckBox();
            this.numInvalidTitle = new System.Windows.Forms.NumericUpDown();
            this.lblLabel3 = new System.Windows.Forms.Label();
            this.chkInvalidTitle = new System.Windows.Forms.CheckBox();
            this.chkDelSpaceLine = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.diaFolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.grbText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numChapsInFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFilesInDir)).BeginInit();
            this.grbBoolean.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInvalidTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // grbText
            // 
            this.grbText.Controls.Add(this.numChapsInFile);
            this.grbText.Controls.Add(this.lblLabel7);
            this.grbText.Controls.Add(this.btnFileSub);
            this.grbText.Controls.Add(this.btnFileAdd);
            this.grbText.Controls.Add(this.lblLabel6);
            this.grbText.Controls.Add(this.cmbOutFile);
            this.grbText.Controls.Add(this.lblLabel5);
            this.grbText.Controls.Add(this.lblLabel4);
            this.grbText.Controls.Add(this.numFilesInDir);
            this.grbText.Controls.Add(this.lstTextFilter);
            this.grbText.Controls.Add(this.btnFilterEdit);
            this.grbText.Controls.Add(this.btnFilterSub);
            this.grbText.Controls.Add(this.btnFilterAdd);
            this.grbText.Controls.Add(this.lblLabel2);
            this.grbText.Controls.Add(this.btnOutAdd);
            this.grbText.Controls.Add(this.btnOutSub);
            this.grbText.Controls.Add(this.cmbOutPath);
            this.grbText.Controls.Add(this.btnOutPath);
            this.grbText.Controls.Add(this.lblLabel1);
            this.grbText.Controls.Add(this.txtTitleText);
            this.grbText.Controls.Add(this.lblLabel0);
            this.grbText.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grbText.Location = new System.Drawing.Point(7, 5);
            this.grbText.Name = "grbText";
            this.grbText.Size = new System.Drawing.Size(391, 306);
            this.grbText.TabIndex = 0;
            this.grbText.TabStop = false;
            this.grbText.Text = "文本选项(&T)";
            // 
            // numChapsInFile
            // 
            this.numChapsInFile.Location = new System.Drawing.Point(186, 242);
            this.numChapsInFile.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.numChapsInFile.Name = "numChapsInFile";
            this.numChapsInFile.Size = new System.Drawing.Size(35, 23);
            this.numChapsInFile.TabIndex = 18;
            this.numChapsInFile.ValueChanged += new System.EventHandler(this.numChapsInFile_ValueChanged);
            // 
            // lblLabel7
            // 
            this.lblLabel7.AutoSize = true;
            this.lblLabel7.Location = new System.Drawing.Point(10, 244);
            this.lblLabel7.Name = "lblLabel7";
            this.lblLabel7.Size = new System.Drawing.Size(170, 17);
            this.lblLabel7.TabIndex = 17;
            this.lblLabel7.Text = "每个文件包含章节数(默认为1):";
            // 
            // btnFileSub
            // 
            this.btnFileSub.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFileSub.Location = new System.Drawing.Point(362, 197);
            this.btnFileSub.Name = "btnFileSub";
            this.btnFileSub.Size = new System.Drawing.Size(20, 19);
            this.btnFileSub.TabIndex = 15;
            this.btnFileSub.Text = "-";
            this.btnFileSub.Click += new System.EventHandler(this.btnFileSub_Click);
            // 
            // btnFileAdd
            // 
            this.btnFileAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFileAdd.Location = new System.Drawing.Point(339, 197);
            this.btnFileAdd.Name = "btnFileAdd";
            this.btnFileAdd.Size = new System.Drawing.Size(21, 19);
            this.btnFileAdd.TabIndex = 14;
            this.btnFileAdd.Text = "+";
            this.btnFileAdd.Click += new System.EventHandler(this.btnFileAdd_Click);
            // 
            // lblLabel6
            // 
            this.lblLabel6.AutoSize = true;
            this.lblLabel6.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblLabel6.Location = new System.Drawing.Point(10, 222);
            this.lblLabel6.Name = "lblLabel6";
            this.lblLabel6.Size = new System.Drawing.Size(356, 17);
            this.lblLabel6.TabIndex = 16;
            this.lblLabel6.Text = "各标识含义: %id% - 序号 %chap% - 章节号 %title% - 章节标题";
            // 
            // cmbOutFile
            // 
            this.cmbOutFile.Location = new System.Drawing.Point(73, 194);
            this.cmbOutFile.Name = "cmbOutFile";
            this.cmbOutFile.Size = new System.Drawing.Size(264, 25);
            this.cmbOutFile.TabIndex = 13;
            this.cmbOutFile.TextChanged += new System.EventHandler(this.cmbOutFile_TextChanged);
            // 
            // lblLabel5
            // 
            this.lblLabel5.AutoSize = true;
            this.lblLabel5.Location = new System.Drawing.Point(10, 198);
            this.lblLabel5.Name = "lblLabel5";
            this.lblLabel5.Size = new System.Drawing.Size(59, 17);
            this.lblLabel5.TabIndex = 12;
            this.lblLabel5.Text = "输出格式:";
            // 
            // lblLabel4
            // 
            this.lblLabel4.AutoSize = true;
            this.lblLabel4.Location = new System.Drawing.Point(10, 273);
            this.lblLabel4.Name = "lblLabel4";
            this.lblLabel4.Size = new System.Drawing.Size(170, 17);
            this.lblLabel4.TabIndex = 19;
            this.lblLabel4.Text = "每个目录文件数(0为不分目录):";
            // 
            // numFilesInDir
            // 
            this.numFilesInDir.Location = new System.Drawing.Point(186, 271);
            this.numFilesInDir.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.numFilesInDir.Name = "numFilesInDir";
            this.numFilesInDir.Size = new System.Drawing.Size(35, 23);
            this.numFilesInDir.TabIndex = 20;
            this.numFilesInDir.ValueChanged += new System.EventHandler(this.numFilesInDir_ValueChanged);
            // 
            // lstTextFilter
            // 
            this.lstTextFilter.FormattingEnabled = true;
            this.lstTextFilter.HorizontalScrollbar = true;
            this.lstTextFilter.ItemHeight = 17;
            this.lstTextFilter.Location = new System.Drawing.Point(74, 116);
            this.lstTextFilter.Name = "lstTextFilter";
            this.lstTextFilter.Size = new System.Drawing.Size(308, 72);
            this.lstTextFilter.TabIndex = 8;
            // 
            // btnFilterEdit
            // 
            this.btnFilterEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFilterEdit.Location = new System.Drawing.Point(6, 169);
            this.btnFilterEdit.Name = "btnFilterEdit";
            this.btnFilterEdit.Size = new System.Drawing.Size(20, 19);
            this.btnFilterEdit.TabIndex = 9;
            this.btnFilterEdit.Text = "…";
            this.btnFilterEdit.Click += new System.EventHandler(this.btnFilterEdit_Click);
            // 
            // btnFilterSub
            // 
            this.btnFilterSub.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFilterSub.Location = new System.Drawing.Point(51, 169);
            this.btnFilterSub.Name = "btnFilterSub";
            this.btnFilterSub.Size = new System.Drawing.Size(20, 19);
            this.btnFilterSub.TabIndex = 11;
            this.btnFilterSub.Text = "-";
            this.btnFilterSub.Click += new System.EventHandler(this.btnFilterSub_Click);
            // 
            // btnFilterAdd
            // 
            this.btnFilterAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFilterAdd.Location = new System.Drawing.Point(28, 169);
            this.btnFilterAdd.Name = "btnFilterAdd";
            this.btnFilterAdd.Size = new System.Drawing.Size(21, 19);
            this.btnFilterAdd.TabIndex = 10;
            this.btnFilterAdd.Text = "+";
            this.btnFilterAdd.Click += new System.EventHandler(this.btnFilterAdd_Click);
            // 
            // lblLabel2
            // 
            this.lblLabel2.AutoSize = true;
            this.lblLabel2.Location = new System.Drawing.Point(10, 116);
            this.lblLabel2.Name = "lblLabel2";
            this.lblLabel2.Size = new System.Drawing.Size(59, 17);
            this.lblLabel2.TabIndex = 7;
            this.lblLabel2.Text = "字符过滤:";
            // 
            // btnOutAdd
            // 
            this.btnOutAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOutAdd.Location = new System.Drawing.Point(316, 88);
            this.btnOutAdd.Name = "btnOutAdd";
            this.btnOutAdd.Size = new System.Drawing.Size(21, 19);
            this.btnOutAdd.TabIndex = 4;
            this.btnOutAdd.Text = "+";
            this.btnOutAdd.Click += new System.EventHandler(this.btnOutAdd_Click);
            // 
            // btnOutSub
            // 
            this.btnOutSub.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOutSub.Location = new System.Drawing.Point(338, 88);
            this.btnOutSub.Name = "btnOutSub";
            this.btnOutSub.Size = new System.Drawing.Size(21, 19);
            this.btnOutSub.TabIndex = 5;
            this.btnOutSub.Text = "-";
            this.btnOutSub.Click += new System.EventHandler(this.btnOutSub_Click);
            // 
            // cmbOutPath
            // 
            this.cmbOutPath.Location = new System.Drawing.Point(74, 85);
            this.cmbOutPath.Name = "cmbOutPath";
            this.cmbOutPath.Size = new System.Drawing.Size(235, 25);
            this.cmbOutPath.TabIndex = 3;
            this.cmbOutPath.TextChanged += new System.EventHandler(this.cmbOutPath_TextChanged);
            // 
            // btnOutPath
            // 
            this.btnOutPath.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOutPath.Location = new System.Drawing.Point(361, 88);
            this.btnOutPath.Name = "btnOutPath";
            this.btnOutPath.Size = new System.Drawing.Size(21, 19);
            this.btnOutPath.TabIndex = 6;
            this.btnOutPath.Text = "…";
            this.btnOutPath.Click += new System.EventHandler(this.btnOutPath_Click);
            // 
            // lblLabel1
            // 
            this.lblLabel1.AutoSize = true;
            this.lblLabel1.Location = new System.Drawing.Point(10, 88);
            this.lblLabel1.Name = "lblLabel1";
            this.lblLabel1.Size = new System.Drawing.Size(59, 17);
            this.lblLabel1.TabIndex = 2;
            this.lblLabel1.Text = "输出目录:";
            // 
            // txtTitleText
            // 
            this.txtTitleText.AcceptsReturn = true;
            this.txtTitleText.Location = new System.Drawing.Point(75, 17);
            this.txtTitleText.Multiline = true;
            this.txtTitleText.Name = "txtTitleText";
            this.txtTitleText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTitleText.Size = new System.Drawing.Size(308, 62);
            this.txtTitleText.TabIndex = 1;
            this.txtTitleText.TextChanged += new System.EventHandler(this.txtTitleText_TextChanged);
            // 
            // lblLabel0
            // 
            this.lblLabel0.AutoSize = true;
            this.lblLabel0.Location = new System.Drawing.Point(10, 20);
            this.lblLabel0.Name = "lblLabel0";
            this.lblLabel0.Size = new System.Drawing.Size(59, 17);
            this.lblLabel0.TabIndex = 0;
            this.lblLabel0.Text = "章节标题:";
            // 
            // grbBoolean
            // 
            this.grbBoolean.Controls.Add(this.chkConvertToSimple);
            this.grbBoolean.Controls.Add(this.numInvalidTitle);
            this.grbBoolean.Controls.Add(this.lblLabel3);
            this.grbBoolean.Controls.Add(this.chkInvalidTitle);
            this.grbBoolean.Controls.Add(this.chkDelSpaceLine);
            this.grbBoolean.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grbBoolean.Location = new System.Drawing.Point(7, 317);
            this.grbBoolean.Name = "grbBoolean";
            this.grbBoolean.Size = new System.Drawing.Size(391, 45);
            this.grbBoolean.TabIndex = 1;
            this.grbBoolean.TabStop = false;
            this.grbBoolean.Text = "修改选项(&M)";
            // 
            // chkConvertToSimple
            // 
            this.chkConvertToSimple.AutoSize = true;
            this.chkConvertToSimple.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkConvertToSimple.Location = new System.Drawing.Point(99, 18);
            this.chkConvertToSimple.Name = "chkConvertToSimple";
            this.chkConvertToSimple.Size = new System.Drawing.Size(93, 22);
            this.chkConvertToSimple.TabIndex = 1;
            this.chkConvertToSimple.Text = "转换为简体";
            this.chkConvertToSimple.CheckedChanged += new System.EventHandler(this.chkConvertToSimple_CheckedChanged);
            // 
            // numInvalidTitle
            // 
            this.numInvalidTitle.Location = new System.Drawing.Point(316, 17);
            this.numInvalidTitle.Name = "numInvalidTitle";
            this.numInvalidTitle.Size = new System.Drawing.Size(35, 23);
            this.numInvalidTitle.TabIndex = 3;
            this.numInvalidTitle.ValueChanged += new System.EventHandler(this.numInvalidTitle_ValueChanged);
            // 
            // lblLabel3
            // 
            this.lblLabel3.AutoSize = true;
            this.lblLabel3.Location = new System.Drawing.Point(354, 21);
            this.lblLabel3.Name = "lblLabel3";
            this.lblLabel3.Size = new System.Drawing.Size(32, 17);
            this.lblLabel3.TabIndex = 4;
            this.lblLabel3.Text = "行内";
            // 
            // chkInvalidTitle
            // 
            this.chkInvalidTitle.AutoSize = true;
            this.chkInvalidTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkInvalidTitle.Location = new System.Drawing.Point(198, 18);
            this.chkInvalidTitle.Name = "chkInvalidTitle";
            this.chkInvalidTitle.Size = new System.Drawing.Size(129, 22);
            this.chkInvalidTitle.TabIndex = 2;
            this.chkInvalidTitle.Text = "自动过滤无效标题";
            this.chkInvalidTitle.CheckedChanged += new System.EventHandler(this.chkInvalidTitle_CheckedChanged);
            // 
            // chkDelSpaceLine
            // 
            this.chkDelSpaceLine.AutoSize = true;
            this.chkDelSpaceLine.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDelSpaceLine.Location = new System.Drawing.Point(12, 18);
            this.chkDelSpaceLine.Name = "chkDelSpaceLine";
            this.chkDelSpaceLine.Size = new System.Drawing.Size(81, 22);
            this.chkDelSpaceLine.TabIndex = 0;
            this.chkDelSpaceLine.Text = "删除空行";
            this.chkDelSpaceLine.CheckedChanged += new System.EventHandler(this.chkDelSpaceLine_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(161, 368);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(242, 368);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消(&C)";
            // 
            // btnApply
            // 
            this.btnApply.Enabled = false;
            this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnApply.Location = new System.Drawing.Point(323, 368);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 4;
            this.btnApply.Text = "应用(&A)";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // diaFolderBrowser
            // 
            this.diaFolderBrowser.Description = "选择输出文件夹";
            // 
            // frmOption
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(406, 402);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grbBoolean);
            this.Controls.Add(this.grbText);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOption";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选项...";
            this.Load += new System.EventHandler(this.frmOption_Load);
            this.grbText.ResumeLayout(false);
            this.grbText.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numChapsInFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFilesInDir)).EndInit();
            this.grbBoolean.ResumeLayout(false);
            this.grbBoolean.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInvalidTitle)).EndInit();
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Reads every control back into the fields, replacing blank path or format text with
        /// defaults, and records which list entry should be selected next time.
        /// </summary>
        private bool ApplyConfig()
        {
            strTitleText = txtTitleText.Text;

            // Each path is appended after a leading newline. For example, the items A and B give
            // "\nA\nB\n", and no items give "\n". The Load handler skips the resulting empty
            // pieces.
            strOutPaths = "\n";
            for (int i = 0; i < cmbOutPath.Items.Count; i++)
            {
                strOutPaths += cmbOutPath.Items[i] + "\n";
            }
            // An empty list leaves just "\n". The current text is then forced to "(default)", as
            // it is when the text is blank, so GetOutPath is never blank.
            if (strOutPaths == "\n" || cmbOutPath.Text.Length == 0)
            {
                cmbOutPath.Text = "(default)";
            }
            strOutPath = cmbOutPath.Text;

            strOutFiles = "\n";
            for (int i = 0; i < cmbOutFile.Items.Count; i++)
            {
                strOutFiles += cmbOutFile.Items[i] + "\n";
            }
            if (strOutFiles == "\n" || cmbOutFile.Text.Length == 0)
            {
                // This mirrors the output-path rule: with no saved formats, or a blank one, the
                // file format falls back to "%chap%-%title%".
                cmbOutFile.Text = "%chap%-%title%";
            }
            strOutFile = cmbOutFile.Text;

            // Filters have no leading newline: A and B give "A\nB\n", and an empty list gives "".
            strFilters = "";
            for (int i = 0; i < lstTextFilter.Items.Count; i++)
            {
                strFilters += lstTextFilter.Items[i] + "\n";
            }

            // The spinners keep the default of zero decimal places, so these casts drop no
            // fraction.
            iChapsInFile = (int)numChapsInFile.Value;
            iFilesInDir = (int)numFilesInDir.Value;

            bDelSpaceLine = chkDelSpaceLine.Checked;
            bConvertToSimple = chkConvertToSimple.Checked;
            bSetInvalidLine = chkInvalidTitle.Checked;
            iInvalidLine = (int)numInvalidTitle.Value;

            // Typed text that matches an item records that item's index. Other typed text records
            // Items.Count, the index it takes when frmMain appends it to the list.
            if (cmbOutPath.SelectedIndex < 0)
                iPathDefaultSelect = cmbOutPath.Items.Contains(cmbOutPath.Text) ? cmbOutPath.Items.IndexOf(cmbOutPath.Text) : cmbOutPath.Items.Count;
            else
                iPathDefaultSelect = cmbOutPath.SelectedIndex;

            if (cmbOutFile.SelectedIndex < 0)
                iFileDefaultSelect = cmbOutFile.Items.Contains(cmbOutFile.Text) ? cmbOutFile.Items.IndexOf(cmbOutFile.Text) : cmbOutFile.Items.Count;
            else
                iFileDefaultSelect = cmbOutFile.SelectedIndex;

            return true;
        }

        /// <summary>
        /// When Apply is disabled, nothing has changed since the last apply, so OK just closes. OK
        /// sets no DialogResult, so the caller should read ChangeOption to learn whether settings
        /// were applied.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (btnApply.Enabled)
                btnApply_Click(sender, e);
            this.Close();
        }

        private void frmOption_Load(object sender, EventArgs e)
        {
            txtTitleText.Text = strTitleText;

            // Splitting drops nothing but the empty pieces, so one stray newline at either end or
            // between entries is harmless.
            foreach (string path in strOutPaths.Split('\n'))
            {
                if (path.Length > 0)
                {
                    cmbOutPath.Items.Add(path);
                }
            }
            cmbOutPath.SelectedIndex = iPathDefaultSelect;

            foreach (string file in strOutFiles.Split('\n'))
            {
                if (file.Length > 0)
                {
                    cmbOutFile.Items.Add(file);
                }
            }
            cmbOutFile.SelectedIndex = iFileDefaultSelect;

            foreach (string filter in strFilters.Split('\n'))
            {
                if (filter.Length > 0)
                {
                    lstTextFilter.Items.Add(filter);
                }
            }

            // Setting these values can fire the change handlers, which turn Apply on. The last
            // step turns it off again, so a freshly opened dialog shows no pending changes.
            chkDelSpaceLine.Checked = bDelSpaceLine;
            chkConvertToSimple.Checked = bConvertToSimple;
            chkInvalidTitle.Checked = bSetInvalidLine;
            // CheckedChanged fires only when the value actually changes. Calling the handler
            // directly keeps the line-count spinner's enabled state in step even when the flag is
            // already false.
            chkInvalidTitle_CheckedChanged(sender, e);

            // numChapsInFile and numFilesInDir accept 0 to 32767, and numInvalidTitle keeps the
            // default range of 0 to 100. A property value outside its range makes the assignment
            // throw.
            numChapsInFile.Value = iChapsInFile;
            numFilesInDir.Value = iFilesInDir;
            numInvalidTitle.Value = iInvalidLine;

            btnApply.Enabled = false;
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // A successful apply marks the options changed and disables Apply until the next edit.
            if (ApplyConfig())
            {
                bChanged = true;
                btnApply.Enabled = false;
            }
            else
            {
                MessageBox.Show(this, "应用失败,请检查是否有不合格输入!", "应用失败", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Each change handler below only enables Apply, which ApplyConfig later reads from.
        /// </summary>
        private void txtTitleText_TextChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void cmbOutPath_TextChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void chkDelSpaceLine_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void chkInvalidTitle_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
            // The line-count spinner is editable only while the filter flag is checked.
            if (chkInvalidTitle.CheckState == CheckState.Checked)
            {
                numInvalidTitle.Enabled = true;
            }
            else
            {
                numInvalidTitle.Enabled = false;
            }
        }

        private void btnOutAdd_Click(object sender, EventArgs e)
        {
            // An empty result adds nothing. Duplicates are found by exact, case-sensitive string
            // equality, so paths differing only in letter case are both kept.
            string path = frmInput.Show("添加输出路径", "请输入路径名\n如：C:\\test", "(default)");
            if (path.Length == 0)
                return;
            foreach (string str in cmbOutPath.Items)
            {
                if (path == str)
                {
                    MessageBox.Show(this, "已经有过此输出路径了!", "输出路径", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            cmbOutPath.Items.Add(path);
            cmbOutPath.SelectedIndex = cmbOutPath.Items.Count - 1;
        }

        private void btnOutSub_Click(object sender, EventArgs e)
        {
            if (cmbOutPath.SelectedIndex >= 0)
            {
                int index = cmbOutPath.SelectedIndex;
                cmbOutPath.Items.RemoveAt(index);
                // After a removal the previous entry is selected. Removing index 2 of three
                // selects index 1, and removing index 0 of [A, B] selects B at index 0. If the
                // list is now empty, the selection and text are cleared.
                cmbOutPath.SelectedIndex = index > 0 ? index - 1 : (cmbOutPath.Items.Count > 0 ? 0 : -1);
                if (cmbOutPath.SelectedIndex == -1)
                {
                    cmbOutPath.Text = "";
                }
            }
            else
            {
                MessageBox.Show(this, "没有选择任意项目!", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnFilterAdd_Click(object sender, EventArgs e)
        {
            string filter = frmInput.Show("添加过滤字符串", "请输入过滤字符串\n如：过滤字符串", "过滤字符串");
            if (filter.Length == 0)
                return;
            foreach (string str in lstTextFilter.Items)
            {
                if (filter == str)
                {
                    MessageBox.Show(this, "已经有过此过滤字符串了!", "过滤字符串", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            lstTextFilter.Items.Add(filter);
            btnApply.Enabled = true;
        }

        private void btnFilterSub_Click(object sender, EventArgs e)
        {
            if (lstTextFilter.SelectedIndex == -1)
            {
                MessageBox.Show(this, "请先选择一项!", "删除过滤字符串", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The loop walks from the end so that removing an item does not shift the indexes
            // still to be checked.
            for (int i = lstTextFilter.Items.Count - 1; i >= 0; i--)
            {
                if (lstTextFilter.SelectedIndices.Contains(i))
                {
                    lstTextFilter.Items.RemoveAt(i);
                }
            }
            btnApply.Enabled = true;
        }

        private void btnFilterEdit_Click(object sender, EventArgs e)
        {
            if (lstTextFilter.SelectedIndex != -1)
            {
                string str;
                // An empty result leaves the item unchanged. A non-empty one replaces it in place,
                // with no duplicate check.
                if ((str = frmInput.Show("编辑过滤字符串", "在下列文本框里编辑字符串:",
                                        lstTextFilter.SelectedItem.ToString())).Length > 0)
                {
                    lstTextFilter.Items[lstTextFilter.SelectedIndex] = str;
                    btnApply.Enabled = true;
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择一项!", "编辑过滤字符串", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnOutPath_Click(object sender, EventArgs e)
        {
            // The folder browser starts in the executable's folder. The chosen folder is added and
            // selected even if the list already holds it.
            diaFolderBrowser.SelectedPath = Path.GetDirectoryName(Application.ExecutablePath);
            if (diaFolderBrowser.ShowDialog(this) == DialogResult.OK)
            {
                cmbOutPath.Items.Add(diaFolderBrowser.SelectedPath);
                cmbOutPath.SelectedIndex = cmbOutPath.Items.Count - 1;
            }
        }

        private void btnFileAdd_Click(object sender, EventArgs e)
        {
            // Same rules as adding an output path: an empty result adds nothing, exact duplicates
            // are refused, and the new entry becomes the selection.
            string file = frmInput.Show("添加输出文件格式", "请输入文件格式\n如：%chap%-%title%", "%chap%-%title%");
            if (file.Length == 0)
                return;
            foreach (string str in cmbOutFile.Items)
            {
                if (file == str)
                {
                    MessageBox.Show(this, "已经有过此文件格式了!", "输出文件格式", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            cmbOutFile.Items.Add(file);
            cmbOutFile.SelectedIndex = cmbOutFile.Items.Count - 1;
        }

        private void btnFileSub_Click(object sender, EventArgs e)
        {
            if (cmbOutFile.SelectedIndex >= 0)
            {
                int index = cmbOutFile.SelectedIndex;
                cmbOutFile.Items.RemoveAt(index);
                // Removal picks the next selection the same way as the output-path list.
                cmbOutFile.SelectedIndex = index > 0 ? index - 1 : (cmbOutFile.Items.Count > 0 ? 0 : -1);
                if (cmbOutFile.SelectedIndex == -1)
                {
                    cmbOutFile.Text = "";
                }
            }
            else
            {
                MessageBox.Show(this, "没有选择任意项目!", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void cmbOutFile_TextChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void numFilesInDir_ValueChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void numInvalidTitle_ValueChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void numChapsInFile_ValueChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void chkConvertToSimple_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }
    }
}
