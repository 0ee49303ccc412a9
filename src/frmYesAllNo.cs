/*
 * Asks modally what to do with one file path, shown in an editable box, through five buttons.
 * Every button goes to one click handler, which stores an answer in strAnswer and closes the
 * window; Show reads strAnswer after ShowDialog returns and before the using block disposes the
 * form.
 */
using System;
using System.Windows.Forms;

namespace ChapCuttor
{
    /// <summary>
    /// Asked by Output when a file it is about to write exists. Show returns ":Yes", ":No",
    /// ":All" or ":Cancel", or the edited path for 改名; closing the window counts as ":Cancel".
    /// </summary>
    public class frmYesAllNo : Form
    {
        private Label lblMessage;
        private TextBox txtFile;
        private Button btnYes;
        private Button btnNo;
        private Button btnAll;
        private Button btnRename;
        private Button btnCancel;

        /// <summary>
        /// The starting value is what Show returns when the window is closed without a button,
        /// since the click handler then never runs.
        /// </summary>
        private string strAnswer = ":Cancel";

        public frmYesAllNo()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.btnAll = new System.Windows.Forms.Button();
            this.btnRename = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(10, 10);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "文件已存在,是否覆盖? (改名则写入下面编辑后的路径)";
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(12, 34);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(399, 23);
            this.txtFile.TabIndex = 1;
            // 
            // btnYes
            // 
            this.btnYes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnYes.Location = new System.Drawing.Point(12, 66);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(75, 23);
            this.btnYes.TabIndex = 2;
            this.btnYes.Tag = ":Yes";
            this.btnYes.Text = "是(&Y)";
            this.btnYes.Click += new System.EventHandler(this.btnAnswer_Click);
            // 
            // btnNo
            // 
            this.btnNo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNo.Location = new System.Drawing.Point(93, 66);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(75, 23);
            this.btnNo.TabIndex = 3;
            this.btnNo.Tag = ":No";
            this.btnNo.Text = "否(&N)";
            this.btnNo.Click += new System.EventHandler(this.btnAnswer_Click);
            // 
            // btnAll
            // 
            this.btnAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAll.Location = new System.Drawing.Point(174, 66);
            this.btnAll.Name = "btnAll";
            this.btnAll.Size = new System.Drawing.Size(75, 23);
            this.btnAll.TabIndex = 4;
            this.btnAll.Tag = ":All";
            this.btnAll.Text = "全部是(&A)";
            this.btnAll.Click += new System.EventHandler(this.btnAnswer_Click);
            // 
            // btnRename
            // 
            this.btnRename.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRename.Location = new System.Drawing.Point(255, 66);
            this.btnRename.Name = "btnRename";
            this.btnRename.Size = new System.Drawing.Size(75, 23);
            this.btnRename.TabIndex = 5;
            this.btnRename.Text = "改名(&R)";
            this.btnRename.Click += new System.EventHandler(this.btnAnswer_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(336, 66);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Tag = ":Cancel";
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnAnswer_Click);
            // 
            // frmYesAllNo
            // 
            this.AcceptButton = this.btnYes;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(424, 100);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnAll);
            this.Controls.Add(this.btnRename);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmYesAllNo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "文件已存在";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void btnAnswer_Click(object sender, EventArgs e)
        {
            // The rename button has no Tag; its answer is the edited text in txtFile instead of a
            // keyword.
            if (sender == btnRename)
                strAnswer = txtFile.Text;
            else
                strAnswer = (string)((Button)sender).Tag;
            this.Close();
        }

        /// <summary>
        /// iLeft and iTop place the window on the screen; zero for both, as Output passes,
        /// leaves it centred on the screen.
        /// </summary>
        public static string Show(string strFile, int iLeft, int iTop)
        {
            using (frmYesAllNo muiYesAllNo = new frmYesAllNo())
            {
                muiYesAllNo.txtFile.Text = strFile;
                if (iLeft != 0 || iTop != 0)
                {
                    muiYesAllNo.StartPosition = FormStartPosition.Manual;
                    muiYesAllNo.Location = new System.Drawing.Point(iLeft, iTop);
                }
                muiYesAllNo.ShowDialog();
                return muiYesAllNo.strAnswer;
            }
        }
    }
}
