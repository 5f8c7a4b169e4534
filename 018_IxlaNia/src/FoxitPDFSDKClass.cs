/*
 * Exposes a COM viewer control to managed code as a class whose methods are all extern, so the
 * runtime forwards each call to the underlying COM object and nothing here holds managed state.
 * Creating the class with new asks COM for the object registered under the Guid attribute's CLSID.
 * The class implements the three interfaces on its declaration, and events arrive through the
 * source interface named in ComSourceInterfaces. Each DispId must match the identifier the control
 * uses. MarshalAs settings fix how values cross: strings as BSTRs, Struct objects as VARIANTs, and
 * interface parameters as COM pointers. Many calls take no document argument, such as Save or
 * GoToNextPage, so they act on whatever the object currently holds.
 */
namespace IxlaNia {
    using System.Runtime.InteropServices;
    using System;
    using System.Runtime.CompilerServices;
    
    
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(_DFoxitPDFSDKEvents))]
    [Guid("F53B7748-643C-4A78-8DBC-01A4855D1A10")]
    public partial class FoxitPDFSDKClass : _DFoxitPDFSDK, FoxitPDFSDK, _DFoxitPDFSDKEvents_Event {
        /// <summary>
        /// Both strings cross as BSTRs, the length-prefixed COM string type. The bool result is the
        /// control's own report of whether the open worked. Methods further down that take no path
        /// act on whatever document this call leaves loaded.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OpenFile([MarshalAs(UnmanagedType.BStr)] string file_path, [MarshalAs(UnmanagedType.BStr)] string Password);
        
        /// <summary>
        /// nIndex is a 16-bit short, so button indexes are limited to -32768 through 32767. Which
        /// index means which button is decided inside the control. CountTools and GetToolByIndex
        /// use the same short width.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowToolbarButton(short nIndex, bool bShow);
        
        /// <summary>
        /// bShow crosses as a COM Boolean, sent as -1 for true and 0 for false rather than as a
        /// C-style 1.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowStatusBar(bool bShow);
        
        /// <summary>
        /// Takes no index, unlike ShowToolbarButton, so by its signature it acts on the bar as a
        /// whole.
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowToolBar(bool bShow);
        
        /// <summary>
        /// page_index is a 32-bit int, wider than the short page index taken by GetPageHeight or
        /// CountHyperLinks. A value such as 40000 fits here but cannot be passed to those methods.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GoToPage(int page_index);
        
        /// <summary>
        /// Takes two BSTRs and returns void, so the outcome is not reported by this call.
        /// IsUnLocked is the bool query this class offers for checking it afterwards.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UnLockActiveX([MarshalAs(UnmanagedType.BStr)] string lisence_id, [MarshalAs(UnmanagedType.BStr)] string unlock_code);
        
        /// <summary>
        /// Takes nothing and returns nothing. It acts on the document the control currently holds,
        /// and the class keeps no managed flag saying a file is open.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CloseFile();
        
        /// <summary>
        /// The buffer travels as a plain 32-bit integer with a separate size, not as a managed
        /// array. The marshaler therefore copies no bytes; the caller supplies the value and the
        /// length directly.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OpenMemFile(int pBuffer, int size, [MarshalAs(UnmanagedType.BStr)] string Password);
        
        /// <summary>
        /// Has no search term argument, so the text it looks for must come from state already held
        /// inside the control. bSearchDown picks the direction as a COM Boolean.
        /// </summary>
        [DispId(24)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool FindNext(bool bSearchDown);
        
        /// <summary>
        /// Both the argument and the result are PDFOutline COM interface pointers. Together with
        /// GetOutlineNextSibling, a caller can walk an outline tree by asking for a first child and
        /// then each sibling in turn.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PDFOutline GetOutlineFirstChild([MarshalAs(UnmanagedType.Interface)] PDFOutline outline);
        
        /// <summary>
        /// The signature gives no count. A walk therefore stops only on what the control returns
        /// when no sibling follows, so check the returned reference before using it.
        /// </summary>
        [DispId(26)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PDFOutline GetOutlineNextSibling([MarshalAs(UnmanagedType.Interface)] PDFOutline outline);
        
        /// <summary>
        /// Searches a file named by path and returns a FindResult interface. It has no password
        /// parameter, unlike FindFileFirstEx, which also takes the term as a VARIANT and returns a
        /// plain IDispatch object.
        /// </summary>
        [DispId(27)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern FindResult FindFileFirst([MarshalAs(UnmanagedType.BStr)] string file_path, [MarshalAs(UnmanagedType.BStr)] string search_string, bool bMatchCase, bool bMatchWholeWord);
        
        /// <summary>
        /// Takes no arguments, so it can only continue from search state kept inside the control.
        /// The FindResult it returns can be passed to GoToSearchResult.
        /// </summary>
        [DispId(28)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern FindResult FindFileNext();
        
        /// <summary>
        /// Returns the control's bool. ExistForwardStack is the matching query with the same empty
        /// signature, so a caller can test before calling this.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GoForwardStack();
        
        /// <summary>
        /// Mirrors GoForwardStack for the opposite direction and pairs with ExistBackwardStack in
        /// the same way.
        /// </summary>
        [DispId(31)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GoBackwardStack();
        
        /// <summary>
        /// nShowMode is typed as the BrowseMode enum, so a caller passes a named enum value.
        /// nFacingCount is a separate short alongside it.
        /// </summary>
        [DispId(32)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetLayoutShowMode(BrowseMode nShowMode, short nFacingCount);
        
        [DispId(33)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ExistForwardStack();
        
        [DispId(34)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ExistBackwardStack();
        
        /// <summary>
        /// Returns void, so a cancelled or failed print is not reported back to managed code by
        /// this call.
        /// </summary>
        [DispId(35)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PrintWithDialog();
        
        [DispId(36)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetFileStreamOption(bool bFileStream);
        
        /// <summary>
        /// Returns a short, the same width as the index that GetToolByIndex accepts.
        /// </summary>
        [DispId(37)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern short CountTools();
        
        /// <summary>
        /// The marshaler turns the returned BSTR into a managed string and frees the COM copy. A
        /// null BSTR arrives as null.
        /// </summary>
        [DispId(38)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetToolByIndex(short nIndex);
        
        /// <summary>
        /// Returns a PDFPrinter interface rather than a bool. OpenFileForPrinterEx adds a password,
        /// and OpenMemFileForPrinter takes a 64-bit buffer value instead of a path.
        /// </summary>
        [DispId(39)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PDFPrinter OpenFileForPrinter([MarshalAs(UnmanagedType.BStr)] string file_path);
        
        /// <summary>
        /// Takes the rectangle in Left, Top, Right, Bottom order. GetSelectedRectByIndex yields
        /// Left, Bottom, Right, Top and GetHyperLinkRect yields Top, Left, Bottom, Right. Values
        /// copied between these calls must be matched by name, not by position.
        /// </summary>
        [DispId(40)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Highlight(int nPageIndex, float Left, float Top, float Right, float Bottom);
        
        /// <summary>
        /// Takes no page index, unlike Highlight, so its arguments do not limit it to one page.
        /// </summary>
        [DispId(41)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveAllHighlight();
        
        /// <summary>
        /// The inputs are float page coordinates, and the outputs are ref ints the control writes
        /// back, so a client position cannot carry a fraction. The bool result is the only success
        /// signal, so read pnClientX and pnClientY only when it is true.
        /// </summary>
        [DispId(42)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ConvertPageCoordToClientCoord(int nPageIndex, float PageX, float PageY, ref int pnClientX, ref int pnClientY);
        
        /// <summary>
        /// Takes one BSTR file name and reports the outcome as a bool. ImportFormFromFDFFile has
        /// the same single-string shape.
        /// </summary>
        [DispId(43)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ExportFormToFDFFile([MarshalAs(UnmanagedType.BStr)] string FDFFileName);
        
        [DispId(44)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ImportFormFromFDFFile([MarshalAs(UnmanagedType.BStr)] string FDFFileName);
        
        /// <summary>
        /// Returns void. Unlike SaveAsOptimization, which returns a bool, it gives the caller no
        /// success flag.
        /// </summary>
        [DispId(45)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SaveAs([MarshalAs(UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// Takes no path, so the destination is whatever the control holds for the current
        /// document. Nothing comes back.
        /// </summary>
        [DispId(46)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Save();
        
        /// <summary>
        /// Takes the term as a BSTR. FindFirstEx takes it as a VARIANT instead; the two match flags
        /// sit in the same order in both.
        /// </summary>
        [DispId(47)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool FindFirst([MarshalAs(UnmanagedType.BStr)] string search_string, bool bMatchCase, bool bMatchWholeWord);
        
        /// <summary>
        /// PageNo comes last here, whereas FindPageFirst and FindPageFirstEx take the page index
        /// first. The match-case and whole-word flags keep FindFirst's order.
        /// </summary>
        [DispId(48)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SearchAndHighlightAllTextOnPage([MarshalAs(UnmanagedType.BStr)] string searchstring, bool bMatchCase, bool bMatchWholeWord, int PageNo);
        
        [DispId(49)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowTitleBar(bool bShow);
        
        /// <summary>
        /// Has only a password and no source argument, so the document it opens must come from
        /// state the control already holds.
        /// </summary>
        [DispId(50)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OpenCustomFile([MarshalAs(UnmanagedType.BStr)] string Password);
        
        [DispId(51)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowFormFieldsMessageBar(bool bShow);
        
        /// <summary>
        /// Returns the page text as a managed string. GetPageTextW instead works through
        /// by-reference integers and an int result.
        /// </summary>
        [DispId(54)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetPageText(int nPageIndex);
        
        /// <summary>
        /// Places the image by Left and Bottom plus Width and Height, not by four edges. alpha and
        /// Rotate are shorts, so each is limited to -32768 through 32767 before the control reads
        /// it.
        /// </summary>
        [DispId(55)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool AddImageObject(int nPageIndex, float Left, float Bottom, float Width, float Height, [MarshalAs(UnmanagedType.BStr)] string BmpFileName, short alpha, short Rotate);
        
        /// <summary>
        /// Has a match-case flag but no whole-word flag, unlike FindFirst. FindFormFieldsTextNext
        /// takes nothing, so it continues from state inside the control.
        /// </summary>
        [DispId(56)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool FindFormFieldsTextFirst([MarshalAs(UnmanagedType.BStr)] string searchstring, bool bMatchCase);
        
        [DispId(57)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool FindFormFieldsTextNext();
        
        /// <summary>
        /// csDestination is one BSTR, and the bool return is the only outcome reported back.
        /// </summary>
        [DispId(58)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SubmitForm([MarshalAs(UnmanagedType.BStr)] string csDestination);
        
        /// <summary>
        /// Buffer is marshaled as a VARIANT, so a managed byte array arrives as a SAFEARRAY of
        /// bytes inside it. size travels separately and is not compared with the array here. For
        /// example, a 4096-byte array is paired with size 4096.
        /// </summary>
        [DispId(59)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OpenBuffer([MarshalAs(UnmanagedType.Struct)] object Buffer, int size, [MarshalAs(UnmanagedType.BStr)] string Password);
        
        /// <summary>
        /// Acts without a page argument. ExportAnnotsToFDFFileEx adds an int page index before the
        /// file name.
        /// </summary>
        [DispId(60)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ExportAnnotsToFDFFile([MarshalAs(UnmanagedType.BStr)] string FDFFileName);
        
        [DispId(61)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ImportAnnotsFromFDFFile([MarshalAs(UnmanagedType.BStr)] string FDFFileName);
        
        /// <summary>
        /// Both the page index and the returned count are shorts. A page past 32767 cannot be named
        /// here, even though GoToPage accepts an int.
        /// </summary>
        [DispId(62)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern short CountHyperLinks(short nPageIndex);
        
        /// <summary>
        /// Uses the same short page index as CountHyperLinks, followed by a short link index.
        /// </summary>
        [DispId(63)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void HighlightHyperLink(short nPageIndex, short nLinkIndex);
        
        /// <summary>
        /// Writes the rectangle into four ref floats in Top, Left, Bottom, Right order. The bool
        /// return is the only sign of whether those outputs hold a result.
        /// </summary>
        [DispId(64)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetHyperLinkRect(short nPageIndex, short nIndex, ref float Top, ref float Left, ref float Bottom, ref float Right);
        
        /// <summary>
        /// linktype and linkdata are ref BSTRs and linkdest is a ref interface, so the control can
        /// replace each one. Callers pass variables and read them back after the call.
        /// </summary>
        [DispId(65)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetHyperLinkInfo(short nPageIndex, short nIndex, [MarshalAs(UnmanagedType.BStr)] ref string linktype, [MarshalAs(UnmanagedType.BStr)] ref string linkdata, [MarshalAs(UnmanagedType.Interface)] ref Link_Dest linkdest);
        
        /// <summary>
        /// Returns the selection as a managed string. GetSelectedTextEx instead works through a ref
        /// int and a length and returns an int.
        /// </summary>
        [DispId(66)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSelectedText();
        
        [DispId(67)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowDocumentInfoDialog();
        
        [DispId(68)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowDocJsDialog();
        
        /// <summary>
        /// The parameter uses C#'s @ prefix because string is a keyword. The text travels as a
        /// BSTR, and its format is defined by the control.
        /// </summary>
        [DispId(69)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetContextMenuString([MarshalAs(UnmanagedType.BStr)] string @string);
        
        /// <summary>
        /// The result is marshaled as IUnknown, so the caller receives a COM wrapper object. It
        /// must be cast to whatever interface the control's object supports, for example IStream if
        /// it is a stream.
        /// </summary>
        [DispId(70)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object SaveToStream();
        
        [DispId(71)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowJsConsoleDialog();
        
        /// <summary>
        /// Takes Left, Top, Width and Height rather than four edges. A rectangle with Left 10 and
        /// Right 110 is passed as Left 10 and Width 100.
        /// </summary>
        [DispId(72)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetViewRect(float Left, float Top, float Width, float Height);
        
        [DispId(76)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowAllPopup(bool bShow);
        
        /// <summary>
        /// Selects the language by a short identifier. SetCurrentLanguageByString takes a BSTR
        /// instead.
        /// </summary>
        [DispId(79)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCurrentLanguage(short LanguageID);
        
        /// <summary>
        /// Returns only a bool. GetReturnFromJSFunction is the member that brings back a string
        /// result.
        /// </summary>
        [DispId(80)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool RunJScript([MarshalAs(UnmanagedType.BStr)] string csJS);
        
        /// <summary>
        /// Returns a 32-bit int whose bits are defined by the control. SetUserPermission takes the
        /// same int width.
        /// </summary>
        [DispId(81)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetDocPermissions();
        
        [DispId(82)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetVisibleLeftTopPage();
        
        /// <summary>
        /// Stream is passed as IUnknown. A managed object given here is exposed through a COM
        /// callable wrapper, and the control decides which interface it asks that wrapper for.
        /// </summary>
        [DispId(83)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OpenStream([MarshalAs(UnmanagedType.IUnknown)] object Stream, [MarshalAs(UnmanagedType.BStr)] string Password);
        
        [DispId(84)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetBDrawAnnot(bool bDrawAnnot);
        
        /// <summary>
        /// pageIndex is a short, so pages past 32767 cannot be queried here.
        /// </summary>
        [DispId(85)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsDualPage(short pageIndex);
        
        /// <summary>
        /// FontColor is an OLE_COLOR, which stores red in the lowest byte, then green, then blue.
        /// Pure red is 0x000000FF and pure blue is 0x00FF0000, and ColorTranslator.ToOle produces
        /// this form from a Color.
        /// </summary>
        [DispId(86)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool AddWaterMark(short page, [MarshalAs(UnmanagedType.BStr)] string @string, float Left, float Bottom, short FontSize, [ComAliasName("stdole.OLE_COLOR")] uint FontColor, short textmode, short alpha, short Rotate);
        
        /// <summary>
        /// The page range is a BSTR that the control parses. Nothing in this class checks its
        /// syntax.
        /// </summary>
        [DispId(88)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ExportPagesToPDF([MarshalAs(UnmanagedType.BStr)] string lpszPDFFileName, [MarshalAs(UnmanagedType.BStr)] string lpszPageRangeString);
        
        /// <summary>
        /// Returns an int whose meaning the control defines. The rectangle here is in Left, Top,
        /// Right, Bottom order, while GetBitmapByPageRect uses Left, Bottom, Right, Top.
        /// </summary>
        [DispId(89)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetBitmap(short nPageIndex, int pixelWidth, int pixelHeight, float rectLeft, float rectTop, float rectRight, float rectBottom, int PixelFormat);
        
        /// <summary>
        /// Returns a float for a page named by a short index, so pages past 32767 are out of reach.
        /// GetPageWidth has the same shape.
        /// </summary>
        [DispId(90)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern float GetPageHeight(short nPageIndex);
        
        [DispId(91)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern float GetPageWidth(short nPageIndex);
        
        [DispId(92)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GoToNextPage();
        
        [DispId(93)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GoToPrevPage();
        
        /// <summary>
        /// Takes a BSTR whose parameter is named FileName, where SetCurrentLanguage takes a short
        /// identifier.
        /// </summary>
        [DispId(95)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCurrentLanguageByString([MarshalAs(UnmanagedType.BStr)] string FileName);
        
        [DispId(96)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void EnableHyperLink(bool bEnable);
        
        /// <summary>
        /// Takes one BSTR path and reports the outcome only through its bool result.
        /// </summary>
        [DispId(97)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetLogFile([MarshalAs(UnmanagedType.BStr)] string FilePath);
        
        /// <summary>
        /// Writes three results by reference: the page index as an int, and X and Y as floats. The
        /// Ex form returns the same through VARIANTs, and ConvertCoordFromClientToPage packs them
        /// into one returned VARIANT.
        /// </summary>
        [DispId(98)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ConvertClientCoordToPageCoord(int nClientX, int nClientY, ref int pnPageIndex, ref float pPageX, ref float pPageY);
        
        [DispId(99)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetFacingCoverLeft(bool bLeft);
        
        /// <summary>
        /// Accepts the FindResult interface returned by five methods here: FindFileFirst,
        /// FindFileNext, FindMemFileFirst, FindPageFirst and FindPageNext.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GoToSearchResult([MarshalAs(UnmanagedType.Interface)] FindResult FindResult);
        
        /// <summary>
        /// dx and dy are integer offsets. GetScrollLocation reads back HPos and VPos as ints, so
        /// positions before and after a scroll can be compared.
        /// </summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ScrollView(int dx, int dy);
        
        /// <summary>
        /// Takes an int page index and float X and Y, the same types ConvertPageCoordToClientCoord
        /// accepts as its input.
        /// </summary>
        [DispId(102)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GoToPagePos(int nPageIndex, float PageX, float PageY);
        
        /// <summary>
        /// Takes the Link_Dest interface, the same type GetHyperLinkInfo hands back through its ref
        /// linkdest argument.
        /// </summary>
        [DispId(103)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GoToPageDest([MarshalAs(UnmanagedType.Interface)] Link_Dest Link_Dest);
        
        [DispId(104)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PDFForm GetCurrentForm();
        
        /// <summary>
        /// Returns a bool, while EnableHyperLink and the other Enable methods here return void.
        /// </summary>
        [DispId(105)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool EnableToolTip(bool bEnable);
        
        /// <summary>
        /// Two passwords travel here as BSTRs: userPassword for the server login and filePassword
        /// for the document. port is a plain int, so any value reaches the control unchanged, and
        /// Passive is a COM Boolean.
        /// </summary>
        [DispId(106)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OpenFtpFile([MarshalAs(UnmanagedType.BStr)] string ftpName, [MarshalAs(UnmanagedType.BStr)] string userName, [MarshalAs(UnmanagedType.BStr)] string userPassword, int port, [MarshalAs(UnmanagedType.BStr)] string FilePath, [MarshalAs(UnmanagedType.BStr)] string filePassword, bool Passive);
        
        /// <summary>
        /// Keeps OpenFtpFile's server, user, password and port order, but has no file password and
        /// no passive flag.
        /// </summary>
        [DispId(107)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool UploadCurFileToFTP([MarshalAs(UnmanagedType.BStr)] string ftpName, [MarshalAs(UnmanagedType.BStr)] string userName, [MarshalAs(UnmanagedType.BStr)] string userPassword, int port, [MarshalAs(UnmanagedType.BStr)] string FilePath);
        
        /// <summary>
        /// Returns a PDFPageAnnots interface. ReleasePageAnnots accepts that same type, so each
        /// object obtained here can be handed back to it when the caller is finished.
        /// </summary>
        [DispId(108)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PDFPageAnnots GetPageAnnots(int pageIndex);
        
        [DispId(109)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PDFormatTool GetFormatTool();
        
        /// <summary>
        /// nType is a short whose values the control defines. The bool return reports whether the
        /// control accepted it.
        /// </summary>
        [DispId(110)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetPDFMeasureUnit(short nType);
        
        /// <summary>
        /// HPos and VPos are ref ints that the control writes back. GetScrollLocationEx returns the
        /// same two values through VARIANTs.
        /// </summary>
        [DispId(111)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetScrollLocation(ref int HPos, ref int VPos);
        
        /// <summary>
        /// hWnd is a 32-bit int, the same width GetCurrentWnd returns.
        /// </summary>
        [DispId(112)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCurrentWnd(int hWnd);
        
        /// <summary>
        /// Returns a bool, and the new value is one BSTR. SetOwnerPassword has the identical shape.
        /// </summary>
        [DispId(113)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetUserPassword([MarshalAs(UnmanagedType.BStr)] string lpszNewValue);
        
        /// <summary>
        /// dwPermission is an int, matching the width GetDocPermissions returns.
        /// </summary>
        [DispId(114)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetUserPermission(int dwPermission);
        
        [DispId(115)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetOwnerPassword([MarshalAs(UnmanagedType.BStr)] string lpszNewValue);
        
        /// <summary>
        /// Returns a bool, unlike the void Show methods such as ShowStatusBar.
        /// </summary>
        [DispId(116)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ShowNavigationPanels(bool bShow);
        
        [DispId(117)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetCurrentWnd();
        
        [DispId(118)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetCtrlInstance();
        
        /// <summary>
        /// Both outputs are ref shorts. The mode comes back as a short even though
        /// SetLayoutShowMode takes BrowseMode, so compare using (BrowseMode)pnShowMode.
        /// </summary>
        [DispId(119)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetLayoutShowMode(ref short pnShowMode, ref short pnFacingCount);
        
        [DispId(120)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetPanelStatus();
        
        /// <summary>
        /// Takes one BSTR, where UnLockActiveX takes two. It also returns void.
        /// </summary>
        [DispId(121)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UnLockActiveXEx([MarshalAs(UnmanagedType.BStr)] string strLicense);
        
        /// <summary>
        /// pBuffer and nBuflen are both ref ints, so the control can write to either. The meaning
        /// of the int return is set by the control.
        /// </summary>
        [DispId(122)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetPageTextW(int nPageIndex, ref int pBuffer, ref int nBuflen);
        
        /// <summary>
        /// The panel name is a BSTR that the control matches. RemoveNavPanelByString takes the same
        /// kind of name.
        /// </summary>
        [DispId(123)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ShowNavPanelByString([MarshalAs(UnmanagedType.BStr)] string lpszPanelName);
        
        /// <summary>
        /// search_string is a VARIANT, so passing a C# string sends a BSTR inside it. Whether other
        /// value types are accepted is decided by the control.
        /// </summary>
        [DispId(124)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool FindFirstEx([MarshalAs(UnmanagedType.Struct)] object search_string, bool bMatchCase, bool bMatchWholeWord);
        
        [DispId(125)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetModulePath([MarshalAs(UnmanagedType.BStr)] string lpFolderName);
        
        /// <summary>
        /// Returns IDispatch as a plain object, not as FindResult. A caller casts it with
        /// (FindResult)result, and that cast throws InvalidCastException if the control's object
        /// does not support that interface.
        /// </summary>
        [DispId(126)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object FindFileFirstEx([MarshalAs(UnmanagedType.BStr)] string file_path, [MarshalAs(UnmanagedType.BStr)] string Password, [MarshalAs(UnmanagedType.Struct)] object search_string, bool bMatchCase, bool bMatchWholeWord);
        
        /// <summary>
        /// The three outputs are ref objects marshaled as VARIANTs, so after the call each holds a
        /// boxed value of a type the control chose. Convert.ToInt32 or Convert.ToSingle reads them
        /// without depending on the exact boxed type.
        /// </summary>
        [DispId(128)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ConvertClientCoordToPageCoordEx(int nClientX, int nClientY, [MarshalAs(UnmanagedType.Struct)] ref object pnPageIndex, [MarshalAs(UnmanagedType.Struct)] ref object pPageX, [MarshalAs(UnmanagedType.Struct)] ref object pPageY);
        
        /// <summary>
        /// Same VARIANT pattern as ConvertClientCoordToPageCoordEx: HPos and VPos come back as
        /// boxed values to convert, not as typed ints.
        /// </summary>
        [DispId(129)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetScrollLocationEx([MarshalAs(UnmanagedType.Struct)] ref object HPos, [MarshalAs(UnmanagedType.Struct)] ref object VPos);
        
        [DispId(130)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetCrashLog([MarshalAs(UnmanagedType.BStr)] string FilePath);
        
        /// <summary>
        /// Buffer is a 64-bit long here, while OpenMemFile and SetAsyncFileData take their buffer
        /// as a 32-bit int.
        /// </summary>
        [DispId(131)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PDFPrinter OpenMemFileForPrinter(long Buffer, int size);
        
        /// <summary>
        /// pBuffer is passed by reference but nBuflen by value, unlike GetPageTextW where both are
        /// by reference. The length therefore cannot be written back through this call.
        /// </summary>
        [DispId(132)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetSelectedTextEx(ref int pBuffer, int nBuflen);
        
        [DispId(133)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool RemoveEvaluationMark();
        
        [DispId(134)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool CheckOwnerPassword([MarshalAs(UnmanagedType.BStr)] string lpszPermPsw);
        
        /// <summary>
        /// Adds an int page index before the file name; otherwise it matches ExportAnnotsToFDFFile.
        /// </summary>
        [DispId(135)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ExportAnnotsToFDFFileEx(int pageIndex, [MarshalAs(UnmanagedType.BStr)] string FDFFileName);
        
        [DispId(136)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ImportAnnotsFromFDFFileEx(int pageIndex, [MarshalAs(UnmanagedType.BStr)] string FDFFileName);
        
        /// <summary>
        /// Returns a PDFSignatureMgr interface. GetLastSigModuleError and GetLastSigModuleErrMsg
        /// report the last error as an int and as a string.
        /// </summary>
        [DispId(137)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PDFSignatureMgr GetPDFSignatureMgr();
        
        [DispId(138)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetLastSigModuleError();
        
        [DispId(139)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ForceRefresh();
        
        [DispId(140)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLastSigModuleErrMsg();
        
        [DispId(141)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowContextMenu(bool bShow);
        
        /// <summary>
        /// Rotate is an int passed unchanged. GetPageRotation returns the same int width for
        /// reading it back.
        /// </summary>
        [DispId(142)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetPageRotate(int page_index, int Rotate);
        
        /// <summary>
        /// Left and Top are floats while Right and Bottom are ints. Passing 10.5f for Right needs
        /// an explicit cast, which truncates it to 10.
        /// </summary>
        [DispId(143)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetPageCropBox(int pageIndex, float Left, float Top, int Right, int Bottom);
        
        /// <summary>
        /// nInsertAt gives the position, followed by the source file, its password and a page range
        /// string, all as BSTRs.
        /// </summary>
        [DispId(144)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool InsertPage(int nInsertAt, [MarshalAs(UnmanagedType.BStr)] string lpszPDFFileName, [MarshalAs(UnmanagedType.BStr)] string lpszPssword, [MarshalAs(UnmanagedType.BStr)] string lpszPageRangeString);
        
        /// <summary>
        /// Takes a start index and a count, so DeletePage(2, 3) names three pages by its arguments,
        /// starting at index 2.
        /// </summary>
        [DispId(145)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DeletePage(int pageIndex, int count);
        
        /// <summary>
        /// Takes two int indexes and reports the result as a bool. SetPageIndex has the same shape,
        /// with the parameters named old and new.
        /// </summary>
        [DispId(146)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SwapPage(int pageIndex1, int pageIndex2);
        
        [DispId(147)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetPageIndex(int pageOldIndex, int pageNewIndex);
        
        [DispId(148)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool FlattenPage(int pageIndex);
        
        /// <summary>
        /// Page width and height are ints here, whereas GetPageWidth and GetPageHeight return
        /// floats.
        /// </summary>
        [DispId(149)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool InsertNewPage(int nPageIndex, int nPageWidth, int nPageHeight);
        
        /// <summary>
        /// Returns an int, like GetBitmap. format and ecLevel are shorts whose values the control
        /// defines.
        /// </summary>
        [DispId(150)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetBarcodeBitmap([MarshalAs(UnmanagedType.BStr)] string Contents, short format, int moduleHSize, int moduleVSize, short ecLevel);
        
        /// <summary>
        /// Buffer is a VARIANT as in OpenBuffer, with filesize passed separately. The result comes
        /// back as FindResult.
        /// </summary>
        [DispId(151)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern FindResult FindMemFileFirst([MarshalAs(UnmanagedType.Struct)] object Buffer, int filesize, [MarshalAs(UnmanagedType.BStr)] string Password, [MarshalAs(UnmanagedType.BStr)] string search_string, bool bMatchCase, bool bMatchWholeWord);
        
        /// <summary>
        /// Takes no arguments and returns nothing, so it acts only on search state held inside the
        /// control.
        /// </summary>
        [DispId(152)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void FindClose();
        
        /// <summary>
        /// Returns an int count. GetSelectedRectByIndex takes an int index into the selection.
        /// </summary>
        [DispId(153)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetSelectedRectsCount();
        
        /// <summary>
        /// Writes the page and the edges by reference in Left, Bottom, Right, Top order. The return
        /// is an int defined by the control, not a bool.
        /// </summary>
        [DispId(154)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetSelectedRectByIndex(int nIndex, ref int nPageIndex, ref float Left, ref float Bottom, ref float Right, ref float Top);
        
        /// <summary>
        /// Takes the page index first and returns FindResult. FindPageNext continues with no
        /// arguments.
        /// </summary>
        [DispId(155)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern FindResult FindPageFirst(int nPageIndex, [MarshalAs(UnmanagedType.BStr)] string search_string, bool bMatchCase, bool bMatchWholeWord);
        
        [DispId(156)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern FindResult FindPageNext();
        
        /// <summary>
        /// Names its own source file by path, along with an output image path and int pixel
        /// dimensions.
        /// </summary>
        [DispId(157)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ConvertPDFPageToImage([MarshalAs(UnmanagedType.BStr)] string pdfFile, int lnPageIndex, [MarshalAs(UnmanagedType.BStr)] string ImageFilePath, int lnImageWidth, int lnImageHeight);
        
        [DispId(158)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ImportImageToPdf([MarshalAs(UnmanagedType.BStr)] string pdfFilePath, int indext, [MarshalAs(UnmanagedType.BStr)] string ImageFilePath);
        
        /// <summary>
        /// flag is a short whose values the control defines. The call returns nothing.
        /// </summary>
        [DispId(160)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SaveAsFlag([MarshalAs(UnmanagedType.BStr)] string savePath, short flag);
        
        /// <summary>
        /// Takes four BSTRs: a URL, the document password, and a user name and password.
        /// </summary>
        [DispId(162)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OpenFileAsync([MarshalAs(UnmanagedType.BStr)] string strURL, [MarshalAs(UnmanagedType.BStr)] string strPDFPassword, [MarshalAs(UnmanagedType.BStr)] string strUserName, [MarshalAs(UnmanagedType.BStr)] string strUserPassword);
        
        [DispId(163)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetAsyncFileLen(int lnSize);
        
        /// <summary>
        /// Takes only the document password. The data it opens must already be held by the control.
        /// </summary>
        [DispId(164)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OpenAsyncFile([MarshalAs(UnmanagedType.BStr)] string strPDFPassword);
        
        /// <summary>
        /// The buffer is an int, with offset and size beside it. A 4096-byte chunk starting at byte
        /// 8192 is sent as offset 8192 and size 4096.
        /// </summary>
        [DispId(165)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetAsyncFileData(int lnFileBuffer, int offset, int size);
        
        /// <summary>
        /// Returns a PDFTextDoc interface for a file named by path and password.
        /// </summary>
        [DispId(166)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PDFTextDoc LoadPDFTextDoc([MarshalAs(UnmanagedType.BStr)] string FilePath, [MarshalAs(UnmanagedType.BStr)] string filePass);
        
        /// <summary>
        /// Takes a source path, its password and a destination path, and reports the outcome as a
        /// bool.
        /// </summary>
        [DispId(167)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ExtractTextFromPDF([MarshalAs(UnmanagedType.BStr)] string srcPDFPath, [MarshalAs(UnmanagedType.BStr)] string srcFilePass, [MarshalAs(UnmanagedType.BStr)] string destPath);
        
        [DispId(168)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetSigContextMenuString([MarshalAs(UnmanagedType.BStr)] string @string);
        
        [DispId(169)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ReleaseResource();
        
        /// <summary>
        /// FillColor is an OLE_COLOR with red in the lowest byte. alpha is a separate short rather
        /// than a byte inside the colour value.
        /// </summary>
        [DispId(170)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetSearchHighlightFillColor([ComAliasName("stdole.OLE_COLOR")] uint FillColor, short alpha);
        
        /// <summary>
        /// Returns an int, the same width that SetPageRotate takes.
        /// </summary>
        [DispId(171)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetPageRotation(int page_index);
        
        [DispId(172)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowAboutBox(bool bShow);
        
        [DispId(173)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void EnableBookmarkEdit(bool bEdit);
        
        [DispId(174)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetPagesContextMenuString([MarshalAs(UnmanagedType.BStr)] string @string);
        
        [DispId(175)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetBookmarkContextMenuString([MarshalAs(UnmanagedType.BStr)] string @string);
        
        [DispId(176)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowStdPagesContextMenu(short nIndex, bool bShow);
        
        [DispId(177)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowStdBookmarkContextMenu(short nIndex, bool bShow);
        
        [DispId(178)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void EnableNightMode(bool bNightMode);
        
        /// <summary>
        /// Same colour-plus-short-alpha pattern as SetSearchHighlightFillColor.
        /// </summary>
        [DispId(179)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetSelectTextHighlightColor([ComAliasName("stdole.OLE_COLOR")] uint HighLihgtColor, short Alpah);
        
        /// <summary>
        /// Returns a bool rather than the FindResult that FindPageFirst returns.
        /// </summary>
        [DispId(180)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool FindPageFirstEx(int nPageIndex, [MarshalAs(UnmanagedType.BStr)] string search_string, bool bMatchCase, bool bMatchWholeWord);
        
        /// <summary>
        /// Takes two COM Booleans, a direction and a next-page flag, and no term, so it continues
        /// from state inside the control.
        /// </summary>
        [DispId(181)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool FindPageNextEx(bool bSearchDown, bool bNextPage);
        
        [DispId(182)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PrintPopupAnnot(bool bPrint);
        
        [DispId(183)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsUnLocked();
        
        /// <summary>
        /// Result is a short whose meaning the control defines.
        /// </summary>
        [DispId(184)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetShowSavePrompt(bool bShow, short Result);
        
        /// <summary>
        /// Takes an OLE_COLOR and returns a bool.
        /// </summary>
        [DispId(185)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetBackgroundColor([ComAliasName("stdole.OLE_COLOR")] uint Color);
        
        /// <summary>
        /// Takes a signed int whose layout the control defines and returns nothing. Do not assume
        /// it shares an encoding with SetBackgroundColor's OLE_COLOR.
        /// </summary>
        [DispId(186)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetDisplayBackgroundColor(int clrArgb);
        
        /// <summary>
        /// Positions the mark by center_x and center_y, rather than by Left and Bottom as
        /// AddWaterMark does. lfCharSet, FontSize, textmode, alpha and Rotate are all shorts.
        /// </summary>
        [DispId(187)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool AddPrintMark([MarshalAs(UnmanagedType.BStr)] string @string, float center_x, float center_y, [MarshalAs(UnmanagedType.BStr)] string FontName, short lfCharSet, short FontSize, [ComAliasName("stdole.OLE_COLOR")] uint FontColor, short textmode, short alpha, short Rotate);
        
        /// <summary>
        /// Accepts the PDFPageAnnots interface that GetPageAnnots returns.
        /// </summary>
        [DispId(188)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ReleasePageAnnots([MarshalAs(UnmanagedType.Interface)] PDFPageAnnots pageAnnots);
        
        [DispId(189)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowTextSelectionMenu(bool bShow);
        
        [DispId(190)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowSearchNotFoundPrompt(bool bShow);
        
        /// <summary>
        /// Returns one VARIANT as an object, so the caller unpacks whatever the control placed in
        /// it. ConvertClientCoordToPageCoord instead gives typed outputs.
        /// </summary>
        [DispId(191)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object ConvertCoordFromClientToPage(int nClientX, int nClientY);
        
        /// <summary>
        /// Returns a VARIANT like ConvertCoordFromClientToPage. Its inputs are an int page index
        /// and float X and Y.
        /// </summary>
        [DispId(192)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object ConvertCoordFromPageToClient(int nPageIndex, float PageX, float PageY);
        
        /// <summary>
        /// The @ prefix is there because string is a C# keyword. The text is a BSTR in a format
        /// defined by the control.
        /// </summary>
        [DispId(193)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetAnnotDefaultProperties([MarshalAs(UnmanagedType.BStr)] string @string);
        
        [DispId(194)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void EnableSafeMode(bool bEnable);
        
        [DispId(195)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DisableJavaScript(bool bDisable);
        
        [DispId(196)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowPageShadow(bool bShow);
        
        [DispId(197)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowPageBorder(bool bShow);
        
        [DispId(198)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowPagesSpace(bool bShow);
        
        /// <summary>
        /// Returns a managed string converted from the control's BSTR. GetPageLayout has the same
        /// shape.
        /// </summary>
        [DispId(199)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetPageMode();
        
        [DispId(200)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetPageLayout();
        
        /// <summary>
        /// Both outputs are ref shorts. The bool return is the only sign of whether they were
        /// filled.
        /// </summary>
        [DispId(201)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetOpenActionInfo(ref short nPageIndex, ref short nZoomLevel);
        
        [DispId(202)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetViewerPreferencesHideToolbar();
        
        [DispId(203)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetViewerPreferencesHideMenubar();
        
        [DispId(204)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShouldAlwaysShowPopupRope(bool bShow);
        
        /// <summary>
        /// Opacity is a float whose range the control defines.
        /// </summary>
        [DispId(205)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetPopupRopeDefaultOpacity(float Opacity);
        
        [DispId(206)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetPopupWindowDefaultDistance(int distance);
        
        /// <summary>
        /// Width and Height are ints, unlike the float sizes used for page geometry.
        /// </summary>
        [DispId(207)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetPopupWindowDefaultSize(int Width, int Height);
        
        [DispId(208)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ChangePencilToolCursor([MarshalAs(UnmanagedType.BStr)] string ImageFilePath);
        
        /// <summary>
        /// isSuccess is a ref bool, so check it after the call. The returned BSTR is converted to a
        /// managed string, and a null BSTR arrives as null.
        /// </summary>
        [DispId(209)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetReturnFromJSFunction([MarshalAs(UnmanagedType.BStr)] string csJSFunction, ref bool isSuccess);
        
        /// <summary>
        /// Takes ten arguments: parent and insertAfter as PDFOutline interfaces, then Title,
        /// zoom_mode and page_index. After those come a Left, Top, Right, Bottom rectangle and
        /// zoom_factor.
        /// </summary>
        [DispId(210)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PDFOutline InsertOutline([MarshalAs(UnmanagedType.Interface)] PDFOutline parent, [MarshalAs(UnmanagedType.Interface)] PDFOutline insertAfter, [MarshalAs(UnmanagedType.BStr)] string Title, int zoom_mode, int page_index, float Left, float Top, float Right, float Bottom, float zoom_factor);
        
        /// <summary>
        /// Takes a PDFOutline interface, such as one returned by InsertOutline or the outline walk
        /// methods.
        /// </summary>
        [DispId(211)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool RemoveOutline([MarshalAs(UnmanagedType.Interface)] PDFOutline outline);
        
        /// <summary>
        /// Returns a bool, unlike SaveAs, so the caller learns whether the write succeeded.
        /// </summary>
        [DispId(212)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SaveAsOptimization([MarshalAs(UnmanagedType.BStr)] string FilePath);
        
        /// <summary>
        /// The rectangle is in fLeft, fBottom, fRight, fTop order, the same order as
        /// GetTextByPageRect.
        /// </summary>
        [DispId(213)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool RemoveImagesOnPageRect(int nPageIndex, float fLeft, float fBottom, float fRight, float fTop);
        
        /// <summary>
        /// Adds a password to OpenFileForPrinter and also returns PDFPrinter.
        /// </summary>
        [DispId(214)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PDFPrinter OpenFileForPrinterEx([MarshalAs(UnmanagedType.BStr)] string file_path, [MarshalAs(UnmanagedType.BStr)] string Password);
        
        [DispId(215)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool RemoveNavPanelByString([MarshalAs(UnmanagedType.BStr)] string lpszPanelName);
        
        [DispId(216)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void EnableAXScrollBar(bool isEnable);
        
        [DispId(217)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void EnablePenInputPanel(bool isEnable);
        
        [DispId(218)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ExpandNavigationPanels();
        
        /// <summary>
        /// Name is a BSTR key. GetViewerPreferencesName takes the same kind of key but returns a
        /// string.
        /// </summary>
        [DispId(219)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetViewerPreferencesBoolean([MarshalAs(UnmanagedType.BStr)] string Name);
        
        [DispId(220)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetViewerPreferencesName([MarshalAs(UnmanagedType.BStr)] string Name);
        
        /// <summary>
        /// boxName is a BSTR the control matches. The result is a BoxRectangle interface.
        /// </summary>
        [DispId(221)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern BoxRectangle GetPageBoxRectangle(int nPageIndex, [MarshalAs(UnmanagedType.BStr)] string boxName);
        
        /// <summary>
        /// The rectangle is in rLeft, rBottom, rRight, rTop order, matching GetBitmapByPageRect.
        /// </summary>
        [DispId(222)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetTextByPageRect(int pageIndex, float rLeft, float rBottom, float rRight, float rTop);
        
        /// <summary>
        /// Returns an int like GetBitmap, but it takes the rectangle in Left, Bottom, Right, Top
        /// order.
        /// </summary>
        [DispId(223)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetBitmapByPageRect(int pageIndex, float rLeft, float rBottom, float rRight, float rTop);
        
        /// <summary>
        /// DispId -552 is the standard COM identifier for an ActiveX control's about box, so
        /// containers that look up that identifier reach this method.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AboutBox();
    }
}
