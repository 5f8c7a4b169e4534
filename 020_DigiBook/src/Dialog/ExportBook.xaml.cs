/*
 * Lets the user check books in a list and export them to a chosen folder, sending each book down
 * one of two export paths by its TextbookEdition. Show loads the current user's exportable
 * LANTEVAN textbook catalogue and resets the export state, Init adds one CheckBox per book to
 * Resource_Item_01, and the checkbox handlers keep bsies matched to what is checked. Button_Click
 * asks for a folder and runs the LANTEVAN books on a BackgroundWorker; its completion handler then
 * starts BookIEMng for the other books. The finish paths show a status text and start a two-second
 * DispatcherTimer whose tick closes the dialog, and Close removes the checkboxes again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.Win32;
using System.Windows.Threading;
using DigiBook.Controls;
using lantevan.sdk.transfer.Common;
using Newtonsoft.Json;
using JXP.Models;
using JXP.Data;
using JXP.Utilities;
using Util.DB;
using Util.DB.Entity;
using System.ComponentModel;
using System.Windows.Forms;
using NLog;
using DigiBook.Utils;
using CheckBox = System.Windows.Controls.CheckBox;

namespace DigiBook.Dialog
{
    public partial class ExportBook : System.Windows.Controls.UserControl, DialogControl
    {
        /// <summary>
        /// Replaced with a new timer each time a status message is shown; the tick handler stops
        /// whichever timer this field holds at that moment.
        /// </summary>
        DispatcherTimer dispatcherTimer;
        /// <summary>
        /// Runs only the LANTEVAN export loop, off the UI thread.
        /// </summary>
        private System.ComponentModel.BackgroundWorker mExportBookWorker;
        public static NLog.Logger logger = LogManager.GetLogger("ExportBook");
        /// <summary>
        /// Set in Button_Click and reset in Show; HasMELNETOR is read later by the completion
        /// handler to decide whether the second export follows.
        /// </summary>
        private bool HasLANTEVAN = false;
        private bool HasMELNETOR = false;
        /// <summary>
        /// Kept in a field so the worker's completion handler can export these books after the
        /// LANTEVAN phase ends.
        /// </summary>
        List<Book> exMelnetorBookList;
        /// <summary>
        /// Shared by both export phases so the chained export writes to the same folder.
        /// </summary>
        string folderPath;
        public ExportBook()
        {
            InitializeComponent();
            mExportBookWorker = new System.ComponentModel.BackgroundWorker(); //必须要在此设置异步
            mExportBookWorker.WorkerSupportsCancellation = true;
            mExportBookWorker.DoWork += MExportBookWorker_DoWork;
            mExportBookWorker.RunWorkerCompleted += MExportBookWorker_RunWorkerCompleted;
            // Both properties are handed to the SDK's ExportBook call, which gets progress logging
            // and a cancel check from these methods.
            CancelExportBookCallback = CancelExportById;
            SetProcessCallback = SetPackProgressValue;

        }
        /// <summary>
        /// Progress reported by the SDK is only logged; the loading text is not updated.
        /// </summary>
        void SetPackProgressValue(string id, int progress)
        {
            logger.Info("导出人教教材SetPackProgressValue:id " + id + "\n progress:" + progress.ToString());
        }
        /// <summary>
        /// 取消导出 
        /// </summary>
        /// <param name="tbId">导出教材ID</param>
        /// <returns>true:取消导出</returns>
        bool CancelExportById(string tbId)
        {
            // Returns false for every id, so the cancel check given to the SDK never asks it to
            // stop.
            bool IsCancel = false;
            return IsCancel;
        }
        /// <summary>
        /// 打开弹框
        /// </summary>
        public void Show()
        {
            this.Visibility = Visibility.Visible;
            // Reloads TextbookList, which the worker uses to match selected books to the
            // catalogue.
            InitLantevanExportBookData(Rostrum.BusinessContext.BusinessContext.CurrentUser.Uuid);
            // Clears the flags and the second-phase state so a previous export's publishers do not
            // carry over.
            HasLANTEVAN = HasMELNETOR = false;
            exMelnetorBookList = new List<Book>();
            folderPath = "";
        }

        /// <summary>
        /// 关闭弹框
        /// </summary>
        public void Close()
        {
            this.Visibility = Visibility.Hidden;
            loading2.Visibility = Visibility.Hidden;
            // Children are collected first and removed afterwards, because removing them inside
            // the same foreach would change the collection while it is being enumerated.
            var list = new List<UIElement>();
            foreach (UIElement ui in Resource_Item_01.Children)
            {
                // Only the CheckBox children added by Init are removed; any other children stay in
                // the panel.
                if (ui is CheckBox)
                {
                    list.Add(ui); 
                }
            }
            foreach (UIElement ui in list)
            {
                Resource_Item_01.Children.Remove(ui);
            }
           
        }
        private void Close_btnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
        #region 资源修复
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new FolderBrowserDialog();
            dialog.Description = "请选择文件路径";
            DialogResult result = dialog.ShowDialog();
            // Only Cancel aborts; any other result continues with SelectedPath.
            if (result == DialogResult.Cancel)
            {
                return;
            }
           
            folderPath = dialog.SelectedPath.Trim();
            // Books are split by exact TextbookEdition text; a checked book with a different
            // edition is in neither list and is not exported, e.g. three checked books with "人教",
            // "粤教" and another edition give one LANTEVAN export, one BookIEMng export and one
            // skipped book.
            var pepbosies = bsies.FindAll(p => p.TextbookEdition == "人教");
            if (pepbosies.Count > 0)
            {
                HasLANTEVAN = true;
            }
            exMelnetorBookList = bsies.FindAll(p => p.TextbookEdition == "粤教");

            if (exMelnetorBookList.Count > 0)
            {
                HasMELNETOR = true;
            }

            // LANTEVAN books run first on the background worker and the other publisher's export is
            // chained from RunWorkerCompleted, so the two never run at the same time against the
            // same folder.
            if (HasLANTEVAN)
            {
                object[] lantevanArgs = new object[] { pepbosies, folderPath };
                mExportBookWorker.RunWorkerAsync(lantevanArgs);
            }
            else
            {
                // With no LANTEVAN books the second export starts at once, even when
                // exMelnetorBookList is empty.
                BookIEMng mng = new BookIEMng();
                mng.BookIECompleted += Mng_BookIECompleted;
                mng.ExportAsync(exMelnetorBookList, folderPath);
            }
            // The overlay is shown after the export has started; the finish handlers hide it
            // through Close.
            loading2.loading_text.Text = "正在导出教材，请稍候...";
            loading2.Visibility = Visibility.Visible;
        }
        private void MExportBookWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Expects the object[] built in Button_Click: index 0 the book list, index 1 the
            // folder path.
            object[] args = e.Argument as object[];
            if (args == null || args.Length < 2)
            {
                logger.Info("导出人教教材arg=null");
                return;
            }
            // Starts true and is cleared by any single failure, but the loop goes on with the
            // remaining books.
            bool allExported = true;
            foreach (Book tbMdl in (args[0] as List<Book>))
            {
                logger.Info("导出人教教材" + tbMdl.Uuid + " " + tbMdl.BookName);
                // A selected Book is matched to the LANTEVAN catalogue by Uuid equal to ID; a book
                // absent from TextbookList or a false result from LantevanExportBook makes DoWork
                // report false.
                var book = TextbookList.FirstOrDefault(p => p.ID == tbMdl.Uuid);
                if (book == null || !LantevanExportBook(book, args[1].ToString()))
                {
                    logger.Error("导出人教教材失败:" + tbMdl.Uuid);
                    allExported = false;
                }
            }
            // The bool is boxed into Result; the early return above leaves Result null, for which
            // the completion handler shows no message.
            e.Result = allExported;
        }
        private void MExportBookWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Any exception raised while updating the UI or starting the second export is caught
            // and ignored.
            try
            {
                // Error is set when DoWork threw, in which case Result is not read.
                if (e.Error != null)
                {
                    loading2.loading_text.Text = "导出备教材数据失败!";
                    dispatcherTimer = new System.Windows.Threading.DispatcherTimer();
                    dispatcherTimer.Tick += new EventHandler(DispatcherTimer_Tick);
                    dispatcherTimer.Interval = new System.TimeSpan(0, 0, 2);
                    dispatcherTimer.Start();
                }
                else
                {
                    if (e.Result != null)
                    {
                        bool bResult;
                        // Result is a boxed bool, so ToString gives "True" or "False" and TryParse
                        // turns it back into the value.
                        if (bool.TryParse(e.Result.ToString(), out bResult) && bResult)
                        {
                            // The second export starts only after the LANTEVAN phase succeeded; if the
                            // LANTEVAN phase failed, the other publisher's books are not exported.
                            if (HasMELNETOR)
                            {
                                BookIEMng mng = new BookIEMng();
                                mng.BookIECompleted += Mng_BookIECompleted;
                                mng.ExportAsync(exMelnetorBookList, folderPath);
                            }
                            else
                            {
                                loading2.loading_text.Text = "导出教材成功!";
                                dispatcherTimer = new System.Windows.Threading.DispatcherTimer();
                                dispatcherTimer.Tick += new EventHandler(DispatcherTimer_Tick);
                                dispatcherTimer.Interval = new System.TimeSpan(0, 0, 2);
                                dispatcherTimer.Start();
                            }
                        }
                        else
                        {
                            loading2.loading_text.Text = "导出备教材数据失败!";
                            dispatcherTimer = new System.Windows.Threading.DispatcherTimer();
                            dispatcherTimer.Tick += new EventHandler(DispatcherTimer_Tick);
                            dispatcherTimer.Interval = new System.TimeSpan(0, 0, 2);
                            dispatcherTimer.Start();
                        }
                    }
                }
            }
            catch (Exception)
            {

            }

        }
        #region 同步PEP资源
        /// <summary>
        /// 取消导出回调  true:取消导出
        /// </summary>
        /// <returns></returns>
        public CancelExportBook CancelExportBookCallback
        { get; set; }
        /// <summary>
        /// 教材导出进度回调
        /// </summary>
        /// <returns></returns>
        public SetProcess SetProcessCallback
        { get; set; }
        /// <summary>
        /// LANTEVAN 导出教材
        /// </summary>
        /// <param name="bookModel"></param>
        /// <returns></returns>
        public bool LantevanExportBook(TransferTextbookModel bookModel, string destPath)
        {
            // Returns false without calling the SDK when the model is null or its ID or the
            // destination path is empty.
            if (bookModel == null || string.IsNullOrEmpty(bookModel.ID) || string.IsNullOrEmpty(destPath))
            {
                return false;
            }
            // Runs synchronously on the worker thread, so the progress and cancel callbacks are
            // called from that thread.
            var result = lantevan.sdk.sdkContext.SDKContext.Instance.ExportBook(bookModel, destPath, SetProcessCallback, CancelExportBookCallback);
            logger.Error("导出人教教材结果:" + result.ToString());
            return result;
        }
        /// <summary>
        /// 资源修复中可以导出的教材列表
        /// </summary>
        ///  
        public TransferTextbookModelList TextbookList
        {
            get
            {
                return mTextbookList;
            }
            set
            {
                mTextbookList = value;
            }
        }
        /// <summary>
        /// Starts as an empty list; InitLantevanExportBookData replaces it with the list it loads.
        /// </summary>
        private TransferTextbookModelList mTextbookList = new TransferTextbookModelList();

        /// <summary>
        /// 初始化导出列表数据-LANTEVAN
        /// </summary>
        /// <param name="userId">用户id</param>
        /// <returns></returns>
        public void InitLantevanExportBookData(string userId)
        {
            logger.Info("获取导出的人教教材GetUserDownloadedFinishTextbooks：" + userId + " ");

            // Cleared before the user check, so an empty userId or a null result from the data
            // access leaves the catalogue empty.
            TextbookList.Clear();

            if (string.IsNullOrEmpty(userId)) return;
            TransferTextBookDataAccess textbookDA = new JXP.Data.TransferTextBookDataAccess();
            TransferTextbookModelList textbookList = textbookDA.GetUserDownloadedFinishTextbooks(userId);
            if (textbookList == null)
            {
                logger.Info("获取导出的人教教材GetUserDownloadedFinishTextbooks：null ");
                return;
            }
            // The loaded list object itself replaces the previous one; nothing is copied.
            TextbookList = textbookList;
            foreach (TransferTextbookModel textboookModel in textbookList)
            {
                logger.Info("获取可以导出的人教教材GetUserDownloadedFinishTextbooks：" + textboookModel.ID + " " + textboookModel.Name + "  ");
            }
        }
        #endregion 同步PEP资源
        #region 同步同步GEP资源            
        /// <summary>
        /// Handles BookIEMng completion: shows its IEStatusText for two seconds before closing, or
        /// closes at once when the sender is not a BookIEMng.
        /// </summary>
        void Mng_BookIECompleted(object sender)
        {
            BookIEMng mng = sender as BookIEMng;
            if (mng != null)
            {
                loading2.loading_text.Text = mng.IEStatusText;
                dispatcherTimer = new System.Windows.Threading.DispatcherTimer();
                dispatcherTimer.Tick += new EventHandler(DispatcherTimer_Tick);
                dispatcherTimer.Interval = new System.TimeSpan(0, 0, 2);
                dispatcherTimer.Start();
            }
            else
            {
                loading2.Visibility = Visibility.Hidden;
                Close();
            }
        }
        #endregion 同步BGEP资源
        /// <summary>
        /// Stopping first makes the tick act once; the hide and Close are then queued on the
        /// control's dispatcher.
        /// </summary>
        void DispatcherTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                dispatcherTimer.Stop();
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    loading2.Visibility = Visibility.Hidden;
                    Close();
                }));

            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }


        #endregion 资源修复

        #region 初始化数据
        /// <summary>
        /// Books whose checkboxes are currently checked; filled and emptied by Cb_Checked and read
        /// by Button_Click.
        /// </summary>
        List<Book> bsies = new List<Book>();
        /// <summary>
        /// Set when Cb_Checked clears cbAllSelect itself; AllUnselect_CbClick consumes it and
        /// returns instead of unchecking every book.
        /// </summary>
        bool UncheckFromCode = false;

        public void Init()
        {
            string msg = "";
            PageResult<Book> pageResult = null;
            // Asks for page 1 with a page size of 10000, so one call lists at most 10000 books.
            bool bResult = DBEngine.BookDao.ListByUser(DigiBook.Bussiness.DigiContext.CurrentUser.Uuid, 1, 10000, out pageResult, out msg);
            if (!bResult)
            {
                logger.Error(msg);
            }
            else
            {
                List<Book> books = pageResult.Records;
                // The new checkboxes all start unchecked, so select-all is reset to match.
                cbAllSelect.IsChecked = false;

                //创建CheckBox，然后添加到WrapPanel
            
                btnExport.IsEnabled = false;
                foreach (var book in books)
                {
                    CheckBox cb = new CheckBox();
                    cb.Content = book.DisplayName;
                    // The Book is kept in Tag so Cb_Checked can add or remove it from bsies.
                    cb.Tag = book;
                    // One handler serves both Checked and Unchecked; it tells them apart by
                    // reading IsChecked.
                    cb.Checked += this.Cb_Checked;
                    cb.Unchecked += this.Cb_Checked;
                    cb.Click += this.Cb_Click;
                    Resource_Item_01.Children.Add(cb);
                }
                // Resets the selection so it matches the freshly added, unchecked boxes.
                bsies = new List<Book>();
            }

        }
        #region
        /// <summary>
        /// 选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cb_Click(object sender, RoutedEventArgs e)
        {
            // Disables first, then re-enables if at least one checkbox in the panel is checked.
            btnExport.IsEnabled = false;
            foreach (object item in Resource_Item_01.Children)
            {
                if (item is CheckBox)
                {
                    if ((item as CheckBox).IsChecked == true)
                        (this as ExportBook).btnExport.IsEnabled = true;
                }
            }

        }
        private void Cb_Checked(object sender, RoutedEventArgs e)
        {
            var cb = sender as CheckBox;
            if (cb == null)
            {
                return;
            }
            var item = cb.Tag as Book;
            if (item == null)
            {
                return;
            }
            if (cb.IsChecked.Value)
            {
                if (!bsies.Contains(item))
                {
                    bsies.Add(item);
                }

                // Compares the selection with every child of the panel, e.g. with five boxes,
                // checking the fifth makes the count 5 and ticks select-all.
                if (bsies.Count == Resource_Item_01.Children.Count)
                {
                    this.cbAllSelect.IsChecked = true;
                }
            }
            else
            {
                if (bsies.Contains(item))
                {
                    bsies.Remove(item);
                }
                // Clearing select-all here would otherwise make its unchecked handler uncheck
                // every book, so the flag is set first.
                if (this.cbAllSelect.IsChecked.Value == true)
                {
                    UncheckFromCode = true;
                    cbAllSelect.IsChecked = false;
                }
            }
            CountChecked();
        }
        private void CountChecked()
        {
            int iCount = 0;
            foreach (var item in Resource_Item_01.Children)
            {
                // Counts the checked boxes among the panel's children for the "已选" label.
                if ((item as CheckBox).IsChecked.Value)
                    iCount++;
            }
            this.txtCount.Text = string.Format("已选： {0} 个", iCount);
        }
        private void AllSelect_CbClick(object sender, RoutedEventArgs e)
        {
            // The select-all box's Tag holds the name of the panel to act on, which FindName
            // resolves.
            string name = (sender as CheckBox).Tag?.ToString();
            if (string.IsNullOrEmpty(name)) return;
            try
            {
                WrapPanel wrapPanel = this.FindName(name) as WrapPanel;
                // Setting IsChecked raises Checked on each box, so Cb_Checked adds every book to
                // bsies.
                foreach (var item in wrapPanel.Children)
                {
                    (item as CheckBox).IsChecked = true;
                }
                this.btnExport.IsEnabled = true;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }

        }
        private void AllUnselect_CbClick(object sender, RoutedEventArgs e)
        {
            string name = (sender as CheckBox).Tag?.ToString();
            if (string.IsNullOrEmpty(name)) return;
            // A pending flag means Cb_Checked cleared select-all itself; it is reset and the other
            // boxes stay checked.
            if (UncheckFromCode)
            {
                UncheckFromCode = false;
                return;
            }
            try
            {
                WrapPanel wrapPanel = this.FindName(name) as WrapPanel;
                // Unchecking each box raises Unchecked, so Cb_Checked removes every book from
                // bsies.
                foreach (var item in wrapPanel.Children)
                {
                    (item as CheckBox).IsChecked = false;
                }
                this.btnExport.IsEnabled = false;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }
        #endregion init
        #endregion 初始化数据
    }
}
