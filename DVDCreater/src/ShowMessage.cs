using System;
using System.Windows.Forms;

namespace daltavik.client.DVDCreater
{
    /// <summary>
    /// MessageButton 的取值
    /// </summary>
    public static class MsgButtons
    {
        public const int OK = 1;
        public const int YesNoCancel = 2;
    }

    /// <summary>
    /// 消息框 behind MsgBox and MsgBoxQuXiao: the title, the body and the buttons that
    /// MessageButton picks. A click sets isYES and MsgResult and closes the window.
    /// </summary>
    public partial class ShowMessage : Form
    {
        #region 变量
        public string MessageTitle = "";
        public string MessageBody = "";
        public int MessageButton = MsgButtons.OK;
        // true for OK or Yes
        public bool isYES = false;
        // The button pressed: "OK", "Yes", "No" or "Cancel"; closed from the title bar counts as "Cancel".
        public string MsgResult = "Cancel";
        #endregion

        public ShowMessage()
        {
            InitializeComponent();
        }

        #region 页面加载
        private void ShowMessage_Load(object sender, EventArgs e)
        {
            this.Text = MessageTitle;
            lblBody.Text = MessageBody;
            bool yesNoCancel = MessageButton == MsgButtons.YesNoCancel;
            btnOK.Visible = !yesNoCancel;
            btnYes.Visible = yesNoCancel;
            btnNo.Visible = yesNoCancel;
            btnCancel.Visible = yesNoCancel;
        }
        #endregion

        #region 按钮点击事件
        private void btnOK_Click(object sender, EventArgs e)
        {
            SetResult("OK");
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            SetResult("Yes");
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            SetResult("No");
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            SetResult("Cancel");
        }

        private void SetResult(string result)
        {
            MsgResult = result;
            isYES = result == "OK" || result == "Yes";
            this.Close();
        }
        #endregion
    }
}
