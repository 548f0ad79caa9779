/*
 * Starts the application. It opens a trace log, loads the LinkID, system and user settings,
 * languages, skins and icon, and stops if another copy is already running. It then runs a native
 * system check and prepares working folders under the roaming application-data folder. Next it
 * handles command-line registration and checks the stored name and license through native code.
 * The result picks whether the main form or the registration form runs. MsgBox and MsgBoxQuXiao
 * wrap the same modal ShowMessage dialog and differ only in returning its yes flag or its result
 * string.
 */
using System;
using System.Windows.Forms;
using PublicUntility;
using daltavik.client.ProjectInfoManager;
using System.IO;
using System.Diagnostics;


namespace daltavik.client.DVDCreater
{
    public static class MsgBox
    {
        /// <summary>
        /// Shows a topmost modal ShowMessage dialog with the given title, body and button style
        /// (sType). After the dialog closes, it returns the dialog's isYES flag.
        /// </summary>
        public static bool Show(string MessageTitle, string MessageBody, int sType)
        {
            ShowMessage sm = new ShowMessage();
            sm.MessageTitle = MessageTitle;
            sm.MessageBody = MessageBody;
            sm.MessageButton = sType;
            sm.TopMost = true;
            sm.ShowDialog();
            return sm.isYES;
        }
    }

    public static class MsgBoxQuXiao
    {
        /// <summary>
        /// Builds the same dialog as MsgBox.Show but returns the MsgResult string, for callers that
        /// need more than a yes or no answer.
        /// </summary>
        public static string QuXiaoShow(string MessageTitle, string MessageBody, int sType)
        {
            ShowMessage sm = new ShowMessage();
            sm.MessageTitle = MessageTitle;
            sm.MessageBody = MessageBody;
            sm.MessageButton = sType;
            sm.TopMost = true;
            sm.ShowDialog();
            return sm.MsgResult;
        }
    }
    static class Program
    {
        private static string reglibCode = "272172136166";
        /// <summary>
        /// 加载用户从注册页面输入的LinkID
        /// </summary>
        private static void LoadLinkIDFromReg()
        {
            RegistryKeys rk = new RegistryKeys("CURRENT_USER");
            string LinkID = rk.GetRegVal("Software\\" + ReleaseInfo.CompanyName + "\\" + ReleaseInfo.ProductName + "\\information",
                "LinkID", "");

            // GetRegVal is given "" as its default, so a missing or empty value leaves
            // ReleaseInfo.LinkID at whatever it already held.
            if (!string.IsNullOrEmpty(LinkID))
            {
                ReleaseInfo.LinkID = LinkID;
            }
        }

