/*
 * Tracks which main-window buttons, identified by tag strings, are selected, and mirrors each
 * change to the window. A button's status is set to "upon" when selected and "normal" when
 * cleared. SetSelect gives single selection by clearing everything first, AddSelect builds up
 * multiple selection, and SwitchSelect toggles one tag.
 */
using System;
using System.Collections.Generic;

namespace BookReader.WPF.Handler
{
    public class SelectItemHandler
    {
        /// <summary>
        /// Tags in the order they were selected; AddSelect keeps empty and duplicate tags out.
        /// </summary>
        List<string> _selectItem;
        List<string> _fixedItem;
        MainWindow handler = null;

        public SelectItemHandler(MainWindow main)
        {
            _selectItem = new List<string>();
            handler = main;
        }

        public void ClearSelect(string tag = null, Condition<string> condition = null)
        {
            if (_selectItem.Count > 0)
            {
                if (string.IsNullOrEmpty(tag))
                {
                    // The condition only decides which buttons get their status reset; every entry
                    // is removed from the list afterwards, including ones the condition rejects.
                    foreach (string t in _selectItem)
                    {
                        if (condition == null || (condition !=null && condition(t)))
                        {
                            handler.setMainBtnStatus(t, "normal");
                        }
                    }
                    _selectItem.Clear();
                }
                else
                {
                    // A tag that is not currently selected is ignored.
                    if (_selectItem.Contains(tag))
                    {
                        handler.setMainBtnStatus(tag, "normal");
                        _selectItem.Remove(tag);
                    }
                }
            }
        }
        /// <summary>
        /// 切换checked.
        /// </summary>
        /// <param name="tag"></param>
        public void SwitchSelect(string tag)
        {
            if (IsExist(tag))
            {
                ClearSelect(tag);
            }
            else
            {
                SetSelect(tag);
            }
        }
        /// <summary>
        /// 判断标签是否被选中.
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public bool IsExist(string tag)
        {
            if (!string.IsNullOrEmpty(tag) && _selectItem.Contains(tag))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 设置一个
        /// </summary>
        /// <param name="tag"></param>
        public void SetSelect(string tag)
        {
            ClearSelect();
            AddSelect(tag);
        }
        /// <summary>
        /// 可以一次添加多个
        /// </summary>
        /// <param name="tag"></param>
        public void AddSelect(string tag)
        {
            // Empty or already selected tags are skipped, so the window is not told twice.
            if (!string.IsNullOrEmpty(tag) && !_selectItem.Contains(tag))
            {
                _selectItem.Add(tag);
                handler.setMainBtnStatus(tag, "upon");
            }
        }
    }
}
