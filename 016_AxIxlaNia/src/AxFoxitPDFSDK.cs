/*
 * Hosts a COM ActiveX PDF viewer control in Windows Forms by deriving from AxHost, exposing the
 * control's properties and methods as .NET members and its COM events as .NET events. AxHost calls
 * AttachInterfaces once the control exists, which casts it to IxlaNia._DFoxitPDFSDK and stores the
 * result in ocx. Every wrapper property and interface method then checks ocx for null, throwing
 * InvalidActiveXStateException if it is missing, and otherwise forwards the call and its arguments
 * unchanged. CreateSink wraps this instance in an event multicaster and connects it to the
 * control's _DFoxitPDFSDKEvents connection point, keeping the cookie so DetachSink can disconnect
 * it. The internal RaiseOn methods invoke the matching public event only when it has at least one
 * subscriber.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing.Design;


namespace AxIxlaNia
{
    /// <summary>
    /// AxHost creates the COM object from this CLSID, so it must stay identical to the string
    /// passed to the base constructor. DefaultEvent makes BeforeDraw the handler the designer wires
    /// up on double-click, and DesignTimeVisible(true) lets the control appear on design surfaces.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{f53b7748-643c-4a78-8dbc-01a4855d1a10}")]
    [DefaultEvent("BeforeDraw")]
    [DesignTimeVisible(true)]
    public class AxFoxitPDFSDK : System.Windows.Forms.AxHost
    {
        /// <summary>
        /// Typed reference to the hosted control, set only in AttachInterfaces. Until that cast
        /// succeeds it stays null, and every wrapper member throws InvalidActiveXStateException
        /// instead of calling through it.
        /// </summary>
        private IxlaNia._DFoxitPDFSDK ocx;
        /// <summary>
        /// Sink object built in CreateSink around this instance. The control delivers its events to
        /// this object through the connection point.
        /// </summary>
        private AxFoxitPDFSDKEventMulticaster eventMulticaster;
        /// <summary>
        /// Handle for the connection-point subscription made in CreateSink. DetachSink needs it to
        /// disconnect; it stays null if the connection was never made.
        /// </summary>
        private ConnectionPointCookie cookie;

        /// <summary>
        /// The base constructor receives the CLSID as a string without braces; AxHost uses it to
        /// instantiate the control when the handle is created, not at construction time.
        /// </summary>
        public AxFoxitPDFSDK()
            :base("f53b7748-643c-4a78-8dbc-01a4855d1a10")
        {
            // Routes the host's About-box command to this class's AboutBox method. That method
            // throws if ocx is still null, so the About box only works after the control has been
            // attached.
            SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
        }

        #region Runtime Type Library Attributes
        /// <summary>
        /// Hidden serialization keeps the designer from writing this value into generated
        /// initialization code. Without it, the designer would read the getter at design time,
        /// which throws while ocx is null. DispIdAttribute carries the control's dispatch id for
        /// this member.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(2)]
        public virtual int PageCount
        {
            // Every read goes straight to the control; nothing is cached here, so two consecutive
            // reads can differ if the control changed the value in between.
            get
            {
                // The invoke kind tells the exception whether a get, a set or a method call was
                // attempted, so the message shows which access failed.
                if (ocx == null)
                    throw new InvalidActiveXStateException("PageCount", ActiveXInvokeKind.PropertyGet);
                return ocx.PageCount;
            }
            set
            {
                // The set path repeats the null check with PropertySet, so a failed write reports
                // a set rather than a get.
                if (ocx == null)
                    throw new InvalidActiveXStateException("PageCount", ActiveXInvokeKind.PropertySet);
                // The value is handed over unchecked; any validation or rejection of a page count
                // happens inside the control.
                ocx.PageCount = value;
            }
        }
        /// <summary>
        /// No range check against PageCount happens here. Whatever index the caller assigns is
        /// passed to the control as is, so the control alone decides what an out-of-range value
        /// does.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(3)]
        public virtual int CurPage
        {
            get
            {
                // The same null check as PageCount; reading CurPage before the control is attached
                // throws instead of returning a default such as zero.
                if (ocx == null)
                    throw new InvalidActiveXStateException("CurPage", ActiveXInvokeKind.PropertyGet);
                return ocx.CurPage;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("CurPage", ActiveXInvokeKind.PropertySet);
                ocx.CurPage = value;
            }
        }
        /// <summary>
        /// Declared as short, so the property only carries values from -32768 to 32767; any meaning
        /// of particular values is defined by the control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(4)]
        public virtual short Rotate
        {
            get
            {
                // Reads the rotation the control reports at the time of the call; this wrapper
                // does not remember the last value set.
                if (ocx == null)
                    throw new InvalidActiveXStateException("Rotate", ActiveXInvokeKind.PropertyGet);
                return ocx.Rotate;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("Rotate", ActiveXInvokeKind.PropertySet);
                ocx.Rotate = value;
            }
        }
        /// <summary>
        /// Unlike Rotate, this is an int and is forwarded without scaling or clamping.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(5)]
        public virtual int ZoomLevel
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("ZoomLevel", ActiveXInvokeKind.PropertyGet);
                return ocx.ZoomLevel;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("ZoomLevel", ActiveXInvokeKind.PropertySet);
                ocx.ZoomLevel = value;
            }
        }
        /// <summary>
        /// Browsable(false) keeps this COM object out of the property grid, so the grid does not
        /// try to read it while the control is not attached.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(6)]
        [Browsable(false)]
        public virtual global::IxlaNia.PDFPrinter Printer
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("Printer", ActiveXInvokeKind.PropertyGet);
                // Returns the control's IxlaNia.PDFPrinter object as is; this wrapper neither
                // copies nor releases it.
                return ocx.Printer;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("Printer", ActiveXInvokeKind.PropertySet);
                ocx.Printer = value;
            }
        }
        /// <summary>
        /// Tool selection travels as a plain string. Any string is forwarded, and the wrapper does
        /// not check it against the names GetToolByIndex returns.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(7)]
        public virtual string CurrentTool
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("CurrentTool", ActiveXInvokeKind.PropertyGet);
                return ocx.CurrentTool;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("CurrentTool", ActiveXInvokeKind.PropertySet);
                ocx.CurrentTool = value;
            }
        }
        /// <summary>
        /// A short passed through untouched. Any valid range for the alpha is enforced by the
        /// control, if anywhere.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(8)]
        public virtual short FormFieldsHighlightAlpha
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("FormFieldsHighlightAlpha", ActiveXInvokeKind.PropertyGet);
                return ocx.FormFieldsHighlightAlpha;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("FormFieldsHighlightAlpha", ActiveXInvokeKind.PropertySet);
                ocx.FormFieldsHighlightAlpha = value;
            }
        }
        /// <summary>
        /// ComAliasName records that the COM side uses an unsigned 32-bit OLE color. The .NET side
        /// exposes System.Drawing.Color, and the getter and setter convert between the two.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(9)]
        [ComAliasNameAttribute("System.UInt32")]
        public virtual global::System.Drawing.Color FormFieldsHighlightColor
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("FormFieldsHighlightColor", ActiveXInvokeKind.PropertyGet);
                // AxHost.GetColorFromOleColor translates the OLE value. For example, the OLE value
                // 0x000000FF (red in the low byte) becomes a Color with R = 255, G = 0 and B = 0.
                return GetColorFromOleColor(ocx.FormFieldsHighlightColor);
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("FormFieldsHighlightColor", ActiveXInvokeKind.PropertySet);
                // The reverse conversion packs the Color back into OLE layout before forwarding.
                // Red, for example, becomes 0x000000FF again.
                ocx.FormFieldsHighlightColor = GetOleColorFromColor(value);
            }
        }
        /// <summary>
        /// Also hidden from the property grid. The returned IxlaNia.PDFDocumentInfo object comes
        /// straight from the control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(10)]
        [Browsable(false)]
        public virtual global::IxlaNia.PDFDocumentInfo DocumentInfo
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("DocumentInfo", ActiveXInvokeKind.PropertyGet);
                // No copy is made, so changes through the returned object act on whatever the
                // control handed out.
                return ocx.DocumentInfo;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("DocumentInfo", ActiveXInvokeKind.PropertySet);
                ocx.DocumentInfo = value;
            }
        }
        /// <summary>
        /// The name is used as the control defines it. The bool is forwarded unchanged in both
        /// directions.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(11)]
        public virtual bool bHighlightFormFields
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("bHighlightFormFields", ActiveXInvokeKind.PropertyGet);
                return ocx.bHighlightFormFields;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("bHighlightFormFields", ActiveXInvokeKind.PropertySet);
                ocx.bHighlightFormFields = value;
            }
        }
        /// <summary>
        /// Although it reads like a status flag, the wrapper exposes a setter too and forwards
        /// assignments to the control without restriction.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(12)]
        public virtual bool bHasFormFields
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("bHasFormFields", ActiveXInvokeKind.PropertyGet);
                return ocx.bHasFormFields;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("bHasFormFields", ActiveXInvokeKind.PropertySet);
                ocx.bHasFormFields = value;
            }
        }
        /// <summary>
        /// Its dispatch id is 1 even though it is declared after ids 2 to 12. The DispId attribute,
        /// not declaration order, is what links the member to the control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(1)]
        public virtual string Password
        {
            // The getter returns whatever string the control gives back, unaltered.
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("Password", ActiveXInvokeKind.PropertyGet);
                return ocx.Password;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("Password", ActiveXInvokeKind.PropertySet);
                // The string is forwarded as given, including null or empty values.
                ocx.Password = value;
            }
        }
        /// <summary>
        /// Dispatch id 13. Get and set go straight to the control, and setting the value does not
        /// call OpenFile or any other method here.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(13)]
        public virtual string FilePath
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("FilePath", ActiveXInvokeKind.PropertyGet);
                return ocx.FilePath;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("FilePath", ActiveXInvokeKind.PropertySet);
                ocx.FilePath = value;
            }
        }
        /// <summary>
        /// Exposed with both a getter and a setter, and both forward to the control unchanged.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(14)]
        public virtual string ActiveXVersion
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("ActiveXVersion", ActiveXInvokeKind.PropertyGet);
                return ocx.ActiveXVersion;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("ActiveXVersion", ActiveXInvokeKind.PropertySet);
                ocx.ActiveXVersion = value;
            }
        }

        #endregion

        #region Runtime Type Library Events
        /// <summary>
        /// Field-like events stay null until the first handler subscribes. The RaiseOn methods
        /// below rely on that null to skip raising.
        /// </summary>
        public event _DFoxitPDFSDKEvents_OnKeyUpEventHandler OnKeyUp;
        public event _DFoxitPDFSDKEvents_OnMouseDownEventHandler OnMouseDown;
        public event _DFoxitPDFSDKEvents_OnMouseMoveEventHandler OnMouseMove;
        public event _DFoxitPDFSDKEvents_OnMouseUpEventHandler OnMouseUp;
        public event _DFoxitPDFSDKEvents_OnAnnotResizingEventHandler OnAnnotResizing;
        public event _DFoxitPDFSDKEvents_OnDrawLineAnnotEventHandler OnDrawLineAnnot;
        public event _DFoxitPDFSDKEvents_OnGetIconFilePathEventHandler OnGetIconFilePath;
        public event _DFoxitPDFSDKEvents_OnBeforeAnnotDeletedEventHandler OnBeforeAnnotDeleted;
        public event _DFoxitPDFSDKEvents_OnFormFieldModifiedEventHandler OnFormFieldModified;
        public event _DFoxitPDFSDKEvents_OnAnnotReplyDeletedEventHandler OnAnnotReplyDeleted;
        public event _DFoxitPDFSDKEvents_OnAnnotReplyModifiedEventHandler OnAnnotReplyModified;
        public event _DFoxitPDFSDKEvents_OnAnnotLButtonDownEventHandler OnAnnotLButtonDown;
        public event _DFoxitPDFSDKEvents_OnAnnotPosChangedEventHandler OnAnnotPosChanged;
        public event _DFoxitPDFSDKEvents_OnAnnotLButtonUpEventHandler OnAnnotLButtonUp;
        public event _DFoxitPDFSDKEvents_OnAnnotRButtonDownEventHandler OnAnnotRButtonDown;
        public event _DFoxitPDFSDKEvents_OnAnnotRButtonUpEventHandler OnAnnotRButtonUp;
        public event _DFoxitPDFSDKEvents_OnAnnotLButtonDbClickEventHandler OnAnnotLButtonDbClick;
        public event _DFoxitPDFSDKEvents_OnAnnotMovingEventHandler OnAnnotMoving;
        public event _DFoxitPDFSDKEvents_OnAnnotMouseEnterEventHandler OnAnnotMouseEnter;
        public event _DFoxitPDFSDKEvents_OnAnnotMouseExitEventHandler OnAnnotMouseExit;
        public event _DFoxitPDFSDKEvents_OnSetSignatureInfoEventHandler OnSetSignatureInfo;
        public event _DFoxitPDFSDKEvents_OnSigningEventHandler OnSigning;
        public event _DFoxitPDFSDKEvents_OnVerifyingEventHandler OnVerifying;
        public event _DFoxitPDFSDKEvents_OnShowSignaturePropertyDialogEventHandler OnShowSignaturePropertyDialog;
        public event _DFoxitPDFSDKEvents_CreateImpressionEventHandler CreateImpression;
        public event _DFoxitPDFSDKEvents_OnFetchAsyncFileDataEventHandler OnFetchAsyncFileData;
        public event _DFoxitPDFSDKEvents_OnCurPageIndexChangedEventHandler OnCurPageIndexChanged;
        public event _DFoxitPDFSDKEvents_OnSigContextMenuIndexEventHandler OnSigContextMenuIndex;
        public event _DFoxitPDFSDKEvents_OnPagesContextMenuIndexEventHandler OnPagesContextMenuIndex;
        public event _DFoxitPDFSDKEvents_OnBookmarkContextMenuIndexEventHandler OnBookmarkContextMenuIndex;
        public event _DFoxitPDFSDKEvents_OnFormFieldClickEventHandler OnFormFieldClick;
        public event _DFoxitPDFSDKEvents_OnFormFieldKeyDownEventHandler OnFormFieldKeyDown;
        public event _DFoxitPDFSDKEvents_OnFormFieldKeyUpEventHandler OnFormFieldKeyUp;
        public event _DFoxitPDFSDKEvents_OnSetFocusEventHandler OnSetFocus;
        public event _DFoxitPDFSDKEvents_OnKillFocusEventHandler OnKillFocus;
        public event _DFoxitPDFSDKEvents_OnDbClickExEventHandler OnDbClickEx;
        public event _DFoxitPDFSDKEvents_OnRButtonClickExEventHandler OnRButtonClickEx;
        public event _DFoxitPDFSDKEvents_OnDoGoToEActionEventHandler OnDoGoToEAction;
        public event _DFoxitPDFSDKEvents_OnDrawCtrlBackgroundEventHandler OnDrawCtrlBackground;
        public event _DFoxitPDFSDKEvents_OnCriticalErrorEventHandler OnCriticalError;
        public event _DFoxitPDFSDKEvents_OnKeyDownEventHandler OnKeyDown;
        /// <summary>
        /// BeforeDraw is the class's DefaultEvent, so designer double-clicks attach handlers here.
        /// </summary>
        public event _DFoxitPDFSDKEvents_BeforeDrawEventHandler BeforeDraw;
        public event _DFoxitPDFSDKEvents_AfterDrawEventHandler AfterDraw;
        /// <summary>
        /// A few events, such as this one, use plain EventHandler and carry an EventArgs instead of
        /// a control-specific event object.
        /// </summary>
        public event EventHandler OnZoomChange;
        public event EventHandler OnPageChange;
        public event _DFoxitPDFSDKEvents_OnOpenPasswordEventHandler OnOpenPassword;
        public event _DFoxitPDFSDKEvents_OnHyperLinkEventHandler OnHyperLink;
        public event _DFoxitPDFSDKEvents_OnSearchProgressEventHandler OnSearchProgress;
        public event _DFoxitPDFSDKEvents_OnOpenDocumentEventHandler OnOpenDocument;
        public event _DFoxitPDFSDKEvents_CustomFileGetSizeEventHandler CustomFileGetSize;
        public event _DFoxitPDFSDKEvents_CustomFileGetBlockEventHandler CustomFileGetBlock;
        public event _DFoxitPDFSDKEvents_OnContextMenuIndexEventHandler OnContextMenuIndex;
        public event EventHandler OnDocumentChange;
        public event _DFoxitPDFSDKEvents_OnClickEventHandler OnClick;
        public event _DFoxitPDFSDKEvents_OnDbClickEventHandler OnDbClick;
        public event _DFoxitPDFSDKEvents_OnRButtonClickEventHandler OnRButtonClick;
        public event _DFoxitPDFSDKEvents_OnCloseDocumentEventHandler OnCloseDocument;
        public event _DFoxitPDFSDKEvents_OnOpenFileEventHandler OnOpenFile;
        public event EventHandler OnDownLoadFinish;
        public event _DFoxitPDFSDKEvents_FormFieldErrorEventHandler FormFieldError;
        public event _DFoxitPDFSDKEvents_OnFilePathInvalidateEventHandler OnFilePathInvalidate;
        public event _DFoxitPDFSDKEvents_OnShowSavePromptEventHandler OnShowSavePrompt;
        /// <summary>
        /// OnErrorOccurred and OnErrorOccured are two separate events with separate RaiseOn
        /// methods; a handler on one does not receive the other.
        /// </summary>
        public event _DFoxitPDFSDKEvents_OnErrorOccurredEventHandler OnErrorOccurred;
        public event _DFoxitPDFSDKEvents_OnUploadFinishEventHandler OnUploadFinish;
        public event _DFoxitPDFSDKEvents_OnTextHyperLinkEventHandler OnTextHyperLink;
        public event _DFoxitPDFSDKEvents_OnAddMenuItemActionEventHandler OnAddMenuItemAction;
        public event _DFoxitPDFSDKEvents_OnExcuteMenuItemEventHandler OnExcuteMenuItem;
        public event _DFoxitPDFSDKEvents_OnDoGoToRActionEventHandler OnDoGoToRAction;
        /// <summary>
        /// Distinct from OnErrorOccurred above. Its RaiseOn method raises only this event.
        /// </summary>
        public event _DFoxitPDFSDKEvents_OnErrorOccuredEventHandler OnErrorOccured;
        public event _DFoxitPDFSDKEvents_OnAnnotCreatedEventHandler OnAnnotCreated;
        public event _DFoxitPDFSDKEvents_OnAnnotDeletedEventHandler OnAnnotDeleted;
        public event _DFoxitPDFSDKEvents_OnAnnotModifiedEventHandler OnAnnotModified;
        public event _DFoxitPDFSDKEvents_OnAnnotReplyCreatedEventHandler OnAnnotReplyCreated;
        #endregion
        #region Runtime Type Library Interface Methods
/// <summary>
/// The @ prefix makes the C# keyword string usable as the parameter name; the value reaches the
/// control unchanged.
/// </summary>
public virtual  void SetAnnotDefaultProperties (string @string)
{
 	// Each interface method begins with this check. MethodInvoke marks the failed access as a call
 	// rather than a property read or write.
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetAnnotDefaultProperties", ActiveXInvokeKind.MethodInvoke);
		 ocx.SetAnnotDefaultProperties(@string);
}
/// <summary>
/// The flag is forwarded as given; this class stores nothing, so current state can only be learned
/// from the control.
/// </summary>
public virtual  void EnableSafeMode (bool bEnable)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("EnableSafeMode", ActiveXInvokeKind.MethodInvoke);
		 ocx.EnableSafeMode(bEnable);
}
/// <summary>
/// The bool means disable when true, the reverse sense of EnableSafeMode's flag, and it is passed
/// without inversion.
/// </summary>
public virtual  void DisableJavaScript (bool bDisable)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("DisableJavaScript", ActiveXInvokeKind.MethodInvoke);
		 ocx.DisableJavaScript(bDisable);
}
/// <summary>
/// One of a group of bool display toggles (shadow, border, spacing) that each forward their flag
/// with no other effect here.
/// </summary>
public virtual  void ShowPageShadow (bool bShow)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ShowPageShadow", ActiveXInvokeKind.MethodInvoke);
		 ocx.ShowPageShadow(bShow);
}
public virtual  void ShowPageBorder (bool bShow)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ShowPageBorder", ActiveXInvokeKind.MethodInvoke);
		 ocx.ShowPageBorder(bShow);
}
public virtual  void ShowPagesSpace (bool bShow)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ShowPagesSpace", ActiveXInvokeKind.MethodInvoke);
		 ocx.ShowPagesSpace(bShow);
}
/// <summary>
/// Methods that return a value store the result in a local before returning; the value is not
/// changed in between.
/// </summary>
public virtual string  GetPageMode ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetPageMode", ActiveXInvokeKind.MethodInvoke);
		string __retVal =  ocx.GetPageMode();
		return __retVal;
}
/// <summary>
/// The layout string is returned exactly as the control produced it.
/// </summary>
public virtual string  GetPageLayout ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetPageLayout", ActiveXInvokeKind.MethodInvoke);
		string __retVal =  ocx.GetPageLayout();
		return __retVal;
}
/// <summary>
/// Both ref arguments are passed by reference, so any values the control writes reach the caller's
/// variables. The bool return is the control's own result.
/// </summary>
public virtual bool  GetOpenActionInfo (ref short nPageIndex, ref short nZoomLevel)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetOpenActionInfo", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.GetOpenActionInfo(ref nPageIndex, ref nZoomLevel);
		return __retVal;
}
/// <summary>
/// Returns the control's bool unchanged; there is no fallback if the document has no such
/// preference.
/// </summary>
public virtual bool  GetViewerPreferencesHideToolbar ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetViewerPreferencesHideToolbar", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.GetViewerPreferencesHideToolbar();
		return __retVal;
}
public virtual bool  GetViewerPreferencesHideMenubar ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetViewerPreferencesHideMenubar", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.GetViewerPreferencesHideMenubar();
		return __retVal;
}
/// <summary>
/// The flag goes to the control unchanged. No other wrapper member reads it back.
/// </summary>
public virtual  void ShouldAlwaysShowPopupRope (bool bShow)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ShouldAlwaysShowPopupRope", ActiveXInvokeKind.MethodInvoke);
		 ocx.ShouldAlwaysShowPopupRope(bShow);
}
/// <summary>
/// The float is not clamped here, so values outside whatever range the control accepts reach it
/// unchanged.
/// </summary>
public virtual  void SetPopupRopeDefaultOpacity (float opacity)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetPopupRopeDefaultOpacity", ActiveXInvokeKind.MethodInvoke);
		 ocx.SetPopupRopeDefaultOpacity(opacity);
}
public virtual  void SetPopupWindowDefaultDistance (int distance)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetPopupWindowDefaultDistance", ActiveXInvokeKind.MethodInvoke);
		 ocx.SetPopupWindowDefaultDistance(distance);
}
/// <summary>
/// Width and height are forwarded as two separate ints with no check for zero or negative values.
/// </summary>
public virtual  void SetPopupWindowDefaultSize (int width, int height)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetPopupWindowDefaultSize", ActiveXInvokeKind.MethodInvoke);
		 ocx.SetPopupWindowDefaultSize(width, height);
}
/// <summary>
/// The image path is forwarded as given; the returned bool is the control's verdict on the request.
/// </summary>
public virtual bool  ChangePencilToolCursor (string imageFilePath)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ChangePencilToolCursor", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.ChangePencilToolCursor(imageFilePath);
		return __retVal;
}
/// <summary>
/// The script text is forwarded as given. isSuccess is a ref so the control can report success
/// alongside the returned string.
/// </summary>
public virtual string  GetReturnFromJSFunction (string csJSFunction, ref bool isSuccess)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetReturnFromJSFunction", ActiveXInvokeKind.MethodInvoke);
		string __retVal =  ocx.GetReturnFromJSFunction(csJSFunction, ref isSuccess);
		return __retVal;
}
/// <summary>
/// All ten arguments are forwarded in this order, including the parent and insertAfter objects,
/// which may be whatever the caller supplies. The new outline object comes back from the control.
/// </summary>
public virtual global::IxlaNia.PDFOutline  InsertOutline (global::IxlaNia.PDFOutline parent, global::IxlaNia.PDFOutline insertAfter, string title, int zoom_mode, int page_index, float left, float top, float right, float bottom, float zoom_factor)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("InsertOutline", ActiveXInvokeKind.MethodInvoke);
		global::IxlaNia.PDFOutline __retVal =  ocx.InsertOutline(parent, insertAfter, title, zoom_mode, page_index, left, top, right, bottom, zoom_factor);
		return __retVal;
}
/// <summary>
/// The outline object is passed through, and the bool is the control's result.
/// </summary>
public virtual bool  RemoveOutline (global::IxlaNia.PDFOutline outline)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("RemoveOutline", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.RemoveOutline(outline);
		return __retVal;
}
/// <summary>
/// The target path is forwarded as given; the bool is the control's result.
/// </summary>
public virtual bool  SaveAsOptimization (string filePath)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SaveAsOptimization", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.SaveAsOptimization(filePath);
		return __retVal;
}
/// <summary>
/// The rectangle is given as left, bottom, right, top, which differs from Highlight's left, top,
/// right, bottom. Arguments are forwarded in exactly this order.
/// </summary>
public virtual bool  RemoveImagesOnPageRect (int nPageIndex, float fLeft, float fBottom, float fRight, float fTop)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("RemoveImagesOnPageRect", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.RemoveImagesOnPageRect(nPageIndex, fLeft, fBottom, fRight, fTop);
		return __retVal;
}
/// <summary>
/// Returns a fresh IxlaNia.PDFPrinter from the control for the given path and password. The Printer
/// property is neither changed nor consulted here.
/// </summary>
public virtual global::IxlaNia.PDFPrinter OpenFileForPrinterEx (string file_path, string password)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("OpenFileForPrinterEx", ActiveXInvokeKind.MethodInvoke);
		global::IxlaNia.PDFPrinter __retVal =  ocx.OpenFileForPrinterEx(file_path, password);
		return __retVal;
}
/// <summary>
/// The panel name string is forwarded as given, and the control decides which panel, if any,
/// matches.
/// </summary>
public virtual bool  RemoveNavPanelByString (string lpszPanelName)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("RemoveNavPanelByString", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.RemoveNavPanelByString(lpszPanelName);
		return __retVal;
}
public virtual  void EnableAXScrollBar (bool isEnable)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("EnableAXScrollBar", ActiveXInvokeKind.MethodInvoke);
		 ocx.EnableAXScrollBar(isEnable);
}
public virtual  void EnablePenInputPanel (bool isEnable)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("EnablePenInputPanel", ActiveXInvokeKind.MethodInvoke);
		 ocx.EnablePenInputPanel(isEnable);
}
/// <summary>
/// A parameterless call with no return value; the wrapper gives no sign of success or failure.
/// </summary>
public virtual  void ExpandNavigationPanels ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ExpandNavigationPanels", ActiveXInvokeKind.MethodInvoke);
		 ocx.ExpandNavigationPanels();
}
/// <summary>
/// The preference name is forwarded unchanged, and the control's bool is returned.
/// </summary>
public virtual bool  GetViewerPreferencesBoolean (string name)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetViewerPreferencesBoolean", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.GetViewerPreferencesBoolean(name);
		return __retVal;
}
public virtual string  GetViewerPreferencesName (string name)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetViewerPreferencesName", ActiveXInvokeKind.MethodInvoke);
		string __retVal =  ocx.GetViewerPreferencesName(name);
		return __retVal;
}
/// <summary>
/// Returns the control's IxlaNia.BoxRectangle for the page index and box name, both passed as
/// given.
/// </summary>
public virtual global::IxlaNia.BoxRectangle  GetPageBoxRectangle (int nPageIndex, string boxName)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetPageBoxRectangle", ActiveXInvokeKind.MethodInvoke);
		global::IxlaNia.BoxRectangle __retVal =  ocx.GetPageBoxRectangle(nPageIndex, boxName);
		return __retVal;
}
/// <summary>
/// Uses the same left, bottom, right, top order as RemoveImagesOnPageRect. The text is returned as
/// the control produced it.
/// </summary>
public virtual string  GetTextByPageRect (int pageIndex, float rLeft, float rBottom, float rRight, float rTop)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetTextByPageRect", ActiveXInvokeKind.MethodInvoke);
		string __retVal =  ocx.GetTextByPageRect(pageIndex, rLeft, rBottom, rRight, rTop);
		return __retVal;
}
/// <summary>
/// The bitmap comes back as an int produced by the control; this wrapper neither wraps nor frees
/// it.
/// </summary>
public virtual int  GetBitmapByPageRect (int pageIndex, float rLeft, float rBottom, float rRight, float rTop)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetBitmapByPageRect", ActiveXInvokeKind.MethodInvoke);
		int __retVal =  ocx.GetBitmapByPageRect(pageIndex, rLeft, rBottom, rRight, rTop);
		return __retVal;
}
/// <summary>
/// Also the target of the About-box delegate set in the constructor, so that path is subject to the
/// same null check.
/// </summary>
public virtual  void AboutBox ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("AboutBox", ActiveXInvokeKind.MethodInvoke);
		 ocx.AboutBox();
}
/// <summary>
/// The flag is a short passed unchanged; this class defines no names for its values.
/// </summary>
public virtual  void SaveAsFlag (string savePath, short flag)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SaveAsFlag", ActiveXInvokeKind.MethodInvoke);
		 ocx.SaveAsFlag(savePath, flag);
}
/// <summary>
/// All four strings, including the URL and credentials, are forwarded unchanged, and the bool is
/// the control's result.
/// </summary>
public virtual bool  OpenFileAsync (string strURL, string strPDFPassword, string strUserName, string strUserPassword)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("OpenFileAsync", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.OpenFileAsync(strURL, strPDFPassword, strUserName, strUserPassword);
		return __retVal;
}
/// <summary>
/// Forwards the length as an int, so lengths above int.MaxValue (2147483647) cannot be expressed
/// through this call.
/// </summary>
public virtual  void SetAsyncFileLen (int lnSize)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetAsyncFileLen", ActiveXInvokeKind.MethodInvoke);
		 ocx.SetAsyncFileLen(lnSize);
}
/// <summary>
/// Takes only the password; the control returns its own bool.
/// </summary>
public virtual bool  OpenAsyncFile (string strPDFPassword)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("OpenAsyncFile", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.OpenAsyncFile(strPDFPassword);
		return __retVal;
}
/// <summary>
/// Buffer, offset and size are forwarded unchanged. No check here compares offset + size with the
/// length given to SetAsyncFileLen; for example, offset 1000 with size 500 reaches the control even
/// if the set length was 1200.
/// </summary>
public virtual bool  SetAsyncFileData (int lnFileBuffer, int offset, int size)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetAsyncFileData", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.SetAsyncFileData(lnFileBuffer, offset, size);
		return __retVal;
}
/// <summary>
/// Returns the control's IxlaNia.PDFTextDoc for the path and password, which are passed as given.
/// </summary>
public virtual global::IxlaNia.PDFTextDoc  LoadPDFTextDoc (string filePath, string filePass)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("LoadPDFTextDoc", ActiveXInvokeKind.MethodInvoke);
		global::IxlaNia.PDFTextDoc __retVal =  ocx.LoadPDFTextDoc(filePath, filePass);
		return __retVal;
}
/// <summary>
/// Source path, source password and destination path pass through in this order, and the bool is
/// the control's result.
/// </summary>
public virtual bool  ExtractTextFromPDF (string srcPDFPath, string srcFilePass, string destPath)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ExtractTextFromPDF", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.ExtractTextFromPDF(srcPDFPath, srcFilePass, destPath);
		return __retVal;
}
public virtual  void SetSigContextMenuString (string @string)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetSigContextMenuString", ActiveXInvokeKind.MethodInvoke);
		 ocx.SetSigContextMenuString(@string);
}
/// <summary>
/// A void call; no field of this wrapper is reset, so ocx, the sink and the cookie stay as they
/// were.
/// </summary>
public virtual  void ReleaseResource ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ReleaseResource", ActiveXInvokeKind.MethodInvoke);
		 ocx.ReleaseResource();
}
/// <summary>
/// The color is a uint with no OLE conversion like FormFieldsHighlightColor's. Its layout is
/// whatever the control expects, and alpha is a separate short.
/// </summary>
public virtual  void SetSearchHighlightFillColor (uint fillColor, short alpha)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetSearchHighlightFillColor", ActiveXInvokeKind.MethodInvoke);
		 ocx.SetSearchHighlightFillColor(fillColor, alpha);
}
/// <summary>
/// Returns the control's int rotation for the page; the Rotate property is not consulted.
/// </summary>
public virtual int  GetPageRotation (int page_index)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetPageRotation", ActiveXInvokeKind.MethodInvoke);
		int __retVal =  ocx.GetPageRotation(page_index);
		return __retVal;
}
public virtual  void ShowAboutBox (bool bShow)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ShowAboutBox", ActiveXInvokeKind.MethodInvoke);
		 ocx.ShowAboutBox(bShow);
}
public virtual  void EnableBookmarkEdit (bool bEdit)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("EnableBookmarkEdit", ActiveXInvokeKind.MethodInvoke);
		 ocx.EnableBookmarkEdit(bEdit);
}
/// <summary>
/// One of several context-menu string setters (main, pages, bookmark, signature), each forwarding
/// its string to the matching control method.
/// </summary>
public virtual  void SetPagesContextMenuString (string @string)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetPagesContextMenuString", ActiveXInvokeKind.MethodInvoke);
		 ocx.SetPagesContextMenuString(@string);
}
public virtual  void SetBookmarkContextMenuString (string @string)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetBookmarkContextMenuString", ActiveXInvokeKind.MethodInvoke);
		 ocx.SetBookmarkContextMenuString(@string);
}
/// <summary>
/// The menu index is a short, so only 16-bit index values can be passed.
/// </summary>
public virtual  void ShowStdPagesContextMenu (short nIndex, bool bShow)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ShowStdPagesContextMenu", ActiveXInvokeKind.MethodInvoke);
		 ocx.ShowStdPagesContextMenu(nIndex, bShow);
}
public virtual  void ShowStdBookmarkContextMenu (short nIndex, bool bShow)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ShowStdBookmarkContextMenu", ActiveXInvokeKind.MethodInvoke);
		 ocx.ShowStdBookmarkContextMenu(nIndex, bShow);
}
public virtual  void EnableNightMode (bool bNightMode)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("EnableNightMode", ActiveXInvokeKind.MethodInvoke);
		 ocx.EnableNightMode(bNightMode);
}
/// <summary>
/// The parameter names are kept as declared. The uint color and short alpha pass straight through,
/// with no OLE color conversion.
/// </summary>
public virtual  void SetSelectTextHighlightColor (uint highLihgtColor, short alpah)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetSelectTextHighlightColor", ActiveXInvokeKind.MethodInvoke);
		 ocx.SetSelectTextHighlightColor(highLihgtColor, alpah);
}
/// <summary>
/// Returns only a bool, whereas FindPageFirst returns an IxlaNia.FindResult. The wrapper keeps no
/// search state, so any continuation by FindPageNextEx is tracked inside the control.
/// </summary>
public virtual bool  FindPageFirstEx (int nPageIndex, string search_string, bool bMatchCase, bool bMatchWholeWord)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("FindPageFirstEx", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.FindPageFirstEx(nPageIndex, search_string, bMatchCase, bMatchWholeWord);
		return __retVal;
}
/// <summary>
/// Both direction flags are forwarded; the bool is the control's result.
/// </summary>
public virtual bool  FindPageNextEx (bool bSearchDown, bool bNextPage)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("FindPageNextEx", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.FindPageNextEx(bSearchDown, bNextPage);
		return __retVal;
}
public virtual  void PrintPopupAnnot (bool bPrint)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("PrintPopupAnnot", ActiveXInvokeKind.MethodInvoke);
		 ocx.PrintPopupAnnot(bPrint);
}
/// <summary>
/// Returns the control's bool directly, and nothing here caches the unlock state.
/// </summary>
public virtual bool  IsUnLocked ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("IsUnLocked", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.IsUnLocked();
		return __retVal;
}
/// <summary>
/// The short result goes to the control together with the flag, unchanged.
/// </summary>
public virtual  void SetShowSavePrompt (bool bShow, short result)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetShowSavePrompt", ActiveXInvokeKind.MethodInvoke);
		 ocx.SetShowSavePrompt(bShow, result);
}
/// <summary>
/// Takes a uint and returns the control's bool, while SetDisplayBackgroundColor takes an int and
/// returns nothing. The two are separate calls with no shared conversion.
/// </summary>
public virtual bool  SetBackgroundColor (uint color)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetBackgroundColor", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.SetBackgroundColor(color);
		return __retVal;
}
/// <summary>
/// The int is forwarded bit for bit without conversion, so callers must already supply the layout
/// the control expects.
/// </summary>
public virtual  void SetDisplayBackgroundColor (int clrArgb)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetDisplayBackgroundColor", ActiveXInvokeKind.MethodInvoke);
		 ocx.SetDisplayBackgroundColor(clrArgb);
}
/// <summary>
/// Ten arguments are forwarded in order. The font color is a raw uint with no OLE conversion, and
/// the charset, size, mode, alpha and rotation are shorts.
/// </summary>
public virtual bool  AddPrintMark (string @string, float center_x, float center_y, string fontName, short lfCharSet, short fontSize, uint fontColor, short textmode, short alpha, short rotate)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("AddPrintMark", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.AddPrintMark(@string, center_x, center_y, fontName, lfCharSet, fontSize, fontColor, textmode, alpha, rotate);
		return __retVal;
}
/// <summary>
/// The annotations object is passed back to the control. The wrapper keeps no record of objects
/// obtained from GetPageAnnots.
/// </summary>
public virtual  void ReleasePageAnnots (global::IxlaNia.PDFPageAnnots pageAnnots)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ReleasePageAnnots", ActiveXInvokeKind.MethodInvoke);
		 ocx.ReleasePageAnnots(pageAnnots);
}
public virtual  void ShowTextSelectionMenu (bool bShow)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ShowTextSelectionMenu", ActiveXInvokeKind.MethodInvoke);
		 ocx.ShowTextSelectionMenu(bShow);
}
public virtual  void ShowSearchNotFoundPrompt (bool bShow)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ShowSearchNotFoundPrompt", ActiveXInvokeKind.MethodInvoke);
		 ocx.ShowSearchNotFoundPrompt(bShow);
}
/// <summary>
/// The result is returned as a plain object, so callers must inspect or cast it themselves.
/// </summary>
public virtual object  ConvertCoordFromClientToPage (int nClientX, int nClientY)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ConvertCoordFromClientToPage", ActiveXInvokeKind.MethodInvoke);
		object __retVal =  ocx.ConvertCoordFromClientToPage(nClientX, nClientY);
		return __retVal;
}
public virtual object  ConvertCoordFromPageToClient (int nPageIndex, float pageX, float pageY)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ConvertCoordFromPageToClient", ActiveXInvokeKind.MethodInvoke);
		object __retVal =  ocx.ConvertCoordFromPageToClient(nPageIndex, pageX, pageY);
		return __retVal;
}
/// <summary>
/// search_string is typed object here, unlike the string used by FindFileFirst, so any value
/// reaches the control.
/// </summary>
public virtual object  FindFileFirstEx (string file_path, string password, object search_string, bool bMatchCase, bool bMatchWholeWord)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("FindFileFirstEx", ActiveXInvokeKind.MethodInvoke);
		object __retVal =  ocx.FindFileFirstEx(file_path, password, search_string, bMatchCase, bMatchWholeWord);
		return __retVal;
}
/// <summary>
/// The three outputs are ref object rather than the typed ref int and ref float of
/// ConvertClientCoordToPageCoord, so callers receive boxed values.
/// </summary>
public virtual bool  ConvertClientCoordToPageCoordEx (int nClientX, int nClientY, ref object pnPageIndex, ref object pPageX, ref object pPageY)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ConvertClientCoordToPageCoordEx", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.ConvertClientCoordToPageCoordEx(nClientX, nClientY, ref pnPageIndex, ref pPageX, ref pPageY);
		return __retVal;
}
/// <summary>
/// Like GetScrollLocation, but both positions come back as ref object.
/// </summary>
public virtual  void GetScrollLocationEx (ref object hPos, ref object vPos)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetScrollLocationEx", ActiveXInvokeKind.MethodInvoke);
		 ocx.GetScrollLocationEx(ref hPos, ref vPos);
}
public virtual bool  SetCrashLog (string filePath)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetCrashLog", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.SetCrashLog(filePath);
		return __retVal;
}
/// <summary>
/// The buffer is a long here, while OpenMemFile takes an int; each value is forwarded as its
/// declared type.
/// </summary>
public virtual global::IxlaNia.PDFPrinter OpenMemFileForPrinter (long buffer, int size)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("OpenMemFileForPrinter", ActiveXInvokeKind.MethodInvoke);
		global::IxlaNia.PDFPrinter __retVal =  ocx.OpenMemFileForPrinter(buffer, size);
		return __retVal;
}
/// <summary>
/// pBuffer is passed by reference with nBuflen as a plain int, and the int result is the control's
/// return value.
/// </summary>
public virtual int  GetSelectedTextEx (ref int pBuffer, int nBuflen)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetSelectedTextEx", ActiveXInvokeKind.MethodInvoke);
		int __retVal =  ocx.GetSelectedTextEx(ref pBuffer, nBuflen);
		return __retVal;
}
public virtual bool  RemoveEvaluationMark ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("RemoveEvaluationMark", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.RemoveEvaluationMark();
		return __retVal;
}
/// <summary>
/// The password is forwarded unchanged, and the bool is the control's answer.
/// </summary>
public virtual bool  CheckOwnerPassword (string lpszPermPsw)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("CheckOwnerPassword", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.CheckOwnerPassword(lpszPermPsw);
		return __retVal;
}
/// <summary>
/// The page index and FDF file name are forwarded in this order; the bool is the control's result.
/// </summary>
public virtual bool  ExportAnnotsToFDFFileEx (int pageIndex, string fDFFileName)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ExportAnnotsToFDFFileEx", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.ExportAnnotsToFDFFileEx(pageIndex, fDFFileName);
		return __retVal;
}
public virtual bool  ImportAnnotsFromFDFFileEx (int pageIndex, string fDFFileName)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ImportAnnotsFromFDFFileEx", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.ImportAnnotsFromFDFFileEx(pageIndex, fDFFileName);
		return __retVal;
}
/// <summary>
/// Returns the control's IxlaNia.PDFSignatureMgr object without holding a reference to it in this
/// class.
/// </summary>
public virtual global::IxlaNia.PDFSignatureMgr  GetPDFSignatureMgr ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetPDFSignatureMgr", ActiveXInvokeKind.MethodInvoke);
		global::IxlaNia.PDFSignatureMgr __retVal =  ocx.GetPDFSignatureMgr();
		return __retVal;
}
/// <summary>
/// Returns the control's int unchanged; there is no mapping to .NET exceptions.
/// </summary>
public virtual int  GetLastSigModuleError ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetLastSigModuleError", ActiveXInvokeKind.MethodInvoke);
		int __retVal =  ocx.GetLastSigModuleError();
		return __retVal;
}
public virtual  void ForceRefresh ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ForceRefresh", ActiveXInvokeKind.MethodInvoke);
		 ocx.ForceRefresh();
}
public virtual string  GetLastSigModuleErrMsg ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetLastSigModuleErrMsg", ActiveXInvokeKind.MethodInvoke);
		string __retVal =  ocx.GetLastSigModuleErrMsg();
		return __retVal;
}
public virtual  void ShowContextMenu (bool bShow)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ShowContextMenu", ActiveXInvokeKind.MethodInvoke);
		 ocx.ShowContextMenu(bShow);
}
/// <summary>
/// Both the page index and the rotation are ints and are not range-checked before forwarding.
/// </summary>
public virtual bool  SetPageRotate (int page_index, int rotate)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetPageRotate", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.SetPageRotate(page_index, rotate);
		return __retVal;
}
/// <summary>
/// left and top are floats but right and bottom are ints, so fractional right or bottom values must
/// be converted by the caller. For example, 595.5 has to become 595 or 596 before the call.
/// </summary>
public virtual bool  SetPageCropBox (int pageIndex, float left, float top, int right, int bottom)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetPageCropBox", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.SetPageCropBox(pageIndex, left, top, right, bottom);
		return __retVal;
}
/// <summary>
/// The page range string is forwarded as text, and the wrapper does not parse or check it.
/// </summary>
public virtual bool  InsertPage (int nInsertAt, string lpszPDFFileName, string lpszPssword, string lpszPageRangeString)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("InsertPage", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.InsertPage(nInsertAt, lpszPDFFileName, lpszPssword, lpszPageRangeString);
		return __retVal;
}
/// <summary>
/// Forwards a start index and a count; a count of zero or less reaches the control unchanged.
/// </summary>
public virtual bool  DeletePage (int pageIndex, int count)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("DeletePage", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.DeletePage(pageIndex, count);
		return __retVal;
}
public virtual bool  SwapPage (int pageIndex1, int pageIndex2)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SwapPage", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.SwapPage(pageIndex1, pageIndex2);
		return __retVal;
}
/// <summary>
/// Old and new indexes pass straight through with no check that they differ.
/// </summary>
public virtual bool  SetPageIndex (int pageOldIndex, int pageNewIndex)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetPageIndex", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.SetPageIndex(pageOldIndex, pageNewIndex);
		return __retVal;
}
public virtual bool  FlattenPage (int pageIndex)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("FlattenPage", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.FlattenPage(pageIndex);
		return __retVal;
}
/// <summary>
/// Width and height are ints here, while most page coordinates elsewhere are floats.
/// </summary>
public virtual bool  InsertNewPage (int nPageIndex, int nPageWidth, int nPageHeight)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("InsertNewPage", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.InsertNewPage(nPageIndex, nPageWidth, nPageHeight);
		return __retVal;
}
/// <summary>
/// Format and error-correction level are shorts; the result is the control's int.
/// </summary>
public virtual int  GetBarcodeBitmap (string contents, short format, int moduleHSize, int moduleVSize, short ecLevel)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetBarcodeBitmap", ActiveXInvokeKind.MethodInvoke);
		int __retVal =  ocx.GetBarcodeBitmap(contents, format, moduleHSize, moduleVSize, ecLevel);
		return __retVal;
}
/// <summary>
/// The buffer is typed object, and filesize is forwarded separately with no comparison against the
/// buffer.
/// </summary>
public virtual global::IxlaNia.FindResult  FindMemFileFirst (object buffer, int filesize, string password, string search_string, bool bMatchCase, bool bMatchWholeWord)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("FindMemFileFirst", ActiveXInvokeKind.MethodInvoke);
		global::IxlaNia.FindResult __retVal =  ocx.FindMemFileFirst(buffer, filesize, password, search_string, bMatchCase, bMatchWholeWord);
		return __retVal;
}
/// <summary>
/// A void call; any search state it affects lives in the control, since this class keeps none.
/// </summary>
public virtual  void FindClose ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("FindClose", ActiveXInvokeKind.MethodInvoke);
		 ocx.FindClose();
}
public virtual int  GetSelectedRectsCount ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetSelectedRectsCount", ActiveXInvokeKind.MethodInvoke);
		int __retVal =  ocx.GetSelectedRectsCount();
		return __retVal;
}
/// <summary>
/// Five ref outputs return the page index and the rectangle as left, bottom, right, top. The int
/// return is the control's result.
/// </summary>
public virtual int  GetSelectedRectByIndex (int nIndex, ref int nPageIndex, ref float left, ref float bottom, ref float right, ref float top)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetSelectedRectByIndex", ActiveXInvokeKind.MethodInvoke);
		int __retVal =  ocx.GetSelectedRectByIndex(nIndex, ref nPageIndex, ref left, ref bottom, ref right, ref top);
		return __retVal;
}
/// <summary>
/// Returns an IxlaNia.FindResult that can be passed to GoToSearchResult; both steps go straight to
/// the control.
/// </summary>
public virtual global::IxlaNia.FindResult  FindPageFirst (int nPageIndex, string search_string, bool bMatchCase, bool bMatchWholeWord)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("FindPageFirst", ActiveXInvokeKind.MethodInvoke);
		global::IxlaNia.FindResult __retVal =  ocx.FindPageFirst(nPageIndex, search_string, bMatchCase, bMatchWholeWord);
		return __retVal;
}
public virtual global::IxlaNia.FindResult  FindPageNext ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("FindPageNext", ActiveXInvokeKind.MethodInvoke);
		global::IxlaNia.FindResult __retVal =  ocx.FindPageNext();
		return __retVal;
}
/// <summary>
/// The page index and image width and height are ints forwarded unchanged.
/// </summary>
public virtual bool  ConvertPDFPageToImage (string pdfFile, int lnPageIndex, string imageFilePath, int lnImageWidth, int lnImageHeight)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ConvertPDFPageToImage", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.ConvertPDFPageToImage(pdfFile, lnPageIndex, imageFilePath, lnImageWidth, lnImageHeight);
		return __retVal;
}
/// <summary>
/// The index parameter keeps the name indext and is forwarded as given.
/// </summary>
public virtual bool  ImportImageToPdf (string pdfFilePath, int indext, string imageFilePath)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ImportImageToPdf", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.ImportImageToPdf(pdfFilePath, indext, imageFilePath);
		return __retVal;
}
public virtual  void GoToPrevPage ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GoToPrevPage", ActiveXInvokeKind.MethodInvoke);
		 ocx.GoToPrevPage();
}
public virtual  void SetCurrentLanguageByString (string fileName)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetCurrentLanguageByString", ActiveXInvokeKind.MethodInvoke);
		 ocx.SetCurrentLanguageByString(fileName);
}
public virtual  void EnableHyperLink (bool bEnable)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("EnableHyperLink", ActiveXInvokeKind.MethodInvoke);
		 ocx.EnableHyperLink(bEnable);
}
public virtual bool  SetLogFile (string filePath)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetLogFile", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.SetLogFile(filePath);
		return __retVal;
}
/// <summary>
/// The control writes page index and page coordinates into the ref arguments as int and float
/// values. The bool reports the control's result.
/// </summary>
public virtual bool  ConvertClientCoordToPageCoord (int nClientX, int nClientY, ref int pnPageIndex, ref float pPageX, ref float pPageY)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ConvertClientCoordToPageCoord", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.ConvertClientCoordToPageCoord(nClientX, nClientY, ref pnPageIndex, ref pPageX, ref pPageY);
		return __retVal;
}
public virtual  void SetFacingCoverLeft (bool bLeft)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetFacingCoverLeft", ActiveXInvokeKind.MethodInvoke);
		 ocx.SetFacingCoverLeft(bLeft);
}
/// <summary>
/// The FindResult object is handed back to the control without inspection.
/// </summary>
public virtual  void GoToSearchResult (global::IxlaNia.FindResult findResult)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GoToSearchResult", ActiveXInvokeKind.MethodInvoke);
		 ocx.GoToSearchResult(findResult);
}
public virtual  void ScrollView (int dx, int dy)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ScrollView", ActiveXInvokeKind.MethodInvoke);
		 ocx.ScrollView(dx, dy);
}
/// <summary>
/// The page index plus a float page position pass through; the wrapper does not convert between
/// client and page units.
/// </summary>
public virtual  void GoToPagePos (int nPageIndex, float pageX, float pageY)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GoToPagePos", ActiveXInvokeKind.MethodInvoke);
		 ocx.GoToPagePos(nPageIndex, pageX, pageY);
}
public virtual  void GoToPageDest (global::IxlaNia.Link_Dest link_Dest)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GoToPageDest", ActiveXInvokeKind.MethodInvoke);
		 ocx.GoToPageDest(link_Dest);
}
public virtual global::IxlaNia.PDFForm  GetCurrentForm ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetCurrentForm", ActiveXInvokeKind.MethodInvoke);
		global::IxlaNia.PDFForm __retVal =  ocx.GetCurrentForm();
		return __retVal;
}
public virtual bool  EnableToolTip (bool bEnable)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("EnableToolTip", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.EnableToolTip(bEnable);
		return __retVal;
}
/// <summary>
/// The server name, user credentials, port and file password are forwarded as given, and the
/// passive flag goes last.
/// </summary>
public virtual bool  OpenFtpFile (string ftpName, string userName, string userPassword, int port, string filePath, string filePassword, bool passive)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("OpenFtpFile", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.OpenFtpFile(ftpName, userName, userPassword, port, filePath, filePassword, passive);
		return __retVal;
}
public virtual bool  UploadCurFileToFTP (string ftpName, string userName, string userPassword, int port, string filePath)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("UploadCurFileToFTP", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.UploadCurFileToFTP(ftpName, userName, userPassword, port, filePath);
		return __retVal;
}
/// <summary>
/// Returns a new IxlaNia.PDFPageAnnots from the control; this wrapper neither tracks nor releases
/// it.
/// </summary>
public virtual global::IxlaNia.PDFPageAnnots  GetPageAnnots (int pageIndex)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetPageAnnots", ActiveXInvokeKind.MethodInvoke);
		global::IxlaNia.PDFPageAnnots __retVal =  ocx.GetPageAnnots(pageIndex);
		return __retVal;
}
public virtual global::IxlaNia.PDFormatTool  GetFormatTool ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetFormatTool", ActiveXInvokeKind.MethodInvoke);
		global::IxlaNia.PDFormatTool __retVal =  ocx.GetFormatTool();
		return __retVal;
}
/// <summary>
/// The measure unit type is a short with no named values in this class.
/// </summary>
public virtual bool  SetPDFMeasureUnit (short nType)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetPDFMeasureUnit", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.SetPDFMeasureUnit(nType);
		return __retVal;
}
/// <summary>
/// Typed int outputs, unlike GetScrollLocationEx's object outputs; both positions are written by
/// the control through ref.
/// </summary>
public virtual  void GetScrollLocation (ref int hPos, ref int vPos)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetScrollLocation", ActiveXInvokeKind.MethodInvoke);
		 ocx.GetScrollLocation(ref hPos, ref vPos);
}
/// <summary>
/// The window handle is an int and is forwarded unchanged.
/// </summary>
public virtual  void SetCurrentWnd (int hWnd)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetCurrentWnd", ActiveXInvokeKind.MethodInvoke);
		 ocx.SetCurrentWnd(hWnd);
}
/// <summary>
/// One of three security setters (user password, permission, owner password), each forwarding its
/// value and returning the control's bool.
/// </summary>
public virtual bool  SetUserPassword (string lpszNewValue)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetUserPassword", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.SetUserPassword(lpszNewValue);
		return __retVal;
}
/// <summary>
/// The permission value is an int forwarded as is; this class defines no flag names for it.
/// </summary>
public virtual bool  SetUserPermission (int dwPermission)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetUserPermission", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.SetUserPermission(dwPermission);
		return __retVal;
}
public virtual bool  SetOwnerPassword (string lpszNewValue)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetOwnerPassword", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.SetOwnerPassword(lpszNewValue);
		return __retVal;
}
public virtual bool  ShowNavigationPanels (bool bShow)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ShowNavigationPanels", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.ShowNavigationPanels(bShow);
		return __retVal;
}
public virtual int  GetCurrentWnd ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetCurrentWnd", ActiveXInvokeKind.MethodInvoke);
		int __retVal =  ocx.GetCurrentWnd();
		return __retVal;
}
public virtual int  GetCtrlInstance ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetCtrlInstance", ActiveXInvokeKind.MethodInvoke);
		int __retVal =  ocx.GetCtrlInstance();
		return __retVal;
}
/// <summary>
/// Both outputs are ref shorts, while SetLayoutShowMode takes an IxlaNia.BrowseMode and a short.
/// </summary>
public virtual  void GetLayoutShowMode (ref short pnShowMode, ref short pnFacingCount)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetLayoutShowMode", ActiveXInvokeKind.MethodInvoke);
		 ocx.GetLayoutShowMode(ref pnShowMode, ref pnFacingCount);
}
public virtual bool  GetPanelStatus ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetPanelStatus", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.GetPanelStatus();
		return __retVal;
}
/// <summary>
/// Takes one license string, whereas UnLockActiveX takes two; both forward unchanged.
/// </summary>
public virtual  void UnLockActiveXEx (string strLicense)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("UnLockActiveXEx", ActiveXInvokeKind.MethodInvoke);
		 ocx.UnLockActiveXEx(strLicense);
}
/// <summary>
/// Both pBuffer and nBuflen are ref, so the control can update the length as well as the buffer
/// value.
/// </summary>
public virtual int  GetPageTextW (int nPageIndex, ref int pBuffer, ref int nBuflen)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetPageTextW", ActiveXInvokeKind.MethodInvoke);
		int __retVal =  ocx.GetPageTextW(nPageIndex, ref pBuffer, ref nBuflen);
		return __retVal;
}
public virtual bool  ShowNavPanelByString (string lpszPanelName)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ShowNavPanelByString", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.ShowNavPanelByString(lpszPanelName);
		return __retVal;
}
/// <summary>
/// search_string is an object here, as in FindFileFirstEx, while FindFirst takes a string.
/// </summary>
public virtual bool  FindFirstEx (object search_string, bool bMatchCase, bool bMatchWholeWord)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("FindFirstEx", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.FindFirstEx(search_string, bMatchCase, bMatchWholeWord);
		return __retVal;
}
public virtual  void SetModulePath (string lpFolderName)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetModulePath", ActiveXInvokeKind.MethodInvoke);
		 ocx.SetModulePath(lpFolderName);
}
/// <summary>
/// Eight arguments are forwarded in order. The image is named by a file path, and alpha and rotate
/// are shorts.
/// </summary>
public virtual bool  AddImageObject (int nPageIndex, float left, float bottom, float width, float height, string bmpFileName, short alpha, short rotate)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("AddImageObject", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.AddImageObject(nPageIndex, left, bottom, width, height, bmpFileName, alpha, rotate);
		return __retVal;
}
/// <summary>
/// Starts a text search over form fields; the returned bool is the control's. No search state is
/// held here.
/// </summary>
public virtual bool  FindFormFieldsTextFirst (string searchstring, bool bMatchCase)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("FindFormFieldsTextFirst", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.FindFormFieldsTextFirst(searchstring, bMatchCase);
		return __retVal;
}
public virtual bool  FindFormFieldsTextNext ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("FindFormFieldsTextNext", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.FindFormFieldsTextNext();
		return __retVal;
}
public virtual bool  SubmitForm (string csDestination)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SubmitForm", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.SubmitForm(csDestination);
		return __retVal;
}
/// <summary>
/// The buffer is typed object and the size is an int, both forwarded unchanged along with the
/// password.
/// </summary>
public virtual bool  OpenBuffer (object buffer, int size, string password)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("OpenBuffer", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.OpenBuffer(buffer, size, password);
		return __retVal;
}
public virtual bool  ExportAnnotsToFDFFile (string fDFFileName)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ExportAnnotsToFDFFile", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.ExportAnnotsToFDFFile(fDFFileName);
		return __retVal;
}
public virtual bool  ImportAnnotsFromFDFFile (string fDFFileName)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ImportAnnotsFromFDFFile", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.ImportAnnotsFromFDFFile(fDFFileName);
		return __retVal;
}
/// <summary>
/// Both the page index and the count are shorts, so page indexes above 32767 cannot be passed here.
/// </summary>
public virtual short  CountHyperLinks (short nPageIndex)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("CountHyperLinks", ActiveXInvokeKind.MethodInvoke);
		short __retVal =  ocx.CountHyperLinks(nPageIndex);
		return __retVal;
}
public virtual  void HighlightHyperLink (short nPageIndex, short nLinkIndex)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("HighlightHyperLink", ActiveXInvokeKind.MethodInvoke);
		 ocx.HighlightHyperLink(nPageIndex, nLinkIndex);
}
/// <summary>
/// The rectangle is returned as top, left, bottom, right, an order different from the other
/// rectangle methods.
/// </summary>
public virtual bool  GetHyperLinkRect (short nPageIndex, short nIndex, ref float top, ref float left, ref float bottom, ref float right)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetHyperLinkRect", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.GetHyperLinkRect(nPageIndex, nIndex, ref top, ref left, ref bottom, ref right);
		return __retVal;
}
/// <summary>
/// Type and data come back as ref strings and the destination as a ref IxlaNia.Link_Dest, all
/// written by the control.
/// </summary>
public virtual bool  GetHyperLinkInfo (short nPageIndex, short nIndex, ref string linktype, ref string linkdata, ref global::IxlaNia.Link_Dest linkdest)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetHyperLinkInfo", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.GetHyperLinkInfo(nPageIndex, nIndex, ref linktype, ref linkdata, ref linkdest);
		return __retVal;
}
public virtual string  GetSelectedText ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetSelectedText", ActiveXInvokeKind.MethodInvoke);
		string __retVal =  ocx.GetSelectedText();
		return __retVal;
}
public virtual  void ShowDocumentInfoDialog ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ShowDocumentInfoDialog", ActiveXInvokeKind.MethodInvoke);
		 ocx.ShowDocumentInfoDialog();
}
public virtual  void ShowDocJsDialog ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ShowDocJsDialog", ActiveXInvokeKind.MethodInvoke);
		 ocx.ShowDocJsDialog();
}
public virtual  void SetContextMenuString (string @string)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetContextMenuString", ActiveXInvokeKind.MethodInvoke);
		 ocx.SetContextMenuString(@string);
}
/// <summary>
/// Returns the saved stream as a plain object, so the caller decides how to use or release it.
/// </summary>
public virtual object  SaveToStream ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SaveToStream", ActiveXInvokeKind.MethodInvoke);
		object __retVal =  ocx.SaveToStream();
		return __retVal;
}
public virtual  void ShowJsConsoleDialog ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ShowJsConsoleDialog", ActiveXInvokeKind.MethodInvoke);
		 ocx.ShowJsConsoleDialog();
}
public virtual  void SetViewRect (float left, float top, float width, float height)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetViewRect", ActiveXInvokeKind.MethodInvoke);
		 ocx.SetViewRect(left, top, width, height);
}
public virtual  void ShowAllPopup (bool bShow)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ShowAllPopup", ActiveXInvokeKind.MethodInvoke);
		 ocx.ShowAllPopup(bShow);
}
public virtual  void SetCurrentLanguage (short languageID)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetCurrentLanguage", ActiveXInvokeKind.MethodInvoke);
		 ocx.SetCurrentLanguage(languageID);
}
/// <summary>
/// The script string goes to the control unchanged, and the bool is its result.
/// </summary>
public virtual bool  RunJScript (string csJS)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("RunJScript", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.RunJScript(csJS);
		return __retVal;
}
public virtual int  GetDocPermissions ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetDocPermissions", ActiveXInvokeKind.MethodInvoke);
		int __retVal =  ocx.GetDocPermissions();
		return __retVal;
}
public virtual int  GetVisibleLeftTopPage ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetVisibleLeftTopPage", ActiveXInvokeKind.MethodInvoke);
		int __retVal =  ocx.GetVisibleLeftTopPage();
		return __retVal;
}
/// <summary>
/// The stream is typed object and forwarded without checks.
/// </summary>
public virtual bool  OpenStream (object stream, string password)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("OpenStream", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.OpenStream(stream, password);
		return __retVal;
}
public virtual  void SetBDrawAnnot (bool bDrawAnnot)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetBDrawAnnot", ActiveXInvokeKind.MethodInvoke);
		 ocx.SetBDrawAnnot(bDrawAnnot);
}
/// <summary>
/// The page index is a short here, unlike GoToPage's int.
/// </summary>
public virtual bool  IsDualPage (short pageIndex)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("IsDualPage", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.IsDualPage(pageIndex);
		return __retVal;
}
/// <summary>
/// The page is a short, and the color is a raw uint with no OLE conversion, unlike
/// FormFieldsHighlightColor.
/// </summary>
public virtual bool  AddWaterMark (short page, string @string, float left, float bottom, short fontSize, uint fontColor, short textmode, short alpha, short rotate)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("AddWaterMark", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.AddWaterMark(page, @string, left, bottom, fontSize, fontColor, textmode, alpha, rotate);
		return __retVal;
}
public virtual bool  ExportPagesToPDF (string lpszPDFFileName, string lpszPageRangeString)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ExportPagesToPDF", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.ExportPagesToPDF(lpszPDFFileName, lpszPageRangeString);
		return __retVal;
}
/// <summary>
/// The rectangle order here is left, top, right, bottom, and pixelFormat is an int passed through
/// unchanged.
/// </summary>
public virtual int  GetBitmap (short nPageIndex, int pixelWidth, int pixelHeight, float rectLeft, float rectTop, float rectRight, float rectBottom, int pixelFormat)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetBitmap", ActiveXInvokeKind.MethodInvoke);
		int __retVal =  ocx.GetBitmap(nPageIndex, pixelWidth, pixelHeight, rectLeft, rectTop, rectRight, rectBottom, pixelFormat);
		return __retVal;
}
public virtual float  GetPageHeight (short nPageIndex)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetPageHeight", ActiveXInvokeKind.MethodInvoke);
		// The explicit cast makes the result float; if the interface already returns float, the
		// cast has no effect.
		float __retVal = (float)ocx.GetPageHeight(nPageIndex);
		return __retVal;
}
public virtual float  GetPageWidth (short nPageIndex)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetPageWidth", ActiveXInvokeKind.MethodInvoke);
		// Same pattern as GetPageHeight, with a short page index, so the largest index that can be
		// passed is 32767.
		float __retVal = (float)ocx.GetPageWidth(nPageIndex);
		return __retVal;
}
public virtual  void GoToNextPage ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GoToNextPage", ActiveXInvokeKind.MethodInvoke);
		 ocx.GoToNextPage();
}
public virtual  void GoToPage (int page_index)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GoToPage", ActiveXInvokeKind.MethodInvoke);
		 ocx.GoToPage(page_index);
}
/// <summary>
/// Both strings are forwarded unchanged, with their parameter names as declared.
/// </summary>
public virtual  void UnLockActiveX (string lisence_id, string unlock_code)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("UnLockActiveX", ActiveXInvokeKind.MethodInvoke);
		 ocx.UnLockActiveX(lisence_id, unlock_code);
}
public virtual  void CloseFile ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("CloseFile", ActiveXInvokeKind.MethodInvoke);
		 ocx.CloseFile();
}
/// <summary>
/// The buffer is an int here, while OpenMemFileForPrinter takes a long.
/// </summary>
public virtual bool  OpenMemFile (int pBuffer, int size, string password)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("OpenMemFile", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.OpenMemFile(pBuffer, size, password);
		return __retVal;
}
public virtual bool  FindNext (bool bSearchDown)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("FindNext", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.FindNext(bSearchDown);
		return __retVal;
}
/// <summary>
/// Walks the outline tree through the control. Together with GetOutlineNextSibling this allows a
/// depth-first walk, and any end-of-list value is whatever the control returns.
/// </summary>
public virtual global::IxlaNia.PDFOutline  GetOutlineFirstChild (global::IxlaNia.PDFOutline outline)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetOutlineFirstChild", ActiveXInvokeKind.MethodInvoke);
		global::IxlaNia.PDFOutline __retVal =  ocx.GetOutlineFirstChild(outline);
		return __retVal;
}
public virtual global::IxlaNia.PDFOutline  GetOutlineNextSibling (global::IxlaNia.PDFOutline outline)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetOutlineNextSibling", ActiveXInvokeKind.MethodInvoke);
		global::IxlaNia.PDFOutline __retVal =  ocx.GetOutlineNextSibling(outline);
		return __retVal;
}
public virtual global::IxlaNia.FindResult  FindFileFirst (string file_path, string search_string, bool bMatchCase, bool bMatchWholeWord)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("FindFileFirst", ActiveXInvokeKind.MethodInvoke);
		global::IxlaNia.FindResult __retVal =  ocx.FindFileFirst(file_path, search_string, bMatchCase, bMatchWholeWord);
		return __retVal;
}
public virtual global::IxlaNia.FindResult  FindFileNext ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("FindFileNext", ActiveXInvokeKind.MethodInvoke);
		global::IxlaNia.FindResult __retVal =  ocx.FindFileNext();
		return __retVal;
}
public virtual bool  GoForwardStack ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GoForwardStack", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.GoForwardStack();
		return __retVal;
}
public virtual bool  GoBackwardStack ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GoBackwardStack", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.GoBackwardStack();
		return __retVal;
}
/// <summary>
/// The mode is passed as an IxlaNia.BrowseMode, while GetLayoutShowMode reports it back as a short.
/// </summary>
public virtual  void SetLayoutShowMode (global::IxlaNia.BrowseMode nShowMode, short nFacingCount)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetLayoutShowMode", ActiveXInvokeKind.MethodInvoke);
		 ocx.SetLayoutShowMode(nShowMode, nFacingCount);
}
public virtual bool  ExistForwardStack ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ExistForwardStack", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.ExistForwardStack();
		return __retVal;
}
public virtual bool  ExistBackwardStack ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ExistBackwardStack", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.ExistBackwardStack();
		return __retVal;
}
public virtual  void PrintWithDialog ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("PrintWithDialog", ActiveXInvokeKind.MethodInvoke);
		 ocx.PrintWithDialog();
}
public virtual  void SetFileStreamOption (bool bFileStream)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SetFileStreamOption", ActiveXInvokeKind.MethodInvoke);
		 ocx.SetFileStreamOption(bFileStream);
}
/// <summary>
/// Returns a short count, which GetToolByIndex uses as its short index type.
/// </summary>
public virtual short  CountTools ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("CountTools", ActiveXInvokeKind.MethodInvoke);
		short __retVal =  ocx.CountTools();
		return __retVal;
}
public virtual string  GetToolByIndex (short nIndex)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetToolByIndex", ActiveXInvokeKind.MethodInvoke);
		string __retVal =  ocx.GetToolByIndex(nIndex);
		return __retVal;
}
public virtual global::IxlaNia.PDFPrinter  OpenFileForPrinter (string file_path)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("OpenFileForPrinter", ActiveXInvokeKind.MethodInvoke);
		global::IxlaNia.PDFPrinter __retVal =  ocx.OpenFileForPrinter(file_path);
		return __retVal;
}
/// <summary>
/// The rectangle here is left, top, right, bottom, unlike RemoveImagesOnPageRect and
/// GetTextByPageRect.
/// </summary>
public virtual  void Highlight (int nPageIndex, float left, float top, float right, float bottom)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("Highlight", ActiveXInvokeKind.MethodInvoke);
		 ocx.Highlight(nPageIndex, left, top, right, bottom);
}
public virtual  void RemoveAllHighlight ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("RemoveAllHighlight", ActiveXInvokeKind.MethodInvoke);
		 ocx.RemoveAllHighlight();
}
/// <summary>
/// The reverse of ConvertClientCoordToPageCoord. The client coordinates are written through ref
/// ints, and the bool is the control's result.
/// </summary>
public virtual bool  ConvertPageCoordToClientCoord (int nPageIndex, float pageX, float pageY, ref int pnClientX, ref int pnClientY)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ConvertPageCoordToClientCoord", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.ConvertPageCoordToClientCoord(nPageIndex, pageX, pageY, ref pnClientX, ref pnClientY);
		return __retVal;
}
public virtual bool  ExportFormToFDFFile (string fDFFileName)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ExportFormToFDFFile", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.ExportFormToFDFFile(fDFFileName);
		return __retVal;
}
public virtual bool  ImportFormFromFDFFile (string fDFFileName)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ImportFormFromFDFFile", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.ImportFormFromFDFFile(fDFFileName);
		return __retVal;
}
/// <summary>
/// A void call, so this wrapper gives no success value; failures surface only as the control
/// reports them.
/// </summary>
public virtual  void SaveAs (string fileName)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SaveAs", ActiveXInvokeKind.MethodInvoke);
		 ocx.SaveAs(fileName);
}
public virtual  void Save ()
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("Save", ActiveXInvokeKind.MethodInvoke);
		 ocx.Save();
}
/// <summary>
/// Takes a string search term and returns the control's bool; continuation by FindNext is tracked
/// by the control.
/// </summary>
public virtual bool  FindFirst (string search_string, bool bMatchCase, bool bMatchWholeWord)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("FindFirst", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.FindFirst(search_string, bMatchCase, bMatchWholeWord);
		return __retVal;
}
public virtual  void SearchAndHighlightAllTextOnPage (string searchstring, bool bMatchCase, bool bMatchWholeWord, int pageNo)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("SearchAndHighlightAllTextOnPage", ActiveXInvokeKind.MethodInvoke);
		 ocx.SearchAndHighlightAllTextOnPage(searchstring, bMatchCase, bMatchWholeWord, pageNo);
}
public virtual  void ShowTitleBar (bool bShow)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ShowTitleBar", ActiveXInvokeKind.MethodInvoke);
		 ocx.ShowTitleBar(bShow);
}
/// <summary>
/// Only a password is passed; the bool comes from the control.
/// </summary>
public virtual bool  OpenCustomFile (string password)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("OpenCustomFile", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.OpenCustomFile(password);
		return __retVal;
}
public virtual  void ShowFormFieldsMessageBar (bool bShow)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ShowFormFieldsMessageBar", ActiveXInvokeKind.MethodInvoke);
		 ocx.ShowFormFieldsMessageBar(bShow);
}
public virtual string  GetPageText (int nPageIndex)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("GetPageText", ActiveXInvokeKind.MethodInvoke);
		string __retVal =  ocx.GetPageText(nPageIndex);
		return __retVal;
}
/// <summary>
/// The password may be any string; both arguments go to the control unchanged, and the bool is its
/// result.
/// </summary>
public virtual bool  OpenFile (string file_path, string password)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("OpenFile", ActiveXInvokeKind.MethodInvoke);
		bool __retVal =  ocx.OpenFile(file_path, password);
		return __retVal;
}
public virtual  void ShowToolbarButton (short nIndex, bool bShow)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ShowToolbarButton", ActiveXInvokeKind.MethodInvoke);
		 ocx.ShowToolbarButton(nIndex, bShow);
}
public virtual  void ShowStatusBar (bool bShow)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ShowStatusBar", ActiveXInvokeKind.MethodInvoke);
		 ocx.ShowStatusBar(bShow);
}
public virtual  void ShowToolBar (bool bShow)
{
 	if (ocx == null)
        throw new InvalidActiveXStateException("ShowToolBar", ActiveXInvokeKind.MethodInvoke);
		 ocx.ShowToolBar(bShow);
}
#endregion
/// <summary>
/// AxHost calls this to hook events. The multicaster has to exist before the ConnectionPointCookie
/// is built, because the cookie connects that object to the control.
/// </summary>
protected override void CreateSink()
{
	try
	{
	   // Passing this lets the sink reach the internal RaiseOn methods below.
	   eventMulticaster = new AxFoxitPDFSDKEventMulticaster(this);
       // Subscribes the sink to the control's _DFoxitPDFSDKEvents connection point. If this
       // throws, the exception is caught below and cookie stays null, so no events arrive.
       cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(IxlaNia._DFoxitPDFSDKEvents));
	}
	catch (Exception)
	{
	}
}
/// <summary>
/// AxHost calls this on teardown to end the event subscription made in CreateSink.
/// </summary>
protected override void DetachSink()
{
	try
	{
	   // If CreateSink never assigned cookie, this dereference throws and the catch below absorbs
	   // it.
	   cookie.Disconnect();
	}
	 catch (Exception)
     {
     }
}
/// <summary>
/// AxHost calls this once the COM object exists. It is the only place ocx is assigned.
/// </summary>
protected override void AttachInterfaces()
{
	try
	{
	   // If GetOcx fails or the cast throws, ocx keeps its previous value, which is null before
	   // the first successful attach.
	   ocx = (IxlaNia._DFoxitPDFSDK)GetOcx();
	}
	catch (Exception)
	{
	}
}
		/// <summary>
		/// Each RaiseOn method checks for subscribers and then invokes the event with the sender
		/// and event object it was given, unchanged.
		/// </summary>
		internal void RaiseOnOnKeyUp(object sender, _DFoxitPDFSDKEvents_OnKeyUpEvent e)
		{
			if (OnKeyUp != null)
				OnKeyUp(sender, e);
		}
		internal void RaiseOnOnMouseDown(object sender, _DFoxitPDFSDKEvents_OnMouseDownEvent e)
		{
			if (OnMouseDown != null)
				OnMouseDown(sender, e);
		}
		internal void RaiseOnOnMouseMove(object sender, _DFoxitPDFSDKEvents_OnMouseMoveEvent e)
		{
			if (OnMouseMove != null)
				OnMouseMove(sender, e);
		}
		internal void RaiseOnOnMouseUp(object sender, _DFoxitPDFSDKEvents_OnMouseUpEvent e)
		{
			if (OnMouseUp != null)
				OnMouseUp(sender, e);
		}
		internal void RaiseOnOnAnnotResizing(object sender, _DFoxitPDFSDKEvents_OnAnnotResizingEvent e)
		{
			if (OnAnnotResizing != null)
				OnAnnotResizing(sender, e);
		}
		internal void RaiseOnOnDrawLineAnnot(object sender, _DFoxitPDFSDKEvents_OnDrawLineAnnotEvent e)
		{
			if (OnDrawLineAnnot != null)
				OnDrawLineAnnot(sender, e);
		}
		internal void RaiseOnOnGetIconFilePath(object sender, _DFoxitPDFSDKEvents_OnGetIconFilePathEvent e)
		{
			if (OnGetIconFilePath != null)
				OnGetIconFilePath(sender, e);
		}
		internal void RaiseOnOnBeforeAnnotDeleted(object sender, _DFoxitPDFSDKEvents_OnBeforeAnnotDeletedEvent e)
		{
			if (OnBeforeAnnotDeleted != null)
				OnBeforeAnnotDeleted(sender, e);
		}
		internal void RaiseOnOnFormFieldModified(object sender, _DFoxitPDFSDKEvents_OnFormFieldModifiedEvent e)
		{
			if (OnFormFieldModified != null)
				OnFormFieldModified(sender, e);
		}
		internal void RaiseOnOnAnnotReplyDeleted(object sender, _DFoxitPDFSDKEvents_OnAnnotReplyDeletedEvent e)
		{
			if (OnAnnotReplyDeleted != null)
				OnAnnotReplyDeleted(sender, e);
		}
		internal void RaiseOnOnAnnotReplyModified(object sender, _DFoxitPDFSDKEvents_OnAnnotReplyModifiedEvent e)
		{
			if (OnAnnotReplyModified != null)
				OnAnnotReplyModified(sender, e);
		}
		internal void RaiseOnOnAnnotLButtonDown(object sender, _DFoxitPDFSDKEvents_OnAnnotLButtonDownEvent e)
		{
			if (OnAnnotLButtonDown != null)
				OnAnnotLButtonDown(sender, e);
		}
		internal void RaiseOnOnAnnotPosChanged(object sender, _DFoxitPDFSDKEvents_OnAnnotPosChangedEvent e)
		{
			if (OnAnnotPosChanged != null)
				OnAnnotPosChanged(sender, e);
		}
		internal void RaiseOnOnAnnotLButtonUp(object sender, _DFoxitPDFSDKEvents_OnAnnotLButtonUpEvent e)
		{
			if (OnAnnotLButtonUp != null)
				OnAnnotLButtonUp(sender, e);
		}
		internal void RaiseOnOnAnnotRButtonDown(object sender, _DFoxitPDFSDKEvents_OnAnnotRButtonDownEvent e)
		{
			if (OnAnnotRButtonDown != null)
				OnAnnotRButtonDown(sender, e);
		}
		internal void RaiseOnOnAnnotRButtonUp(object sender, _DFoxitPDFSDKEvents_OnAnnotRButtonUpEvent e)
		{
			if (OnAnnotRButtonUp != null)
				OnAnnotRButtonUp(sender, e);
		}
		internal void RaiseOnOnAnnotLButtonDbClick(object sender, _DFoxitPDFSDKEvents_OnAnnotLButtonDbClickEvent e)
		{
			if (OnAnnotLButtonDbClick != null)
				OnAnnotLButtonDbClick(sender, e);
		}
		internal void RaiseOnOnAnnotMoving(object sender, _DFoxitPDFSDKEvents_OnAnnotMovingEvent e)
		{
			if (OnAnnotMoving != null)
				OnAnnotMoving(sender, e);
		}
		internal void RaiseOnOnAnnotMouseEnter(object sender, _DFoxitPDFSDKEvents_OnAnnotMouseEnterEvent e)
		{
			if (OnAnnotMouseEnter != null)
				OnAnnotMouseEnter(sender, e);
		}
		internal void RaiseOnOnAnnotMouseExit(object sender, _DFoxitPDFSDKEvents_OnAnnotMouseExitEvent e)
		{
			if (OnAnnotMouseExit != null)
				OnAnnotMouseExit(sender, e);
		}
		internal void RaiseOnOnSetSignatureInfo(object sender, _DFoxitPDFSDKEvents_OnSetSignatureInfoEvent e)
		{
			if (OnSetSignatureInfo != null)
				OnSetSignatureInfo(sender, e);
		}
		internal void RaiseOnOnSigning(object sender, _DFoxitPDFSDKEvents_OnSigningEvent e)
		{
			if (OnSigning != null)
				OnSigning(sender, e);
		}
		internal void RaiseOnOnVerifying(object sender, _DFoxitPDFSDKEvents_OnVerifyingEvent e)
		{
			if (OnVerifying != null)
				OnVerifying(sender, e);
		}
		internal void RaiseOnOnShowSignaturePropertyDialog(object sender, _DFoxitPDFSDKEvents_OnShowSignaturePropertyDialogEvent e)
		{
			if (OnShowSignaturePropertyDialog != null)
				OnShowSignaturePropertyDialog(sender, e);
		}
		/// <summary>
		/// The method name has a single On because the event's own name does not start with On; the
		/// pattern is otherwise the same.
		/// </summary>
		internal void RaiseOnCreateImpression(object sender, _DFoxitPDFSDKEvents_CreateImpressionEvent e)
		{
			if (CreateImpression != null)
				CreateImpression(sender, e);
		}
		internal void RaiseOnOnFetchAsyncFileData(object sender, _DFoxitPDFSDKEvents_OnFetchAsyncFileDataEvent e)
		{
			if (OnFetchAsyncFileData != null)
				OnFetchAsyncFileData(sender, e);
		}
		internal void RaiseOnOnCurPageIndexChanged(object sender, _DFoxitPDFSDKEvents_OnCurPageIndexChangedEvent e)
		{
			if (OnCurPageIndexChanged != null)
				OnCurPageIndexChanged(sender, e);
		}
		internal void RaiseOnOnSigContextMenuIndex(object sender, _DFoxitPDFSDKEvents_OnSigContextMenuIndexEvent e)
		{
			if (OnSigContextMenuIndex != null)
				OnSigContextMenuIndex(sender, e);
		}
		internal void RaiseOnOnPagesContextMenuIndex(object sender, _DFoxitPDFSDKEvents_OnPagesContextMenuIndexEvent e)
		{
			if (OnPagesContextMenuIndex != null)
				OnPagesContextMenuIndex(sender, e);
		}
		internal void RaiseOnOnBookmarkContextMenuIndex(object sender, _DFoxitPDFSDKEvents_OnBookmarkContextMenuIndexEvent e)
		{
			if (OnBookmarkContextMenuIndex != null)
				OnBookmarkContextMenuIndex(sender, e);
		}
		internal void RaiseOnOnFormFieldClick(object sender, _DFoxitPDFSDKEvents_OnFormFieldClickEvent e)
		{
			if (OnFormFieldClick != null)
				OnFormFieldClick(sender, e);
		}
		internal void RaiseOnOnFormFieldKeyDown(object sender, _DFoxitPDFSDKEvents_OnFormFieldKeyDownEvent e)
		{
			if (OnFormFieldKeyDown != null)
				OnFormFieldKeyDown(sender, e);
		}
		internal void RaiseOnOnFormFieldKeyUp(object sender, _DFoxitPDFSDKEvents_OnFormFieldKeyUpEvent e)
		{
			if (OnFormFieldKeyUp != null)
				OnFormFieldKeyUp(sender, e);
		}
		internal void RaiseOnOnSetFocus(object sender, _DFoxitPDFSDKEvents_OnSetFocusEvent e)
		{
			if (OnSetFocus != null)
				OnSetFocus(sender, e);
		}
		internal void RaiseOnOnKillFocus(object sender, _DFoxitPDFSDKEvents_OnKillFocusEvent e)
		{
			if (OnKillFocus != null)
				OnKillFocus(sender, e);
		}
		internal void RaiseOnOnDbClickEx(object sender, _DFoxitPDFSDKEvents_OnDbClickExEvent e)
		{
			if (OnDbClickEx != null)
				OnDbClickEx(sender, e);
		}
		internal void RaiseOnOnRButtonClickEx(object sender, _DFoxitPDFSDKEvents_OnRButtonClickExEvent e)
		{
			if (OnRButtonClickEx != null)
				OnRButtonClickEx(sender, e);
		}
		internal void RaiseOnOnDoGoToEAction(object sender, _DFoxitPDFSDKEvents_OnDoGoToEActionEvent e)
		{
			if (OnDoGoToEAction != null)
				OnDoGoToEAction(sender, e);
		}
		internal void RaiseOnOnDrawCtrlBackground(object sender, _DFoxitPDFSDKEvents_OnDrawCtrlBackgroundEvent e)
		{
			if (OnDrawCtrlBackground != null)
				OnDrawCtrlBackground(sender, e);
		}
		internal void RaiseOnOnCriticalError(object sender, _DFoxitPDFSDKEvents_OnCriticalErrorEvent e)
		{
			if (OnCriticalError != null)
				OnCriticalError(sender, e);
		}
		internal void RaiseOnOnKeyDown(object sender, _DFoxitPDFSDKEvents_OnKeyDownEvent e)
		{
			if (OnKeyDown != null)
				OnKeyDown(sender, e);
		}
		internal void RaiseOnBeforeDraw(object sender, _DFoxitPDFSDKEvents_BeforeDrawEvent e)
		{
			if (BeforeDraw != null)
				BeforeDraw(sender, e);
		}
		internal void RaiseOnAfterDraw(object sender, _DFoxitPDFSDKEvents_AfterDrawEvent e)
		{
			if (AfterDraw != null)
				AfterDraw(sender, e);
		}
		/// <summary>
		/// One of the EventArgs-based events; the sender and arguments are forwarded unchanged.
		/// </summary>
		internal void RaiseOnOnZoomChange(object sender, EventArgs e)
		{
			if (OnZoomChange != null)
				OnZoomChange(sender, e);
		}
		internal void RaiseOnOnPageChange(object sender, EventArgs e)
		{
			if (OnPageChange != null)
				OnPageChange(sender, e);
		}
		internal void RaiseOnOnOpenPassword(object sender, _DFoxitPDFSDKEvents_OnOpenPasswordEvent e)
		{
			if (OnOpenPassword != null)
				OnOpenPassword(sender, e);
		}
		internal void RaiseOnOnHyperLink(object sender, _DFoxitPDFSDKEvents_OnHyperLinkEvent e)
		{
			if (OnHyperLink != null)
				OnHyperLink(sender, e);
		}
		internal void RaiseOnOnSearchProgress(object sender, _DFoxitPDFSDKEvents_OnSearchProgressEvent e)
		{
			if (OnSearchProgress != null)
				OnSearchProgress(sender, e);
		}
		internal void RaiseOnOnOpenDocument(object sender, _DFoxitPDFSDKEvents_OnOpenDocumentEvent e)
		{
			if (OnOpenDocument != null)
				OnOpenDocument(sender, e);
		}
		/// <summary>
		/// Raises CustomFileGetSize with the event object it was given. Any values handlers set on
		/// that object are visible to the caller after this returns.
		/// </summary>
		internal void RaiseOnCustomFileGetSize(object sender, _DFoxitPDFSDKEvents_CustomFileGetSizeEvent e)
		{
			if (CustomFileGetSize != null)
				CustomFileGetSize(sender, e);
		}
		internal void RaiseOnCustomFileGetBlock(object sender, _DFoxitPDFSDKEvents_CustomFileGetBlockEvent e)
		{
			if (CustomFileGetBlock != null)
				CustomFileGetBlock(sender, e);
		}
		internal void RaiseOnOnContextMenuIndex(object sender, _DFoxitPDFSDKEvents_OnContextMenuIndexEvent e)
		{
			if (OnContextMenuIndex != null)
				OnContextMenuIndex(sender, e);
		}
		internal void RaiseOnOnDocumentChange(object sender, EventArgs e)
		{
			if (OnDocumentChange != null)
				OnDocumentChange(sender, e);
		}
		internal void RaiseOnOnClick(object sender, _DFoxitPDFSDKEvents_OnClickEvent e)
		{
			if (OnClick != null)
				OnClick(sender, e);
		}
		internal void RaiseOnOnDbClick(object sender, _DFoxitPDFSDKEvents_OnDbClickEvent e)
		{
			if (OnDbClick != null)
				OnDbClick(sender, e);
		}
		internal void RaiseOnOnRButtonClick(object sender, _DFoxitPDFSDKEvents_OnRButtonClickEvent e)
		{
			if (OnRButtonClick != null)
				OnRButtonClick(sender, e);
		}
		internal void RaiseOnOnCloseDocument(object sender, _DFoxitPDFSDKEvents_OnCloseDocumentEvent e)
		{
			if (OnCloseDocument != null)
				OnCloseDocument(sender, e);
		}
		internal void RaiseOnOnOpenFile(object sender, _DFoxitPDFSDKEvents_OnOpenFileEvent e)
		{
			if (OnOpenFile != null)
				OnOpenFile(sender, e);
		}
		internal void RaiseOnOnDownLoadFinish(object sender, EventArgs e)
		{
			if (OnDownLoadFinish != null)
				OnDownLoadFinish(sender, e);
		}
		internal void RaiseOnFormFieldError(object sender, _DFoxitPDFSDKEvents_FormFieldErrorEvent e)
		{
			if (FormFieldError != null)
				FormFieldError(sender, e);
		}
		internal void RaiseOnOnFilePathInvalidate(object sender, _DFoxitPDFSDKEvents_OnFilePathInvalidateEvent e)
		{
			if (OnFilePathInvalidate != null)
				OnFilePathInvalidate(sender, e);
		}
		internal void RaiseOnOnShowSavePrompt(object sender, _DFoxitPDFSDKEvents_OnShowSavePromptEvent e)
		{
			if (OnShowSavePrompt != null)
				OnShowSavePrompt(sender, e);
		}
		internal void RaiseOnOnErrorOccurred(object sender, _DFoxitPDFSDKEvents_OnErrorOccurredEvent e)
		{
			if (OnErrorOccurred != null)
				OnErrorOccurred(sender, e);
		}
		internal void RaiseOnOnUploadFinish(object sender, _DFoxitPDFSDKEvents_OnUploadFinishEvent e)
		{
			if (OnUploadFinish != null)
				OnUploadFinish(sender, e);
		}
		internal void RaiseOnOnTextHyperLink(object sender, _DFoxitPDFSDKEvents_OnTextHyperLinkEvent e)
		{
			if (OnTextHyperLink != null)
				OnTextHyperLink(sender, e);
		}
		internal void RaiseOnOnAddMenuItemAction(object sender, _DFoxitPDFSDKEvents_OnAddMenuItemActionEvent e)
		{
			if (OnAddMenuItemAction != null)
				OnAddMenuItemAction(sender, e);
		}
		internal void RaiseOnOnExcuteMenuItem(object sender, _DFoxitPDFSDKEvents_OnExcuteMenuItemEvent e)
		{
			if (OnExcuteMenuItem != null)
				OnExcuteMenuItem(sender, e);
		}
		internal void RaiseOnOnDoGoToRAction(object sender, _DFoxitPDFSDKEvents_OnDoGoToRActionEvent e)
		{
			if (OnDoGoToRAction != null)
				OnDoGoToRAction(sender, e);
		}
		/// <summary>
		/// Raises only OnErrorOccured, not the similarly named OnErrorOccurred.
		/// </summary>
		internal void RaiseOnOnErrorOccured(object sender, _DFoxitPDFSDKEvents_OnErrorOccuredEvent e)
		{
			if (OnErrorOccured != null)
				OnErrorOccured(sender, e);
		}
		internal void RaiseOnOnAnnotCreated(object sender, _DFoxitPDFSDKEvents_OnAnnotCreatedEvent e)
		{
			if (OnAnnotCreated != null)
				OnAnnotCreated(sender, e);
		}
		internal void RaiseOnOnAnnotDeleted(object sender, _DFoxitPDFSDKEvents_OnAnnotDeletedEvent e)
		{
			if (OnAnnotDeleted != null)
				OnAnnotDeleted(sender, e);
		}
		internal void RaiseOnOnAnnotModified(object sender, _DFoxitPDFSDKEvents_OnAnnotModifiedEvent e)
		{
			if (OnAnnotModified != null)
				OnAnnotModified(sender, e);
		}
		/// <summary>
		/// The last raise method, following the same null-checked pattern as the others.
		/// </summary>
		internal void RaiseOnOnAnnotReplyCreated(object sender, _DFoxitPDFSDKEvents_OnAnnotReplyCreatedEvent e)
		{
			if (OnAnnotReplyCreated != null)
				OnAnnotReplyCreated(sender, e);
		}
	}
}
