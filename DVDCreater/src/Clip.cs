/*
 * Trim dialog that plays the video named by ParamLists.fileStr in a native player drawn into
 * Player_Panel, and lets the user mark a start and an end second with two draggable handles or
 * with the set-start and set-end buttons. Start and end live in the shared ParamLists.startTime
 * and ParamLists.endTime and are shown through getClipDuration. They are kept per file in
 * ParamLists.dicClipVideo as "start|end", which Clip_Load and Play_IB_Click read back. A
 * one-second timer polls the native playback position into progressBar, and WndProc reacts to
 * player messages sent to this window after Dvdmark_SetMessageHwind. On OK the form closes and a
 * background thread stores the trim; when needed, a further thread rebuilds the thumbnail and a
 * folder of frame bitmaps for the trimmed range.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using CustControls;
using daltavik.Controls;
using Microsoft.Win32;
using System.Linq;
using System.Threading;
using PublicUntility;
using NativeMethods = daltavik.Controls.ffPlayer.NativeMethods;

namespace daltavik.client.DVDCreater
{
    /// <summary>
    /// 剪切类
    /// </summary>
    public partial class Clip : FormBase
    {
        #region 变量

        /// <summary>
        /// Message that WndProc answers by seeking the player back to position 0 and resuming, so
        /// playback starts again from the beginning.
        /// </summary>
        private const int MSG_RENDER_END = 2026;
        /// <summary>
        /// Native time units per second. Durations and positions from NativeMethods are divided by
        /// this to get whole seconds, and seconds are multiplied by it before seeking; for example,
        /// 30 seconds becomes 30,000,000.
        /// </summary>
        private const long ConstRate = 1000000;
        /// <summary>
        /// Smallest pixel gap between the left and right handles that Left_IB_Click and
        /// Right_IB_Click accept before they move a handle.
        /// </summary>
        private const int LeftWidth = 27;
        /// <summary>
        /// Decoder handle that the message-1026 branch of WndProc destroys and resets to zero;
        /// BurnNewPicture uses its own local variable of the same name.
        /// </summary>
        private IntPtr decoderPtr = IntPtr.Zero;
        /// <summary>
        /// Enables the edge-resize branches of the WM_NCHITTEST handler; it starts false and
        /// nothing in this class sets it, so the whole window acts as a caption.
        /// </summary>
        private bool _IsResize = false;
        /// <summary>
        /// True between a mouse-down and mouse-up on the left handle; LeftButtom_IB_MouseMove only
        /// moves the handle while it is set.
        /// </summary>
        private bool _IsMouseDownLeft = false;
        /// <summary>
        /// X of the cursor inside the left handle at mouse-down, so later moves shift the handle by
        /// the cursor's change rather than snapping its edge to the cursor.
        /// </summary>
        private int _oXClickedLeft;
        /// <summary>
        /// Same drag flag as _IsMouseDownLeft, but for the right handle.
        /// </summary>
        private bool _IsMouseDownRight = false;
        /// <summary>
        /// Cursor X inside the right handle at mouse-down, used like _oXClickedLeft.
        /// </summary>
        private int _oXClickedRight;
        /// <summary>
        /// Media description used both to start playback in Play_IB_Click and as the template for
        /// frame extraction in BurnNewPicture; it must be set before the form loads, because
        /// Clip_Load starts playback at once.
        /// </summary>
        public MediaItem CurrMediaItem;
        /// <summary>
        /// Menu entry that receives the new clip length on OK and the new thumbnail from
        /// BurnNewPicture; it must be set before OK is pressed.
        /// </summary>
        public CustomMenuItem currCustomMenuIten;
        /// <summary>
        /// Length of the current video in whole seconds, taken from dicTitle's m_Duration divided
        /// by ConstRate; it is the denominator of every pixel-to-second conversion in the handle
        /// code.
        /// </summary>
        int VideoSeconds = 0;
        /// <summary>
        /// Raised by BurnNewPicture after it replaces the thumbnail. It is raised on that worker
        /// thread, so handlers that touch controls must marshal back to the UI thread.
        /// </summary>
        public event EventHandler UpdateImage;

        #endregion

        #region 控件
        private daltavik.Controls.ProgressBar progressBar;
        private daltavik.Controls.ImageButton Right_IB;
        private daltavik.Controls.ImageButton RightButtom_IB;
        private daltavik.Controls.ImageButton Left_IB;
        /// <summary>
        /// One-shot timer that makes the form visible: WndProc starts it on a restore, and its tick
        /// sets Opacity to 1 and stops it.
        /// </summary>
        public System.Windows.Forms.Timer Scoll_timer;
        private daltavik.Controls.ImageButton Stop_IB;
        private daltavik.Controls.ImageButton Pause_IB;
        private daltavik.Controls.ImageButton Play_IB;
        private daltavik.Controls.ImageButton Cancel_IB;
        private daltavik.Controls.ImageButton OK_IB;
        private System.Windows.Forms.Panel Player_Panel;
        private daltavik.Controls.ImageButton LeftButtom_IB;
        private System.Windows.Forms.Panel panel_LeftRight;
        private DRMLabel NowDuration_Label;
        private DRMLabel DurationMsg_Label;
        private DRMLabel Duration_Label;
        private DRMLabel EndMsg_Label;
        private DRMLabel End_Label;
        private DRMLabel StartMsg_Label;
        private DRMLabel Profile_Lab;
        private DRMLabel Start_Label;
        /// <summary>
        /// Timer with a 1000 ms interval whose tick copies the native playback position into
        /// progressBar and NowDuration_Label; dragging and pausing stop it, and playing or seeking
        /// starts it.
        /// </summary>
        private System.Windows.Forms.Timer ProgressBar_Scoll;
        #endregion

        #region 页面加载

        /// <summary>
        /// The form starts fully transparent and becomes visible only after the first restore-size
        /// message starts Scoll_timer.
        /// </summary>
        public Clip()
        {
            InitializeComponent();
            FaceManager.FaceOption.LoadFaceForFormBase(this);
            // Reparenting must follow InitializeComponent, because the controls have to exist
            // first.
            SetControlParent();
            // One font object is shared by the four time labels.
            this.StartMsg_Label.Font = this.EndMsg_Label.Font = this.DurationMsg_Label.Font = this.NowDuration_Label.Font = new Font("Microsoft Sans Serif", 9);
            this.Opacity = 0;
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.DoubleBuffer, true);//双缓冲    
            SetStyle(ControlStyles.UserPaint, true);//自己绘制    
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);//禁止擦除背景    
            UpdateStyles();

            // The handle drag events are wired here rather than in the designer; together the
            // down, move and up handlers form one drag cycle per handle.
            LeftButtom_IB.MouseDown += new MouseEventHandler(LeftButtom_IB_MouseDown);
            LeftButtom_IB.MouseMove += new MouseEventHandler(LeftButtom_IB_MouseMove);
            LeftButtom_IB.MouseUp += new MouseEventHandler(LeftButtom_IB_MouseUp);
            RightButtom_IB.MouseDown += new MouseEventHandler(RightButtom_IB_MouseDown);
            RightButtom_IB.MouseMove += new MouseEventHandler(RightButtom_IB_MouseMove);
            RightButtom_IB.MouseUp += new MouseEventHandler(RightButtom_IB_MouseUp);

        }

        /// <summary>
        /// 设置控件父控件
        /// </summary>
        private void SetControlParent()
        {
            // Moving the controls onto pic_main makes their transparent backgrounds show
            // pic_main's image instead of the form's background, since WinForms paints a
            // transparent control with its parent's background.
            this.Player_Panel.Parent = this.pic_main;
            this.progressBar.Parent = this.pic_main;
            this.Start_Label.Parent = this.pic_main;
            this.StartMsg_Label.Parent = this.pic_main;
            this.End_Label.Parent = this.pic_main;
            this.EndMsg_Label.Parent = this.pic_main;
            this.Play_IB.Parent = this.pic_main;
            this.Pause_IB.Parent = this.pic_main;
            this.Stop_IB.Parent = this.pic_main;
            this.OK_IB.Parent = this.pic_main;
            this.Cancel_IB.Parent = this.pic_main;
            this.Left_IB.Parent = this.pic_main;
            this.Right_IB.Parent = this.pic_main;
            this.panel_LeftRight.Parent = this.pic_main;
            this.NowDuration_Label.Parent = this.pic_main;
            this.Duration_Label.Parent = this.pic_main;
            this.DurationMsg_Label.Parent = this.pic_main;
            this.Profile_Lab.Parent = this.pic_main;
        }

        /// <summary>
        /// 初始化Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Clip_Load(object sender, EventArgs e)
        {
            // autoPlay is fixed at 0, so the playback-setup block below always runs.
            int autoPlay = 0;
            // Looks up the stored trim for this file. SingleOrDefault returns the default pair
            // (null key and value) when no key matches, and that pair prints as "[, ]", which is
            // taken as "nothing stored". Otherwise the value is the "start|end" string written by
            // GetNewFilePic.
            var k = ParamLists.dicClipVideo.SingleOrDefault(p => p.Key == ParamLists.fileStr);
            string[] temp = k.ToString() == "[, ]" ? null : k.Value.Split('|');
            this.Play_IB.Visible = false;
            this.Pause_IB.Visible = true;
            // Duration in whole seconds; for example, an m_Duration of 125,400,000 gives 125.
            VideoSeconds = Convert.ToInt32(ParamLists.dicTitle[ParamLists.fileStr].m_Duration / ConstRate);

            this.progressBar.VideoSecond = VideoSeconds;
            this.NowDuration_Label.Text = "00:00:00/" + ParamLists.returnFullTimes(VideoSeconds);
            this.DurationMsg_Label.Text = ParamLists.returnFullTimes(VideoSeconds);
            this.EndMsg_Label.Text = ParamLists.returnFullTimes(VideoSeconds);
            // Without a stored trim, the end defaults to the full length; the stored-trim branch
            // below overwrites it.
            ParamLists.endTime = VideoSeconds;
            //打开播放器
            Play_IB_Click(Play_IB, new EventArgs());
            // Play_IB_Click already sets VideoSeconds and progressBar.VideoSecond, so this repeats
            // the same values from the same source.
            VideoSeconds = Convert.ToInt32(ParamLists.dicTitle[ParamLists.fileStr].m_Duration / ConstRate);


            this.progressBar.VideoSecond = VideoSeconds;
            if (autoPlay == 0)
            {
                ParamLists.Playerstatus = ParamLists.PlayerStatus.Playing;
                ProgressBar_Scoll.Start();
                double edt = 0;
                double sdt = 0;
                if (temp != null)
                {
                    edt = Convert.ToDouble(temp[1]);
                    sdt = Convert.ToDouble(temp[0]);
                    // Maps the start second to a left-handle x over the bar's usable width (bar
                    // width minus thumb width, 403 - 15 = 388 with the designer sizes). For
                    // example, with sdt = 30 and a 120-second video: 30 * 388 / 120 = 97.
                    this.LeftButtom_IB.Left = Convert.ToInt32(sdt * (this.progressBar.Width - this.progressBar.BtnRect.Width) / VideoSeconds);
                    // The right handle's x adds the handle width and thumb width to the mapped
                    // end, the same offset RightButtom_IB_MouseMove subtracts. For example, edt =
                    // 90 on 120 seconds gives 291 + 18 + 15 = 324, and the move handler maps 324
                    // back to 90.
                    this.RightButtom_IB.Left = Convert.ToInt32(edt * (this.progressBar.Width - this.progressBar.BtnRect.Width) / VideoSeconds + this.RightButtom_IB.Width + this.progressBar.BtnRect.Width);
                    // A start of 0 can still round to a negative x, so it is clamped to the
                    // panel's left edge.
                    if (this.LeftButtom_IB.Left <= 0)
                    {
                        this.LeftButtom_IB.Left = 0;
                    }
                    ParamLists.startTime = sdt;
                    ParamLists.endTime = edt;
                    // Refreshes the start, end and duration labels from the restored values.
                    this.getClipDuration();
                }
                else
                {
                    // Only the start is reset here; the end keeps the full length set above.
                    ParamLists.startTime = 0;
                }
                // Registers this window to receive the player's notification messages handled in
                // WndProc.
                NativeMethods.Dvdmark_SetMessageHwind(Handle);
            }
        }

        /// <summary>
        /// 鼠标右键弹出系统菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c_MouseDown(object sender, MouseEventArgs e)
        {
            // On a right click, this sends a copy-data message with code 1900 to the window titled
            // "SetSkinMainFrm", carrying this form's title and handle and the clicked control's
            // type name; ControlName is left empty.
            if (e.Button == MouseButtons.Right)
            {
                string name = sender.GetType().Name;
                string controlName = string.Empty;
                WindowsSendMessage.TAGWINDOWSMESSAGE tagWindow = new WindowsSendMessage.TAGWINDOWSMESSAGE
                {
                    ControlName = controlName,
                    ControlType = name,
                    FormName = this.Text,
                    FormHandle = WindowsSendMessage.FindWindow(null, this.Text)
                };
                WindowsSendMessage.SendCopyData(WindowsSendMessage.FindWindow(null, "SetSkinMainFrm"), 1900, UtilityHelper.StructToBytes(tagWindow));
            }
        }

        /// <summary>
        /// 消息函数
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // Several non-client messages are answered here without calling base.WndProc, which
            // keeps Windows from drawing or acting on its own frame for this borderless form.
            switch (m.Msg)
            {
                // A restore starts Scoll_timer, whose tick makes the form opaque; a minimize makes
                // it transparent again.
                case 0x0005://WM_SIZE
                    switch (m.WParam.ToInt32())                                //检查wParam
                    {
                        case 0://还原
                            Scoll_timer.Start();
                            break;
                        case 1://最小化
                            this.Opacity = 0;
                            break;
                        default:
                            break;
                    }
                    break;
                // Swallowed, so the default non-client size calculation never runs.
                case 0x0083://WM_NCCALCSIZE
                    break;
                case Win32.WM_NCHITTEST:
                    // Hit-testing decides whether a press drags or resizes the window; see the
                    // WM_NCHITTEST method.
                    WM_NCHITTEST(ref m);
                    break;
                case 0x0085://WM_NCPAINT
                    break;
                // This is not passed to base in either case; on deactivation (wParam zero) the
                // result is 1.
                case Win32.WM_NCACTIVATE:
                    if (m.WParam == IntPtr.Zero)
                    {
                        m.Result = new IntPtr(1);
                    }
                    break;
                // The hit test reports the caption almost everywhere, so a double-click would
                // otherwise maximize the window; this message is swallowed.
                case 0x00A3://WM_NCLBUTTONDBLCLK
                    m.Result = IntPtr.Zero;
                    break;
                // Answered with 0 and not passed to the base handler.
                case 1025:
                    m.Result = new IntPtr(0);
                    break;
                // Tears down the decoder and puts the controls into the stopped layout (Play
                // shown, Stop disabled, position 0). It does not change ParamLists.Playerstatus.
                case 1026:
                    {
                        NativeMethods.DecoderDestroy(decoderPtr);
                        decoderPtr = IntPtr.Zero;
                        this.Pause_IB.Visible = false;
                        this.Play_IB.Visible = true;
                        this.Play_IB.Enabled = true;
                        this.Stop_IB.Enabled = false;
                        ProgressBar_Scoll.Stop();
                        progressBar.CurrentSecond = 0;
                        this.NowDuration_Label.Text = ParamLists.returnFullTimes(0) + "/" + ParamLists.returnFullTimes(VideoSeconds);
                        break;
                    }
                // Loops playback: seeking to 0 and resuming restarts the video from its beginning.
                case MSG_RENDER_END:
                    {
                        NativeMethods.Dvdmark_RenderSeek(0);
                        NativeMethods.DvdMark_Resume();
                        break;
                    }
                // Swallowed without a result.
                case 1544:
                    break;
                default:
                    // Every message not listed above gets normal form handling.
                    base.WndProc(ref m);
                    break;
            }
        }

        /// <summary>
        /// 显示隐藏窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Scoll_timer_Tick(object sender, EventArgs e)
        {
            // Becomes visible only once, after the restore that started the timer; stopping the
            // timer prevents repeats.
            this.Opacity = 1;
            Scoll_timer.Stop();
        }

        /// <summary>
        /// 窗体边框命中测试
        /// </summary>
        /// <param name="m"></param>
        private void WM_NCHITTEST(ref Message m)
        {
            // LParam holds screen coordinates packed as low and high words; they are converted to
            // client coordinates before comparing them with the 8-pixel border bands.
            int x = (int)m.LParam;
            Point point = new Point(Win32.LOWORD(x), Win32.HIWORD(x));
            point = PointToClient(point);
            // When resizing is enabled, an 8-pixel band on each edge maps to the matching resize
            // code and corners take priority, so (3, 3) gives HTTOPLEFT and (3, 200) gives HTLEFT.
            // The interior stays a caption.
            if (this._IsResize)
            {
                if (point.X <= 8)
                {
                    if (point.Y <= 8)
                    {
                        m.Result = new IntPtr(Win32.HTTOPLEFT);
                        return;
                    }
                    if (point.Y > base.Height - 8)
                    {
                        m.Result = new IntPtr(Win32.HTBOTTOMLEFT);
                        return;
                    }
                    m.Result = new IntPtr(Win32.HTLEFT);
                    return;
                }
                else if (point.X >= base.Width - 8)
                {
                    if (point.Y <= 8)
                    {
                        m.Result = new IntPtr(Win32.HTTOPRIGHT);
                        return;
                    }
                    if (point.Y >= base.Height - 8)
                    {
                        m.Result = new IntPtr(Win32.HTBOTTOMRIGHT);
                        return;
                    }
                    m.Result = new IntPtr(Win32.HTRIGHT);
                    return;
                }
                else
                {
                    if (point.Y <= 8)
                    {
                        m.Result = new IntPtr(Win32.HTTOP);
                        return;
                    }
                    if (point.Y >= base.Height - 8)
                    {
                        m.Result = new IntPtr(Win32.HTBOTTOM);
                        return;
                    }
                    m.Result = new IntPtr(Win32.HTCAPTION);
                    return;
                }
            }
            else
            {
                // With resizing off, every point is a caption, so pressing anywhere on the form
                // drags it.
                m.Result = new IntPtr(Win32.HTCAPTION);
            }
        }


        /// <summary>
        ///检测控件是否在父窗体范围内
        /// </summary>
        /// <param name="c">检测对象</param>
        private void ControlLocality(Control c)
        {
            #region 窗体控制控件边界
            // Each edge that is crossed hides the control and moves it back inside its parent; the
            // control stays hidden until something sets Visible again.
            if (c.Location.X < 0)
            {
                c.Visible = false;
                c.Left = 0;
            }
            if (c.Location.Y < 0)
            {
                c.Visible = false;
                c.Top = 0;
            }
            if (c.Location.X + c.Width > c.Parent.Width)
            {
                c.Visible = false;
                // A right-edge overflow puts the control just left of the right handle, not
                // against the parent's edge as in ControlLocalityRight.
                c.Left = this.RightButtom_IB.Location.X - c.Width;
            }
            if (c.Location.Y + c.Height > c.Parent.Height)
            {
                c.Visible = false;
                c.Top = c.Parent.Height - c.Height;
            }
            #endregion
        }

        /// <summary>
        /// 判断是否Right控件边界
        /// </summary>
        /// <param name="c"></param>
        private void ControlLocalityRight(Control c)
        {
            #region 右边控件是否在父控件内
            if (c.Location.X < 0)
            {
                c.Visible = false;
                c.Left = 0;
            }
            if (c.Location.Y < 0)
            {
                c.Visible = false;
                c.Top = 0;
            }
            if (c.Location.X + c.Width > c.Parent.Width)
            {
                c.Visible = false;
                // Unlike ControlLocality, a right-edge overflow here aligns the control to the
                // parent's right edge.
                c.Left = c.Parent.Width - c.Width;
            }
            if (c.Location.Y + c.Height > c.Parent.Height)
            {
                c.Visible = false;
                c.Top = c.Parent.Height - c.Height;
            }
            #endregion
        }
        #endregion

        #region 右键菜单Click事件

        /// <summary>
        /// 左边链接鼠标UP
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LeftButtom_IB_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends the drag. If the player isn't stopped, the progress position jumps to the new
            // start. IsMove makes the next ScollLactionChange seek the native player there and
            // resume, which also restarts ProgressBar_Scoll, stopped at mouse-down.
            _IsMouseDownLeft = false;
            if (ParamLists.Playerstatus != ParamLists.PlayerStatus.Stopped)
                progressBar.CurrentSecond = (int)ParamLists.startTime;
            progressBar.IsMove = true;
        }

        /// <summary>
        /// 左边链接MouseMove
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LeftButtom_IB_MouseMove(object sender, MouseEventArgs e)
        {
            if (_IsMouseDownLeft)
            {
                // New x is the old left plus the cursor's change since mouse-down. The second is x
                // scaled over the usable bar width; for example, x = 97 on a 120-second video
                // gives 120 * 97 / 388 = 30, using integer division.
                int x = LeftButtom_IB.Left + (e.X - _oXClickedLeft);
                int CurrenSecond = this.progressBar.VideoSecond * x / ((progressBar.Width - progressBar.BtnRect.Width));
                // Dragging past the left edge pins both the pixel and the second to zero.
                if (CurrenSecond < 0 || x < 0)
                {
                    CurrenSecond = 0;
                    x = 0;
                }
                // The start must stay at least one second before the end. On reaching the end, it
                // snaps to end - 1 and the handle is placed just left of the right handle, using
                // the same thumb-plus-handle offset as the right handle's mapping.
                if (CurrenSecond >= ParamLists.endTime)
                {
                    CurrenSecond = (int)(ParamLists.endTime - 1);
                    x = this.RightButtom_IB.Left - progressBar.BtnRect.Width - LeftButtom_IB.Width;
                }
                // While stopped, the bar keeps showing 0 and only the trim values change.
                if (ParamLists.Playerstatus != ParamLists.PlayerStatus.Stopped)
                    progressBar.CurrentSecond = CurrenSecond;
                LeftButtom_IB.Left = x;
                ParamLists.startTime = CurrenSecond;
                // Called on every move, so the start, end and duration labels follow the drag
                // live.
                this.getClipDuration();
            }

        }

        /// <summary>
        /// 左边链接鼠标Down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LeftButtom_IB_MouseDown(object sender, MouseEventArgs e)
        {
            _IsMouseDownLeft = true;
            _oXClickedLeft = e.X;
            // Stops polling so the timer cannot overwrite the bar while the handle is dragged;
            // playback is paused natively, but Playerstatus is left as it was.
            ProgressBar_Scoll.Stop();
            if (ParamLists.Playerstatus == ParamLists.PlayerStatus.Playing)
            {
                NativeMethods.DvdMark_Pause();
            }
        }

        /// <summary>
        /// 裁剪鼠标进入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LeftButtom_IB_MouseEnter(object sender, EventArgs e)
        {
            // Hover cursor feedback; the same pair of handlers is used for the right handle.
            this.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// 裁剪鼠标离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LeftButtom_IB_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 右边链接鼠标UP
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RightButtom_IB_MouseUp(object sender, MouseEventArgs e)
        {
            _IsMouseDownRight = false;
            // Mirrors the left handle's mouse-up: the bar jumps to the new end, and IsMove makes
            // the next position change seek and resume playback.
            if (ParamLists.Playerstatus != ParamLists.PlayerStatus.Stopped)
                progressBar.CurrentSecond = (int)ParamLists.endTime;
            this.progressBar.IsMove = true;
        }

        /// <summary>
        /// 右边链接鼠标MouseMove
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RightButtom_IB_MouseMove(object sender, MouseEventArgs e)
        {
            if (_IsMouseDownRight)
            {
                // Clamps x between the left handle's right edge plus one thumb width and the
                // panel's client width minus this handle's width, so the handles cannot cross and
                // the right one cannot leave the panel.
                int x = RightButtom_IB.Left + (e.X - _oXClickedRight);
                int w = this.RightButtom_IB.Width;
                x = x < this.LeftButtom_IB.Location.X + this.LeftButtom_IB.Width + this.progressBar.BtnRect.Width ?
                    this.LeftButtom_IB.Location.X + this.LeftButtom_IB.Width + this.progressBar.BtnRect.Width :
                         x + w > this.LeftButtom_IB.Parent.ClientRectangle.Width ?
                          this.LeftButtom_IB.Parent.ClientRectangle.Width - w : x;
                this.RightButtom_IB.Left = x;
                // Inverse of the mapping in Clip_Load: it removes the left-handle width and thumb
                // width, scales over the usable width, then adds 1. For example, x = 324 on 120
                // seconds gives 120 * 290 / 388 = 89, then 90.
                int CurrentSecond = this.progressBar.VideoSecond * (x - this.LeftButtom_IB.Width - this.progressBar.BtnRect.Width)
                    / (progressBar.Width - progressBar.BtnRect.Width);
                CurrentSecond++;
                // Keeps the end at least one second past the start.
                if (CurrentSecond <= ParamLists.startTime)
                {
                    CurrentSecond = (int)ParamLists.startTime + 1;
                }
                // The upper clamp uses the title's full duration, read again here rather than
                // taken from VideoSeconds.
                int VideoSecond = Convert.ToInt32(ParamLists.dicTitle[ParamLists.fileStr].m_Duration / ConstRate);
                if (CurrentSecond > VideoSecond)
                {
                    CurrentSecond = VideoSecond;
                }
                // Unlike the left handle, this updates the bar even when the player is stopped.
                progressBar.CurrentSecond = CurrentSecond;
                ParamLists.endTime = CurrentSecond;
                this.getClipDuration();
            }
        }

        /// <summary>
        /// 裁剪鼠标Down
        /// </summary>
        ///<param name="sender"></param>
        /// <param name="e"></param>
        private void RightButtom_IB_MouseDown(object sender, MouseEventArgs e)
        {
            _IsMouseDownRight = true;
            _oXClickedRight = e.X;
            ProgressBar_Scoll.Stop();
            if (ParamLists.Playerstatus == ParamLists.PlayerStatus.Playing)
            {
                NativeMethods.DvdMark_Pause();
            }
        }

        /// <summary>
        /// 裁剪鼠标进入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RightButtom_IB_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// 裁剪鼠标离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RightButtom_IB_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 设置开始click
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"></param>
        private void Left_IB_Click(object sender, EventArgs e)
        {
            // Sets the start to the current playback second and moves the left handle to the
            // progress thumb's x. Nothing happens when the handles are already closer than
            // LeftWidth pixels or when the current second is not before the end.
            int currentSecond = this.progressBar.CurrentSecond;
            int lbtnleft = progressBar.BtnRect.Left;
            if (this.RightButtom_IB.Left - this.LeftButtom_IB.Left < LeftWidth || currentSecond >= ParamLists.endTime) return;
            if (lbtnleft < 0) lbtnleft = 0;
            this.LeftButtom_IB.Left = lbtnleft;
            ParamLists.startTime = currentSecond;
            this.getClipDuration();
        }

        /// <summary>
        /// 设置结束click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Right_IB_Click(object sender, EventArgs e)
        {
            // Tentatively moves the right handle to the thumb's x plus LeftWidth. If that leaves
            // less than LeftWidth pixels to the left handle, the old position is restored and the
            // end is left unchanged.
            int tempvalue = this.RightButtom_IB.Left;
            this.RightButtom_IB.Left = progressBar.BtnRect.Left + LeftWidth;
            if (this.RightButtom_IB.Left - this.LeftButtom_IB.Left < LeftWidth)
            {
                this.RightButtom_IB.Left = tempvalue;
                return;
            }
            // The end is taken from the bar's current second, not from the new handle position.
            ParamLists.endTime = progressBar.CurrentSecond;
            this.getClipDuration();
        }

        /// <summary>
        /// 滚动条移动值改变
        /// </summary>
        /// <param name="currentValue"></param>
        private void progressBar_ScollLactionChange(int currentValue)
        {

            // IsMove is set by a handle mouse-up. Only that next position change seeks the player,
            // to the second plus half a second (30 becomes 30,500,000 units), resumes it and
            // restarts polling. The flag is then cleared so ordinary timer updates do not seek.
            if (this.progressBar.IsMove)
            {
                long second = currentValue * ConstRate + 500000L;
                NativeMethods.Dvdmark_RenderSeek(second < 0 ? 0 : second);
                NativeMethods.DvdMark_Resume();
                ProgressBar_Scoll.Start();
                this.progressBar.IsMove = false;
            }
            // Any position change switches the buttons to the playing layout and refreshes the
            // "now/total" label.
            this.Pause_IB.Visible = true;
            this.Play_IB.Visible = false;
            this.NowDuration_Label.Text = ParamLists.returnFullTimes(currentValue) + "/" + ParamLists.returnFullTimes(VideoSeconds);
        }

        /// <summary>
        /// 滚动条按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void progressBar_MouseDown(object sender, MouseEventArgs e)
        {
            // Stops polling while the user presses on the bar, so the timer does not fight the
            // pointer.
            ProgressBar_Scoll.Stop();
        }


        /// <summary>
        /// 播放进度滚动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProgressBar_Scoll_Tick(object sender, EventArgs e)
        {
            // The native position is in ConstRate units and is turned into whole seconds for the
            // bar and label.
            progressBar.CurrentSecond = Convert.ToInt32(NativeMethods.DvdMark_GetCurrentTime() / ConstRate);
            this.NowDuration_Label.Text = ParamLists.returnFullTimes(progressBar.CurrentSecond) + "/" + ParamLists.returnFullTimes(VideoSeconds);
        }

        /// <summary>
        /// 取消按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cancel_IB_Click(object sender, EventArgs e)
        {
            // After closing, this waits until no thread holds Forms.usingThread, which GetNewPic
            // raises while it removes an old picture thread's entry. The wait runs on the UI
            // thread and blocks it in 1 ms sleeps.
            this.Close();
            ParamLists.isClip = false;
            while (Forms.usingThread > 0)
            {
                Thread.Sleep(1);
            }
        }
        /// <summary>
        /// 确定按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OK_IB_Click(object sender, EventArgs e)
        {
            try
            {
                // The duration label, kept up to date by getClipDuration, is the check for an
                // empty clip, so a trim of zero whole seconds is refused.
                if (this.DurationMsg_Label.Text == "00:00:00")
                {
                    MsgBox.Show("Information", "\r\n\r\n\r\nThe length of clip is 0 please reset", MsgButtons.OK);
                    return;
                }
                // Closing fires Clip_FormClosed, which stops the player before the worker thread
                // starts.
                this.Close();
                Thread t = new Thread(new ParameterizedThreadStart(GetNewFilePic));
                t.SetApartmentState(ApartmentState.STA);
                t.IsBackground = true;
                t.Name = "CreatePic"+Path.GetFileNameWithoutExtension(ParamLists.fileStr);
                // GetNewFilePic runs concurrently with the two lines below, which set isClip and
                // the menu entry's length from the same start and end values.
                t.Start();
                ParamLists.isClip = true;
                currCustomMenuIten.FileDuration = ParamLists.endTime - ParamLists.startTime;
            }
            catch (Exception ex)
            {
                MsgBox.Show("Information", "\r\n\r\n" + ex.Message, MsgButtons.OK);
            }
        }
        /// <summary>
        /// Decides whether the pictures must be rebuilt, then records the trim. A rebuild is needed
        /// when the stored start differs from the new one, or, with nothing stored, when the start
        /// is past 0; a clip shorter than 30 seconds always triggers it. The trim is then written
        /// to dicClipVideo and dicDuration.
        /// </summary>
        private void GetNewFilePic(object o)
        {
            if (ParamLists.dicClipVideo.Count != 0)
            {
                var k = ParamLists.dicClipVideo.SingleOrDefault(p => p.Key == ParamLists.fileStr);
                string[] temp = k.ToString() == "[, ]" ? null : k.Value.Split('|');
                if (temp != null)
                {
                    // The comparison is made on strings, so the stored start must have been
                    // written with the same ToString form used at the end of this method.
                    if (temp[0] != ParamLists.startTime.ToString() || ParamLists.endTime - ParamLists.startTime < 30)
                    {
                        GetNewPic();
                    }
                }
                else
                {
                    if (ParamLists.startTime > 0 || ParamLists.endTime - ParamLists.startTime < 30)
                    {
                        GetNewPic();
                    }
                }
            }
            else
            {
                if (ParamLists.startTime > 0 || ParamLists.endTime - ParamLists.startTime < 30)
                {
                    GetNewPic();
                }
            }
            // Remove-then-Add replaces any earlier entry, so each file keeps exactly one
            // "start|end" string, the format Clip_Load and Play_IB_Click split on '|'.
            if (ParamLists.dicClipVideo.ContainsKey(ParamLists.fileStr))
            {
                ParamLists.dicClipVideo.Remove(ParamLists.fileStr);
            }
            ParamLists.dicClipVideo.Add(ParamLists.fileStr, ParamLists.startTime + "|" + ParamLists.endTime);
            if (ParamLists.dicDuration.ContainsKey(ParamLists.fileStr))
            {
                ParamLists.dicDuration.Remove(ParamLists.fileStr);
            }
            // The stored duration is end minus start, truncated to whole seconds.
            ParamLists.dicDuration.Add(ParamLists.fileStr, (long)(ParamLists.endTime - ParamLists.startTime));
            // Marks the project as changed.
            ParamLists.CheckSaveProject = true;
        }
        private void GetNewPic()
        {
            // If a picture thread for this file is already registered, it is interrupted and
            // polled every 100 ms until it ends. Its entry is then removed while Forms.usingThread
            // is raised, which is the counter Cancel_IB_Click waits on.
            if (Forms.SaveCreatePicThread.ContainsKey(ParamLists.fileStr))
            {
                var v = Forms.SaveCreatePicThread[ParamLists.fileStr];
                v.Interrupt();
                while (v.IsAlive)
                {
                    Thread.Sleep(100);
                }
                Forms.usingThread++;
                if (Forms.SaveCreatePicThread.ContainsKey(ParamLists.fileStr))
                {
                    Forms.SaveCreatePicThread.Remove(ParamLists.fileStr);
                }
                Forms.usingThread--;
            }
            Thread th = new Thread(new ParameterizedThreadStart(BurnNewPicture));
            th.SetApartmentState(ApartmentState.STA);
            th.IsBackground = true;
            th.Name = "CreatePic" + Path.GetFileNameWithoutExtension(ParamLists.fileStr);
            // Start and end pass through as strings because the thread takes one object argument;
            // BurnNewPicture parses them back with Double.Parse.
            string[] objs = new string[] { ParamLists.fileStr, ParamLists.startTime.ToString(), ParamLists.endTime.ToString() };
            th.Start(objs);
        }

        /// <summary>
        /// 截剪图片
        /// </summary>
        /// <param name="o"></param>
        private void BurnNewPicture(object o)
        {
            string[] strs = o as string[];
            string filePath = strs[0];
            double stime = Double.Parse(strs[1]);
            double etime = Double.Parse(strs[2]);
            // Frame folder per file under ConvertPath\FramPic, named after the file without its
            // extension. Any existing folder is deleted with its contents and recreated empty
            // before the new frames are written.
            string opath = ParamLists.ConvertPath + "FramPic" + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(filePath).Trim();
            if (Directory.Exists(opath))
            {
                Directory.Delete(opath, true);
            }
            Directory.CreateDirectory(opath);
            // A timestamp prefix gives each new thumbnail a distinct file name, so it never
            // collides with the thumbnail it replaces.
            var thumbnailPath = ParamLists.ConvertPath + DateTime.Now.ToString("yyyyMMddhhmmssffff") + Path.GetFileNameWithoutExtension(filePath) + ".bmp";
            if (ParamLists.dicTitle.ContainsKey(filePath))
            {
                IntPtr decoderPtr = IntPtr.Zero;
                IntPtr ifile = Marshal.StringToHGlobalUni(filePath);
                IntPtr ofile = Marshal.StringToHGlobalUni(thumbnailPath);
                // Writes a single frame at the trim start to thumbnailPath. The two unmanaged
                // strings are freed and the decoder destroyed right after, whether or not a file
                // was produced.
                NativeMethods.GetMediaInfo2(ifile, ofile, out decoderPtr, (long)ParamLists.startTime * ConstRate);
                Marshal.FreeHGlobal(ifile);
                Marshal.FreeHGlobal(ofile);
                NativeMethods.DecoderDestroy(decoderPtr);
                // Only when the frame was actually written is the old thumbnail replaced. It is
                // swapped in listThumbnail at the same index, updated in dicTitle, copied as a
                // 41x30 menu icon plus a full bitmap, and re-added to DicTitleImage, and then
                // UpdateImage is raised.
                if (File.Exists(thumbnailPath))
                {
                    int index = ParamLists.listThumbnail.IndexOf(ParamLists.dicTitle[filePath].m_Thumbnail);
                    if (ParamLists.DicTitleImage.ContainsKey(filePath))
                    {
                        ParamLists.DicTitleImage.Remove(filePath);
                    }
                    ParamLists.listThumbnail.Remove(ParamLists.dicTitle[filePath].m_Thumbnail);
                    var oldTitelInfo = ParamLists.dicTitle[filePath];
                    oldTitelInfo.m_Thumbnail = thumbnailPath;
                    ParamLists.dicTitle[filePath] = oldTitelInfo;
                    ParamLists.listThumbnail.Insert(index, thumbnailPath);
                    // The using block releases the file image once the resized copy is made.
                    using (Image image = Image.FromFile(thumbnailPath))
                        currCustomMenuIten.Thumbnail = new Bitmap(image, new Size(41, 30));
                    currCustomMenuIten.ThumbnailPath = thumbnailPath;
                    currCustomMenuIten.Originalbmp = new Bitmap(thumbnailPath);
                    if (ParamLists.DicTitleImage.ContainsKey(filePath))
                    {
                        ParamLists.DicTitleImage.Remove(filePath);
                    }
                    ParamLists.DicTitleImage.Add(filePath, Image.FromFile(thumbnailPath));
                    if (UpdateImage != null)
                        UpdateImage(this, EventArgs.Empty);
                }
            }

            ConvertOption option = new ConvertOption();
            // The output pattern numbers the frames as 1.bmp, 2.bmp and so on inside the frame
            // folder, at 320x240 with audio disabled.
            option.outfile = opath + @"\%d.bmp";
            option.format = "image2";
            option.target = "";
            option.device = 0;
            option.vcodec = "bmp";
            option.video_bitrate = 0;
            option.frame_num = 1;
            option.frame_den = 10;
            option.width = 320;
            option.height = 240;
            option.aspect_width = 1;
            option.aspect_height = 1;
            option.video_disable = 0;
            option.unregistered = 0;
            string watermark = "";
            // MenuType 4 and 2 select watermark2.png from the application folder; every other menu
            // type uses watermark.png.
            if (ParamLists.MenuType == 4 || ParamLists.MenuType == 2)
            {
                watermark = Application.StartupPath + @"\watermark2.png";
            }
            else
            {
                watermark = Application.StartupPath + @"\watermark.png";
            }
            option.logofile = watermark;
            option.audio_disable = 1;

            int lOption = Marshal.SizeOf(option);
            // The native side receives the structure's marshaled size in cbSize, so it is set
            // before the copy into unmanaged memory.
            option.cbSize = lOption;
            var converterOption = Marshal.AllocHGlobal(lOption);
            Marshal.StructureToPtr(option, converterOption, false);



            MediaItem Item = CurrMediaItem;
            Item.AudioDisable = 1;
            int lItem = Marshal.SizeOf(Item);
            // Frames cover at most 30 seconds from the trim start. For example, a start of 10 and
            // an end of 100 give 10 to 40 seconds, while 10 to 25 keeps 25. Seconds are truncated
            // to whole values before scaling.
            Item.MediaStartPos = (long)stime * ConstRate;
            Item.MediaEndPos = (etime - stime) >= 30 ? (long)(stime + 30) * ConstRate : (long)etime * ConstRate;
            IntPtr itemPtr = Marshal.AllocHGlobal(lItem);
            Marshal.StructureToPtr(Item, itemPtr, false);

            var pProcessor = NativeMethods.VideoConverter_CreateConverterObj();
            // The conversion runs on this worker thread. Both unmanaged buffers are freed
            // afterwards whatever the result, and only a return of 0 records the frame folder.
            int ret = NativeMethods.VideoConverter_ConvertOnCurThread(pProcessor, itemPtr, 1, converterOption, IntPtr.Zero, 500, 480, IntPtr.Zero);
            Marshal.FreeHGlobal(itemPtr);
            Marshal.FreeHGlobal(converterOption);
            if (ret == 0)
            {
                lock (ParamLists.DicFilePic)
                {
                    // The folder is recorded only if the file has no entry yet (same "[, ]" test
                    // as above). The Forms.UsingDicFilePic counter is also waited on and raised
                    // around the update, in addition to the lock.
                    var dicFilePic = ParamLists.DicFilePic.SingleOrDefault(k => k.Key == filePath);
                    string temp = dicFilePic.ToString() == "[, ]" ? null : dicFilePic.Value;
                    if (temp == null)
                    {
                        while (Forms.UsingDicFilePic > 0)
                        {
                            Thread.Sleep(1);
                        }
                        Forms.UsingDicFilePic++;
                        if (ParamLists.DicFilePic.ContainsKey(filePath))
                        {
                            ParamLists.DicFilePic.Remove(filePath);
                        }
                        ParamLists.DicFilePic.Add(filePath, opath);
                        Forms.UsingDicFilePic--;
                    }
                }
            }
        }
        #endregion

        #region 按钮点击事件

        /// <summary>
        /// 播放按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Play_IB_Click(object sender, EventArgs e)
        {
            // Paused playback is resumed in place. Any other status builds a new native render of
            // the file, which is how Clip_Load opens the player.
            if (ParamLists.Playerstatus == ParamLists.PlayerStatus.Paused)
            {
                NativeMethods.DvdMark_Resume();
                ParamLists.Playerstatus = ParamLists.PlayerStatus.Playing;
                ProgressBar_Scoll.Start();
            }
            else
            {
                if (ParamLists.fileStr != "")
                {
                    // Copies the fields of CurrMediaItem into a new item, crops to the source's
                    // own width and height, and sets full volume with no fades. It is then
                    // marshaled to unmanaged memory for the render call and freed immediately
                    // after.
                    MediaItem Item = new MediaItem();
                    Item.Cbsize = CurrMediaItem.Cbsize;
                    Item.FileName = CurrMediaItem.FileName;
                    Item.Info = CurrMediaItem.Info;
                    Item.MediaStartPos = CurrMediaItem.MediaStartPos;
                    Item.MediaEndPos = CurrMediaItem.MediaEndPos;
                    Item.CropW = CurrMediaItem.Info.m_Width;
                    Item.CropH = CurrMediaItem.Info.m_Height;
                    Item.VideoDisable = CurrMediaItem.VideoDisable;
                    Item.AudioDisable = CurrMediaItem.AudioDisable;
                    Item.Volume = 1.0F;
                    Item.FadeOut_length = 0;
                    Item.FadeIn_length = 0;
                    int lItem = Marshal.SizeOf(Item);
                    IntPtr itemPtr = Marshal.AllocHGlobal(lItem);
                    Marshal.StructureToPtr(Item, itemPtr, false);

                    // Renders into Player_Panel's window handle at the panel's current size.
                    NativeMethods.VideoConverter_Render(itemPtr, Player_Panel.Handle, Player_Panel.Width, Player_Panel.Height, 1, IntPtr.Zero, Player_Panel.Width, Player_Panel.Height);
                    Marshal.FreeHGlobal(itemPtr);
                    int PlayMediaStartPos = 0;
                    var k = ParamLists.dicClipVideo.SingleOrDefault(p => p.Key == ParamLists.fileStr);
                    string[] temp = k.ToString() == "[, ]" ? null : k.Value.Split('|');
                    if (temp != null)
                    {
                        // Playback opens at the stored trim start when one exists, otherwise at 0.
                        PlayMediaStartPos = Convert.ToInt32(temp[0]);
                    }
                    NativeMethods.Dvdmark_RenderSeek(PlayMediaStartPos * ConstRate);
                    VideoSeconds = Convert.ToInt32(ParamLists.dicTitle[ParamLists.fileStr].m_Duration / ConstRate);
                    progressBar.VideoSecond = VideoSeconds;
                    ProgressBar_Scoll.Start();
                    ParamLists.Playerstatus = ParamLists.PlayerStatus.Playing;
                }
                // Registration runs whenever playback is not resumed from pause, even if fileStr
                // is empty.
                NativeMethods.Dvdmark_SetMessageHwind(Handle);
            }
            // Both branches end in the playing layout, with every trim control enabled again after
            // Stop_IB_Click disabled them.
            this.Player_Panel.Visible = true;
            this.Pause_IB.Visible = true;
            this.Play_IB.Visible = false;
            this.Stop_IB.Enabled = true;
            this.progressBar.Enabled = true;
            this.LeftButtom_IB.Enabled = true;
            this.RightButtom_IB.Enabled = true;
            this.Left_IB.Enabled = true;
            this.Right_IB.Enabled = true;
        }

        /// <summary>
        /// 暂停
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Pause_IB_Click(object sender, EventArgs e)
        {
            // Pausing stops position polling, so the bar holds its place until Play resumes it.
            NativeMethods.DvdMark_Pause();
            this.Pause_IB.Visible = false;
            this.Play_IB.Visible = true;
            this.Play_IB.Enabled = true;
            ProgressBar_Scoll.Stop();
            ParamLists.Playerstatus = ParamLists.PlayerStatus.Paused;
        }

        /// <summary>
        /// 停止
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Stop_IB_Click(object sender, EventArgs e)
        {
            // Aborts native playback, returns the bar to 0 and disables it, and disables the
            // handles and set buttons until Play is pressed. It is also called with null arguments
            // from Clip_FormClosed.
            NativeMethods.DvdMark_Abort();
            ProgressBar_Scoll.Stop();
            progressBar.CurrentSecond = 0;
            progressBar.Enabled = false;
            this.NowDuration_Label.Text = ParamLists.returnFullTimes(0) + "/" + ParamLists.returnFullTimes(VideoSeconds);
            this.Play_IB.Visible = true;
            this.Play_IB.Enabled = true;
            this.Pause_IB.Visible = false;
            this.Stop_IB.Enabled = false;
            this.LeftButtom_IB.Enabled = false;
            this.RightButtom_IB.Enabled = false;
            this.Left_IB.Enabled = false;
            this.Right_IB.Enabled = false;
            ParamLists.Playerstatus = ParamLists.PlayerStatus.Stopped;
        }


        /// <summary>
        /// 获取播放的持续时间
        /// </summary>
        public void getClipDuration()
        {
            // An end before the start is pulled up to the start, so the duration shown is never
            // negative.
            if (ParamLists.endTime < ParamLists.startTime)
            {
                ParamLists.endTime = ParamLists.startTime;
            }
            // The three labels show whole seconds; Convert.ToInt32 rounds fractional values. The
            // duration label is the one OK_IB_Click checks for a zero-length clip.
            this.DurationMsg_Label.Text = ParamLists.returnFullTimes(Convert.ToInt32(ParamLists.endTime - ParamLists.startTime));
            this.StartMsg_Label.Text = ParamLists.returnFullTimes(Convert.ToInt32(ParamLists.startTime));
            this.EndMsg_Label.Text = ParamLists.returnFullTimes(Convert.ToInt32(ParamLists.endTime));
        }
        #endregion

        #region 点击关闭窗体

        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Clip_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the form always aborts the native player through the same path as the Stop
            // button.
            Stop_IB_Click(null, null);
        }
        #endregion

        #region 画线
        /// <summary>
        /// 划线
        /// </summary>
        private void DrawLine()
        {
            // Draws straight onto the panel through CreateGraphics: grey lines on the part of the
            // track outside the handles, and a blue line between them. Drawing done this way is
            // lost on the next repaint.
            this.panel_LeftRight.CreateGraphics().DrawLine(new Pen(Color.FromArgb(193, 201, 212), 2)
            , new Point(0, this.LeftButtom_IB.Height / 2), new Point(this.LeftButtom_IB.Left, this.LeftButtom_IB.Height / 2));
            this.panel_LeftRight.CreateGraphics().DrawLine(new Pen(Color.FromArgb(193, 201, 212), 2)
             , new Point(this.LeftButtom_IB.Right, this.LeftButtom_IB.Height / 2), new Point(this.panel_LeftRight.Width - this.LeftButtom_IB.Width, this.LeftButtom_IB.Height / 2));
            this.panel_LeftRight.CreateGraphics().DrawLine(new Pen(Color.Blue, 2)
            , new Point(this.LeftButtom_IB.Right, this.LeftButtom_IB.Height / 2), new Point(RightButtom_IB.Left, this.LeftButtom_IB.Height / 2));
        }

        /// <summary>
        /// 进度条重绘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panel_LeftRight_Paint(object sender, PaintEventArgs e)
        {
            // The repaint only draws the blue segment between the left handle's right edge and the
            // right handle's left edge, at half the left handle's height.
            using (Pen pen = new Pen(Color.Blue, 2))
                e.Graphics.DrawLine(pen
                       , new Point(this.LeftButtom_IB.Right, this.LeftButtom_IB.Height / 2),
                       new Point(RightButtom_IB.Left, this.LeftButtom_IB.Height / 2));
        }

        /// <summary>
        /// 左边滑块点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LeftButtom_IB_Click(object sender, EventArgs e)
        {

        }

        #endregion


    }
}
