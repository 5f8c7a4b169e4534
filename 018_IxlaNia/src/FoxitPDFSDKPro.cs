#pragma warning disable 1591

namespace IxlaNia
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	
	/// <summary>
	/// The Guid must equal the server's interface IID. Because the interface is
	/// InterfaceIsIDispatch, the runtime invokes members by DispId, so reordering members here does
	/// not change which server method runs, but changing a DispId does.
	/// </summary>
	[ComImport, Guid("45565ACE-498F-4713-B9BB-3CBE1CD08F3C"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IPDFSignatureField
	{
		[DispId(7)]
		bool SetAPOptions(int opts);

		[DispId(8)]
		bool SetAPText(string text);

		/// <summary>
		/// clrMask is marshaled as an unsigned 32-bit value under the OLE_COLOR alias, as in every
		/// other mask parameter in this file.
		/// </summary>
		[DispId(9)]
		bool SetAPImage(string ImageFilePath, bool bSetMask, [ComAliasName("stdole.OLE_COLOR")] uint clrMask);

		[DispId(10)]
		bool IsSigned();

		[DispId(11)]
		bool SetSignerDN(string dn);

		[DispId(12)]
		bool SetStatusImage(string imagePath, short sState, short sMode, bool bRotate, bool bSetMask, [ComAliasName("stdole.OLE_COLOR")] uint clrMask);

		[DispId(13)]
		int GetPageIndex();

		[DispId(14)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetSourceBuffer();

		[DispId(15)]
		int GetSourceBufferLen();

		[DispId(16)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetSignedBuffer();

		[DispId(17)]
		int GetSignedBufferLen();

		/// <summary>
		/// The buffer goes in as a VARIANT with an explicit length beside it, in the same shape as
		/// the get-buffer and get-length pairs above.
		/// </summary>
		[DispId(18)]
		bool CreateSignedDoc([MarshalAs(UnmanagedType.Struct)] object signedBuf, int length);

		[DispId(19)]
		bool SetVerifyResult(short sResult);

		[DispId(20)]
		bool SetCertPath(string certPath, string pfxPsw);

		[DispId(21)]
		bool SetCertData([MarshalAs(UnmanagedType.Struct)] object pCertData, int length, string pfxPsw);

		[DispId(22)]
		bool SetCertContext(int pCertContext);

		[DispId(23)]
		bool SetAPImageData([MarshalAs(UnmanagedType.Struct)] object imageDataBuffer, string imageType, int dataSize, bool bSetMask, [ComAliasName("stdole.OLE_COLOR")] uint clrMask);

		[DispId(24)]
		bool SetStatusImageData([MarshalAs(UnmanagedType.Struct)] object imageDataBuffer, string imageType, int dataSize, short sState, short sMode, bool bRotate, bool bSetMask, [ComAliasName("stdole.OLE_COLOR")] uint clrMask);

		[DispId(25)]
		bool TurnGray(bool bGray);
		
		[DispId(26)]
		bool TurnBlur(bool bBlur);

		[DispId(27)]
		bool SetVisible(bool bVisible);

		[DispId(28)]
		bool GrayPrint(bool bGrayPrint);

		[DispId(29)]
		bool SetStraddleType(short nType);

		[DispId(30)]
		bool SetStraddlePos(float fPos);

		[DispId(31)]
		bool SetStraddleBitmap(short nState, string sFilePath);

		[DispId(32)]
		bool SetStraddlePages(string sRange);

		[DispId(33)]
		bool SetStraddleFirstPagePercent(float fPercent);

		[DispId(34)]
		bool SetSigFieldAlpha(short alpha);

		[DispId(35)]
		void Refresh();
		
		[DispId(36)]
		bool SetDefaultContentsLength(int length);
	}

	[ComImport, Guid("D37AEDB2-76A6-482F-8486-97246B546940"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IPDFSignatureMgr
	{
		/// <summary>
		/// Returns a signature field object for a page index and four edge coordinates. The
		/// interface pointer comes back wrapped in a runtime callable wrapper.
		/// </summary>
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PDFSignatureField Add(int pageIndex, float Left, float Top, float Right, float Bottom);
		
		/// <summary>
		/// The field passed here would come from Add or Get, the only members in this file that
		/// produce PDFSignatureField objects.
		/// </summary>
		[DispId(2)]
		bool SignDocument([MarshalAs(UnmanagedType.Interface)] PDFSignatureField pSigField, string signedFilePath, bool bDefault);
		
		[DispId(3)]
		bool Verify([MarshalAs(UnmanagedType.Interface)] PDFSignatureField pSigField, bool bDefaultVerified);

		[DispId(4)]
		int GetCounts();

		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PDFSignatureField Get(int index);

		[DispId(6)]
		bool Clear([MarshalAs(UnmanagedType.Interface)] PDFSignatureField pSigField);

		[DispId(7)]
		bool Remove([MarshalAs(UnmanagedType.Interface)] PDFSignatureField pSigField);

		[DispId(8)]
		bool VerifyAll();

		[DispId(9)]
		bool InitStraddleValue([MarshalAs(UnmanagedType.Interface)] PDFSignatureField pSigField);

		[DispId(10)]
		bool CreatePatternSigField(string ImageFilePath, bool bSetMask, [ComAliasName("stdole.OLE_COLOR")] uint clrMask, float Height, float Width);

		[DispId(11)]
		bool SetCurPatternSigField(short nIndex);

		[DispId(12)]
		short CountPatternSigField();
	}


	/// <summary>
	/// This is the entry point of the text chain: LoadPDFTextPage hands back a page object, and
	/// GetPDFTextPageCount gives the count that page indices are taken against.
	/// </summary>
	[ComImport, Guid("96B65989-CC0E-4CCE-8321-2B73ACD59CC3"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IPDFTextDoc
	{
		[DispId(1)]
		void ReleasePDFTextDoc();

		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PDFTextPage LoadPDFTextPage(int pageIndex);

		[DispId(3)]
		int GetPDFTextPageCount();
	}

	/// <summary>
	/// Link lists come from IPDFTextPage.ExtractLinks. GetSelection returns a raw IDispatch object
	/// rather than a typed selection, so the caller has to cast it, for example to
	/// IPDFTextSelection.
	/// </summary>
	[ComImport, Guid("DA51A637-BA8C-48CB-BF51-1AD779B32371"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]	public interface IPDFTextLink
	{
		[DispId(1)]
		int CountLinks();

		[DispId(2)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetLink(int linkIndex);

		[DispId(3)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetSelection(int linkIndex);

		[DispId(4)]
		void ReleaseTextLink();
	}

	/// <summary>
	/// Selections, searches and link lists in this file are all produced by page methods. GetChars,
	/// SelectByRange and StartSearch all take character indices on this page.
	/// </summary>
	[ComImport, Guid("ACBDB169-FD36-41FA-94B8-4A98977600D3"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IPDFTextPage
	{
		[DispId(1)]
		void ReleasePDFTextPage();

		[DispId(2)]
		int CountChars();

		[DispId(3)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetChars(int start, int count);

		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PDFCharInfo GetCharInfo(int charIndex);

		[DispId(5)]
		int GetCharIndexAtPos(float x, float y, float tolerance);

		[DispId(6)]
		int GetNextCharIndexByDirection(int curIndex, short direction);

		[DispId(7)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PDFTextSelection SelectByRange(int start, int count);

		[DispId(8)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PDFTextSelection SelectByRectangle(float Left, float Top, float Right, float Bottom);

		/// <summary>
		/// The returned search object's FindNext and FindPrev report success as bool, and its
		/// GetSelection yields a PDFTextSelection.
		/// </summary>
		[DispId(9)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PDFTextSearch StartSearch(string searchPattern, int flags, int startIndex);

		[DispId(10)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PDFTextLink ExtractLinks();
		
		[DispId(11)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string ExtractPageText();
	}

	[ComImport, Guid("67FA7042-EE3B-4E84-AB22-53A869B11194"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IPDFTextSearch
	{
		[DispId(1)]
		void ReleaseTextSearch();

		[DispId(2)]
		bool FindNext();

		[DispId(3)]
		bool FindPrev();

		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PDFTextSelection GetSelection();
	}

	/// <summary>
	/// Selection objects come from a page, by range or rectangle, or from a search. Bounding boxes
	/// and piece rectangles come back as VARIANTs rather than typed structs.
	/// </summary>
	[ComImport, Guid("A601EACB-7AF1-4C89-A1EC-F3875FC2C43E"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]	public interface IPDFTextSelection
	{
		[DispId(1)]
		void  ReleaseTextSelection();

		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object  GetBBox();

		[DispId(3)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetChars();

		[DispId(4)]
		int CountPieces();

		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object  GetPieceRect(int pieceIndex);

		[DispId(6)]
		int GetPieceCharStart(int pieceIndex);

		[DispId(7)]
		int GetPieceCharCount(int pieceIndex);


		/// <summary>
		/// DispIds here go from 7 to 9. Binding is by number, so a gap is allowed, and 9 must stay
		/// as the server defines it.
		/// </summary>
		[DispId(9)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetBBoxEx();
	}

}
