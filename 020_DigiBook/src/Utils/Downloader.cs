/*
 * Download progress types: an enum of final outcomes, and a per-book status callback whose
 * arguments carry status text, percentage and speed.
 */
using System;
using System.Windows;

namespace DigiBook.Utils
{
    #region 事件处理参数
    public enum DownloadCompleteState
    {
        Completed = 0, //下载完成 
        Cancelled = 1, //取消下载
        Exception = 2  //出现异常
    }
    public delegate void DownloadStatusChange(string bookId, DLStatusArgs args);

    public class DLStatusArgs
    {
        public string status;
        public int Percentage;
        public double DownloadSpeed;
    }
    #endregion
}
