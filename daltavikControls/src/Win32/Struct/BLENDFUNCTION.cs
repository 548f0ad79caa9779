using System;

namespace daltavik.Controls.Win32.Struct
{
    //函数 BLENDFUNCTION,从完全透明到完全不透明.
    //指定两个目标像素混和时(Source bitmap & Destination bitmap)使用的混和函数
    //用于UpdateLayeredWindow()函数
    internal struct BLENDFUNCTION
    {
        internal System.Byte BlendOp;     //混合操作，必须为AC_SRC_OVER=0x00
        internal System.Byte BlendFlags;  //必须为0
        internal System.Byte SourceConstantAlpha; //指定对源图像使用的透明度，0 = 透明，255 = 不透明（opaque）
        internal System.Byte AlphaFormat; //如果源图像有透明 alpha通道，用 AC_SRC_ALPHA
        /// <summary>
        /// The fields are stored in declaration order. Keep that order and the byte width, because
        /// the struct must match the native four-byte blend layout.
        /// </summary>
        internal BLENDFUNCTION(System.Byte op, System.Byte flags, System.Byte alpha, System.Byte format)
        {
            BlendOp = op;
            BlendFlags = flags;
            SourceConstantAlpha = alpha;
            AlphaFormat = format;
        }
    }
}
