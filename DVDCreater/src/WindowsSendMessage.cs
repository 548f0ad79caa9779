/*
 * Sends a byte array to another window as WM_COPYDATA. The bytes are copied into unmanaged memory,
 * pointed to by a COPYDATASTRUCT, handed over by a blocking SendMessage and freed afterwards.
 * FindWindow supplies the target handle, and TAGWINDOWSMESSAGE is a fixed-size record to serialize
 * into such a payload.
 */
using System;
using System.Runtime.InteropServices;

namespace PublicUntility
{
    /// <summary>
    /// 向其他窗口发送 WM_COPYDATA 消息 (user32)。
    /// </summary>
    public static class WindowsSendMessage
    {
        private const int WM_COPYDATA = 0x004A;

        #region 结构体
        /// <summary>
        /// 发送的窗体和控件信息; the strings are inline (ByValTStr) so UtilityHelper.StructToBytes copies them.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct TAGWINDOWSMESSAGE
        {
            /// <summary>
            /// With CharSet.Unicode each of these strings is stored inline as 256 UTF-16 characters
            /// (512 bytes), and longer text is cut to fit.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string ControlName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string ControlType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string FormName;
            public IntPtr FormHandle;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }
        #endregion

        #region user32
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref COPYDATASTRUCT lParam);
        #endregion

        /// <summary>
        /// 把 data 作为 WM_COPYDATA 发给 hwnd, id 放在 dwData。没有窗口 (hwnd 为 0) 时什么也不发。
        /// </summary>
        public static IntPtr SendCopyData(IntPtr hwnd, int id, byte[] data)
        {
            if (hwnd == IntPtr.Zero)
                return IntPtr.Zero;
            COPYDATASTRUCT cds = new COPYDATASTRUCT();
            cds.dwData = (IntPtr)id;
            cds.cbData = data.Length;
            cds.lpData = Marshal.AllocHGlobal(data.Length);
            try
            {
                Marshal.Copy(data, 0, cds.lpData, data.Length);
                // SendMessage returns only after the receiver has handled the message, so the
                // buffer can be freed in finally as soon as it returns; the value returned is the
                // receiver's reply.
                return SendMessage(hwnd, WM_COPYDATA, IntPtr.Zero, ref cds);
            }
            finally
            {
                Marshal.FreeHGlobal(cds.lpData);
            }
        }
    }
}
