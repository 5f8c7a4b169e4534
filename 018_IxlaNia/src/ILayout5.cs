/*
 * Defines enumerations for a layout: a left, middle or right alignment style and a browse mode
 * that chooses single or continuous browsing.
 */
namespace IxlaNia
{
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;

  #region Enumerations

  /// <summary>
  /// 指定放置方法边界
  /// </summary>
  [GuidAttribute("34849086-5719-4E2D-9EA0-92E0814A43AA")]
  public enum AlignStyle
  {
    ASLEFT = 0,
    ASMIDDLE = 1,
    ASRIGHT = 2,
  }

  /// <summary>
  /// 浏览模式
  /// </summary>
  [GuidAttribute("5C99F0EF-CFCF-4163-906C-68D55CD6041E")]
  public enum BrowseMode
  {
    MODE_SINGLE = 0,
    MODE_CONTINUOUS = 1,
  }

  #endregion
}
