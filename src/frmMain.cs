/*
 * Splits a GB2312 text file into chapter files, driven by one main window. Settings live in
 * xmlOption.xml beside the executable; frmMain_Shown loads them and rebuilds the file from the
 * built-in defaults if loading throws. A file opened from the menu or dropped on the list is first
 * only line-counted. Analyze then tests every line against the title pattern and fills three
 * parallel arrays and a checkbox list. Save Out turns the checked rows into line ranges and writes
 * them into grouped files and folders. ChangeBtnEnabled switches which controls are enabled
 * between these steps and sets bAnalyzed and ceMyState, which Save Out and FormClosing check.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace ChapCuttor
{
    public partial class frmMain : Form
    {
        // 定义一些固定文本
        #region 文本常量定义
        const string CHC_TitleText = "第(?<Chaptor>[0-9○一二三四五六七八九十零壹贰叁肆伍陆柒捌玖拾０１２３４５６７８９Ｏ]+)[章草回节][\\s\\t]*(?<TitleText>.*)";
        /// <summary>
        /// Output folder history, one entry per line. btnSaveOut_Click treats the entry "(default)"
        /// as the executable's own folder.
        /// </summary>
        const string CHC_path = "(default)\nC:\\Text\\\nD:\\EBook";
        const string CHC_FilterString = "(过滤字符串)\n广告\n等等";
        /// <summary>
        /// File name templates, one per line. Their placeholders are passed to
        /// clsFunc.ReplaceFileName together with the file number, chapter number and title.
        /// </summary>
        const string CHC_file = "%chap%-%title%\n%id%-%chap%_%title%\n(%chap%)%title%";
        /// <summary>
        /// Numeric defaults are kept as text because CreateConfig writes them into the XML as they
        /// are. LoadOption parses them back whenever a stored number is not positive.
        /// </summary>
        const string CHC_ChapsInFile = "1";
        const string CHC_FilesInDir = "50";
        const string CHC_PathDefaultSelect = "0";
        const string CHC_FileDefaultSelect = "0";
        /// <summary>
        /// LoadOption reads all three flags as true only when the stored text is exactly this
        /// "true" string, so any other text, "True" included, loads as false. SaveOption writes
        /// these same constants back.
        /// </summary>
        const string CHC_boolDelSpaceLine = "true";
        const string CHC_boolConvertToSimple = "false";
        const string CHC_boolInvalidTitle = "false";
        const string CHC_InvalidTitle = "5";
        /// <summary>
        /// Used as the designer's window title and restored by CloseTextFile.
        /// </summary>
        const string CHC_FormText = "章节分割器 ChapCuttor - v1.0 [示例作者]";        
        #endregion

        // 输出路径/文件/计划
        #region 输出选项定义
        private string strOpenFile;
        /// <summary>
        /// The output folder and name template in current use. LoadOption picks them from the
        /// history lists by their default-select index, and btnOption_Click replaces them with what
        /// the dialog returns.
        /// </summary>
        private string strOutPath;
        private string strOutFile;
        #endregion
        
        // 统计章节相关定义
        #region 分析文本选项定义
        private enum ControlEnabled
        {
            /// <summary>
            /// ChangeBtnEnabled maps each state to a set of enabled controls. FormClosing asks for
            /// confirmation only in Working.
            /// </summary>
            Working,    // 正在工作，锁定所有选项控制
            Opened,     // 已打开文件，可以进行“分析”
            Analyzed,   // 已经完成“分析”，可以进行“输出”
            Ready       // 准备就绪
        }

        /// <summary>
        /// Filled by OpenTextFile and btnAnalyze_Click and reset by CloseTextFile.
        /// </summary>
        private FileInfo fnFile;
        private bool bAnalyzed = false;
        private int iFileLength = 0;
        /// <summary>
        /// The line count set by OpenTextFile and corrected after each analysis. Analyze sizes its
        /// arrays with it, and Save Out uses it as the end line of the last chapter.
        /// </summary>
        private int iFileLines = 0;
        /// <summary>
        /// Parallel arrays indexed by match number, in the same order as the list rows. A ListView
        /// index therefore works directly as an index into all three, which is how btnSaveOut_Click
        /// uses CheckedIndices.
        /// </summary>
        private int[] iMatchLineNums;
        private string[] strMatchTitles;
        private int[] iMatchChaptors;
        #endregion

        private string strXMLOptionFile;
        /// <summary>
        /// The checked row indexes saved right after analysis, for btnSelUndo_Click to restore.
        /// </summary>
        private ArrayList alCheckedItems;
        private ControlEnabled ceMyState;
        private string strWindowText = CHC_FormText;

        #region 选项定义

        // 章节判断标题
        private string strTitleText;
        // 历史路径记录
        private string strOutPaths;
        // 屏蔽字符串
        private string strFilters;
        // 历史文件名记录
        private string strOutFiles;
        // 每INT章    1
        private int iChapsInFile;
        // 每INT文件
        private int iFilesInDir;
        // 删除空行
        private bool bDelSpaceLine;
        // 繁简转换
        private bool bConvertToSimple;
        // 忽略无效标题
        private bool bSetInvalidLine;
        // 邻近小于INT 行
        private int iInvalidLines;
        /// <summary>
        /// Indexes into the path and template lists. An element named pathN or fileN whose N equals
        /// the index becomes strOutPath or strOutFile.
        /// </summary>
        private int iPathDefaultSelect;
        private int iFileDefaultSelect;        
        #endregion

        #region 窗口初始化

        /// <summary>
        /// Builds only the controls. Options are not loaded here; frmMain_Shown loads them.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();
        }
        #endregion

        #region 主函数
        /// <summary>
        /// WinForms, the clipboard and drag-and-drop all need a single-threaded apartment on the UI
        /// thread, which is why STAThread is set.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new frmMain());
        }
        #endregion

        #region XML选项文件处理
        /// <summary>
        /// Overwrites the settings file with defaults. It writes a config root with five sections,
        /// told apart by their name attribute: text, boolean, textfilter, outpath and outfile.
        /// LoadOption and SaveOption find every value by XPath on that layout.
        /// </summary>
        private void CreateConfig()
        {
            // GB2312 is the same encoding used to read and write the text files.
            XmlTextWriter writer = new XmlTextWriter(strXMLOptionFile, Encoding.GetEncoding("gb2312"));
            writer.WriteStartDocument();
            writer.WriteStartElement("config");
            writer.WriteStartElement("section");
            writer.WriteAttributeString("name", "text");

            writer.WriteElementString("TitleText", CHC_TitleText);
            writer.WriteElementString("ChapsInFile", CHC_ChapsInFile);
            writer.WriteElementString("FilesInDir", CHC_FilesInDir);
            // An InvalidTitle element appears twice: here it holds the line distance, and in the
            // boolean section it holds the on/off flag. Only the section name tells them apart.
            writer.WriteElementString("InvalidTitle", CHC_InvalidTitle);            
            writer.WriteElementString("PathDefaultSelect", CHC_PathDefaultSelect);
            writer.WriteElementString("FileDefaultSelect", CHC_FileDefaultSelect);
            writer.WriteEndElement();
            writer.WriteStartElement("section");
            writer.WriteAttributeString("name", "boolean");            	
            writer.WriteElementString("DelSpaceLine", CHC_boolDelSpaceLine);
            writer.WriteElementString("ConvertToSimple", CHC_boolConvertToSimple);
            writer.WriteElementString("InvalidTitle", CHC_boolInvalidTitle);
            writer.WriteEndElement();
            writer.WriteStartElement("section");
            writer.WriteAttributeString("name", "textfilter");
            int iIndex = 0;
            // Each list entry becomes a numbered element. For example, the three default filter
            // lines become filter0, filter1 and filter2.
            foreach (string strItem in CHC_FilterString.Split('\n'))
            {
                writer.WriteElementString("filter" + iIndex.ToString(), strItem);
                iIndex++;
            }
            writer.WriteEndElement();
            writer.WriteStartElement("section");
            writer.WriteAttributeString("name", "outpath");
            iIndex = 0;
            foreach (string strItem in CHC_path.Split('\n'))
            {
                writer.WriteElementString("path" + iIndex.ToString(), strItem);
                iIndex++;
            }
            writer.WriteEndElement();

            writer.WriteStartElement("section");
            writer.WriteAttributeString("name", "outfile");
            iIndex = 0;
            foreach (string strItem in CHC_file.Split('\n'))
            {
                writer.WriteElementString("file" + iIndex.ToString(), strItem);
                iIndex++;
            }
            writer.WriteEndElement();

            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();
            writer.Close();
        }

        /// <summary>
        /// Reads every setting from strXMLOptionFile. If a node is missing, SelectSingleNode
        /// returns null and the next InnerText access throws; a non-numeric value makes int.Parse
        /// throw. Both exceptions propagate to frmMain_Shown, which rebuilds the file and calls
        /// this method again.
        /// </summary>
        private void LoadOption()
        {

            XmlDocument doc = new XmlDocument();
            // With no resolver, Load does not fetch any external resource the file refers to.
            doc.XmlResolver = null;
            doc.Load(strXMLOptionFile);
            XmlNode nd;

            nd = doc.SelectSingleNode("/config/section[@name='text']/TitleText");
            

            // An empty stored pattern falls back to the built-in one.
            if (nd.InnerText.Length > 0)
                strTitleText = nd.InnerText;
            else
                strTitleText = CHC_TitleText;

            nd = doc.SelectSingleNode("/config/section[@name='text']/InvalidTitle");
            // Values of zero or below fall back to the default. A stored "0" therefore loads as 5.
            if (int.Parse(nd.InnerText) > 0)
                iInvalidLines = int.Parse(nd.InnerText);
            else
                iInvalidLines = int.Parse(CHC_InvalidTitle);

            nd = doc.SelectSingleNode("/config/section[@name='boolean']/DelSpaceLine");
            if (nd.InnerText == CHC_boolDelSpaceLine)
                bDelSpaceLine = true;
            else
                bDelSpaceLine = false;
            nd = doc.SelectSingleNode("/config/section[@name='boolean']/ConvertToSimple");
            if (nd.InnerText == CHC_boolDelSpaceLine)
                bConvertToSimple = true;
            else
                bConvertToSimple = false;
            nd = doc.SelectSingleNode("/config/section[@name='boolean']/InvalidTitle");
            if (nd.InnerText == CHC_boolDelSpaceLine)
                bSetInvalidLine = true;
            else
                bSetInvalidLine = false;

            XmlNodeList xmlLists;
            xmlLists = doc.SelectNodes("/config/section[@name='textfilter']/*");
            // Each filter is followed by a newline. For example, the filters "a" and "b" become
            // "a\nb\n". An empty section falls back to a fixed single entry.
            strFilters = "";
            foreach (XmlNode xmlItem in xmlLists)
            {
                strFilters += xmlItem.InnerText + "\n";
            }
            if (strFilters.Length == 0)
            {
                strFilters = "(飞库手打)";
            }

            nd = doc.SelectSingleNode("/config/section[@name='text']/PathDefaultSelect");
            if (int.Parse(nd.InnerText) > 0)
                iPathDefaultSelect = int.Parse(nd.InnerText);
            else
                iPathDefaultSelect = int.Parse(CHC_PathDefaultSelect);

            xmlLists = doc.SelectNodes("/config/section[@name='outpath']/*");
            // The list starts with "\n" and each entry ends with "\n", so every entry is framed as
            // "\nentry\n". For example, entries A and B give "\nA\nB\n". btnOption_Click depends
            // on this framing when it tests membership with IndexOf.
            strOutPaths = "\n";
            foreach (XmlNode xmlItem in xmlLists)
            {
                // If no element carries the selected number, strOutPath keeps whatever value it
                // already had.
                if (xmlItem.Name == "path" + iPathDefaultSelect.ToString())
                    strOutPath = xmlItem.InnerText;
                strOutPaths += xmlItem.InnerText + "\n";
            }
            if (strOutPaths.Length == 0)
            {
                strOutPaths = CHC_path;
            }

            nd = doc.SelectSingleNode("/config/section[@name='text']/FileDefaultSelect");
            if (int.Parse(nd.InnerText) > 0)
                iFileDefaultSelect = int.Parse(nd.InnerText);
            else
                iFileDefaultSelect = int.Parse(CHC_FileDefaultSelect);

            xmlLists = doc.SelectNodes("/config/section[@name='outfile']/*");
            strOutFiles = "\n";
            foreach (XmlNode xmlItem in xmlLists)
            {
                if (xmlItem.Name == "file" + iFileDefaultSelect.ToString())
                    strOutFile = xmlItem.InnerText;
                strOutFiles += xmlItem.InnerText + "\n";
            }
            if (strOutFiles.Length == 0)
            {
                strOutFiles = CHC_file;
            }

            // The number of output files per subfolder during Save Out.
            nd = doc.SelectSingleNode("/config/section[@name='text']/FilesInDir");
            if (int.Parse(nd.InnerText) > 0)
                iFilesInDir = int.Parse(nd.InnerText);
            else
                iFilesInDir = int.Parse(CHC_FilesInDir);

            nd = doc.SelectSingleNode("/config/section[@name='text']/ChapsInFile");
            // The number of chapters per output file. The fallback keeps the loaded value at least
            // 1, and btnSaveOut_Click uses it as a modulo divisor.
            if (int.Parse(nd.InnerText) > 0)
                iChapsInFile = int.Parse(nd.InnerText);
            else
                iChapsInFile = int.Parse(CHC_ChapsInFile);

        }

        /// <summary>
        /// Updates the settings file in place. It loads the existing file, writes each scalar node,
        /// and rebuilds the three list sections. The file must already exist with every node
        /// present, which frmMain_Shown ensures at startup.
        /// </summary>
        private void SaveOption()
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(strXMLOptionFile);
            XmlNode nd;

            nd = doc.SelectSingleNode("/config/section[@name='text']/TitleText");
            nd.InnerText = strTitleText;

            nd = doc.SelectSingleNode("/config/section[@name='text']/ChapsInFile");
            nd.InnerText = iChapsInFile.ToString();

            nd = doc.SelectSingleNode("/config/section[@name='text']/FilesInDir");
            nd.InnerText = iFilesInDir.ToString();

            nd = doc.SelectSingleNode("/config/section[@name='text']/InvalidTitle");
            nd.InnerText = iInvalidLines.ToString();
            
            nd = doc.SelectSingleNode("/config/section[@name='boolean']/DelSpaceLine");
            // False is written as the CHC_boolInvalidTitle text, which is the plain "false"
            // string.
            if (bDelSpaceLine)
                nd.InnerText = CHC_boolDelSpaceLine;
            else
                nd.InnerText = CHC_boolInvalidTitle;
            nd = doc.SelectSingleNode("/config/section[@name='boolean']/ConvertToSimple");
            if (bConvertToSimple)
                nd.InnerText = CHC_boolDelSpaceLine;
            else
                nd.InnerText = CHC_boolConvertToSimple;
            nd = doc.SelectSingleNode("/config/section[@name='boolean']/InvalidTitle");
            if (bSetInvalidLine)
                nd.InnerText = CHC_boolDelSpaceLine;
            else
                nd.InnerText = CHC_boolInvalidTitle;

            XmlNode nd2 = doc.SelectSingleNode("/config");

            // 添加屏蔽文字
            nd = doc.SelectSingleNode("/config/section[@name='textfilter']");
            // Each list section is removed and rebuilt, then appended at the end of config, so
            // section order can change after a save. Lookups go by the name attribute, so order
            // does not matter to them.
            nd2.RemoveChild(nd);
            XmlElement el = doc.CreateElement("section");
            el.SetAttribute("name", "textfilter");
            int iIndex = 0;
            // Filters are numbered by split position, and empty pieces are skipped while the index
            // still advances. For example, "a\n\nb\n" gives filter0 and filter2. LoadOption reads
            // them with a wildcard, so the gap does not matter.
            foreach (string strTmp in strFilters.Split('\n'))
            {
                if (strTmp.Length > 0)
                {
                    XmlElement el2 = doc.CreateElement("filter" + iIndex.ToString());
                    el2.InnerText = strTmp;
                    el.AppendChild(el2);
                }
                iIndex++;
            }
            nd2.AppendChild(el);

            // 添加输出路径
            nd = doc.SelectSingleNode("/config/section[@name='outpath']");
            nd2.RemoveChild(nd);
            el = doc.CreateElement("section");
            el.SetAttribute("name", "outpath");
            foreach (string strTmp in strOutPaths.Split('\n'))
            {
                if (strTmp.Length > 0)
                {
                    // Paths are numbered by the count of elements already added, so the numbering
                    // has no gaps even though the framing produces empty pieces. For example,
                    // "\nA\nB\n" gives path0=A and path1=B.
                    XmlElement el2 = doc.CreateElement("path" + el.ChildNodes.Count.ToString());
                    el2.InnerText = strTmp;
                    el.AppendChild(el2);
                }
            }
            nd2.AppendChild(el);
            nd = doc.SelectSingleNode("/config/section[@name='text']/PathDefaultSelect");
            nd.InnerText = iPathDefaultSelect.ToString();

            // 添加输出文件名
            nd = doc.SelectSingleNode("/config/section[@name='outfile']");
            nd2.RemoveChild(nd);
            el = doc.CreateElement("section");
            el.SetAttribute("name", "outfile");
            foreach (string strTmp in strOutFiles.Split('\n'))
            {
                if (strTmp.Length > 0)
                {
                    XmlElement el2 = doc.CreateElement("file" + el.ChildNodes.Count.ToString());
                    el2.InnerText = strTmp;
                    el.AppendChild(el2);
                }
            }
            nd2.AppendChild(el);
            nd = doc.SelectSingleNode("/config/section[@name='text']/FileDefaultSelect");
            nd.InnerText = iFileDefaultSelect.ToString();

            doc.Save(strXMLOptionFile);
        }
        #endregion

        #region 窗口控制
        /// <summary>
        /// Drops all analysis results, using empty arrays rather than null, and returns the UI to
        /// Ready. strOpenFile is left unchanged.
        /// </summary>
        private void CloseTextFile()
        {
            bAnalyzed = false;
            iFileLength = 0;
            iFileLines = 0;
            iMatchLineNums = new int[0];
            strMatchTitles = new string[0];
            iMatchChaptors = new int[0];
            lvwTitles.Items.Clear();

            ChangeBtnEnabled(ControlEnabled.Ready);
            this.Text = CHC_FormText;
            staStateText.Text = "准备就绪";
        }

        /// <summary>
        /// Opens strOpenFile only to record its size and count its lines. On any error it shows the
        /// message, resets through CloseTextFile and returns false, and the callers then skip their
        /// status update.
        /// </summary>
        private bool OpenTextFile()
        {
            StreamReader objReader;
            try
            {
                fnFile = new FileInfo(strOpenFile);
                iFileLength = (int)fnFile.Length;
                this.Text = strWindowText + " - " + fnFile.Name;
                objReader = new StreamReader(strOpenFile, Encoding.GetEncoding("gb2312"));
                iFileLines = 0;
                while (objReader.ReadLine() != null) { iFileLines++; };
                objReader.Close();
                ChangeBtnEnabled(ControlEnabled.Opened);
            }
            catch (System.Exception e)
            {
                MessageBox.Show(this, e.Message, "IO 错误", 
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                CloseTextFile();
                return false;
            };
            
            return true;
        }
        #endregion
               
        #region 忙碌后控件可用性处理


        /// <summary>
        /// Besides enabling and disabling controls, this sets bAnalyzed, which only the Analyzed
        /// state makes true, and records the state in ceMyState for FormClosing.
        /// </summary>
        private void ChangeBtnEnabled(ControlEnabled c)
        {
            switch (c)
            {
                case ControlEnabled.Working:
                    {
                        mnuF_Open.Enabled = false;
                        mnuF_Close.Enabled = false;
                        mnuO_Order.Enabled = false;
                        btnAnalyze.Enabled = false;
                        btnSaveOut.Enabled = false;
                        btnOption.Enabled = false;
                        bAnalyzed = false;
                        break;
                    }
                case ControlEnabled.Opened:
                    {
                        mnuF_Open.Enabled = true;
                        mnuF_Close.Enabled = true;
                        mnuO_Order.Enabled = false;
                        btnAnalyze.Enabled = true;
                        btnSaveOut.Enabled = false;
                        btnOption.Enabled = true;
                        bAnalyzed = false; break;
                    }
                case ControlEnabled.Analyzed:
                    {
                        mnuF_Open.Enabled = true;
                        mnuF_Close.Enabled = true;
                        mnuO_Order.Enabled = true;
                        btnAnalyze.Enabled = true;
                        btnSaveOut.Enabled = true;
                        btnOption.Enabled = true;
                        bAnalyzed = true;
                        break;
                    }
                case ControlEnabled.Ready:
                    {
                        mnuF_Open.Enabled = true;
                        mnuF_Close.Enabled = false;
                        mnuO_Order.Enabled = false;
                        btnAnalyze.Enabled = false;
                        btnSaveOut.Enabled = false;
                        btnOption.Enabled = true;
                        bAnalyzed = false;                        
                        break;
                    }
            };
            ceMyState = c;
        }
        #endregion

        #region 回调函数：链接
        /// <summary>
        /// Opens a fixed web address through the shell and marks the link as visited.
        /// </summary>
        private void linkHomePage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://homepage.example/");
            e.Link.Visited = true;
        }
        #endregion

        #region 回调函数：按钮
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.mnuF_Exit_Click(sender, e);
        }

        /// <summary>
        /// Copies every setting into the options dialog and shows it modally. Only when the dialog
        /// reports ChangeOption are the values copied back and saved with SaveOption. The chosen
        /// path and template are added to their history lists if they are not already there.
        /// </summary>
        private void btnOption_Click(object sender, EventArgs e)
        {
            frmOption muiOption = new frmOption();
            muiOption.TitleText = strTitleText;
            muiOption.OutPaths = strOutPaths;
            muiOption.TextFilters = strFilters;
            muiOption.OutFiles = strOutFiles;
            muiOption.FilesInDir = iFilesInDir;
            muiOption.ChapsInFile = iChapsInFile;
            muiOption.DelSpaceLine = bDelSpaceLine;
            muiOption.ConvertToSimple = bConvertToSimple;
            muiOption.SetInvalidLine = bSetInvalidLine;
            muiOption.InvalidLineNum = iInvalidLines;
            muiOption.PathDefaultSelect = iPathDefaultSelect;
            muiOption.FileDefaultSelect = iFileDefaultSelect;

            muiOption.ShowDialog(this);

            if (muiOption.ChangeOption)
            {
                strOutPath = muiOption.GetOutPath;
                strOutFile = muiOption.GetOutFile;

                strTitleText = muiOption.TitleText;
                strOutPaths = muiOption.OutPaths;
                // For example, with "\nA\nB\n" and the chosen path C, IndexOf("\nC\n") returns -1,
                // so "\nC\n" is appended to give "\nA\nB\n\nC\n". SaveOption skips the empty piece
                // created by the doubled newline.
                if (strOutPaths.IndexOf("\n" + strOutPath + "\n") < 0)
                {
                    strOutPaths += "\n" + strOutPath + "\n";
                }
                strFilters = muiOption.TextFilters;
                strOutFiles = muiOption.OutFiles;
                if (strOutFiles.IndexOf("\n" + strOutFile + "\n") < 0)
                {
                    strOutFiles += "\n" + strOutFile + "\n";
                }
                iChapsInFile = muiOption.ChapsInFile;
                iFilesInDir = muiOption.FilesInDir;
                bDelSpaceLine = muiOption.DelSpaceLine;
                bConvertToSimple = muiOption.ConvertToSimple;
                bSetInvalidLine = muiOption.SetInvalidLine;
                iInvalidLines = muiOption.InvalidLineNum;
                iPathDefaultSelect = muiOption.PathDefaultSelect;
                iFileDefaultSelect = muiOption.FileDefaultSelect;

                SaveOption();
            }
        }

        /// <summary>
        /// btnExit and the tray menu's Exit both come here. Close raises FormClosing, where the
        /// user can be asked to confirm during Working.
        /// </summary>
        private void mnuF_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
            Application.Exit();            
        }
        #endregion

        #region 回调函数：窗口初始化
        /// <summary>
        /// The open dialog starts in the executable's folder, and the UI starts in Ready with only
        /// Open and Options enabled.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            diaOpenFile.InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath);
            ChangeBtnEnabled(ControlEnabled.Ready);
        }

        /// <summary>
        /// Options are loaded here and not in Load. Any exception from LoadOption leads to a
        /// prompt, a rebuild of the defaults and a second load. If that second load fails, its
        /// exception is not caught here. The tray icon is shown only after options are in place.
        /// </summary>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            try
            {
                strXMLOptionFile = Path.GetDirectoryName(Application.ExecutablePath);
                // A backslash is appended only when one is missing, because a drive root path may
                // already end with one.
                if (strXMLOptionFile.Substring(strXMLOptionFile.Length - 1) != "\\")
                    strXMLOptionFile += "\\";
                strXMLOptionFile += "xmlOption.xml";
                LoadOption();
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, "xmlOption.xml配置文件损坏,即将重建\n\n" + exp.Message, "Loading",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                CreateConfig();
                LoadOption();
            }
            notifyIcoMain.Visible = true;
        }
        #endregion

        #region 回调函数：打开文件
        /// <summary>
        /// Cancelling the dialog leaves strOpenFile and any earlier analysis untouched.
        /// </summary>
        private void mnuF_Open_Click(object sender, EventArgs e)
        {
            if (diaOpenFile.ShowDialog(this) == DialogResult.OK)   // 打开文本文件
            {
                strOpenFile = diaOpenFile.FileName;
            }
            else
                return;
            if (!OpenTextFile())
            {
                staStateText.Text = "打开失败";                
                return;
            }
            staStateText.Text = "准备就绪";
        }
        #endregion

        #region 回调函数：拖放文件
        /// <summary>
        /// Only the first dropped file is used. DragEnter sets the Copy effect only for names
        /// ending in ".txt".
        /// </summary>
        private void lstTitles_DragDrop(object sender, DragEventArgs e)
        {
                Array aryDrops = (Array)e.Data.GetData(DataFormats.FileDrop);
                strOpenFile = (string)aryDrops.GetValue(0);
                if (!OpenTextFile())
                {
                    return;
                }
                staStateText.Text = "准备就绪";
        }

        private void lstTitles_DragEnter(object sender, DragEventArgs e)
        {
            Array aryDrops = (Array)e.Data.GetData(DataFormats.FileDrop);
            string strDropFile = (aryDrops == null || aryDrops.Length == 0) ? "" : (string)aryDrops.GetValue(0);
            // The check is case-sensitive and needs at least four characters, so ".TXT" or a
            // shorter name is refused.
            if (strDropFile.Length >= 4 && strDropFile.Substring(strDropFile.Length - 4) == ".txt")
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }
        #endregion

        #region 回调函数：分析章节

        private void btnAnalyze_Click(object sender, EventArgs e)
        {
            // An empty file is rejected before the Working state is entered, so the controls stay
            // as they were.
            if (iFileLines == 0)
            {
                MessageBox.Show(this,"文件为空文件,无法分析!", "分析", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                staStateText.Text = "文件为空文件！";
                return;
            };
            ChangeBtnEnabled(ControlEnabled.Working);

            // Each line can hold at most one match, so the line count is a safe size for the
            // arrays.
            iMatchLineNums = new int[iFileLines];
            iMatchChaptors = new int[iFileLines];
            strMatchTitles = new string[iFileLines];
            prgDone.Maximum = iFileLines;                        
            try
            {
                lvwTitles.Items.Clear();                
                // The pattern must be set before GetMatchesCount runs. GetMatchTitle and
                // GetChaptorNum are called only right after a positive GetMatchesCount on the same
                // line, and that order is kept.
                clsFunc.SetRegex(strTitleText);

                StreamReader objReader;       // 打开文件
                objReader = new StreamReader(strOpenFile, Encoding.GetEncoding("gb2312"));
                string strLine;               // 逐行读文件
                int iMatchNum = 0;            
                int iInvalidTitle = 0;
                int iReadLine = 0;
                while ((strLine = objReader.ReadLine()) != null)
                {
                    if (clsFunc.GetMatchesCount(strLine) > 0)   // 当前行匹配正则表达式                 
                    {
                        // The progress bar moves only at matched lines.
                        prgDone.Value = iReadLine;
                        iMatchLineNums[iMatchNum] = iReadLine;
                        strMatchTitles[iMatchNum] = clsFunc.GetMatchTitle();
                        iMatchChaptors[iMatchNum] = clsFunc.GetChaptorNum();
                        ListViewItem obj = lvwTitles.Items.Add((iMatchNum - iInvalidTitle + 1).ToString());
                        ListViewItem.ListViewSubItem objSub = obj.SubItems.Add(iMatchChaptors[iMatchNum].ToString() + "-" + strMatchTitles[iMatchNum]);
                        objSub.Name = "preview";
                        objSub = obj.SubItems.Add(strLine);
                        objSub.Name = "memo";
                        if (iMatchNum > 0)
                        {
                            if (!bSetInvalidLine || (bSetInvalidLine && (iReadLine - iMatchLineNums[iMatchNum-1] > iInvalidLines)))
                            {
                                obj.Checked = true;
                            }
                            else
                            {
                                obj.Checked = false;
                                obj.Text = "-";
                                iInvalidTitle++;
                            }
                        }
                        else
                            obj.Checked = true;

                        iMatchNum++;
                    }
                    iReadLine++;
                }
                objReader.Close();
                // With no matches the file goes back to Opened, so Save Out stays disabled.
                if (iMatchNum > 0)
                    ChangeBtnEnabled(ControlEnabled.Analyzed);
                else
                    ChangeBtnEnabled(ControlEnabled.Opened);

                
                // Keeps the line count equal to what was actually read, because Save Out uses it
                // as the end of the last chapter.
                if (iReadLine != iFileLines)
                    iFileLines = iReadLine;
                prgDone.Value = 0;
                staStateText.Text = "一共:" + (iMatchNum-iInvalidTitle).ToString() + "章节. " + iInvalidTitle.ToString() + "个无效标题";
                // The snapshot taken here is what btnSelUndo_Click restores later.
                alCheckedItems = new ArrayList(lvwTitles.CheckedIndices);
            } 
            catch (Exception exp)
            {
                MessageBox.Show(this, exp.Message, "分析错误",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                staStateText.Text = "分析错误！";
                ChangeBtnEnabled(ControlEnabled.Opened);

            }
        }
        #endregion

        #region 回调函数：保存文件
        private void btnSaveOut_Click(object sender, EventArgs e)
        {
            if (!bAnalyzed)
            {
                MessageBox.Show(this, "还未分析,请先分析!", "输出",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                staStateText.Text = "请先分析...";
                return;
            }

            ListView.CheckedIndexCollection LVCollection = lvwTitles.CheckedIndices;
            if (LVCollection.Count == 0)
            {
                MessageBox.Show(this, "已经完全剔除,无法分割!", "输出",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                staStateText.Text = "请保留一些标题...";
                return;
            }

            int iCounts = 0;
            int[] iLineNum = new int[LVCollection.Count + 1];
            int[] iChapter = new int[LVCollection.Count + 1];
            string[] strTitle = new string[LVCollection.Count + 1];
            // The forward-only reads below depend on these start lines increasing from one entry
            // to the next.
            foreach (int iTmp in LVCollection)
            {
                strTitle[iCounts] = strMatchTitles[iTmp];
                iLineNum[iCounts] = iMatchLineNums[iTmp];
                iChapter[iCounts] = iMatchChaptors[iTmp];
                iCounts++;
            }
            iLineNum[iCounts] = iFileLines;
            // The extra slot is only an end marker, and the loop below never treats it as a
            // chapter.
            iChapter[iCounts] = -1;

            ChangeBtnEnabled(ControlEnabled.Working);
            string strSaveDir = "";
            {
                string strLine = "";
                // The output folder gets a subfolder named after the source file. For example,
                // Book.txt with a path of D:\EBook writes into D:\EBook\Book\.
                if (strOutPath == "(default)")
                {
                    strSaveDir = Path.GetDirectoryName(Application.ExecutablePath);
                }
                else
                    strSaveDir = strOutPath;
                if (strSaveDir.Substring(strSaveDir.Length - 1) != "\\")
                    strSaveDir += "\\";
                strSaveDir += Path.GetFileNameWithoutExtension(strOpenFile) + "\\";
                // Declining to create the folder returns to Analyzed without writing anything.
                if (!Directory.Exists(strSaveDir))
                {
                    if (MessageBox.Show(this, "文件夹:" + strSaveDir + "不存在,是否创建?", "输出",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        Directory.CreateDirectory(strSaveDir);
                    else
                    {
                        ChangeBtnEnabled(ControlEnabled.Analyzed);
                        return;
                    }
                }
                // One reader serves the whole save and only moves forward. Every branch must
                // consume exactly its range of lines, written or skipped, so that later chapters
                // start at the right line.
                StreamReader objReader = new StreamReader(strOpenFile, Encoding.GetEncoding("gb2312"));
                clsFunc.SetFilters(strFilters);
                string strSaveFile = "";
                string strAnswer;
                // Once the user answers All, it applies to every remaining file, and no further
                // overwrite prompts appear.
                bool bYesToAll = false;
                bool bSaveable = true;

                // 保存目录
                if (iLineNum[0] != 0)
                {
                    strSaveFile = strSaveDir + "Index.txt";
                    bSaveable = true;
                    if (File.Exists(strSaveFile) && !bYesToAll)
                    {
                        // The dialog returns ":All", ":No", ":Yes" or ":Cancel". Any other
                        // returned text is used as a replacement file path.
                        strAnswer = frmYesAllNo.Show(strSaveFile, 0, 0);
                        if (strAnswer == ":All")
                            bYesToAll = true;
                        else if (strAnswer == ":No")
                            bSaveable = false;
                        else if (strAnswer == ":Yes")
                        { }
                        else if (strAnswer == ":Cancel")
                        {
                            objReader.Close();
                            staStateText.Text = "用户取消操作...";
                            ChangeBtnEnabled(ControlEnabled.Analyzed);
                            return;
                        }
                        else
                            strSaveFile = strAnswer;

                        if (bSaveable)
                        {
                            try
                            {
                                File.Delete(strSaveFile);
                            }
                            catch (Exception exp)
                            {
                                MessageBox.Show(this, exp.Message, "删除文件", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                            }
                        }
                    }
                    if (bSaveable)
                    {
                        StreamWriter objWriter = new StreamWriter(strSaveFile, false, Encoding.GetEncoding("gb2312"));
                        // The preamble is filtered and has blank lines dropped, but unlike chapter
                        // text it is not passed through ConvertToSimple.
                        for (int i = 0; i < iLineNum[0]; i++)
                        {
                            strLine = objReader.ReadLine();
                            strLine = clsFunc.FilterString(strLine, strFilters);
                            if (!bDelSpaceLine || (bDelSpaceLine &&!clsFunc.IsSpaceLine(strLine)))
                            {
                                objWriter.WriteLine(strLine);
                            }
                        }
                        objWriter.Close();
                    }
                    else
                    {
                        // A declined Index.txt still has its lines read, which keeps the reader
                        // aligned with the first chapter.
                        for (int i = 0; i < iLineNum[0]; i++)
                            objReader.ReadLine();
                    }
                }

                // 开始保存正文
                int FileID = 0;
                prgDone.Value = 0;
                // The maximum includes the end marker, so the bar never quite fills before it is
                // reset.
                prgDone.Maximum = iLineNum.Length;
                staStateText.Text = "开始输出，请稍侯...";
                string strTmpPath = strSaveDir;
                // Runs once per chapter. The last index of iLineNum is the end marker.
                for (int i = 0; i < iLineNum.Length - 1; i++)
                {
                    prgDone.Value = i;
                    // Lets the window repaint and update progress during a long save. This also
                    // lets the user close the form, which FormClosing guards against while in the
                    // Working state; once the form is closed the save stops and the program ends.
                    Application.DoEvents();
                    if (this.IsDisposed)
                    {
                        objReader.Close();
                        Environment.Exit(0);
                    }
                    // A new output file starts every iChapsInFile chapters; in between, strSaveFile
                    // keeps the previous path and the writer below opens it in append mode, so
                    // consecutive chapters land in the same file. With iChapsInFile = 3, chapters
                    // 0–2 share file 1 and chapters 3–5 share file 2.
                    if (i % iChapsInFile == 0)
                    {
                        FileID++;
                        string strOutBuff = clsFunc.ReplaceFileName(strOutFile, FileID, iChapter[i], strTitle[i]);
                        // Every iFilesInDir files a new subfolder starts, named
                        // "first-last(chapter+)". For example, with 50 per folder, 73 files and
                        // one chapter per file, FileID 51 gives iDirNums 1, a first number of 051,
                        // and a last number of 100 clamped to 73, so the folder is
                        // "051-073(chapter+)". A value of zero puts every file straight into
                        // strSaveDir.
                        if (iFilesInDir>0 && (FileID - 1) % iFilesInDir == 0)
                        {
                            int iDirNums = (FileID - 1) / iFilesInDir;
                            // "d3" pads to three digits, so 1 becomes "001".
                            strTmpPath = strSaveDir + (iDirNums * iFilesInDir + 1).ToString("d3") + "-";
                            int iDirLst = (iDirNums + 1) * iFilesInDir;
                            // Clamps the upper bound to the number of output files, one for each
                            // iChapsInFile selected chapters, so the last folder name does not
                            // overshoot.
                            int iFiles = (iLineNum.Length - 2) / iChapsInFile + 1;
                            if (iDirLst > iFiles)
                                iDirLst = iFiles;
                            strTmpPath += iDirLst.ToString("d3") + "(" + iChapter[i].ToString("d3") + "+)\\";
                            if (!Directory.Exists(strTmpPath))
                                Directory.CreateDirectory(strTmpPath);
                        }
                        strSaveFile = strTmpPath + strOutBuff;
                        bSaveable = true;
                            // Only the first chapter of each file is checked for an existing file.
                            // After an All answer, an existing file is deleted without asking,
                            // because the writer below appends and would otherwise add to old
                            // contents.
                            if (File.Exists(strSaveFile) && !bYesToAll)
                            {
                                strAnswer = frmYesAllNo.Show(strSaveFile, 0, 0);

                                if (strAnswer == ":All")
                                {
                                    bYesToAll = true;
                                }
                                else if (strAnswer == ":No")
                                {
                                    bSaveable = false;
                                }
                                else if (strAnswer == ":Yes")
                                {}
                                else if (strAnswer == ":Cancel")
                                {
                                    objReader.Close();
                                    staStateText.Text = "用户取消操作...";
                                    ChangeBtnEnabled(ControlEnabled.Analyzed);
                                    return;
                                }
                                else
                                    strSaveFile = strAnswer;
                                if (bSaveable)
                                {
                                    try
                                    {
                                        File.Delete(strSaveFile);
                                    }
                                    catch (Exception exp)
                                    {
                                        MessageBox.Show(this, exp.Message, "删除文件", MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                                    }
                                }
                            }
                            else if (bYesToAll)
                                File.Delete(strSaveFile);
                    }
                    // The writer is opened in append mode on every chapter, and that is what lets
                    // grouped chapters accumulate in one file.
                    StreamWriter objWriter = new StreamWriter(strSaveFile, true, Encoding.GetEncoding("gb2312"));
                    if (bSaveable)
                    {
                        // Each chapter line is filtered, dropped if blank when bDelSpaceLine is
                        // on, and converted with ConvertToSimple when that option is on.
                        for (int j = iLineNum[i]; j < iLineNum[i + 1]; j++)
                            {
                                strLine = objReader.ReadLine();
                                strLine = clsFunc.FilterString(strLine, strFilters);

                                if (!bDelSpaceLine || (bDelSpaceLine && !clsFunc.IsSpaceLine(strLine)))
                                {
                                    if (bConvertToSimple)
                                        strLine = clsFunc.ConvertToSimple(strLine);
                                    objWriter.WriteLine(strLine);
                                }
                            }
                    }
                    else
                    {
                        // Lines of a declined file are read and discarded so the reader stays on
                        // the next chapter.
                        for (int j = iLineNum[i]; j < iLineNum[i + 1]; j++)
                            objReader.ReadLine();
                    }
                    objWriter.Close();
                    if (i == iLineNum.Length - 1 || (i-1) % iChapsInFile == 0)
                    {
                        objWriter.Dispose();
                        objWriter = null;
                    }

                }
                // FileID counts every file started, including those the user chose not to
                // overwrite.
                MessageBox.Show(this, "输出完成,共:" + FileID.ToString() + "个文件!", 
                    "输出完毕", MessageBoxButtons.OK, MessageBoxIcon.Information);
                staStateText.Text = "输出完毕!";
                prgDone.Value = 0;
                ChangeBtnEnabled(ControlEnabled.Analyzed);
                objReader.Close();
            }
        }
        #endregion

        #region 回调函数：列表选择/排序

        /// <summary>
        /// Unchecked rows turn gray. This also runs while Analyze sets Checked on each new row.
        /// </summary>
        private void lvwTitles_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Checked)
                e.Item.BackColor = Color.FromKnownColor(KnownColor.Window);
            else
                e.Item.BackColor = Color.LightGray;
        }

        private void mnuH_About_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this,"版权所有 (c) 示例作者 sampleauthor 2008\n\n2008年2月4日 留","关于 ChapCuttor",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void mnuF_Close_Click(object sender, EventArgs e)
        {
            CloseTextFile();
        }

        /// <summary>
        /// Numbers checked rows from 1 in list order and marks unchecked rows "-". This changes
        /// only the shown ID; Save Out reads CheckedIndices directly.
        /// </summary>
        private void mnuO_Order_Click(object sender, EventArgs e)
        {
            int iOrder = 0;
            for (int i = 0; i < lvwTitles.Items.Count; i++)
            {
                if (lvwTitles.Items[i].Checked)
                {
                    iOrder++;
                    lvwTitles.Items[i].Text = iOrder.ToString();
                }
                else
                {
                    lvwTitles.Items[i].Text = "-";
                }
            }

        }

        #endregion
        #region 回事显示隐藏

        /// <summary>
        /// Shows the form again from the tray and restores it if it was minimized.
        /// </summary>
        private void conMnuM_ShowMain_Click(object sender, EventArgs e)
        {

            if (!Visible)
            {
                Visible = true;
                if (WindowState == FormWindowState.Minimized)
                    WindowState = FormWindowState.Normal;
            }
        }

        private void conMnuM_Hide_Click(object sender, EventArgs e)
        {
            if (Visible) Visible = false;
        }

        private void conMnuM_Exit_Click(object sender, EventArgs e)
        {
            mnuF_Exit_Click(sender, e);
        }

        #endregion
        #region 窗口关闭
        /// <summary>
        /// Asks for confirmation only while Working, for example during a save that is still
        /// yielding through DoEvents. In any other state the form closes without a prompt. On
        /// confirmation the tray icon is hidden.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (ceMyState == ControlEnabled.Working)
            {
                if (MessageBox.Show(this, "还在工作中，要退出吗？", "退出", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
                notifyIcoMain.Visible = false;
            }
        } 
        #endregion

        #region CopytoClipTrav
        /// <summary>
        /// Copies the highlighted rows, not the checked ones, as tab-separated ID, preview and full
        /// line, one row per line. It finds the sub-items by the names Analyze gave them. Nothing
        /// is copied when no row is selected.
        /// </summary>
        private void mnuO_CopyCutBoard_Click(object sender, EventArgs e)
        {
            string strout = "";
            foreach (ListViewItem obj in lvwTitles.SelectedItems)
            {
                strout += obj.Text + "\t" + obj.SubItems["preview"].Text + "\t" + obj.SubItems["memo"].Text + "\n";
            }
            if (strout.Length > 0)
            {
                Clipboard.SetText(strout, TextDataFormat.Text);
                MessageBox.Show(this, "复制成功！", "复制", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        } 
        #endregion

        /// <summary>
        /// Does the same as the Order menu item.
        /// </summary>
        private void btnOrder_Click(object sender, EventArgs e)
        {
            mnuO_Order_Click(sender, e);
        }

        private void btnSelAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lvwTitles.Items.Count; i++)
            {
                lvwTitles.Items[i].Checked = true;
            }
        }

        private void btnSelNone_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lvwTitles.Items.Count; i++)
            {
                lvwTitles.Items[i].Checked = false;
            }
        }

        /// <summary>
        /// Restores the checked set saved right after analysis and then renumbers the IDs to match.
        /// </summary>
        private void btnSelUndo_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem obj in lvwTitles.Items)
            {
                if (alCheckedItems.Contains(obj.Index))
                {
                    obj.Checked = true;
                }
                else
                    obj.Checked = false;
            }
            mnuO_Order_Click(sender, e);
        }

    }
}
