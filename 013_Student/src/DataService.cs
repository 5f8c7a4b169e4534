/*
 * Implements IDataService by immediately invoking each callback with a new empty menu list and a
 * null error, so callers get no menu entries rather than a failure.
 */
using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;

namespace Student
{
    public class DataService : IDataService
    {
        public void GetMenuData(Action<List<MenuItem>, Exception> callback)
        {
            callback(new List<MenuItem>(), null);
        }

        public void GetMyCenterBottomMenuListData(Action<List<MenuItem>, Exception> callback)
        {
            callback(new List<MenuItem>(), null);
        }

        public void GetMyCenterMenuListData(Action<List<MenuItem>, Exception> callback)
        {
            callback(new List<MenuItem>(), null);
        }
    }
}
