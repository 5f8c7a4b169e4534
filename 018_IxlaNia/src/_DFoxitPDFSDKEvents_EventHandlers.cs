using System;
using System.Runtime.InteropServices;

namespace IxlaNia
{
    /// <summary>
    /// Occurs when an annotation is modified.
    /// </summary>
    /// <param name="pageIndex">Specifiy the current page index which the modified annotation belongs to.</param>
    /// <param name="AnnotIndex">Specify the index of modified annotation.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnAnnotModifiedEventHandler(Int32 pageIndex, Int32 AnnotIndex);

    /// <summary>
    /// Occurs when mouse hovers over an annotation.
    /// </summary>
    /// <param name="Annot">Specify the modified annotation.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnAnnotMouseEnterEventHandler([MarshalAs(UnmanagedType.Interface)] PDFAnnot Annot);

    /// <summary>
    /// Occurs when mouse moves away from an annotation.
    /// </summary>
    /// <param name="Annot">Specify the modified annotation.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnAnnotMouseExitEventHandler([MarshalAs(UnmanagedType.Interface)] PDFAnnot Annot);

    /// <summary>
    /// Occurs when an annotation is trying to move.
    /// This event will occur after the annotation has been moved.
    /// Call PDFAnnot.Move method can move annotation, but the event will not be triggered.
    /// </summary>
    /// <param name="Annot">Specify the annot that was moving.</param>
    /// <param name="x">Delta distance in X axis between current mouse move end position and cursor position when clicking in Y direction in PDF page coordinate.</param>
    /// <param name="y">Delta distance in Y axis between current mouse move end position and cursor position when clicking in Y direction in PDF page coordinate.</param>
    /// <param name="bDefault">Default is true. If false, default system handler would be cancelled, program need to handle it by self.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnAnnotMovingEventHandler([MarshalAs(UnmanagedType.Interface)] PDFAnnot Annot, float x, float y, ref bool bDefault);

    /// <summary>
    /// Occurs when an annotation position changed.
    /// </summary>
    /// <param name="Annot">Specify the modified annotation.</param>
    /// <param name="x">Delta distance in X axis between current annotation end position and last annotation position in PDF page coordinate.</param>
    /// <param name="y">Delta distance in Y axis between current annotation end position and last annotation position in PDF page coordinate.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnAnnotPosChangedEventHandler([MarshalAs(UnmanagedType.Interface)] PDFAnnot Annot, float x, float y);

    /// <summary>
    /// Occurs when annotation selected and right button down.
    /// </summary>
    /// <param name="Annot">The selected annotation.</param>
    /// <param name="x">Right button down position in x direction based on PDF page coordinate.</param>
    /// <param name="y">Right button down position in y direction based on PDF page coordinate.</param>
    /// <param name="bDefault">Under the circumstance to cancel the default handler if need, please put false to the parameter.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnAnnotRButtonDownEventHandler([MarshalAs(UnmanagedType.Interface)] PDFAnnot Annot, float x, float y, ref bool bDefault);

    /// <summary>
    /// Occurs when annotation selected and right button up.
    /// </summary>
    /// <param name="Annot">The selected annotation.</param>
    /// <param name="x">Right button up position in x direction based on PDF page coordinate.</param>
    /// <param name="y">Right button up position in y direction based on PDF page coordinate.</param>
    /// <param name="bDefault">Under the circumstance to cancel the default handler if need, please put false to the parameter.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnAnnotRButtonUpEventHandler([MarshalAs(UnmanagedType.Interface)] PDFAnnot Annot, float x, float y, ref bool bDefault);

    /// <summary>
    /// Occurs after a new reply created.
    /// </summary>   
    /// <param name="pageIndex">The page index that the new reply created on.</param>
    /// <param name="AnnotIndex">The index of the root annotation which the new reply affiliate to.</param>
    /// <param name="replyNM">The reply NM, actually is the replied annotation GUID.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnAnnotReplyCreatedEventHandler(Int32 pageIndex, Int32 AnnotIndex, [MarshalAs(UnmanagedType.BStr)] String replyNM);

