/*
 * Gives managed code access to a search result held by a COM object. Each method is an extern call
 * that the runtime forwards to that object and reports the found page number, file name and
 * matched string. Callers first read how many rectangles the match covers, then fetch each
 * rectangle by index. A rectangle comes back either as four float references or as one variant
 * object.
 */
namespace IxlaNia
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;

  #region Interop Type FindResultClass

  /// <summary>
  /// ComImport with FCanCreate lets code create the COM class with new. ClassInterfaceType.None
  /// means calls go only through the FindResult and IFindResult interfaces.
  /// </summary>
  [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
  [GuidAttribute("21A21358-7C32-44C7-9E63-0DCB709FE8E5")]
  [ClassInterfaceAttribute(ClassInterfaceType.None)]
  [ComImport]
  public class FindResultClass : FindResult, IFindResult
  {
    [DispIdAttribute(1)]
    [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    public extern virtual int GetFindPageNum();

    [DispIdAttribute(2)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    public extern virtual string GetFindFileName();

    [DispIdAttribute(3)]
    [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public extern virtual string GetFindString();

    [DispIdAttribute(4)]
    [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    public extern virtual int GetFindRectsCount();

    /// <summary>
    /// PreserveSig returns the native int as is, with no exception on failure. The Left, Bottom,
    /// Right and Top values come back through the ref arguments.
    /// </summary>
    [DispIdAttribute(5)]
    [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    public extern virtual int GetFindRectByIndex(
        int nIndex,
        ref float Left,
        ref float Bottom,
        ref float Right,
        ref float Top);

    /// <summary>
    /// UnmanagedType.Struct marshals the returned VARIANT into a single object in place of four
    /// separate floats.
    /// </summary>
    [DispIdAttribute(6)]
    [return: MarshalAs(UnmanagedType.Struct)]
    [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    public extern virtual object GetFindRectByIndexEx(int nIndex);
  }

  #endregion
}
