/*
 * Turns each callback of the IxlaNia._DFoxitPDFSDKEvents interface into a .NET event raised on a
 * parent control, and declares delegate types for handlers of those events. Each callback method
 * packs its arguments into a new event-args object, or a plain System.EventArgs when there are
 * none, and passes it to the matching RaiseOn method on the stored parent, with the parent as
 * sender. Callbacks with ref parameters copy the args object's fields back into those parameters
 * after the raise call returns, so handlers can change what goes back to the caller. The parent is
 * the only shared state; it is set once in the constructor and read by every callback.
 */
namespace AxIxlaNia
{
	using System;
	using System.Runtime.InteropServices;
	
	/// <summary>
	/// ClassInterfaceType.None stops the runtime from generating a class interface for COM, so COM
	/// clients see this object only through the event interface it implements.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxFoxitPDFSDKEventMulticaster : IxlaNia._DFoxitPDFSDKEvents
	{
		/// <summary>
		/// Set once by the constructor and used as both target and sender in every callback. The
		/// constructor does not check for null; with a null parent, every callback throws
		/// NullReferenceException when it calls the raise method.
		/// </summary>
		private AxFoxitPDFSDK parent;
		
		/// <summary>
		/// The sink has to be built with its parent before any callback arrives, because no
		/// callback works without it.
		/// </summary>
		public AxFoxitPDFSDKEventMulticaster(AxFoxitPDFSDK parent)
		{
			this.parent = parent;
		}
		
		/// <summary>
		/// The simplest form of the pattern: the arguments go into the args object in the order
		/// they are received and nothing flows back, so a handler's changes to this args object
		/// have no effect on the caller.
		/// </summary>
		public virtual void OnKeyUp(short keyCode, bool shift, bool alt, bool control)
		{
			_DFoxitPDFSDKEvents_OnKeyUpEvent e = new _DFoxitPDFSDKEvents_OnKeyUpEvent(keyCode, shift, alt, control);
			parent.RaiseOnOnKeyUp(parent, e);
		}
		
		public virtual void OnMouseDown(short button, int x, int y)
		{
			_DFoxitPDFSDKEvents_OnMouseDownEvent e = new _DFoxitPDFSDKEvents_OnMouseDownEvent(button, x, y);
			parent.RaiseOnOnMouseDown(parent, e);
		}
		
		public virtual void OnMouseMove(short button, int x, int y)
		{
			_DFoxitPDFSDKEvents_OnMouseMoveEvent e = new _DFoxitPDFSDKEvents_OnMouseMoveEvent(button, x, y);
			parent.RaiseOnOnMouseMove(parent, e);
		}
		
		public virtual void OnMouseUp(short button, int x, int y)
		{
			_DFoxitPDFSDKEvents_OnMouseUpEvent e = new _DFoxitPDFSDKEvents_OnMouseUpEvent(button, x, y);
			parent.RaiseOnOnMouseUp(parent, e);
		}
		
		/// <summary>
		/// Reading e.bDefault after the raise call is what lets a handler's decision reach the
		/// caller; if that line were removed, the caller would always get back the bDefault it
		/// passed in.
		/// </summary>
		public virtual void OnAnnotResizing(IxlaNia.PDFAnnot annot, ref bool bDefault)
		{
			_DFoxitPDFSDKEvents_OnAnnotResizingEvent e = new _DFoxitPDFSDKEvents_OnAnnotResizingEvent(annot, bDefault);
			parent.RaiseOnOnAnnotResizing(parent, e);
			bDefault = e.bDefault;
		}
		
		/// <summary>
		/// The eight values go into the args object in the same order they are received; swapping
		/// start and end coordinates here would reverse the line seen by handlers, and nothing is
		/// returned.
		/// </summary>
		public virtual void OnDrawLineAnnot(float pointStartX, float pointStartY, float pointEndX, float pointEndY, int borderType, float thickness, int color, float opacity)
		{
			_DFoxitPDFSDKEvents_OnDrawLineAnnotEvent e = new _DFoxitPDFSDKEvents_OnDrawLineAnnotEvent(pointStartX, pointStartY, pointEndX, pointEndY, borderType, thickness, color, opacity);
			parent.RaiseOnOnDrawLineAnnot(parent, e);
		}
		
		/// <summary>
		/// Whatever string e.filePath holds once the raise call returns replaces the caller's
		/// filePath, including a null or empty value if a handler sets one.
		/// </summary>
		public virtual void OnGetIconFilePath(ref string filePath)
		{
			_DFoxitPDFSDKEvents_OnGetIconFilePathEvent e = new _DFoxitPDFSDKEvents_OnGetIconFilePathEvent(filePath);
			parent.RaiseOnOnGetIconFilePath(parent, e);
			filePath = e.filePath;
		}
		
		/// <summary>
		/// Kept separate from OnAnnotDeleted further down: each has its own args type and its own
		/// raise method, so handlers of one never see the other.
		/// </summary>
		public virtual void OnBeforeAnnotDeleted(int pageIndex, int annotIndex)
		{
			_DFoxitPDFSDKEvents_OnBeforeAnnotDeletedEvent e = new _DFoxitPDFSDKEvents_OnBeforeAnnotDeletedEvent(pageIndex, annotIndex);
			parent.RaiseOnOnBeforeAnnotDeleted(parent, e);
		}
		
		public virtual void OnFormFieldModified(IxlaNia.PDFFormField pFormField)
		{
			_DFoxitPDFSDKEvents_OnFormFieldModifiedEvent e = new _DFoxitPDFSDKEvents_OnFormFieldModifiedEvent(pFormField);
			parent.RaiseOnOnFormFieldModified(parent, e);
		}
		
		/// <summary>
		/// Reply callbacks pass the reply's replyNM string along with the page and annotation
		/// indices; the reply-deleted, reply-modified and reply-created callbacks each use a
		/// separate raise method.
		/// </summary>
		public virtual void OnAnnotReplyDeleted(int pageIndex, int annotIndex, string replyNM)
		{
			_DFoxitPDFSDKEvents_OnAnnotReplyDeletedEvent e = new _DFoxitPDFSDKEvents_OnAnnotReplyDeletedEvent(pageIndex, annotIndex, replyNM);
			parent.RaiseOnOnAnnotReplyDeleted(parent, e);
		}
		
		public virtual void OnAnnotReplyModified(int pageIndex, int annotIndex, string replyNM)
		{
			_DFoxitPDFSDKEvents_OnAnnotReplyModifiedEvent e = new _DFoxitPDFSDKEvents_OnAnnotReplyModifiedEvent(pageIndex, annotIndex, replyNM);
			parent.RaiseOnOnAnnotReplyModified(parent, e);
		}
		
		/// <summary>
		/// Worked case: the caller passes bDefault true; if e.bDefault is false when
		/// RaiseOnOnAnnotLButtonDown returns, the caller's variable becomes false. The other
		/// annotation mouse callbacks with a ref bDefault copy back the same way.
		/// </summary>
		public virtual void OnAnnotLButtonDown(IxlaNia.PDFAnnot annot, float x, float y, ref bool bDefault)
		{
			_DFoxitPDFSDKEvents_OnAnnotLButtonDownEvent e = new _DFoxitPDFSDKEvents_OnAnnotLButtonDownEvent(annot, x, y, bDefault);
			parent.RaiseOnOnAnnotLButtonDown(parent, e);
			bDefault = e.bDefault;
		}
		
		/// <summary>
		/// Unlike OnAnnotMoving, this callback has no ref flag, so it only reports the new position
		/// and handlers cannot change anything for the caller.
		/// </summary>
		public virtual void OnAnnotPosChanged(IxlaNia.PDFAnnot annot, float x, float y)
		{
			_DFoxitPDFSDKEvents_OnAnnotPosChangedEvent e = new _DFoxitPDFSDKEvents_OnAnnotPosChangedEvent(annot, x, y);
			parent.RaiseOnOnAnnotPosChanged(parent, e);
		}
		
		public virtual void OnAnnotLButtonUp(IxlaNia.PDFAnnot annot, float x, float y, ref bool bDefault)
		{
			_DFoxitPDFSDKEvents_OnAnnotLButtonUpEvent e = new _DFoxitPDFSDKEvents_OnAnnotLButtonUpEvent(annot, x, y, bDefault);
			parent.RaiseOnOnAnnotLButtonUp(parent, e);
			bDefault = e.bDefault;
		}
		
		public virtual void OnAnnotRButtonDown(IxlaNia.PDFAnnot annot, float x, float y, ref bool bDefault)
		{
			_DFoxitPDFSDKEvents_OnAnnotRButtonDownEvent e = new _DFoxitPDFSDKEvents_OnAnnotRButtonDownEvent(annot, x, y, bDefault);
			parent.RaiseOnOnAnnotRButtonDown(parent, e);
			bDefault = e.bDefault;
		}
		
		public virtual void OnAnnotRButtonUp(IxlaNia.PDFAnnot annot, float x, float y, ref bool bDefault)
		{
			_DFoxitPDFSDKEvents_OnAnnotRButtonUpEvent e = new _DFoxitPDFSDKEvents_OnAnnotRButtonUpEvent(annot, x, y, bDefault);
			parent.RaiseOnOnAnnotRButtonUp(parent, e);
			bDefault = e.bDefault;
		}
		
		public virtual void OnAnnotLButtonDbClick(IxlaNia.PDFAnnot annot, float x, float y, ref bool bDefault)
		{
			_DFoxitPDFSDKEvents_OnAnnotLButtonDbClickEvent e = new _DFoxitPDFSDKEvents_OnAnnotLButtonDbClickEvent(annot, x, y, bDefault);
			parent.RaiseOnOnAnnotLButtonDbClick(parent, e);
			bDefault = e.bDefault;
		}
		
		/// <summary>
		/// Like the button callbacks, e.bDefault is copied back after the raise call, which lets a
		/// handler change the flag returned for each move step.
		/// </summary>
		public virtual void OnAnnotMoving(IxlaNia.PDFAnnot annot, float x, float y, ref bool bDefault)
		{
			_DFoxitPDFSDKEvents_OnAnnotMovingEvent e = new _DFoxitPDFSDKEvents_OnAnnotMovingEvent(annot, x, y, bDefault);
			parent.RaiseOnOnAnnotMoving(parent, e);
			bDefault = e.bDefault;
		}
		
		public virtual void OnAnnotMouseEnter(IxlaNia.PDFAnnot annot)
		{
			_DFoxitPDFSDKEvents_OnAnnotMouseEnterEvent e = new _DFoxitPDFSDKEvents_OnAnnotMouseEnterEvent(annot);
			parent.RaiseOnOnAnnotMouseEnter(parent, e);
		}
		
		public virtual void OnAnnotMouseExit(IxlaNia.PDFAnnot annot)
		{
			_DFoxitPDFSDKEvents_OnAnnotMouseExitEvent e = new _DFoxitPDFSDKEvents_OnAnnotMouseExitEvent(annot);
			parent.RaiseOnOnAnnotMouseExit(parent, e);
		}
		
		/// <summary>
		/// The three signature callbacks only forward the field object; none has a ref parameter,
		/// so nothing is copied back.
		/// </summary>
		public virtual void OnSetSignatureInfo(IxlaNia.PDFSignatureField pSignature)
		{
			_DFoxitPDFSDKEvents_OnSetSignatureInfoEvent e = new _DFoxitPDFSDKEvents_OnSetSignatureInfoEvent(pSignature);
			parent.RaiseOnOnSetSignatureInfo(parent, e);
		}
		
		public virtual void OnSigning(IxlaNia.PDFSignatureField pSignature)
		{
			_DFoxitPDFSDKEvents_OnSigningEvent e = new _DFoxitPDFSDKEvents_OnSigningEvent(pSignature);
			parent.RaiseOnOnSigning(parent, e);
		}
		
		public virtual void OnVerifying(IxlaNia.PDFSignatureField pSignature)
		{
			_DFoxitPDFSDKEvents_OnVerifyingEvent e = new _DFoxitPDFSDKEvents_OnVerifyingEvent(pSignature);
			parent.RaiseOnOnVerifying(parent, e);
		}
		
		/// <summary>
		/// bShowProperty is copied back from e after the raise call; a handler that leaves it
		/// unchanged returns the value the caller passed in.
		/// </summary>
		public virtual void OnShowSignaturePropertyDialog(IxlaNia.PDFSignatureField pSignature, ref bool bShowProperty)
		{
			_DFoxitPDFSDKEvents_OnShowSignaturePropertyDialogEvent e = new _DFoxitPDFSDKEvents_OnShowSignaturePropertyDialogEvent(pSignature, bShowProperty);
			parent.RaiseOnOnShowSignaturePropertyDialog(parent, e);
			bShowProperty = e.bShowProperty;
		}
		
		/// <summary>
		/// The raise method name is RaiseOn plus the callback name, so callbacks that already start
		/// with On produce names like RaiseOnOnKeyUp while this one gives RaiseOnCreateImpression;
		/// a renamed callback must keep to that pattern.
		/// </summary>
		public virtual void CreateImpression(int index)
		{
			_DFoxitPDFSDKEvents_CreateImpressionEvent e = new _DFoxitPDFSDKEvents_CreateImpressionEvent(index);
			parent.RaiseOnCreateImpression(parent, e);
		}
		
		/// <summary>
		/// offset, size and curdownidx are forwarded unchecked, so negative or out-of-range values
		/// reach handlers as they are.
		/// </summary>
		public virtual void OnFetchAsyncFileData(int offset, int size, int curdownidx)
		{
			_DFoxitPDFSDKEvents_OnFetchAsyncFileDataEvent e = new _DFoxitPDFSDKEvents_OnFetchAsyncFileDataEvent(offset, size, curdownidx);
			parent.RaiseOnOnFetchAsyncFileData(parent, e);
		}
		
		public virtual void OnCurPageIndexChanged(int curPageIdx, int newPageIdx)
		{
			_DFoxitPDFSDKEvents_OnCurPageIndexChangedEvent e = new _DFoxitPDFSDKEvents_OnCurPageIndexChangedEvent(curPageIdx, newPageIdx);
			parent.RaiseOnOnCurPageIndexChanged(parent, e);
		}
		
		/// <summary>
		/// signatureField is forwarded as an untyped object, unlike the typed PDFSignatureField
		/// used elsewhere; handlers must cast it themselves.
		/// </summary>
		public virtual void OnSigContextMenuIndex(short nIndex, object signatureField)
		{
			_DFoxitPDFSDKEvents_OnSigContextMenuIndexEvent e = new _DFoxitPDFSDKEvents_OnSigContextMenuIndexEvent(nIndex, signatureField);
			parent.RaiseOnOnSigContextMenuIndex(parent, e);
		}
		
		/// <summary>
		/// The object reference is written back after the raise call, so a handler that puts a
		/// different array in e.pageArray replaces the one the caller holds.
		/// </summary>
		public virtual void OnPagesContextMenuIndex(short nIndex, ref object pageArray)
		{
			_DFoxitPDFSDKEvents_OnPagesContextMenuIndexEvent e = new _DFoxitPDFSDKEvents_OnPagesContextMenuIndexEvent(nIndex, pageArray);
			parent.RaiseOnOnPagesContextMenuIndex(parent, e);
			pageArray = e.pageArray;
		}
		
		public virtual void OnBookmarkContextMenuIndex(short nIndex)
		{
			_DFoxitPDFSDKEvents_OnBookmarkContextMenuIndexEvent e = new _DFoxitPDFSDKEvents_OnBookmarkContextMenuIndexEvent(nIndex);
			parent.RaiseOnOnBookmarkContextMenuIndex(parent, e);
		}
		
		public virtual void OnFormFieldClick(IxlaNia.PDFFormField pClickedField)
		{
			_DFoxitPDFSDKEvents_OnFormFieldClickEvent e = new _DFoxitPDFSDKEvents_OnFormFieldClickEvent(pClickedField);
			parent.RaiseOnOnFormFieldClick(parent, e);
		}
		
		/// <summary>
		/// nKey is copied back from e.nKey, so a handler can change the key code the caller
		/// receives; OnFormFieldKeyUp below does the same.
		/// </summary>
		public virtual void OnFormFieldKeyDown(IxlaNia.PDFFormField pFormField, ref int nKey)
		{
			_DFoxitPDFSDKEvents_OnFormFieldKeyDownEvent e = new _DFoxitPDFSDKEvents_OnFormFieldKeyDownEvent(pFormField, nKey);
			parent.RaiseOnOnFormFieldKeyDown(parent, e);
			nKey = e.nKey;
		}
		
		public virtual void OnFormFieldKeyUp(IxlaNia.PDFFormField pFormField, ref int nKey)
		{
			_DFoxitPDFSDKEvents_OnFormFieldKeyUpEvent e = new _DFoxitPDFSDKEvents_OnFormFieldKeyUpEvent(pFormField, nKey);
			parent.RaiseOnOnFormFieldKeyUp(parent, e);
			nKey = e.nKey;
		}
		
		/// <summary>
		/// Window handles and device contexts travel as plain int values here and in the draw
		/// callbacks; nothing is converted before forwarding.
		/// </summary>
		public virtual void OnSetFocus(int hWnd)
		{
			_DFoxitPDFSDKEvents_OnSetFocusEvent e = new _DFoxitPDFSDKEvents_OnSetFocusEvent(hWnd);
			parent.RaiseOnOnSetFocus(parent, e);
		}
		
		public virtual void OnKillFocus(int hWnd)
		{
			_DFoxitPDFSDKEvents_OnKillFocusEvent e = new _DFoxitPDFSDKEvents_OnKillFocusEvent(hWnd);
			parent.RaiseOnOnKillFocus(parent, e);
		}
		
		/// <summary>
		/// The Ex variant differs from OnDbClick only in its ref bRet, which is copied back after
		/// the raise call; OnDbClick returns nothing.
		/// </summary>
		public virtual void OnDbClickEx(int hWnd, int clientX, int clientY, ref bool bRet)
		{
			_DFoxitPDFSDKEvents_OnDbClickExEvent e = new _DFoxitPDFSDKEvents_OnDbClickExEvent(hWnd, clientX, clientY, bRet);
			parent.RaiseOnOnDbClickEx(parent, e);
			bRet = e.bRet;
		}
		
		public virtual void OnRButtonClickEx(int hWnd, int clientX, int clientY, ref bool bRet)
		{
			_DFoxitPDFSDKEvents_OnRButtonClickExEvent e = new _DFoxitPDFSDKEvents_OnRButtonClickExEvent(hWnd, clientX, clientY, bRet);
			parent.RaiseOnOnRButtonClickEx(parent, e);
			bRet = e.bRet;
		}
		
		public virtual void OnDoGoToEAction(string sFilePath, IxlaNia.Link_Dest dest)
		{
			_DFoxitPDFSDKEvents_OnDoGoToEActionEvent e = new _DFoxitPDFSDKEvents_OnDoGoToEActionEvent(sFilePath, dest);
			parent.RaiseOnOnDoGoToEAction(parent, e);
		}
		
		/// <summary>
		/// The device context and the four edges go into the args object unchanged, with no check
		/// that left is below right or top below bottom.
		/// </summary>
		public virtual void OnDrawCtrlBackground(int dc, int left, int top, int right, int bottom)
		{
			_DFoxitPDFSDKEvents_OnDrawCtrlBackgroundEvent e = new _DFoxitPDFSDKEvents_OnDrawCtrlBackgroundEvent(dc, left, top, right, bottom);
			parent.RaiseOnOnDrawCtrlBackground(parent, e);
		}
		
		public virtual void OnCriticalError(string strError, short nFlag)
		{
			_DFoxitPDFSDKEvents_OnCriticalErrorEvent e = new _DFoxitPDFSDKEvents_OnCriticalErrorEvent(strError, nFlag);
			parent.RaiseOnOnCriticalError(parent, e);
		}
		
		public virtual void OnKeyDown(short keyCode, bool shift, bool alt, bool control)
		{
			_DFoxitPDFSDKEvents_OnKeyDownEvent e = new _DFoxitPDFSDKEvents_OnKeyDownEvent(keyCode, shift, alt, control);
			parent.RaiseOnOnKeyDown(parent, e);
		}
		
		public virtual void BeforeDraw(int dc)
		{
			_DFoxitPDFSDKEvents_BeforeDrawEvent e = new _DFoxitPDFSDKEvents_BeforeDrawEvent(dc);
			parent.RaiseOnBeforeDraw(parent, e);
		}
		
		public virtual void AfterDraw(int dc)
		{
			_DFoxitPDFSDKEvents_AfterDrawEvent e = new _DFoxitPDFSDKEvents_AfterDrawEvent(dc);
			parent.RaiseOnAfterDraw(parent, e);
		}
		
		/// <summary>
		/// Events without data get a new System.EventArgs on each call, so handlers receive no
		/// values and nothing is copied back.
		/// </summary>
		public virtual void OnZoomChange()
		{
			System.EventArgs e = new System.EventArgs();
			parent.RaiseOnOnZoomChange(parent, e);
		}
		
		public virtual void OnPageChange()
		{
			System.EventArgs e = new System.EventArgs();
			parent.RaiseOnOnPageChange(parent, e);
		}
		
		/// <summary>
		/// password is written back before cancel; both come from the same args object after the
		/// raise call, so a handler can supply a password, set cancel, or do both.
		/// </summary>
		public virtual void OnOpenPassword(ref string password, ref bool cancel)
		{
			_DFoxitPDFSDKEvents_OnOpenPasswordEvent e = new _DFoxitPDFSDKEvents_OnOpenPasswordEvent(password, cancel);
			parent.RaiseOnOnOpenPassword(parent, e);
			password = e.password;
			cancel = e.cancel;
		}
		
		/// <summary>
		/// Only cancel flows back; linktype, linkdata and dest go to handlers and their changes are
		/// not returned.
		/// </summary>
		public virtual void OnHyperLink(string linktype, string linkdata, IxlaNia.Link_Dest dest, ref bool cancel)
		{
			_DFoxitPDFSDKEvents_OnHyperLinkEvent e = new _DFoxitPDFSDKEvents_OnHyperLinkEvent(linktype, linkdata, dest, cancel);
			parent.RaiseOnOnHyperLink(parent, e);
			cancel = e.cancel;
		}
		
		public virtual void OnSearchProgress(int pageNumber, int pageCount)
		{
			_DFoxitPDFSDKEvents_OnSearchProgressEvent e = new _DFoxitPDFSDKEvents_OnSearchProgressEvent(pageNumber, pageCount);
			parent.RaiseOnOnSearchProgress(parent, e);
		}
		
		public virtual void OnOpenDocument(string filePath)
		{
			_DFoxitPDFSDKEvents_OnOpenDocumentEvent e = new _DFoxitPDFSDKEvents_OnOpenDocumentEvent(filePath);
			parent.RaiseOnOnOpenDocument(parent, e);
		}
		
		/// <summary>
		/// The caller's size is replaced by e.size after the raise call; if no handler changes it,
		/// the caller gets back the value it passed in.
		/// </summary>
		public virtual void CustomFileGetSize(ref int size)
		{
			_DFoxitPDFSDKEvents_CustomFileGetSizeEvent e = new _DFoxitPDFSDKEvents_CustomFileGetSizeEvent(size);
			parent.RaiseOnCustomFileGetSize(parent, e);
			size = e.size;
		}
		
		/// <summary>
		/// pBuf is passed as an int and nothing is copied back, so any data a handler supplies must
		/// go through pBuf itself rather than through the args object.
		/// </summary>
		public virtual void CustomFileGetBlock(int pos, int pBuf, int size)
		{
			_DFoxitPDFSDKEvents_CustomFileGetBlockEvent e = new _DFoxitPDFSDKEvents_CustomFileGetBlockEvent(pos, pBuf, size);
			parent.RaiseOnCustomFileGetBlock(parent, e);
		}
		
		public virtual void OnContextMenuIndex(short nIndex)
		{
			_DFoxitPDFSDKEvents_OnContextMenuIndexEvent e = new _DFoxitPDFSDKEvents_OnContextMenuIndexEvent(nIndex);
			parent.RaiseOnOnContextMenuIndex(parent, e);
		}
		
		public virtual void OnDocumentChange()
		{
			System.EventArgs e = new System.EventArgs();
			parent.RaiseOnOnDocumentChange(parent, e);
		}
		
		/// <summary>
		/// Same copy-back as OnDbClickEx: bRet becomes whatever e.bRet holds once RaiseOnOnClick
		/// returns.
		/// </summary>
		public virtual void OnClick(int hWnd, int clientX, int clientY, ref bool bRet)
		{
			_DFoxitPDFSDKEvents_OnClickEvent e = new _DFoxitPDFSDKEvents_OnClickEvent(hWnd, clientX, clientY, bRet);
			parent.RaiseOnOnClick(parent, e);
			bRet = e.bRet;
		}
		
		public virtual void OnDbClick(int hWnd, int clientX, int clientY)
		{
			_DFoxitPDFSDKEvents_OnDbClickEvent e = new _DFoxitPDFSDKEvents_OnDbClickEvent(hWnd, clientX, clientY);
			parent.RaiseOnOnDbClick(parent, e);
		}
		
		public virtual void OnRButtonClick(int hWnd, int clientX, int clientY)
		{
			_DFoxitPDFSDKEvents_OnRButtonClickEvent e = new _DFoxitPDFSDKEvents_OnRButtonClickEvent(hWnd, clientX, clientY);
			parent.RaiseOnOnRButtonClick(parent, e);
		}
		
		public virtual void OnCloseDocument(string filePath)
		{
			_DFoxitPDFSDKEvents_OnCloseDocumentEvent e = new _DFoxitPDFSDKEvents_OnCloseDocumentEvent(filePath);
			parent.RaiseOnOnCloseDocument(parent, e);
		}
		
		public virtual void OnOpenFile(short error)
		{
			_DFoxitPDFSDKEvents_OnOpenFileEvent e = new _DFoxitPDFSDKEvents_OnOpenFileEvent(error);
			parent.RaiseOnOnOpenFile(parent, e);
		}
		
		public virtual void OnDownLoadFinish()
		{
			System.EventArgs e = new System.EventArgs();
			parent.RaiseOnOnDownLoadFinish(parent, e);
		}
		
		public virtual void FormFieldError(int nErrorCode)
		{
			_DFoxitPDFSDKEvents_FormFieldErrorEvent e = new _DFoxitPDFSDKEvents_FormFieldErrorEvent(nErrorCode);
			parent.RaiseOnFormFieldError(parent, e);
		}
		
		public virtual void OnFilePathInvalidate(string warnString)
		{
			_DFoxitPDFSDKEvents_OnFilePathInvalidateEvent e = new _DFoxitPDFSDKEvents_OnFilePathInvalidateEvent(warnString);
			parent.RaiseOnOnFilePathInvalidate(parent, e);
		}
		
		/// <summary>
		/// Two values flow back, bShow first and then nResult, both read from the args object after
		/// the raise call.
		/// </summary>
		public virtual void OnShowSavePrompt(ref bool bShow, ref short nResult)
		{
			_DFoxitPDFSDKEvents_OnShowSavePromptEvent e = new _DFoxitPDFSDKEvents_OnShowSavePromptEvent(bShow, nResult);
			parent.RaiseOnOnShowSavePrompt(parent, e);
			bShow = e.bShow;
			nResult = e.nResult;
		}
		
		/// <summary>
		/// This callback and OnErrorOccured below differ in spelling and parameters and raise
		/// different events; this one carries only a message string.
		/// </summary>
		public virtual void OnErrorOccurred(string lpszErrorMsg)
		{
			_DFoxitPDFSDKEvents_OnErrorOccurredEvent e = new _DFoxitPDFSDKEvents_OnErrorOccurredEvent(lpszErrorMsg);
			parent.RaiseOnOnErrorOccurred(parent, e);
		}
		
		public virtual void OnUploadFinish(short nRetCode)
		{
			_DFoxitPDFSDKEvents_OnUploadFinishEvent e = new _DFoxitPDFSDKEvents_OnUploadFinishEvent(nRetCode);
			parent.RaiseOnOnUploadFinish(parent, e);
		}
		
		/// <summary>
		/// cancel is copied back after the raise call; csUrl is passed to handlers only.
		/// </summary>
		public virtual void OnTextHyperLink(string csUrl, ref bool cancel)
		{
			_DFoxitPDFSDKEvents_OnTextHyperLinkEvent e = new _DFoxitPDFSDKEvents_OnTextHyperLinkEvent(csUrl, cancel);
			parent.RaiseOnOnTextHyperLink(parent, e);
			cancel = e.cancel;
		}
		
		/// <summary>
		/// The menu item string is replaced by e.pMenuItem after the raise call, so a handler can
		/// rewrite it.
		/// </summary>
		public virtual void OnAddMenuItemAction(ref string pMenuItem)
		{
			_DFoxitPDFSDKEvents_OnAddMenuItemActionEvent e = new _DFoxitPDFSDKEvents_OnAddMenuItemActionEvent(pMenuItem);
			parent.RaiseOnOnAddMenuItemAction(parent, e);
			pMenuItem = e.pMenuItem;
		}
		
		/// <summary>
		/// bResult is copied back; sMenuItem is passed to handlers only.
		/// </summary>
		public virtual void OnExcuteMenuItem(string sMenuItem, ref bool bResult)
		{
			_DFoxitPDFSDKEvents_OnExcuteMenuItemEvent e = new _DFoxitPDFSDKEvents_OnExcuteMenuItemEvent(sMenuItem, bResult);
			parent.RaiseOnOnExcuteMenuItem(parent, e);
			bResult = e.bResult;
		}
		
		public virtual void OnDoGoToRAction(string sFilePath, IxlaNia.Link_Dest dest)
		{
			_DFoxitPDFSDKEvents_OnDoGoToRActionEvent e = new _DFoxitPDFSDKEvents_OnDoGoToRActionEvent(sFilePath, dest);
			parent.RaiseOnOnDoGoToRAction(parent, e);
		}
		
		/// <summary>
		/// Carries an error code as well as a message, and goes to RaiseOnOnErrorOccured, not to
		/// the raise method used by OnErrorOccurred.
		/// </summary>
		public virtual void OnErrorOccured(int errorCode, string errMsg)
		{
			_DFoxitPDFSDKEvents_OnErrorOccuredEvent e = new _DFoxitPDFSDKEvents_OnErrorOccuredEvent(errorCode, errMsg);
			parent.RaiseOnOnErrorOccured(parent, e);
		}
		
		/// <summary>
		/// The created, deleted and modified annotation callbacks pass only page and annotation
		/// indices, never the annotation object itself.
		/// </summary>
		public virtual void OnAnnotCreated(int pageIndex, int annotIndex)
		{
			_DFoxitPDFSDKEvents_OnAnnotCreatedEvent e = new _DFoxitPDFSDKEvents_OnAnnotCreatedEvent(pageIndex, annotIndex);
			parent.RaiseOnOnAnnotCreated(parent, e);
		}
		
		public virtual void OnAnnotDeleted(int pageIndex, int annotIndex)
		{
			_DFoxitPDFSDKEvents_OnAnnotDeletedEvent e = new _DFoxitPDFSDKEvents_OnAnnotDeletedEvent(pageIndex, annotIndex);
			parent.RaiseOnOnAnnotDeleted(parent, e);
		}
		
		public virtual void OnAnnotModified(int pageIndex, int annotIndex)
		{
			_DFoxitPDFSDKEvents_OnAnnotModifiedEvent e = new _DFoxitPDFSDKEvents_OnAnnotModifiedEvent(pageIndex, annotIndex);
			parent.RaiseOnOnAnnotModified(parent, e);
		}
		
		public virtual void OnAnnotReplyCreated(int pageIndex, int annotIndex, string replyNM)
		{
			_DFoxitPDFSDKEvents_OnAnnotReplyCreatedEvent e = new _DFoxitPDFSDKEvents_OnAnnotReplyCreatedEvent(pageIndex, annotIndex, replyNM);
			parent.RaiseOnOnAnnotReplyCreated(parent, e);
		}
	}
	
