/*
 * Reads where a link points: a page index, a zoom mode, an indexed list of zoom parameters and a
 * destination name, each fetched through a separate IDispatch call by DispId. The parameter list
 * is read by calling GetZoomParamCount and then GetZoomParam for each index. The server alone
 * decides how many parameters go with each zoom mode.
 */
namespace IxlaNia {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The TypeLibTypeAttribute value 4096 is the FDispatchable flag of TypeLibTypeFlags, which
    /// marks the interface as reachable through IDispatch.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("A3CAE2DF-30BA-4586-BD58-F949B6775621")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(4096)))]
    public interface ILink_Dest {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int GetPageIndex();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int GetZoomMode();
        
        /// <summary>
        /// Nothing here checks nIndex against GetZoomParamCount, so the server handles any index
        /// that is out of range.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        double GetZoomParam(int nIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        int GetZoomParamCount();
        
        /// <summary>
        /// The name crosses as a BSTR and arrives as a .NET string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetDestName();
    }
}
