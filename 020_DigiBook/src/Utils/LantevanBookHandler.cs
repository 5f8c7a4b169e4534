/*
 * Connects the shared book reader to upload, preview and resource-panel windows by assigning its
 * callbacks and registering two message-hub commands, so Init must run before any of them fire.
 * All state is static and shared: the resource panel (winRes) and its IsWinResShowed flag, the
 * current loading window, the last preview browser and the last error text. Uploads run on a
 * background thread in BeginUploadFile, which checks the file, uploads it, syncs it to the user's
 * resource center and then hands the new asset id to a caller's callback. Opening an annotated
 * resource queries its details on a task, then either raises PreViewInteractionEvent or opens a
 * web preview through PlayLantevanRes. UI work from worker threads is always marshalled through
 * the application dispatcher.
 */
using BookReader.WPF;
using BookReader.WPF.Controls;
using BookReader.WPF.Dialog;
using BookUI.WPF.Controls;
using Rostrum.BusinessContext;
using DigiBook.Entity;
using MyMessageHub;
using NLog;
using lantevan.sdk.reader.View.Textbook;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using JXP.Cef.Utils;
using Util;
using Util.Http;

namespace DigiBook.Utils
{
	public class LantevanBookHandler
	{
		public delegate void PreViewInteractionHandler(string url);

		private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

		private static winResourceCenter _winRes;

		private static WinLoading winLoading;

		private static readonly object locker1 = new object();

		/// <summary>
		/// Written by the HTTP calls through ref/out on worker threads and read later inside
		/// dispatcher delegates to show the failure text.
		/// </summary>
		private static string ErrMsg;

		private static CEFBrowser browser;

		/// <summary>
		/// Kept in step with the panel by every show/hide here and by the panel's own
		/// IsVisibleChanged handler; the toggle in ShowUserResourceListViewCallBack reads it to
		/// decide between hiding and showing.
		/// </summary>
		public static bool IsWinResShowed;

		private static winResourceCenter winRes
		{
			get
			{
				return _winRes;
			}
			set
			{
				_winRes = value;
			}
		}

		public static event PreViewInteractionHandler PreViewInteractionEvent;

		public static void Init()
		{
			// Each call to Init assigns these callbacks again and adds another pair of
			// Closed/IsVisibleChanged handlers.
			BaseBookReader.Instance.AddUserResourceCallBack = AddUserResourceCallBack;
			BaseBookReader.Instance.OpenUserAnnotResourceCallBack = OpenUserAnnotResourceCallBack;
			BaseBookReader.Instance.ShowUserResourceListViewCallBack = ShowUserResourceListViewCallBack;
			BaseBookReader.Instance.SaveImageToClientHandler = UploadImageHandler;
			BaseBookReader.Instance.PDFActionHandler = PDFActionHandler;
			BaseBookReader.Instance.IsVisibleChanged += LantevanReaderVisibleChanged;
			BaseBookReader.Instance.Closed += LantevanReaderClosed;
			// Closing fully disposes the panel and clears winRes, so the next toggle builds a new
			// window. "OpenLantevanBook" below only hides it.
			MessageHub.Register("CloseLantevanResBrowser", delegate
			{
				// The preview browser is closed first, then the panel's embedded H5 content, then
				// the panel itself.
				if (browser != null && ((FrameworkElement)(object)browser).IsLoaded)
				{
					((Window)(object)browser).Close();
				}
				winRes?.resOpenHelper.CloseH5();
				if (winRes != null && ((FrameworkElement)(object)winRes).IsLoaded)
				{
					IsWinResShowed = false;
					((Window)(object)winRes).Close();
					winRes = null;
				}
				return true;
			});
			MessageHub.Register("OpenLantevanBook", delegate
			{
				winRes?.resOpenHelper.CloseH5();
				if (winRes != null && ((FrameworkElement)(object)winRes).IsLoaded)
				{
					IsWinResShowed = false;
					((Window)(object)winRes).Hide();
				}
				return true;
			});
		}

		private static void LantevanReaderClosed(object sender, EventArgs e)
		{
			MessageHub.Execute("CloseLantevanResBrowser");
		}

		private static void LantevanReaderVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Only reacts when the reader becomes hidden; becoming visible leaves the panel alone.
			if (!(bool)e.NewValue)
			{
				MessageHub.Execute("CloseLantevanResBrowser");
			}
		}

