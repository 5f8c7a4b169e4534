/*
 * Shows a message in a topmost modal window that hides itself from Alt+Tab on each activation; its
 * button ends the whole process.
 */
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace Student.Util
{
	/// <summary>
	/// OutofServiceMsgBoxWin.xaml 的交互逻辑
	/// </summary>
	public partial class OutofServiceMsgBoxWin : Window
	{
		public OutofServiceMsgBoxWin()
		{
			this.InitializeComponent();
			this.Activated += OutofServiceMsgBoxWin_Activated;
		}

		private void OutofServiceMsgBoxWin_Activated(object sender, EventArgs e)
		{
			CommonHelper.HideAltTab(this);
		}

		public void Show(string msg)
		{
			// The leading spaces indent the start of the message text.
			txtMsg.Text = "        " + msg;
			this.Topmost = true;
			// ShowDialog blocks the caller until the window closes.
			this.ShowDialog();
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			// Exits the entire application with code 0.
			Environment.Exit(0);
			Close();
			CommonHelper.msgBoxWin = null;
		}
	}
}
