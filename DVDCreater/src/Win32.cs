/*
 * Win32 message and hit-test constants, plus helpers that take the low and high 16 bits of a
 * packed 32-bit message parameter as signed values.
 */
namespace PublicUntility
{
    /// <summary>
    /// Win32 消息和命中测试的常量。
    /// </summary>
    public static class Win32
    {
        #region 消息
        public const int WM_ACTIVATE = 0x0006;
        public const int WM_NCHITTEST = 0x0084;
        public const int WM_NCACTIVATE = 0x0086;
        #endregion

        #region WM_NCHITTEST 的返回值
        public const int HTCAPTION = 2;
        public const int HTLEFT = 10;
        public const int HTRIGHT = 11;
        public const int HTTOP = 12;
        public const int HTTOPLEFT = 13;
        public const int HTTOPRIGHT = 14;
        public const int HTBOTTOM = 15;
        public const int HTBOTTOMLEFT = 16;
        public const int HTBOTTOMRIGHT = 17;
        #endregion

        #region Func
        //低16位, 带符号 (屏幕坐标可以是负数)
        public static int LOWORD(int value)
        {
            // The short cast sign-extends bit 15, so 0x0000FFFF gives -1 rather than 65535.
            return (short)(value & 0xFFFF);
        }

        //高16位, 带符号
        public static int HIWORD(int value)
        {
            // Example: 0xFFFE0010 yields -2 here and 16 from LOWORD.
            return (short)((value >> 16) & 0xFFFF);
        }
        #endregion
    }
}
