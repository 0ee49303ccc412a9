/*
 * Drives the options dialog end to end: answers its input boxes, saves, restarts the main window
 * and checks what was loaded back, then checks how OK handles a typed path and a blank format.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ChapCuttor.Tests
{
    public class OptionsTest
    {
        [Fact]
        public void OptionsEditedThroughTheInputBoxAreSavedAndLoadedAgain()
        {
            string strOutDir = Harness.NewDir();
            string strShown = null;
            Harness.OnUiThread(() =>
            {
                frmMain main = Harness.StartFresh();
                // The first answer runs the whole options dialog; because Boxes answers through
                // BeginInvoke, the input boxes opened from inside that answer take the later
                // answers in order, one per click.
                using (Boxes boxes = new Boxes(
                    f =>
                    {
                        // Three adds: the first types strOutDir, the second is cancelled, and the
                        // third types strOutDir again, which brings one more box captioned 输出路径,
                        // answered OK, as the caption list below asserts.
                        Harness.Click(f, "btnOutAdd_Click");
                        Harness.Click(f, "btnOutAdd_Click");
                        Harness.Click(f, "btnOutAdd_Click");
                        Harness.Click(f, "btnFilterAdd_Click");
                        // Selecting index 0 makes the edit replace the first default filter, so
                        // (过滤字符串) turns into (新过滤) while 水印, added just before, stays at the end.
                        Harness.Get<ListBox>(f, "lstTextFilter").SelectedIndex = 0;
                        Harness.Click(f, "btnFilterEdit_Click");
                        Harness.Click(f, "btnFileAdd_Click");
                        Harness.Get<NumericUpDown>(f, "numChapsInFile").Value = 3;
                        Harness.Get<CheckBox>(f, "chkDelSpaceLine").Checked = false;
                        Harness.Get<CheckBox>(f, "chkConvertToSimple").Checked = true;
                        Harness.Get<CheckBox>(f, "chkInvalidTitle").Checked = true;
                        Harness.Get<NumericUpDown>(f, "numInvalidTitle").Value = 7;
                        Boxes.Press("btnOK")(f);
                    },
                    Boxes.Type("txtInput", strOutDir),
                    Boxes.Answer(DialogResult.Cancel),
                    Boxes.Type("txtInput", strOutDir),
                    Boxes.Answer(DialogResult.OK),
                    Boxes.Type("txtInput", "水印"),
                    Boxes.Type("txtInput", "(新过滤)"),
                    Boxes.Type("txtInput", "%id%_%title%")))
                {
                    Harness.Click(main, "btnOption_Click");
                    Assert.Equal(new[] { "选项...", "添加输出路径", "添加输出路径", "添加输出路径", "输出路径",
                        "添加过滤字符串", "编辑过滤字符串", "添加输出文件格式" }, boxes.Captions);
                }
                main.Close();

                // Restarting with StartMain instead of StartFresh keeps the xmlOption.xml just
                // saved, so every value checked below was read from that file.
                using (Boxes boxes = new Boxes(f =>
                {
                    strShown = Harness.Get<ComboBox>(f, "cmbOutPath").Text + "|" + Harness.Get<ComboBox>(f, "cmbOutFile").Text
                        + "|" + string.Join(",", Harness.Get<ListBox>(f, "lstTextFilter").Items.Cast<string>());
                    f.Close();
                }))
                {
                    main = Harness.StartMain();
                    Assert.Equal(strOutDir, Harness.Get<string>(main, "strOutPath"));
                    Assert.Equal("%id%_%title%", Harness.Get<string>(main, "strOutFile"));
                    Assert.Equal("(新过滤)\n广告\n等等\n水印\n", Harness.Get<string>(main, "strFilters"));
                    Assert.Equal(3, Harness.Get<int>(main, "iChapsInFile"));
                    Assert.False(Harness.Get<bool>(main, "bDelSpaceLine"));
                    Assert.True(Harness.Get<bool>(main, "bConvertToSimple"));
                    Assert.True(Harness.Get<bool>(main, "bSetInvalidLine"));
                    Assert.Equal(7, Harness.Get<int>(main, "iInvalidLines"));
                    // Opening the options once more lets the answer above read what its combo
                    // boxes and filter list show after the reload.
                    Harness.Click(main, "btnOption_Click");
                    main.Close();
                }
            });
            Assert.Equal(strOutDir + "|%id%_%title%|(新过滤),广告,等等,水印", strShown);
            // The saved file, read as GB2312, must hold the added path in a path3 element.
            Assert.Contains("<path3>" + strOutDir + "</path3>", File.ReadAllText(Harness.ConfigFile, Harness.Gb2312));
        }

        [Fact]
        public void APathTypedAsInTheListOrABlankFormatOpensTheOptionsAgain()
        {
            string strShown = null;
            Harness.OnUiThread(() =>
            {
                frmMain main = Harness.StartFresh();
                using (new Boxes(f =>
                {
                    // As typing leaves them under Mono: no item selected, the path list's own entry
                    // in the edit box, and a blank format.
                    ComboBox cmbOutPath = Harness.Get<ComboBox>(f, "cmbOutPath");
                    // textbox_ctrl is the combo box's inner edit box, reached by reflection; with
                    // SelectedIndex at -1 it leaves Text holding the path with no list item
                    // chosen.
                    cmbOutPath.SelectedIndex = -1;
                    Harness.Get<TextBox>(cmbOutPath, "textbox_ctrl").Text = "D:\\EBook";
                    Harness.Get<ComboBox>(f, "cmbOutFile").SelectedIndex = -1;
                    Boxes.Press("btnOK")(f);
                }))
                {
                    Harness.Click(main, "btnOption_Click");
                }
                using (new Boxes(f =>
                {
                    strShown = Harness.Get<ComboBox>(f, "cmbOutPath").Text + "|" + Harness.Get<ComboBox>(f, "cmbOutFile").Text;
                    f.Close();
                }))
                {
                    Harness.Click(main, "btnOption_Click");
                }
                main.Close();
            });
            // After OK, the next opening shows the typed path as entered and the format back at
            // %chap%-%title%, the default that StartTest checks.
            Assert.Equal("D:\\EBook|%chap%-%title%", strShown);
        }
    }
}
