/*
 * Represents one reply in a tree of annotation replies held by a COM server. A reply has creator
 * and content strings, a creation date, a read-only switch, a numeric id, and links up to its
 * parent reply and down to a list of child replies. To walk downward, call GetChildren for a
 * PDFAnnotReplyList and then GetItem on that list for each child; GetParent moves one level up.
 * Every member is dispatched through IDispatch by the DispId shown, so those numbers must match
 * the server's.
 */
namespace IxlaNia {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// A cast from a server object succeeds only if the server answers QueryInterface for this IID.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("44127CE8-6847-486C-A3C2-8575C9F2CF36")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(4096)))]
    public interface IPDFAnnotReply {
        
        /// <summary>
        /// The setters here return void, so a caller gets no status back from SetCreator,
        /// SetContent, SetCreationDate or SetReadonly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void SetCreator([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Creator);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetCreator();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void SetContent([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Content);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetContent();
        
        /// <summary>
        /// The children come back as a PDFAnnotReplyList interface pointer, so the same Count and
        /// GetItem calls used for top-level replies also walk one branch of the tree.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IxlaNia.PDFAnnotReplyList GetChildren();
        
        /// <summary>
        /// The parent crosses as an interface pointer wrapped in the PDFAnnotReply type, which lets
        /// code climb the tree one call at a time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IxlaNia.PDFAnnotReply GetParent();
        
        /// <summary>
        /// Under COM interop a DateTime crosses as an OLE Automation DATE value, in this getter and
        /// in SetCreationDate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        System.DateTime GetCreationDate();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void SetCreationDate(System.DateTime CreationDate);
        
        /// <summary>
        /// This interface declares no matching getter, so the read-only setting can be written here
        /// but not read back through it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void SetReadonly(bool bNewValue);
        
        /// <summary>
        /// The id is a plain int chosen by the server; nothing here says it is unique or stable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        int GetReplyID();
    }
}