    /// <summary>
    /// Occurs after a reply deleted.
    /// </summary>   
    /// <param name="pageIndex">The page index that the reply deleted on.</param>
    /// <param name="AnnotIndex">The index of the root annotation the reply belong to.</param>
    /// <param name="replyNM">The deleted reply NM.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnAnnotReplyDeletedEventHandler(Int32 pageIndex, Int32 AnnotIndex, [MarshalAs(UnmanagedType.BStr)] String replyNM);

    /// <summary>
    /// Occurs after a reply changed.
    /// </summary>   
    /// <param name="pageIndex">The page index that the reply affiliate to.</param>
    /// <param name="AnnotIndex">The index of the root annotation that the reply affiliate to.</param>
    /// <param name="replyNM">The modified reply NM.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnAnnotReplyModifiedEventHandler(Int32 pageIndex, Int32 AnnotIndex, [MarshalAs(UnmanagedType.BStr)] String replyNM);

    /// <summary>
    /// Occurs when an annotation is trying to be resized.
    /// </summary>
    /// <param name="Annot">Specify the annotation that was resizing.</param>
    /// <param name="bDefault">Set false to cancel the default action for this event.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnAnnotResizingEventHandler([MarshalAs(UnmanagedType.Interface)] PDFAnnot Annot, ref bool bDefault);

    /// <summary>
    /// Occurs when an annotation is going to be deleted.
    /// </summary>
    /// <param name="pageIndex">Specify the index of current page which the annotation.</param>
    /// <param name="AnnotIndex">Specifiy the index of the annotation which is going to be deleted.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnBeforeAnnotDeletedEventHandler(Int32 pageIndex, Int32 AnnotIndex);

    /// <summary>
    /// Occurs when a context menu in bookmark was selected.
    /// </summary>
    /// <param name="nIndex">Specify the custom ID that was set to a menu item.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnBookmarkContextMenuIndexEventHandler(Int16 nIndex);

    /// <summary>
    /// Occurs when click on the control.
    /// </summary>
    /// <param name="hWnd">Specify the Windows handle of the control that has been clicked.</param>
    /// <param name="ClientX">Specify the x-coordinate or the client-window.</param>
    /// <param name="ClientY">Specify the y-coordinate or the client-window.</param>
    /// <param name="bRet">Default is false. If set this parameter to true, the next default mouse click event handle will be cancelled.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnClickEventHandler(Int32 hWnd, Int32 ClientX, Int32 ClientY, ref bool bRet);

    /// <summary>
    /// Occurs when close the document.
    /// </summary>
    /// <param name="FilePath">Specify the path of the closed file.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnCloseDocumentEventHandler([MarshalAs(UnmanagedType.BStr)] String FilePath);

    /// <summary>
    /// Occurs when a context menu item was selected.
    /// </summary>
    /// <param name="nIndex">Specify the custom ID that was set to a menu item.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnContextMenuIndexEventHandler(Int16 nIndex);

    /// <summary>
    /// Occurs when error occured.
    /// </summary>
    /// <param name="StrError">Specify the error message.</param>
    /// <param name="nFlag">Specify the error type.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnCriticalErrorEventHandler([MarshalAs(UnmanagedType.BStr)] String StrError, Int16 nFlag);

    /// <summary>
    /// Occurs when a new page was visible on the viewer window.
    /// </summary>
    /// <param name="curPageIdx">Specify the index of the page which is visible currently.</param>
    /// <param name="newPageIdx">Specify the index of the new page which will be visible.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnCurPageIndexChangedEventHandler(Int32 curPageIdx, Int32 newPageIdx);

    /// <summary>
    /// OnDbClick fires when the user double-clicks the mouse on the control in Foxit PDF SDK Control.
    /// </summary>
    /// <param name="hWnd">Specify the Windows handle of the control that has been double-clicked.</param>
    /// <param name="ClientX">Specify the x-coordinate or the client-window.</param>
    /// <param name="ClientY">Specify the y-coordinate or the client-window.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnDbClickEventHandler(Int32 hWnd, Int32 ClientX, Int32 ClientY);

