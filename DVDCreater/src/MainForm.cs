/*
 * Runs the main window of the DVD project editor: titles are added as media files, trimmed,
 * previewed with generated menus, and saved to or opened from a project file. Each added file is
 * probed by the native media library and recorded in the ParamLists tables under its path. It is
 * also shown as a list item and given a background thread that renders frame pictures for the menu
 * animation. Trim and preview open modal dialogs; before the preview, the menu pages are rebuilt
 * from the default template. Adding titles, editing media items, music or menu text sets
 * ParamLists.CheckSaveProject. Saving or opening clears it, and closing the form checks it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using CommonClassLibrary;
using CustControls;
using daltavik.Controls;
using daltavik.Controls.ffPlayer;
using PublicUntility;
using NativeMethods = daltavik.Controls.ffPlayer.NativeMethods;

namespace daltavik.client.DVDCreater
{
    /// <summary>
    /// 主窗体：标题列表、添加媒体、剪切、预览、菜单音乐和文字、保存和打开项目。
    /// </summary>
    public class MainForm : FormBase
    {
        #region 变量
        /// <summary>
        /// Media positions count in millionths of a second; dividing by this gives seconds, so
        /// 90,000,000 becomes 90.0.
        /// </summary>
        private const long ConstRate = 1000000;
        //启动时打开的项目文件
        public static string DvepFilePath = "";
        #endregion

        #region 控件
        private DRMLabel Profile_Lab;
        private CustomMenu titleMenu;
        private ImageButton btn_Add;
        private ImageButton btn_Trim;
        private ImageButton btn_Preview;
        private ImageButton btn_Music;
        private ImageButton btn_Save;
        private DRMLabel lbl_Music;
        private DRMLabel lbl_Text;
        private TextBox txt_MenuText;
        #endregion

        #region 页面加载
        public MainForm()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because texts are looked up by the form and control
            // names set there, and pic_main's children must already exist.
            FaceManager.FaceOption.LoadFaceForFormBase(this);
        }

        /// <summary>
        /// Every control is placed on pic_main rather than on the form, so it sits on the skin
        /// picture; FaceOption reaches these controls by recursing through pic_main.
        /// </summary>
        private void InitializeComponent()
        {
            this.Profile_Lab = new DRMLabel();
            this.titleMenu = new CustomMenu();
            this.btn_Add = NewButton("btn_Add", "Add Media", 40, this.btn_Add_Click);
            this.btn_Trim = NewButton("btn_Trim", "Trim", 76, this.btn_Trim_Click);
            this.btn_Preview = NewButton("btn_Preview", "Preview", 112, this.btn_Preview_Click);
            this.btn_Music = NewButton("btn_Music", "Menu Music", 160, this.btn_Music_Click);
            this.btn_Save = NewButton("btn_Save", "Save Project", 330, this.btn_Save_Click);
            this.lbl_Music = new DRMLabel();
            this.lbl_Text = new DRMLabel();
            this.txt_MenuText = new TextBox();
            // Profile_Lab
            this.Profile_Lab.AutoSize = true;
            this.Profile_Lab.BackColor = Color.Transparent;
            this.Profile_Lab.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Bold);
            this.Profile_Lab.Location = new Point(10, 12);
            this.Profile_Lab.Name = "Profile_Lab";
            this.Profile_Lab.Text = "DVD Maker";
            // titleMenu
            this.titleMenu.AutoScroll = true;
            this.titleMenu.BackColor = Color.White;
            this.titleMenu.Location = new Point(10, 40);
            this.titleMenu.Name = "titleMenu";
            this.titleMenu.Size = new Size(400, 420);
            // lbl_Music
            this.lbl_Music.AutoEllipsis = true;
            this.lbl_Music.BackColor = Color.Transparent;
            this.lbl_Music.Location = new Point(430, 194);
            this.lbl_Music.Name = "lbl_Music";
            this.lbl_Music.Size = new Size(190, 20);
            // lbl_Text
            this.lbl_Text.BackColor = Color.Transparent;
            this.lbl_Text.Location = new Point(430, 230);
            this.lbl_Text.Name = "lbl_Text";
            this.lbl_Text.Size = new Size(190, 20);
            this.lbl_Text.Text = "Menu text:";
            // txt_MenuText
            this.txt_MenuText.Location = new Point(430, 252);
            this.txt_MenuText.Name = "txt_MenuText";
            this.txt_MenuText.Size = new Size(190, 20);
            this.txt_MenuText.TextChanged += new EventHandler(this.txt_MenuText_TextChanged);
            // MainForm
            this.ClientSize = new Size(640, 480);
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "DVD Maker";
            this.pic_main.Controls.AddRange(new Control[] { this.Profile_Lab, this.titleMenu, this.btn_Add, this.btn_Trim, this.btn_Preview,
                this.btn_Music, this.lbl_Music, this.lbl_Text, this.txt_MenuText, this.btn_Save });
            this.Load += new EventHandler(this.MainForm_Load);
            this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
        }

        /// <summary>
        /// All buttons share the right-hand column at x = 430 with size 190 x 28; only the name,
        /// label, vertical position and handler differ.
        /// </summary>
        private ImageButton NewButton(string name, string text, int top, EventHandler click)
        {
            ImageButton btn = new ImageButton();
            btn.Name = name;
            btn.Text = text;
            btn.Location = new Point(430, top);
            btn.Size = new Size(190, 28);
            btn.Click += click;
            return btn;
        }

        /// <summary>
        /// 启动时打开命令行给出的项目
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // DvepFilePath is static and must be set before the form loads; a path to a missing
            // file is ignored without a message.
            if (!string.IsNullOrEmpty(DvepFilePath) && File.Exists(DvepFilePath))
            {
                OpenProject(DvepFilePath);
            }
        }
        #endregion

        #region 添加媒体
        private void btn_Add_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Multiselect = true;
            ofd.Filter = "Media files|*.avi;*.mpg;*.mpeg;*.mp4;*.mkv;*.mov;*.wmv;*.flv;*.vob;*.mp3;*.wav;*.wma|All files|*.*";
            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                AddFiles(ofd.FileNames);
            }
        }

        /// <summary>
        /// 添加文件为标题, 添加时显示进度窗体
        /// </summary>
        public void AddFiles(string[] files)
        {
            FrmProcess frm = new FrmProcess();
            frm.Show(this);
            // Refresh paints the progress form at once, because the loop below runs on the UI
            // thread and blocks message handling until every file has been added.
            frm.Refresh();
            foreach (string file in files)
            {
                // Null means no saved project data, so fresh media settings are built for each
                // file.
                AddMediaFile(file, null);
            }
            frm.Close();
        }

        /// <summary>
        /// 读取媒体信息, 添加标题和列表项, 启动帧图片线程。不是媒体或已存在的文件提示并跳过。
        /// 打开项目时 project 给出保存的剪切缩略图和媒体项。
        /// </summary>
        private CustomMenuItem AddMediaFile(string file, SerializationDataItem project)
        {
            // The duplicate check compares path strings exactly (case-sensitive), so the same file
            // written differently is not matched.
            if (ParamLists.dicTitleString.Contains(file))
            {
                MsgBox.Show("Information", "\r\n\r\n" + Path.GetFileName(file) + " is already in the list.", MsgButtons.OK);
                return null;
            }
            // The time stamp keeps same-named files from different folders from sharing a
            // thumbnail. ConvertPath is concatenated directly, so it must end with a separator.
            string thumbnail = ParamLists.ConvertPath + DateTime.Now.ToString("yyyyMMddhhmmssffff") + Path.GetFileNameWithoutExtension(file) + ".bmp";
            IntPtr pInfo = IntPtr.Zero;
            IntPtr ifile = Marshal.StringToHGlobalUni(file);
            IntPtr ofile = Marshal.StringToHGlobalUni(thumbnail);
            // Both paths are passed as UTF-16 strings in unmanaged memory, which is freed right
            // after the call; any non-zero result is reported as not a media file.
            int ret = NativeMethods.GetMediaInfo(ifile, ofile, out pInfo, 1);
            Marshal.FreeHGlobal(ifile);
            Marshal.FreeHGlobal(ofile);
            if (ret != 0)
            {
                MsgBox.Show("Information", "\r\n\r\n" + Path.GetFileName(file) + " is not a media file.", MsgButtons.OK);
                return null;
            }
            DECODER_INFO info = (DECODER_INFO)Marshal.PtrToStructure(pInfo, typeof(DECODER_INFO));
            Image clipImage;
            if (project != null && project.currUsedClipImage.TryGetValue(file, out clipImage))
            {
                // A project's saved thumbnail for a trimmed title overwrites the file at the
                // thumbnail path, so the list shows the trimmed frame.
                clipImage.Save(thumbnail, ImageFormat.Bmp);
            }

            MediaItem item = new MediaItem();
            item.FileName = file;
            item.MediaType = ViewoMediaTypes.VM_FILE;
            item.Info = info;
            item.MediaEndPos = info.m_Duration;
            item.RotateAngle = RotateAngles.RA_NOROTATE;
            item.ViewType = ViewTypes.VP_FULL_SCREEN_UNIFORM;
            // Audio is disabled (1) when the default stream carries no audio; otherwise it stays
            // enabled (0).
            item.AudioDisable = info.m_AudioStreamInfo[info.m_defaultAudioStream].m_bAudioStream ? 0 : 1;
            item.AudioStreamIndex = info.m_defaultAudioStream;
            item.EffectID = Effects.FX_NOEFFECT;
            item.Volume = 1.0f;
            item.Cbsize = Marshal.SizeOf(item);
            if (project != null && project.currUsedMediaItem.ContainsKey(file))
            {
                // A saved media item replaces the freshly built one entirely, restoring its
                // positions and settings.
                item = project.currUsedMediaItem[file];
            }

            // These tables stay in step: dicTitle, dicMediaItem and DicTitleImage are keyed by
            // path, while dicTitleString and listThumbnail share insertion order.
            ParamLists.dicTitleString.Add(file);
            ParamLists.dicTitle[file] = info;
            ParamLists.listThumbnail.Add(thumbnail);
            ParamLists.dicMediaItem[file] = item;
            ParamLists.DicTitleImage[file] = Image.FromFile(thumbnail);

            CustomMenuItem menuItem = new CustomMenuItem();
            menuItem.Name = file;
            menuItem.Caption = Path.GetFileName(file);
            menuItem.FileDuration = info.m_Duration / (double)ConstRate;
            // A 41 x 30 copy is shown in the list row, while Originalbmp keeps the full-size
            // image.
            menuItem.Thumbnail = new Bitmap(Image.FromFile(thumbnail), new Size(41, 30));
            menuItem.ThumbnailPath = thumbnail;
            menuItem.Originalbmp = new Bitmap(thumbnail);
            menuItem.ItemConfigInfos.MediaItemInfo = item;
            Dictionary<int, string> streams = new Dictionary<int, string>();
            // Only indexes that carry audio are offered, labelled from 1: streams 0 and 2 give
            // "Audio 1" and "Audio 3".
            for (int i = 0; i < info.m_AudioStreamInfo.Length; i++)
            {
                if (info.m_AudioStreamInfo[i].m_bAudioStream) streams.Add(i, "Audio " + (i + 1));
            }
            menuItem.SetAudioStreamArr(streams, item.AudioStreamIndex);
            menuItem.MediaItemInfoChanged += new EventHandler(menuItem_MediaItemInfoChanged);
            titleMenu.Controls.Add(menuItem);

            // It is a background thread, so it does not keep the process alive on exit. It is
            // stored per file so trimming can interrupt it (see the catch in CreateFramePic).
            Thread th = new Thread(new ParameterizedThreadStart(CreateFramePic));
            th.IsBackground = true;
            th.Name = "CreatePic" + Path.GetFileNameWithoutExtension(file);
            Forms.SaveCreatePicThread[file] = th;
            th.Start(file);
            ParamLists.CheckSaveProject = true;
            return menuItem;
        }

        private void menuItem_MediaItemInfoChanged(object sender, EventArgs e)
        {
            CustomMenuItem menuItem = (CustomMenuItem)sender;
            // Keeps the shared media item in step with edits made in the list item, and marks the
            // project unsaved.
            ParamLists.dicMediaItem[menuItem.Name] = menuItem.ItemConfigInfos.MediaItemInfo;
            ParamLists.CheckSaveProject = true;
        }

        /// <summary>
        /// 把标题的前30秒(有剪切时从剪切开始)转换为菜单动画的帧图片
        /// </summary>
        private void CreateFramePic(object o)
        {
            string file = (string)o;
            try
            {
                // Frames go to ConvertPath/FramPic/<name without extension>, so two titles with
                // the same base name share one folder.
                string opath = ParamLists.ConvertPath + "FramPic" + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(file).Trim();
                Directory.CreateDirectory(opath);
                ConvertOption option = new ConvertOption();
                option.outfile = opath + @"\%d.bmp";
                option.format = "image2";
                option.vcodec = "bmp";
                option.frame_num = 1;
                option.frame_den = 10;
                option.width = 320;
                option.height = 240;
                option.aspect_width = 1;
                option.aspect_height = 1;
                option.audio_disable = 1;
                option.logofile = Application.StartupPath + @"\watermark.png";
                option.cbSize = Marshal.SizeOf(option);
                IntPtr converterOption = Marshal.AllocHGlobal(option.cbSize);
                Marshal.StructureToPtr(option, converterOption, false);

                MediaItem item = ParamLists.dicMediaItem[file];
                item.AudioDisable = 1;
                string range;
                double stime = 0;
                if (ParamLists.dicClipVideo.TryGetValue(file, out range))
                {
                    // A trimmed title starts its frames at the trim start, which is the first
                    // field of "start|end".
                    stime = Convert.ToDouble(range.Split('|')[0]);
                }
                item.MediaStartPos = (long)stime * ConstRate;
                // At most 30 seconds are used. A trim at 10 s on a 25 s file gives a start of
                // 10,000,000 and an end of min(40,000,000, 25,000,000) = 25,000,000.
                item.MediaEndPos = Math.Min(item.MediaStartPos + 30 * ConstRate, item.Info.m_Duration);
                IntPtr itemPtr = Marshal.AllocHGlobal(Marshal.SizeOf(item));
                Marshal.StructureToPtr(item, itemPtr, false);

                IntPtr pProcessor = NativeMethods.VideoConverter_CreateConverterObj();
                // DicFilePic is filled only when conversion returns 0, so a failed title gets no
                // frame folder recorded.
                if (NativeMethods.VideoConverter_ConvertOnCurThread(pProcessor, itemPtr, 1, converterOption, IntPtr.Zero, 500, 480, IntPtr.Zero) == 0)
                {
                    // Every title's thread may write here, so writes lock on the dictionary
                    // itself.
                    lock (ParamLists.DicFilePic)
                    {
                        ParamLists.DicFilePic[file] = opath;
                    }
                }
            }
            catch (ThreadInterruptedException)
            {
                //剪切时中断, 由剪切重新生成
            }
        }
        #endregion

        #region 剪切和预览
        private CustomMenuItem SelectedItem
        {
            // Null when no item has Panelstate 2, which the trim button reports as no selection.
            get { return titleMenu.Controls.OfType<CustomMenuItem>().FirstOrDefault(i => i.Panelstate == 2); }
        }

        private void btn_Trim_Click(object sender, EventArgs e)
        {
            CustomMenuItem menuItem = SelectedItem;
            if (menuItem == null)
            {
                MsgBox.Show("Information", "\r\n\r\nPlease select a title to trim.", MsgButtons.OK);
                return;
            }
            // Records the title being trimmed in the shared fileStr before the dialog opens.
            ParamLists.fileStr = menuItem.Name;
            Clip clip = new Clip();
            clip.CurrMediaItem = ParamLists.dicMediaItem[menuItem.Name];
            clip.currCustomMenuIten = menuItem;
            clip.UpdateImage += new EventHandler(clip_UpdateImage);
            clip.ShowDialog(this);
            // Repaints the list once the modal dialog closes, so changed thumbnails and durations
            // show.
            titleMenu.Invalidate(true);
        }

        /// <summary>
        /// 剪切线程生成新缩略图后刷新列表
        /// </summary>
        private void clip_UpdateImage(object sender, EventArgs e)
        {
            // BeginInvoke moves the repaint onto the UI thread, because the event is raised from
            // the trimming thread.
            this.BeginInvoke(new Action(() => titleMenu.Invalidate(true)));
        }

        private void btn_Preview_Click(object sender, EventArgs e)
        {
            if (ParamLists.dicTitleString.Count == 0)
            {
                MsgBox.Show("Information", "\r\n\r\nPlease add titles to preview.", MsgButtons.OK);
                return;
            }
            BuildMenuInfo();
            Preview preview = new Preview();
            preview.objMain = this;
            preview.ShowDialog(this);
        }

        /// <summary>
        /// 由模板生成菜单页(每页videoNumber个标题)和每页的菜单文字
        /// </summary>
        public void BuildMenuInfo()
        {
            UtilityHelper.DVDMenuInfo template;
            using (FileStream fs = File.OpenRead(Path.Combine(ParamLists.templetePath, "Template", "Default", "menu.xml")))
            {
                template = (UtilityHelper.DVDMenuInfo)new XmlSerializer(typeof(UtilityHelper.DVDMenuInfo)).Deserialize(fs);
            }
            // Both tables are rebuilt from scratch on every preview.
            ParamLists.MenuInfo.Clear();
            ParamLists.textInfo.Clear();
            // Pages hold videoNumber titles each: 7 titles with videoNumber 3 give pages at first
            // = 0, 3 and 6, with 3, 3 and 1 buttons.
            for (int first = 0; first < ParamLists.dicTitleString.Count; first += template.videoNumber)
            {
                UtilityHelper.DVDMenuInfo page = template;
                page.videoBTItem = template.videoBTItem.Take(Math.Min(template.videoNumber, ParamLists.dicTitleString.Count - first)).ToArray();
                if (txt_MenuText.Text.Trim() != "")
                {
                    UtilityHelper.TextInfo ti = new UtilityHelper.TextInfo();
                    ti.Text = txt_MenuText.Text;
                    ti.TextFont = new Font("Microsoft Sans Serif", 12);
                    ti.TextColor = Color.White;
                    ti.TextPoint = new Point(40, 20);
                    // The text is keyed by page index, which is MenuInfo.Count before this page is
                    // added, so each page gets the same text; blank text adds no entry.
                    ParamLists.textInfo.Add(ParamLists.MenuInfo.Count, ti);
                }
                ParamLists.MenuInfo.Add(page);
            }
        }
        #endregion

        #region 菜单音乐和文字
        private void btn_Music_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Audio files|*.mp3;*.wav;*.wma;*.ogg;*.m4a;*.aac|All files|*.*";
            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                SetMusic(ofd.FileName);
                ParamLists.CheckSaveProject = true;
            }
        }

        private void SetMusic(string path)
        {
            // A null path is stored as empty, so the label shows nothing.
            ParamLists.musicPath = path ?? "";
            lbl_Music.Text = Path.GetFileName(ParamLists.musicPath);
        }

        private void txt_MenuText_TextChanged(object sender, EventArgs e)
        {
            // Every change marks the project unsaved, including the text set by OpenProject, which
            // clears the flag again at its end.
            ParamLists.CheckSaveProject = true;
        }
        #endregion

        #region 保存和打开项目
        private void btn_Save_Click(object sender, EventArgs e)
        {
            SaveProjectAs();
        }

        private bool SaveProjectAs()
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "DVD project (*.dvep)|*.dvep";
            // Returns false when the dialog is cancelled, which FormClosing turns into keeping the
            // form open.
            if (sfd.ShowDialog(this) != DialogResult.OK) return false;
            return SaveProject(sfd.FileName);
        }

        /// <summary>
        /// 保存项目: 标题、剪切范围、剪切缩略图、媒体项、音乐和文字
        /// </summary>
        public bool SaveProject(string path)
        {
            SerializationDataItem data = new SerializationDataItem();
            data.MenuMusicPath = ParamLists.musicPath;
            data.MenuText = txt_MenuText.Text;
            // Each table is copied into a new collection, so later edits do not change the object
            // being saved.
            data.FilePath = new List<string>(ParamLists.dicTitleString);
            data.isLocalFile = true;
            data.currUsedClipVideo = new Dictionary<string, string>(ParamLists.dicClipVideo);
            data.currUsedMediaItem = new Dictionary<string, MediaItem>(ParamLists.dicMediaItem);
            // Thumbnails are stored only for trimmed titles that have an image; on open,
            // AddMediaFile writes them back over the new thumbnail file.
            data.currUsedClipImage = ParamLists.dicClipVideo.Keys.Where(ParamLists.DicTitleImage.ContainsKey).ToDictionary(k => k, k => ParamLists.DicTitleImage[k]);
            if (!FormatterFunc.SaveObj(path, data))
            {
                MsgBox.Show("Information", "\r\n\r\nFailed to save the project.", MsgButtons.OK);
                return false;
            }
            // The saved path becomes the target of the save offered when closing.
            DvepFilePath = path;
            ParamLists.CheckSaveProject = false;
            return true;
        }

        /// <summary>
        /// 打开项目: 重新添加标题, 恢复剪切范围、媒体项、音乐和文字
        /// </summary>
        public void OpenProject(string path)
        {
            SerializationDataItem data = null;
            // Fails both when loading reports failure and when it yields no object.
            if (!FormatterFunc.LoadObj(path, ref data) || data == null)
            {
                MsgBox.Show("Information", "\r\n\r\nFailed to open the project.", MsgButtons.OK);
                return;
            }
            FrmProcess frm = new FrmProcess();
            frm.Show(this);
            frm.Refresh();
            SetMusic(data.MenuMusicPath);
            txt_MenuText.Text = data.MenuText;
            // Trim ranges are restored before titles are added, so the frame threads started by
            // AddMediaFile already begin at the trim point.
            foreach (KeyValuePair<string, string> clip in data.currUsedClipVideo)
            {
                ParamLists.dicClipVideo[clip.Key] = clip.Value;
            }
            // The list is not cleared first; titles already present are reported and then skipped
            // by the null check.
            foreach (string file in data.FilePath)
            {
                CustomMenuItem menuItem = AddMediaFile(file, data);
                if (menuItem == null) continue;
                string range;
                if (ParamLists.dicClipVideo.TryGetValue(file, out range))
                {
                    string[] temp = range.Split('|');
                    // Duration is end minus start: "10|40" gives 30 seconds, stored as whole
                    // seconds in dicDuration.
                    menuItem.FileDuration = Convert.ToDouble(temp[1]) - Convert.ToDouble(temp[0]);
                    ParamLists.dicDuration[file] = (long)menuItem.FileDuration;
                }
            }
            frm.Close();
            DvepFilePath = path;
            ParamLists.CheckSaveProject = false;
        }

        /// <summary>
        /// 有未保存的修改时询问: 保存, 不保存, 取消
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!ParamLists.CheckSaveProject) return;
            string result = MsgBoxQuXiao.QuXiaoShow("Information", "\r\n\r\nThe project has changed. Save it?", MsgButtons.YesNoCancel);
            if (result == "Yes")
            {
                // Saves to the known path, or asks for one when there is none; a failed or
                // cancelled save keeps the form open.
                e.Cancel = string.IsNullOrEmpty(DvepFilePath) ? !SaveProjectAs() : !SaveProject(DvepFilePath);
            }
            else if (result != "No")
            {
                // Cancel, or any answer other than Yes or No, keeps the form open.
                e.Cancel = true;
            }
        }
        #endregion
    }
}
