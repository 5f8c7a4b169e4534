/*
 * An indexed collection of annotation replies held by a COM server. It lets code read the count,
 * fetch a reply by index, remove one reply or all of them, and add a reply built from a creator,
 * some content and a creation date. Add takes those plain values rather than a PDFAnnotReply
 * object and returns nothing. Each member is a separate IDispatch call identified by its DispId.
 */
namespace IxlaNia {
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("143B270F-CBB3-4CD5-884C-A739143D53EF")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(4096)))]
    public interface IPDFAnnotReplyList {
        
        /// <summary>
        /// GetCount and GetItem are separate late-bound calls, and nothing here keeps a count read
        /// earlier in step with the list if Add or Remove runs in between.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int GetCount();
        
        /// <summary>
        /// Each item crosses as an interface pointer wrapped in the PDFAnnotReply type. The server
        /// handles the index range, since nothing here checks nIndex.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IxlaNia.PDFAnnotReply GetItem(int nIndex);
        
        /// <summary>
        /// Remove and RemoveAll return void, so no status reports whether anything was removed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void Remove(int nIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void RemoveAll();
        
        /// <summary>
        /// Creator and Content cross as BSTRs, and CreationDate crosses as an OLE Automation DATE.
        /// Both strings share a type, so swapping them still compiles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void Add(
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Creator, 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Content, 
                    System.DateTime CreationDate);
    }
}