    /// <summary>
    /// OnDbClickEx fires when the user double-clicks the mouse on the control in Foxit PDF SDK Control.
    /// </summary>
    /// <param name="hWnd">Specify the Windows handle of the control that has been double-clicked.</param>
    /// <param name="ClientX">Specify the x-coordinate or the client-window.</param>
    /// <param name="ClientY">Specify the y-coordinate or the client-window.</param>
    /// <param name="bRet">Set to true to cancel the default handling of the double-click.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnDbClickExEventHandler(Int32 hWnd, Int32 ClientX, Int32 ClientY, ref bool bRet);

    /// <summary>
    /// Occurs when select a hyperlink whose action is GOTOE.
    /// </summary>
    /// <param name="sFilePath">Target PDF file name, including path. Target PDF file must be palced in current file folder.</param>
    /// <param name="dest">Destination.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnDoGoToEActionEventHandler([MarshalAs(UnmanagedType.BStr)] String sFilePath, [MarshalAs(UnmanagedType.Interface)] Link_Dest dest);

    /// <summary>
    /// Occurs when select a hyperlink whose action is GOTOR.
    /// </summary>
    /// <param name="sFilePath">Target PDF file name, including path. Target PDF file must be palced in current file folder.</param>
    /// <param name="dest">Destination.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnDoGoToRActionEventHandler([MarshalAs(UnmanagedType.BStr)] String sFilePath, [MarshalAs(UnmanagedType.Interface)] Link_Dest dest);

    /// <summary>
    /// Occurs when document content has changed.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnDocumentChangeEventHandler();

    /// <summary>
    /// Occurs when downloading a file finished.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnDownLoadFinishEventHandler();

    /// <summary>
    /// When the viewer window in the control has been refreshed, this event will be triggered and can be used in many scenarios.
    /// </summary>
    /// <param name="dc">Specify the device context that can be drew from the program.</param>
    /// <param name="Left">Specify the leftmost border in this device context to be drew.</param>
    /// <param name="Top">Specify the topmost border in this device context to be drew.</param>
    /// <param name="Right">Specify the rightmost border in this device context to be drew.</param>
    /// <param name="Bottom">Specify the bottommost border in this device context to be drew.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnDrawCtrlBackgroundEventHandler(Int32 dc, Int32 Left, Int32 Top, Int32 Right, Int32 Bottom);

    /// <summary>
    /// Occurs when trying to draw lines.
    /// </summary>
    /// <param name="pointStartX">Start position in x axis.</param>
    /// <param name="pointStartY">Start position in y axis.</param>
    /// <param name="pointEndX">End position in x axis.</param>
    /// <param name="pointEndY">End position in y axis.</param>
    /// <param name="borderType">Border line type, see <see cref="LineType"/></param>
    /// <param name="Thickness">Line thickness.</param>
    /// <param name="Color">Line color.</param>
    /// <param name="Opacity">Line opacity.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnDrawLineAnnotEventHandler(float pointStartX, float pointStartY, float pointEndX, float pointEndY, Int32 borderType, float Thickness, Int32 Color, float Opacity);

    /// <summary>
    /// Occurs when an error occurred.
    /// </summary>
    /// <param name="errorCode">Specify the error code.</param>
    /// <param name="errMsg">Specify the description of the error.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnErrorOccuredEventHandler(Int32 errorCode, [MarshalAs(UnmanagedType.BStr)] String errMsg);

    /// <summary>
    /// Occurs when an error occurred.
    /// </summary>
    /// <param name="lpszErrorMsg">the error message.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnErrorOccurredEventHandler([MarshalAs(UnmanagedType.BStr)] String lpszErrorMsg);

    /// <summary>
    /// Occurs after user executes a menu item, program is able to process the action based on its unique name.
    /// </summary>
    /// <param name="sMenuItem">The name of the menu item which was executed.</param>
    /// <param name="bResult">If true is returned, the action is completed and no default action is executed; otherwise, default action will be executed.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnExcuteMenuItemEventHandler([MarshalAs(UnmanagedType.BStr)] String sMenuItem, ref bool bResult);

