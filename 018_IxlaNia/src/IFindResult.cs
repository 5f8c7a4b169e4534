/*
 * Gives managed code read access to one text-search result held by a COM server: the page number,
 * the file name, the matched string and the rectangles that cover the match. The caller reads the
 * rectangle count with GetFindRectsCount and then fetches each rectangle by index, either as four
 * ref floats or as one VARIANT. Every call is late-bound through IDispatch, so the runtime finds
 * each member by its DispId and not by its position in the interface.
 */
namespace IxlaNia {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with this Guid means the CLR never builds an implementation of this interface. It
    /// only casts a server object to it, and that cast succeeds only if the server answers
    /// QueryInterface for this exact IID.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("74771903-8BA3-4B4A-9CE5-8267289624E1")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(4096)))]
    public interface IFindResult {
        
        /// <summary>
        /// PreserveSig together with InternalCall marks a member with no managed body. The int
        /// comes back exactly as the server returns it, and nothing in this code gives its values a
        /// meaning.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int GetFindPageNum();
        
        /// <summary>
        /// The BStr marshaling turns the server's BSTR into an ordinary .NET string on return.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetFindFileName();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetFindString();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        int GetFindRectsCount();
        
        /// <summary>
        /// The edges come in the order Left, Bottom, Right, Top, which differs from
        /// IPDFAnnot.GetRect. Because the arguments bind by position, passing variables in
        /// GetRect's order silently swaps top and bottom. Each ref must be assigned before the
        /// call, and the server's values overwrite it afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        int GetFindRectByIndex(
                    int nIndex, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Left, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Bottom, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Right, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref float Top);
        
        /// <summary>
        /// Returns the same rectangle packed in a VARIANT, which arrives as a plain object. Its
        /// runtime type is set by the server, so check it before casting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetFindRectByIndexEx(int nIndex);
    }
}
