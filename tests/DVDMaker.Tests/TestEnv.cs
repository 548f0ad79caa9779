using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using daltavik.client.DVDCreater;
using daltavik.client.ProjectInfoManager;

namespace DVDMaker.Tests
{
    /// <summary>
    /// What the tests share: the program's start-up settings (as Program.Main makes them), media made
    /// with ffmpeg, a pump for the UI thread and answers to the program's message boxes.
    /// </summary>
    static class TestEnv
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "dvdmaker-tests-" + Process.GetCurrentProcess().Id);

        /// <summary>Working folders, skins and languages as Program.Main sets them; the shared state emptied.</summary>
        public static void Setup()
        {
            ParamLists.ConvertPath = Path.Combine(Root, "Convert") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(ParamLists.ConvertPath + "FramPic");
            ParamLists.templetePath = AppDomain.CurrentDomain.BaseDirectory;
            SysSettingInfo.LoadSysSetInfo();
            UserSettingInfo.LoadUserSettingInfo(Path.Combine(SysSettingInfo.LanguageDirectory, "en_us.lan"));
            daltavik.client.FaceManager.FaceOption.LoadLanguages(SysSettingInfo.LanguageDirectory);
            daltavik.client.FaceManager.FaceOption.LoadSkins(SysSettingInfo.SkinsDirectory);
            ParamLists.dicTitleString.Clear(); ParamLists.dicTitle.Clear(); ParamLists.dicMediaItem.Clear();
            ParamLists.dicClipVideo.Clear(); ParamLists.dicDuration.Clear(); ParamLists.DicFilePic.Clear();
            ParamLists.DicTitleImage.Clear(); ParamLists.listThumbnail.Clear(); ParamLists.MenuInfo.Clear();
            ParamLists.textInfo.Clear(); Forms.SaveCreatePicThread.Clear();
            ParamLists.musicPath = ""; ParamLists.fileStr = ""; ParamLists.CheckSaveProject = false;
            MainForm.DvepFilePath = "";
        }

        /// <summary>A file made once by ffmpeg with the given arguments (inputs, maps, codecs).</summary>
        public static string Media(string name, string args)
        {
            string path = Path.Combine(Root, name);
            if (!File.Exists(path))
            {
                Directory.CreateDirectory(Root);
                Process p = Process.Start(new ProcessStartInfo("ffmpeg", "-v error -y " + args + " \"" + path + "\"") { UseShellExecute = false });
                p.WaitForExit();
            }
            return path;
        }

        /// <summary>A video of the given seconds, 320x240, with two audio streams.</summary>
        public static string Video(string name, int seconds)
        {
            return Media(name, "-f lavfi -i testsrc=size=320x240:rate=10:duration=" + seconds +
                " -f lavfi -i sine=frequency=440:duration=" + seconds + " -f lavfi -i sine=frequency=880:duration=" + seconds +
                " -map 0 -map 1 -map 2 -c:v mpeg4 -c:a mp2");
        }

        /// <summary>Runs the UI thread until the condition holds (or the time is up).</summary>
        public static bool Pump(Func<bool> until, int milliseconds = 10000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!until() && sw.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return until();
        }

        /// <summary>
        /// Answers the program's next message boxes in turn with the buttons named (their Text), and
        /// records each body it saw.
        /// </summary>
        public static List<string> Answer(params string[] buttons)
        {
            List<string> seen = new List<string>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                ShowMessage sm = Application.OpenForms.OfType<ShowMessage>().FirstOrDefault(f => f.Visible);
                if (sm == null || seen.Count >= buttons.Length) return;
                seen.Add(sm.MessageBody);
                Click(Find(sm, buttons[seen.Count - 1]));
                if (seen.Count == buttons.Length) timer.Stop();
            };
            timer.Start();
            return seen;
        }

        /// <summary>The visible control with that text, in the control's tree.</summary>
        public static Control Find(Control parent, string text)
        {
            foreach (Control c in parent.Controls)
            {
                if (c.Visible && c.Text == text) return c;
                Control found = Find(c, text);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>A click as the user makes it: the control's own OnClick.</summary>
        public static void Click(Control c)
        {
            Raise(c, "OnClick", EventArgs.Empty);
        }

        /// <summary>The control's own handler of an input event (OnClick, OnMouseDown, …), as the user raises it.</summary>
        public static void Raise(Control c, string on, EventArgs e)
        {
            typeof(Control).GetMethod(on, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
        }

        /// <summary>Runs the steps once on the UI thread as soon as a form of that type shows (a modal one too).</summary>
        public static void WhenShown<T>(Action<T> steps) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Stop();
                steps(form);
            };
            timer.Start();
        }
    }
}