    /// <summary>
    /// Occurs when the control needs a part of an asynchronously loaded file.
    /// </summary>
    /// <param name="offset">File offset.</param>
    /// <param name="size">Download size.</param>
    /// <param name="curdownidx">The position that the file downloaded in the downloaded buffer, this is a kind of queuing download, but you don't need to care it.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnFetchAsyncFileDataEventHandler(Int32 offset, Int32 size, Int32 curdownidx);

    /// <summary>
    /// Occurs when trying to open an invalid URL.
    /// </summary>
    /// <param name="WarnString">The invalid URL path or file path..</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnFilePathInvalidateEventHandler([MarshalAs(UnmanagedType.BStr)] String WarnString);

    /// <summary>
    /// Occurs when a form field(e.g. tick box, radio buttion, or list box )is clicked.
    /// </summary>
    /// <param name="pClickedField">Specify the form field that was clicked.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnFormFieldClickEventHandler([MarshalAs(UnmanagedType.Interface)] PDFFormField pClickedField);

    /// <summary>
    /// Occurs when press a key down on form filed.
    /// </summary>
    /// <param name="pFormField">Specify the form field that was received the action.</param>
    /// <param name="nKey">Control key ID pressed, see VirtualKeyCode.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnFormFieldKeyDownEventHandler([MarshalAs(UnmanagedType.Interface)] PDFFormField pFormField, ref Int32 nKey);

    /// <summary>
    /// Occurs when releasing a key pressed on form filed.
    /// </summary>
    /// <param name="pFormField">Specify the form field that was received the action.</param>
    /// <param name="nKey">Control key ID pressed, see VirtualKeyCode.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnFormFieldKeyUpEventHandler([MarshalAs(UnmanagedType.Interface)] PDFFormField pFormField, ref Int32 nKey);

    /// <summary>
    /// Occurs when the content of a form field was modified.
    /// </summary>
    /// <param name="pFormField">Specify the modified form field.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnFormFieldModifiedEventHandler([MarshalAs(UnmanagedType.Interface)] PDFFormField pFormField);

    /// <summary>
    /// Occurs when getting an icon file path of custom signature icon.
    /// </summary>
    /// <param name="FilePath">Specify the icon file path.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnGetIconFilePathEventHandler([MarshalAs(UnmanagedType.BStr)] ref String FilePath);

    /// <summary>
    /// Occurs when left clicking when hyper link info is found. 
    /// Only when the link type is the 'url_link' or the 'email_link' will the program call this event.
    /// </summary>
    /// <param name="linktype">The type of link; it can be either get 'url_link' or 'email_link'.</param>
    /// <param name="linkdata">The string of link information.</param>
    /// <param name="dest">The details of URI link. This information is special for PDF Files.</param>
    /// <param name="cancel">If cancel is true, the access of hyperlink would be cancelled.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnHyperLinkEventHandler([MarshalAs(UnmanagedType.BStr)] String linktype, [MarshalAs(UnmanagedType.BStr)] String linkdata, [MarshalAs(UnmanagedType.Interface)] Link_Dest dest, ref bool cancel);

    /// <summary>
    /// OnKeyDown fires when the user presses a key while an object or control has focus in Foxit PDF SDK Control.
    /// </summary>
    /// <param name="KeyCode">Specify the key code that was pressed, refer <see cref="VirtualKeyCode"/></param>
    /// <param name="Shift">Specify the SHIFT key is pressed or not.</param>
    /// <param name="Alt">Specify the ALT key is pressed or not.</param>
    /// <param name="Control">Specify the CTRL key is pressed or not.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnKeyDownEventHandler(Int16 KeyCode, bool Shift, bool Alt, bool Control);

