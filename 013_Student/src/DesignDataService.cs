/*
 * Supplies fixed sample menus through the IDataService callbacks. Each method builds a new list
 * and invokes its callback synchronously with that list and a null error, so views bound to these
 * lists show populated menus.
 */
using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;

namespace Student
{
    public class DesignDataService : IDataService
    {
        public void GetMenuData(Action<List<MenuItem>, Exception> callback)
        {
            // Only the first entry is marked IsChecked, so a view bound to IsChecked starts with
            // that item selected.
            var data = new List<MenuItem>()
            {
                new MenuItem() { MenuName="首页",IsChecked=true},
                new MenuItem() { MenuName="去上课"},
                new MenuItem() { MenuName="教材"},
                new MenuItem() { MenuName="任务"},
                new MenuItem() { MenuName="作业"},
                new MenuItem() { MenuName="我的"}
            };
            callback(data, null);
        }

        public void GetMyCenterMenuListData(Action<List<MenuItem>, Exception> callback)
        {
            var data = new List<MenuItem>()
            {
                new MenuItem() { MenuName="报告",IsChecked=true},
                new MenuItem() { MenuName="个人信息"}
            };
            callback(data, null);
        }
        public void GetMyCenterBottomMenuListData(Action<List<MenuItem>, Exception> callback)
        {
            // No entry in this list sets IsChecked, unlike the other two lists.
            var data = new List<MenuItem>()
            {
                new MenuItem() { MenuName="联系客服"},
                new MenuItem() { MenuName="帮助与反馈"},
                new MenuItem() { MenuName="关于" },
                new MenuItem() { MenuName="退出登录" }
            };
            callback(data, null);
        }
    }
}
