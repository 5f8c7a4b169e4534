/*
 * Gives C# a name for each COM type in the PDF control's type library. Each object is an empty
 * interface marked ComImport with its Guid; there are also two empty dispatch interfaces, an empty
 * enum, and the interface that surfaces the control's outgoing events as .NET events. Interfaces
 * that carry a CoClass attribute can be created with new, which builds the named class; the others
 * cannot be constructed that way and arrive as return values. FoxitPDFSDK joins the property
 * interface with the event interface, so one reference reaches both.
 */
namespace IxlaNia
{
    using System.Runtime.InteropServices;

    // Coclass interfaces as tlbimp emits them: the IID of the default interface, no members of their own.
    [ComImport, Guid("4326E252-92B9-4C2A-8D1B-7AAB37E08AE8"), CoClass(typeof(PDFAnnotClass))] public interface PDFAnnot : IPDFAnnot { }
    /// <summary>
    /// Because the interface has ComImport and CoClass, C# treats it as constructible. new
    /// PDFAction() compiles to creating a PDFActionClass and returns it typed as this interface.
    /// </summary>
    [ComImport, Guid("053BFB39-61F8-40A9-A3B0-60DE28342244"), CoClass(typeof(PDFActionClass))] public interface PDFAction : IPDFAction { }
    [ComImport, Guid("44127CE8-6847-486C-A3C2-8575C9F2CF36"), CoClass(typeof(PDFAnnotReplyClass))] public interface PDFAnnotReply : IPDFAnnotReply { }
    /// <summary>
    /// No CoClass attribute here, so new PDFAnnotReplyList() does not compile, and an instance has
    /// to come back from a member of another object.
    /// </summary>
    [ComImport, Guid("143B270F-CBB3-4CD5-884C-A739143D53EF")] public interface PDFAnnotReplyList : IPDFAnnotReplyList { }
    [ComImport, Guid("A3CAE2DF-30BA-4586-BD58-F949B6775621"), CoClass(typeof(Link_DestClass))] public interface Link_Dest : ILink_Dest { }
    [ComImport, Guid("74771903-8BA3-4B4A-9CE5-8267289624E1"), CoClass(typeof(FindResultClass))] public interface FindResult : IFindResult { }
    /// <summary>
    /// PDFForm through PDFormatTool also lack CoClass and cannot be constructed with new.
    /// </summary>
    [ComImport, Guid("4E115701-73D1-4F41-977F-4E4FEF03A9FA")] public interface PDFForm : IPDFForm { }
    [ComImport, Guid("A066A0EC-3630-4CFD-9AD5-6E2D57E63AFC")] public interface PDFFormField : IPDFFormField { }
    [ComImport, Guid("2B983562-2968-419C-BF16-F5C39E606019")] public interface PDFOutline : IPDFOutline { }
    [ComImport, Guid("6554A977-46CE-44C1-83A9-23C4E0DCF160")] public interface PDFPageAnnots : IPDFPageAnnots { }
    /// <summary>
    /// The control's Printer property is declared with this type, so reading it is one way to get a
    /// PDFPrinter.
    /// </summary>
    [ComImport, Guid("17946652-7AAA-4EFF-8B63-7CF540F883D5")] public interface PDFPrinter : IPDFPrinter { }
    [ComImport, Guid("A049787C-82EB-4AF4-A648-AC4597081F4F")] public interface PDFCharInfo : IPDFCharInfo { }
    [ComImport, Guid("7BEA6F23-7D41-4595-A68F-BBA2DF12EFBC")] public interface PDFormatTool : IPDFormatTool { }
    /// <summary>
    /// From here through FoxitPDFSDK, every interface carries a CoClass attribute and can be
    /// created with new.
    /// </summary>
    [ComImport, Guid("45565ACE-498F-4713-B9BB-3CBE1CD08F3C"), CoClass(typeof(PDFSignatureFieldClass))] public interface PDFSignatureField : IPDFSignatureField { }
    [ComImport, Guid("D37AEDB2-76A6-482F-8486-97246B546940"), CoClass(typeof(PDFSignatureMgrClass))] public interface PDFSignatureMgr : IPDFSignatureMgr { }
    [ComImport, Guid("96B65989-CC0E-4CCE-8321-2B73ACD59CC3"), CoClass(typeof(PDFTextDocClass))] public interface PDFTextDoc : IPDFTextDoc { }
    [ComImport, Guid("DA51A637-BA8C-48CB-BF51-1AD779B32371"), CoClass(typeof(PDFTextLinkClass))] public interface PDFTextLink : IPDFTextLink { }
    [ComImport, Guid("ACBDB169-FD36-41FA-94B8-4A98977600D3"), CoClass(typeof(PDFTextPageClass))] public interface PDFTextPage : IPDFTextPage { }
    [ComImport, Guid("67FA7042-EE3B-4E84-AB22-53A869B11194"), CoClass(typeof(PDFTextSearchClass))] public interface PDFTextSearch : IPDFTextSearch { }
    [ComImport, Guid("A601EACB-7AF1-4C89-A1EC-F3875FC2C43E"), CoClass(typeof(PDFTextSelectionClass))] public interface PDFTextSelection : IPDFTextSelection { }
    /// <summary>
    /// new FoxitPDFSDK() yields a FoxitPDFSDKClass. Because the interface inherits both
    /// _DFoxitPDFSDK and _DFoxitPDFSDKEvents_Event, a variable of this type can read the properties
    /// and subscribe to the events without a cast.
    /// </summary>
    [ComImport, Guid("161B8DB0-9947-4919-BBAA-42289A0D9C9C"), CoClass(typeof(FoxitPDFSDKClass))] public interface FoxitPDFSDK : _DFoxitPDFSDK, _DFoxitPDFSDKEvents_Event { }

