/*
 * Holds LPSTR_TEXTCALLBACK, the IntPtr value -1, for Win32 interop.
 */
using System;

namespace daltavik.Controls.Win32.Const
{
    class LPSTR
    {
        public LPSTR()
        {
        }
        public static readonly IntPtr LPSTR_TEXTCALLBACK = new IntPtr(-1);
    }
}
