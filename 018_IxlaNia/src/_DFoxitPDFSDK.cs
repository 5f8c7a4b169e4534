/*
 * Declares a late-bound COM dispatch interface: a list of members with no managed bodies, whose
 * signatures take file paths, passwords, buffers, page indices, page coordinates, search strings
 * and colors. Because the interface is marked InterfaceIsIDispatch, every call is made through
 * IDispatch::Invoke and routed by the number in its DispId attribute, not by the order of
 * declaration or by the method name. Those numbers are therefore the contract with the COM object,
 * and changing one sends the call to a different member. The interop marshaller converts each
 * argument: strings travel as BSTRs, bools as VARIANT_BOOLs, object parameters marked Struct as
 * VARIANTs, and results marked Interface come back as runtime-callable wrappers. Several members
 * return objects such as PDFOutline, FindResult or PDFPageAnnots that other members later take
 * back as arguments.
 */
namespace IxlaNia
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("161B8DB0-9947-4919-BBAA-42289A0D9C9C"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface _DFoxitPDFSDK
    {
        /// <summary>
        /// MethodImplOptions.InternalCall with MethodCodeType.Runtime means there is no managed
        /// body; the runtime turns the call into an IDispatch::Invoke with DispId 15. Both strings
        /// are sent as BSTRs, and a null C# string becomes a null BSTR. The VARIANT_BOOL result
        /// maps VARIANT_TRUE (-1) to true and VARIANT_FALSE (0) to false.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool OpenFile([MarshalAs(UnmanagedType.BStr)] string file_path, [MarshalAs(UnmanagedType.BStr)] string Password);
        /// <summary>
        /// DispId 39 appears out of numeric order here, which is harmless because dispatch uses the
        /// number and not the position. The result comes back as a PDFPrinter wrapper, and a null
        /// interface pointer shows up as a null reference that callers should test.
        /// </summary>
        [DispId(39), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        PDFPrinter OpenFileForPrinter([MarshalAs(UnmanagedType.BStr)] string file_path);
        /// <summary>
        /// nIndex is a 16-bit short, so a C# int needs an explicit cast and values above 32767
        /// cannot be expressed. bShow is sent as a VARIANT_BOOL.
        /// </summary>
        [DispId(16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowToolbarButton(short nIndex, [MarshalAs(UnmanagedType.VariantBool)] bool bShow);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(17)]
        void ShowStatusBar([MarshalAs(UnmanagedType.VariantBool)] bool bShow);
        [DispId(19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowToolBar([MarshalAs(UnmanagedType.VariantBool)] bool bShow);
        /// <summary>
        /// The page index is a 32-bit int here, while GetPageHeight, GetPageWidth, IsDualPage and
        /// the hyperlink members take a short. Code that shares one index variable across these
        /// calls must cast at the short-typed ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)]
        void GoToPage(int page_index);
        /// <summary>
        /// Hex and decimal ids are mixed throughout: 0x15 is 21, which directly follows GoToPage's
        /// 20. Convert an id to one base before checking it against others, because two members
        /// sharing a DispId would reach the same member of the object.
        /// </summary>
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UnLockActiveX([MarshalAs(UnmanagedType.BStr)] string lisence_id, [MarshalAs(UnmanagedType.BStr)] string unlock_code);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x16)]
        void CloseFile();
        /// <summary>
        /// The buffer and its size are both plain 32-bit ints, so no memory is marshalled. Whatever
        /// integer is given is passed through unchanged, unlike OpenBuffer, which wraps its data in
        /// a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x17)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool OpenMemFile(int pBuffer, int size, [MarshalAs(UnmanagedType.BStr)] string Password);
        /// <summary>
        /// This takes only a direction flag. Whatever links it to an earlier search call is kept
        /// inside the COM object, not passed by the caller.
        /// </summary>
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool FindNext([MarshalAs(UnmanagedType.VariantBool)] bool bSearchDown);
        /// <summary>
        /// This and GetOutlineNextSibling (DispId 0x1a = 26) each take a PDFOutline and return one.
        /// A tree walk therefore feeds each result back in: first child of a node, then the
        /// siblings of that child.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)] [return: MarshalAs(UnmanagedType.Interface)]
        PDFOutline GetOutlineFirstChild([MarshalAs(UnmanagedType.Interface)] PDFOutline outline);
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        PDFOutline GetOutlineNextSibling([MarshalAs(UnmanagedType.Interface)] PDFOutline outline);
        /// <summary>
        /// The two bools are sent as VARIANT_BOOLs in the order case, whole word. FindFileNext
        /// below takes no arguments, so any progress between the two calls is held by the object,
        /// not by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b)] [return: MarshalAs(UnmanagedType.Interface)]
        FindResult FindFileFirst([MarshalAs(UnmanagedType.BStr)] string file_path, [MarshalAs(UnmanagedType.BStr)] string search_string, [MarshalAs(UnmanagedType.VariantBool)] bool bMatchCase, [MarshalAs(UnmanagedType.VariantBool)] bool bMatchWholeWord);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1c)] [return: MarshalAs(UnmanagedType.Interface)]
        FindResult FindFileNext();
        /// <summary>
        /// GoForwardStack (30) and GoBackwardStack (0x1f = 31) are paired with ExistForwardStack
        /// (0x21) and ExistBackwardStack (0x22). Those two return bools that a caller can test
        /// before stepping.
        /// </summary>
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool GoForwardStack();
        [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool GoBackwardStack();
        /// <summary>
        /// BrowseMode is an enum, so the marshaller passes its underlying integer value.
        /// GetLayoutShowMode (0x77) returns the same setting through ref shorts, so reading it back
        /// into a BrowseMode needs a cast.
        /// </summary>
        [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetLayoutShowMode(BrowseMode nShowMode, short nFacingCount);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x21)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool ExistForwardStack();
        [DispId(0x22), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool ExistBackwardStack();
        /// <summary>
        /// There is no return value, so the only way a failure can reach the caller is as an
        /// exception raised from the failed Invoke.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x23)]
        void PrintWithDialog();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x24)]
        void SetFileStreamOption([MarshalAs(UnmanagedType.VariantBool)] bool bFileStream);
        /// <summary>
        /// Both the count and the index are shorts. Looping over tools with an int counter
        /// therefore needs a cast to short for each GetToolByIndex call.
        /// </summary>
        [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short CountTools();
        [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        string GetToolByIndex(short nIndex);
        /// <summary>
        /// The rectangle is given as Left, Top, Right, Bottom. RemoveImagesOnPageRect,
        /// GetTextByPageRect and GetBitmapByPageRect use Left, Bottom, Right, Top instead.
        /// Arguments are positional, so copying a call between these members without reordering
        /// silently changes the rectangle.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(40)]
        void Highlight(int nPageIndex, float Left, float Top, float Right, float Bottom);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x29)]
        void RemoveAllHighlight();
        /// <summary>
        /// Through IDispatch, ref parameters go out as by-reference VARIANTs. After the call the
        /// marshaller copies the values the object wrote back into pnClientX and pnClientY. Their
        /// values on entry are sent too.
        /// </summary>
        [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool ConvertPageCoordToClientCoord(int nPageIndex, float PageX, float PageY, ref int pnClientX, ref int pnClientY);
        /// <summary>
        /// This and ImportFormFromFDFFile (0x2c) take a single file name as a BSTR and report the
        /// outcome only through the VARIANT_BOOL result.
        /// </summary>
        [DispId(0x2b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool ExportFormToFDFFile([MarshalAs(UnmanagedType.BStr)] string FDFFileName);
        [DispId(0x2c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool ImportFormFromFDFFile([MarshalAs(UnmanagedType.BStr)] string FDFFileName);
        /// <summary>
        /// SaveAs (0x2d) and Save (0x2e) both return void, so neither can report a failure except
        /// by an exception from Invoke.
        /// </summary>
        [DispId(0x2d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SaveAs([MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Save();
        /// <summary>
        /// This takes the search text as a BSTR. FindFirstEx (0x7c) takes the same three arguments,
        /// but passes the text as an object marshalled inside a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2f)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool FindFirst([MarshalAs(UnmanagedType.BStr)] string search_string, [MarshalAs(UnmanagedType.VariantBool)] bool bMatchCase, [MarshalAs(UnmanagedType.VariantBool)] bool bMatchWholeWord);
        /// <summary>
        /// The page number comes last, after the two match flags, unlike FindPageFirst, where the
        /// page index comes first.
        /// </summary>
        [DispId(0x30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SearchAndHighlightAllTextOnPage([MarshalAs(UnmanagedType.BStr)] string searchstring, [MarshalAs(UnmanagedType.VariantBool)] bool bMatchCase, [MarshalAs(UnmanagedType.VariantBool)] bool bMatchWholeWord, int PageNo);
        [DispId(0x31), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowTitleBar([MarshalAs(UnmanagedType.VariantBool)] bool bShow);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(50)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool OpenCustomFile([MarshalAs(UnmanagedType.BStr)] string Password);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x33)]
        void ShowFormFieldsMessageBar([MarshalAs(UnmanagedType.VariantBool)] bool bShow);
        /// <summary>
        /// The returned BSTR is copied into a managed string, and the marshaller releases the
        /// native one. GetPageTextW (0x7a) returns text through ref int arguments instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x36)] [return: MarshalAs(UnmanagedType.BStr)]
        string GetPageText(int nPageIndex);
        /// <summary>
        /// The image rectangle here is an origin plus a size (Left, Bottom, Width, Height), not two
        /// corners. Example: Left 100, Bottom 200, Width 50, Height 30 covers x 100 to 150 and y
        /// 200 to 230. alpha and Rotate are shorts.
        /// </summary>
        [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool AddImageObject(int nPageIndex, float Left, float Bottom, float Width, float Height, [MarshalAs(UnmanagedType.BStr)] string BmpFileName, short alpha, short Rotate);
        /// <summary>
        /// FindFormFieldsTextNext (0x39) takes no arguments, so any position reached by this call
        /// is held by the object.
        /// </summary>
        [DispId(0x38), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool FindFormFieldsTextFirst([MarshalAs(UnmanagedType.BStr)] string searchstring, [MarshalAs(UnmanagedType.VariantBool)] bool bMatchCase);
        [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool FindFormFieldsTextNext();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3a)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool SubmitForm([MarshalAs(UnmanagedType.BStr)] string csDestination);
        /// <summary>
        /// Buffer is marshalled as a VARIANT. A managed byte[] becomes a VARIANT holding a
        /// SAFEARRAY of bytes, and size is sent separately as an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3b)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool OpenBuffer([MarshalAs(UnmanagedType.Struct)] object Buffer, int size, [MarshalAs(UnmanagedType.BStr)] string Password);
        /// <summary>
        /// ExportAnnotsToFDFFile (60) and ImportAnnotsFromFDFFile (0x3d) take only a file name. The
        /// Ex forms at 0x87 and 0x88 add a leading page index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.VariantBool)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(60)]
        bool ExportAnnotsToFDFFile([MarshalAs(UnmanagedType.BStr)] string FDFFileName);
        [return: MarshalAs(UnmanagedType.VariantBool)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3d)]
        bool ImportAnnotsFromFDFFile([MarshalAs(UnmanagedType.BStr)] string FDFFileName);
        /// <summary>
        /// The page index and the returned count are both shorts, so hyperlink counts are limited
        /// to the range a 16-bit value can hold.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3e)]
        short CountHyperLinks(short nPageIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f)]
        void HighlightHyperLink(short nPageIndex, short nLinkIndex);
        /// <summary>
        /// The four ref floats are written back in the order Top, Left, Bottom, Right, which
        /// differs from every rectangle that is passed in. Bind the variables by position, not by
        /// habit.
        /// </summary>
        [return: MarshalAs(UnmanagedType.VariantBool)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x40)]
        bool GetHyperLinkRect(short nPageIndex, short nIndex, ref float Top, ref float Left, ref float Bottom, ref float Right);
        /// <summary>
        /// linktype and linkdata are by-reference BSTRs and linkdest is a by-reference interface
        /// pointer. All three are sent in with their current values and replaced with whatever the
        /// object writes back.
        /// </summary>
        [DispId(0x41), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool GetHyperLinkInfo(short nPageIndex, short nIndex, [MarshalAs(UnmanagedType.BStr)] ref string linktype, [MarshalAs(UnmanagedType.BStr)] ref string linkdata, [MarshalAs(UnmanagedType.Interface)] ref Link_Dest linkdest);
        /// <summary>
        /// GetSelectedTextEx (0x84) returns an int and writes through a ref int buffer whose length
        /// is passed by value. GetPageTextW passes its length by ref instead.
        /// </summary>
        [DispId(0x42)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string GetSelectedText();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x43)]
        void ShowDocumentInfoDialog();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x44)]
        void ShowDocJsDialog();
        /// <summary>
        /// The parameter is literally named string; the @ is only C# syntax for using a keyword as
        /// a name. A named-argument call therefore uses string: as the label.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x45)]
        void SetContextMenuString([MarshalAs(UnmanagedType.BStr)] string @string);
        /// <summary>
        /// The result is a raw IUnknown held in an object. Casting it to another COM interface,
        /// such as System.Runtime.InteropServices.ComTypes.IStream, performs a QueryInterface and
        /// succeeds only if the object supports that interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(70)]
        object SaveToStream();
        [DispId(0x47), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowJsConsoleDialog();
        /// <summary>
        /// The view rectangle is Left, Top, Width, Height, a fourth layout next to the corner forms
        /// and AddImageObject's Left, Bottom, Width, Height.
        /// </summary>
        [DispId(0x48), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetViewRect(float Left, float Top, float Width, float Height);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x4c)]
        void ShowAllPopup([MarshalAs(UnmanagedType.VariantBool)] bool bShow);
        /// <summary>
        /// The language is chosen by a short id here. SetCurrentLanguageByString (0x5f) takes a
        /// BSTR named FileName instead.
        /// </summary>
        [DispId(0x4f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetCurrentLanguage(short LanguageID);
        /// <summary>
        /// Only success or failure comes back. GetReturnFromJSFunction (0xd1) returns a string
        /// result and reports success through a ref bool.
        /// </summary>
        [DispId(80), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool RunJScript([MarshalAs(UnmanagedType.BStr)] string csJS);
        /// <summary>
        /// The permissions come back as a plain 32-bit int with no flag type attached.
        /// SetUserPermission (0x72) takes the same type.
        /// </summary>
        [DispId(0x51), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetDocPermissions();
        [DispId(0x52), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetVisibleLeftTopPage();
        /// <summary>
        /// Stream is marshalled as a bare IUnknown, the same shape SaveToStream returns, so the
        /// result of one can be handed straight to the other without a cast.
        /// </summary>
        [return: MarshalAs(UnmanagedType.VariantBool)] [DispId(0x53), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool OpenStream([MarshalAs(UnmanagedType.IUnknown)] object Stream, [MarshalAs(UnmanagedType.BStr)] string Password);
        [DispId(0x54), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetBDrawAnnot([MarshalAs(UnmanagedType.VariantBool)] bool bDrawAnnot);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x55)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool IsDualPage(short pageIndex);
        /// <summary>
        /// FontColor is a uint tagged as stdole.OLE_COLOR, an RGB value with red in the low byte:
        /// 0x000000FF is red and 0x00FF0000 is blue. The page index and FontSize are shorts.
        /// </summary>
        [DispId(0x56), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool AddWaterMark(short page, [MarshalAs(UnmanagedType.BStr)] string @string, float Left, float Bottom, short FontSize, [ComAliasName("stdole.OLE_COLOR")] uint FontColor, short textmode, short alpha, short Rotate);
        /// <summary>
        /// The page range is an opaque BSTR. Its syntax is interpreted by the object, and nothing
        /// in this declaration checks it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x58)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool ExportPagesToPDF([MarshalAs(UnmanagedType.BStr)] string lpszPDFFileName, [MarshalAs(UnmanagedType.BStr)] string lpszPageRangeString);
        /// <summary>
        /// The page index is a short, the pixel sizes and PixelFormat are ints, and the rectangle
        /// is Left, Top, Right, Bottom. The result is a plain int.
        /// </summary>
        [DispId(0x59), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetBitmap(short nPageIndex, int pixelWidth, int pixelHeight, float rectLeft, float rectTop, float rectRight, float rectBottom, int PixelFormat);
        /// <summary>
        /// GetPageHeight (90) and GetPageWidth (0x5b) return floats and take a short index. A page
        /// above 32767 cannot be addressed even though GoToPage accepts an int.
        /// </summary>
        [DispId(90), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        float GetPageHeight(short nPageIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x5b)]
        float GetPageWidth(short nPageIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x5c)]
        void GoToNextPage();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x5d)]
        void GoToPrevPage();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x5f)]
        void SetCurrentLanguageByString([MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60)]
        void EnableHyperLink([MarshalAs(UnmanagedType.VariantBool)] bool bEnable);
        [return: MarshalAs(UnmanagedType.VariantBool)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x61)]
        bool SetLogFile([MarshalAs(UnmanagedType.BStr)] string FilePath);
        /// <summary>
        /// This writes a page index and page coordinates back through ref parameters.
        /// ConvertClientCoordToPageCoordEx (0x80) does the same through ref object VARIANTs, and
        /// ConvertCoordFromClientToPage (0xbf) returns a single VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x62)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool ConvertClientCoordToPageCoord(int nClientX, int nClientY, ref int pnPageIndex, ref float pPageX, ref float pPageY);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x63)]
        void SetFacingCoverLeft([MarshalAs(UnmanagedType.VariantBool)] bool bLeft);
        /// <summary>
        /// This takes a FindResult back as input, the type returned by FindFileFirst,
        /// FindMemFileFirst, FindPageFirst and their Next forms.
        /// </summary>
        [DispId(100), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GoToSearchResult([MarshalAs(UnmanagedType.Interface)] FindResult FindResult);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x65)]
        void ScrollView(int dx, int dy);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x66)]
        void GoToPagePos(int nPageIndex, float PageX, float PageY);
        [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GoToPageDest([MarshalAs(UnmanagedType.Interface)] Link_Dest Link_Dest);
        [DispId(0x68)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        PDFForm GetCurrentForm();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x69)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool EnableToolTip([MarshalAs(UnmanagedType.VariantBool)] bool bEnable);
        /// <summary>
        /// There are seven positional arguments: host, user, password, port as a 32-bit int, remote
        /// path, document password, and the passive flag last. UploadCurFileToFTP (0x6b) shares the
        /// first five.
        /// </summary>
        [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool OpenFtpFile([MarshalAs(UnmanagedType.BStr)] string ftpName, [MarshalAs(UnmanagedType.BStr)] string userName, [MarshalAs(UnmanagedType.BStr)] string userPassword, int port, [MarshalAs(UnmanagedType.BStr)] string FilePath, [MarshalAs(UnmanagedType.BStr)] string filePassword, [MarshalAs(UnmanagedType.VariantBool)] bool Passive);
        [return: MarshalAs(UnmanagedType.VariantBool)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6b)]
        bool UploadCurFileToFTP([MarshalAs(UnmanagedType.BStr)] string ftpName, [MarshalAs(UnmanagedType.BStr)] string userName, [MarshalAs(UnmanagedType.BStr)] string userPassword, int port, [MarshalAs(UnmanagedType.BStr)] string FilePath);
        /// <summary>
        /// This returns a PDFPageAnnots for an int page index. ReleasePageAnnots (0xbc) takes that
        /// interface type back as its only argument.
        /// </summary>
        [DispId(0x6c)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        PDFPageAnnots GetPageAnnots(int pageIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6d)] [return: MarshalAs(UnmanagedType.Interface)]
        PDFormatTool GetFormatTool();
        [DispId(110), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool SetPDFMeasureUnit(short nType);
        /// <summary>
        /// Both positions are written back through ref ints. GetScrollLocationEx (0x81) writes them
        /// into ref object VARIANTs instead, so its results arrive boxed and need unboxing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6f)]
        void GetScrollLocation(ref int HPos, ref int VPos);
        /// <summary>
        /// The window value is taken as a plain 32-bit int, and GetCurrentWnd (0x75) returns it the
        /// same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x70)]
        void SetCurrentWnd(int hWnd);
        /// <summary>
        /// SetUserPassword, SetUserPermission and SetOwnerPassword (0x71 to 0x73) each report their
        /// result through their own VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x71)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool SetUserPassword([MarshalAs(UnmanagedType.BStr)] string lpszNewValue);
        [DispId(0x72), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool SetUserPermission(int dwPermission);
        [DispId(0x73)] [return: MarshalAs(UnmanagedType.VariantBool)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SetOwnerPassword([MarshalAs(UnmanagedType.BStr)] string lpszNewValue);
        [DispId(0x74)] [return: MarshalAs(UnmanagedType.VariantBool)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool ShowNavigationPanels([MarshalAs(UnmanagedType.VariantBool)] bool bShow);
        [DispId(0x75), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetCurrentWnd();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x76)]
        int GetCtrlInstance();
        /// <summary>
        /// Both values are written back as shorts. The first one matches the setting sent as a
        /// BrowseMode by SetLayoutShowMode.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x77)]
        void GetLayoutShowMode(ref short pnShowMode, ref short pnFacingCount);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(120)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool GetPanelStatus();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x79)]
        void UnLockActiveXEx([MarshalAs(UnmanagedType.BStr)] string strLicense);
        /// <summary>
        /// The buffer and its length are both passed as ref ints, so the object can update the
        /// length the caller supplied. The int result is returned separately.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7a)]
        int GetPageTextW(int nPageIndex, ref int pBuffer, ref int nBuflen);
        [DispId(0x7b)] [return: MarshalAs(UnmanagedType.VariantBool)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool ShowNavPanelByString([MarshalAs(UnmanagedType.BStr)] string lpszPanelName);
        [return: MarshalAs(UnmanagedType.VariantBool)] [DispId(0x7c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool FindFirstEx([MarshalAs(UnmanagedType.Struct)] object search_string, [MarshalAs(UnmanagedType.VariantBool)] bool bMatchCase, [MarshalAs(UnmanagedType.VariantBool)] bool bMatchWholeWord);
        [DispId(0x7d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetModulePath([MarshalAs(UnmanagedType.BStr)] string lpFolderName);
        /// <summary>
        /// Unlike FindFileFirst, the result is typed as a plain IDispatch object. Casting it to
        /// FindResult performs a QueryInterface and throws InvalidCastException if the object does
        /// not support that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7e)] [return: MarshalAs(UnmanagedType.IDispatch)]
        object FindFileFirstEx([MarshalAs(UnmanagedType.BStr)] string file_path, [MarshalAs(UnmanagedType.BStr)] string Password, [MarshalAs(UnmanagedType.Struct)] object search_string, [MarshalAs(UnmanagedType.VariantBool)] bool bMatchCase, [MarshalAs(UnmanagedType.VariantBool)] bool bMatchWholeWord);
        /// <summary>
        /// Each ref object is sent and returned as a VARIANT, so the values come back boxed. Their
        /// runtime types must be checked before unboxing.
        /// </summary>
        [DispId(0x80), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool ConvertClientCoordToPageCoordEx(int nClientX, int nClientY, [MarshalAs(UnmanagedType.Struct)] ref object pnPageIndex, [MarshalAs(UnmanagedType.Struct)] ref object pPageX, [MarshalAs(UnmanagedType.Struct)] ref object pPageY);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x81)]
        void GetScrollLocationEx([MarshalAs(UnmanagedType.Struct)] ref object HPos, [MarshalAs(UnmanagedType.Struct)] ref object VPos);
        [return: MarshalAs(UnmanagedType.VariantBool)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(130)]
        bool SetCrashLog([MarshalAs(UnmanagedType.BStr)] string FilePath);
        /// <summary>
        /// Buffer here is a 64-bit long, while OpenMemFile takes its buffer as a 32-bit int. The
        /// two members are not interchangeable in what they can carry.
        /// </summary>
        [DispId(0x83), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        PDFPrinter OpenMemFileForPrinter(long Buffer, int size);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x84)]
        int GetSelectedTextEx(ref int pBuffer, int nBuflen);
        [DispId(0x85), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool RemoveEvaluationMark();
        [DispId(0x86), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool CheckOwnerPassword([MarshalAs(UnmanagedType.BStr)] string lpszPermPsw);
        /// <summary>
        /// These Ex forms put an int page index before the file name. The forms at 60 and 0x3d take
        /// the file name alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x87)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool ExportAnnotsToFDFFileEx(int pageIndex, [MarshalAs(UnmanagedType.BStr)] string FDFFileName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x88)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool ImportAnnotsFromFDFFileEx(int pageIndex, [MarshalAs(UnmanagedType.BStr)] string FDFFileName);
        /// <summary>
        /// GetPDFSignatureMgr returns a PDFSignatureMgr wrapper. GetLastSigModuleError (0x8a) and
        /// GetLastSigModuleErrMsg (0x8c) return an int code and a BSTR message.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x89)] [return: MarshalAs(UnmanagedType.Interface)]
        PDFSignatureMgr GetPDFSignatureMgr();
        [DispId(0x8a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetLastSigModuleError();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x8b)]
        void ForceRefresh();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x8c)] [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastSigModuleErrMsg();
        [DispId(0x8d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowContextMenu([MarshalAs(UnmanagedType.VariantBool)] bool bShow);
        /// <summary>
        /// Rotate is a plain int. GetPageRotation (0xab) returns an int of the same kind.
        /// </summary>
        [DispId(0x8e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool SetPageRotate(int page_index, int Rotate);
        /// <summary>
        /// Left and Top are floats but Right and Bottom are ints, so a C# float must be cast for
        /// the last two, and the cast truncates. Example: 595.8 becomes 595.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x8f)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool SetPageCropBox(int pageIndex, float Left, float Top, int Right, int Bottom);
        /// <summary>
        /// Arguments are positional: the insertion index first, then the source file, its password
        /// and a range string. The parameter name lpszPssword must be used as spelled in
        /// named-argument calls.
        /// </summary>
        [return: MarshalAs(UnmanagedType.VariantBool)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x90)]
        bool InsertPage(int nInsertAt, [MarshalAs(UnmanagedType.BStr)] string lpszPDFFileName, [MarshalAs(UnmanagedType.BStr)] string lpszPssword, [MarshalAs(UnmanagedType.BStr)] string lpszPageRangeString);
        /// <summary>
        /// This takes a start index and a count, both ints. A single call can therefore cover a run
        /// of pages.
        /// </summary>
        [DispId(0x91), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool DeletePage(int pageIndex, int count);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x92)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool SwapPage(int pageIndex1, int pageIndex2);
        /// <summary>
        /// SwapPage takes two indices that play symmetric roles. Here the order matters: the first
        /// argument is the old index and the second is the new one.
        /// </summary>
        [DispId(0x93)] [return: MarshalAs(UnmanagedType.VariantBool)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SetPageIndex(int pageOldIndex, int pageNewIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x94)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool FlattenPage(int pageIndex);
        /// <summary>
        /// The new page size is given in ints, unlike the float sizes returned by GetPageWidth and
        /// GetPageHeight.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x95)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool InsertNewPage(int nPageIndex, int nPageWidth, int nPageHeight);
        /// <summary>
        /// format and ecLevel are shorts and the module sizes are ints. The result is a plain int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(150)]
        int GetBarcodeBitmap([MarshalAs(UnmanagedType.BStr)] string Contents, short format, int moduleHSize, int moduleVSize, short ecLevel);
        /// <summary>
        /// The document is passed as a VARIANT buffer with an int size, as in OpenBuffer. The
        /// result is the same FindResult type as the file- and page-based searches.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] [DispId(0x97), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        FindResult FindMemFileFirst([MarshalAs(UnmanagedType.Struct)] object Buffer, int filesize, [MarshalAs(UnmanagedType.BStr)] string Password, [MarshalAs(UnmanagedType.BStr)] string search_string, [MarshalAs(UnmanagedType.VariantBool)] bool bMatchCase, [MarshalAs(UnmanagedType.VariantBool)] bool bMatchWholeWord);
        /// <summary>
        /// FindClose takes no arguments, so whatever search it acts on is identified by state
        /// inside the object.
        /// </summary>
        [DispId(0x98), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void FindClose();
        /// <summary>
        /// Together with GetSelectedRectByIndex (0x9a), this allows iteration over selection
        /// rectangles. Each call writes a page index and Left, Bottom, Right, Top back through ref
        /// parameters and returns an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x99)]
        int GetSelectedRectsCount();
        [DispId(0x9a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetSelectedRectByIndex(int nIndex, ref int nPageIndex, ref float Left, ref float Bottom, ref float Right, ref float Top);
        /// <summary>
        /// The page index comes first here, unlike SearchAndHighlightAllTextOnPage. FindPageNext
        /// (0x9c) takes no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x9b)] [return: MarshalAs(UnmanagedType.Interface)]
        FindResult FindPageFirst(int nPageIndex, [MarshalAs(UnmanagedType.BStr)] string search_string, [MarshalAs(UnmanagedType.VariantBool)] bool bMatchCase, [MarshalAs(UnmanagedType.VariantBool)] bool bMatchWholeWord);
        [DispId(0x9c)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        FindResult FindPageNext();
        /// <summary>
        /// The source is named by the pdfFile argument rather than taken from any previously opened
        /// document. The image size is given as two ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x9d)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool ConvertPDFPageToImage([MarshalAs(UnmanagedType.BStr)] string pdfFile, int lnPageIndex, [MarshalAs(UnmanagedType.BStr)] string ImageFilePath, int lnImageWidth, int lnImageHeight);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x9e)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool ImportImageToPdf([MarshalAs(UnmanagedType.BStr)] string pdfFilePath, int indext, [MarshalAs(UnmanagedType.BStr)] string ImageFilePath);
        /// <summary>
        /// flag is a short, and there is no return value to report a failed save.
        /// </summary>
        [DispId(160), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SaveAsFlag([MarshalAs(UnmanagedType.BStr)] string savePath, short flag);
        /// <summary>
        /// OpenFileAsync, SetAsyncFileLen, OpenAsyncFile and SetAsyncFileData occupy DispIds 0xa2
        /// to 0xa5. All sizes and offsets among them are 32-bit ints, so none of them can express a
        /// value above 2,147,483,647.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xa2)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool OpenFileAsync([MarshalAs(UnmanagedType.BStr)] string strURL, [MarshalAs(UnmanagedType.BStr)] string strPDFPassword, [MarshalAs(UnmanagedType.BStr)] string strUserName, [MarshalAs(UnmanagedType.BStr)] string strUserPassword);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xa3)]
        void SetAsyncFileLen(int lnSize);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xa4)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool OpenAsyncFile([MarshalAs(UnmanagedType.BStr)] string strPDFPassword);
        /// <summary>
        /// The buffer, offset and size are all plain ints, and the buffer value is passed through
        /// without marshalling any memory.
        /// </summary>
        [DispId(0xa5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool SetAsyncFileData(int lnFileBuffer, int offset, int size);
        /// <summary>
        /// This returns a PDFTextDoc wrapper for the given path and password. ExtractTextFromPDF
        /// (0xa7) takes a source path, its password and a destination path, and reports the outcome
        /// only as a bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] [DispId(0xa6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        PDFTextDoc LoadPDFTextDoc([MarshalAs(UnmanagedType.BStr)] string FilePath, [MarshalAs(UnmanagedType.BStr)] string filePass);
        [DispId(0xa7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool ExtractTextFromPDF([MarshalAs(UnmanagedType.BStr)] string srcPDFPath, [MarshalAs(UnmanagedType.BStr)] string srcFilePass, [MarshalAs(UnmanagedType.BStr)] string destPath);
        [DispId(168), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetSigContextMenuString([MarshalAs(UnmanagedType.BStr)] string @string);
        [DispId(0xa9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReleaseResource();
        /// <summary>
        /// FillColor is an OLE_COLOR uint with red in the low byte, and alpha is a separate short.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(170)]
        void SetSearchHighlightFillColor([ComAliasName("stdole.OLE_COLOR")] uint FillColor, short alpha);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xab)]
        int GetPageRotation(int page_index);
        [DispId(0xac), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowAboutBox([MarshalAs(UnmanagedType.VariantBool)] bool bShow);
        [DispId(0xad), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EnableBookmarkEdit([MarshalAs(UnmanagedType.VariantBool)] bool bEdit);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xae)]
        void SetPagesContextMenuString([MarshalAs(UnmanagedType.BStr)] string @string);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xaf)]
        void SetBookmarkContextMenuString([MarshalAs(UnmanagedType.BStr)] string @string);
        [DispId(0xb0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowStdPagesContextMenu(short nIndex, [MarshalAs(UnmanagedType.VariantBool)] bool bShow);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xb1)]
        void ShowStdBookmarkContextMenu(short nIndex, [MarshalAs(UnmanagedType.VariantBool)] bool bShow);
        [DispId(0xb2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EnableNightMode([MarshalAs(UnmanagedType.VariantBool)] bool bNightMode);
        /// <summary>
        /// Named-argument calls must use the parameter names exactly as declared, HighLihgtColor
        /// and Alpah, or they will not compile.
        /// </summary>
        [DispId(0xb3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetSelectTextHighlightColor([ComAliasName("stdole.OLE_COLOR")] uint HighLihgtColor, short Alpah);
        /// <summary>
        /// Unlike FindPageFirst, which returns a FindResult, this Ex form returns only a bool.
        /// FindPageNextEx (0xb5) takes a direction flag and a next-page flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xb4)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool FindPageFirstEx(int nPageIndex, [MarshalAs(UnmanagedType.BStr)] string search_string, [MarshalAs(UnmanagedType.VariantBool)] bool bMatchCase, [MarshalAs(UnmanagedType.VariantBool)] bool bMatchWholeWord);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xb5)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool FindPageNextEx([MarshalAs(UnmanagedType.VariantBool)] bool bSearchDown, [MarshalAs(UnmanagedType.VariantBool)] bool bNextPage);
        [DispId(0xb6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PrintPopupAnnot([MarshalAs(UnmanagedType.VariantBool)] bool bPrint);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xb7)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool IsUnLocked();
        /// <summary>
        /// This takes a bool together with a short named Result, and both are sent in by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xb8)]
        void SetShowSavePrompt([MarshalAs(UnmanagedType.VariantBool)] bool bShow, short Result);
        /// <summary>
        /// The color is an OLE_COLOR uint. SetDisplayBackgroundColor (0xba) takes a plain int
        /// instead, which matches the type returned by System.Drawing.Color.ToArgb.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xb9)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool SetBackgroundColor([ComAliasName("stdole.OLE_COLOR")] uint Color);
        [DispId(0xba), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetDisplayBackgroundColor(int clrArgb);
        /// <summary>
        /// There are ten positional arguments. The text is followed by its center point as floats,
        /// then the font name, lfCharSet, FontSize, the OLE_COLOR color, textmode, alpha and
        /// Rotate.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xbb)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool AddPrintMark([MarshalAs(UnmanagedType.BStr)] string @string, float center_x, float center_y, [MarshalAs(UnmanagedType.BStr)] string FontName, short lfCharSet, short FontSize, [ComAliasName("stdole.OLE_COLOR")] uint FontColor, short textmode, short alpha, short Rotate);
        [DispId(0xbc), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReleasePageAnnots([MarshalAs(UnmanagedType.Interface)] PDFPageAnnots pageAnnots);
        [DispId(0xbd), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowTextSelectionMenu([MarshalAs(UnmanagedType.VariantBool)] bool bShow);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(190)]
        void ShowSearchNotFoundPrompt([MarshalAs(UnmanagedType.VariantBool)] bool bShow);
        /// <summary>
        /// The result is a single VARIANT returned as an object, and its layout is not declared
        /// here. This call and ConvertCoordFromPageToClient (0xc0) return their values boxed, so
        /// their runtime types must be inspected.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)] [DispId(0xbf), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object ConvertCoordFromClientToPage(int nClientX, int nClientY);
        [return: MarshalAs(UnmanagedType.Struct)] [DispId(0xc0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object ConvertCoordFromPageToClient(int nPageIndex, float PageX, float PageY);
        /// <summary>
        /// All default properties travel in one BSTR, whose format is interpreted by the object.
        /// </summary>
        [DispId(0xc1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetAnnotDefaultProperties([MarshalAs(UnmanagedType.BStr)] string @string);
        [DispId(0xc2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EnableSafeMode([MarshalAs(UnmanagedType.VariantBool)] bool bEnable);
        [DispId(0xc3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DisableJavaScript([MarshalAs(UnmanagedType.VariantBool)] bool bDisable);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xc4)]
        void ShowPageShadow([MarshalAs(UnmanagedType.VariantBool)] bool bShow);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xc5)]
        void ShowPageBorder([MarshalAs(UnmanagedType.VariantBool)] bool bShow);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xc6)]
        void ShowPagesSpace([MarshalAs(UnmanagedType.VariantBool)] bool bShow);
        /// <summary>
        /// GetPageMode (0xc7) and GetPageLayout (200) return BSTRs that are copied into managed
        /// strings.
        /// </summary>
        [DispId(0xc7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        string GetPageMode();
        [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(200)]
        string GetPageLayout();
        /// <summary>
        /// Two shorts are written back, and the bool reports the outcome. The two values should
        /// only be trusted when it is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xc9)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool GetOpenActionInfo(ref short nPageIndex, ref short nZoomLevel);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xca)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool GetViewerPreferencesHideToolbar();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xcb)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool GetViewerPreferencesHideMenubar();
        [DispId(0xcc), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShouldAlwaysShowPopupRope([MarshalAs(UnmanagedType.VariantBool)] bool bShow);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xcd)]
        void SetPopupRopeDefaultOpacity(float Opacity);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xce)]
        void SetPopupWindowDefaultDistance(int distance);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xcf)]
        void SetPopupWindowDefaultSize(int Width, int Height);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xd0)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool ChangePencilToolCursor([MarshalAs(UnmanagedType.BStr)] string ImageFilePath);
        /// <summary>
        /// isSuccess is a by-reference VARIANT_BOOL. Its current value is sent in and then replaced
        /// by the object's value after the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)] [DispId(0xd1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string GetReturnFromJSFunction([MarshalAs(UnmanagedType.BStr)] string csJSFunction, [MarshalAs(UnmanagedType.VariantBool)] ref bool isSuccess);
        /// <summary>
        /// There are ten positional arguments. The parent and insertAfter outlines come first,
        /// followed by the title, zoom mode, page index, a Left, Top, Right, Bottom rectangle and
        /// the zoom factor. The new outline is returned as a PDFOutline.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] [DispId(210), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        PDFOutline InsertOutline([MarshalAs(UnmanagedType.Interface)] PDFOutline parent, [MarshalAs(UnmanagedType.Interface)] PDFOutline insertAfter, [MarshalAs(UnmanagedType.BStr)] string Title, int zoom_mode, int page_index, float Left, float Top, float Right, float Bottom, float zoom_factor);
        /// <summary>
        /// This takes a PDFOutline such as one returned by InsertOutline, GetOutlineFirstChild or
        /// GetOutlineNextSibling.
        /// </summary>
        [DispId(0xd3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool RemoveOutline([MarshalAs(UnmanagedType.Interface)] PDFOutline outline);
        [DispId(0xd4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool SaveAsOptimization([MarshalAs(UnmanagedType.BStr)] string FilePath);
        [DispId(0xd5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.VariantBool)]
        bool RemoveImagesOnPageRect(int nPageIndex, float fLeft, float fBottom, float fRight, float fTop);
        /// <summary>
        /// This is the same as OpenFileForPrinter (39) with a password added, and it returns the
        /// same PDFPrinter type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xd6)] [return: MarshalAs(UnmanagedType.Interface)]
        PDFPrinter OpenFileForPrinterEx([MarshalAs(UnmanagedType.BStr)] string file_path, [MarshalAs(UnmanagedType.BStr)] string Password);
        [return: MarshalAs(UnmanagedType.VariantBool)] [DispId(0xd7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool RemoveNavPanelByString([MarshalAs(UnmanagedType.BStr)] string lpszPanelName);
        [DispId(0xd8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EnableAXScrollBar([MarshalAs(UnmanagedType.VariantBool)] bool isEnable);
        [DispId(0xd9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EnablePenInputPanel([MarshalAs(UnmanagedType.VariantBool)] bool isEnable);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xda)]
        void ExpandNavigationPanels();
        /// <summary>
        /// Viewer preferences are looked up by a BSTR key: this member returns a bool and
        /// GetViewerPreferencesName (220) returns a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.VariantBool)] [DispId(0xdb), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool GetViewerPreferencesBoolean([MarshalAs(UnmanagedType.BStr)] string Name);
        [DispId(220), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        string GetViewerPreferencesName([MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// The box is chosen by a BSTR name and returned as a BoxRectangle wrapper.
        /// </summary>
        [DispId(0xdd), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        BoxRectangle GetPageBoxRectangle(int nPageIndex, [MarshalAs(UnmanagedType.BStr)] string boxName);
        /// <summary>
        /// The rectangle order here is Left, Bottom, Right, Top, the same as GetBitmapByPageRect
        /// (0xdf) below, which returns an int instead of text.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)] [DispId(0xde), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string GetTextByPageRect(int pageIndex, float rLeft, float rBottom, float rRight, float rTop);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xdf)]
        int GetBitmapByPageRect(int pageIndex, float rLeft, float rBottom, float rRight, float rTop);
        /// <summary>
        /// -552 is the standard OLE DISPID_ABOUTBOX that containers invoke to show a control's
        /// about box. It takes no arguments, unlike ShowAboutBox (0xac), which takes a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-552)]
        void AboutBox();
    }
}
