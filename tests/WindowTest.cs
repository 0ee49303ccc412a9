/*
 * Checks the main window's commands one by one: opening by menu and by drop, analysis, the check,
 * number and copy commands on the title list, closing, the about box, the tray menu and exit. Most
 * tests read the list through Rows; the last test runs this assembly as a separate process whose
 * own Main drives an exit during output.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ChapCuttor.Tests
{
    public class WindowTest
    {
        private static readonly Action<Form> Ok = Boxes.Answer(DialogResult.OK);

        private static string Status(frmMain main)
        {
            return Harness.Get<ToolStripStatusLabel>(main, "staStateText").Text;
        }

        private static string[] Rows(frmMain main)
        {
            // Each row becomes id|column 1|column 2 with + in front when checked; a row marked
            // invalid has - as its id.
            return Harness.Get<ListView>(main, "lvwTitles").Items.Cast<ListViewItem>()
                .Select(o => (o.Checked ? "+" : "") + o.Text + "|" + o.SubItems[1].Text + "|" + o.SubItems[2].Text).ToArray();
        }

        private static string Ids(frmMain main)
        {
            // Keeps only the first field of each row, so the list reads like +1 - +2 +3.
            return string.Join(" ", Rows(main).Select(s => s.Split('|')[0]));
        }

        private static string Book()
        {
            // Headings at lines 1, 3, 10 and 17: the one at line 3 is within 5 lines of line 1.
            return Harness.WriteText(Harness.NewDir(), "book.txt", "前言", "第一章 开始", "正文", "第二章 太近",
                "1", "2", "3", "4", "5", "6", "第１０章 十", "1", "2", "3", "4", "5", "6", "第１００章 百");
        }

        [Fact]
        public void OpenShowsTheFileAndABadPathLeavesTheProgramReady()
        {
            string strFile = Book();
            Harness.OnUiThread(() =>
            {
                frmMain main = Harness.StartFresh();
                // Presetting FileName lets the answer accept the dialog without typing; the dialog
                // is answered as a form through its AcceptButton.
                Harness.Get<OpenFileDialog>(main, "diaOpenFile").FileName = strFile;
                using (new Boxes(f => ((Button)f.AcceptButton).PerformClick()))
                {
                    Harness.Click(main, "mnuF_Open_Click");
                }
                // The book written by Book() has 18 lines.
                Assert.Equal(18, Harness.Get<int>(main, "iFileLines"));
                Assert.EndsWith(" - book.txt", main.Text);
                Assert.True(Harness.Get<Button>(main, "btnAnalyze").Enabled);

                using (Boxes boxes = new Boxes(Ok))
                {
                    // A path that does not exist brings the IO 错误 box and leaves analysis off but
                    // the open menu on.
                    Harness.Open(main, strFile + ".gone");
                    Assert.Equal(new[] { "IO 错误" }, boxes.Captions);
                }
                Assert.False(Harness.Get<Button>(main, "btnAnalyze").Enabled);
                Assert.True(Harness.Get<ToolStripMenuItem>(main, "mnuF_Open").Enabled);
                main.Close();
            });
        }

        [Fact]
        public void ADroppedTextFileOpensAndOtherFilesAreRefused()
        {
            string strFile = Book();
            Harness.OnUiThread(() =>
            {
                frmMain main = Harness.StartFresh();
                Func<string, DragEventArgs> drag = path => new DragEventArgs(
                    new DataObject(DataFormats.FileDrop, new[] { path }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
                // A .doc path is refused at DragEnter with no effect, while the .txt path is
                // offered Copy and opens on drop.
                DragEventArgs e = drag(Path.ChangeExtension(strFile, ".doc"));
                Harness.Call(main, "lstTitles_DragEnter", main, e);
                Assert.Equal(DragDropEffects.None, e.Effect);
                e = drag(strFile);
                Harness.Call(main, "lstTitles_DragEnter", main, e);
                Assert.Equal(DragDropEffects.Copy, e.Effect);
                Harness.Call(main, "lstTitles_DragDrop", main, e);
                Assert.Equal(18, Harness.Get<int>(main, "iFileLines"));
                Assert.EndsWith(" - book.txt", main.Text);
                main.Close();
            });
        }

        [Fact]
        public void AnalyzeListsHeadingsAndUnchecksThoseTooClose()
        {
            string strFile = Book();
            string strEmpty = Harness.WriteText(Harness.NewDir(), "empty.txt");
            Harness.OnUiThread(() =>
            {
                frmMain main = Harness.StartFresh();
                Harness.Open(main, strFile);
                Harness.Click(main, "btnAnalyze_Click");
                // With invalid-title checking off, all four headings are kept; column 1 joins the
                // chapter number and title, and full-width digits read as 10 and 100.
                Assert.Equal(new[] { "+1|1-开始|第一章 开始", "+2|2-太近|第二章 太近", "+3|10-十|第１０章 十", "+4|100-百|第１００章 百" },
                    Rows(main));

                Harness.Set(main, "bSetInvalidLine", true);
                Harness.Click(main, "btnAnalyze_Click");
                Assert.Equal(new[] { "+1|1-开始|第一章 开始", "-|2-太近|第二章 太近", "+2|10-十|第１０章 十", "+3|100-百|第１００章 百" },
                    Rows(main));
                Assert.Equal("一共:3章节. 1个无效标题", Status(main));

                Harness.Open(main, strEmpty);
                using (Boxes boxes = new Boxes(Ok))
                {
                    // An empty file brings the 分析 box and a status message instead of an empty
                    // list.
                    Harness.Click(main, "btnAnalyze_Click");
                    Assert.Equal(new[] { "分析" }, boxes.Captions);
                }
                Assert.Equal("文件为空文件！", Status(main));
                main.Close();
            });
        }

        [Fact]
        public void TheListCanBeCheckedRestoredRenumberedAndCopied()
        {
            string strFile = Book();
            Harness.OnUiThread(() =>
            {
                frmMain main = Harness.StartFresh();
                ListView lvwTitles = Harness.Get<ListView>(main, "lvwTitles");
                Harness.Set(main, "bSetInvalidLine", true);
                Harness.Open(main, strFile);
                Harness.Click(main, "btnAnalyze_Click");

                Harness.Click(main, "btnSelAll_Click");
                Assert.Equal(4, lvwTitles.CheckedItems.Count);
                Harness.Click(main, "btnSelNone_Click");
                // Unchecking all greys every row; checking all gives the invalid row back the
                // window colour.
                Assert.All(lvwTitles.Items.Cast<ListViewItem>(), o => Assert.Equal(Color.LightGray, o.BackColor));
                Assert.Empty(lvwTitles.CheckedItems);
                Harness.Click(main, "btnSelAll_Click");
                Assert.Equal(Color.FromKnownColor(KnownColor.Window), lvwTitles.Items[1].BackColor);
                Harness.Click(main, "btnOrder_Click");
                // Order numbers the checked rows from 1; after row 3 is unchecked, the menu
                // version gives it - and keeps 1 to 3 for the rest.
                Assert.Equal("+1 +2 +3 +4", Ids(main));
                lvwTitles.Items[3].Checked = false;
                Harness.Click(main, "mnuO_Order_Click");
                Assert.Equal("+1 +2 +3 -", Ids(main));
                Harness.Click(main, "btnSelUndo_Click");
                // Undo brings back the checks the analysis made, so the invalid second row is
                // unchecked again and the ids read +1 - +2 +3.
                Assert.Equal("+1 - +2 +3", Ids(main));

                lvwTitles.Items[0].Selected = true;
                lvwTitles.Items[2].Selected = true;
                using (Boxes boxes = new Boxes(Ok))
                {
                    Harness.Click(main, "mnuO_CopyCutBoard_Click");
                    Assert.Equal(new[] { "复制" }, boxes.Captions);
                }
                // Copying writes each selected row as its three columns joined by tabs and ended
                // by a newline; the second one carries id 2 from the undo.
                Assert.Equal("1\t1-开始\t第一章 开始\n2\t10-十\t第１０章 十\n", Clipboard.GetText());
                main.Close();
            });
        }

        [Fact]
        public void CloseAboutTrayAndExitDoWhatTheirMenusSay()
        {
            string strFile = Book();
            string dir = Path.GetDirectoryName(strFile);
            string strBook = Path.Combine(dir, "book");
            Harness.OnUiThread(() =>
            {
                frmMain main = Harness.StartFresh();
                string strTitle = main.Text;
                Harness.Open(main, strFile);
                Harness.Click(main, "btnAnalyze_Click");
                // Close empties the list, puts back the startup caption and turns analysis off.
                Harness.Click(main, "mnuF_Close_Click");
                Assert.Empty(Harness.Get<ListView>(main, "lvwTitles").Items);
                Assert.Equal(strTitle, main.Text);
                Assert.False(Harness.Get<Button>(main, "btnAnalyze").Enabled);

                using (Boxes boxes = new Boxes(Ok))
                {
                    Harness.Click(main, "mnuH_About_Click");
                    Assert.Equal(new[] { "关于 ChapCuttor" }, boxes.Captions);
                }

                // Hide and ShowMain from the tray menu toggle the window's visibility.
                Harness.Click(main, "conMnuM_Hide_Click");
                Assert.False(main.Visible);
                Harness.Click(main, "conMnuM_ShowMain_Click");
                Assert.True(main.Visible);

                // Exit, queued so that it runs inside the output loop, asks first; No, once for
                // Close and once for Application.Exit, lets the output finish.
                Directory.CreateDirectory(strBook);
                Harness.Set(main, "strOutPath", dir);
                Harness.Open(main, strFile);
                Harness.Click(main, "btnAnalyze_Click");
                main.BeginInvoke((Action)(() => Harness.Click(main, "btnExit_Click")));
                // The book folder made above keeps the 输出 question away, so the three answers meet
                // only the two exit questions and the closing box.
                using (Boxes boxes = new Boxes(Boxes.Answer(DialogResult.No), Boxes.Answer(DialogResult.No), Ok))
                {
                    Harness.Click(main, "btnSaveOut_Click");
                    Assert.Equal(new[] { "退出", "退出", "输出完毕" }, boxes.Captions);
                    // Answering No both times leaves the window open after the output.
                    Assert.True(main.Visible);
                }
                using (Boxes boxes = new Boxes())
                {
                    // The tray exit closes and disposes the window without asking anything.
                    Harness.Click(main, "conMnuM_Exit_Click");
                    Assert.Empty(boxes.Captions);
                    Assert.True(main.IsDisposed);
                }
            });
            // Five files: Index.txt from the 前言 line and one for each of the four checked
            // chapters, inside their folder, hence AllDirectories.
            Assert.Equal(5, Directory.GetFiles(strBook, "*", SearchOption.AllDirectories).Length);
        }

        [Fact]
        public void YesToExitDuringOutputStopsItAndEndsTheProgram()
        {
            string dir = Harness.NewDir();
            // With 200 chapters the output has many files to write when the queued exit runs.
            string strFile = Harness.WriteText(dir, "book.txt",
                Enumerable.Range(1, 200).SelectMany(i => new[] { "第" + i + "章 题", "文" }).ToArray());
            string strBook = Directory.CreateDirectory(Path.Combine(dir, "book")).FullName;
            // The child is this test assembly itself, started at its Main below, with the book and
            // the output folder as arguments, quoted for spaces.
            ProcessStartInfo info = new ProcessStartInfo(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath,
                "\"" + strFile + "\" \"" + dir + "\"");
            info.UseShellExecute = false;
            // Its own output, not the test host's: with that one, Mono ends it with code 1.
            info.RedirectStandardOutput = true;
            using (Process child = Process.Start(info))
            {
                // Waits up to 30 seconds; a child still running is killed so the test ends, and
                // the assert reports it.
                bool bEnded = child.WaitForExit(30000);
                if (!bEnded)
                    child.Kill();
                Assert.True(bEnded, "the program is still running");
                // A non-zero exit code fails with whatever the child printed.
                Assert.True(child.ExitCode == 0, child.StandardOutput.ReadToEnd());
            }
            // Yes to exit stopped the output before any file was written, so the book folder is
            // still empty.
            Assert.Empty(Directory.GetFileSystemEntries(strBook));
        }

        /// <summary>
        /// The program as YesToExitDuringOutputStopsItAndEndsTheProgram runs it in its own
        /// process: started as Main starts it, args[0] opened and analyzed, output into args[1]
        /// with Exit queued inside the output loop, the rebuilt options and the exit question
        /// answered OK and Yes.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            // Deleting the options first makes the start show the Loading box, which takes the Ok
            // answer; the Yes then goes to the exit question.
            File.Delete(Harness.ConfigFile);
            frmMain main = new frmMain();
            // Queued from Shown so that the steps run in the message loop that Application.Run
            // starts; the exit is queued again so that it runs inside the output.
            main.Shown += (s, e) => main.BeginInvoke((Action)(() =>
            {
                Harness.Set(main, "strOutPath", args[1]);
                Harness.Open(main, args[0]);
                Harness.Click(main, "btnAnalyze_Click");
                main.BeginInvoke((Action)(() => Harness.Click(main, "btnExit_Click")));
                Harness.Click(main, "btnSaveOut_Click");
            }));
            using (new Boxes(Ok, Boxes.Answer(DialogResult.Yes)))
            {
                Application.Run(main);
            }
        }
    }
}
