/*
 * Shows a book's table of contents as a tree inside a popup placed above a target element, with a
 * small arrow under the box, and reports the chapter the reader picks through
 * CatalogSelectedChanged. The constructor only stores the list and the placement settings.
 * OnInitialized builds the visuals and fills the TreeView from the list. A pick is reported by
 * SelectedItemChanged for a newly selected chapter, and by a preview mouse handler for a press on
 * the chapter already selected. Losing focus clears the selection so the same chapter can be
 * reported again.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;
using BookCore.Entity;
using BookReader.WPF.Utils;

namespace BookReader.WPF.Controls
{
    class BookCatalog : Popup
    {
        /// <summary>
        /// Raised with the value Clone() returns for the picked Catalog; the sender is this popup.
        /// </summary>
        public event CatalogSelectedChangedDelegate CatalogSelectedChanged;
        #region 属性
        /// <summary>
        /// Never null after the constructor: a null list passed in is replaced with an empty one,
        /// which gives an empty tree.
        /// </summary>
        private List<Catalog> catalogs = null;
        TreeView tv;
        #endregion
        public BookCatalog(List<Catalog> catalogs, UIElement placementTarget)
        {
            // Lets the transparent parts of the content, the root panel and the arrow canvas, be
            // see-through inside the popup.
            AllowsTransparency = true;
            // With StaysOpen true, a click elsewhere does not close the popup; the owner must set
            // IsOpen to hide it.
            StaysOpen = true;
            IsOpen = false;
            // The box sits above PlacementTarget, which is why the arrow is drawn below the box.
            Placement = PlacementMode.Top;
            PlacementTarget = placementTarget;
            if (catalogs == null)
            {
                this.catalogs = new List<Catalog>();
            }
            else
            {
                this.catalogs = catalogs;
            }
        }
       
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // The TreeView is made 10 smaller in each dimension (170 x 320) to leave room for the
            // grid's 5-unit margin.
            int width = 180;
            int height = 330;
            int arrorHeight = 10;

            Color strokeColor = ColorUtil.ToColor("#C6C7C7");
            StackPanel spRoot = new StackPanel
            {
                Background = Brushes.Transparent//阴影部分则不会被选中
            };
            Canvas.SetZIndex(this, 9999);
            this.Child = spRoot;

            // No bottom edge, so the box runs straight into the arrow under it.
            Border bgBorder = new Border
            {
                Width = width,
                Height = height,
                BorderBrush = new SolidColorBrush(strokeColor),
                BorderThickness = new Thickness(1, 1, 1, 0),
                Background = Brushes.White
            };
            spRoot.Children.Add(bgBorder);
            // The bar is hidden, but the content can still scroll with the mouse wheel.
            ScrollViewer sv = new ScrollViewer()
            {
                VerticalScrollBarVisibility = ScrollBarVisibility.Hidden
            };
            bgBorder.Child = sv;
            Grid gdPanels = new Grid()
            {
                Margin = new Thickness(5, 5, 5, 5)
            };
            sv.Content = gdPanels;


            //catalog的标题树
            tv = new TreeView();
            tv.Width = width - 10;
            tv.Height = height - 10;
            tv.BorderThickness = new Thickness(0, 0, 0, 0);
            this.BuildRootCataLogsData(catalogs, tv.Items);

            tv.SelectedItemChanged += Tv_SelectedItemChanged;
            tv.PreviewMouseLeftButtonDown += Tv_PreviewMouseLeftButtonDown;
            tv.LostFocus += Tv_LostFocus;

            gdPanels.Children.Add(tv);


            // 绘制箭头
            Canvas cvsArrow = new Canvas()
            {
                Background = Brushes.Transparent,
                Width = width,
                Height = arrorHeight
            };
            spRoot.Children.Add(cvsArrow);
            Path path = new Path();
            path.Stroke = new SolidColorBrush(strokeColor);
            path.Fill = Brushes.White;
            path.StrokeThickness = 1;
            PathGeometry geometry = new PathGeometry();
            PathFigure figure = new PathFigure();
            figure.IsClosed = false;
            figure.IsFilled = true;
            // Open triangle from (10,0) down to the tip at (17,10) and back to (24,0); its
            // unstroked top side merges with the white box above.
            figure.StartPoint = new Point(10, 0);
            figure.Segments.Add(new LineSegment(new Point(17, arrorHeight), true));
            figure.Segments.Add(new LineSegment(new Point(24, 0), true));
            geometry.Figures.Add(figure);
            path.Data = geometry;
            cvsArrow.Children.Add(path);
        }

        /// <summary>
        /// Depth-first: each catalog becomes an expanded item with the Catalog in Tag, and its
        /// Children are added beneath it; a null list ends that branch.
        /// </summary>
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
        /// Clearing the selection raises SelectedItemChanged with a null NewValue, which that
        /// handler ignores; a later click on the same chapter is then a new selection.
        /// </summary>
        private void Tv_LostFocus(object sender, RoutedEventArgs e)
        {
            TreeViewItem curSelItem = tv.SelectedItem as TreeViewItem;
            if (curSelItem == null)
            {
                return;
            }
            curSelItem.IsSelected = false;
            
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
        /// Preview runs before the click changes the selection, so only a click on the chapter
        /// already selected is reported here; SelectedItemChanged reports any other chapter.
        /// </summary>
        private void Tv_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            TreeViewItem curSelItem = tv.SelectedItem as TreeViewItem;
            // Reports only a press on the selected row itself; a press on an expander arrow or on
            // another row returns here.
            if (curSelItem == null || FindClickedItem(e.OriginalSource as DependencyObject) != curSelItem)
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
        /// Walks up from the element under the mouse and returns the first TreeViewItem, the
        /// innermost row containing the press; null if an expander ToggleButton comes first or the
        /// top is reached.
        /// </summary>
        private static TreeViewItem FindClickedItem(DependencyObject source)
        {
            while (source != null)
            {
                if (source is ToggleButton)
                {
                    return null;
                }
                if (source is TreeViewItem)
                {
                    return (TreeViewItem)source;
                }
                // Content elements such as a Run are not Visuals, and VisualTreeHelper.GetParent
                // rejects them, so their logical parent is used.
                source = source is Visual ? VisualTreeHelper.GetParent(source) : LogicalTreeHelper.GetParent(source);
            }
            return null;
        }
    }
}
