/*
 * Borderless skinned window base: a PictureBox fills the form and carries the minimize and close
 * ImageButtons, which pic_main's Layout handler keeps at its top-right corner.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using daltavik.Controls;

namespace CustControls
{
    /// <summary>
    /// 皮肤窗体基类：无边框，pic_main 铺满窗体放皮肤图片，子窗体把控件挂到 pic_main 上；
    /// 右上角是最小化、关闭按钮。
    /// </summary>
    public class FormBase : Form
    {
        #region 控件
        public PictureBox pic_main;
        public ImageButton btn_min;
        public ImageButton btn_close;
        #endregion

        public FormBase()
        {
            pic_main = new PictureBox();
            pic_main.Name = "pic_main";
            pic_main.Dock = DockStyle.Fill;
            btn_min = new ImageButton();
            btn_min.Name = "btn_min";
            btn_min.Size = new Size(24, 20);
            btn_min.Text = "_";
            btn_min.Click += new EventHandler(btn_min_Click);
            btn_close = new ImageButton();
            btn_close.Name = "btn_close";
            btn_close.Size = new Size(24, 20);
            btn_close.Text = "X";
            btn_close.Click += new EventHandler(btn_close_Click);
            // The buttons are children of pic_main, not of the form, so they draw over the skin
            // picture and their positions are relative to it.
            pic_main.Controls.Add(btn_min);
            pic_main.Controls.Add(btn_close);
            // 按钮大小或窗体大小变化时重新摆到右上角
            pic_main.Layout += new LayoutEventHandler(pic_main_Layout);
            this.Controls.Add(pic_main);
            // With no border the form has no system title bar, so minimizing and closing rely on
            // btn_min and btn_close.
            this.FormBorderStyle = FormBorderStyle.None;
        }

        private void pic_main_Layout(object sender, LayoutEventArgs e)
        {
            // Example: a 500 px wide pic_main puts close at x 472 (500 - 24 - 4) and minimize at x
            // 446 (472 - 24 - 2), both 4 px from the top.
            btn_close.Location = new Point(pic_main.Width - btn_close.Width - 4, 4);
            btn_min.Location = new Point(btn_close.Left - btn_min.Width - 2, 4);
        }

        private void btn_min_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
