/*
 * Holds one item's menu settings and file lists as public fields. The class is marked Serializable
 * so the whole object graph can be written by the runtime serializer, which means every field
 * type, including Font, DVDMenuInfo, TextInfo and MediaItem, must also be serializable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using daltavik.Controls;
using static PublicUntility.UtilityHelper;

namespace daltavik.client.DVDCreater
{
    [Serializable]
    public class SerializationDataItem
    {
        //菜单页颜色
        public Color MenuColor;
        //菜单页音乐
        public string MenuMusicPath;
        //菜单页文字字体
        public Font MenuTextFont;
        //菜单页文字
        public string MenuText;
        //菜单页背景图片
        public string MenuBGPath;
        //文件地址
        public List<string> FilePath;
        //是否是本地存在
        public bool isLocalFile;

        /// <summary>
        /// This dictionary, currUsedTextInfo and currUsedClipImage stay null until a caller assigns
        /// them. Only the clip-video and media-item dictionaries start out empty.
        /// </summary>
        public Dictionary<int, DVDMenuInfo> currUsedDvdMenuInfo;
        public Dictionary<int, TextInfo> currUsedTextInfo;
        public Dictionary<string, Image> currUsedClipImage;
        public Dictionary<string, string> currUsedClipVideo = new Dictionary<string, string>();
       public Dictionary<string, MediaItem> currUsedMediaItem = new Dictionary<string, MediaItem>();
    }
}
