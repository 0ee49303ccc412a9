using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ChapCuttor.Tests
{
    /// <summary>
    /// Runs the program's forms on one STA thread, reaches their private members by reflection,
    /// and answers every modal box that they show, so that no test waits on a person.
    /// </summary>
    internal static class Harness
    {
        public static readonly Encoding Gb2312 = Encoding.GetEncoding("gb2312");

        // The program keeps xmlOption.xml beside the running executable, here the test host.
        public static string ConfigFile
        {
            get { return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "xmlOption.xml"); }
        }

        public static void OnUiThread(Action act)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try { act(); }
                catch (Exception e) { error = e; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
                throw new Exception("on the UI thread: " + error.Message, error);
        }

        public static void Pump()
        {
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Opens the main window as Main does, with the saved options, if any.</summary>
        public static frmMain StartMain()
        {
            frmMain main = new frmMain();
            main.Show();
            Pump();
            return main;
        }

        /// <summary>Opens the main window with no xmlOption.xml, so with the default options.</summary>
        public static frmMain StartFresh()
        {
            File.Delete(ConfigFile);
            using (new Boxes(Boxes.Answer(DialogResult.OK)))
            {
                return StartMain();
            }
        }

        /// <summary>Opens a file as File > Open and a drop do, once the path is chosen.</summary>
        public static void Open(frmMain main, string path)
        {
            Set(main, "strOpenFile", path);
            Call(main, "OpenTextFile");
        }

        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public static void Click(object target, string handler)
        {
            Call(target, handler, target, EventArgs.Empty);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        public static string WriteText(string dir, string name, params string[] lines)
        {
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.WriteAllLines(path, lines, Gb2312);
            return path;
        }

        public static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "chapcuttor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }

    /// <summary>
    /// Answers the modal boxes that open while it lives, in turn, and keeps their captions. A
    /// box with no answer left is closed and counted, so an unexpected box fails the test's
    /// caption check rather than hanging it.
    /// </summary>
    internal sealed class Boxes : IDisposable
    {
        public readonly List<string> Captions = new List<string>();
        private readonly Queue<Action<Form>> queAnswers;
        private readonly List<Form> lstSeen = new List<Form>();
        private readonly System.Windows.Forms.Timer tmrPoll = new System.Windows.Forms.Timer();

        public Boxes(params Action<Form>[] answers)
        {
            queAnswers = new Queue<Action<Form>>(answers);
            tmrPoll.Interval = 50;
            tmrPoll.Tick += Poll;
            tmrPoll.Start();
        }

        public static Action<Form> Answer(DialogResult result)
        {
            return f => f.DialogResult = result;
        }

        public static Action<Form> Press(string button)
        {
            return f => ((Button)f.Controls[button]).PerformClick();
        }

        /// <summary>Puts text into a box's text field, then presses a button or gives OK.</summary>
        public static Action<Form> Type(string field, string text, string button = null)
        {
            return f =>
            {
                f.Controls[field].Text = text;
                if (button == null)
                    f.DialogResult = DialogResult.OK;
                else
                    Press(button)(f);
            };
        }

        private void Poll(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms)
            {
                if (!f.Modal || !f.Visible || lstSeen.Contains(f))
                    continue;
                lstSeen.Add(f);
                Captions.Add(f.Text);
                // Answered from the message loop, not from this tick, so that a box that the
                // answer opens in turn is polled too (a timer does not tick inside its own tick).
                Action<Form> answer = queAnswers.Count > 0 ? queAnswers.Dequeue() : (Action<Form>)(x => x.Close());
                f.BeginInvoke(answer, f);
                return;
            }
        }

        public void Dispose()
        {
            tmrPoll.Dispose();
        }
    }
}
