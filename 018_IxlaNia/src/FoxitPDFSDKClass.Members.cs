/*
 * Declares how managed code sees the PDF viewer control's dispatch surface: a partial interface
 * listing its properties, and a partial class that lists the same properties plus the control's
 * events. Every accessor and every event add/remove in the class is extern with InternalCall and
 * MethodCodeType.Runtime, so none of them has a managed body. The CLR supplies each implementation
 * and forwards the call to the underlying COM object. The class repeats the interface's fourteen
 * properties with matching DispIds, types and marshaling. It then lists seventy-three events whose
 * names and order equal those of _DFoxitPDFSDKEvents_Event.
 */
namespace IxlaNia
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    // The control's properties (DispIds 1-14), read and set by the wrapper in AxIxlaNia.
    public partial interface _DFoxitPDFSDK
    {
        /// <summary>
        /// MarshalAs BStr on both the getter's return and the setter's parameter makes the runtime
        /// convert between a .NET string and a COM BSTR in each direction. The class's DispId 1
        /// member carries the same attributes. Change both together so the interface and the class
        /// marshal the value the same way.
        /// </summary>
        [DispId(1)] string Password { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// PageCount and CurPage are plain 32-bit ints and need no MarshalAs. Like every property
        /// here, each is declared with a setter as well as a getter, so the compiler accepts writes
        /// to them; what a written value does is up to the control.
        /// </summary>
        [DispId(2)] int PageCount { get; set; }
        [DispId(3)] int CurPage { get; set; }
        /// <summary>
        /// Rotate is a 16-bit signed short, as is FormFieldsHighlightAlpha below. A caller holding
        /// an int must cast, and nothing outside -32768 to 32767 can be passed.
        /// </summary>
        [DispId(4)] short Rotate { get; set; }
        [DispId(5)] int ZoomLevel { get; set; }
        /// <summary>
        /// UnmanagedType.Interface marshals the value as a COM interface pointer. The getter hands
        /// back the control's object typed as PDFPrinter, and the setter passes such a pointer to
        /// the control; DocumentInfo below works the same way with PDFDocumentInfo.
        /// </summary>
        [DispId(6)] PDFPrinter Printer { [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(7)] string CurrentTool { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(8)] short FormFieldsHighlightAlpha { get; set; }
        /// <summary>
        /// The color is an unsigned 32-bit value. A color held as a signed int with the top bit
        /// set, such as -1, needs an unchecked cast to uint (giving 4294967295) before it can be
        /// assigned.
        /// </summary>
        [DispId(9)] uint FormFieldsHighlightColor { get; set; }
        [DispId(10)] PDFDocumentInfo DocumentInfo { [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// The b-prefixed properties are bool with no MarshalAs. Under COM interop's default for
        /// bool they cross the boundary as a VARIANT_BOOL, in which true is -1 and false is 0.
        /// </summary>
        [DispId(11)] bool bHighlightFormFields { get; set; }
        [DispId(12)] bool bHasFormFields { get; set; }
        [DispId(13)] string FilePath { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// ActiveXVersion is declared read-write like the rest, and its DispId 14 signature is
        /// repeated on the class below; keep the two declarations identical.
        /// </summary>
        [DispId(14)] string ActiveXVersion { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
    }

    public partial class FoxitPDFSDKClass
    {
        /// <summary>
        /// extern together with InternalCall and MethodCodeType.Runtime tells the CLR to provide
        /// the accessor body itself. A call on a FoxitPDFSDKClass instance is therefore routed to
        /// the wrapped COM object's member with dispatch ID 1, with the string converted by the
        /// BStr attributes. An extern accessor without these attributes gives the runtime no
        /// implementation to bind.
        /// </summary>
        [DispId(1)] public virtual extern string Password { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// MethodImpl is applied per accessor, so the get and the set each carry their own copy.
        /// Value types such as this int need no MarshalAs on either accessor.
        /// </summary>
        [DispId(2)] public virtual extern int PageCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(3)] public virtual extern int CurPage { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(4)] public virtual extern short Rotate { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(5)] public virtual extern int ZoomLevel { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// The getter's interface pointer arrives typed as PDFPrinter. Because that interface has
        /// no CoClass attribute, C# cannot create one with new, and reading this property is a way
        /// to obtain one.
        /// </summary>
        [DispId(6)] public virtual extern PDFPrinter Printer { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(7)] public virtual extern string CurrentTool { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(8)] public virtual extern short FormFieldsHighlightAlpha { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// Declared uint here as in the interface; the signed-to-unsigned cast noted there applies
        /// to callers of the class too.
        /// </summary>
        [DispId(9)] public virtual extern uint FormFieldsHighlightColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// Marshaled as an interface pointer to PDFDocumentInfo, which declares no members. Managed
        /// code can hold the returned value or pass it back through the setter, but it cannot call
        /// into it through that type.
        /// </summary>
        [DispId(10)] public virtual extern PDFDocumentInfo DocumentInfo { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(11)] public virtual extern bool bHighlightFormFields { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(12)] public virtual extern bool bHasFormFields { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(13)] public virtual extern string FilePath { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// The dispatch ID, not the member name, selects which of the control's members a dispatch
        /// call reaches, so each DispId on the class must stay equal to the interface's.
        /// </summary>
        [DispId(14)] public virtual extern string ActiveXVersion { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Each event's add and remove accessors are runtime-implemented like the properties above.
        /// Adding a handler has the runtime hook the delegate to the control's outgoing events so
        /// that the control's callbacks reach it, and removing the handler unhooks it. The delegate
        /// type fixes the parameters each handler receives.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_BeforeDrawEventHandler BeforeDraw;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_AfterDrawEventHandler AfterDraw;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnZoomChangeEventHandler OnZoomChange;
        /// <summary>
        /// OnPageChange and OnCurPageIndexChanged further down are separate events with separate
        /// delegate types, so subscribing to one does not subscribe to the other.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnPageChangeEventHandler OnPageChange;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnOpenPasswordEventHandler OnOpenPassword;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnHyperLinkEventHandler OnHyperLink;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnSearchProgressEventHandler OnSearchProgress;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnOpenDocumentEventHandler OnOpenDocument;
        /// <summary>
        /// CustomFileGetSize and CustomFileGetBlock are two distinct events with their own delegate
        /// types, and each needs its own handler.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_CustomFileGetSizeEventHandler CustomFileGetSize;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_CustomFileGetBlockEventHandler CustomFileGetBlock;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnContextMenuIndexEventHandler OnContextMenuIndex;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnDocumentChangeEventHandler OnDocumentChange;
        /// <summary>
        /// OnClick, OnDbClick and OnRButtonClick each have an Ex counterpart further down
        /// (OnDbClickEx, OnRButtonClickEx) with a different delegate type. A handler attached to
        /// one form does not receive the other.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnClickEventHandler OnClick;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnDbClickEventHandler OnDbClick;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnRButtonClickEventHandler OnRButtonClick;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnCloseDocumentEventHandler OnCloseDocument;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnOpenFileEventHandler OnOpenFile;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnDownLoadFinishEventHandler OnDownLoadFinish;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_FormFieldErrorEventHandler FormFieldError;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnFilePathInvalidateEventHandler OnFilePathInvalidate;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnShowSavePromptEventHandler OnShowSavePrompt;
        /// <summary>
        /// OnErrorOccurred here and OnErrorOccured below are two different events with two
        /// different handler types, despite the similar names. Code that must hear both has to
        /// subscribe to both.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnErrorOccurredEventHandler OnErrorOccurred;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnUploadFinishEventHandler OnUploadFinish;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnTextHyperLinkEventHandler OnTextHyperLink;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnAddMenuItemActionEventHandler OnAddMenuItemAction;
        /// <summary>
        /// The event name is bound at compile time, so handlers must use OnExcuteMenuItem exactly
        /// as spelled.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnExcuteMenuItemEventHandler OnExcuteMenuItem;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnDoGoToRActionEventHandler OnDoGoToRAction;
        /// <summary>
        /// The second of the two error events; see OnErrorOccurred above.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnErrorOccuredEventHandler OnErrorOccured;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnAnnotCreatedEventHandler OnAnnotCreated;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnAnnotDeletedEventHandler OnAnnotDeleted;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnAnnotModifiedEventHandler OnAnnotModified;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnAnnotReplyCreatedEventHandler OnAnnotReplyCreated;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnAnnotReplyDeletedEventHandler OnAnnotReplyDeleted;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnAnnotReplyModifiedEventHandler OnAnnotReplyModified;
        /// <summary>
        /// The OnAnnot mouse events (button down and up, double click, enter, exit) are declared
        /// separately from the control-wide OnMouseDown, OnMouseUp and OnMouseMove near the end.
        /// Each event takes its own delegate type.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnAnnotLButtonDownEventHandler OnAnnotLButtonDown;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnAnnotPosChangedEventHandler OnAnnotPosChanged;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnAnnotLButtonUpEventHandler OnAnnotLButtonUp;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnAnnotRButtonDownEventHandler OnAnnotRButtonDown;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnAnnotRButtonUpEventHandler OnAnnotRButtonUp;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnAnnotLButtonDbClickEventHandler OnAnnotLButtonDbClick;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnAnnotMovingEventHandler OnAnnotMoving;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnAnnotMouseEnterEventHandler OnAnnotMouseEnter;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnAnnotMouseExitEventHandler OnAnnotMouseExit;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnSetSignatureInfoEventHandler OnSetSignatureInfo;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnSigningEventHandler OnSigning;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnVerifyingEventHandler OnVerifying;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnShowSignaturePropertyDialogEventHandler OnShowSignaturePropertyDialog;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_CreateImpressionEventHandler CreateImpression;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnFetchAsyncFileDataEventHandler OnFetchAsyncFileData;
        /// <summary>
        /// Distinct from OnPageChange above; see the note there.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnCurPageIndexChangedEventHandler OnCurPageIndexChanged;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnSigContextMenuIndexEventHandler OnSigContextMenuIndex;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnPagesContextMenuIndexEventHandler OnPagesContextMenuIndex;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnBookmarkContextMenuIndexEventHandler OnBookmarkContextMenuIndex;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnFormFieldClickEventHandler OnFormFieldClick;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnFormFieldKeyDownEventHandler OnFormFieldKeyDown;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnFormFieldKeyUpEventHandler OnFormFieldKeyUp;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnSetFocusEventHandler OnSetFocus;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnKillFocusEventHandler OnKillFocus;
        /// <summary>
        /// The Ex variants of the click events use delegate types of their own, distinct from those
        /// of OnDbClick and OnRButtonClick.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnDbClickExEventHandler OnDbClickEx;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnRButtonClickExEventHandler OnRButtonClickEx;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnDoGoToEActionEventHandler OnDoGoToEAction;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnDrawCtrlBackgroundEventHandler OnDrawCtrlBackground;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnCriticalErrorEventHandler OnCriticalError;
        /// <summary>
        /// Control-wide keyboard and mouse events, separate from the form-field key events and the
        /// annotation mouse events above.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnKeyDownEventHandler OnKeyDown;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnKeyUpEventHandler OnKeyUp;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnMouseDownEventHandler OnMouseDown;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnMouseMoveEventHandler OnMouseMove;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnMouseUpEventHandler OnMouseUp;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnAnnotResizingEventHandler OnAnnotResizing;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnDrawLineAnnotEventHandler OnDrawLineAnnot;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnGetIconFilePathEventHandler OnGetIconFilePath;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnBeforeAnnotDeletedEventHandler OnBeforeAnnotDeleted;
        /// <summary>
        /// The last event. The class's event list matches _DFoxitPDFSDKEvents_Event entry for
        /// entry, so handlers written against either type use the same names and delegate types.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] public virtual extern event _DFoxitPDFSDKEvents_OnFormFieldModifiedEventHandler OnFormFieldModified;
    }
}
