using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using daltavik.client.DVDCreater;
using daltavik.client.ProjectInfoManager;
using PublicUntility;
using PublicUntility.RegistInfo;
using Xunit;

namespace DVDMaker.Tests
{
    /// <summary>
    /// The licence path: the start (Program.Main up to the window it opens), the registration
    /// window and the message boxes. The licence stand-in refuses every code, so Regist is what opens.
    /// </summary>
    public class LicenceTests
    {
        /// <summary>Regist as Program.Main opens it; the fields filled and Register pressed.</summary>
        static List<string> PressRegister(string name, string licence, out bool staysOpen)
        {
            ParamLists.IsRegist = 1;
            Regist regist = new Regist();
            regist.Show();
            Application.DoEvents();
            regist.Controls["txtRegName"].Text = name;
            regist.Controls["txtLicense"].Text = licence;
            List<string> seen = TestEnv.Answer("OK");

            TestEnv.Click(TestEnv.Find(regist, "Register"));

            staysOpen = regist.Visible && !regist.IsDisposed;
            regist.Close();
            return seen;
        }

        [Fact]
        public void Register_RefusedCode_ShowsTheErrorText_StoresNothing_AndStays()
        {
            List<string> seen = PressRegister("Test User", "0123456789ABCDEF", out bool staysOpen);

            RegistrationInfo info = new RegistrationInfo { companyName = ReleaseInfo.EvreTix, productName = ReleaseInfo.wEbCAmFORwiN, userName = "Test User", md5LicenseCode = "0123456789ABCDEF" };
            Assert.Equal(new[] { NativeMethods.getErrorInfo(NativeMethods.checkRegCode(ref info), "", 0) }, seen);
            Assert.True(staysOpen);
            Assert.Equal(1, ParamLists.IsRegist);
            Assert.NotEqual("0123456789ABCDEF", new RegistryKeys("CURRENT_USER").GetRegVal(ReleaseInfo.KeyPath, ReleaseInfo.KeyName_License, ""));
        }

        [Fact]
        public void Register_EmptyField_AsksForBoth_BeforeAnyCheck()
        {
            List<string> seen = PressRegister("Test User", "", out bool staysOpen);

            // The prompt, not a text of getErrorInfo: the check is not reached.
            Assert.Single(seen);
            Assert.Contains("Please enter the registration name and the licence code", seen[0]);
            Assert.True(staysOpen);
        }

        [Theory]
        [InlineData("Yes")]
        [InlineData("No")]
        [InlineData("Cancel")]
        public void MsgBoxQuXiao_ReturnsTheButtonPressed(string button)
        {
            List<string> seen = TestEnv.Answer(button);

            string result = MsgBoxQuXiao.QuXiaoShow("Information", "Save the project?", MsgButtons.YesNoCancel);

            Assert.Equal(button, result);
            Assert.Equal(new[] { "Save the project?" }, seen);
        }

        [Fact]
        public void MsgBox_Ok_ReturnsTrue()
        {
            TestEnv.Answer("OK");

            Assert.True(MsgBox.Show("Information", "Done", MsgButtons.OK));
        }

        /// <summary>
        /// Program.Main as the program runs it. The working folders go to a fresh AppData
        /// (XDG_CONFIG_HOME, read by Mono at call time). HOME, and so the Personal folder with the log
        /// and Mono's registry, is fixed when the process starts: the log is read where Main wrote it.
        /// A stored name and licence are not tried apart: the stand-in refuses them as it refuses none.
        /// </summary>
        [Fact]
        public void Main_LicenceRefused_PreparesFoldersAndLog_AndOpensRegist()
        {
            string appData = Path.Combine(Path.GetTempPath(), "dvdmaker-start-" + Guid.NewGuid().ToString("N"));
            string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            List<TraceListener> before = Trace.Listeners.Cast<TraceListener>().ToList();
            List<Form> already = Application.OpenForms.Cast<Form>().ToList();
            List<string> opened = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !already.Contains(f)).ToList())
                {
                    opened.Add(f.GetType().Name);
                    f.Close();
                }
            };
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appData);
            try
            {
                timer.Start();
                typeof(MsgBox).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                timer.Dispose();
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
                foreach (TraceListener l in Trace.Listeners.Cast<TraceListener>().Except(before).ToList())
                {
                    Trace.Listeners.Remove(l);
                    l.Close();
                }
            }

            Assert.Equal(new[] { "Regist" }, opened);
            Assert.Equal(1, ParamLists.IsRegist);
            string dvdMaker = Path.Combine(appData, "daltavik", "DVD Maker");
            Assert.True(Directory.Exists(Path.Combine(dvdMaker, "Convert", "FramPic")));
            Assert.True(Directory.Exists(Path.Combine(dvdMaker, "Burn")));
            string log = File.ReadAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Log Files", "DVDCreater.log"));
            Assert.Contains("Program initialization is complete.", log);
            Assert.DoesNotContain("result=0.", log);
            Assert.Contains("Program end.", log);
            Directory.Delete(appData, true);
        }
    }
}