    /// <summary>
    /// OnKeyUp fires when release a key pressed on Foxit PDF SDK Control. 
    /// </summary>
    /// <param name="KeyCode">Specify the key code that was pressed, can be VK_LEFT, VK_RIGHT, VK_PRIOR, VK_NEXT, VK_HOME, VK_END, VK_TAB, VK_BACK</param>
    /// <param name="Shift">Specify the SHIFT key is pressed or not.</param>
    /// <param name="Alt">Specify the ALT key is pressed or not.</param>
    /// <param name="Control">Specify the CTRL key is pressed or not.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnKeyUpEventHandler(Int16 KeyCode, bool Shift, bool Alt, bool Control);

    /// <summary>
    /// Occurs when the control loses the input focus.
    /// </summary>
    /// <param name="hWnd">Specify the Windows handle of the control.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnKillFocusEventHandler(Int32 hWnd);

    /// <summary>
    /// OnMouseDown fires when the user presses the mouse button while an object or control has the focus in Foxit PDF SDK Control.
    /// </summary>
    /// <param name="Button">Specify the mouse button that was pressed, could be left mouse button, right mouse button or the middle mouse button.</param>
    /// <param name="x">X-axis position of the mouse cursor in pixels.</param>
    /// <param name="y">Y-axis position of the mouse cursor in pixels.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnMouseDownEventHandler(Int16 Button, [ComAliasName("stdole.OLE_XPOS_PIXELS")] Int32 x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] Int32 y);

    /// <summary>
    /// OnMouseMove fires when the mouse is moved while over an object or control on Foxit PDF SDK Control.
    /// </summary>
    /// <param name="Button">Trigger by the mouse button that was pressed, could be left mouse button, right mouse button and the middle mouse button. It will be 0 if no any mouse button was pressed.</param>
    /// <param name="x">X-axis position in page coordinate.</param>
    /// <param name="y">Y-axis position in page coordinate.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnMouseMoveEventHandler(Int16 Button, [ComAliasName("stdole.OLE_XPOS_PIXELS")] Int32 x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] Int32 y);

    /// <summary>
    /// OnMouseUp fires when the user releases the mouse button while an object or control has the focus in Foxit PDF SDK Control.
    /// </summary>
    /// <param name="Button">Specify the mouse button that was pressed, could be left mouse button, right mouse button or the middle mouse button.</param>
    /// <param name="x">X-axis position in page coordinate.</param>
    /// <param name="y">Y-axis position in page coordinate.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnMouseUpEventHandler(Int16 Button, [ComAliasName("stdole.OLE_XPOS_PIXELS")] Int32 x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] Int32 y);

    /// <summary>
    /// Occurs when open the given PDF file successfully.
    /// </summary>
    /// <param name="FilePath">Specify the path of the opened file.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnOpenDocumentEventHandler([MarshalAs(UnmanagedType.BStr)] String FilePath);

    /// <summary>
    /// Occurs when a file was opened.
    /// </summary>
    /// <param name="Error">Specifies the error that occurred while opening the file.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnOpenFileEventHandler(Int16 Error);

    /// <summary>
    /// Fires when a password is needed to open the file.
    /// </summary>
    /// <param name="Password">Specify the password used for opening the file.</param>
    /// <param name="cancel">Specify whether to cancel this operation.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnOpenPasswordEventHandler([MarshalAs(UnmanagedType.BStr)] ref String Password, ref bool cancel);

    /// <summary>
    /// Occurs when a new page was activated on the view.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnPageChangeEventHandler();

    /// <summary>
    /// Occurs when a context menu in pagemode was selected.
    /// </summary>
    /// <param name="nIndex">Specify the custom ID that was set to a menu item.</param>
    /// <param name="pageArray">Specify the pages that was selected for this action. It's a Int32 index array.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnPagesContextMenuIndexEventHandler(Int16 nIndex, [MarshalAs(UnmanagedType.Struct)] ref Object pageArray);

    /// <summary>
    /// OnRButtonClick fires when the user presses and releases the right mouse button on an object or control in Foxit PDF SDK Control.
    /// </summary>
    /// <param name="hWnd">Specify the Windows handle of the control that has been clicked with the right mouse button.</param>
    /// <param name="ClientX">Specifies the x-coordinate or the client-window.</param>
    /// <param name="ClientY">Specifies the y-coordinate or the client-window.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnRButtonClickEventHandler(Int32 hWnd, Int32 ClientX, Int32 ClientY);

