/*
 * Test window whose buttons call DigiSDKContext. One button requests the text-book list with
 * argument 3 and, in its callback, ends the async call to read JSON into a script string. The
 * other button sends InitialBookShelf and starts a download for a fixed book id.
 */
using DigiBook.SDK.Context;
using Rostrum.MessageHub;
using System;
using System.Runtime.Remoting.Messaging;
using System.Windows;
using System.Windows.Controls;

namespace Rostrum
{
    /// <summary>
    /// TestTmp.xaml 的交互逻辑
    /// </summary>
    public partial class TestTmp : Window
    {
        public TestTmp()
        {
            InitializeComponent();
            // Subscribes to a static SDK event; the handler below does nothing.
            DigiSDKContext.SDKUpdateStatusEvent += DigiSDKContext_SDKUpdateStatusEvent;
        }

        private void DigiSDKContext_SDKUpdateStatusEvent(object sender, System.EventArgs e)
        {
            
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            DigiSDKContext.GetMyTextBookListAsync(r => {
                // The callback receives the IAsyncResult of a Func<int, string> BeginInvoke call.
                // EndInvoke must be called on that same delegate to get the string result.
                var json = ((Func<int, string>)((AsyncResult)r).AsyncDelegate).EndInvoke(r);
                string strJs = string.Format("getUserBooksAll('{0}')", json);
            },3);
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            MessageHub.MessageHub.Execute("InitialBookShelf");
            DigiSDKContext.DownloadRecommandBook("1212001402135");
        }
    }
}
