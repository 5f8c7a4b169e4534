/*
 * Declares a void delegate type whose handlers receive a single string argument, toolMode.
 */
using System;

namespace BookUI.WPF.Reader
{
  public delegate void OnPageLeftBtnDown(String toolMode);

}
