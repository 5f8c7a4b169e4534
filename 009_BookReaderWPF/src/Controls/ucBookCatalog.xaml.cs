/*
 * Shows a book's table of contents in a TreeView declared in this control's XAML and reports
 * picked chapters through CatalogSelectedChanged. The caller assigns the catalogs field and then
 * calls Initial to fill the tree. Picks are reported when the selection changes and on a left
 * mouse press. Losing focus clears the selection, so the same chapter can be picked again.
 */
using BookCore.Entity;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;

namespace BookReader.WPF.Controls
{
    /// <summary>
    /// ucBookCatalog.xaml 的交互逻辑
    /// </summary>
    public partial class ucBookCatalog : UserControl
    {
        public event CatalogSelectedChangedDelegate CatalogSelectedChanged;

        #region 属性

        /// <summary>
        /// Read only by Initial; changing it afterwards does not update the tree.
        /// </summary>
        public List<Catalog> catalogs = null;
     
        #endregion
        public ucBookCatalog()
        {
            InitializeComponent();
            this.tv.SelectedItemChanged += Tv_SelectedItemChanged;
            this.tv.PreviewMouseLeftButtonDown += Tv_PreviewMouseLeftButtonDown;
            this.tv.LostFocus += Tv_LostFocus;
        }

        /// <summary>
        /// Deselecting raises SelectedItemChanged with a null NewValue, which that handler ignores.
        /// </summary>
        private void Tv_LostFocus(object sender, RoutedEventArgs e)
        {
            TreeViewItem curSelItem = this.tv.SelectedItem as TreeViewItem;
            if (curSelItem == null)
            {
                return;
            }
            curSelItem.IsSelected = false;
            
        }

        /// <summary>
        /// Runs before the press changes the selection, so it reports the item that was selected
        /// before the press, wherever in the tree the press lands.
        /// </summary>
        private void Tv_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            TreeViewItem curSelItem = this.tv.SelectedItem as TreeViewItem;
            if (curSelItem == null)
            {
                return;
            }
            Catalog catalog = curSelItem.Tag as Catalog;
            if (catalog == null)
            {
                return;
            }
            Console.WriteLine(catalog.Title + "--" + catalog.Page);
            if (CatalogSelectedChanged != null)
            {
                this.CatalogSelectedChanged(this, catalog.Clone());
            }
        }

        private void Tv_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            TreeViewItem curSelItem = e.NewValue as TreeViewItem;
            if (curSelItem == null)
            {
                return;
            }
            Catalog catalog = curSelItem.Tag as Catalog;
            if (catalog == null)
            {
                return;
            }
            Console.WriteLine(catalog.Title + "--" + catalog.Page);
            if (CatalogSelectedChanged != null)
            {
                this.CatalogSelectedChanged(this, catalog.Clone());
            }
        }

        /// <summary>
        /// Appends to the existing items without clearing them, so each call adds another full copy
        /// of the tree; a null list adds nothing.
        /// </summary>
        public void Initial()
        {
            this.BuildRootCataLogsData(catalogs, this.tv.Items);
        }

        void BuildRootCataLogsData(List<Catalog> catalogs, ItemCollection treeViewItems)
        {
            if (catalogs == null)
            {
                return;
            }
            foreach (var item in catalogs)
            {
                TreeViewItem subItem = new TreeViewItem()
                { IsExpanded = true, Header = item.Title, Tag = item };
                treeViewItems.Add(subItem);
                BuildRootCataLogsData(item.Children, subItem.Items);
            }
        }

        /// <summary>
        /// Marking the request handled stops an enclosing ScrollViewer from scrolling to bring a
        /// selected or focused item into view.
        /// </summary>
        private void ItemsPresenter_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            e.Handled = true;
        }
    }
}
