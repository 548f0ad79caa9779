/*
 * Holds program-wide state in static fields that forms read and write directly. Titles are keyed
 * by file path across several tables, while dicTitleString and listThumbnail keep the order in
 * which titles were added. MainForm fills these tables when titles are added and copies them into,
 * or restores them from, the project file. Small helpers check paths for non-ASCII characters,
 * copy folders recursively and format seconds as a clock time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using daltavik.Controls;
using daltavik.Controls.ffPlayer;
using PublicUntility;

namespace daltavik.client.DVDCreater
{
    /// <summary>
    /// 程序共享的参数：工作目录、标题列表、剪切范围、菜单信息和播放状态。
    /// </summary>
    public static class ParamLists
    {
        #region 路径
        /// <summary>
        /// Other code appends file names to this by plain concatenation, so it must end with a
        /// directory separator.
        /// </summary>
        public static string ConvertPath;
        public static string BurnPath;
        public static string TempBurnPath;
        public static string templetePath;
        #endregion

        #region 状态
        public static int IsRegist = 1;
        //当前剪切的标题
        public static string fileStr = "";
        //剪切的开始和结束时间(秒)
        public static double startTime;
        public static double endTime;
        /// <summary>
        /// Clip sets and reads Playing/Paused/Stopped, Preview Playing/Pause/Stop.
        /// </summary>
        public enum PlayerStatus { Playing, Paused, Stopped, Pause, Stop }
        public static PlayerStatus Playerstatus;
        public static bool isClip;
        //项目是否有未保存的修改
        public static bool CheckSaveProject;
        #endregion

        #region 标题
        //标题文件, 按顺序
        public static List<string> dicTitleString = new List<string>();
        /// <summary>
        /// Decoder information from the media probe, one entry per title path.
        /// </summary>
        public static Dictionary<string, DECODER_INFO> dicTitle = new Dictionary<string, DECODER_INFO>();
        /// <summary>
        /// Current media settings per title; list edits replace entries here, and saving a project
        /// copies the whole table.
        /// </summary>
        public static Dictionary<string, MediaItem> dicMediaItem = new Dictionary<string, MediaItem>();
        //剪切范围 "start|end" (秒)
        public static Dictionary<string, string> dicClipVideo = new Dictionary<string, string>();
        /// <summary>
        /// Trimmed length in whole seconds, filled when a project is opened.
        /// </summary>
        public static Dictionary<string, long> dicDuration = new Dictionary<string, long>();
        //标题 -> 帧图片文件夹 (1.bmp, 2.bmp …)
        public static Dictionary<string, string> DicFilePic = new Dictionary<string, string>();
        /// <summary>
        /// Thumbnail image per title; the images of trimmed titles are written into the project
        /// file.
        /// </summary>
        public static Dictionary<string, Image> DicTitleImage = new Dictionary<string, Image>();
        //缩略图路径, 按标题顺序
        public static List<string> listThumbnail = new List<string>();
        #endregion

        #region 菜单
        //每页一个菜单
        public static List<UtilityHelper.DVDMenuInfo> MenuInfo = new List<UtilityHelper.DVDMenuInfo>();
        //每页的菜单文字
        public static Dictionary<int, UtilityHelper.TextInfo> textInfo = new Dictionary<int, UtilityHelper.TextInfo>();
        /// <summary>
        /// An empty string rather than null means there is no menu music.
        /// </summary>
        public static string musicPath = "";
        public static int MenuType;
        //模板画布大小
        public static int DefaultWidth = 720;
        public static int DefaultHeight = 480;
        #endregion

        #region 方法
        /// <summary>
        /// 路径中是否有非ASCII字符
        /// </summary>
        public static bool CheckEncode(string path)
        {
            foreach (char c in path)
            {
                // Any character above 127 counts, so "C:\Vidéos" returns true and an empty string
                // returns false.
                if (c > 127) return true;
            }
            return false;
        }

        /// <summary>
        /// 复制文件夹
        /// </summary>
        public static void CopyFiles(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
            {
                // Files that already exist in the target are overwritten.
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
            }
            foreach (string dir in Directory.GetDirectories(from))
            {
                // Recursion recreates the whole folder tree under the target.
                CopyFiles(dir, Path.Combine(to, Path.GetFileName(dir)));
            }
        }

        /// <summary>
        /// 秒数转 "hh:mm:ss"
        /// </summary>
        public static string returnFullTimes(int seconds)
        {
            // 3725 seconds gives "01:02:05"; hours are not capped, so 360000 gives "100:00:00".
            return string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, seconds / 60 % 60, seconds % 60);
        }
        #endregion
    }
}
