using System;
using System.Drawing;
using System.IO;
using System.Linq;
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
            return Harness.Get<ListView>(main, "lvwTitles").Items.Cast<ListViewItem>()
                .Select(o => (o.Checked ? "+" : "") + o.Text + "|" + o.SubItems[1].Text + "|" + o.SubItems[2].Text).ToArray();
        }

        private static string Ids(frmMain main)
        {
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
                Harness.Get<OpenFileDialog>(main, "diaOpenFile").FileName = strFile;
                using (new Boxes(f => ((Button)f.AcceptButton).PerformClick()))
                {
                    Harness.Click(main, "mnuF_Open_Click");
                }
                Assert.Equal(18, Harness.Get<int>(main, "iFileLines"));
                Assert.EndsWith(" - book.txt", main.Text);
                Assert.True(Harness.Get<Button>(main, "btnAnalyze").Enabled);

                using (Boxes boxes = new Boxes(Ok))
                {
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
                Assert.All(lvwTitles.Items.Cast<ListViewItem>(), o => Assert.Equal(Color.LightGray, o.BackColor));
                Assert.Empty(lvwTitles.CheckedItems);
                Harness.Click(main, "btnSelAll_Click");
                Assert.Equal(Color.FromKnownColor(KnownColor.Window), lvwTitles.Items[1].BackColor);
                Harness.Click(main, "btnOrder_Click");
                Assert.Equal("+1 +2 +3 +4", Ids(main));
                lvwTitles.Items[3].Checked = false;
                Harness.Click(main, "mnuO_Order_Click");
                Assert.Equal("+1 +2 +3 -", Ids(main));
                Harness.Click(main, "btnSelUndo_Click");
                Assert.Equal("+1 - +2 +3", Ids(main));

                lvwTitles.Items[0].Selected = true;
                lvwTitles.Items[2].Selected = true;
                using (Boxes boxes = new Boxes(Ok))
                {
                    Harness.Click(main, "mnuO_CopyCutBoard_Click");
                    Assert.Equal(new[] { "复制" }, boxes.Captions);
                }
                Assert.Equal("1\t1-开始\t第一章 开始\n2\t10-十\t第１０章 十\n", Clipboard.GetText());
                main.Close();
            });
        }

        [Fact]
        public void CloseAboutTrayAndExitDoWhatTheirMenusSay()
        {
            string strFile = Book();
            Harness.OnUiThread(() =>
            {
                frmMain main = Harness.StartFresh();
                string strTitle = main.Text;
                Harness.Open(main, strFile);
                Harness.Click(main, "btnAnalyze_Click");
                Harness.Click(main, "mnuF_Close_Click");
                Assert.Empty(Harness.Get<ListView>(main, "lvwTitles").Items);
                Assert.Equal(strTitle, main.Text);
                Assert.False(Harness.Get<Button>(main, "btnAnalyze").Enabled);

                using (Boxes boxes = new Boxes(Ok))
                {
                    Harness.Click(main, "mnuH_About_Click");
                    Assert.Equal(new[] { "关于 ChapCuttor" }, boxes.Captions);
                }

                Harness.Click(main, "conMnuM_Hide_Click");
                Assert.False(main.Visible);
                Harness.Click(main, "conMnuM_ShowMain_Click");
                Assert.True(main.Visible);

                // While output runs the program is Working, and Exit asks before it closes.
                Harness.Call(main, "ChangeBtnEnabled", 0);
                using (Boxes boxes = new Boxes(Boxes.Answer(DialogResult.No), Boxes.Answer(DialogResult.No)))
                {
                    Harness.Click(main, "btnExit_Click");
                    Assert.Equal("退出", boxes.Captions[0]);
                    Assert.True(main.Visible);
                }
                using (Boxes boxes = new Boxes(Boxes.Answer(DialogResult.Yes)))
                {
                    Harness.Click(main, "conMnuM_Exit_Click");
                    Assert.Equal(new[] { "退出" }, boxes.Captions);
                    Assert.True(main.IsDisposed);
                }
            });
        }
    }
}
