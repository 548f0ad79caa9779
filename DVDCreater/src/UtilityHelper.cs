using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace PublicUntility
{
    /// <summary>
    /// 菜单模板的数据结构和结构体转字节。
    /// </summary>
    public static class UtilityHelper
    {
        #region 结构体
        /// <summary>
        /// 一页菜单: 背景图, 视频按钮, 导航按钮 (模板文件 menu.xml 由 XmlSerializer 读入)。
        /// Paths are relative to templetePath, with '/'.
        /// </summary>
        [Serializable]
        public struct DVDMenuInfo
        {
            public string bgImage;
            public ButtonInfo[] videoBTItem;
            public ButtonInfo[] navBTItem;
            public int videoNumber;
        }

        /// <summary>
        /// 按钮: imageName 是图片 (视频按钮的外框), seleteImage 是视频按钮的蒙板; 坐标在 720 x 480 的画布上。
        /// </summary>
        [Serializable]
        public struct ButtonInfo
        {
            public string imageName;
            public string seleteImage;
            public int x;
            public int y;
            public int w;
            public int h;
        }

        //菜单页文字
        [Serializable]
        public struct TextInfo
        {
            public string Text;
            public Font TextFont;
            public Color TextColor;
            public Point TextPoint;
        }
        #endregion

        #region Func
        /// <summary>
        /// 结构体转字节数组 (the struct's marshalled layout).
        /// </summary>
        public static byte[] StructToBytes(object structObj)
        {
            int size = Marshal.SizeOf(structObj);
            byte[] bytes = new byte[size];
            IntPtr structPtr = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(structObj, structPtr, false);
                Marshal.Copy(structPtr, bytes, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(structPtr);
            }
            return bytes;
        }
        #endregion
    }
}
