/*
 * Declares native structures and a hook callback type for Win32 interop. OfNotify and NMHDR pin
 * each field at an explicit byte offset that suits 4-byte pointers, while POINT and RECT lay out
 * their int fields in declared order.
 */
using System;
using System.Runtime.InteropServices;

namespace LansaTo
{
    // Structures for hooking
    [StructLayout(LayoutKind.Explicit)]
        internal struct OfNotify
        {
            [FieldOffset(0)]
            public NMHDR hdr;
            [FieldOffset(12)]
            public System.IntPtr ipOfn;
            [FieldOffset(16)]
            public System.IntPtr ipFile;
        }

    [StructLayout(LayoutKind.Explicit)]
        internal struct NMHDR
        {
            [FieldOffset(0)]
            public IntPtr hWndFrom;
            [FieldOffset(4)]
            public ushort idFrom;
            [FieldOffset(8)]
            public ushort code;
        }

    internal struct POINT
    {
        public int X;
        public int Y;
    }

    internal struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
    /// <summary>
    /// Native code calls through this delegate, so the delegate object must stay referenced for as
    /// long as the hook is in use.
    /// </summary>
    internal delegate IntPtr OfnHookProc(IntPtr hWnd, UInt16 msg, Int32 wParam, Int32 lParam);
}
