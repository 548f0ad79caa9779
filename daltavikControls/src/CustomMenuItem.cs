/*
 * A Panel used as a list entry for one media file. It holds a thumbnail, a caption and an
 * ItemConfigInfo, and it hosts an audio-stream button with a drop-down menu. SetAudioStreamArr
 * fills that menu. Checking an entry writes the choice into ItemConfigInfos.MediaItemInfo, raises
 * MediaItemInfoChanged and unchecks the other entries. DefWndProc takes the raw left-button
 * messages: on press it captures the mouse and snapshots the control into BackImg, and while the
 * button is held it reports moves and the release in screen coordinates through Moudrp, MouDown
 * and MouUp. Setting Panelstate to 2 clears the value 2 on every other CustomMenuItem in the same
 * parent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Drawing.Drawing2D;
using CustControls;

namespace daltavik.Controls
{
    [Serializable]
    public class CustomMenuItem : Panel
    {
        /// <summary>
        /// Win32 mouse message ids handled in DefWndProc. The NC pair are the non-client versions,
        /// sent for presses on the window frame rather than the client area.
        /// </summary>
        private const Int32 WM_LBUTTONDOWN = 0x0201;
        private const Int32 WM_LBUTTONUP = 0x0202;
        public const Int32 WM_MOUSEMOVE = 0x0200;
        public const Int32 WM_NCLBUTTONDOWN = 0x00A1;
        public const Int32 WM_NCLBUTTONUP = 0x00A2;
        /// <summary>
        /// SetCapture sends every mouse message to this window until ReleaseCapture is called, so a
        /// drag keeps reporting moves and the release even after the pointer leaves the panel.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        public static extern IntPtr SetCapture(IntPtr handle);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        public static extern bool ReleaseCapture();

        private int panelstate;
        private ContextMenuStrip cmsAudioStreamSelect;

        private ImageButton audioStreamBtn;
        public ImageButton AudioStreamBtn
        {
            get { return audioStreamBtn; }
            set { audioStreamBtn = value; }
        }

        public int Panelstate
        {
            get { return panelstate; }
            // A value of 2 is exclusive among siblings: any other CustomMenuItem in
            // Parent.Controls that holds 2 is reset to 0 before this one takes it. Assigning 2
            // needs Parent to be set. Siblings are told apart by Name, so a sibling with the same
            // Name is left unchanged. Other values are stored without touching siblings.
            set
            {
                if (value == 2)
                {
                    for (int i = 0; i < this.Parent.Controls.Count; i++)
                    {
                        if (this.Name != this.Parent.Controls[i].Name)
                        {
                            CustomMenuItem temp = this.Parent.Controls[i] as CustomMenuItem;
                            if (temp != null)
                            {
                                if (temp.panelstate == 2)
                                {
                                    // Writes the field rather than the property, so clearing a
                                    // sibling does not rescan the parent and does not repaint that
                                    // sibling.
                                    temp.panelstate = 0;

                                }
                            }
                        }
                    }

                }

                panelstate = value;
            }
        }

        public int DragState = 0;
        private string caption;

        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        private string thumbnailPath;

        public string ThumbnailPath
        {
            get { return thumbnailPath; }
            set
            {
                thumbnailPath = value;
                // Repaints only when set from a non-UI thread, marshalled through Invoke. A set on
                // the UI thread stores the path with no refresh. Thumbnail and Originalbmp below
                // follow the same rule.
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(RefreshControl));
                }
            }
        }

        private System.Drawing.Bitmap thumbnail;

        private void RefreshControl()
        {
            this.Refresh();
        }

        public System.Drawing.Bitmap Thumbnail
        {
            get { return thumbnail; }
            set { thumbnail = value;
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(RefreshControl));
            }
            }
        }

        private System.Drawing.Bitmap originalbmp;

        public System.Drawing.Bitmap Originalbmp
        {
            get { return originalbmp; }
            set { originalbmp = value;
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new Action(RefreshControl));
                        }
            
            }
        }

        public double FileDuration;
        public int BtnState; //按钮模式
        public int BtnType; //按钮类型
        private Boolean M_BtnVisible;

        public System.Drawing.Bitmap BackImg;

        private bool isMouseDown;

        /// <summary>
        /// Turns on double buffering and creates an empty ItemConfigInfo. It places the 72x21 audio
        /// button at (55, 30) and builds the drop-down menu, which stays empty until
        /// SetAudioStreamArr runs.
        /// </summary>
        public CustomMenuItem()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
            _itemConfigInfo = new ItemConfigInfo();
            AudioStreamBtn = new ImageButton();
            AudioStreamBtn.Size = new System.Drawing.Size(72,21);
            AudioStreamBtn.BackColor = System.Drawing.Color.Transparent;
            AudioStreamBtn.Location = new System.Drawing.Point(55, 30);
            AudioStreamBtn.ForeColor = Color.Black;
            // Click opens the stream menu. MouseDown is forwarded to the parent CustomMenu, so a
            // press on the button still reaches the parent.
            AudioStreamBtn.Click += new EventHandler(AudioStreamBtn_Click);
            AudioStreamBtn.MouseDown += new MouseEventHandler(AudioStreamBtn_MouseDown);
            this.Controls.Add(AudioStreamBtn);
            cmsAudioStreamSelect = new System.Windows.Forms.ContextMenuStrip();
        }

        public bool IsMouseDown
        {
            get { return isMouseDown; }
            set { isMouseDown = value; this.Invalidate(); }
        }

        /// <summary>
        /// Item项配置信息
        /// </summary>
        private ItemConfigInfo _itemConfigInfo;
        public ItemConfigInfo ItemConfigInfos
        {
            get { return _itemConfigInfo; }
            set { _itemConfigInfo = value; }
        }

        /// <summary>
        /// 当媒体信息修改时触发该事件供字幕信息管理更新数据
        /// </summary>
        public event EventHandler MediaItemInfoChanged;
        public Boolean BtnVisible
        {
            get
            {
                return M_BtnVisible;
            }
            set
            {
                M_BtnVisible = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Appends one menu entry per stream after any existing entries, each tagged with its
        /// stream key; video files also get a leading "mute" entry tagged -1. A null or empty
        /// dictionary adds nothing, not even "mute". Because the entry matching selectedIndex is
        /// checked while it is being built, its CheckedChanged handler runs at once, so
        /// MediaItemInfo, MediaItemInfoChanged and the button text are updated during this call.
        /// </summary>
        public void SetAudioStreamArr(Dictionary<int,string> streams,int selectedIndex)
        {
            if (streams == null || streams.Count <= 0) return;
            // With audio disabled the selection becomes -1, so for a video only "mute" is checked.
            // For an audio file nothing is checked, because no entry is tagged -1.
            if (ItemConfigInfos.MediaItemInfo.AudioDisable == 1) selectedIndex = -1;
            if (IsVideo(ItemConfigInfos.MediaItemInfo.FileName))
                AddToolStripMenuItem("mute", selectedIndex, -1);
            foreach (int x in streams.Keys)
            {
                AddToolStripMenuItem(streams[x], selectedIndex, x);
            }
        }

        /// <summary>
        /// Null or empty names count as video. A name whose extension has fewer than three
        /// characters, such as ".a" or no extension, is not video. Otherwise the lowercased
        /// extension is searched as a substring of the list. "song.MP3" gives ".mp3", which is
        /// found, so the result is false. "clip.mp4" is not found, so it is true. ".mp" also
        /// matches because it occurs inside ".mp3".
        /// </summary>
        public static bool IsVideo(string fileName)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                const string audioPostfix = ".aac;.ac3;.aiff;.amr;.ape;.flac;.mp3;.mp2;.wav;.mka;.ra;.ogg;.wma;.m4a;.asf;.wv;.tta;.tak;.shn;.dts;.caf;.m4b;.mpc;.mka;.qcp;.amr;.awb;.voc;.vox";
                string postfix = System.IO.Path.GetExtension(fileName);
                if (postfix.Length > 2)
                {
                    return !audioPostfix.Contains(postfix.ToLower());
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// The CheckedChanged handler is attached before Checked is set, so the initial selection
        /// goes through tsmiTemp_CheckedChanged like a user choice.
        /// </summary>
        private void AddToolStripMenuItem(string text, int selectedIndex, int item)
        {
            ToolStripMenuItem menuItem = new ToolStripMenuItem(text);
            menuItem.Tag = item;
            menuItem.Click += new EventHandler(tsmiTemp_Click);
            menuItem.CheckedChanged += new EventHandler(tsmiTemp_CheckedChanged);
            if (item == selectedIndex) menuItem.Checked = true;
            cmsAudioStreamSelect.Items.Add(menuItem);
        }
        /// <summary>
        /// Gives the menu radio behaviour. Clicking an unchecked entry checks it, which sets off
        /// CheckedChanged. Clicking the entry that is already checked does nothing, so the
        /// selection can never be cleared by a click.
        /// </summary>
        private void tsmiTemp_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;

            if (item != null && !item.Checked)
            {
                item.Checked = true;
            }
        }
        /// <summary>
        /// Needs the parent to be a CustomMenu.
        /// </summary>
        private void AudioStreamBtn_MouseDown(object sender, MouseEventArgs e)
        {
            (this.Parent as CustomMenu).Ca_MouseClick(this, e);
        }
        private void AudioStreamBtn_Click(object sender, EventArgs e)
        {
            Control ctrl = sender as Control;
            // Opens the menu just below the button's bottom edge, and only if it is not already
            // showing.
            if (ctrl != null && !cmsAudioStreamSelect.Visible)
            {
                cmsAudioStreamSelect.Show(ctrl, new System.Drawing.Point(0, ctrl.Height));
            }
        }

        /// <summary>
        /// Acts only when an entry becomes checked; the unchecks it causes below re-enter here and
        /// return at once. The MediaItemInfo change is written back before the event is raised, so
        /// handlers see the new values.
        /// </summary>
        private void tsmiTemp_CheckedChanged(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item != null && item.Checked)
            {
                int index = (int)item.Tag;
                MediaItem temp = ItemConfigInfos.MediaItemInfo;
                if (index != -1)
                {
                    // Choosing a real stream turns audio back on and records the stream key as the
                    // index.
                    temp.AudioDisable =0;
                    temp.AudioStreamIndex = index;
                }
                else if (IsVideo(ItemConfigInfos.MediaItemInfo.FileName))
                {
                    // Mute keeps the previous AudioStreamIndex and only sets the disable flag.
                    temp.AudioDisable = 1;
                }
                else
                {
                    // Mute makes no sense for an audio-only file, so the check is undone and no
                    // event or text change follows.
                    item.Checked = false;
                    return;
                }
                ItemConfigInfos.MediaItemInfo = temp;
                if (MediaItemInfoChanged != null)
                {
                    MediaItemInfoChanged(this, EventArgs.Empty);
                }
                // Every menu item is added by AddToolStripMenuItem, so the cast to
                // ToolStripMenuItem holds.
                foreach (ToolStripMenuItem tsmiTemp in cmsAudioStreamSelect.Items)
                {
                    if (tsmiTemp != sender)
                    {
                        tsmiTemp.Checked = false;
                    }
                }
                AudioStreamBtn.Text = item.Text;
            }
        }

        #region 检测左键拖动

        public delegate void MoudrpDel(object sender, Point P, Image PanBmp, int xL, int yL);
        public delegate void MouDownDel(object sender, Point P);
        public delegate void MouUpDel(object sender, Point P);

        public event MoudrpDel Moudrp;
        public event MouDownDel MouDown;
        public event MouUpDel MouUp;

        /// <summary>
        /// Returns the high 16 bits as a signed value. When the top bit is set, the arithmetic
        /// shift keeps the sign: 0xFFFE0010 gives -2, while 0x00640010 gives 100.
        /// </summary>
        private static int HiWord(Int32 number)
        {
            if ((number & 0x80000000) == 0x80000000)
                return (number >> 16);

            else
                return ((number >> 16) & 0xffff);
        }

        private static int LoWord(Int32 number)
        {
            // The low word is signed: above 0x7FFF it is read as negative by subtracting 0x10000.
            // Example: 0xFFFE gives -2, 0xFFFF gives -1, and 100 stays 100.
            if (((number & 0xffff) <= 0xffff) &&
                ((number & 0xffff) > 0x7FFF))
                return (number & 0xffff) - 0x10000;
            else
                return (number & 0xffff);
        }

        /// <summary>
        /// Static, so these last-move coordinates are shared by every instance, not kept per
        /// control.
        /// </summary>
        private static int cxClient = 0;
        private static int cyClient = 0;
        private Boolean b_MouseDown = false;
        /// <summary>
        /// B is the client point of the last left press and is passed to Moudrp as the grab offset.
        /// P is the client point of the last release. M is the screen point of the last drag move.
        /// </summary>
        public Point B;
        public Point P;
        public Point M;

        /// <summary>
        /// Messages handled in the cases below never reach base.DefWndProc, so their default window
        /// handling is skipped; all other messages pass through unchanged.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_MOUSEMOVE:
                    // Moves are reported only between a press and a release. Each Moudrp carries
                    // the screen point, the snapshot taken at press time and the offset of the
                    // press within the control.
                    if (b_MouseDown)
                    {
                        //获取客户区坐标
                        cxClient = LoWord((Int32)m.LParam.ToInt64());
                        cyClient = HiWord((Int32)m.LParam.ToInt64());
                        M = new Point(cxClient, cyClient);
                        //转换为屏幕坐标
                        M = this.PointToScreen(M);
                        if (Moudrp != null)
                        {
                            Moudrp(this, M, BackImg, B.X, B.Y);
                        }
                    }
                    break;
                case WM_LBUTTONDOWN://按住左键移动
                    b_MouseDown = true;
                    SetCapture(this.Handle);
                    // lParam packs x in the low word and y in the high word. Both are signed, so
                    // points left of or above the client area, which can arrive while the mouse is
                    // captured, come out negative.
                    B = new Point(LoWord((Int32)m.LParam), HiWord((Int32)m.LParam));
                    Point PS = this.PointToScreen(B);
                       
                    if (MouDown != null)
                    {
                        MouDown(this, PS);
                    }
                    // The snapshot is taken after the MouDown handlers have run, so it shows any
                    // change they make. A new bitmap is made on every press, and the last one released.
                    if (BackImg != null) BackImg.Dispose();
                    BackImg = new Bitmap(this.Width,this.Height) ; //计算窗体的背景大小，画出控件图像
                    this.DrawToBitmap(BackImg, new Rectangle(0, 0, this.Width,this.Height));
                  
                    break;

                case WM_LBUTTONUP://左键放开
                    // The flag is cleared before MouUp runs, so no further move is reported as a
                    // drag even if a handler pumps messages.
                    b_MouseDown = false;
                    ReleaseCapture();
                         
                    P = new Point(LoWord((Int32)m.LParam.ToInt64()), HiWord((Int32)m.LParam.ToInt64()));
                    Point PSS = this.PointToScreen(P);
                    if (MouUp != null)
                    {
                        MouUp(this, PSS);
                    }

                    break;
                // Non-client presses only start and stop the drag and capture. They raise no
                // MouDown or MouUp and take no snapshot.
                case WM_NCLBUTTONDOWN://按住左键移动
                    b_MouseDown = true;
                    SetCapture(this.Handle);
                    break;

                case WM_NCLBUTTONUP://左键放开
                    b_MouseDown = false;
                    ReleaseCapture();
                    break;
                default:
                    base.DefWndProc(ref m);
                    break;
            }
                      
        }
        #endregion




        /// <summary>
        /// Item项配置信息
        /// </summary>
        public class ItemConfigInfo
        {
            private MediaItem _mediaItemInfo;
            public MediaItem MediaItemInfo
            {
                get { return _mediaItemInfo; }
                set { _mediaItemInfo = value; }
            }


            private ConvertOption _convertOptionInfo;
            public ConvertOption ConvertOptionInfo
            {
                get { return _convertOptionInfo; }
                set { _convertOptionInfo = value; }
            }

            private string _frameRateSected;
            public string FrameRateSected
            {
                get { return _frameRateSected; }
                set { _frameRateSected = value; }
            }

            private int _vCode;
            public int VCode
            {
                get { return _vCode; }
                set { _vCode = value; }
            }

            private int watermarkSelect;
            /// <summary>
            /// 用于记录客户端选择的水印类型的索引
            /// </summary>
            public int WatermarkSelect
            {
                get { return watermarkSelect; }
                set { watermarkSelect = value; }
            }

        }
    }
}
