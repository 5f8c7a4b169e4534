/*
 * Declares COM interop classes for a native PDF component: one group manages signature fields and
 * the other extracts text from pages. Each class is a ComImport coclass whose Guid is the CLSID,
 * so creating one with new creates the registered native object. Every member is an extern
 * InternalCall stub with no managed body, and calls pass through the interfaces each class lists.
 * Text access runs as a chain: a document object yields page objects, and a page yields search,
 * selection and link objects. Signing works through a manager that adds or looks up field objects,
 * configures them, and then signs or verifies the document through them.
 */
namespace IxlaNia
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System;

    /// <summary>
    /// ClassInterface None means no class interface is generated, so callers reach these members
    /// through IPDFSignatureField or PDFSignatureField. The DispId values, not the order of
    /// declaration, set each member's late-bound identity, which is why they are out of sequence
    /// here.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType((short) 2), Guid("FC0B8516-7D58-40F7-BCF1-211C85F42337"), ComImport]
    public class PDFSignatureFieldClass : IPDFSignatureField, PDFSignatureField
    {
        
        /// <summary>
        /// Returns a bool from the native side to report whether the call took effect. The other
        /// setters of this class report the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x24)]
        public virtual extern bool SetDefaultContentsLength(int length);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern bool SetAPOptions(int opts);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern bool SetAPText([MarshalAs(UnmanagedType.BStr)] string text);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern bool SetAPImage([MarshalAs(UnmanagedType.BStr)] string ImageFilePath, bool bSetMask, [ComAliasName("stdole.OLE_COLOR")] uint clrMask);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1c)]
        public virtual extern bool GrayPrint(bool bGrayPrint);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern bool SetStatusImage([MarshalAs(UnmanagedType.BStr)] string imagePath, short sState, short sMode, bool bRotate, bool bSetMask, [ComAliasName("stdole.OLE_COLOR")] uint clrMask);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern int GetPageIndex();
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern object GetSourceBuffer();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern int GetSourceBufferLen();
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x10)]
        public virtual extern object GetSignedBuffer();
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern int GetSignedBufferLen();
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x12)]
        public virtual extern bool CreateSignedDoc([MarshalAs(UnmanagedType.Struct)] object signedBuf, int length);
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern bool SetVerifyResult(short sResult);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(20)]
        public virtual extern bool SetCertPath([MarshalAs(UnmanagedType.BStr)] string certPath, [MarshalAs(UnmanagedType.BStr)] string pfxPsw);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x15)]
        public virtual extern bool SetCertData([MarshalAs(UnmanagedType.Struct)] object pCertData, int length, [MarshalAs(UnmanagedType.BStr)] string pfxPsw);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x16)]
        public virtual extern bool SetCertContext(int pCertContext);
        [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern bool SetAPImageData([MarshalAs(UnmanagedType.Struct)] object imageDataBuffer, [MarshalAs(UnmanagedType.BStr)] string imageType, int dataSize, bool bSetMask, [ComAliasName("stdole.OLE_COLOR")] uint clrMask);
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern bool SetStatusImageData([MarshalAs(UnmanagedType.Struct)] object imageDataBuffer, [MarshalAs(UnmanagedType.BStr)] string imageType, int dataSize, short sState, short sMode, bool bRotate, bool bSetMask, [ComAliasName("stdole.OLE_COLOR")] uint clrMask);
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern bool TurnGray(bool bGray);
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern bool TurnBlur(bool bBlur);
        [DispId(0x1b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SetVisible(bool bVisible);
        [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool IsSigned();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern bool SetSignerDN([MarshalAs(UnmanagedType.BStr)] string dn);
        [DispId(0x1d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SetStraddleType(short nType);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(30)]
        public virtual extern bool SetStraddlePos(float fPos);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1f)]
        public virtual extern bool SetStraddleBitmap(short nState, [MarshalAs(UnmanagedType.BStr)] string sFilePath);
        [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern bool SetStraddlePages([MarshalAs(UnmanagedType.BStr)] string sRange);
        [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern bool SetStraddleFirstPagePercent(float fPercent);
        [DispId(0x23), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void Refresh();
        [DispId(0x22), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern bool SetSigFieldAlpha(short alpha);
    }

    /// <summary>
    /// Creates, enumerates, signs and verifies signature fields. Each field it hands out or accepts
    /// is typed as the PDFSignatureField interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComImport, TypeLibType((short) 2), Guid("36123FDE-FEBF-4C36-B45E-069BAE656350")]
    public class PDFSignatureMgrClass : IPDFSignatureMgr, PDFSignatureMgr
    {
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(1)]
        public virtual extern PDFSignatureField Add(int pageIndex, float Left, float Top, float Right, float Bottom);
        /// <summary>
        /// Signs using the given field and writes the result to signedFilePath. bDefault is passed
        /// through as a flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(2)]
        public virtual extern bool SignDocument([MarshalAs(UnmanagedType.Interface)] PDFSignatureField pSigField, [MarshalAs(UnmanagedType.BStr)] string signedFilePath, bool bDefault);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern bool Verify([MarshalAs(UnmanagedType.Interface)] PDFSignatureField pSigField, bool bDefaultVerified);
        /// <summary>
        /// GetCounts and Get(index) together enumerate the fields, with index expected to lie
        /// within the count.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern int GetCounts();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(5)]
        public virtual extern PDFSignatureField Get(int index);
        /// <summary>
        /// Both Clear and Remove take a field object, not an index, so the caller must hold the
        /// field returned by Add or Get.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(6)]
        public virtual extern bool Clear([MarshalAs(UnmanagedType.Interface)] PDFSignatureField pSigField);
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool Remove([MarshalAs(UnmanagedType.Interface)] PDFSignatureField pSigField);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern bool VerifyAll();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern bool InitStraddleValue([MarshalAs(UnmanagedType.Interface)] PDFSignatureField pSigField);
        /// <summary>
        /// Builds a pattern field from an image file, mask settings, Height and Width.
        /// SetCurPatternSigField and CountPatternSigField then select and count these fields by a
        /// short index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(10)]
        public virtual extern bool CreatePatternSigField([MarshalAs(UnmanagedType.BStr)] string ImageFilePath, bool bSetMask, [ComAliasName("stdole.OLE_COLOR")] uint clrMask, float Height, float Width);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern bool SetCurPatternSigField(short nIndex);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(12)]
        public virtual extern short CountPatternSigField();
    }

    /// <summary>
    /// The entry point of the text chain. It gives a page count and loads pages by index.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComImport, TypeLibType((short) 2), Guid("3A4A3F17-6F8A-46C8-85AC-251CAF90BB51")]
    public class PDFTextDocClass : IPDFTextDoc, PDFTextDoc
    {
        
        /// <summary>
        /// Releases the native document through an explicit call. The page, link, search and
        /// selection classes each have a matching Release method for their own objects.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ReleasePDFTextDoc();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(2)]
        public virtual extern PDFTextPage LoadPDFTextPage(int pageIndex);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern int GetPDFTextPageCount();
    }

    /// <summary>
    /// Comes from PDFTextPage.ExtractLinks. CountLinks bounds the linkIndex accepted by GetLink and
    /// GetSelection.
    /// </summary>
    [TypeLibType((short) 2), Guid("1C9A134D-42BD-4658-9D7F-F191D1F89212"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class PDFTextLinkClass : IPDFTextLink, PDFTextLink
    {
        
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern int CountLinks();
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string GetLink(int linkIndex);
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern object GetSelection(int linkIndex);
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ReleaseTextLink();
    }

    /// <summary>
    /// Works on a single loaded page. Character indexes from CountChars, GetCharIndexAtPos and
    /// GetNextCharIndexByDirection feed GetChars, GetCharInfo and SelectByRange.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("C7503990-3728-4A1C-A0E5-089086572CE4"), TypeLibType((short) 2)]
    public class PDFTextPageClass : IPDFTextPage, PDFTextPage
    {
        
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern void ReleasePDFTextPage();
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(2)]
        public virtual extern int CountChars();
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string GetChars(int start, int count);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(4)]
        public virtual extern PDFCharInfo GetCharInfo(int charIndex);
        /// <summary>
        /// Finds the character index at a page position, and tolerance widens the match area. What
        /// is returned when no character is hit is decided natively.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(5)]
        public virtual extern int GetCharIndexAtPos(float x, float y, float tolerance);
        /// <summary>
        /// direction is a short code that the native side interprets.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetNextCharIndexByDirection(int curIndex, short direction);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern PDFTextSelection SelectByRange(int start, int count);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern PDFTextSelection SelectByRectangle(float Left, float Top, float Right, float Bottom);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern PDFTextSearch StartSearch([MarshalAs(UnmanagedType.BStr)] string searchPattern, int flags, int startIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(10)]
        public virtual extern PDFTextLink ExtractLinks();
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern string ExtractPageText();
    }

    /// <summary>
    /// FindNext and FindPrev move the search and report a bool, and GetSelection returns the
    /// current match as a PDFTextSelection.
    /// </summary>
    [Guid("E37EEF0E-E954-47E7-8903-934F72D02D93"), ClassInterface(ClassInterfaceType.None), TypeLibType((short) 2), ComImport]
    public class PDFTextSearchClass : IPDFTextSearch, PDFTextSearch
    {
        
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern void ReleaseTextSearch();
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool FindNext();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern bool FindPrev();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(4)]
        public virtual extern PDFTextSelection GetSelection();
    }

    /// <summary>
    /// A selection is made of pieces. CountPieces bounds the pieceIndex used by GetPieceRect,
    /// GetPieceCharStart and GetPieceCharCount.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType((short) 2), Guid("84CF11A3-C787-492B-936D-2579BF311C30")]
    public class PDFTextSelectionClass : IPDFTextSelection, PDFTextSelection
    {
        
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern void ReleaseTextSelection();
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern object GetBBox();
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(3)]
        public virtual extern string GetChars();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern int CountPieces();
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern object GetPieceRect(int pieceIndex);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(6)]
        public virtual extern int GetPieceCharStart(int pieceIndex);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern int GetPieceCharCount(int pieceIndex);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern object GetBBoxEx();
    }
}