    // Their IIDs and members are not in the repo; nothing here calls a member or a value.
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)] public interface BoxRectangle { }
    /// <summary>
    /// The control's DocumentInfo property returns this type. With no members declared, a value
    /// read there can be held or passed back but not called.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)] public interface PDFDocumentInfo { }
    /// <summary>
    /// An enum with no named members still has int as its underlying type. default(ReviewState) is
    /// 0, and any int can be cast to it.
    /// </summary>
    public enum ReviewState { }

    /// <summary>
    /// ComEventInterface names the COM source interface and the provider type that the CLR uses to
    /// implement these events. When a handler is added, the provider connects to the control's
    /// source interface and forwards each incoming call to the delegate. ComVisible(false) and the
    /// hidden flag keep this interface out of what is exposed back to COM.
    /// </summary>
    [ComEventInterface(typeof(_DFoxitPDFSDKEvents), typeof(_DFoxitPDFSDKEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _DFoxitPDFSDKEvents_Event
    {
        /// <summary>
        /// Subscribe with += on a FoxitPDFSDK or _DFoxitPDFSDKEvents_Event reference. The handler
        /// must match the event's delegate type, and -= detaches it.
        /// </summary>
        event _DFoxitPDFSDKEvents_BeforeDrawEventHandler BeforeDraw;
        event _DFoxitPDFSDKEvents_AfterDrawEventHandler AfterDraw;
        event _DFoxitPDFSDKEvents_OnZoomChangeEventHandler OnZoomChange;
        event _DFoxitPDFSDKEvents_OnPageChangeEventHandler OnPageChange;
        event _DFoxitPDFSDKEvents_OnOpenPasswordEventHandler OnOpenPassword;
        event _DFoxitPDFSDKEvents_OnHyperLinkEventHandler OnHyperLink;
        event _DFoxitPDFSDKEvents_OnSearchProgressEventHandler OnSearchProgress;
        event _DFoxitPDFSDKEvents_OnOpenDocumentEventHandler OnOpenDocument;
        event _DFoxitPDFSDKEvents_CustomFileGetSizeEventHandler CustomFileGetSize;
        event _DFoxitPDFSDKEvents_CustomFileGetBlockEventHandler CustomFileGetBlock;
        event _DFoxitPDFSDKEvents_OnContextMenuIndexEventHandler OnContextMenuIndex;
        event _DFoxitPDFSDKEvents_OnDocumentChangeEventHandler OnDocumentChange;
        event _DFoxitPDFSDKEvents_OnClickEventHandler OnClick;
        event _DFoxitPDFSDKEvents_OnDbClickEventHandler OnDbClick;
        event _DFoxitPDFSDKEvents_OnRButtonClickEventHandler OnRButtonClick;
        event _DFoxitPDFSDKEvents_OnCloseDocumentEventHandler OnCloseDocument;
        event _DFoxitPDFSDKEvents_OnOpenFileEventHandler OnOpenFile;
        event _DFoxitPDFSDKEvents_OnDownLoadFinishEventHandler OnDownLoadFinish;
        event _DFoxitPDFSDKEvents_FormFieldErrorEventHandler FormFieldError;
        event _DFoxitPDFSDKEvents_OnFilePathInvalidateEventHandler OnFilePathInvalidate;
        event _DFoxitPDFSDKEvents_OnShowSavePromptEventHandler OnShowSavePrompt;
        /// <summary>
        /// OnErrorOccurred and OnErrorOccured at 181 are separate events with separate delegate
        /// types; each needs its own subscription.
        /// </summary>
        event _DFoxitPDFSDKEvents_OnErrorOccurredEventHandler OnErrorOccurred;
        event _DFoxitPDFSDKEvents_OnUploadFinishEventHandler OnUploadFinish;
        event _DFoxitPDFSDKEvents_OnTextHyperLinkEventHandler OnTextHyperLink;
        event _DFoxitPDFSDKEvents_OnAddMenuItemActionEventHandler OnAddMenuItemAction;
        /// <summary>
        /// Use the name exactly as spelled, since event names bind at compile time.
        /// </summary>
        event _DFoxitPDFSDKEvents_OnExcuteMenuItemEventHandler OnExcuteMenuItem;
        event _DFoxitPDFSDKEvents_OnDoGoToRActionEventHandler OnDoGoToRAction;
        event _DFoxitPDFSDKEvents_OnErrorOccuredEventHandler OnErrorOccured;
        event _DFoxitPDFSDKEvents_OnAnnotCreatedEventHandler OnAnnotCreated;
        event _DFoxitPDFSDKEvents_OnAnnotDeletedEventHandler OnAnnotDeleted;
        event _DFoxitPDFSDKEvents_OnAnnotModifiedEventHandler OnAnnotModified;
        event _DFoxitPDFSDKEvents_OnAnnotReplyCreatedEventHandler OnAnnotReplyCreated;
        event _DFoxitPDFSDKEvents_OnAnnotReplyDeletedEventHandler OnAnnotReplyDeleted;
        event _DFoxitPDFSDKEvents_OnAnnotReplyModifiedEventHandler OnAnnotReplyModified;
        event _DFoxitPDFSDKEvents_OnAnnotLButtonDownEventHandler OnAnnotLButtonDown;
        event _DFoxitPDFSDKEvents_OnAnnotPosChangedEventHandler OnAnnotPosChanged;
        event _DFoxitPDFSDKEvents_OnAnnotLButtonUpEventHandler OnAnnotLButtonUp;
        event _DFoxitPDFSDKEvents_OnAnnotRButtonDownEventHandler OnAnnotRButtonDown;
        event _DFoxitPDFSDKEvents_OnAnnotRButtonUpEventHandler OnAnnotRButtonUp;
        event _DFoxitPDFSDKEvents_OnAnnotLButtonDbClickEventHandler OnAnnotLButtonDbClick;
        event _DFoxitPDFSDKEvents_OnAnnotMovingEventHandler OnAnnotMoving;
        event _DFoxitPDFSDKEvents_OnAnnotMouseEnterEventHandler OnAnnotMouseEnter;
        event _DFoxitPDFSDKEvents_OnAnnotMouseExitEventHandler OnAnnotMouseExit;
        event _DFoxitPDFSDKEvents_OnSetSignatureInfoEventHandler OnSetSignatureInfo;
        event _DFoxitPDFSDKEvents_OnSigningEventHandler OnSigning;
        event _DFoxitPDFSDKEvents_OnVerifyingEventHandler OnVerifying;
        event _DFoxitPDFSDKEvents_OnShowSignaturePropertyDialogEventHandler OnShowSignaturePropertyDialog;
        event _DFoxitPDFSDKEvents_CreateImpressionEventHandler CreateImpression;
        event _DFoxitPDFSDKEvents_OnFetchAsyncFileDataEventHandler OnFetchAsyncFileData;
        /// <summary>
        /// A separate event from OnPageChange, with its own delegate type.
        /// </summary>
        event _DFoxitPDFSDKEvents_OnCurPageIndexChangedEventHandler OnCurPageIndexChanged;
        event _DFoxitPDFSDKEvents_OnSigContextMenuIndexEventHandler OnSigContextMenuIndex;
        event _DFoxitPDFSDKEvents_OnPagesContextMenuIndexEventHandler OnPagesContextMenuIndex;
        event _DFoxitPDFSDKEvents_OnBookmarkContextMenuIndexEventHandler OnBookmarkContextMenuIndex;
        event _DFoxitPDFSDKEvents_OnFormFieldClickEventHandler OnFormFieldClick;
        event _DFoxitPDFSDKEvents_OnFormFieldKeyDownEventHandler OnFormFieldKeyDown;
        event _DFoxitPDFSDKEvents_OnFormFieldKeyUpEventHandler OnFormFieldKeyUp;
        event _DFoxitPDFSDKEvents_OnSetFocusEventHandler OnSetFocus;
        event _DFoxitPDFSDKEvents_OnKillFocusEventHandler OnKillFocus;
        /// <summary>
        /// The Ex click events have delegate types distinct from those of OnDbClick and
        /// OnRButtonClick, and they are subscribed to separately.
        /// </summary>
        event _DFoxitPDFSDKEvents_OnDbClickExEventHandler OnDbClickEx;
        event _DFoxitPDFSDKEvents_OnRButtonClickExEventHandler OnRButtonClickEx;
        event _DFoxitPDFSDKEvents_OnDoGoToEActionEventHandler OnDoGoToEAction;
        event _DFoxitPDFSDKEvents_OnDrawCtrlBackgroundEventHandler OnDrawCtrlBackground;
        event _DFoxitPDFSDKEvents_OnCriticalErrorEventHandler OnCriticalError;
        event _DFoxitPDFSDKEvents_OnKeyDownEventHandler OnKeyDown;
        event _DFoxitPDFSDKEvents_OnKeyUpEventHandler OnKeyUp;
        event _DFoxitPDFSDKEvents_OnMouseDownEventHandler OnMouseDown;
        event _DFoxitPDFSDKEvents_OnMouseMoveEventHandler OnMouseMove;
        event _DFoxitPDFSDKEvents_OnMouseUpEventHandler OnMouseUp;
        event _DFoxitPDFSDKEvents_OnAnnotResizingEventHandler OnAnnotResizing;
        event _DFoxitPDFSDKEvents_OnDrawLineAnnotEventHandler OnDrawLineAnnot;
        event _DFoxitPDFSDKEvents_OnGetIconFilePathEventHandler OnGetIconFilePath;
        event _DFoxitPDFSDKEvents_OnBeforeAnnotDeletedEventHandler OnBeforeAnnotDeleted;
        /// <summary>
        /// The last event. The names and order here match the event list on FoxitPDFSDKClass one
        /// for one.
        /// </summary>
        event _DFoxitPDFSDKEvents_OnFormFieldModifiedEventHandler OnFormFieldModified;
    }
}
