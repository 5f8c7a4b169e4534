using System;
using System.Windows;
using System.Windows.Interop;
using System.Runtime.InteropServices;



namespace DigiBook.Message
{
    /// <summary>
    /// Layout for a message whose text is marshalled as an ANSI string, with its length passed
    /// separately in cbData.
    /// </summary>
    public struct CustomMsg
    {
        /// <summary>  
        /// Specifies data to be sent  
        /// </summary>  
        public IntPtr dwData;

        /// <summary>  
        /// Length of data to be sent  
        /// </summary>  
        public int cbData;

        /// <summary>  
        /// Data to be sent  
        /// </summary>  
        [MarshalAs(UnmanagedType.LPStr)]
        public string lpData;
    } 
   
}