    /// <summary>
    /// OnRButtonClickEx fires when the user presses and releases the right mouse button on an object or control in Foxit PDF SDK Control.
    /// </summary>
    /// <param name="hWnd">Specify the Windows handle of the control that has been clicked with the right mouse button.</param>
    /// <param name="ClientX">Specifies the x-coordinate or the client-window.</param>
    /// <param name="ClientY">Specifies the y-coordinate or the client-window.</param>
    /// <param name="bRet">Set to true to cancel the default handling of the right click.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnRButtonClickExEventHandler(Int32 hWnd, Int32 ClientX, Int32 ClientY, ref bool bRet);

    /// <summary>
    /// Occurs when search progress changed.
    /// </summary>
    /// <param name="pageNumber">Specify the current page index.</param>
    /// <param name="PageCount">Specify the total page count in the document.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnSearchProgressEventHandler(Int32 pageNumber, Int32 PageCount);

    /// <summary>
    /// Occurs when the control has gotten the input focus.
    /// </summary>
    /// <param name="hWnd">Specify the Windows handle of the control.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnSetFocusEventHandler(Int32 hWnd);

    /// <summary>
    /// Occurs when trying to set digital signature message.
    /// </summary>
    /// <param name="pSignature">The digital signature message.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnSetSignatureInfoEventHandler([MarshalAs(UnmanagedType.Interface)] PDFSignatureField pSignature);

    /// <summary>
    /// Occurs when document need show save prompt dialog.
    /// </summary>
    /// <param name="bShow">Set to false to prevent showing save dialog.</param>
    /// <param name="nResult">Specify the dialog result. 100 or 6(or PRV_DIALOG_RES_YES) means yes; 101 or 7(or PRV_DIALOG_RES_NO) means no; 2(or PRV_DIALOG_RES_CANCEL) means cancel.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnShowSavePromptEventHandler(ref bool bShow, ref Int16 nResult);

    /// <summary>
    /// Occurs when the signature property dialog is show.
    /// </summary>
    /// <param name="pSignature">The signature the show the property.</param>
    /// <param name="bShowProperty">If false the property dialog will be ignored.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnShowSignaturePropertyDialogEventHandler([MarshalAs(UnmanagedType.Interface)] PDFSignatureField pSignature, ref bool bShowProperty);

    /// <summary>
    /// Occurs when a context menu in digital signature was selected.
    /// </summary>
    /// <param name="nIndex">Specify the custom ID that was set to a menu item.</param>
    /// <param name="SignatureField">Specify the digital signature field.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnSigContextMenuIndexEventHandler(Int16 nIndex, [MarshalAs(UnmanagedType.IDispatch)] Object SignatureField);

    /// <summary>
    /// Occurs when trying to sign a digital signature.
    /// </summary>
    /// <param name="pSignature">The signature to be signed.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnSigningEventHandler([MarshalAs(UnmanagedType.Interface)] PDFSignatureField pSignature);

    /// <summary>
    /// Occurs when mouse click on a quad of link , this event will be invoked in SDK internal.
    /// </summary>
    /// <param name="csUrl">The URL referenced by the quad of text.</param>
    /// <param name="cancel">Set to true to cancel the program continuing find more URLs in pages.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnTextHyperLinkEventHandler([MarshalAs(UnmanagedType.BStr)] string csUrl, ref bool cancel);

    /// <summary>
    /// Occurs when completed or failed uploaded a file.
    /// </summary>
    /// <param name="nRetCode">Specifiy the result code of upload.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnUploadFinishEventHandler(Int16 nRetCode);

    /// <summary>
    /// Occurs when trying to verify a digital signature.
    /// </summary>
    /// <param name="pSignature">The signature to be verified.</param>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnVerifyingEventHandler([MarshalAs(UnmanagedType.Interface)] PDFSignatureField pSignature);

    /// <summary>
    /// Occurs when the zoom scale changed.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFoxitPDFSDKEvents_OnZoomChangeEventHandler();
}