		private static void UploadImageHandler(string filePath, string fileExtension, string name)
		{
			// Passing name makes the resource-center entry use this name instead of the uploaded
			// file's name; the loading window opened by BeginUploadFile is closed in the success
			// callback.
			BeginUploadFile(BaseBookReader.Instance, filePath, name, delegate(string resId, string fileName)
			{
				Application.Current.Dispatcher.BeginInvoke((Action)delegate
				{
					((Window)(object)winLoading)?.Close();
					CommonHelper.CreateMessageV1("保存截图成功", "已上传至个人网盘", "/melnetor.util;component/Resources/yes.png", (Window)(object)BaseBookReader.Instance);
				});
			});
		}

		public static void AddUserResourceCallBack(Window owner, int pageIndex, lantevan.sdk.models.ChaptersInfo chptInfo)
		{
			if (BaseBookReader.Instance.BookIsOpen())
			{
				try
				{
					System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
					openFileDialog.Multiselect = false;
					openFileDialog.Title = "请选择文件";
					openFileDialog.RestoreDirectory = true;
					openFileDialog.Filter = "图片(*.jpg;*.jpeg;*.png;*.gif)|*.jpg;*.jpeg;*.jpe;*.png;*.gif|视频文件(*.mp4)|*.mp4;|音频文件(*.mp3)|*.mp3|word文档(*.doc;*.docx)|*.doc;*.docx|PPT文档(*.ppt;*.pptx)|*.ppt;*.pptx|Excel文档(*.xls;*.xlsx)|*.xls;*.xlsx;";
					// Cancelling the dialog, or confirming with nothing selected, returns before
					// any loading window or upload starts.
					if (openFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK || openFileDialog.FileNames.Length == 0)
					{
						return;
					}
					string localFile = openFileDialog.FileNames[0];
					BeginUploadFile(owner, localFile, "", delegate(string resId, string fileName)
					{
						// The id is a sixteen-digit timestamp (year to hundredths of a second), an
						// underscore and the asset id; OpenUserAnnotResourceCallBack strips
						// everything up to the first underscore to get the asset id back.
						string id = DateTime.Now.ToString("yyyyMMddHHmmssff") + "_" + resId;
						string fileType = Path.GetExtension(fileName);
						string resName = Path.GetFileNameWithoutExtension(fileName);
						BaseBookReader.Instance.AddUserResAnnotDefault(id, fileType, resName);
						Application.Current.Dispatcher.BeginInvoke((Action)delegate
						{
							((Window)(object)winLoading)?.Close();
							CommonHelper.CreateMessageV1("添加资源成功", "图标已添加至左上角", "/melnetor.util;component/Resources/yes.png", owner);
						});
					});
				}
				catch (Exception ex)
				{
					logger.Error(ex);
				}
			}
			else
			{
				logger.Error("人教教材未打开，无法执行AddUserResourceCallBack");
			}
		}

		public static void OpenUserAnnotResourceCallBack(Window owner, string resId)
		{
			if (!BaseBookReader.Instance.BookIsOpen())
			{
				logger.Error("人教教材未打开，无法执行OpenUserAnnotResourceCallBack");
				return;
			}
			// Set by the cancel button; only the web-preview branch checks it, and the detail
			// query itself keeps running after a cancel.
			bool isCancel = false;
			winLoading = new WinLoading();
			((Window)(object)winLoading).Owner = owner;
			winLoading.LoadingCtr.LoadingInfo = "正在查询资源";
			winLoading.LoadingCtr.UplaodCancel += (UplaodCancelHandler)delegate
			{
				((Window)(object)winLoading)?.Close();
				isCancel = true;
				CommonHelper.CreateMessage("用户已取消", owner);
			};
			Dictionary<string, object> retDic = new Dictionary<string, object>();
			Task.Factory.StartNew((Action)delegate
			{
				if (resId.Contains("_"))
				{
					// Example: for "1234567890123456_abc" the first "_" is at index 16, so num is
					// 17 and resId becomes "abc"; an id without "_" is used unchanged.
					int num = resId.IndexOf("_") + 1;
					resId = resId.Substring(num, resId.Length - num);
				}
				if (HttpEngine.FileTransferApi.GetResDetail(resId, ref retDic, ref ErrMsg))
				{
					// Type "25" hands the raw url to PreViewInteractionEvent subscribers; any
					// other type opens the web preview page instead.
					if (retDic["fileTypeId"].ToString() == "25")
					{
						Application.Current.Dispatcher.BeginInvoke((Action)delegate
						{
							((Window)(object)winLoading)?.Close();
							PreViewInteractionEvent?.Invoke(retDic["url"].ToString());
						});
					}
					else
					{
						// The url and name are URL-encoded because they become query values; the
						// user's token is appended so the preview page can load the file.
						string str = BusinessUrl.EDUWEBENDPOINT + "/education/preparelesson-pc-web/#/preview?url=" + Util.Http.Utils.UrlEncode(retDic["url"].ToString()) + "&name=" + Util.Http.Utils.UrlEncode(retDic["name"].ToString()) + "&type=" + retDic["fileTypeId"]?.ToString();
						str = str + "&token=" + BusinessContext.CurrentUser.Token;
						if (!isCancel)
						{
							PlayLantevanRes(owner, str);
						}
					}
				}
				else
				{
					Application.Current.Dispatcher.BeginInvoke((Action)delegate
					{
						((Window)(object)winLoading)?.Close();
						CommonHelper.CreateMessage(ErrMsg, owner);
					});
				}
			});
			// Shown after the task starts; the task closes it later through the dispatcher, or
			// PlayLantevanRes closes it if it is still loaded.
			winLoading.Show();
		}

