/*
 * Sequential layout keeps the fields in declared order for native interop, and lpData marshals as
 * an ANSI string pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace Rostrum.MessageHub
{    
        [StructLayout(LayoutKind.Sequential)]
        public struct CustomMsg
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }
}