	/// <summary>
	/// Each delegate takes the sender and one args type; the callbacks above always pass the parent
	/// control as sender, so handlers can cast sender back to it.
	/// </summary>
	public delegate void _DFoxitPDFSDKEvents_AfterDrawEventHandler(object sender, _DFoxitPDFSDKEvents_AfterDrawEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_BeforeDrawEventHandler(object sender, _DFoxitPDFSDKEvents_BeforeDrawEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_CreateImpressionEventHandler(object sender, _DFoxitPDFSDKEvents_CreateImpressionEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_CustomFileGetBlockEventHandler(object sender, _DFoxitPDFSDKEvents_CustomFileGetBlockEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_CustomFileGetSizeEventHandler(object sender, _DFoxitPDFSDKEvents_CustomFileGetSizeEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_FormFieldErrorEventHandler(object sender, _DFoxitPDFSDKEvents_FormFieldErrorEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnAddMenuItemActionEventHandler(object sender, _DFoxitPDFSDKEvents_OnAddMenuItemActionEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnAnnotCreatedEventHandler(object sender, _DFoxitPDFSDKEvents_OnAnnotCreatedEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnAnnotDeletedEventHandler(object sender, _DFoxitPDFSDKEvents_OnAnnotDeletedEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnAnnotLButtonDbClickEventHandler(object sender, _DFoxitPDFSDKEvents_OnAnnotLButtonDbClickEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnAnnotLButtonDownEventHandler(object sender, _DFoxitPDFSDKEvents_OnAnnotLButtonDownEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnAnnotLButtonUpEventHandler(object sender, _DFoxitPDFSDKEvents_OnAnnotLButtonUpEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnAnnotModifiedEventHandler(object sender, _DFoxitPDFSDKEvents_OnAnnotModifiedEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnAnnotMouseEnterEventHandler(object sender, _DFoxitPDFSDKEvents_OnAnnotMouseEnterEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnAnnotMouseExitEventHandler(object sender, _DFoxitPDFSDKEvents_OnAnnotMouseExitEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnAnnotMovingEventHandler(object sender, _DFoxitPDFSDKEvents_OnAnnotMovingEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnAnnotPosChangedEventHandler(object sender, _DFoxitPDFSDKEvents_OnAnnotPosChangedEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnAnnotRButtonDownEventHandler(object sender, _DFoxitPDFSDKEvents_OnAnnotRButtonDownEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnAnnotRButtonUpEventHandler(object sender, _DFoxitPDFSDKEvents_OnAnnotRButtonUpEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnAnnotReplyCreatedEventHandler(object sender, _DFoxitPDFSDKEvents_OnAnnotReplyCreatedEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnAnnotReplyDeletedEventHandler(object sender, _DFoxitPDFSDKEvents_OnAnnotReplyDeletedEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnAnnotReplyModifiedEventHandler(object sender, _DFoxitPDFSDKEvents_OnAnnotReplyModifiedEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnAnnotResizingEventHandler(object sender, _DFoxitPDFSDKEvents_OnAnnotResizingEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnBeforeAnnotDeletedEventHandler(object sender, _DFoxitPDFSDKEvents_OnBeforeAnnotDeletedEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnBookmarkContextMenuIndexEventHandler(object sender, _DFoxitPDFSDKEvents_OnBookmarkContextMenuIndexEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnClickEventHandler(object sender, _DFoxitPDFSDKEvents_OnClickEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnCloseDocumentEventHandler(object sender, _DFoxitPDFSDKEvents_OnCloseDocumentEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnContextMenuIndexEventHandler(object sender, _DFoxitPDFSDKEvents_OnContextMenuIndexEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnCriticalErrorEventHandler(object sender, _DFoxitPDFSDKEvents_OnCriticalErrorEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnCurPageIndexChangedEventHandler(object sender, _DFoxitPDFSDKEvents_OnCurPageIndexChangedEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnDbClickEventHandler(object sender, _DFoxitPDFSDKEvents_OnDbClickEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnDbClickExEventHandler(object sender, _DFoxitPDFSDKEvents_OnDbClickExEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnDoGoToEActionEventHandler(object sender, _DFoxitPDFSDKEvents_OnDoGoToEActionEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnDoGoToRActionEventHandler(object sender, _DFoxitPDFSDKEvents_OnDoGoToRActionEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnDrawCtrlBackgroundEventHandler(object sender, _DFoxitPDFSDKEvents_OnDrawCtrlBackgroundEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnDrawLineAnnotEventHandler(object sender, _DFoxitPDFSDKEvents_OnDrawLineAnnotEvent e);
	
	/// <summary>
	/// This delegate and the next differ only in the spelling of their names and in their args
	/// types; each belongs to its own error event.
	/// </summary>
	public delegate void _DFoxitPDFSDKEvents_OnErrorOccuredEventHandler(object sender, _DFoxitPDFSDKEvents_OnErrorOccuredEvent e);
	
	public delegate void _DFoxitPDFSDKEvents_OnErrorOccurredEventHandler(object sender, _DFoxitPDFSDKEvents_OnErrorOccurredEvent e);
}
