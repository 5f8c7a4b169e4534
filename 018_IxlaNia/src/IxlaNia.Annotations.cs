/*
 * Declares managed COM interop bindings for a PDF annotation component: one IDispatch-based
 * formatting interface, four ComImport classes, and two enums. None of the extern methods has a
 * managed body. Each one is marked InternalCall with runtime code type, so the CLR forwards the
 * call to the COM object behind the wrapper. The wrappers link to one another: an annotation
 * returns a reply list, a reply returns its children and its parent, and an action returns a
 * destination. Strings cross as BSTRs, colors as 32-bit OLE_COLOR values, and enums as their
 * underlying integers.
 */
namespace IxlaNia
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// InterfaceType value 2 is ComInterfaceType.InterfaceIsIDispatch, so every call goes through
    /// IDispatch and is matched by the DispId on the member, not by where it is declared. The
    /// DispIds must match the component's, but the members can be reordered freely.
    /// </summary>
    [ComImport, Guid("7BEA6F23-7D41-4595-A68F-BBA2DF12EFBC"), TypeLibType((short) 0x1000), InterfaceType((short) 2)]
    public interface IPDFormatTool
    {
        /// <summary>
        /// The font name is marshalled as a BSTR in both directions. For GetFontName, the interop
        /// layer copies the returned BSTR into a managed string.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        void SetFontName([MarshalAs(UnmanagedType.BStr)] string FontName);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFontName();
        /// <summary>
        /// Size, character spacing and horizontal scale are single-precision floats passed through
        /// unchanged. No managed code checks their range.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        void SetFontSize(float FontSize);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig, DispId(4)]
        float GetFontSize();
        /// <summary>
        /// ComAliasName only records the type library alias stdole.OLE_COLOR, and the value itself
        /// is a plain uint. In an RGB OLE_COLOR, red is the lowest byte, so pure red is 0x000000FF
        /// and pure blue is 0x00FF0000.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void SetFontColor([ComAliasName("stdole.OLE_COLOR")] uint FontColor);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint GetFontColor();
        /// <summary>
        /// Border and fill colors use the same OLE_COLOR layout as the font color.
        /// </summary>
        [PreserveSig, DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetBorderColor([ComAliasName("stdole.OLE_COLOR")] uint Color);
        [PreserveSig, DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint GetBorderColor();
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        void SetFillColor([ComAliasName("stdole.OLE_COLOR")] uint FillColor);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig, DispId(10)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint GetFillColor();
        [DispId(11), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetFontBold(bool FontBold);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig, DispId(12)]
        bool GetFontBold();
        /// <summary>
        /// This getter and GetFontItalicEnable have no setter in this interface, unlike GetFontBold
        /// and GetFontItalic, which pair with SetFontBold and SetFontItalic.
        /// </summary>
        [DispId(13), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool GetFontBoldEnable();
        [DispId(14), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetFontItalic(bool FontItalic);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
        bool GetFontItalic();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig, DispId(0x10)]
        bool GetFontItalicEnable();
        /// <summary>
        /// The AlignStyle value crosses as its underlying integer, so its member values have to
        /// line up with the ones the component expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x11), PreserveSig]
        void SetAlign(AlignStyle Style);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12)]
        AlignStyle GetAlign();
        /// <summary>
        /// DispIds 0x13 and 20 (which is 0x14) are consecutive even though they are written in
        /// different bases. Hex and decimal are mixed throughout, so compare the numbers, not the
        /// spelling, when adding a member, to avoid reusing an id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig, DispId(0x13)]
        float GetCharSpace();
        [DispId(20), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetCharSpace(float CharSpace);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)]
        void SetCharHorzScale(float CharHorzScale);
        [DispId(0x16), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        float GetCharHorzScale();
    }

    /// <summary>
    /// The members take the implicit values MARKED = 0 and UNMARKED = 1. Those integers are what
    /// GetMarkedState and SetMarkedState exchange, so inserting or reordering members changes the
    /// meaning of every value sent or received.
    /// </summary>
    [Guid("67EF47DC-B7F3-4934-A3C8-2357B0EF4C52")]
    public enum MarkState
    {
        MARKED,
        UNMARKED
    }

    /// <summary>
    /// ClassInterface value 0 is ClassInterfaceType.None, so no class interface is generated and
    /// callers use IPDFAction or PDFAction. Because the class is ComImport, constructing it with
    /// new asks COM for an instance of the class id in its Guid.
    /// </summary>
    [Guid("3CA8105A-569E-4C9F-98F5-21AE3158DD11"), TypeLibType((short) 2), ClassInterface((short) 0), ComImport]
    public class PDFActionClass : IPDFAction, PDFAction
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        public virtual extern string GetURIPath();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2), PreserveSig]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetFilePath();
        /// <summary>
        /// This has the same name and empty parameter list as object.GetType, so on a
        /// PDFActionClass reference it hides that method and returns the component's int. Cast to
        /// object to get the runtime System.Type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3), PreserveSig]
        public virtual extern int GetType();
        /// <summary>
        /// The result comes back as a COM interface pointer wrapped as Link_Dest. Link_DestClass is
        /// the ComImport class that implements that interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [PreserveSig, DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern Link_Dest GetDest();
    }

    /// <summary>
    /// Groups several kinds of operation on one annotation object: text and popup state, geometry,
    /// marked, review and migration states, media and file attachment, link actions, the reply
    /// tree, and a private string flag. Most setters return an int that the caller receives
    /// unchanged. SetLinkGoToAction, SetLinkURLAction and SetPrivateFlag return nothing, so they
    /// report no result.
    /// </summary>
    [ClassInterface((short) 0), Guid("E49C6BE8-F176-4491-A31A-A869356D5571"), TypeLibType((short) 2), ComImport]
    public class PDFAnnotClass : IPDFAnnot, PDFAnnot
    {
        /// <summary>
        /// Like PDFActionClass.GetType, this hides object.GetType on references of this class type,
        /// but it returns a string here.
        /// </summary>
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetType();
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x11)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSubType();
        [return: MarshalAs(UnmanagedType.BStr)]
        [PreserveSig, DispId(0x12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string GetContents();
        [PreserveSig, DispId(0x13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int SetContents([MarshalAs(UnmanagedType.BStr)] string Contents);
        /// <summary>
        /// A managed bool crosses an IDispatch call as VARIANT_BOOL, where true is -1 and false is
        /// 0. The marshaller converts it in both directions.
        /// </summary>
        [PreserveSig, DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsPopupOpen();
        [PreserveSig, DispId(0x15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int SetPopupOpen(bool Open);
        [PreserveSig, DispId(0x16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool HasPopup();
        /// <summary>
        /// All four parameters are ref, so the caller must initialize them before the call, and the
        /// component writes into them. The separate GetRectTop, GetRectLeft, GetRectRight and
        /// GetRectBottom methods each return a single float with no ref parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig, DispId(0x17)]
        public virtual extern int GetRect(ref float pLeft, ref float pTop, ref float pRight, ref float pBottom);
        /// <summary>
        /// Takes its arguments in the same left, top, right, bottom order as GetRect's ref
        /// parameters, so values read with GetRect can be passed straight back.
        /// </summary>
        [PreserveSig, DispId(0x18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int SetRect(float Left, float Top, float Right, float Bottom);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig, DispId(0x19)]
        public virtual extern int DoAction();
        [DispId(0x1a), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool HasAction();
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b)]
        public virtual extern MarkState GetMarkedState();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig, DispId(0x1c)]
        public virtual extern int SetMarkedState(MarkState state);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1d), PreserveSig]
        public virtual extern ReviewState GetReviewState();
        [PreserveSig, DispId(0x1e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int SetReviewState(ReviewState state);
        /// <summary>
        /// Returns a plain int while SetMigrationState takes MigrationState. To test the result,
        /// compare it with a cast value, for example (int)MigrationState.CONFIRMED, which is 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig, DispId(0x1f)]
        public virtual extern int GetMigrationState();
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x20)]
        public virtual extern int SetMigrationState(MigrationState state);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig, DispId(0x21)]
        public virtual extern int SetStartingPoint(float PointX, float PointY);
        /// <summary>
        /// Like GetRect, both coordinates are ref and must be initialized before the call. The
        /// ending point uses the same pattern.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x22)]
        public virtual extern int GetStartingPoint(ref float PointX, ref float PointY);
        [DispId(0x23), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int SetEndingPoint(float PointX, float PointY);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x24), PreserveSig]
        public virtual extern int GetEndingPoint(ref float PointX, ref float PointY);
        [DispId(0x25), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int SetMediaPoster([MarshalAs(UnmanagedType.BStr)] string ImageFilePath);
        /// <summary>
        /// Takes two paths as BSTRs and two bools. Each bool crosses as VARIANT_BOOL like the other
        /// flags.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x26)]
        public virtual extern int SetMultimedia([MarshalAs(UnmanagedType.BStr)] string FilePath, [MarshalAs(UnmanagedType.BStr)] string ContentType, bool Embed, bool bShowCtrlBar);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x27)]
        public virtual extern int SetLinkQuadPoints(int PointsArray, int PointsCount);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig, DispId(40)]
        public virtual extern int SetPolygonVertices(int PointsArray, int PointsCount);
        [DispId(0x29), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int SetPencilVertices(int PointsArray, int PointsCount);
        [PreserveSig, DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int AttachFile([MarshalAs(UnmanagedType.BStr)] string FilePath);
        /// <summary>
        /// Returns nothing, so a caller cannot tell from this call whether the link action was
        /// applied.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2b), PreserveSig]
        public virtual extern void SetLinkGoToAction(int nPageIndex, float Left, float Top, float zoom);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2c)]
        public virtual extern void SetLinkURLAction([MarshalAs(UnmanagedType.BStr)] string sURL);
        /// <summary>
        /// UpdateAnnotReplies takes the same PDFAnnotReplyList type this returns, so a list
        /// obtained here can be passed back to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2d), PreserveSig]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PDFAnnotReplyList GetReplyList();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2e), PreserveSig]
        public virtual extern void UpdateAnnotReplies([MarshalAs(UnmanagedType.Interface)] PDFAnnotReplyList pReplies);
        [PreserveSig, DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern float GetRectTop();
        [PreserveSig, DispId(0x30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern float GetRectLeft();
        [DispId(0x31), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern float GetRectRight();
        [DispId(50), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern float GetRectBottom();
        [return: MarshalAs(UnmanagedType.BStr)]
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x33)]
        public virtual extern string GetPrivateFlag();
        /// <summary>
        /// SetPrivateFlag returns nothing. GetPrivateFlag returns the flag as a managed string
        /// copied from a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig, DispId(0x34)]
        public virtual extern void SetPrivateFlag([MarshalAs(UnmanagedType.BStr)] string flag);
    }

    /// <summary>
    /// A reply points both ways in a tree: GetChildren returns a PDFAnnotReplyList and GetParent
    /// returns a PDFAnnotReply. A caller can therefore walk down from GetReplyList on an
    /// annotation, or up from any reply.
    /// </summary>
    [ClassInterface((short) 0), Guid("8BA7D375-CE41-4208-9399-F6DDBCB94D17"), TypeLibType((short) 2), ComImport]
    public class PDFAnnotReplyClass : IPDFAnnotReply, PDFAnnotReply
    {
        [DispId(1), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCreator([MarshalAs(UnmanagedType.BStr)] string Creator);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCreator();
        [PreserveSig, DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetContent([MarshalAs(UnmanagedType.BStr)] string Content);
        [return: MarshalAs(UnmanagedType.BStr)]
        [PreserveSig, DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string GetContent();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig, DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PDFAnnotReplyList GetChildren();
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PDFAnnotReply GetParent();
        /// <summary>
        /// A DateTime crosses COM as an OLE Automation DATE, which carries no time zone. The caller
        /// has to keep its own convention for whether these values are local time or UTC.
        /// </summary>
        [DispId(7), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern DateTime GetCreationDate();
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        public virtual extern void SetCreationDate(DateTime CreationDate);
        /// <summary>
        /// Has no matching getter in this class. The flag can only be written from managed code.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        public virtual extern void SetReadonly(bool bNewValue);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig, DispId(10)]
        public virtual extern int GetReplyID();
    }

    /// <summary>
    /// This is the type behind the Link_Dest that PDFActionClass.GetDest returns. It exposes a page
    /// index, a zoom mode with its indexed parameters, and a destination name.
    /// </summary>
    [Guid("C8BF1018-5862-4DDB-A8FF-30AFA47B4373"), ComImport, ClassInterface((short) 0), TypeLibType((short) 2)]
    public class Link_DestClass : ILink_Dest, Link_Dest
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig, DispId(1)]
        public virtual extern int GetPageIndex();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2), PreserveSig]
        public virtual extern int GetZoomMode();
        /// <summary>
        /// Returns a double, unlike the float geometry elsewhere. Call GetZoomParamCount first and
        /// use it to bound the index passed here.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern double GetZoomParam(int nIndex);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern int GetZoomParamCount();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5), PreserveSig]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetDestName();
    }

    /// <summary>
    /// The members take the implicit values ABORT = 0, NOTCONFIRMED = 1 and CONFIRMED = 2.
    /// SetMigrationState sends that integer, and GetMigrationState returns a raw int to compare
    /// against these values, so reordering the members changes their meaning.
    /// </summary>
    [Guid("10F977B2-61D0-4A57-825A-83A20A970622")]
    public enum MigrationState
    {
        ABORT,
        NOTCONFIRMED,
        CONFIRMED
    }
}
