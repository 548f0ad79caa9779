/*
 * Shows a borderless window whose look comes only from a skin image. The constructor loads a GIF
 * named after the form from the current skin folder and sizes the form to the auto-sizing picture
 * box. It then clips the window to a polygon with cut-off corners. Pressing the left button on the
 * picture lets the user drag the window, through two native user32 calls. If the image fails to
 * load, the error is only traced, and the form still takes its size from the picture box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using daltavik.client.ProjectInfoManager;
using PublicUntility;
using System.Runtime.InteropServices;

namespace daltavik.client.DVDCreater
{
    public partial class FrmProcess : Form
    {

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool ReleaseCapture();


      
        public FrmProcess()
        {
            InitializeComponent();
            
            try
            {
                // The path is the startup folder, then "skins", then
                // UserSettingInfo.SettingInfo.SkinName, then the form's Name plus ".gif". So each
                // skin folder needs a file named FrmProcess.gif.
                picMain.Image = Image.FromFile(Application.StartupPath + System.IO.Path.DirectorySeparatorChar + "skins" + System.IO.Path.DirectorySeparatorChar + UserSettingInfo.SettingInfo.SkinName + System.IO.Path.DirectorySeparatorChar + this.Name + ".gif");
            }
            catch (System.Exception exp) {
                System.Diagnostics.Trace.WriteLine("[ERROR]Failed create image for " + Application.StartupPath + "\\skins\\" + UserSettingInfo.SettingInfo.SkinName + "\\" + this.Name + ".gif, message:\n" + exp.Message);
            }
            // picMain auto-sizes to its image, and the form takes that size. This must come before
            // SetFormRegion, which reads Width and Height.
            picMain.Location = new Point(0, 0);
            this.Width = picMain.Width;
            this.Height = picMain.Height;
            this.SetFormRegion(this);
        }
        

        private void picMain_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                // Releasing mouse capture first lets the system take over the drag. WM_SYSCOMMAND
                // (0x112) with SC_MOVE plus the caption hit code (0xF012) starts the same move
                // loop as dragging a title bar, which this form does not have.
                SendMessage(this.Handle, 0x112, 0xF012, 0);
            }
        }
        /// <summary>
        /// Builds a 28-point outline that runs clockwise from the left end of the top-left corner.
        /// It rounds the top corners over 8 pixels and the bottom corners over 10. AddPolygon
        /// closes the shape back to the first point. For a 373 by 100 form, the top edge runs from
        /// (8,0) to (365,0), the right edge from (373,8) to (373,90), and the bottom edge from
        /// (363,100) to (10,100).
        /// </summary>
        private void SetFormRegion(Form form)
        {
            List<Point> ptList = new List<Point>();
            int width = form.Width;//窗体的宽度
            int height = form.Height;//窗体的高度
            ptList.Add(new Point(0, 8));
            ptList.Add(new Point(1, 6));
            ptList.Add(new Point(2, 4));
            ptList.Add(new Point(3, 3));
            ptList.Add(new Point(4, 2));

            ptList.Add(new Point(6, 1));
            ptList.Add(new Point(8, 0));

            // The top edge stops 8 pixels short of the right side, mirroring the start at x = 8.
            ptList.Add(new Point(width - 8, 0));

            ptList.Add(new Point(width - 7, 1));

            ptList.Add(new Point(width - 4, 2));
            ptList.Add(new Point(width - 3, 3));
            ptList.Add(new Point(width - 2, 5));

            ptList.Add(new Point(width - 1, 7));
            ptList.Add(new Point(width, 8));

            // The right edge ends 10 pixels above the bottom, which leaves room for the larger
            // bottom corner.
            ptList.Add(new Point(width, height - 10));

            ptList.Add(new Point(width - 1, height - 8));
            ptList.Add(new Point(width - 2, height - 6));

            ptList.Add(new Point(width - 4, height - 4));

            ptList.Add(new Point(width - 6, height - 2));

            ptList.Add(new Point(width - 8, height - 1));
            ptList.Add(new Point(width - 10, height));

            ptList.Add(new Point(10, height));

            ptList.Add(new Point(8, height - 1));
            ptList.Add(new Point(6, height - 2));
            ptList.Add(new Point(4, height - 4));
            ptList.Add(new Point(2, height - 6));
            ptList.Add(new Point(1, height - 8));
            ptList.Add(new Point(0, height - 10));
            Point[] pt = ptList.ToArray();
            System.Drawing.Drawing2D.GraphicsPath myPath = new System.Drawing.Drawing2D.GraphicsPath();
            myPath.AddPolygon(pt);
            form.Region = new Region(myPath);
            // The region is built from the path when it is constructed, so the path can be
            // released here.
            myPath.Dispose();
        }
    }
}