		public static void ShowUserResourceListViewCallBack(Window owner)
		{
			// The lock makes the check-then-create of winRes and the toggle of IsWinResShowed run
			// one caller at a time.
			lock (locker1)
			{
				if (BaseBookReader.Instance.BookIsOpen())
				{
					// Three cases: no panel yet creates and shows one; a shown panel is hidden; a
					// hidden panel is shown, activated and refreshed through GetTrayData.
					if (winRes == null)
					{
						// This handler is attached only when the panel is created, so a panel
						// recreated after "CloseLantevanResBrowser" attaches another one to the owner.
						owner.IsVisibleChanged += delegate
						{
							if (winRes != null)
							{
								((Window)(object)winRes)?.Hide();
								IsWinResShowed = false;
							}
						};
						winRes = new winResourceCenter(owner);
						((UIElement)winRes).IsVisibleChanged += delegate(object s, DependencyPropertyChangedEventArgs e)
						{
							// NewValue is the boxed bool of IsVisible, so its string form is
							// "True" or "False".
							if (e.NewValue.ToString() == "True")
							{
								((Window)(object)winRes)?.Activate();
								IsWinResShowed = true;
							}
							else
							{
								IsWinResShowed = false;
							}
						};
						IsWinResShowed = true;
						((Window)(object)winRes).Show();
					}
					else if (IsWinResShowed)
					{
						IsWinResShowed = false;
						((Window)(object)winRes).Hide();
					}
					else
					{
						IsWinResShowed = true;
						((Window)(object)winRes)?.Show();
						((Window)(object)winRes)?.Activate();
						winRes?.GetTrayData();
					}
				}
				else
				{
					logger.Error("人教教材未打开，无法执行OpenUserAnnotResourceCallBack");
				}
			}
		}

		/// <summary>
		/// A PDF action hides the panel if it is showing but keeps the window for the next toggle.
		/// </summary>
		private static void PDFActionHandler()
		{
			if (winRes != null && IsWinResShowed)
			{
				IsWinResShowed = false;
				((Window)(object)winRes).Hide();
			}
		}

		private static void afterOwnerClose(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Closes the preview browser when the watched window becomes hidden, then detaches
			// this handler from the browser owner's owner.
			if (!(bool)e.NewValue && browser != null && ((FrameworkElement)(object)browser).IsLoaded)
			{
				((Window)(object)browser).Close();
				if (((Window)(object)browser).Owner != null && ((Window)(object)browser).Owner.Owner != null)
				{
					((Window)(object)browser).Owner.Owner.IsVisibleChanged -= afterOwnerClose;
				}
			}
		}

