using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DigiBook.Bussiness;
using DigiBook.Entity;
using DigiBook.SDK.Context;
using JXP.Models;
using Util.DB.Entity;

namespace DigiBook.Controls
{
    /// <summary>
    /// The shelf's chapter download dialog (bookDownloadDiag): lists the chapters of a book to
    /// pick from and starts the download of the picked ones, or of all of them at once when it
    /// is shown with auto or a whole-book download status.
    /// </summary>
    public class ChapterDownloadDialog : UserControl
    {
        private readonly StackPanel list = new StackPanel();
        private Book book;
        private Chapter[] bookChapters;
        private ChaptersModelList lantevanChapters;

        public ChapterDownloadDialog()
        {
            Visibility = Visibility.Collapsed;
            var ok = new Button { Content = "下载", Width = 90, Margin = new Thickness(0, 0, 20, 0) };
            var cancel = new Button { Content = "取消", Width = 90 };
            ok.Click += (s, e) =>
            {
                // Partner chapters listed by themselves carry their ticks; Download keeps them.
                foreach (var c in list.Children.OfType<CheckBox>().Where(c => c.Tag is ChaptersModel))
                    ((ChaptersModel)c.Tag).IsChecked = c.IsChecked == true;
                Download(list.Children.OfType<CheckBox>().Where(c => c.IsChecked == true).Select(c => c.Tag).OfType<Chapter>().ToArray());
            };
            cancel.Click += (s, e) => Visibility = Visibility.Collapsed;
            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Center, Margin = new Thickness(0, 15, 0, 0) };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);
            var body = new DockPanel { Margin = new Thickness(20) };
            DockPanel.SetDock(buttons, Dock.Bottom);
            body.Children.Add(buttons);
            body.Children.Add(new ScrollViewer { Content = list, VerticalScrollBarVisibility = ScrollBarVisibility.Auto });
            Content = new Grid
            {
                Background = new SolidColorBrush(Color.FromArgb(0x80, 0, 0, 0)),
                Children = { new Border { Width = 460, Height = 400, Background = Brushes.White, Child = body } }
            };
        }

        public void Show(Book book, Chapter[] chapters, ChaptersModelList lantevanChapters, bool auto = false)
        {
            this.book = book;
            bookChapters = chapters;
            // A partner book shown without its chapter list takes the one the shelf keeps for it.
            if (lantevanChapters == null)
                DigiUtil.DicLantevanChaDL.TryGetValue(book.Uuid, out lantevanChapters);
            this.lantevanChapters = lantevanChapters;
            if (auto)
            {
                Download(chapters);
                return;
            }
            list.Children.Clear();
            foreach (var c in chapters)
                list.Children.Add(new CheckBox { Content = c.Name, Tag = c, IsChecked = c.Status != DLStatus.finished.ToString(), Margin = new Thickness(0, 4, 0, 4) });
            // A partner book handed no Chapter entries lists its partner chapters to tick.
            if (chapters.Length == 0 && lantevanChapters != null)
                foreach (var m in lantevanChapters)
                    list.Children.Add(new CheckBox { Content = m.Name, Tag = m, IsChecked = !m.IsDownloaded, Margin = new Thickness(0, 4, 0, 4) });
            Visibility = Visibility.Visible;
        }

        public void Show(Book book, Chapter[] chapters, ChaptersModelList lantevanChapters, DowlaodStatus status)
        {
            Show(book, chapters, lantevanChapters, status != DowlaodStatus.Part);
        }

        private void Download(Chapter[] chapters)
        {
            Visibility = Visibility.Collapsed;
            // The book and its chapters go into the local store first, as the other download
            // paths do, so the picked chapters show on the shelf.
            DigiUtil.Save(book, bookChapters.ToList(), chapters.ToList());
            if (lantevanChapters == null)
            {
                DigiSDKContext.DownloadMELNETORBook(book, chapters);
                return;
            }
            // The shelf puts a partner chapter's id in ChapterId, or in Uuid when it opens the book;
            // a whole-book download or a pick from the partner list hands none and keeps the checks set.
            var ids = new HashSet<string>(chapters.Select(c => c.ChapterId ?? c.Uuid));
            if (ids.Count > 0)
                foreach (var m in lantevanChapters)
                    m.IsChecked = ids.Contains(m.Id);
            DigiSDKContext.DownloadLANTEVANBook(book.Uuid, lantevanChapters.All(m => m.IsChecked == true) ? 0 : 1, lantevanChapters);
        }
    }
}
