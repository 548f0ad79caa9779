/*
 * Builds one demo window that places the library's controls side by side and sends each control's
 * event to a shared status label, so the label always shows the latest interaction. Side bar
 * items, image radio buttons, title items and the progress bar each get an anonymous handler that
 * rewrites status.Text. The bitmaps the controls need are drawn in code by Dot and Thumb, so the
 * demo needs no image files.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CustControls;
using daltavik.Controls.EditControls;

namespace daltavik.Controls.Example
{
    /// <summary>
    /// 控件库示例：侧边栏、图片单选按钮、标题列表（音轨菜单）、双缓冲面板、进度条，状态写在下方标签里。
    /// </summary>
    public class ExampleForm : Form
    {
        private Label status = new Label();

        public ExampleForm()
        {
            this.Text = "daltavikControls example";
            this.ClientSize = new Size(720, 520);
            // 侧边栏：第一项展开，点其他项的标题展开它并收起其余
            CustomSideBar sideBar = new CustomSideBar();
            sideBar.Location = new Point(10, 10);
            this.Controls.Add(sideBar);
            // Every control to the right of the side bar is lined up on this left edge, 16 px past
            // the side bar's right edge.
            int x = sideBar.Right + 16;
            status.SetBounds(x, 330, 420, 20);
            status.Text = "Click a side bar header, a radio button or an audio stream.";
            this.Controls.Add(status);
            foreach (string name in new string[] { "Titles", "Menu music", "Menu text" })
            {
                CustomSideBarItem bar = new CustomSideBarItem();
                bar.Text = name;
                bar.innerPanel.Controls.Add(new Label { Text = name + " panel", Location = new Point(8, 8), AutoSize = true });
                // A header click sets IsExpand to true and then raises OnExpanded with the item
                // itself, so sender.Text is the clicked header's text.
                bar.OnExpanded += delegate(CustomSideBarItem sender) { status.Text = "Side bar: " + sender.Text + " opened"; };
                sideBar.AddSideBarItem(bar);
            }

            // 图片单选按钮：选中/未选中的图片在代码里画
            ControlImageA check = new ControlImageA();
            // One bitmap fills all four states of each set, so hover, pressed and disabled look
            // the same as normal. NewRadioButton draws the check set when Checked and the uncheck
            // set otherwise.
            check.Normal = check.MouseOn = check.MouseDown = check.Disabled = Dot(Color.SeaGreen);
            ControlImageB uncheck = new ControlImageB();
            uncheck.Normal = uncheck.MouseOn = uncheck.MouseDown = uncheck.Disabled = Dot(Color.Silver);
            string[] formats = { "NTSC", "PAL" };
            for (int i = 0; i < formats.Length; i++)
            {
                // Only the first format, NTSC, starts checked. Both buttons are children of the
                // form, so they form one group.
                NewRadioButton radio = new NewRadioButton { Text = formats[i], Checked = i == 0, checkRadioBtn = check, UnCheckRadioBtn = uncheck };
                // The rows sit 28 px apart, at y 12 and 40, and each is 24 px high. With the 13 px
                // dot, NewRadioButton draws the image at y 6.
                radio.SetBounds(x, 12 + i * 28, 80, 24);
                radio.CheckedChanged += delegate(object sender, EventArgs e)
                {
                    NewRadioButton r = (NewRadioButton)sender;
                    // CheckedChanged fires both on the button losing the check and on the one
                    // gaining it. The Checked test reports only the newly checked button.
                    if (r.Checked) status.Text = "Radio: " + r.Text + " checked";
                };
                this.Controls.Add(radio);
            }

            // 标题列表：音轨按钮打开音轨菜单，选择后 MediaItemInfoChanged
            CustomMenu menu = new CustomMenu();
            menu.SetBounds(x, 75, 320, 125);
            menu.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(menu);
            for (int i = 1; i <= 2; i++)
            {
                CustomMenuItem item = new CustomMenuItem();
                item.Name = "title" + i;
                item.Caption = "movie" + i + ".avi";
                item.FileDuration = 95 * i;
                item.Thumbnail = Thumb(i == 1 ? Color.SteelBlue : Color.IndianRed);
                MediaItem media = new MediaItem();
                media.FileName = "movie" + i + ".avi";
                item.ItemConfigInfos.MediaItemInfo = media;
                menu.Controls.Add(item);
                item.SetAudioStreamArr(new Dictionary<int, string> { { 0, "English" }, { 1, "French" } }, 0);
                item.MediaItemInfoChanged += delegate(object sender, EventArgs e)
                {
                    // The MediaItem is read back through the sender, so each handler reports the
                    // item that raised the event rather than the loop's last item.
                    CustomMenuItem changed = (CustomMenuItem)sender;
                    MediaItem m = changed.ItemConfigInfos.MediaItemInfo;
                    status.Text = changed.Caption + ": AudioStreamIndex " + m.AudioStreamIndex + ", AudioDisable " + m.AudioDisable;
                };
            }

            // 双缓冲面板
            DoubleBufferedPanel panel = new DoubleBufferedPanel();
            panel.SetBounds(x, 210, 320, 60);
            panel.BorderStyle = BorderStyle.FixedSingle;
            panel.Controls.Add(new Label { Text = "DoubleBufferedPanel", Location = new Point(8, 8), AutoSize = true });
            this.Controls.Add(panel);

            // 进度条：点击或拖动给出指针下的秒数
            ProgressBar bar20 = new ProgressBar { BtnRect = new Rectangle(0, 0, 15, 15), VideoSecond = 20 };
            bar20.SetBounds(x, 290, 403, 15);
            bar20.ScollLactionChange += delegate(int second) { status.Text = "ProgressBar: second " + second; };
            this.Controls.Add(bar20);
        }

        private static Bitmap Dot(Color color)
        {
            Bitmap bmp = new Bitmap(13, 13);
            using (Graphics g = Graphics.FromImage(bmp))
            using (SolidBrush brush = new SolidBrush(color))
            {
                // The 12 px ellipse fits inside the 13 px bitmap, which leaves a 1 px transparent
                // edge.
                g.FillEllipse(brush, 0, 0, 12, 12);
            }
            return bmp;
        }

        private static Bitmap Thumb(Color color)
        {
            Bitmap bmp = new Bitmap(41, 30);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // Clear fills the whole 41 x 30 bitmap, so each thumbnail is one flat colour.
                g.Clear(color);
            }
            return bmp;
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new ExampleForm());
        }
    }
}