		/// <summary>
		/// Runs on the UI thread: creates and shows the loading window, then starts the worker, so
		/// winLoading is already set when the worker's dispatcher calls use it. callBack runs on
		/// the worker thread, so callers marshal their own UI work.
		/// </summary>
		private static void BeginUploadFile(Window owner, string localFile, string fileName = "", Action<string, string> callBack = null)
		{
			Thread uploadThread = new Thread((ThreadStart)delegate
			{
				try
				{
					UploadRespInfo info = new UploadRespInfo();
					bool isCancel = false;
					if (!string.IsNullOrEmpty(localFile) && File.Exists(localFile))
					{
						FileInfo fileInfo = new FileInfo(localFile);
						long length = fileInfo.Length;
						if (length == 0L)
						{
							Application.Current.Dispatcher.BeginInvoke((Action)delegate
							{
								((Window)(object)winLoading)?.Close();
								CommonHelper.CreateMessageV1("失败", "文件大小不能为空", "/melnetor.util;component/Resources/no.png", owner);
							});
							return;
						}
						// 209715200 bytes is 200 × 1024 × 1024, the 200 MB limit named in the
						// message.
						if (length > 209715200)
						{
							Application.Current.Dispatcher.BeginInvoke((Action)delegate
							{
								((Window)(object)winLoading)?.Close();
								CommonHelper.CreateMessageV1("失败", "文件大小不能超过200m", "/melnetor.util;component/Resources/no.png", owner);
							});
							return;
						}
						if (string.IsNullOrEmpty(Path.GetFileNameWithoutExtension(localFile)))
						{
							Application.Current.Dispatcher.BeginInvoke((Action)delegate
							{
								((Window)(object)winLoading)?.Close();
								CommonHelper.CreateMessageV1("失败", "文件名不能为空", "/melnetor.util;component/Resources/no.png", owner);
							});
							return;
						}
						logger.Info("开始上传文件:" + localFile);
						if (!HttpEngine.FileTransferApi.UploadFile(localFile, null, ref isCancel, out info, out ErrMsg))
						{
							Application.Current.Dispatcher.BeginInvoke((Action)delegate
							{
								((Window)(object)winLoading)?.Close();
								CommonHelper.CreateMessage(ErrMsg, owner);
							});
							return;
						}
					}
					Application.Current.Dispatcher.BeginInvoke((Action)delegate
					{
						// Cancel is disabled once the upload has finished, so the resource-center
						// sync below cannot be aborted from the loading window.
						winLoading.DisableCancel();
					});
					Dictionary<string, object> dictionary = new Dictionary<string, object>
					{
						{
							"name",
							string.IsNullOrEmpty(fileName) ? info.Filename : fileName
						},
						{
							"size",
							info.Filesize
						},
						{
							"url",
							info.Fileurl
						}
					};
					string assertId = default(string);
					logger.Info("开始同步到网盘:" + info.Fileurl);
					// A call that reports success but returns an empty asset id is treated as a
					// failure too.
					if (!HttpEngine.FileTransferApi.Asyn2ResCenter(dictionary, ref assertId, ref ErrMsg) || string.IsNullOrEmpty(assertId))
					{
						Application.Current.Dispatcher.BeginInvoke((Action)delegate
						{
							((Window)(object)winLoading)?.Close();
							CommonHelper.CreateMessage(ErrMsg, owner);
						});
					}
					else
					{
						// The callback receives the server's file name from the upload, not the
						// fileName override used for the entry name.
						callBack?.Invoke(assertId, info.Filename);
					}
				}
				catch (ThreadAbortException)
				{
				}
				catch (Exception ex2)
				{
					// A ThreadAbortException from the cancel button is swallowed above because the
					// cancel handler already closed the window and told the user; any other
					// exception shows its message.
					Application.Current.Dispatcher.BeginInvoke((Action)delegate
					{
						((Window)(object)winLoading)?.Close();
						CommonHelper.CreateMessageV1("失败", ex2.Message, "/melnetor.util;component/Resources/no.png", owner);
					});
				}
			});
			winLoading = new WinLoading();
			((Window)(object)winLoading).Owner = owner;
			winLoading.LoadingCtr.LoadingInfo = "正在上传资源";
			winLoading.LoadingCtr.CompleteInfo = "添加资源成功";
			winLoading.LoadingCtr.UplaodCancel += (UplaodCancelHandler)delegate
			{
				// Aborts the worker thread wherever it is, including inside the upload call.
				uploadThread.Abort();
				((Window)(object)winLoading)?.Close();
				CommonHelper.CreateMessage("用户已取消", owner);
			};
			winLoading.Show();
			uploadThread.Start();
		}

		public static void PlayLantevanRes(Window owner, string url)
		{
			// Runs on the dispatcher because it is called from a task thread; it hides the panel
			// and the reader's resource window before opening the browser, replacing the browser
			// field.
			Application.Current.Dispatcher.BeginInvoke((Action)delegate
			{
				((Window)(object)winRes)?.Hide();
				IsWinResShowed = false;
				BaseBookReader.Instance.mBookResHelper?.CloseResWindow(true);
				if (winLoading != null && ((FrameworkElement)(object)winLoading).IsLoaded)
				{
					((Window)(object)winLoading).Close();
				}
				browser = new CEFBrowser(url, "人教资源在线预览", null, isShowCloseBtn: true);
				((Window)(object)browser).Owner = owner;
				((Window)(object)browser).Show();
			});
		}
	}
}
