/*
 * Checks the first and a later start of the main window: with no xmlOption.xml a Loading box shows
 * and the file is written with defaults, and the next start asks nothing and loads those defaults
 * into the window's fields.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace ChapCuttor.Tests
{
    public class StartTest
    {
        [Fact]
        public void FirstStartRebuildsTheOptionsAndLaterStartsLoadThem()
        {
            // CHC_TitleText is a constant, so its value comes from GetRawConstantValue instead of
            // from a field of an instance.
            string strDefaultTitle = (string)typeof(frmMain)
                .GetField("CHC_TitleText", BindingFlags.Static | BindingFlags.NonPublic).GetRawConstantValue();
            File.Delete(Harness.ConfigFile);
            Harness.OnUiThread(() =>
            {
                using (Boxes boxes = new Boxes(Boxes.Answer(DialogResult.OK)))
                {
                    frmMain main = Harness.StartMain();
                    Assert.Equal(new[] { "Loading" }, boxes.Captions);
                    main.Close();
                }
                XmlDocument doc = new XmlDocument();
                doc.Load(Harness.ConfigFile);
                Assert.Equal(strDefaultTitle, doc.SelectSingleNode("/config/section[@name='text']/TitleText").InnerText);
                Assert.Equal("50", doc.SelectSingleNode("/config/section[@name='text']/FilesInDir").InnerText);

                // This Boxes has no answers, so any box that opened would be closed and counted;
                // the empty caption list proves none did.
                using (Boxes boxes = new Boxes())
                {
                    frmMain main = Harness.StartMain();
                    Assert.Empty(boxes.Captions);
                    Assert.Equal(strDefaultTitle, Harness.Get<string>(main, "strTitleText"));
                    Assert.Equal("(default)", Harness.Get<string>(main, "strOutPath"));
                    Assert.Equal("%chap%-%title%", Harness.Get<string>(main, "strOutFile"));
                    // Filters are kept as one string, each entry ended by a newline.
                    Assert.Equal("(过滤字符串)\n广告\n等等\n", Harness.Get<string>(main, "strFilters"));
                    Assert.Equal(1, Harness.Get<int>(main, "iChapsInFile"));
                    Assert.Equal(50, Harness.Get<int>(main, "iFilesInDir"));
                    Assert.Equal(5, Harness.Get<int>(main, "iInvalidLines"));
                    Assert.True(Harness.Get<bool>(main, "bDelSpaceLine"));
                    Assert.False(Harness.Get<bool>(main, "bConvertToSimple"));
                    main.Close();
                }
            });
        }
    }
}
