/*
 * Connects a COM event interface to .NET delegates. An instance implements
 * IxlaNia._DFoxitPDFSDKEvents, so the event source calls its methods. Each method passes its
 * arguments unchanged to the matching public delegate field when that field is set, and does
 * nothing when it is null. The methods share no state except those fields, and callers assign the
 * delegates they need after construction. For by-ref parameters, whatever the delegate writes is
 * what the event source reads back; with no delegate set, the value goes back exactly as it came
 * in.
 */
namespace IxlaNia
{
    /// <summary>
    /// FHidden marks the class as hidden in an exported type library. ClassInterfaceType.None stops
    /// .NET from generating a class interface, so COM clients reach the object only through the
    /// interface it implements. The constructor is internal, so only this assembly can create
    /// instances.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DFoxitPDFSDKEvents_SinkHelper : IxlaNia._DFoxitPDFSDKEvents
    {
        /// <summary>
        /// There is one public delegate field per event method. Each field starts null and is read
        /// again on every call, so assigning or clearing one affects the next event. A field can
        /// hold a combined multicast delegate; every handler then runs in invocation order, and for
        /// ref parameters each later handler sees what the earlier one wrote.
        /// </summary>
        public IxlaNia._DFoxitPDFSDKEvents_OnKeyUpEventHandler m_OnKeyUpDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnMouseDownEventHandler m_OnMouseDownDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnMouseMoveEventHandler m_OnMouseMoveDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnMouseUpEventHandler m_OnMouseUpDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnAnnotResizingEventHandler m_OnAnnotResizingDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnDrawLineAnnotEventHandler m_OnDrawLineAnnotDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnGetIconFilePathEventHandler m_OnGetIconFilePathDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnBeforeAnnotDeletedEventHandler m_OnBeforeAnnotDeletedDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnFormFieldModifiedEventHandler m_OnFormFieldModifiedDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnAnnotReplyDeletedEventHandler m_OnAnnotReplyDeletedDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnAnnotReplyModifiedEventHandler m_OnAnnotReplyModifiedDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnAnnotLButtonDownEventHandler m_OnAnnotLButtonDownDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnAnnotPosChangedEventHandler m_OnAnnotPosChangedDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnAnnotLButtonUpEventHandler m_OnAnnotLButtonUpDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnAnnotRButtonDownEventHandler m_OnAnnotRButtonDownDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnAnnotRButtonUpEventHandler m_OnAnnotRButtonUpDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnAnnotLButtonDbClickEventHandler m_OnAnnotLButtonDbClickDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnAnnotMovingEventHandler m_OnAnnotMovingDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnAnnotMouseEnterEventHandler m_OnAnnotMouseEnterDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnAnnotMouseExitEventHandler m_OnAnnotMouseExitDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnSetSignatureInfoEventHandler m_OnSetSignatureInfoDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnSigningEventHandler m_OnSigningDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnVerifyingEventHandler m_OnVerifyingDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnShowSignaturePropertyDialogEventHandler m_OnShowSignaturePropertyDialogDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_CreateImpressionEventHandler m_CreateImpressionDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnFetchAsyncFileDataEventHandler m_OnFetchAsyncFileDataDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnCurPageIndexChangedEventHandler m_OnCurPageIndexChangedDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnSigContextMenuIndexEventHandler m_OnSigContextMenuIndexDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnPagesContextMenuIndexEventHandler m_OnPagesContextMenuIndexDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnBookmarkContextMenuIndexEventHandler m_OnBookmarkContextMenuIndexDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnFormFieldClickEventHandler m_OnFormFieldClickDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnFormFieldKeyDownEventHandler m_OnFormFieldKeyDownDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnFormFieldKeyUpEventHandler m_OnFormFieldKeyUpDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnSetFocusEventHandler m_OnSetFocusDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnKillFocusEventHandler m_OnKillFocusDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnDbClickExEventHandler m_OnDbClickExDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnRButtonClickExEventHandler m_OnRButtonClickExDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnDoGoToEActionEventHandler m_OnDoGoToEActionDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnDrawCtrlBackgroundEventHandler m_OnDrawCtrlBackgroundDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnCriticalErrorEventHandler m_OnCriticalErrorDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnKeyDownEventHandler m_OnKeyDownDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_BeforeDrawEventHandler m_BeforeDrawDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_AfterDrawEventHandler m_AfterDrawDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnZoomChangeEventHandler m_OnZoomChangeDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnPageChangeEventHandler m_OnPageChangeDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnOpenPasswordEventHandler m_OnOpenPasswordDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnHyperLinkEventHandler m_OnHyperLinkDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnSearchProgressEventHandler m_OnSearchProgressDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnOpenDocumentEventHandler m_OnOpenDocumentDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_CustomFileGetSizeEventHandler m_CustomFileGetSizeDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_CustomFileGetBlockEventHandler m_CustomFileGetBlockDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnContextMenuIndexEventHandler m_OnContextMenuIndexDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnDocumentChangeEventHandler m_OnDocumentChangeDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnClickEventHandler m_OnClickDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnDbClickEventHandler m_OnDbClickDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnRButtonClickEventHandler m_OnRButtonClickDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnCloseDocumentEventHandler m_OnCloseDocumentDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnOpenFileEventHandler m_OnOpenFileDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnDownLoadFinishEventHandler m_OnDownLoadFinishDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_FormFieldErrorEventHandler m_FormFieldErrorDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnFilePathInvalidateEventHandler m_OnFilePathInvalidateDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnShowSavePromptEventHandler m_OnShowSavePromptDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnErrorOccurredEventHandler m_OnErrorOccurredDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnUploadFinishEventHandler m_OnUploadFinishDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnTextHyperLinkEventHandler m_OnTextHyperLinkDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnAddMenuItemActionEventHandler m_OnAddMenuItemActionDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnExcuteMenuItemEventHandler m_OnExcuteMenuItemDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnDoGoToRActionEventHandler m_OnDoGoToRActionDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnErrorOccuredEventHandler m_OnErrorOccuredDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnAnnotCreatedEventHandler m_OnAnnotCreatedDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnAnnotDeletedEventHandler m_OnAnnotDeletedDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnAnnotModifiedEventHandler m_OnAnnotModifiedDelegate;
        public IxlaNia._DFoxitPDFSDKEvents_OnAnnotReplyCreatedEventHandler m_OnAnnotReplyCreatedDelegate;
        /// <summary>
        /// The constructor sets this to zero, and no other code in this class reads or writes it.
        /// Its meaning is left to the code that holds the instance.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Passes the key code and the three modifier flags in the order they arrive. With no
        /// delegate set, the call returns normally and the event source sees no error for the
        /// unhandled event.
        /// </summary>
        public void OnKeyUp(short nKeyCode, bool bShift, bool bCtl, bool bAlt)
        {
            // This null check makes every delegate optional. Invoking a null delegate would throw
            // NullReferenceException back into the event source, so each method checks its field
            // before calling it.
            if ((m_OnKeyUpDelegate != null))
            {
                this.m_OnKeyUpDelegate(nKeyCode, bShift, bCtl, bAlt);
                return;
            }
        }

        /// <summary>
        /// The three mouse methods have the same shape: nFlags and both int positions pass through
        /// untouched. Any reading of the flags or coordinates is up to the handler.
        /// </summary>
        public void OnMouseDown(short nFlags, int xPos, int yPos)
        {
            if ((m_OnMouseDownDelegate != null))
            {
                this.m_OnMouseDownDelegate(nFlags, xPos, yPos);
                return;
            }
        }

        /// <summary>
        /// Mouse moves take the same path as down and up. Nothing here filters or merges repeated
        /// calls, so the handler receives every call the source makes.
        /// </summary>
        public void OnMouseMove(short nFlags, int xPos, int yPos)
        {
            if ((m_OnMouseMoveDelegate != null))
            {
                this.m_OnMouseMoveDelegate(nFlags, xPos, yPos);
                return;
            }
        }

        public void OnMouseUp(short nFlags, int xPos, int yPos)
        {
            if ((m_OnMouseUpDelegate != null))
            {
                this.m_OnMouseUpDelegate(nFlags, xPos, yPos);
                return;
            }
        }

        /// <summary>
        /// pbCancel is by ref, so the handler's final write is copied back to the event source when
        /// this method returns. With no handler the flag goes back as passed: false in stays false
        /// out, true in stays true out.
        /// </summary>
        public void OnAnnotResizing(IxlaNia.PDFAnnot pAnnot, ref bool pbCancel)
        {
            if ((m_OnAnnotResizingDelegate != null))
            {
                this.m_OnAnnotResizingDelegate(pAnnot, ref pbCancel);
                return;
            }
        }

        /// <summary>
        /// All eight values go to the delegate in declaration order with no conversion. Several
        /// share a type (four floats, then two ints around further floats), so reordering them here
        /// would silently change which value the handler sees.
        /// </summary>
        public void OnDrawLineAnnot(float x0, float y0, float x1, float y1, int brushcolor, float brushwidth, int nFillcolor, float dashed)
        {
            if ((m_OnDrawLineAnnotDelegate != null))
            {
                this.m_OnDrawLineAnnotDelegate(x0, y0, x1, y1, brushcolor, brushwidth, nFillcolor, dashed);
                return;
            }
        }

        /// <summary>
        /// filePath is a ref string. A handler can replace it and the new string reaches the event
        /// source. With no handler the original reference, including null, is returned unchanged.
        /// </summary>
        public void OnGetIconFilePath(ref string filePath)
        {
            if ((m_OnGetIconFilePathDelegate != null))
            {
                this.m_OnGetIconFilePathDelegate(ref filePath);
                return;
            }
        }

        /// <summary>
        /// Only the page index and the type are passed, not the annotation object. OnAnnotCreated,
        /// OnAnnotDeleted and OnAnnotModified use the same int pair.
        /// </summary>
        public void OnBeforeAnnotDeleted(int annotPageIndex, int annotType)
        {
            if ((m_OnBeforeAnnotDeletedDelegate != null))
            {
                this.m_OnBeforeAnnotDeletedDelegate(annotPageIndex, annotType);
                return;
            }
        }

        /// <summary>
        /// The form field object is passed straight through. This class does not check it for null
        /// and keeps no reference to it after the call.
        /// </summary>
        public void OnFormFieldModified(IxlaNia.PDFFormField pFormField)
        {
            if ((m_OnFormFieldModifiedDelegate != null))
            {
                this.m_OnFormFieldModifiedDelegate(pFormField);
                return;
            }
        }

        /// <summary>
        /// The reply events add a string id after the page index and type. OnAnnotReplyModified and
        /// OnAnnotReplyCreated take the same three arguments in the same order.
        /// </summary>
        public void OnAnnotReplyDeleted(int annotPageIndex, int annotType, string strIdString)
        {
            if ((m_OnAnnotReplyDeletedDelegate != null))
            {
                this.m_OnAnnotReplyDeletedDelegate(annotPageIndex, annotType, strIdString);
                return;
            }
        }

        public void OnAnnotReplyModified(int annotPageIndex, int annotType, string strIdString)
        {
            if ((m_OnAnnotReplyModifiedDelegate != null))
            {
                this.m_OnAnnotReplyModifiedDelegate(annotPageIndex, annotType, strIdString);
                return;
            }
        }

        /// <summary>
        /// These annotation events pass the object, a float point and a by-ref cancel flag. With a
        /// combined delegate, only the value left by the last handler is copied back. For example,
        /// if the first handler sets bCancel to true and the second sets it to false, the source
        /// reads false.
        /// </summary>
        public void OnAnnotLButtonDown(IxlaNia.PDFAnnot pAnnot, float pointx, float pointy, ref bool bCancel)
        {
            if ((m_OnAnnotLButtonDownDelegate != null))
            {
                this.m_OnAnnotLButtonDownDelegate(pAnnot, pointx, pointy, ref bCancel);
                return;
            }
        }

        /// <summary>
        /// Unlike its neighbours, this event has no cancel flag, so handlers can only observe the
        /// position change.
        /// </summary>
        public void OnAnnotPosChanged(IxlaNia.PDFAnnot pAnnot, float pointx, float pointy)
        {
            if ((m_OnAnnotPosChangedDelegate != null))
            {
                this.m_OnAnnotPosChangedDelegate(pAnnot, pointx, pointy);
                return;
            }
        }

        /// <summary>
        /// Button-up uses the same four-argument shape as button-down. The two share no state here,
        /// so a handler on one does not need a handler on the other.
        /// </summary>
        public void OnAnnotLButtonUp(IxlaNia.PDFAnnot pAnnot, float pointx, float pointy, ref bool bCancel)
        {
            if ((m_OnAnnotLButtonUpDelegate != null))
            {
                this.m_OnAnnotLButtonUpDelegate(pAnnot, pointx, pointy, ref bCancel);
                return;
            }
        }

        /// <summary>
        /// Right-button down and up match the left-button pair argument for argument, each with its
        /// own by-ref cancel flag.
        /// </summary>
        public void OnAnnotRButtonDown(IxlaNia.PDFAnnot pAnnot, float pointx, float pointy, ref bool bCancel)
        {
            if ((m_OnAnnotRButtonDownDelegate != null))
            {
                this.m_OnAnnotRButtonDownDelegate(pAnnot, pointx, pointy, ref bCancel);
                return;
            }
        }

        public void OnAnnotRButtonUp(IxlaNia.PDFAnnot pAnnot, float pointx, float pointy, ref bool bCancel)
        {
            if ((m_OnAnnotRButtonUpDelegate != null))
            {
                this.m_OnAnnotRButtonUpDelegate(pAnnot, pointx, pointy, ref bCancel);
                return;
            }
        }

        /// <summary>
        /// The double-click variant keeps the same shape, so a handler written for the other
        /// annotation button events fits its delegate signature too.
        /// </summary>
        public void OnAnnotLButtonDbClick(IxlaNia.PDFAnnot pAnnot, float pointx, float pointy, ref bool bCancel)
        {
            if ((m_OnAnnotLButtonDbClickDelegate != null))
            {
                this.m_OnAnnotLButtonDbClickDelegate(pAnnot, pointx, pointy, ref bCancel);
                return;
            }
        }

        /// <summary>
        /// Each moving event forwards the current float point. No previous position is kept, so a
        /// handler that needs the distance moved must track it itself.
        /// </summary>
        public void OnAnnotMoving(IxlaNia.PDFAnnot pAnnot, float pointx, float pointy, ref bool bCancel)
        {
            if ((m_OnAnnotMovingDelegate != null))
            {
                this.m_OnAnnotMovingDelegate(pAnnot, pointx, pointy, ref bCancel);
                return;
            }
        }

        /// <summary>
        /// Enter and exit carry only the annotation object, and the handler has nothing to return.
        /// </summary>
        public void OnAnnotMouseEnter(IxlaNia.PDFAnnot pAnnot)
        {
            if ((m_OnAnnotMouseEnterDelegate != null))
            {
                this.m_OnAnnotMouseEnterDelegate(pAnnot);
                return;
            }
        }

        public void OnAnnotMouseExit(IxlaNia.PDFAnnot pAnnot)
        {
            if ((m_OnAnnotMouseExitDelegate != null))
            {
                this.m_OnAnnotMouseExitDelegate(pAnnot);
                return;
            }
        }

        /// <summary>
        /// The three signature events take only the field object. They return void and have no ref
        /// parameter, so the only way a handler can affect anything is through that object.
        /// </summary>
        public void OnSetSignatureInfo(IxlaNia.PDFSignatureField pSignatureField)
        {
            if ((m_OnSetSignatureInfoDelegate != null))
            {
                this.m_OnSetSignatureInfoDelegate(pSignatureField);
                return;
            }
        }

        public void OnSigning(IxlaNia.PDFSignatureField pSignatureField)
        {
            if ((m_OnSigningDelegate != null))
            {
                this.m_OnSigningDelegate(pSignatureField);
                return;
            }
        }

        public void OnVerifying(IxlaNia.PDFSignatureField pSignatureField)
        {
            if ((m_OnVerifyingDelegate != null))
            {
                this.m_OnVerifyingDelegate(pSignatureField);
                return;
            }
        }

        /// <summary>
        /// handled is by ref. The source reads back its value after the last handler runs; with no
        /// handler it gets its own value back.
        /// </summary>
        public void OnShowSignaturePropertyDialog(IxlaNia.PDFSignatureField pSigField, ref bool handled)
        {
            if ((m_OnShowSignaturePropertyDialogDelegate != null))
            {
                this.m_OnShowSignaturePropertyDialogDelegate(pSigField, ref handled);
                return;
            }
        }

        /// <summary>
        /// Only the number is forwarded, with no range check, so zero, negative values or any other
        /// int reach the handler as given.
        /// </summary>
        public void CreateImpression(int impressionNumber)
        {
            if ((m_CreateImpressionDelegate != null))
            {
                this.m_CreateImpressionDelegate(impressionNumber);
                return;
            }
        }

        /// <summary>
        /// offset, buffersize and funcid pass through untouched. This class supplies no data
        /// itself, so with no handler the call just returns.
        /// </summary>
        public void OnFetchAsyncFileData(int offset, int buffersize, int funcid)
        {
            if ((m_OnFetchAsyncFileDataDelegate != null))
            {
                this.m_OnFetchAsyncFileDataDelegate(offset, buffersize, funcid);
                return;
            }
        }

        /// <summary>
        /// Both ints are forwarded as they are; no page range is checked here.
        /// </summary>
        public void OnCurPageIndexChanged(int indexofpage, int channel)
        {
            if ((m_OnCurPageIndexChangedDelegate != null))
            {
                this.m_OnCurPageIndexChangedDelegate(indexofpage, channel);
                return;
            }
        }

        /// <summary>
        /// sigdata arrives as object and is passed on without a cast, so the handler must know its
        /// runtime type. Unlike the pages variant below, it is not by ref and cannot be replaced.
        /// </summary>
        public void OnSigContextMenuIndex(short eachmenuitem, object sigdata)
        {
            if ((m_OnSigContextMenuIndexDelegate != null))
            {
                this.m_OnSigContextMenuIndexDelegate(eachmenuitem, sigdata);
                return;
            }
        }

        /// <summary>
        /// data is a ref object, so a handler can put in a different object, or null, and the event
        /// source receives that replacement.
        /// </summary>
        public void OnPagesContextMenuIndex(short eachmenuitem, ref object data)
        {
            if ((m_OnPagesContextMenuIndexDelegate != null))
            {
                this.m_OnPagesContextMenuIndexDelegate(eachmenuitem, ref data);
                return;
            }
        }

        /// <summary>
        /// The bookmark and plain context-menu events forward only the short item value, with no
        /// data object.
        /// </summary>
        public void OnBookmarkContextMenuIndex(short eachmenuitem)
        {
            if ((m_OnBookmarkContextMenuIndexDelegate != null))
            {
                this.m_OnBookmarkContextMenuIndexDelegate(eachmenuitem);
                return;
            }
        }

        /// <summary>
        /// Click forwards only the field object. Keys arrive through the two methods below, which
        /// can also change the key code.
        /// </summary>
        public void OnFormFieldClick(IxlaNia.PDFFormField pFormField)
        {
            if ((m_OnFormFieldClickDelegate != null))
            {
                this.m_OnFormFieldClickDelegate(pFormField);
                return;
            }
        }

        /// <summary>
        /// nKeyCode is a ref int here, unlike the short passed by value to OnKeyDown and OnKeyUp,
        /// so a handler can change the code the source sees. For example, if a handler writes 0
        /// over an incoming 65, the source reads 0.
        /// </summary>
        public void OnFormFieldKeyDown(IxlaNia.PDFFormField pFormField, ref int nKeyCode)
        {
            if ((m_OnFormFieldKeyDownDelegate != null))
            {
                this.m_OnFormFieldKeyDownDelegate(pFormField, ref nKeyCode);
                return;
            }
        }

        /// <summary>
        /// Key-up has the same by-ref contract as key-down; each has its own field, so setting one
        /// does not cover the other.
        /// </summary>
        public void OnFormFieldKeyUp(IxlaNia.PDFFormField pFormField, ref int nKeyCode)
        {
            if ((m_OnFormFieldKeyUpDelegate != null))
            {
                this.m_OnFormFieldKeyUpDelegate(pFormField, ref nKeyCode);
                return;
            }
        }

        /// <summary>
        /// The focus events carry only the view id. Set and kill have separate delegates.
        /// </summary>
        public void OnSetFocus(int viewId)
        {
            if ((m_OnSetFocusDelegate != null))
            {
                this.m_OnSetFocusDelegate(viewId);
                return;
            }
        }

        public void OnKillFocus(int viewId)
        {
            if ((m_OnKillFocusDelegate != null))
            {
                this.m_OnKillFocusDelegate(viewId);
                return;
            }
        }

        /// <summary>
        /// The Ex click variants add a by-ref handled flag that OnDbClick and OnRButtonClick lack;
        /// OnClick also takes that flag.
        /// </summary>
        public void OnDbClickEx(int viewId, int xPos, int yPos, ref bool handled)
        {
            if ((m_OnDbClickExDelegate != null))
            {
                this.m_OnDbClickExDelegate(viewId, xPos, yPos, ref handled);
                return;
            }
        }

        public void OnRButtonClickEx(int viewId, int xPos, int yPos, ref bool handled)
        {
            if ((m_OnRButtonClickExDelegate != null))
            {
                this.m_OnRButtonClickExDelegate(viewId, xPos, yPos, ref handled);
                return;
            }
        }

        /// <summary>
        /// The url string and the link destination pass through in order. The method returns
        /// nothing, so no answer flows back to the source.
        /// </summary>
        public void OnDoGoToEAction(string url, IxlaNia.Link_Dest linkDest)
        {
            if ((m_OnDoGoToEActionDelegate != null))
            {
                this.m_OnDoGoToEActionDelegate(url, linkDest);
                return;
            }
        }

        /// <summary>
        /// color and the separate r, g, b and a ints are forwarded side by side. No relation
        /// between them is computed or checked here.
        /// </summary>
        public void OnDrawCtrlBackground(int color, int r, int g, int b, int a)
        {
            if ((m_OnDrawCtrlBackgroundDelegate != null))
            {
                this.m_OnDrawCtrlBackgroundDelegate(color, r, g, b, a);
                return;
            }
        }

        /// <summary>
        /// errorLevel arrives as a short and is forwarded without widening or checks.
        /// </summary>
        public void OnCriticalError(string errorMessage, short errorLevel)
        {
            if ((m_OnCriticalErrorDelegate != null))
            {
                this.m_OnCriticalErrorDelegate(errorMessage, errorLevel);
                return;
            }
        }

        /// <summary>
        /// Uses the same argument order as OnKeyUp. The key code is a short passed by value, so a
        /// handler cannot change it.
        /// </summary>
        public void OnKeyDown(short nKeyCode, bool bShift, bool bCtl, bool bAlt)
        {
            if ((m_OnKeyDownDelegate != null))
            {
                this.m_OnKeyDownDelegate(nKeyCode, bShift, bCtl, bAlt);
                return;
            }
        }

        /// <summary>
        /// BeforeDraw and AfterDraw each forward one page index and are independent: a handler on
        /// one runs whether or not the other is set.
        /// </summary>
        public void BeforeDraw(int pageIndex)
        {
            if ((m_BeforeDrawDelegate != null))
            {
                this.m_BeforeDrawDelegate(pageIndex);
                return;
            }
        }

        public void AfterDraw(int pageIndex)
        {
            if ((m_AfterDrawDelegate != null))
            {
                this.m_AfterDrawDelegate(pageIndex);
                return;
            }
        }

        /// <summary>
        /// This event, like OnPageChange, OnDocumentChange and OnDownLoadFinish, carries no data,
        /// so a handler learns only that it fired.
        /// </summary>
        public void OnZoomChange()
        {
            if ((m_OnZoomChangeDelegate != null))
            {
                this.m_OnZoomChangeDelegate();
                return;
            }
        }

        public void OnPageChange()
        {
            if ((m_OnPageChangeDelegate != null))
            {
                this.m_OnPageChangeDelegate();
                return;
            }
        }

        /// <summary>
        /// Both parameters are by ref, so a handler can set strPassword and bCancel together. With
        /// no handler, both go back as passed in.
        /// </summary>
        public void OnOpenPassword(ref string strPassword, ref bool bCancel)
        {
            if ((m_OnOpenPasswordDelegate != null))
            {
                this.m_OnOpenPasswordDelegate(ref strPassword, ref bCancel);
                return;
            }
        }

        /// <summary>
        /// link, url and linkDest are inputs only; cancel is the only value that flows back.
        /// </summary>
        public void OnHyperLink(string link, string url, IxlaNia.Link_Dest linkDest, ref bool cancel)
        {
            if ((m_OnHyperLinkDelegate != null))
            {
                this.m_OnHyperLinkDelegate(link, url, linkDest, ref cancel);
                return;
            }
        }

        /// <summary>
        /// The progress and state ints are forwarded as they are; no range such as 0 to 100 is
        /// enforced here.
        /// </summary>
        public void OnSearchProgress(int nProgress, int nState)
        {
            if ((m_OnSearchProgressDelegate != null))
            {
                this.m_OnSearchProgressDelegate(nProgress, nState);
                return;
            }
        }

        /// <summary>
        /// The path string goes through unchanged and is not checked for null or emptiness.
        /// OnCloseDocument below does the same.
        /// </summary>
        public void OnOpenDocument(string filePath)
        {
            if ((m_OnOpenDocumentDelegate != null))
            {
                this.m_OnOpenDocumentDelegate(filePath);
                return;
            }
        }

        /// <summary>
        /// filesize is by ref, so the handler's write is the size the event source reads back. With
        /// no handler the incoming value returns unchanged.
        /// </summary>
        public void CustomFileGetSize(ref int filesize)
        {
            if ((m_CustomFileGetSizeDelegate != null))
            {
                this.m_CustomFileGetSizeDelegate(ref filesize);
                return;
            }
        }

        /// <summary>
        /// Takes the same offset, size and id triple as OnFetchAsyncFileData, kept in that order,
        /// but through its own delegate field.
        /// </summary>
        public void CustomFileGetBlock(int offset, int size, int funcId)
        {
            if ((m_CustomFileGetBlockDelegate != null))
            {
                this.m_CustomFileGetBlockDelegate(offset, size, funcId);
                return;
            }
        }

        public void OnContextMenuIndex(short eachmenuitem)
        {
            if ((m_OnContextMenuIndexDelegate != null))
            {
                this.m_OnContextMenuIndexDelegate(eachmenuitem);
                return;
            }
        }

        public void OnDocumentChange()
        {
            if ((m_OnDocumentChangeDelegate != null))
            {
                this.m_OnDocumentChangeDelegate();
                return;
            }
        }

        /// <summary>
        /// Unlike OnDbClick and OnRButtonClick, OnClick has a by-ref handled flag, so only this one
        /// can report back to the source.
        /// </summary>
        public void OnClick(int viewId, int xPos, int yPos, ref bool handled)
        {
            if ((m_OnClickDelegate != null))
            {
                this.m_OnClickDelegate(viewId, xPos, yPos, ref handled);
                return;
            }
        }

        public void OnDbClick(int viewId, int xPos, int yPos)
        {
            if ((m_OnDbClickDelegate != null))
            {
                this.m_OnDbClickDelegate(viewId, xPos, yPos);
                return;
            }
        }

        public void OnRButtonClick(int viewId, int xPos, int yPos)
        {
            if ((m_OnRButtonClickDelegate != null))
            {
                this.m_OnRButtonClickDelegate(viewId, xPos, yPos);
                return;
            }
        }

        /// <summary>
        /// Forwards the path string only; this class does not track whether a matching
        /// OnOpenDocument was seen.
        /// </summary>
        public void OnCloseDocument(string filePath)
        {
            if ((m_OnCloseDocumentDelegate != null))
            {
                this.m_OnCloseDocumentDelegate(filePath);
                return;
            }
        }

        /// <summary>
        /// result is a short forwarded unchanged; OnUploadFinish has the same shape.
        /// </summary>
        public void OnOpenFile(short result)
        {
            if ((m_OnOpenFileDelegate != null))
            {
                this.m_OnOpenFileDelegate(result);
                return;
            }
        }

        public void OnDownLoadFinish()
        {
            if ((m_OnDownLoadFinishDelegate != null))
            {
                this.m_OnDownLoadFinishDelegate();
                return;
            }
        }

        /// <summary>
        /// Only the int id is passed, with no message text.
        /// </summary>
        public void FormFieldError(int eventId)
        {
            if ((m_FormFieldErrorDelegate != null))
            {
                this.m_FormFieldErrorDelegate(eventId);
                return;
            }
        }

        /// <summary>
        /// The path is forwarded for the handler to read; it is not by ref, so a handler cannot
        /// supply a replacement path here.
        /// </summary>
        public void OnFilePathInvalidate(string filePath)
        {
            if ((m_OnFilePathInvalidateDelegate != null))
            {
                this.m_OnFilePathInvalidateDelegate(filePath);
                return;
            }
        }

        /// <summary>
        /// Two values come back by ref, the bool and the short result. A handler can set either,
        /// both or neither; any value left alone returns as the source passed it.
        /// </summary>
        public void OnShowSavePrompt(ref bool bShowSaveDlg, ref short result)
        {
            if ((m_OnShowSavePromptDelegate != null))
            {
                this.m_OnShowSavePromptDelegate(ref bShowSaveDlg, ref result);
                return;
            }
        }

        /// <summary>
        /// OnErrorOccurred takes one string. OnErrorOccured below is a separate event with its own
        /// field that takes an int code and a path, so a handler assigned to one does not cover the
        /// other.
        /// </summary>
        public void OnErrorOccurred(string errorInfo)
        {
            if ((m_OnErrorOccurredDelegate != null))
            {
                this.m_OnErrorOccurredDelegate(errorInfo);
                return;
            }
        }

        public void OnUploadFinish(short result)
        {
            if ((m_OnUploadFinishDelegate != null))
            {
                this.m_OnUploadFinishDelegate(result);
                return;
            }
        }

        public void OnTextHyperLink(string uri, ref bool handled)
        {
            if ((m_OnTextHyperLinkDelegate != null))
            {
                this.m_OnTextHyperLinkDelegate(uri, ref handled);
                return;
            }
        }

        /// <summary>
        /// strCid is by ref, so a handler can supply the string the source reads back.
        /// </summary>
        public void OnAddMenuItemAction(ref string strCid)
        {
            if ((m_OnAddMenuItemActionDelegate != null))
            {
                this.m_OnAddMenuItemActionDelegate(ref strCid);
                return;
            }
        }

        /// <summary>
        /// Here strCid is input only, and bHandled is the only value returned.
        /// </summary>
        public void OnExcuteMenuItem(string strCid, ref bool bHandled)
        {
            if ((m_OnExcuteMenuItemDelegate != null))
            {
                this.m_OnExcuteMenuItemDelegate(strCid, ref bHandled);
                return;
            }
        }

        /// <summary>
        /// Takes the same string and Link_Dest pair as OnDoGoToEAction but through its own field,
        /// so each needs its own handler.
        /// </summary>
        public void OnDoGoToRAction(string remotepath, IxlaNia.Link_Dest linkDest)
        {
            if ((m_OnDoGoToRActionDelegate != null))
            {
                this.m_OnDoGoToRActionDelegate(remotepath, linkDest);
                return;
            }
        }

        /// <summary>
        /// errorCode and filepath are forwarded as a pair; no mapping from code to message happens
        /// here.
        /// </summary>
        public void OnErrorOccured(int errorCode, string filepath)
        {
            if ((m_OnErrorOccuredDelegate != null))
            {
                this.m_OnErrorOccuredDelegate(errorCode, filepath);
                return;
            }
        }

        /// <summary>
        /// OnAnnotCreated, OnAnnotDeleted and OnAnnotModified share the page index and type pair
        /// used by OnBeforeAnnotDeleted. Each has its own field, so one handler covers only one
        /// event.
        /// </summary>
        public void OnAnnotCreated(int annotPageIndex, int annotType)
        {
            if ((m_OnAnnotCreatedDelegate != null))
            {
                this.m_OnAnnotCreatedDelegate(annotPageIndex, annotType);
                return;
            }
        }

        public void OnAnnotDeleted(int annotPageIndex, int annotType)
        {
            if ((m_OnAnnotDeletedDelegate != null))
            {
                this.m_OnAnnotDeletedDelegate(annotPageIndex, annotType);
                return;
            }
        }

        public void OnAnnotModified(int annotPageIndex, int annotType)
        {
            if ((m_OnAnnotModifiedDelegate != null))
            {
                this.m_OnAnnotModifiedDelegate(annotPageIndex, annotType);
                return;
            }
        }

        /// <summary>
        /// Completes the reply trio with OnAnnotReplyDeleted and OnAnnotReplyModified; all three
        /// forward the page index, type and id string.
        /// </summary>
        public void OnAnnotReplyCreated(int annotPageIndex, int annotType, string strIdString)
        {
            if ((m_OnAnnotReplyCreatedDelegate != null))
            {
                this.m_OnAnnotReplyCreatedDelegate(annotPageIndex, annotType, strIdString);
                return;
            }
        }

        /// <summary>
        /// Sets every field to its default value explicitly. A new instance therefore ignores all
        /// events until a caller assigns delegates, and its cookie reads zero.
        /// </summary>
        internal _DFoxitPDFSDKEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnKeyUpDelegate = null;
            m_OnMouseDownDelegate = null;
            m_OnMouseMoveDelegate = null;
            m_OnMouseUpDelegate = null;
            m_OnAnnotResizingDelegate = null;
            m_OnDrawLineAnnotDelegate = null;
            m_OnGetIconFilePathDelegate = null;
            m_OnBeforeAnnotDeletedDelegate = null;
            m_OnFormFieldModifiedDelegate = null;
            m_OnAnnotReplyDeletedDelegate = null;
            m_OnAnnotReplyModifiedDelegate = null;
            m_OnAnnotLButtonDownDelegate = null;
            m_OnAnnotPosChangedDelegate = null;
            m_OnAnnotLButtonUpDelegate = null;
            m_OnAnnotRButtonDownDelegate = null;
            m_OnAnnotRButtonUpDelegate = null;
            m_OnAnnotLButtonDbClickDelegate = null;
            m_OnAnnotMovingDelegate = null;
            m_OnAnnotMouseEnterDelegate = null;
            m_OnAnnotMouseExitDelegate = null;
            m_OnSetSignatureInfoDelegate = null;
            m_OnSigningDelegate = null;
            m_OnVerifyingDelegate = null;
            m_OnShowSignaturePropertyDialogDelegate = null;
            m_CreateImpressionDelegate = null;
            m_OnFetchAsyncFileDataDelegate = null;
            m_OnCurPageIndexChangedDelegate = null;
            m_OnSigContextMenuIndexDelegate = null;
            m_OnPagesContextMenuIndexDelegate = null;
            m_OnBookmarkContextMenuIndexDelegate = null;
            m_OnFormFieldClickDelegate = null;
            m_OnFormFieldKeyDownDelegate = null;
            m_OnFormFieldKeyUpDelegate = null;
            m_OnSetFocusDelegate = null;
            m_OnKillFocusDelegate = null;
            m_OnDbClickExDelegate = null;
            m_OnRButtonClickExDelegate = null;
            m_OnDoGoToEActionDelegate = null;
            m_OnDrawCtrlBackgroundDelegate = null;
            m_OnCriticalErrorDelegate = null;
            m_OnKeyDownDelegate = null;
            m_BeforeDrawDelegate = null;
            m_AfterDrawDelegate = null;
            m_OnZoomChangeDelegate = null;
            m_OnPageChangeDelegate = null;
            m_OnOpenPasswordDelegate = null;
            m_OnHyperLinkDelegate = null;
            m_OnSearchProgressDelegate = null;
            m_OnOpenDocumentDelegate = null;
            m_CustomFileGetSizeDelegate = null;
            m_CustomFileGetBlockDelegate = null;
            m_OnContextMenuIndexDelegate = null;
            m_OnDocumentChangeDelegate = null;
            m_OnClickDelegate = null;
            m_OnDbClickDelegate = null;
            m_OnRButtonClickDelegate = null;
            m_OnCloseDocumentDelegate = null;
            m_OnOpenFileDelegate = null;
            m_OnDownLoadFinishDelegate = null;
            m_FormFieldErrorDelegate = null;
            m_OnFilePathInvalidateDelegate = null;
            m_OnShowSavePromptDelegate = null;
            m_OnErrorOccurredDelegate = null;
            m_OnUploadFinishDelegate = null;
            m_OnTextHyperLinkDelegate = null;
            m_OnAddMenuItemActionDelegate = null;
            m_OnExcuteMenuItemDelegate = null;
            m_OnDoGoToRActionDelegate = null;
            m_OnErrorOccuredDelegate = null;
            m_OnAnnotCreatedDelegate = null;
            m_OnAnnotDeletedDelegate = null;
            m_OnAnnotModifiedDelegate = null;
            m_OnAnnotReplyCreatedDelegate = null;
        }
    }
}
