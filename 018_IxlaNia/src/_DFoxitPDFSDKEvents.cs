/*
 * Declares the outgoing dispatch interface through which a COM PDF viewer control raises events
 * into .NET, followed by delegate types whose parameter lists match some of its methods. The
 * control calls a sink object by dispatch ID, and the runtime routes each ID to the method with
 * the matching DispId. On that call it converts BSTR strings, interface pointers, VARIANTs and
 * VARIANT_BOOLs into the managed parameters shown. Every method returns void, so by-ref parameters
 * are the only way a handler can hand a value back to the control. The delegates repeat the same
 * parameters, so a subscriber sees exactly what the interface method received.
 */
namespace IxlaNia
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    /// <summary>
    /// ComImport marks this interface as defined by COM, so the GUID must equal the interface ID
    /// the control expects for its event sink. InterfaceType 2 is InterfaceIsIDispatch, and
    /// TypeLibType 0x1000 is FDispatchable. Calls therefore arrive through IDispatch.Invoke keyed
    /// by DispId rather than by vtable slot: members may be reordered, but no DispId may change or
    /// be reused. DispIds run without gaps from 1 to 0x49 (73), written partly in hex and partly in
    /// decimal; for example, DispId(20) sits between 0x13 and 0x15 because 20 is 0x14.
    /// </summary>
    [ComImport, TypeLibType((short) 0x1000), Guid("F27402A3-D126-43AF-A95A-B2AB08E53ECF"), InterfaceType((short) 2)]
    public interface _DFoxitPDFSDKEvents
    {
        /// <summary>
        /// PreserveSig keeps every signature exactly as declared, with no HRESULT-to-exception
        /// rewriting. The value named dc arrives as a 32-bit int rather than an IntPtr, so a
        /// handler that needs a handle must convert it, for example with new IntPtr(dc). AfterDraw
        /// at DispId 2 takes the same single argument.
        /// </summary>
        [MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig),
         DispId(1)]
        void BeforeDraw([In] int dc);
        [MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig),
         DispId(2)]
        void AfterDraw([In] int dc);
        [MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig),
         DispId(3)]
        void OnZoomChange();
        [MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig),
         DispId(4)]
        void OnPageChange();
        /// <summary>
        /// Both parameters are by reference. A string assigned to Password goes back to the control
        /// as a new BSTR, and cancel goes back as a VARIANT_BOOL. Leaving either untouched returns
        /// the value the control passed in.
        /// </summary>
        [MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig),
         DispId(5)]
        void OnOpenPassword(
            [MarshalAs(UnmanagedType.BStr)] ref string Password,
            ref bool cancel);
        /// <summary>
        /// The two strings and the Link_Dest interface pointer are input-only; only cancel travels
        /// back. If the control passes a null pointer for dest, the marshaler turns it into null,
        /// so a handler should test it before use.
        /// </summary>
        [MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig),
         DispId(6)]
        void OnHyperLink(
            [MarshalAs(UnmanagedType.BStr), In] string linktype,
            [In, MarshalAs(UnmanagedType.BStr)] string linkdata,
            [MarshalAs(UnmanagedType.Interface), In] Link_Dest dest,
            ref bool cancel);
        /// <summary>
        /// Both counts are plain 32-bit input integers, and the handler has no way to answer the
        /// control.
        /// </summary>
        [DispId(7),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnSearchProgress(
            [In] int pageNumber,
            [In] int PageCount);
        [MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig),
         DispId(8)]
        void OnOpenDocument(
            [In, MarshalAs(UnmanagedType.BStr)] string FilePath);
        /// <summary>
        /// The only output is size, written back through the reference. A handler that never
        /// assigns it returns the value the control supplied.
        /// </summary>
        [DispId(9),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void CustomFileGetSize(
            ref int size);
        /// <summary>
        /// All three parameters are input-only and the method returns nothing, so nothing a handler
        /// assigns to them reaches the control. pBuf is an address carried in a 32-bit int, not a
        /// managed array.
        /// </summary>
        [DispId(10),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void CustomFileGetBlock(
            [In] int pos,
            [In] int pBuf,
            [In] int size);
        /// <summary>
        /// nIndex is a 16-bit short, the dispatch VT_I2 type; widening it to int would break the
        /// match with the control's argument.
        /// </summary>
        [DispId(11),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnContextMenuIndex(
            [In] short nIndex);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall),
         DispId(12)]
        void OnDocumentChange();
        /// <summary>
        /// OnClick carries a by-ref bRet, while OnDbClick (14) and OnRButtonClick (15) have none.
        /// The Ex forms at 0x3b and 60 add that bRet to the same coordinates. Some parameters here
        /// lack [In], which changes nothing, because by-value parameters are input-only by default.
        /// </summary>
        [DispId(13),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnClick(
            int hWnd,
            int ClientX,
            int ClientY,
            ref bool bRet);
        [DispId(14),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnDbClick(
            int hWnd,
            int ClientX,
            int ClientY);
        [MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig),
         DispId(15)]
        void OnRButtonClick(
            [In] int hWnd,
            [In] int ClientX,
            [In] int ClientY);
        /// <summary>
        /// 0x10 is 16, directly after OnRButtonClick at 15.
        /// </summary>
        [DispId(0x10),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnCloseDocument(
            [MarshalAs(UnmanagedType.BStr), In] string FilePath);
        /// <summary>
        /// Error is a 16-bit short passed in only.
        /// </summary>
        [DispId(0x11),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnOpenFile(
            [In] short Error);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall),
         DispId(0x12)]
        void OnDownLoadFinish();
        [DispId(0x13),
         MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void FormFieldError(
            [In] int nErrorCode);
        [DispId(20),
         MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnFilePathInvalidate(
            [In, MarshalAs(UnmanagedType.BStr)] string WarnString);
        /// <summary>
        /// Both arguments are written back: bShow as a VARIANT_BOOL and nResult as a 16-bit short.
        /// Values the handler leaves unchanged return as received.
        /// </summary>
        [MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig),
         DispId(0x15)]
        void OnShowSavePrompt(
            ref bool bShow,
            ref short nResult);
        /// <summary>
        /// This member at 0x16 (22) and OnErrorOccured at 0x1c (28) differ by one letter in name
        /// but are separate dispatch members with different parameters. A handler for one is not
        /// called for the other.
        /// </summary>
        [DispId(0x16),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnErrorOccurred(
            [MarshalAs(UnmanagedType.BStr), In] string lpszErrorMsg);
        [DispId(0x17),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnUploadFinish(
            [In] short nRetCode);
        /// <summary>
        /// Only cancel returns to the control; the URL string is input-only.
        /// </summary>
        [MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig),
         DispId(0x18)]
        void OnTextHyperLink(
            [MarshalAs(UnmanagedType.BStr), In] string csUrl,
            ref bool cancel);
        /// <summary>
        /// pMenuItem is both input and output: the handler sees the control's string, and any
        /// replacement it assigns is marshaled back as a new BSTR.
        /// </summary>
        [DispId(0x19),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnAddMenuItemAction(
            [MarshalAs(UnmanagedType.BStr)] ref string pMenuItem);
        [DispId(0x1a),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnExcuteMenuItem(
            [In, MarshalAs(UnmanagedType.BStr)] string sMenuItem,
            ref bool bResult);
        /// <summary>
        /// OnDoGoToEAction at 0x3d has an identical signature, with a file path and a Link_Dest
        /// pointer, both input-only.
        /// </summary>
        [DispId(0x1b),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnDoGoToRAction(
            [In, MarshalAs(UnmanagedType.BStr)] string sFilePath,
            [MarshalAs(UnmanagedType.Interface), In] Link_Dest dest);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall),
         DispId(0x1c)]
        void OnErrorOccured(
            [In] int errorCode,
            [MarshalAs(UnmanagedType.BStr), In] string errMsg);
        /// <summary>
        /// The annotation events from 0x1d to 0x22, and OnBeforeAnnotDeleted at 0x48, identify an
        /// annotation by the integer pair pageIndex and AnnotIndex rather than by an interface
        /// pointer. The reply events add a BSTR replyNM.
        /// </summary>
        [DispId(0x1d),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnAnnotCreated(
            [In] int pageIndex,
            [In] int AnnotIndex);
        [DispId(30),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnAnnotDeleted(
            [In] int pageIndex,
            [In] int AnnotIndex);
        [DispId(0x1f),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnAnnotModified(
            [In] int pageIndex,
            [In] int AnnotIndex);
        [DispId(0x20),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnAnnotReplyCreated(
            [In] int pageIndex,
            [In] int AnnotIndex,
            [In, MarshalAs(UnmanagedType.BStr)] string replyNM);
        [DispId(0x21),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnAnnotReplyDeleted(
            [In] int pageIndex,
            [In] int AnnotIndex,
            [In, MarshalAs(UnmanagedType.BStr)] string replyNM);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall),
         DispId(0x22)]
        void OnAnnotReplyModified(
            [In] int pageIndex,
            [In] int AnnotIndex,
            [In, MarshalAs(UnmanagedType.BStr)] string replyNM);
        /// <summary>
        /// The mouse events on annotations pass the PDFAnnot interface, float coordinates and a
        /// by-ref bDefault that returns to the control. OnAnnotPosChanged at 0x24 has the same
        /// first three parameters but no bDefault, so its handler cannot answer.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall),
         DispId(0x23)]
        void OnAnnotLButtonDown(
            [MarshalAs(UnmanagedType.Interface), In] PDFAnnot Annot,
            [In] float x,
            [In] float y,
            ref bool bDefault);
        [DispId(0x24),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnAnnotPosChanged(
            [MarshalAs(UnmanagedType.Interface), In] PDFAnnot Annot,
            [In] float x,
            [In] float y);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall),
         DispId(0x25)]
        void OnAnnotLButtonUp(
            [MarshalAs(UnmanagedType.Interface), In] PDFAnnot Annot,
            [In] float x,
            [In] float y,
            ref bool bDefault);
        [DispId(0x26),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnAnnotRButtonDown(
            [MarshalAs(UnmanagedType.Interface), In] PDFAnnot Annot,
            [In] float x,
            [In] float y,
            ref bool bDefault);
        [DispId(0x27),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnAnnotRButtonUp(
            [MarshalAs(UnmanagedType.Interface), In] PDFAnnot Annot,
            [In] float x,
            [In] float y,
            ref bool bDefault);
        [MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig),
         DispId(40)]
        void OnAnnotLButtonDbClick(
            [MarshalAs(UnmanagedType.Interface), In] PDFAnnot Annot,
            [In] float x,
            [In] float y,
            ref bool bDefault);
        [DispId(0x29),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnAnnotMoving(
            [MarshalAs(UnmanagedType.Interface), In] PDFAnnot Annot,
            [In] float x,
            [In] float y,
            ref bool bDefault);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall),
         DispId(0x2a)]
        void OnAnnotMouseEnter(
            [MarshalAs(UnmanagedType.Interface), In] PDFAnnot Annot);
        [DispId(0x2b),
         MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnAnnotMouseExit(
            [MarshalAs(UnmanagedType.Interface), In] PDFAnnot Annot);
        /// <summary>
        /// The four signature events from 0x2c to 0x2f each pass a PDFSignatureField interface
        /// pointer. Only the last adds a by-ref bool that travels back.
        /// </summary>
        [DispId(0x2c),
         MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnSetSignatureInfo(
            [MarshalAs(UnmanagedType.Interface), In] PDFSignatureField pSignature);
        [DispId(0x2d),
         MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnSigning(
            [In, MarshalAs(UnmanagedType.Interface)] PDFSignatureField pSignature);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall),
         DispId(0x2e)]
        void OnVerifying(
            [In, MarshalAs(UnmanagedType.Interface)] PDFSignatureField pSignature);
        [DispId(0x2f),
         MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnShowSignaturePropertyDialog(
            [In, MarshalAs(UnmanagedType.Interface)] PDFSignatureField pSignature,
            ref bool bShowProperty);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall),
         DispId(0x30)]
        void CreateImpression(
            [In] int index);
        /// <summary>
        /// All three integers are passed by value; curdownidx lacking [In] makes no difference.
        /// </summary>
        [MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig),
         DispId(0x31)]
        void OnFetchAsyncFileData(
            [In] int offset,
            [In] int size,
            int curdownidx);
        /// <summary>
        /// Both page indexes are plain input integers. newPageIdx lacks [In], which changes nothing
        /// for a by-value parameter.
        /// </summary>
        [DispId(50),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnCurPageIndexChanged(
            [In] int curPageIdx,
            int newPageIdx);
        /// <summary>
        /// IDispatch marshaling delivers SignatureField as a late-bound object. A handler reaches
        /// its members with dynamic, reflection or a cast to an interface the object implements.
        /// </summary>
        [DispId(0x33),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnSigContextMenuIndex(
            [In] short nIndex,
            [MarshalAs(
                UnmanagedType.IDispatch)] object SignatureField);
        /// <summary>
        /// UnmanagedType.Struct on an object parameter means a VARIANT. Because it is passed by
        /// reference, whatever object the handler assigns is converted back into a VARIANT for the
        /// control, and a SAFEARRAY inside it arrives as a managed array.
        /// </summary>
        [DispId(0x34),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnPagesContextMenuIndex(
            [In] short nIndex,
            [MarshalAs(UnmanagedType.Struct)] ref object pageArray);
        [DispId(0x35),
         MethodImpl(
          MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnBookmarkContextMenuIndex(
            [In] short nIndex);
        [DispId(0x36),
         MethodImpl(
          MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnFormFieldClick(
            [MarshalAs(UnmanagedType.Interface), In] PDFFormField pClickedField);
        /// <summary>
        /// nKey is by reference, so a handler can replace the key value the control continues with.
        /// OnFormFieldKeyUp at 0x38 has the same shape.
        /// </summary>
        [DispId(0x37),
         MethodImpl(
          MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnFormFieldKeyDown(
            [MarshalAs(UnmanagedType.Interface), In] PDFFormField pFormField,
            ref int nKey);
        [DispId(0x38),
         MethodImpl(
          MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnFormFieldKeyUp(
            [MarshalAs(UnmanagedType.Interface), In] PDFFormField pFormField,
            ref int nKey);
        /// <summary>
        /// OnSetFocus and OnKillFocus pass a window handle as a 32-bit int and expect nothing back.
        /// </summary>
        [DispId(0x39),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnSetFocus(
            int hWnd);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall),
         DispId(0x3a)]
        void OnKillFocus(
            [In] int hWnd);
        [DispId(0x3b),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnDbClickEx(
            [In] int hWnd,
            [In] int ClientX,
            [In] int ClientY,
            ref bool bRet);
        [DispId(60),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnRButtonClickEx(
            [In] int hWnd,
            [In] int ClientX,
            [In] int ClientY,
            ref bool bRet);
        [DispId(0x3d),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnDoGoToEAction(
            [MarshalAs(UnmanagedType.BStr), In] string sFilePath,
            [In, MarshalAs(UnmanagedType.Interface)] Link_Dest dest);
        /// <summary>
        /// The handle value dc and four edge coordinates arrive as input-only 32-bit ints.
        /// </summary>
        [MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig),
         DispId(0x3e)]
        void OnDrawCtrlBackground(
            [In] int dc,
            [In] int Left,
            [In] int Top,
            [In] int Right,
            [In] int Bottom);
        /// <summary>
        /// nFlag is a 16-bit short beside a BSTR message; neither returns to the control.
        /// </summary>
        [DispId(0x3f),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnCriticalError(
            [In, MarshalAs(UnmanagedType.BStr)] string StrError,
            [In] short nFlag);
        /// <summary>
        /// The three modifier flags arrive as VARIANT_BOOL values converted to bool. KeyCode is a
        /// 16-bit short, so OnKeyUp at 0x41 mirrors this layout exactly.
        /// </summary>
        [MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig),
         DispId(0x40)]
        void OnKeyDown(
            [In] short KeyCode,
            [In] bool Shift,
            [In] bool Alt,
            [In] bool Control);
        [DispId(0x41),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnKeyUp(
            [In] short KeyCode,
            [In] bool Shift,
            [In] bool Alt,
            [In] bool Control);
        /// <summary>
        /// ComAliasName only records the stdole alias OLE_XPOS_PIXELS or OLE_YPOS_PIXELS, which
        /// marks x and y as pixel coordinates. At runtime they are plain ints, and OnMouseMove and
        /// OnMouseUp use the same layout.
        /// </summary>
        [DispId(0x42),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnMouseDown(
            [In] short Button,
            [In, ComAliasName("stdole.OLE_XPOS_PIXELS")] int x,
            [In, ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
        [MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig),
         DispId(0x43)]
        void OnMouseMove(
            [In] short Button,
            [In, ComAliasName("stdole.OLE_XPOS_PIXELS")] int x,
            [In, ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
        [DispId(0x44),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnMouseUp(
            [In] short Button,
            [ComAliasName("stdole.OLE_XPOS_PIXELS"), In] int x,
            [ComAliasName("stdole.OLE_YPOS_PIXELS"), In] int y);
        /// <summary>
        /// Unlike the other PDFAnnot events, this one passes no coordinates, only the annotation
        /// and a by-ref bDefault.
        /// </summary>
        [MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig),
         DispId(0x45)]
        void OnAnnotResizing(
            [MarshalAs(UnmanagedType.Interface), In] PDFAnnot Annot,
            ref bool bDefault);
        /// <summary>
        /// All eight parameters are input-only. Color is a single 32-bit int, and the endpoints,
        /// thickness and opacity are floats.
        /// </summary>
        [DispId(70),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnDrawLineAnnot(
            [In] float pointStartX,
            [In] float pointStartY,
            [In] float pointEndX,
            [In] float pointEndY,
            [In] int borderType,
            [In] float Thickness,
            [In] int Color,
            [In] float Opacity);
        /// <summary>
        /// FilePath is in and out: a path string the handler assigns is sent back to the control as
        /// a BSTR.
        /// </summary>
        [DispId(0x47),
         MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnGetIconFilePath(
            [MarshalAs(UnmanagedType.BStr)] ref string FilePath);
        [MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig),
         DispId(0x48)]
        void OnBeforeAnnotDeleted(
            [In] int pageIndex,
            [In] int AnnotIndex);
        /// <summary>
        /// Last member, at 0x49 (73), which closes the gap-free DispId range.
        /// </summary>
        [MethodImpl(
            MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig),
         DispId(0x49)]
        void OnFormFieldModified(
            [MarshalAs(UnmanagedType.Interface), In] PDFFormField pFormField);
    }

    /// <summary>
    /// Each delegate repeats the parameter names, ref modifiers and MarshalAs settings of the
    /// interface method it is named after, dropping only [In]. ComVisible(false) keeps these types
    /// out of what COM sees.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_AfterDrawEventHandler(int dc);

    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_BeforeDrawEventHandler(int dc);

    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_CreateImpressionEventHandler(int index);

    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_CustomFileGetBlockEventHandler(int pos, int pBuf, int size);

    /// <summary>
    /// ref must stay, so that a value a subscriber assigns reaches the caller's size variable.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_CustomFileGetSizeEventHandler(ref int size);

    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_FormFieldErrorEventHandler(int nErrorCode);

    /// <summary>
    /// MarshalAs BStr on a delegate parameter only has an effect if the delegate itself is
    /// marshaled to unmanaged code; for managed invocation the string is passed by reference as
    /// usual.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnAddMenuItemActionEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pMenuItem);

    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnAnnotCreatedEventHandler(int pageIndex, int AnnotIndex);

    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnAnnotDeletedEventHandler(int pageIndex, int AnnotIndex);

    /// <summary>
    /// The three annotation-button delegates share one shape: a PDFAnnot, float coordinates and a
    /// by-ref bDefault, matching the interface methods at DispIds 40, 0x23 and 0x25.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnAnnotLButtonDbClickEventHandler([MarshalAs(UnmanagedType.Interface)] PDFAnnot Annot, float x, float y, ref bool bDefault);

    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnAnnotLButtonDownEventHandler([MarshalAs(UnmanagedType.Interface)] PDFAnnot Annot, float x, float y, ref bool bDefault);

    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnAnnotLButtonUpEventHandler([MarshalAs(UnmanagedType.Interface)] PDFAnnot Annot, float x, float y, ref bool bDefault);
}