        /// <summary>
        /// Deletes last run's log so each start writes a fresh file, and makes sure the "Log Files"
        /// folder exists under the user's Personal folder. Errors in that step are swallowed, and
        /// the listener is added anyway.
        /// </summary>
        private static void CreateLogFile()
        {
            string strLogFile = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Log Files\DVDCreater.log";
            try
            {
                if (File.Exists(strLogFile))
                {
                    File.Delete(strLogFile);
                }

                if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Log Files"))
                {
                    Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Log Files");
                }
            }
            catch
            {
                
            }

            Trace.Listeners.Add(new TextWriterTraceListener(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Log Files\DVDCreater.log"));
            // Each trace line is written out at once, so the log stays complete even if the
            // process ends abruptly.
            Trace.AutoFlush = true;
        }
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // A failure while loading settings, languages or skins only shows a message box, and
            // startup continues.
            try
            {
                CreateLogFile();//建立DVD刻录软件log文件

                LoadLinkIDFromReg();
                SysSettingInfo.LoadSysSetInfo();
                UserSettingInfo.LoadUserSettingInfo(SysSettingInfo.LanguageDirectory + "\\en_us.lan");
                FaceManager.FaceOption.LoadLanguages(SysSettingInfo.LanguageDirectory);
                FaceManager.FaceOption.LoadSkins(SysSettingInfo.SkinsDirectory);
                FaceManager.FaceOption.Icon = Properties.Resources.DVD_Maker;
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Failed to init info, " + ex.Message);
            }

            // This check comes before the working folders below are deleted and recreated, so a
            // second copy exits without touching them.
            if (IsRuning())
            {
                MsgBox.Show("Information", "\n\r\n\r\n\r" + "DVD Maker is running!", 1);
                return;
            }
            if (File.Exists(Application.StartupPath + "\\DVD&CD光盘刻录SDK授权说明(DVD&CD Burning SDK license).txt"))
                File.Delete(Application.StartupPath + "\\DVD&CD光盘刻录SDK授权说明(DVD&CD Burning SDK license).txt");
            Trace.WriteLine("Program initialization is complete.");
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            #region
            // A non-zero code from the native check is turned into text by getErrorInfo and shown,
            // and then the program exits.
            int errorCode = PublicUntility.RegistInfo.NativeMethods.checkSystemBroken();
            if (errorCode != 0)
            {
                string errorInfo = string.Empty;
                errorInfo = PublicUntility.RegistInfo.NativeMethods.getErrorInfo(errorCode, errorInfo, 0);
                MsgBox.Show("Information", errorInfo, 1);

                return;
            }
            #endregion
            #region SetPath
            // With roaming AppData, this gives AppData\CompanyName\ProductName, and the Convert,
            // Burn, Temp and Templete paths are built under it.
            string DVDMaker_PATH = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                                   Path.DirectorySeparatorChar + ProjectInfoManager.ReleaseInfo.CompanyName +
                                   Path.DirectorySeparatorChar + ProjectInfoManager.ReleaseInfo.ProductName;
            ParamLists.ConvertPath = DVDMaker_PATH + Path.DirectorySeparatorChar + "Convert";
            ParamLists.BurnPath = DVDMaker_PATH + Path.DirectorySeparatorChar + "Burn";
            ParamLists.TempBurnPath = DVDMaker_PATH + Path.DirectorySeparatorChar + "Temp";
            ParamLists.templetePath = DVDMaker_PATH + Path.DirectorySeparatorChar + "Templete";
            try
            {
                // Convert is wiped on every start, along with a sibling folder named "Convert
                // ProductName". It is then recreated with a trailing separator so later code can
                // append names directly, such as "FramPic". Burn is only created if missing and so
                // survives across runs.
                if (Directory.Exists(ParamLists.ConvertPath))
                {
                    Directory.Delete(ParamLists.ConvertPath, true);
                }
                if (Directory.Exists(ParamLists.ConvertPath + " " + ProjectInfoManager.ReleaseInfo.ProductName))
                {
                    Directory.Delete(ParamLists.ConvertPath + " " + ProjectInfoManager.ReleaseInfo.ProductName, true);
                }
                ParamLists.ConvertPath += Path.DirectorySeparatorChar;
                Directory.CreateDirectory(ParamLists.ConvertPath);
                Directory.CreateDirectory(ParamLists.ConvertPath + "FramPic");

                if (!Directory.Exists(ParamLists.BurnPath))
                {
                    Directory.CreateDirectory(ParamLists.BurnPath);
                }
                // When CheckEncode returns true for the startup folder, the Template folder is
                // copied once into the application-data templete path. Otherwise, templetePath
                // points at the startup folder itself.
                if (ParamLists.CheckEncode(Application.StartupPath))
                {
                    if (!Directory.Exists(ParamLists.templetePath + "\\Template"))
                    {
                        Directory.CreateDirectory(ParamLists.templetePath + "\\Template");
                        ParamLists.CopyFiles(Application.StartupPath + "\\Template", ParamLists.templetePath + "\\Template");
                    }
                }
                else
                {
                    ParamLists.templetePath = Application.StartupPath;
                }
            }
            catch (Exception ex) { System.Windows.Forms.MessageBox.Show("Failed to initialization working directory," + ex.ToString()); return; }
            #endregion
            
            Trace.WriteLine("Check  current user.");
            // Any "-regist=" arguments are handled here, before the stored name and license are
            // read below.
            ProcessCMD(args);
            RegistryKeys rk = new RegistryKeys("CURRENT_USER");//实例化注册表
            string regname = string.Empty;
            string license = string.Empty;
            regname = rk.GetRegVal(ReleaseInfo.KeyPath, ReleaseInfo.KeyName_Regname, regname);
            license = rk.GetRegVal(ReleaseInfo.KeyPath, ReleaseInfo.KeyName_License, license);
            PublicUntility.RegistInfo.RegistrationInfo regInfo = new PublicUntility.RegistInfo.RegistrationInfo();
            regInfo.companyName = ReleaseInfo.EvreTix;
            regInfo.productName = ReleaseInfo.wEbCAmFORwiN;
            regInfo.userName = regname;
            regInfo.md5LicenseCode = license;
            // The name and license come from the registry, with empty strings as defaults. The
            // company and product fields come from ReleaseInfo.EvreTix and
            // ReleaseInfo.wEbCAmFORwiN as they stand.
            int ret = PublicUntility.RegistInfo.NativeMethods.checkRegCode(ref regInfo);

            // Every argument that names an existing file is joined with spaces into DvepFilePath,
            // and other arguments are dropped. For example, "a.dvep", "-regist=x y" and "b.dvep",
            // with both files present, give "a.dvep b.dvep".
            if (args != null && args.Length > 0)
            {
                string dvepFilePath = "";
                for (int i = 0; i < args.Length; i++)
                {
                    if (File.Exists(args[i]))
                    {
                        dvepFilePath += " " + args[i];
                    }
                }

                MainForm.DvepFilePath = dvepFilePath.Trim();
            }

            Trace.WriteLine("Running main form, result=" + ret + ".");
            // A result of 0 opens MainForm with IsRegist set to 0. Any other result opens the
            // Regist form with IsRegist set to 1.
            if (ret == 0)
            {
                ParamLists.IsRegist = 0;
                Application.Run(new MainForm());
            }
            else
            {
                ParamLists.IsRegist = 1;
                Application.Run(new Regist());
            }
            Trace.WriteLine("Program end.");
        }

        /// <summary>
        /// 处理命令行
        /// </summary>
        /// <param name="args"></param>
        static void ProcessCMD(string[] args)
        {
            // For each argument containing "-regist=", the text after the marker is split on
            // spaces, and the first two non-empty pieces go to CheckRegCode. For example,
            // "-regist=ABC 123" passes "ABC" and "123". The value holds a space, so it must arrive
            // as one quoted argument. The local reglibCode here is that second piece, not the
            // class field.
            if (args == null || args.Length <= 0) return;

            for (int i = 0; i < args.Length; i++)
            {
                if (args[i].Contains("-regist="))
                {
                    int index = args[i].IndexOf("-regist=");
                    if (index >= 0)
                    {
                        string param = args[i].Substring(index + "-regist=".Length);
                        if (!string.IsNullOrEmpty(param))
                        {
                            string[] strAry = param.Split(' ');
                            if (strAry != null && strAry.Length >= 2 &&
                                !string.IsNullOrEmpty(strAry[0]) && !string.IsNullOrEmpty(strAry[1]))
                            {
                                string md5ReglicenseCode = strAry[0];
                                string reglibCode = strAry[1];
                                PublicUntility.RegistInfo.NativeMethods.CheckRegCode(md5ReglicenseCode, reglibCode);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Returns true if any other process has the same process name as this one, meaning the
        /// same executable file name without its extension.
        /// </summary>
        static bool IsRuning()
        {
            bool ret = false;
            Process currProc = Process.GetCurrentProcess();
            foreach (Process proc in Process.GetProcessesByName(currProc.ProcessName))
            {
                if (proc.Id != currProc.Id)
                {
                    ret = true;
                    break;
                }
            }

            return ret;
        }
    }
}
