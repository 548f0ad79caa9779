using System;
using System.Windows.Forms;
using PublicUntility;
using daltavik.client.ProjectInfoManager;

namespace daltavik.client.DVDCreater
{
    /// <summary>
    /// 注册窗口: Program.Main opens it when the licence check refuses. Register hands the name and
    /// code to checkRegCode; accepted, they are stored and MainForm opens.
    /// </summary>
    public partial class Regist : Form
    {
        public Regist()
        {
            InitializeComponent();
            if (FaceManager.FaceOption.Icon != null)
            {
                this.Icon = FaceManager.FaceOption.Icon;
            }
        }

        #region 按钮点击事件
        private void btnRegist_Click(object sender, EventArgs e)
        {
            string regname = txtRegName.Text.Trim();
            string license = txtLicense.Text.Trim();
            // 注册名和注册码都不能为空
            if (regname == "" || license == "")
            {
                MsgBox.Show("Information", "\n\r\n\r" + "Please enter the registration name and the licence code.", MsgButtons.OK);
                return;
            }

            PublicUntility.RegistInfo.RegistrationInfo regInfo = new PublicUntility.RegistInfo.RegistrationInfo();
            regInfo.companyName = ReleaseInfo.EvreTix;
            regInfo.productName = ReleaseInfo.wEbCAmFORwiN;
            regInfo.userName = regname;
            regInfo.md5LicenseCode = license;
            int ret = PublicUntility.RegistInfo.NativeMethods.checkRegCode(ref regInfo);
            // 注册失败: the text for the code is shown and the window stays.
            if (ret != 0)
            {
                string errorInfo = string.Empty;
                errorInfo = PublicUntility.RegistInfo.NativeMethods.getErrorInfo(ret, errorInfo, 0);
                MsgBox.Show("Information", errorInfo, MsgButtons.OK);
                return;
            }

            // 注册成功: Program.Main reads these back at the next start.
            RegistryKeys rk = new RegistryKeys("CURRENT_USER");
            rk.SetRegVal(ReleaseInfo.KeyPath, ReleaseInfo.KeyName_Regname, regname);
            rk.SetRegVal(ReleaseInfo.KeyPath, ReleaseInfo.KeyName_License, license);
            ParamLists.IsRegist = 0;
            this.Hide();
            new MainForm().ShowDialog();
            this.Close();
        }
        #endregion
    }
}
