/*
 * Checks what the output writes, using GB2312 files in a fresh temporary folder: the index and
 * chapter files, their folder and file names, the answers to the overwrite question, refusals and
 * conversion to simplified text. Each test analyzes with the default options, then sets fields on
 * the main window by reflection before pressing output.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ChapCuttor.Tests
{
    public class OutputTest
    {
        /// <summary>
        /// Yes answers the 输出 question and Ok the closing 输出完毕 box; in the runs here, the 输出
        /// question shows where the book folder does not exist yet.
        /// </summary>
        private static readonly Action<Form> Yes = Boxes.Answer(DialogResult.Yes);
        private static readonly Action<Form> Ok = Boxes.Answer(DialogResult.OK);

        /// <summary>Starts with the default options, output into strOutDir, and analyzes strFile.</summary>
        private static frmMain OpenAnalyzed(string strFile, string strOutDir)
        {
            frmMain main = Harness.StartFresh();
            Harness.Set(main, "strOutPath", strOutDir);
            Harness.Open(main, strFile);
            // An empty Boxes closes any box the analysis opens, so the test never waits on one.
            using (new Boxes())
            {
                Harness.Click(main, "btnAnalyze_Click");
            }
            return main;
        }

        private static string[] Read(params string[] parts)
        {
            // Output files are read back as GB2312, the encoding the harness writes the input in.
            return File.ReadAllLines(Path.Combine(parts), Harness.Gb2312);
        }

        [Fact]
        public void OutputWritesIndexAndChaptersAsTheOptionsSay()
        {
            string dir = Harness.NewDir();
            string strFile = Harness.WriteText(dir, "book.txt", "书名 广告", "", "第一章 开始", "正文一广告", "   ",
                "第二章 继续", "正文二", "第三章 结束", "正文三");
            Harness.OnUiThread(() =>
            {
                frmMain main = OpenAnalyzed(strFile, dir);
                // Two chapters per file and one file per folder: the three chapters give file 001
                // with chapters 1 and 2 in folder 001-001(001+), and file 002 with chapter 3 in
                // folder 002-002(003+); %id% counts files and %chap% is the number of each file's
                // first chapter.
                Harness.Set(main, "iChapsInFile", 2);
                Harness.Set(main, "iFilesInDir", 1);
                Harness.Set(main, "strOutFile", "%id%-%chap%_%title%");
                using (Boxes boxes = new Boxes(Yes, Ok))
                {
                    Harness.Click(main, "btnSaveOut_Click");
                    Assert.Equal(new[] { "输出", "输出完毕" }, boxes.Captions);
                }
                main.Close();
            });
            string strBook = Path.Combine(dir, "book");
            // Index.txt takes the text before the first heading: the filter string 广告 is cut out,
            // leaving the trailing space, and the blank line is dropped.
            Assert.Equal(new[] { "书名 " }, Read(strBook, "Index.txt"));
            // 广告 is removed from the body as well, and the whitespace-only line is dropped along
            // with blank ones.
            Assert.Equal(new[] { "第一章 开始", "正文一", "第二章 继续", "正文二" }, Read(strBook, "001-001(001+)", "001-001_开始.txt"));
            Assert.Equal(new[] { "第三章 结束", "正文三" }, Read(strBook, "002-002(003+)", "002-003_结束.txt"));
        }

        [Fact]
        public void OutputIsRefusedBeforeAnalysisAndWithNothingChecked()
        {
            string dir = Harness.NewDir();
            string strFile = Harness.WriteText(dir, "book.txt", "第一章 开始", "正文");
            Harness.OnUiThread(() =>
            {
                frmMain main = Harness.StartFresh();
                Harness.Set(main, "strOutPath", dir);
                Harness.Open(main, strFile);
                using (Boxes boxes = new Boxes(Ok))
                {
                    // Before any analysis the output only shows the 输出 box, answered OK here.
                    Harness.Click(main, "btnSaveOut_Click");
                    Assert.Equal(new[] { "输出" }, boxes.Captions);
                }
                using (Boxes boxes = new Boxes(Ok))
                {
                    Harness.Click(main, "btnAnalyze_Click");
                    Harness.Click(main, "btnSelNone_Click");
                    Harness.Click(main, "btnSaveOut_Click");
                    Assert.Equal(new[] { "输出" }, boxes.Captions);
                    Assert.Equal("请保留一些标题...", Harness.Get<ToolStripStatusLabel>(main, "staStateText").Text);
                }
                main.Close();
            });
            // Neither refused run made the book folder.
            Assert.False(Directory.Exists(Path.Combine(dir, "book")));
        }

        [Fact]
        public void EachAnswerToTheOverwriteQuestionDoesWhatItSays()
        {
            string dir = Harness.NewDir();
            string strFile = Harness.WriteText(dir, "book.txt", "序", "第一章 甲", "一", "第二章 乙", "二",
                "第三章 丙", "三", "第四章 丁", "四");
            string strBook = Path.Combine(dir, "book");
            string strRenamed = Path.Combine(dir, "renamed.txt");
            string[] arrFiles = { "Index.txt", "001-甲.txt", "002-乙.txt", "003-丙.txt", "004-丁.txt" };
            Harness.OnUiThread(() =>
            {
                frmMain main = OpenAnalyzed(strFile, dir);
                // Zero files per folder writes every file straight into the book folder, so the
                // names below have no folder part.
                Harness.Set(main, "iFilesInDir", 0);
                using (new Boxes(Yes, Ok))
                {
                    Harness.Click(main, "btnSaveOut_Click");
                }
                foreach (string strName in arrFiles)
                    File.WriteAllText(Path.Combine(strBook, strName), "old");

                // The second run finds the folder from the first, so its only questions are per
                // file, in writing order: No keeps Index.txt, Yes rewrites 001, 改名 writes chapter
                // 2 to strRenamed and leaves 002 alone, and All writes 003 and 004 with no further
                // question.
                using (Boxes boxes = new Boxes(Boxes.Press("btnNo"), Boxes.Press("btnYes"),
                    Boxes.Type("txtFile", strRenamed, "btnRename"), Boxes.Press("btnAll"), Ok))
                {
                    Harness.Click(main, "btnSaveOut_Click");
                    Assert.Equal(new[] { "文件已存在", "文件已存在", "文件已存在", "文件已存在", "输出完毕" }, boxes.Captions);
                }
                using (Boxes boxes = new Boxes(Boxes.Press("btnCancel")))
                {
                    // Cancel at the first question ends the run and leaves Index.txt as old.
                    Harness.Click(main, "btnSaveOut_Click");
                    Assert.Equal(new[] { "文件已存在" }, boxes.Captions);
                    Assert.Equal("用户取消操作...", Harness.Get<ToolStripStatusLabel>(main, "staStateText").Text);
                }
                main.Close();
            });
            Assert.Equal(new[] { "old" }, Read(strBook, "Index.txt"));
            Assert.Equal(new[] { "第一章 甲", "一" }, Read(strBook, "001-甲.txt"));
            Assert.Equal(new[] { "old" }, Read(strBook, "002-乙.txt"));
            Assert.Equal(new[] { "第二章 乙", "二" }, Read(strRenamed));
            Assert.Equal(new[] { "第三章 丙", "三" }, Read(strBook, "003-丙.txt"));
            Assert.Equal(new[] { "第四章 丁", "四" }, Read(strBook, "004-丁.txt"));
        }

        [Fact]
        public void ConvertToSimpleTurnsTraditionalLinesSimplifiedOnlyWhenOn()
        {
            string dir = Harness.NewDir();
            string strFile = Harness.WriteText(dir, "book.txt", "第二章 國語學習", "我們用電腦寫書");
            Harness.OnUiThread(() =>
            {
                frmMain main = OpenAnalyzed(strFile, dir);
                Harness.Set(main, "iFilesInDir", 0);
                using (new Boxes(Yes, Ok, Boxes.Press("btnYes"), Ok))
                {
                    Harness.Click(main, "btnSaveOut_Click");
                    // The name 002-國語學習 comes from 第二章 and the title as written; the second run,
                    // with conversion on, overwrites the same file and converts only its lines.
                    Assert.Equal(new[] { "第二章 國語學習", "我們用電腦寫書" }, Read(dir, "book", "002-國語學習.txt"));
                    Harness.Set(main, "bConvertToSimple", true);
                    Harness.Click(main, "btnSaveOut_Click");
                    Assert.Equal(new[] { "第二章 国语学习", "我们用电脑写书" }, Read(dir, "book", "002-國語學習.txt"));
                }
                main.Close();
            });
        }

        [Fact]
        public void LastFolderIsNamedUpToTheLastFile()
        {
            string dir = Harness.NewDir();
            string strFile = Harness.WriteText(dir, "book.txt",
                Enumerable.Range(1, 120).SelectMany(i => new[] { "第" + i + "章 题", "文" }).ToArray());
            Harness.OnUiThread(() =>
            {
                frmMain main = OpenAnalyzed(strFile, dir);
                Harness.Set(main, "iChapsInFile", 2);
                using (new Boxes(Yes, Ok))
                {
                    Harness.Click(main, "btnSaveOut_Click");
                }
                main.Close();
            });
            // 120 chapters at two per file make 60 files; the default of 50 per folder fills
            // 001-050 with chapters 1 to 100, and the last folder runs from file 051, whose first
            // chapter is 101, up to 060 rather than 100.
            Assert.Equal(new[] { "001-050(001+)", "051-060(101+)" },
                Directory.GetDirectories(Path.Combine(dir, "book")).Select(Path.GetFileName).OrderBy(s => s).ToArray());
        }
    }
}
