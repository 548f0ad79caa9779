/*
 * Shows a preview of the DVD menu pages held in ParamLists and plays their titles through the
 * NativeMethods renderer. A transparent canvas laid over Player_Panel draws one page of
 * ParamLists.MenuInfo at a time: a background, thumbnail frames animated by timer_Pic, navigation
 * buttons and a text label, with background music playing behind it. Clicking a thumbnail or the
 * play navigation button hides the canvas and renders titles from ParamLists.dicTitleString into
 * Player_Panel. The renderer posts MSG_RENDER_END to this window whenever a render ends; that
 * message either replays the music (EndFilePathIndex below 0) or moves NowVieo to the next title.
 * Page offsets, the current title and the playable range are shared fields that every button
 * handler reads and updates.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using daltavik.Controls;
using System.IO;
using PublicUntility;
using CustControls;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Drawing;
using daltavik.Controls.ffPlayer;
using System.Linq;
using System.Drawing.Imaging;
using daltavik.client.FaceManager;
using System.Diagnostics;

namespace daltavik.client.DVDCreater
{
    /// <summary>
    /// Borderless preview window built on FormBase, whose pic_main image hosts every control. The
    /// form stays fully transparent until a WM_ACTIVATE with wParam 0 starts Scoll_timer.
    /// </summary>
    public class Preview : FormBase
    {
        /// <summary>
        /// Container that owns the three Timers, so that Dispose releases them along with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer components only when called with disposing true. The native
        /// renderer is not stopped here; Preview_FormClosed stops it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            daltavik.Controls.ImageButton.ImageType imageType1 = new daltavik.Controls.ImageButton.ImageType();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Preview));
            daltavik.Controls.ImageButton.ImageType imageType2 = new daltavik.Controls.ImageButton.ImageType();
            daltavik.Controls.ImageButton.ImageType imageType3 = new daltavik.Controls.ImageButton.ImageType();
            daltavik.Controls.ImageButton.ImageType imageType4 = new daltavik.Controls.ImageButton.ImageType();
            daltavik.Controls.ImageButton.ImageType imageType5 = new daltavik.Controls.ImageButton.ImageType();
            daltavik.Controls.ImageButton.ImageType imageType6 = new daltavik.Controls.ImageButton.ImageType();
            daltavik.Controls.ImageButton.ImageType imageType7 = new daltavik.Controls.ImageButton.ImageType();
            this.NowDuration_Label = new CustControls.DRMLabel();
            this.Menu_IB = new daltavik.Controls.ImageButton();
            this.Scoll_timer = new System.Windows.Forms.Timer(this.components);
            this.Player_Panel = new System.Windows.Forms.Panel();
            this.timer_Pic = new System.Windows.Forms.Timer(this.components);
            this.progressBar = new daltavik.Controls.ProgressBar();
            this.Profile_Lab = new CustControls.DRMLabel();
            this.Next_IB = new daltavik.Controls.ImageButton();
            this.Pre_IB = new daltavik.Controls.ImageButton();
            this.Pause_IB = new daltavik.Controls.ImageButton();
            this.Play_IB = new daltavik.Controls.ImageButton();
            this.ProgressBar_Scoll = new System.Windows.Forms.Timer(this.components);
            this.FullScreen_IB = new daltavik.Controls.ImageButton();
            this.btn_cancel = new daltavik.Controls.ImageButton();
            ((System.ComponentModel.ISupportInitialize)(this.pic_main)).BeginInit();
            this.pic_main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Menu_IB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Next_IB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Pre_IB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Pause_IB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Play_IB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FullScreen_IB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_cancel)).BeginInit();
            this.SuspendLayout();
            // 
            // pic_main
            // 
            this.pic_main.Size = new System.Drawing.Size(100, 54);
            // 
            // btn_min
            // 
            this.btn_min.Size = new System.Drawing.Size(117, 38);
            // 
            // btn_close
            // 
            this.btn_close.Size = new System.Drawing.Size(117, 38);
            // 
            // NowDuration_Label
            // 
            this.NowDuration_Label.AutoSize = true;
            this.NowDuration_Label.BackColor = System.Drawing.Color.Transparent;
            this.NowDuration_Label.Location = new System.Drawing.Point(390, 427);
            this.NowDuration_Label.Name = "NowDuration_Label";
            this.NowDuration_Label.Size = new System.Drawing.Size(96, 13);
            this.NowDuration_Label.TabIndex = 64;
            this.NowDuration_Label.Text = "00:00:00/00:00:00";
            // 
            // Menu_IB
            // 
            this.Menu_IB.BackColor = System.Drawing.Color.Transparent;
            imageType1.DisableImage = null;
            imageType1.DownImage = null;
            imageType1.HoverImage = null;
            imageType1.NormalImage = null;
            imageType1.UpImage = null;
            this.Menu_IB.BackControlImage = imageType1;
            this.Menu_IB.ButtonState = null;
            this.Menu_IB.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Menu_IB.DisabledImage = null;
            this.Menu_IB.DownImage = null;
            this.Menu_IB.HoverImage = null;
            this.Menu_IB.Location = new System.Drawing.Point(491, 519);
            this.Menu_IB.Name = "Menu_IB";
            this.Menu_IB.NormalImage = null;
            this.Menu_IB.Size = new System.Drawing.Size(52, 21);
            this.Menu_IB.TabIndex = 63;
            this.Menu_IB.TabStop = false;
            this.Menu_IB.UpImage = null;
            this.Menu_IB.Click += new System.EventHandler(this.Menu_IB_Click);
            // 
            // Scoll_timer
            // 
            this.Scoll_timer.Interval = 10;
            this.Scoll_timer.Tick += new System.EventHandler(this.Scoll_timer_Tick);
            // 
            // Player_Panel
            // 
            this.Player_Panel.BackColor = System.Drawing.Color.Black;
            this.Player_Panel.Location = new System.Drawing.Point(94, 193);
            this.Player_Panel.Name = "Player_Panel";
            this.Player_Panel.Size = new System.Drawing.Size(528, 137);
            this.Player_Panel.TabIndex = 62;
            // 
            // timer_Pic
            // 
            this.timer_Pic.Tick += new System.EventHandler(this.timer_Pic_Tick);
            // 
            // progressBar
            // 
            this.progressBar.BackColor = System.Drawing.Color.Transparent;
            this.progressBar.BtnRect = new System.Drawing.Rectangle(0, 0, 15, 15);
            this.progressBar.CurrentSecond = 0;
            this.progressBar.ForeColor = System.Drawing.Color.Transparent;
            this.progressBar.IsMove = false;
            this.progressBar.Location = new System.Drawing.Point(94, 336);
            this.progressBar.Name = "progressBar";
            this.progressBar.PlanBtnDown = global::daltavik.client.DVDCreater.Properties.Resources.pd3;
            this.progressBar.PlanBtnNol = global::daltavik.client.DVDCreater.Properties.Resources.pd1;
            this.progressBar.PlanBtnOn = global::daltavik.client.DVDCreater.Properties.Resources.pd2;
            this.progressBar.PlanLeft = ((System.Drawing.Bitmap)(resources.GetObject("progressBar.PlanLeft")));
            this.progressBar.PlanMid = ((System.Drawing.Bitmap)(resources.GetObject("progressBar.PlanMid")));
            this.progressBar.PlanMidOn = ((System.Drawing.Bitmap)(resources.GetObject("progressBar.PlanMidOn")));
            this.progressBar.PlanRight = ((System.Drawing.Bitmap)(resources.GetObject("progressBar.PlanRight")));
            this.progressBar.Size = new System.Drawing.Size(528, 16);
            this.progressBar.TabIndex = 61;
            this.progressBar.VideoSecond = 0;
            this.progressBar.ScollLactionChange += new daltavik.Controls.ProgressBar._ScollLactionChange(this.progressBar_ScollLactionChange);
            // 
            // Profile_Lab
            // 
            this.Profile_Lab.AutoSize = true;
            this.Profile_Lab.BackColor = System.Drawing.Color.Transparent;
            this.Profile_Lab.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Profile_Lab.ForeColor = System.Drawing.Color.White;
            this.Profile_Lab.Location = new System.Drawing.Point(-1, 25);
            this.Profile_Lab.Name = "Profile_Lab";
            this.Profile_Lab.Size = new System.Drawing.Size(63, 14);
            this.Profile_Lab.TabIndex = 60;
            this.Profile_Lab.Text = "Preview";
            // 
            // Next_IB
            // 
            this.Next_IB.BackColor = System.Drawing.Color.Transparent;
            imageType3.DisableImage = null;
            imageType3.DownImage = null;
            imageType3.HoverImage = null;
            imageType3.NormalImage = null;
            imageType3.UpImage = null;
            this.Next_IB.BackControlImage = imageType3;
            this.Next_IB.ButtonState = null;
            this.Next_IB.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Next_IB.DisabledImage = null;
            this.Next_IB.DownImage = null;
            this.Next_IB.HoverImage = null;
            this.Next_IB.Location = new System.Drawing.Point(229, 520);
            this.Next_IB.Name = "Next_IB";
            this.Next_IB.NormalImage = null;
            this.Next_IB.Size = new System.Drawing.Size(59, 21);
            this.Next_IB.TabIndex = 59;
            this.Next_IB.TabStop = false;
            this.Next_IB.UpImage = null;
            this.Next_IB.Click += new System.EventHandler(this.Next_IB_Click);
            // 
            // Pre_IB
            // 
            this.Pre_IB.BackColor = System.Drawing.Color.Transparent;
            imageType4.DisableImage = null;
            imageType4.DownImage = null;
            imageType4.HoverImage = null;
            imageType4.NormalImage = null;
            imageType4.UpImage = null;
            this.Pre_IB.BackControlImage = imageType4;
            this.Pre_IB.ButtonState = null;
            this.Pre_IB.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Pre_IB.DisabledImage = null;
            this.Pre_IB.DownImage = null;
            this.Pre_IB.HoverImage = null;
            this.Pre_IB.Location = new System.Drawing.Point(229, 492);
            this.Pre_IB.Name = "Pre_IB";
            this.Pre_IB.NormalImage = null;
            this.Pre_IB.Size = new System.Drawing.Size(58, 22);
            this.Pre_IB.TabIndex = 56;
            this.Pre_IB.TabStop = false;
            this.Pre_IB.UpImage = null;
            this.Pre_IB.Click += new System.EventHandler(this.Pre_IB_Click);
            // 
            // Pause_IB
            // 
            this.Pause_IB.BackColor = System.Drawing.Color.Transparent;
            imageType5.DisableImage = null;
            imageType5.DownImage = null;
            imageType5.HoverImage = null;
            imageType5.NormalImage = null;
            imageType5.UpImage = null;
            this.Pause_IB.BackControlImage = imageType5;
            this.Pause_IB.ButtonState = null;
            this.Pause_IB.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Pause_IB.DisabledImage = null;
            this.Pause_IB.DownImage = null;
            this.Pause_IB.HoverImage = null;
            this.Pause_IB.Location = new System.Drawing.Point(149, 520);
            this.Pause_IB.Name = "Pause_IB";
            this.Pause_IB.NormalImage = null;
            this.Pause_IB.Size = new System.Drawing.Size(59, 21);
            this.Pause_IB.TabIndex = 58;
            this.Pause_IB.TabStop = false;
            this.Pause_IB.UpImage = null;
            this.Pause_IB.Click += new System.EventHandler(this.Pause_IB_Click);
            // 
            // Play_IB
            // 
            this.Play_IB.BackColor = System.Drawing.Color.Transparent;
            imageType6.DisableImage = null;
            imageType6.DownImage = null;
            imageType6.HoverImage = null;
            imageType6.NormalImage = null;
            imageType6.UpImage = null;
            this.Play_IB.BackControlImage = imageType6;
            this.Play_IB.ButtonState = null;
            this.Play_IB.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Play_IB.DisabledImage = null;
            this.Play_IB.DownImage = null;
            this.Play_IB.HoverImage = null;
            this.Play_IB.Location = new System.Drawing.Point(149, 492);
            this.Play_IB.Name = "Play_IB";
            this.Play_IB.NormalImage = null;
            this.Play_IB.Size = new System.Drawing.Size(58, 22);
            this.Play_IB.TabIndex = 55;
            this.Play_IB.TabStop = false;
            this.Play_IB.UpImage = null;
            this.Play_IB.Click += new System.EventHandler(this.Play_IB_Click);
            // 
            // ProgressBar_Scoll
            // 
            this.ProgressBar_Scoll.Interval = 1000;
            this.ProgressBar_Scoll.Tick += new System.EventHandler(this.ProgressBar_Scoll_Tick);
            // 
            // FullScreen_IB
            // 
            this.FullScreen_IB.BackColor = System.Drawing.Color.Transparent;
            imageType2.DisableImage = null;
            imageType2.DownImage = null;
            imageType2.HoverImage = null;
            imageType2.NormalImage = null;
            imageType2.UpImage = null;
            this.FullScreen_IB.BackControlImage = imageType2;
            this.FullScreen_IB.ButtonState = null;
            this.FullScreen_IB.DialogResult = System.Windows.Forms.DialogResult.None;
            this.FullScreen_IB.DisabledImage = null;
            this.FullScreen_IB.DownImage = null;
            this.FullScreen_IB.HoverImage = null;
            this.FullScreen_IB.Location = new System.Drawing.Point(438, 492);
            this.FullScreen_IB.Name = "FullScreen_IB";
            this.FullScreen_IB.NormalImage = null;
            this.FullScreen_IB.Size = new System.Drawing.Size(59, 21);
            this.FullScreen_IB.TabIndex = 57;
            this.FullScreen_IB.TabStop = false;
            this.FullScreen_IB.UpImage = null;
            this.FullScreen_IB.Visible = false;
            // 
            // btn_cancel
            // 
            this.btn_cancel.BackColor = System.Drawing.Color.Transparent;
            imageType7.DisableImage = null;
            imageType7.DownImage = null;
            imageType7.HoverImage = null;
            imageType7.NormalImage = null;
            imageType7.UpImage = null;
            this.btn_cancel.BackControlImage = imageType7;
            this.btn_cancel.ButtonState = null;
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_cancel.DisabledImage = null;
            this.btn_cancel.DownImage = null;
            this.btn_cancel.HoverImage = null;
            this.btn_cancel.Location = new System.Drawing.Point(559, 520);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.NormalImage = null;
            this.btn_cancel.Size = new System.Drawing.Size(52, 21);
            this.btn_cancel.TabIndex = 65;
            this.btn_cancel.TabStop = false;
            this.btn_cancel.UpImage = null;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // Preview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(756, 598);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.NowDuration_Label);
            this.Controls.Add(this.Menu_IB);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.FullScreen_IB);
            this.Controls.Add(this.Player_Panel);
            this.Controls.Add(this.Profile_Lab);
            this.Controls.Add(this.Next_IB);
            this.Controls.Add(this.Pre_IB);
            this.Controls.Add(this.Pause_IB);
            this.Controls.Add(this.Play_IB);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Preview";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Preview";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Preview_FormClosed);
            this.Load += new System.EventHandler(this.Preview_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainImg_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainImg_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainImg_MouseUp);
            this.Controls.SetChildIndex(this.pic_main, 0);
            this.Controls.SetChildIndex(this.Play_IB, 0);
            this.Controls.SetChildIndex(this.Pause_IB, 0);
            this.Controls.SetChildIndex(this.Pre_IB, 0);
            this.Controls.SetChildIndex(this.Next_IB, 0);
            this.Controls.SetChildIndex(this.Profile_Lab, 0);
            this.Controls.SetChildIndex(this.Player_Panel, 0);
            this.Controls.SetChildIndex(this.FullScreen_IB, 0);
            this.Controls.SetChildIndex(this.progressBar, 0);
            this.Controls.SetChildIndex(this.Menu_IB, 0);
            this.Controls.SetChildIndex(this.NowDuration_Label, 0);
            this.Controls.SetChildIndex(this.btn_cancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pic_main)).EndInit();
            this.pic_main.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Menu_IB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Next_IB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Pre_IB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Pause_IB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Play_IB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FullScreen_IB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_cancel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private CustControls.DRMLabel NowDuration_Label;
        private daltavik.Controls.ImageButton Menu_IB;
        private daltavik.Controls.ProgressBar progressBar;
        private daltavik.Controls.ImageButton FullScreen_IB;
        public System.Windows.Forms.Timer Scoll_timer;
        public System.Windows.Forms.Panel Player_Panel;
        private System.Windows.Forms.Timer timer_Pic;
        private CustControls.DRMLabel Profile_Lab;
        private daltavik.Controls.ImageButton Next_IB;
        private daltavik.Controls.ImageButton Pre_IB;
        private daltavik.Controls.ImageButton Pause_IB;
        private daltavik.Controls.ImageButton Play_IB;
        private System.Windows.Forms.Timer ProgressBar_Scoll;
        private daltavik.Controls.ImageButton btn_cancel;

        #region 窗体重绘
        /// <summary>
        /// Width of the template coordinate space. Menu item x and w values are multiplied by the
        /// canvas width and then divided by this value.
        /// </summary>
        private int Resolution_X
        {
            get { return ParamLists.DefaultWidth; }
        }
        /// <summary>
        /// Height of the template coordinate space, used the same way for y and h values.
        /// </summary>
        private int Resolution_Y
        {
            get { return ParamLists.DefaultHeight; }
        }

        /// <summary>
        /// Message id that the native renderer posts to the window registered through
        /// Dvdmark_SetMessageHwind when a render ends. WndProc handles it to loop the music or move
        /// on to the next title.
        /// </summary>
        private const int MSG_RENDER_END = 2026;

        /// <summary>
        /// Navigation button pressed last. Its pressed flag in AccessibleName is set back to
        /// "False" when a different navigation button is pressed.
        /// </summary>
        private PictureBox PrePicBtn;
        public MainForm objMain = null;
        public MediaItem CurrMediaItem;
        /// <summary>
        /// Menu page currently drawn. getSelectVideoStyle sets it from ParamLists.MenuInfo.
        /// </summary>
        private UtilityHelper.DVDMenuInfo objMenu;
        /// <summary>
        /// Turns on the 8-pixel resize borders in WM_NCHITTEST. While it is false, the whole form
        /// acts as a caption for dragging.
        /// </summary>
        private bool _IsResize;
        /// <summary>
        /// Set in Preview_Load. Reading Handle there creates the panel's window if it does not
        /// exist yet, even though the panel is hidden.
        /// </summary>
        private IntPtr playerPanelHandle;
        /// <summary>
        /// Canvas that draws the menu page. It takes Player_Panel's bounds, and the two controls
        /// swap visibility when moving between menu and playback.
        /// </summary>
        private PictureBox picture_BackGround;
        /// <summary>
        /// Holds "+" or "-". Next_IB_Click and Pre_IB_Click set it before a page change, and
        /// getSelectVideoStyle uses it to move NowFrameCount forward or back.
        /// </summary>
        private string pageDirection = "+";
        //当前菜单的默认值
        private int NowFrame = 0;
        //当前菜单装的文件数量
        private int NowFrameCount = 0;
        //默认选中的视频
        private int NowVieo = 0;
        //显示菜单界面的textLabel
        Label lmenu = new Label();
        /// <summary>
        /// Title path of the thumbnail clicked last; picFrame_MouseClick passes it to setPlayVideo.
        /// </summary>
        private string NowFilePath = string.Empty;
        /// <summary>
        /// Title path that setPlayVideo(string) started playback from.
        /// </summary>
        private string NowVideoFilePath = string.Empty;
        /// <summary>
        /// Written only by setPlayVideo(), which stores a single entry for the first title with the
        /// value "0&amp;&lt;seconds&gt;".
        /// </summary>
        private Dictionary<string, string> dicFileProgress = new Dictionary<string, string>();
        //可预览视频数目
        private int EndFilePathIndex = -1;
        /// <summary>
        /// First title index of the current playback run. Together with EndFilePathIndex it bounds
        /// NowVieo, and Pre_IB_Click turns itself off when NowVieo gets back to this index. An
        /// EndFilePathIndex below 0 means the menu is showing, and MSG_RENDER_END then loops the
        /// music.
        /// </summary>
        private int StartFilePathIndex = 0;
        // 存储框架背景图
        private Dictionary<PictureBox, Bitmap> frameImages = new Dictionary<PictureBox, Bitmap>();
        // 存储框架遮罩
        private Dictionary<PictureBox, Bitmap> maskImages = new Dictionary<PictureBox, Bitmap>();

        /// <summary>
        /// InitializeComponent must run first because it creates Player_Panel and the buttons. The
        /// canvas must exist before SetControlParent, which gives it a parent and bounds.
        /// </summary>
        public Preview()
        {
            InitializeComponent();
            picture_BackGround = new PictureBox();
            picture_BackGround.BringToFront();
            picture_BackGround.BackColor = Color.Transparent;

            // SetControlParent copies Player_Panel.Bounds after this call, so the canvas picks up
            // any layout this call applies.
            FaceOption.LoadFaceForFormBase(this);

            this.SetControlParent();
            // The form stays invisible until Scoll_timer_Tick sets Opacity to 1.
            this.Opacity = 0;

            // Double buffering combined with user painting limits flicker, since the thumbnails
            // are invalidated on every timer_Pic tick.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            UpdateStyles();
            // These mouse handlers, and the ones wired in InitializeComponent, all have empty
            // bodies in this class.
            this.MouseDown += new MouseEventHandler(From_MouseDown);
            Profile_Lab.MouseDown += new MouseEventHandler(MainImg_MouseDown);
            Profile_Lab.MouseUp += new MouseEventHandler(MainImg_MouseUp);
            Profile_Lab.MouseMove += new MouseEventHandler(MainImg_MouseMove);
            FullScreen_IB.Visible = false;
        }

        /// <summary>
        /// Moves every visible control onto pic_main, so their transparent backgrounds show
        /// pic_main's image instead of the form behind it.
        /// </summary>
        private void SetControlParent()
        {
            picture_BackGround.Parent = pic_main;
            // 菜单画布在播放区的位置 (the video plays in its place)
            picture_BackGround.Bounds = Player_Panel.Bounds;
            Profile_Lab.Parent = pic_main;
            Player_Panel.Parent = pic_main;
            Play_IB.Parent = pic_main;
            Pause_IB.Parent = pic_main;
            Pre_IB.Parent = pic_main;
            Next_IB.Parent = pic_main;
            Menu_IB.Parent = pic_main;
            btn_cancel.Parent = pic_main;
            NowDuration_Label.Parent = pic_main;
            progressBar.Parent = pic_main;
        }


        private void From_MouseDown(object sender, MouseEventArgs e)
        {
        }
        private void MainImg_MouseDown(object sender, MouseEventArgs e)
        {
        }
        private void MainImg_MouseMove(object sender, MouseEventArgs e)
        {
        }
        private void MainImg_MouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Only a right click does anything. It packs the sender's type name, this form's title and
        /// this form's window handle with UtilityHelper.StructToBytes, then sends the bytes as copy
        /// data with id 1900 to the window titled "SetSkinMainFrm".
        /// </summary>
        private void c_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                string vControlTypes = sender.GetType().Name;
                string vControlNames = String.Empty;
                WindowsSendMessage.TAGWINDOWSMESSAGE vMessage = default(WindowsSendMessage.TAGWINDOWSMESSAGE);
                vMessage.ControlName = vControlNames;
                vMessage.ControlType = vControlTypes;
                vMessage.FormName = this.Text;
                vMessage.FormHandle = WindowsSendMessage.FindWindow(null, this.Text);
                WindowsSendMessage.SendCopyData(WindowsSendMessage.FindWindow(null, "SetSkinMainFrm"), 1900, UtilityHelper.StructToBytes(vMessage));
            }
        }

        /// <summary>
        /// 窗体消息处理方法
        /// </summary>
        /// <param name="m">要处理的windows消息</param>
        protected override void WndProc(ref Message m)
        {
            // Any message handled in this switch is not passed to base.WndProc, so default
            // processing never sees it. Messages 131, 133 and 1544 are dropped with no reply set.
            switch (m.Msg)
            {
                // Message 163 is answered with zero and is not forwarded.
                case 163:
                    m.Result = IntPtr.Zero;
                    break;
                case Win32.WM_NCACTIVATE:
                    //Lparam为-1就ok了，为0表示非激活，收到这个消息，并且返回0的话，系统就会重画标题栏，那样就会有闪烁了  
                    if (m.WParam == (IntPtr)0)
                        m.Result = (IntPtr)1;
                    break;
                case Win32.WM_NCHITTEST:
                    WM_NCHITTEST(ref m);
                    break;
                // The whole wParam value is compared. A value of 0 starts Scoll_timer, whose first
                // tick makes the form opaque; a value of 1 makes the form transparent again; any
                // other value leaves Opacity unchanged.
                case Win32.WM_ACTIVATE:
                    switch (m.WParam.ToInt32())
                    {
                        case 0:
                            Scoll_timer.Start();
                            break;
                        case 1:
                            this.Opacity = 0;
                            break;
                    }
                    break;
                // Handles the end of a render. When EndFilePathIndex is below 0 the menu is
                // showing, so the music is rendered again from its start. Otherwise the next title
                // is tried. Example: in a run covering titles 4 to 7, the end of title 7 makes
                // NowVieo 8, and SetVideoPlay then returns to the menu.
                case MSG_RENDER_END:
                    if (EndFilePathIndex < 0)
                    {
                        setPlayMusic();
                    }
                    else
                    {
                        NowVieo++;
                        SetVideoPlay(NowVieo);
                    }
                    break;
                case 131:
                case 133:
                case 1544:
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        /// <summary>
        /// Renders title Vieoindex of dicTitleString into Player_Panel, trimmed to its clip range
        /// when dicClipVideo holds one. It does nothing while the panel is hidden. An exception
        /// during rendering leaves iRender at -1, so the buttons and the progress bar stay
        /// unchanged.
        /// </summary>
        private void SetVideoPlay(int Vieoindex)
        {
            double NowFileEndTimes = 0;
            double NowFileStartTimes = 0;
            int iRender = -1;
            // The index is past the run or past the last media item. Control goes back to the
            // menu, and the run is cleared so that the next render end loops the music.
            if (Vieoindex > this.EndFilePathIndex || Vieoindex == ParamLists.dicMediaItem.Count)
            {
                Menu_IB_Click(null, null);
                this.EndFilePathIndex = -1;
                StartFilePathIndex = 0;
                progressBar.CurrentSecond = 0;
                progressBar.Enabled = false;
                return;
            }
            if (Player_Panel.Visible)
            {
                try
                {
                    // The previous title is aborted before the new render starts.
                    // ProgressBar_Scoll is stopped so it does not poll the renderer in between.
                    NativeMethods.DvdMark_Abort();
                    ProgressBar_Scoll.Stop();
                    progressBar.CurrentSecond = 0;
                    // When the title has no clip, SingleOrDefault over the dictionary returns a
                    // default KeyValuePair, whose ToString is "[, ]"; this test detects that case.
                    // A value that is found has the form "start|end" in seconds.
                    var clipRange = ParamLists.dicClipVideo.SingleOrDefault(k => k.Key == ParamLists.dicTitleString[Vieoindex]);
                    var value = clipRange.ToString() == "[, ]" ? null : clipRange.Value.Split('|');
                    if (value == null)
                    {
                        // The MediaItem lives in unmanaged memory only for the duration of the
                        // VideoConverter_Render call and is freed immediately afterwards.
                        MediaItem item = ParamLists.dicMediaItem[ParamLists.dicTitleString[Vieoindex]];
                        int itemsize = Marshal.SizeOf(item);
                        IntPtr pvalue = Marshal.AllocHGlobal(itemsize);
                        Marshal.StructureToPtr(item, pvalue, false);
                        iRender = NativeMethods.VideoConverter_Render(pvalue, Player_Panel.Handle, Player_Panel.Width, Player_Panel.Height, 1, IntPtr.Zero, Player_Panel.Width, Player_Panel.Height);
                        Marshal.FreeHGlobal(pvalue);
                    }
                    else
                    {
                        NowFileEndTimes = Convert.ToDouble(value[1]);
                        NowFileStartTimes = Convert.ToDouble(value[0]);
                        MediaItem item = ParamLists.dicMediaItem[ParamLists.dicTitleString[Vieoindex]];
                        item.MediaStartPos = (long)(NowFileStartTimes * 1000000);
                        item.MediaEndPos = (long)(NowFileEndTimes * 1000000);
                        int itemsize = Marshal.SizeOf(item);
                        //非托管内存中分配一块itemsize大小的内存
                        IntPtr pvalue = Marshal.AllocHGlobal(itemsize);
                        Marshal.StructureToPtr(item, pvalue, false);
                        iRender = NativeMethods.VideoConverter_Render(pvalue, Player_Panel.Handle, Player_Panel.Width, Player_Panel.Height, 1, IntPtr.Zero, Player_Panel.Width, Player_Panel.Height);
                        Marshal.FreeHGlobal(pvalue);
                        NowDuration_Label.Text = ParamLists.returnFullTimes(0) + "/" + ParamLists.returnFullTimes(0);
                    }
                }
                catch
                {
                }
                // A result of 0 means the render started. The code then routes MSG_RENDER_END to
                // this form and reads the length in seconds from DvdMark_GetDuration, whose units
                // are 1,000,000 per second, so 95,000,000 becomes 95. Finally it starts polling.
                if (iRender == 0)
                {
                    NativeMethods.Dvdmark_SetMessageHwind(this.Handle);
                    progressBar.CurrentSecond = 0;
                    progressBar.VideoSecond = (int)(NativeMethods.DvdMark_GetDuration() / 1000000);
                    ProgressBar_Scoll.Start();
                    Play_IB.Visible = false;
                    Pause_IB.Visible = true;
                    // At the last title of the run, Next is turned off and Pre on. In every other
                    // case the flags set by the caller stay as they are.
                    if (NowVieo == EndFilePathIndex)
                    {
                        Next_IB.Enabled = false;
                        Pre_IB.Enabled = true;
                    }
                    ParamLists.Playerstatus = ParamLists.PlayerStatus.Playing;
                }
            }
        }

        /// <summary>
        /// When MSG_RENDER_END reaches default processing, playback is rewound, resumed and then
        /// aborted. The status, the polling timer, the panel background and the progress bar are
        /// all reset before the base method runs.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case MSG_RENDER_END:
                    NativeMethods.Dvdmark_RenderSeek(0);
                    NativeMethods.DvdMark_Resume();

                    ParamLists.Playerstatus = ParamLists.PlayerStatus.Stop;
                    ProgressBar_Scoll.Stop();
                    Player_Panel.BackgroundImage = null;
                    NativeMethods.DvdMark_Abort();
                    progressBar.CurrentSecond = 0;

                    break;
            }
            base.DefWndProc(ref m);
        }

        /// <summary>
        /// LParam packs the cursor's screen position, with X in the low word and Y in the high
        /// word. The point is converted to client coordinates, and the hit-test code returned tells
        /// Windows how to treat that point.
        /// </summary>
        private void WM_NCHITTEST(ref Message m)
        {
            int l = m.LParam.ToInt32();
            Point pt = new Point(Win32.LOWORD(l), Win32.HIWORD(l));
            pt = this.PointToClient(pt);
            // Example on a 756x598 form: the point (750, 3) lies within 8 px of both the right and
            // top edges, so the result is HTTOPRIGHT. The point (300, 300) gives HTCAPTION.
            if (_IsResize)
            {
                if (pt.X <= 8)
                {
                    if (pt.Y <= 8)
                        m.Result = new IntPtr(Win32.HTTOPLEFT);
                    else if (pt.Y > this.Height - 8)
                        m.Result = new IntPtr(Win32.HTBOTTOMLEFT);
                    else
                        m.Result = new IntPtr(Win32.HTLEFT);
                }
                else if (pt.X >= this.Width - 8)
                {
                    if (pt.Y <= 8)
                        m.Result = new IntPtr(Win32.HTTOPRIGHT);
                    else if (pt.Y >= this.Height - 8)
                        m.Result = new IntPtr(Win32.HTBOTTOMRIGHT);
                    else
                        m.Result = new IntPtr(Win32.HTRIGHT);
                }
                else
                {
                    if (pt.Y <= 8)
                        m.Result = new IntPtr(Win32.HTTOP);
                    else if (pt.Y >= this.Height - 8)
                        m.Result = new IntPtr(Win32.HTBOTTOM);
                    else
                        m.Result = new IntPtr(Win32.HTCAPTION);
                }
            }
            else
            {
                // When resizing is off, every point counts as caption, so the borderless form can
                // be dragged from any area not covered by a child control.
                m.Result = new IntPtr(Win32.HTCAPTION);
            }


        }

        /// <summary>
        /// Acts once. The first tick after activation shows the form and stops the timer, so the
        /// window appears about 10 ms after WM_ACTIVATE.
        /// </summary>
        private void Scoll_timer_Tick(object sender, EventArgs e)
        {
            this.Opacity = 1;
            Scoll_timer.Stop();
        }
        #endregion



        /// <summary>
        /// The form starts in menu mode: the video panel is hidden, the status is Stop, page 0 is
        /// drawn through BeginInvoke so that it runs after Load returns, and the music starts at
        /// once. Next is enabled only when there is more than one menu page. Pause is shown because
        /// the music is already playing.
        /// </summary>
        private void Preview_Load(object sender, EventArgs e)
        {
            ParamLists.Playerstatus = ParamLists.PlayerStatus.Stop;
            Pre_IB.Enabled = false;
            Next_IB.Enabled = ParamLists.MenuInfo.Count != 1;
            Player_Panel.Visible = false;
            playerPanelHandle = Player_Panel.Handle;
            Menu_IB.Enabled = false;
            Action<int> asyncMethodCaller = getSelectVideoStyle;
            this.BeginInvoke(asyncMethodCaller, 0);
            setPlayMusic();
            Pause_IB.Enabled = true;
            Pause_IB.Visible = true;
            Play_IB.Enabled = true;
            Play_IB.Visible = false;
        }

        /// <summary>
        /// Stops the native renderer and both polling timers so that neither timer keeps ticking
        /// after the form closes.
        /// </summary>
        private void Preview_FormClosed(object sender, FormClosedEventArgs e)
        {
            NativeMethods.DvdMark_Abort();
            timer_Pic.Stop();
            ProgressBar_Scoll.Stop();
        }

        #region 进度条滚动同时控制视频进度
        /// <summary>
        /// The progress bar raises this with a position in whole seconds. Only a user drag (IsMove)
        /// seeks: a value of 75 becomes 75,000,000 for Dvdmark_RenderSeek, and playback then
        /// resumes. Polling pauses during the update and restarts afterwards, IsMove is cleared,
        /// and Pause is shown because playback continues.
        /// </summary>
        private void progressBar_ScollLactionChange(int currentValue)
        {
            ProgressBar_Scoll.Stop();
            if (progressBar.IsMove)
            {
                NativeMethods.Dvdmark_RenderSeek(currentValue * (long)1000000);
                NativeMethods.DvdMark_Resume();
            }

            progressBar.CurrentSecond = currentValue;
            ProgressBar_Scoll.Start();
            progressBar.IsMove = false;
            Pause_IB.Visible = true;
            Play_IB.Visible = false;
            NowDuration_Label.Text = ParamLists.returnFullTimes(progressBar.CurrentSecond) + "/" + ParamLists.returnFullTimes(progressBar.VideoSecond);
        }
        /// <summary>
        /// Once a second, copies the renderer's current time, divided by 1,000,000, into the bar as
        /// whole seconds and refreshes the "now/total" label.
        /// </summary>
        private void ProgressBar_Scoll_Tick(object sender, EventArgs e)
        {
            progressBar.CurrentSecond = Convert.ToInt32(NativeMethods.DvdMark_GetCurrentTime() / 1000000);
            NowDuration_Label.Text = ParamLists.returnFullTimes(progressBar.CurrentSecond) + "/" + ParamLists.returnFullTimes(progressBar.VideoSecond);
        }
        #endregion

        #region 播放暂停等控制
        /// <summary>
        /// Resumes only from Pause. During video it resumes the renderer and the polling timer; on
        /// the menu it restarts the thumbnail animation and resumes the music if a music path is
        /// set. In any other status it only swaps the buttons to show Pause, which is all it does
        /// when Menu_IB_Click calls it after setting Stop.
        /// </summary>
        private void Play_IB_Click(object sender, EventArgs e)
        {
            if (ParamLists.Playerstatus == ParamLists.PlayerStatus.Pause)
            {
                if (Player_Panel.Visible)
                {
                    NativeMethods.DvdMark_Resume();
                    ProgressBar_Scoll.Start();
                }
                else
                {
                    timer_Pic.Start();
                    if (!string.IsNullOrEmpty(ParamLists.musicPath))
                    {
                        NativeMethods.DvdMark_Resume();
                    }
                }
            }

            Pause_IB.Visible = true;
            Pause_IB.Enabled = true;
            Play_IB.Visible = false;
        }
        /// <summary>
        /// Pauses whatever the renderer is playing, whether music or video, and stops the timer
        /// that belongs to the visible mode. It records Pause so that Play_IB_Click will resume.
        /// </summary>
        private void Pause_IB_Click(object sender, EventArgs e)
        {
            NativeMethods.DvdMark_Pause();
            if (Player_Panel.Visible)
            {
                ProgressBar_Scoll.Stop();
            }
            else
            {
                timer_Pic.Stop();
            }
            Play_IB.Visible = true;
            Play_IB.Enabled = true;
            Pause_IB.Visible = false;
            ParamLists.Playerstatus = ParamLists.PlayerStatus.Pause;
        }
        /// <summary>
        /// Leaves video playback and returns to menu page NowFrame. It aborts the title, restarts
        /// the music, swaps the panel for the canvas and recomputes Pre and Next from the page
        /// position. Example with 3 pages: page 0 gives Pre off and Next on; page 2 gives Pre on
        /// and Next off. The final Play_IB_Click call, with status Stop, only brings Pause back.
        /// </summary>
        private void Menu_IB_Click(object sender, EventArgs e)
        {
            NativeMethods.DvdMark_Abort();
            // 回到菜单: the next MSG_RENDER_END is the music's end and loops it
            EndFilePathIndex = -1;
            progressBar.CurrentSecond = 0;
            ParamLists.Playerstatus = ParamLists.PlayerStatus.Stop;
            ProgressBar_Scoll.Stop();
            NowDuration_Label.Text = "00:00:00/00:00:00";
            setPlayMusic();
            Play_IB.Visible = true;
            Play_IB.Enabled = true;
            Pause_IB.Visible = false;
            picture_BackGround.Visible = true;
            Player_Panel.Visible = false;
            Menu_IB.Enabled = false;
            setEnbled();
            if (NowFrame == 0 && ParamLists.MenuInfo.Count == 1)
            {
                Pre_IB.Enabled = false;
                Next_IB.Enabled = false;
            }
            else if (NowFrame == 0)
            {
                Pre_IB.Enabled = false;
                Next_IB.Enabled = true;
            }
            else if (NowFrame + 1 >= ParamLists.MenuInfo.Count)
            {
                Pre_IB.Enabled = true;
                Next_IB.Enabled = false;
            }
            else
            {
                Pre_IB.Enabled = true;
                Next_IB.Enabled = true;
            }
            Play_IB_Click(null, null);
        }
        #endregion

        #region 画布绘制菜单
        /// <summary>
        /// Draws menu page pageIndex on the canvas. It first moves NowFrameCount, the index of the
        /// page's first title in listThumbnail and dicTitleString. It then disposes the old page's
        /// controls and bitmaps and builds the thumbnails, navigation buttons and text label,
        /// scaling template coordinates to the canvas size. It creates controls, so callers queue
        /// it on the UI thread with BeginInvoke.
        /// </summary>
        public void getSelectVideoStyle(int pageIndex)
        {
            try
            {
                List<string> thumbnails = new List<string>();
                List<string> titles = new List<string>();
                int videoCount = ParamLists.MenuInfo[pageIndex].videoBTItem.Length;
                // Offset example with pages of 4, 4 and 2 titles. Going forward, page 0 gets 0,
                // page 1 gets 0+4=4 and stores that in LastCount because it is the second-to-last
                // page, and page 2 gets 4+4=8. Going back to page 1 uses LastCount, 4, because
                // PreCount now holds page 2's count of 2. Going back to page 0 gives 4-4=0.
                if (pageDirection.Equals("-"))
                {
                    if (pageIndex != ParamLists.MenuInfo.Count - 2)
                    {
                        this.NowFrameCount -= this.PreCount;
                    }
                    else
                    {
                        this.NowFrameCount = this.LastCount;
                    }
                }
                if (pageDirection.Equals("+"))
                {
                    this.NowFrameCount += this.PreCount;
                    if (pageIndex + 2 == ParamLists.MenuInfo.Count)
                    {
                        this.LastCount = this.NowFrameCount;
                    }
                }
                // Reads videoCount consecutive titles from the page offset. Both lists must hold at
                // least NowFrameCount + videoCount entries, or the indexer throws and the catch below
                // shows and rethrows the error.
                for (int i = 0; i < videoCount; i++)
                {
                    thumbnails.Add(ParamLists.listThumbnail[i + NowFrameCount]);
                    titles.Add(ParamLists.dicTitleString[i + NowFrameCount]);
                }
                // PreCount keeps this page's title count for the next offset step.
                this.PreCount = videoCount;
                objMenu = ParamLists.MenuInfo[pageIndex];

                UtilityHelper.ButtonInfo[] videoBTItem = objMenu.videoBTItem;
                UtilityHelper.ButtonInfo[] navBTItem = objMenu.navBTItem;

                // 旧页面的图片框连同它们的蒙板和外框一起释放
                foreach (PictureBox old in picture_BackGround.Controls.OfType<PictureBox>().ToArray())
                {
                    Bitmap bmp;
                    if (maskImages.TryGetValue(old, out bmp)) { bmp.Dispose(); maskImages.Remove(old); }
                    if (frameImages.TryGetValue(old, out bmp)) { bmp.Dispose(); frameImages.Remove(old); }
                    old.Dispose();
                }
                // Clear also removes lmenu, which is added back further down.
                picture_BackGround.Controls.Clear();

                // A path containing a colon is used as given. Otherwise it is joined to
                // templetePath with '/' turned into the directory separator, so "menu/bg.png"
                // becomes templetePath\menu\bg.png on Windows.
                if (objMenu.bgImage.Trim().Contains(":"))
                {
                    picture_BackGround.AccessibleDescription = objMenu.bgImage.Trim();
                }
                else
                {
                    picture_BackGround.AccessibleDescription = ParamLists.templetePath + Path.DirectorySeparatorChar + objMenu.bgImage.Trim().Replace('/', Path.DirectorySeparatorChar);
                }
                // UpdateImageForBackGround loads the image from the path just stored in
                // AccessibleDescription.
                UpdateImageForBackGround();

                #region createVideoButton
                if (videoBTItem != null)
                {
                    for (int i = 0; i < videoCount; i++)
                    {
                        // A button slot without an image gets no thumbnail, so its title cannot be
                        // clicked on this page.
                        if (string.IsNullOrEmpty(videoBTItem[i].imageName))
                        {
                            continue;
                        }
                        // Each thumbnail keeps its state in string properties.
                        // AccessibleDescription holds the frame image path, Name holds "mask
                        // path|current frame path", Tag holds "thumbnail|title", and
                        // AccessibleDefaultActionDescription holds the hover flag. picFrame_Paint,
                        // CreatePicTimer and picFrame_MouseClick split these values on '|'.
                        PictureBox Pic = new PictureBox();
                        if (videoBTItem[i].imageName.Trim().Contains(":"))
                        {
                            Pic.AccessibleDescription = videoBTItem[i].imageName.Trim();
                        }
                        else
                        {
                            Pic.AccessibleDescription = ParamLists.templetePath + Path.DirectorySeparatorChar + videoBTItem[i].imageName.Trim().Replace('/', Path.DirectorySeparatorChar);
                        }
                        if (videoBTItem[i].seleteImage.Trim().Contains(":"))
                        {
                            Pic.Name = videoBTItem[i].seleteImage.Trim() + "|" + thumbnails[i];
                        }
                        else
                        {
                            Pic.Name = ParamLists.templetePath + Path.DirectorySeparatorChar + videoBTItem[i].seleteImage.Trim().Replace('/', Path.DirectorySeparatorChar) + "|" + thumbnails[i];
                        }
                        // Loads the mask and frame bitmaps at this point, so Name and
                        // AccessibleDescription must already be set.
                        UpdateImagesForFrames(Pic);
                        Pic.Parent = this.picture_BackGround;
                        Pic.BackColor = Color.Transparent;
                        Pic.BringToFront();
                        Pic.Tag = thumbnails[i] + "|" + titles[i];
                        // Example: x = 360 on a 528-wide canvas with a 720-wide template gives
                        // 360*528/720 = 264. The multiplication comes before the integer division
                        // so precision is kept.
                        Pic.Location = new Point(videoBTItem[i].x * picture_BackGround.Width / Resolution_X, videoBTItem[i].y * picture_BackGround.Height / Resolution_Y);
                        Pic.Size = new Size(videoBTItem[i].w * picture_BackGround.Width / Resolution_X, videoBTItem[i].h * picture_BackGround.Height / Resolution_Y);
                        Pic.MouseClick += new MouseEventHandler(picFrame_MouseClick);

                        Pic.MouseEnter += new EventHandler(picFrame_MouseEnter);
                        Pic.MouseLeave += new EventHandler(picFrame_MouseLeave);
                        Pic.Paint += new PaintEventHandler(picFrame_Paint);
                    }
                }
                #endregion

                #region createNavButton
                if (navBTItem != null)
                {
                    for (int i = 0; i < navBTItem.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(navBTItem[i].imageName))
                        {
                            PictureBox picBtn = new PictureBox();
                            if (navBTItem[i].imageName.Trim().Contains(":"))
                            {
                                picBtn.AccessibleDescription = navBTItem[i].imageName.Trim();
                                // Opening and disposing the image makes a missing or unreadable
                                // file throw here, before the button is created, and the catch
                                // below reports it.
                                Image imageBtn = Image.FromFile(navBTItem[i].imageName.Trim());
                                imageBtn.Dispose();
                            }
                            else
                            {
                                picBtn.AccessibleDescription = ParamLists.templetePath + Path.DirectorySeparatorChar + navBTItem[i].imageName.Trim().Replace('/', Path.DirectorySeparatorChar);
                                Image imageBtn = Image.FromFile(ParamLists.templetePath + Path.DirectorySeparatorChar + navBTItem[i].imageName.Trim().Replace('/', Path.DirectorySeparatorChar));
                                imageBtn.Dispose();
                            }
                            // CreatePicTimer uses the "Btn" prefix to skip navigation buttons.
                            picBtn.Name = "Btn" + i;
                            picBtn.Parent = this.picture_BackGround;

                            picBtn.BackColor = Color.Transparent;
                            picBtn.Location = new Point(navBTItem[i].x * picture_BackGround.Width / Resolution_X, navBTItem[i].y * picture_BackGround.Height / Resolution_Y);
                            picBtn.Size = new Size(navBTItem[i].w * picture_BackGround.Width / Resolution_X, navBTItem[i].h * picture_BackGround.Height / Resolution_Y);
                            // picBtn_MouseDown chooses the button's action from the image path in
                            // AccessibleDescription, and picBtn_Paint draws that same image.
                            picBtn.MouseDown += new MouseEventHandler(picBtn_MouseDown);
                            picBtn.MouseEnter += new EventHandler(picBtn_MouseEnter);
                            picBtn.MouseLeave += new EventHandler(picBtn_MouseLeave);
                            picBtn.Paint += new PaintEventHandler(picBtn_Paint);
                            picBtn.MouseUp += new MouseEventHandler(picBtn_MouseUp);
                        }
                    }
                }
                #endregion

                // The same Label is reused on every page. It has to be added again after
                // Controls.Clear.
                lmenu.AutoSize = true;
                lmenu.BackColor = Color.Transparent;
                picture_BackGround.Controls.Add(lmenu);
                // Menu text is keyed by the page index NowFrame. A page without text gets an empty
                // label at the canvas origin.
                if (ParamLists.textInfo.ContainsKey(NowFrame))
                {
                    UtilityHelper.TextInfo ti = ParamLists.textInfo[NowFrame];
                    lmenu.Font = ti.TextFont;
                    lmenu.ForeColor = ti.TextColor;
                    lmenu.Text = ti.Text;
                    lmenu.Left = ti.TextPoint.X * picture_BackGround.Width / Resolution_X;
                    lmenu.Top = ti.TextPoint.Y * picture_BackGround.Height / Resolution_Y;
                }
                else
                {
                    lmenu.Text = "";
                    lmenu.ForeColor = Color.Black;
                    lmenu.Font = new System.Drawing.Font("宋体", 9, FontStyle.Regular);
                    lmenu.Location = new System.Drawing.Point(0, 0);
                }
                // Starts the thumbnail animation for the new page. It runs until a pause or until
                // the form closes.
                timer_Pic.Start();
            }
            catch (Exception ex)
            {
                MsgBox.Show("Information", ex.ToString(), 1);
                throw ex;
            }
        }

        /// <summary>
        /// Plays the title stored in the second part of Tag. The run then continues to the last
        /// title of the current page.
        /// </summary>
        private void picFrame_MouseClick(object sender, MouseEventArgs e)
        {
            // 取得点击的帧序号
            string[] sArray = Convert.ToString((sender as PictureBox).Tag).Split('|');

            NowFilePath = sArray[1];
            this.setPlayVideo(NowFilePath);
        }

        /// <summary>
        /// Sets the hover flag that picBtn_Paint reads, then repaints.
        /// </summary>
        private void picBtn_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
            PictureBox pic = sender as PictureBox;
            pic.AccessibleDefaultActionDescription = "true";
            pic.Invalidate();
        }

        /// <summary>
        /// Clears both the hover flag and the pressed flag, so a drag that leaves the button drops
        /// its highlight.
        /// </summary>
        private void picBtn_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
            PictureBox pic = sender as PictureBox;
            pic.AccessibleDefaultActionDescription = "false";
            pic.AccessibleName = "false";
            pic.Invalidate();
        }

        /// <summary>
        /// Convert.ToBoolean ignores case, so "True" here and "false" in MouseLeave are both read
        /// correctly.
        /// </summary>
        private void picFrame_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
            (sender as PictureBox).AccessibleDefaultActionDescription = "True";
            (sender as PictureBox).Invalidate();
        }

        private void picFrame_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;

            (sender as PictureBox).AccessibleDefaultActionDescription = "false";
            (sender as PictureBox).Invalidate();
        }

        /// <summary>
        /// Composes each thumbnail on every paint. The current frame image named in Name is loaded
        /// from disk, scaled to the mask's size, converted to 32 bpp with alpha cleared, cut by the
        /// mask, overlaid with the frame bitmap and drawn 2 pixels smaller than the box. The cached
        /// mask and frame bitmaps are only read here; getSelectVideoStyle disposes them.
        /// </summary>
        private void picFrame_Paint(object sender, PaintEventArgs e)
        {
            PictureBox pic = (PictureBox)sender;
            if (!Convert.ToBoolean(pic.AccessibleDefaultActionDescription))
            {
                SolidBrush sb = new SolidBrush(Color.Transparent);
                e.Graphics.FillRectangle(sb, 0, 0, pic.Width - 1, pic.Height - 1);
                sb.Dispose();
            }

            // ImageUtility画质优化 ---
            Graphics g = e.Graphics;
            g.CompositingQuality = CompositingQuality.HighQuality;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            // 处理图像获取蒙板外框-------
            string[] sImage = pic.Name.Split('|');
            // Both lookups throw if UpdateImagesForFrames has not run for this box.
            Bitmap mask = maskImages[pic];
            Bitmap frame = frameImages[pic];
            Bitmap videoFrame = (Bitmap)Image.FromFile(sImage[1]);


            // The thumbnail is scaled to the mask's size so that PrepareMaskedImage receives two
            // images of equal size.
            Bitmap thumb = ImageUtility.ScaleImage(videoFrame, mask.Width, mask.Height);
            Bitmap thumb32 = ImageUtility.Create32bppImageAndClearAlpha(thumb);
            Bitmap mask32 = ImageUtility.Create32bppImageAndClearAlpha(mask);
            Bitmap masked = ImageUtility.PrepareMaskedImage(thumb32, mask32);
            // combination frame and mask.
            Graphics maskedGraphics = Graphics.FromImage(masked);
            maskedGraphics.DrawImage(frame, 0, 0, masked.Width, masked.Height);

            // draw on target ------
            g.DrawImage(masked, 0, 0, pic.Width - 2, pic.Height - 2);

            // release resorce ------
            videoFrame.Dispose();
            thumb.Dispose();
            thumb32.Dispose();
            mask32.Dispose();
            masked.Dispose();
            maskedGraphics.Dispose();
        }

        /// <summary>
        /// A hovered navigation button gets a vertical light-blue gradient with a border. A pressed
        /// one, flagged in AccessibleName, is filled with solid blue on top of that. The button
        /// image is then loaded from AccessibleDescription on every paint and stretched over the
        /// whole box.
        /// </summary>
        private void picBtn_Paint(object sender, PaintEventArgs e)
        {
            PictureBox pic = (PictureBox)sender;
            if (Convert.ToBoolean(pic.AccessibleDefaultActionDescription))
            {
                LinearGradientBrush br = new LinearGradientBrush(e.ClipRectangle,
                   ColorTranslator.FromHtml("#e8f1fc"), ColorTranslator.FromHtml("#a4caf9"), LinearGradientMode.Vertical);
                e.Graphics.FillRectangle(br, e.ClipRectangle);
                Pen pen = new Pen(Color.FromArgb(95, 139, 180), 1);
                e.Graphics.DrawRectangle(pen, 0, 0, pic.Width - 1, pic.Height - 1);
                br.Dispose();
                pen.Dispose();
            }
            else
            {
                SolidBrush sb = new SolidBrush(Color.Transparent);
                e.Graphics.FillRectangle(sb, 0, 0, pic.Width, pic.Height);
                sb.Dispose();
            }
            if (Convert.ToBoolean(pic.AccessibleName))
            {
                SolidBrush sb = new SolidBrush(Color.FromArgb(144, 201, 255));
                e.Graphics.FillRectangle(sb, 0, 0, pic.Width , pic.Height);

                Pen pen = new Pen(Color.FromArgb(95, 139, 180), 1);
                e.Graphics.DrawRectangle(pen, 0, 0, pic.Width - 1, pic.Height - 1);
                sb.Dispose();
                pen.Dispose();
            }

            Image img = Image.FromFile(pic.AccessibleDescription);
            

            Graphics g = e.Graphics;
            g.CompositingQuality = CompositingQuality.HighQuality;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;

            g.DrawImage(img, 0, 0, pic.Width , pic.Height);
            img.Dispose();
        }

        /// <summary>
        /// Releasing the mouse clears the pressed flag; the box shows this on its next repaint.
        /// </summary>
        private void picBtn_MouseUp(object sender, MouseEventArgs e)
        {
            PictureBox pic = sender as PictureBox;
            if (pic != null) pic.AccessibleName = "false";
        }

        /// <summary>
        /// Title count of the page drawn last, used as the step size when paging.
        /// </summary>
        private int PreCount;
        /// <summary>
        /// Title offset of the second-to-last page, recorded when paging forward and reused when
        /// paging back from the last page.
        /// </summary>
        private int LastCount;
        /// <summary>
        /// Next frame number, shared by all thumbnails on all ticks.
        /// </summary>
        private int frameCounter = 0;
        /// <summary>
        /// Marks this navigation button as pressed and unmarks the previous one, then acts on the
        /// image file name. "nextBtn" and "preBtn" work like the toolbar buttons. "playBtn" plays
        /// from the current page's first title through to the last title of all pages. A name that
        /// contains more than one of these words triggers every match.
        /// </summary>
        private void picBtn_MouseDown(object sender, MouseEventArgs e)
        {
            PictureBox pic = (PictureBox)sender;
            if (PrePicBtn != null)
            {
                PrePicBtn.AccessibleName = "False";
                PrePicBtn.Invalidate();
            }
            pic.AccessibleName = "True";
            PrePicBtn = pic;

            if (pic.AccessibleDescription.Contains("nextBtn"))
            {
                Next_IB_Click(null, null);
            }
            if (pic.AccessibleDescription.Contains("preBtn"))
            {
                Pre_IB_Click(null, null);
            }
            if (pic.AccessibleDescription.Contains("playBtn"))
            {
                Play_IB.Enabled = true;
                Pause_IB.Enabled = true;
                progressBar.Enabled = true;
                setPlayVideo();
                UtilityHelper.DVDMenuInfo dface = ParamLists.MenuInfo[0];
                // The start index always uses page 0's videoNumber. With 4 titles per page, page 2
                // starts at title 8, and the run goes on past the page because EndFilePathIndex is
                // the last title overall.
                EndFilePathIndex = ParamLists.dicTitleString.Count - 1;
                if (NowFrame == 0)
                    NowVieo = StartFilePathIndex = 0;
                else
                    NowVieo = StartFilePathIndex = dface.videoNumber * NowFrame;
                double NowFileEndTimes = 0;
                double NowFileStartTimes = 0;
                var clipRange = ParamLists.dicClipVideo.SingleOrDefault(k => k.Key == ParamLists.dicTitleString[StartFilePathIndex]);
                var value = clipRange.ToString() == "[, ]" ? null : clipRange.Value.Split('|');
                int iRender = 0;
                if (value == null)
                {
                    MediaItem item = ParamLists.dicMediaItem[ParamLists.dicTitleString[StartFilePathIndex]];
                    int itemsize = Marshal.SizeOf(item);
                    //非托管内存中分配一块itemsize大小的内存
                    IntPtr pvalue = Marshal.AllocHGlobal(itemsize);
                    Marshal.StructureToPtr(item, pvalue, false);
                    iRender = NativeMethods.VideoConverter_Render(pvalue, Player_Panel.Handle, Player_Panel.Width, Player_Panel.Height, 1, IntPtr.Zero, Player_Panel.Width, Player_Panel.Height);
                    Marshal.FreeHGlobal(pvalue);

                }
                else
                {
                    NowFileEndTimes = Convert.ToDouble(value[1]);
                    NowFileStartTimes = Convert.ToDouble(value[0]);
                    MediaItem item = ParamLists.dicMediaItem[ParamLists.dicTitleString[StartFilePathIndex]];
                    // Positions are passed to the decoder in units of 1,000,000 per second, so
                    // "12.5|30" becomes 12,500,000 to 30,000,000.
                    item.MediaStartPos = (long)(NowFileStartTimes * 1000000);
                    item.MediaEndPos = (long)(NowFileEndTimes * 1000000);
                    int itemsize = Marshal.SizeOf(item);
                    //非托管内存中分配一块itemsize大小的内存
                    IntPtr pvalue = Marshal.AllocHGlobal(itemsize);
                    Marshal.StructureToPtr(item, pvalue, false);
                    iRender = NativeMethods.VideoConverter_Render(pvalue, Player_Panel.Handle, Player_Panel.Width, Player_Panel.Height, 1, IntPtr.Zero, Player_Panel.Width, Player_Panel.Height);
                    Marshal.FreeHGlobal(pvalue);

                }

                if (iRender == 0)
                {
                    NativeMethods.Dvdmark_SetMessageHwind(this.Handle);
                    progressBar.CurrentSecond = 0;
                    progressBar.VideoSecond = (int)(NativeMethods.DvdMark_GetDuration() / 1000000);
                    ProgressBar_Scoll.Start();
                    Play_IB.Visible = false;
                    Pause_IB.Visible = true;
                    // Pre is turned off because the run starts at this title.
                    Pre_IB.Enabled = false;                 
                    if (NowVieo == EndFilePathIndex)
                    {
                        Next_IB.Enabled = false;
                    }
                    else
                    {
                        Next_IB.Enabled = true;
                    }
                    Menu_IB.Enabled = true;
                    ParamLists.Playerstatus = ParamLists.PlayerStatus.Playing;
                }
            }

            pic.Invalidate();
        }
        #endregion

        /// <summary>
        /// During video, steps NowVieo back by one title. On the menu, moves back one page with
        /// pageDirection "-" and redraws it through BeginInvoke. Pre turns off at the start of the
        /// run or on page 0. Play_IB_Click then resumes if paused and shows Pause.
        /// </summary>
        private void Pre_IB_Click(object sender, EventArgs e)
        {
            if (Player_Panel.Visible)
            {
                NowVieo--;
                SetVideoPlay(NowVieo);
                Next_IB.Enabled = true;
                if (NowVieo == StartFilePathIndex)
                {
                    Pre_IB.Enabled = false;
                }
            }
            else
            {
                this.pageDirection = "-";
                if (NowFrame != 0)
                {
                    this.NowFrame--;
                    Next_IB.Enabled = true;
                    Action<int> asyncMethodCaller = this.getSelectVideoStyle;
                    this.BeginInvoke(asyncMethodCaller, NowFrame);
                }
                if (NowFrame == 0)
                {
                    Pre_IB.Enabled = false;
                }
            }
            Play_IB_Click(Play_IB, EventArgs.Empty);
        }

        /// <summary>
        /// During video, steps NowVieo forward by one title; SetVideoPlay returns to the menu once
        /// the run is over. On the menu, moves forward one page with pageDirection "+" if there is
        /// one. Any exception is written to the trace output.
        /// </summary>
        private void Next_IB_Click(object sender, EventArgs e)
        {

            try
            {
                if (Player_Panel.Visible)
                {
                    NowVieo++;
                    SetVideoPlay(NowVieo);
                    if (NowVieo == EndFilePathIndex)
                    {
                        Next_IB.Enabled = false;
                    }
                    Pre_IB.Enabled = true;
                }
                else
                {
                    this.pageDirection = "+";
                    if (NowFrame + 1 < ParamLists.MenuInfo.Count)
                    {
                        this.NowFrame++;
                        Pre_IB.Enabled = true;
                        Action<int> asyncMethodCaller = this.getSelectVideoStyle;
                        this.BeginInvoke(asyncMethodCaller, NowFrame);
                    }

                }
                // This check runs in both modes, so Next is turned off on the last menu page even
                // while a video plays.
                if (NowFrame + 1 == ParamLists.MenuInfo.Count)
                {
                    Next_IB.Enabled = false;
                }
                Play_IB_Click(Play_IB, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[ERROR]Failed to preview video, message:\n" + ex.Message);
            }
        }
        private delegate void getSelectDele(int i);

        /// <summary>
        /// 设置背景音乐并播放
        /// </summary>
        private void setPlayMusic()
        {
            // Renders ParamLists.musicPath as audio only into Player_Panel. With no music path
            // set, it only resets and disables the progress bar.
            progressBar.Enabled = false;
            this.ProgressBar_Scoll.Stop();
             this.progressBar.CurrentSecond = 0;
             this.progressBar.Enabled = false;
             if (!string.IsNullOrEmpty(ParamLists.musicPath))
             {
                 // GetMediaInfo receives a unique .bmp path under ConvertPath, built from the
                 // current time down to ten-thousandths of a second.
                 string Thumbnail = ParamLists.ConvertPath + DateTime.Now.ToString("yyyyMMddhhmmssffff") + ".bmp";
                 IntPtr pInfo = IntPtr.Zero;
                 IntPtr pText = Marshal.StringToHGlobalUni(ParamLists.musicPath);
                 IntPtr pText1 = Marshal.StringToHGlobalUni(Thumbnail);
                 // The strings are passed as unmanaged UTF-16 copies and freed right after the
                 // call. A result of 0 means pInfo points to a DECODER_INFO, which PtrToStructure
                 // reads.
                 int iGetInfo = NativeMethods.GetMediaInfo(pText, pText1, out pInfo, 1);
                 Marshal.FreeHGlobal(pText);
                 Marshal.FreeHGlobal(pText1);
                 if (iGetInfo == 0)
                 {

                     DECODER_INFO decodeinfo = (DECODER_INFO)Marshal.PtrToStructure(pInfo, typeof(DECODER_INFO));
                     MediaItem item = new MediaItem();
                     item.FileName = ParamLists.musicPath;
                     item.MediaType = ViewoMediaTypes.VM_FILE;
                     item.Info = decodeinfo;
                     item.MediaEndPos = decodeinfo.m_Duration;
                     item.RotateAngle = RotateAngles.RA_NOROTATE;
                     item.CropW = 0;
                     item.CropH = 0;
                     item.ViewType = ViewTypes.VP_FULL_SCREEN_UNIFORM;
                     // Audio-only item: video is disabled, and audio is enabled only when the
                     // default audio stream reports one. The item plays up to the full duration
                     // reported by the decoder.
                     item.VideoDisable = 1;
                     item.AudioDisable = (decodeinfo.m_AudioStreamInfo[decodeinfo.m_defaultAudioStream].m_bAudioStream) ? 0 : 1;
                     item.AudioStreamIndex = decodeinfo.m_defaultAudioStream;
                     item.EffectID = Effects.FX_NOEFFECT;
                     item.Volume = 1.0f;
                     item.FadeOut_length = 0;
                     item.FadeIn_length = 0;
                     EffectsArgs effectArgs = item.PEffectArgs_3D;
                     effectArgs.arg1 = -21;
                     item.PEffectArgs_3D = effectArgs;

                     // Cbsize carries the marshalled size of the structure itself.
                     item.Cbsize = Marshal.SizeOf(item);
                     int itemsize = Marshal.SizeOf(item);
                     //非托管内存中分配一块itemsize大小的内存
                     IntPtr pvalue = Marshal.AllocHGlobal(itemsize);
                     Marshal.StructureToPtr(item, pvalue, false);
                     try
                     {
                         int iRender = NativeMethods.VideoConverter_Render(pvalue, Player_Panel.Handle, Player_Panel.Width, Player_Panel.Height, 1, IntPtr.Zero, Player_Panel.Width, Player_Panel.Height);
                         if (iRender == 0)
                         {
                             // Registering the window makes the end of the music arrive as
                             // MSG_RENDER_END. WndProc answers it by calling this method again
                             // while EndFilePathIndex is below 0.
                             NativeMethods.Dvdmark_SetMessageHwind(this.Handle);
                         }
                     }
                     catch (Exception ex)
                     {
                         // A render exception shows its message and closes the form. The unmanaged
                         // item is freed afterwards in either case.
                         MessageBox.Show(ex.Message);
                         this.Close();
                     }
                     Marshal.FreeHGlobal(pvalue);
                 }
             }
        }

        /// <summary>
        /// Starts playback from a clicked thumbnail, ignoring empty paths. The run covers the rest
        /// of the current page: EndFilePathIndex = videoNumber*NowFrame + videoNumber - 1, which is
        /// 11 for page 2 with 4 titles per page. StartFilePathIndex is the title's position in
        /// dicTitleString.
        /// </summary>
        private void setPlayVideo(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
                return;

            Play_IB.Enabled = true;
            Pause_IB.Enabled = true;
            progressBar.Enabled = true;
            picture_BackGround.Visible = false;
            Player_Panel.Visible = true;
            this.NowVideoFilePath = filePath;
            UtilityHelper.DVDMenuInfo dface = ParamLists.MenuInfo[NowFrame];
            EndFilePathIndex = dface.videoNumber * NowFrame + dface.videoNumber - 1;
            NowVieo = StartFilePathIndex = ParamLists.dicTitleString.IndexOf(filePath);


            double NowFileEndTimes = 0;
            double NowFileStartTimes = 0;
            var clipRange = ParamLists.dicClipVideo.SingleOrDefault(k => k.Key == filePath);
            var value = clipRange.ToString() == "[, ]" ? null : clipRange.Value.Split('|');
            int iRender = 0;
            int NowFileDurationTimes = 0;
            if (value == null)
            {
                NowFileDurationTimes = Convert.ToInt32(ParamLists.dicTitle[ParamLists.dicTitleString[NowVieo]].m_Duration / 1000000);
                MediaItem item = ParamLists.dicMediaItem[ParamLists.dicTitleString[NowVieo]];
                int itemsize = Marshal.SizeOf(item);
                //非托管内存中分配一块itemsize大小的内存
                IntPtr pvalue = Marshal.AllocHGlobal(itemsize);
                Marshal.StructureToPtr(item, pvalue, false);

                iRender = NativeMethods.VideoConverter_Render(pvalue, Player_Panel.Handle, Player_Panel.Width, Player_Panel.Height, 1, IntPtr.Zero, Player_Panel.Width, Player_Panel.Height);
                Marshal.FreeHGlobal(pvalue);

            }
            else
            {
                NowFileEndTimes = Convert.ToDouble(value[1]);
                NowFileStartTimes = Convert.ToDouble(value[0]);
                // For a clip of "12.5|30" the bar length is 30-12.5 = 17.5, which Convert.ToInt32
                // rounds to 18. Without a clip, the length is the title's m_Duration divided by
                // 1,000,000.
                NowFileDurationTimes = Convert.ToInt32(NowFileEndTimes - NowFileStartTimes);
                MediaItem item = ParamLists.dicMediaItem[ParamLists.dicTitleString[NowVieo]];
                item.MediaStartPos = (long)(NowFileStartTimes * 1000000);
                item.MediaEndPos = (long)(NowFileEndTimes * 1000000);
                int itemsize = Marshal.SizeOf(item);
                //非托管内存中分配一块itemsize大小的内存
                IntPtr pvalue = Marshal.AllocHGlobal(itemsize);
                Marshal.StructureToPtr(item, pvalue, false);

                iRender = NativeMethods.VideoConverter_Render(pvalue, Player_Panel.Handle, Player_Panel.Width, Player_Panel.Height, 1, IntPtr.Zero, Player_Panel.Width, Player_Panel.Height);
                Marshal.FreeHGlobal(pvalue);

            }
            if (iRender == 0)
            {
                NativeMethods.Dvdmark_SetMessageHwind(this.Handle);
                // This path takes the bar length from the computed duration instead of from
                // DvdMark_GetDuration.
                progressBar.VideoSecond = NowFileDurationTimes;
                progressBar.CurrentSecond = 0;
                ProgressBar_Scoll.Start();
                Play_IB.Visible = false;
                Pause_IB.Visible = true;
                Menu_IB.Enabled = true;
                ParamLists.Playerstatus = ParamLists.PlayerStatus.Playing;
                if (NowVieo == EndFilePathIndex)
                {
                    Next_IB.Enabled = false;
                }
                else
                {
                    Next_IB.Enabled = true;
                }
                Pre_IB.Enabled = false;
            }
        }
        /// <summary>
        /// Prepares the play-all run. It swaps the canvas for the panel, clears dicFileProgress and
        /// records the first title's length in seconds as VideoSecond. It starts no rendering:
        /// picBtn_MouseDown renders right afterwards and, on success, replaces VideoSecond with the
        /// renderer's duration.
        /// </summary>
        private void setPlayVideo()
        {

            dicFileProgress.Clear();
            progressBar.VideoSecond = 0;
            string filePath = ParamLists.dicTitleString[0];
            picture_BackGround.Visible = false;
            Player_Panel.Visible = true;
            int NowFileDurationTimes = 0;
            double NowFileEndTimes = 0;
            double NowFileStartTimes = 0;
            var clipRange = ParamLists.dicClipVideo.SingleOrDefault(k => k.Key == filePath);
            var value = clipRange.ToString() == "[, ]" ? null : clipRange.Value.Split('|');
            if (value == null)
            {
                NowFileDurationTimes = Convert.ToInt32(ParamLists.dicTitle[filePath].m_Duration / 1000000);
            }
            else
            {
                NowFileEndTimes = Convert.ToDouble(value[1]);
                NowFileStartTimes = Convert.ToDouble(value[0]);
                NowFileDurationTimes = Convert.ToInt32(NowFileEndTimes - NowFileStartTimes);
            }
            progressBar.VideoSecond += NowFileDurationTimes;
            dicFileProgress.Add(ParamLists.dicTitleString[0], "0&" + NowFileDurationTimes);
        }
        /// <summary>
        /// Sets Pre and Next from NowFrame. On the last page only Next is changed, and on page 0
        /// only Pre.
        /// </summary>
        private void setEnbled()
        {
            if (NowFrame + 1 == ParamLists.MenuInfo.Count)
            {
                Next_IB.Enabled = false;
            }
            else if (NowFrame == 0)
            {
                Pre_IB.Enabled = false;
            }
            else
            {
                Pre_IB.Enabled = true;
                Next_IB.Enabled = true;
            }
        }
        /// <summary>
        /// A Forms timer ticks on the UI thread, so Invoke runs CreatePicTimer straight away on
        /// that thread.
        /// </summary>
        private void timer_Pic_Tick(object sender, EventArgs e)
        {
            Invoke(new Action(CreatePicTimer));
        }
        /// <summary>
        /// Advances the animated thumbnails of the current page once DicFilePic holds at least as
        /// many frame folders as the page has button slots. For each thumbnail, the title's folder
        /// is listed, the file "&lt;n&gt;.bmp" for the next frame number is looked up, and the
        /// second part of Name is pointed at it. If that file is missing, the mask path is used in
        /// both parts. Any exception ends the tick quietly, and the next tick tries again.
        /// </summary>
        private void CreatePicTimer()
        {
            try
            {
                if (ParamLists.DicFilePic.Count >= ParamLists.MenuInfo[NowFrame].videoBTItem.Length)
                {

                    foreach (Control c in picture_BackGround.Controls)
                    {
                        if (c is Label)
                        {
                        }
                        else
                        {
                            // The canvas holds only Label and PictureBox children, so every child
                            // that is not a Label is a PictureBox.
                            PictureBox Pic = (c as PictureBox);
                            if (!Pic.Name.Contains("Btn"))
                            {
                                string[] sArray = Convert.ToString(Pic.Tag).Split('|');
                                if (ParamLists.DicFilePic.ContainsKey(sArray[1]))
                                {
                                    string picPath = ParamLists.DicFilePic[sArray[1]];
                                    var folder = Directory.GetFileSystemEntries(picPath);
                                    string[] sArray1 = Pic.Name.Split('|');
                                    
                                    // frameCounter is one counter shared by all thumbnails and by all ticks.
                                    // Each thumbnail in a tick takes the next frame number, and
                                    // the counter wraps back to 0 once frameCounter reaches the folder entry
                                    // count minus 1.
                                    if (frameCounter >= folder.Length - 1)
                                        frameCounter = 0;

                                    // Example: for a frame folder of 10 entries, frameCounter 3
                                    // looks for "4.bmp" in that folder, and the match has to equal
                                    // the joined path exactly.
                                    string framePath = folder.ToList().Find(entry => entry.Equals(picPath + Path.DirectorySeparatorChar + (frameCounter + 1).ToString() + ".bmp"));
                                    frameCounter++;
                                    
                                    if (File.Exists(framePath))
                                        Pic.Name = sArray1[0] + @"|" + framePath;
                                    else
                                        Pic.Name = sArray1[0] + @"|" + sArray1[0];
                                    
                                    Pic.Invalidate();
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosed, and its handler stops the renderer and the timers.
            this.Close();
        }

        // 更新图片的方法
        private void UpdateImageForBackGround()
        {
            this.picture_BackGround.SizeMode = PictureBoxSizeMode.StretchImage;
            // The previous background is disposed before it is replaced. A missing file leaves the
            // canvas with no image.
            if (this.picture_BackGround.Image != null) this.picture_BackGround.Image.Dispose();
            if (File.Exists(this.picture_BackGround.AccessibleDescription))
            {
                Image inImage = Image.FromFile(this.picture_BackGround.AccessibleDescription);
                this.picture_BackGround.Image = inImage;
            }
            else
                this.picture_BackGround.Image = null;
        }
        
        /// <summary>
        /// Caches two bitmaps for pic: the mask from the first part of Name, with alpha
        /// premultiplied, and the frame from AccessibleDescription. They replace any earlier
        /// entries for the same box, and getSelectVideoStyle disposes both when the page changes.
        /// </summary>
        private void UpdateImagesForFrames(PictureBox pic)
        {
            string[] sImage = pic.Name.Split('|');

            Bitmap inMask = (Bitmap)Image.FromFile(sImage[0]);
            ImageUtility.PremultiplyAlpha(inMask);
            if (maskImages.ContainsKey(pic))
            {
                maskImages.Remove(pic);
            }
            this.maskImages.Add(pic, inMask);

            Bitmap inFrame = (Bitmap)Image.FromFile(pic.AccessibleDescription);
            if (frameImages.ContainsKey(pic)) frameImages.Remove(pic);
            frameImages.Add(pic, inFrame);
        }
    }
}
