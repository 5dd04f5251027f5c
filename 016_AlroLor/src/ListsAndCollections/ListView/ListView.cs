/*
 * A WPF list view that can keep items in view: when BringIntoViewItem is true, it scrolls to an
 * added item and to a newly selected item. Selection scrolling looks up an enclosing custom
 * ScrollViewer and sets its vertical offset from the item's index and row height.
 * ForegroundColorScheme only stores a color scheme value and has no behavior here.
 */
namespace AlroLor.ListsAndCollections.ListView
{
    /// <inheritdoc />
    public class ListView : System.Windows.Controls.ListView
    {
        #region properties

        /// <inheritdoc cref="ForegroundColorSchemeProperty"/>
        /// <summary>
        ///     Gets or sets ColorScheme
        /// </summary>
        public Common.InteractionColorScheme ForegroundColorScheme
        {
            get => (Common.InteractionColorScheme)GetValue(ForegroundColorSchemeProperty);
            set => SetValue(ForegroundColorSchemeProperty, value);
        }

        /// <inheritdoc cref="BringIntoViewItemProperty"/>
        /// <summary>
        ///     Gets or sets BringIntoViewItem
        /// </summary>
        public bool BringIntoViewItem
        {
            get => (bool)GetValue(BringIntoViewItemProperty);
            set => SetValue(BringIntoViewItemProperty, value);
        }

        #endregion

        #region ListView.OnItemsChanged

        /// <inheritdoc />
        protected override void OnItemsChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);

            // Remove, Replace, Move and Reset changes are ignored, and nothing happens at all
            // while BringIntoViewItem is false.
            if (e.Action != System.Collections.Specialized.NotifyCollectionChangedAction.Add || !BringIntoViewItem)
            {
                return;
            }

            // Only the first entry of NewItems is scrolled to, so a multi-item add brings just its
            // first item into view.
            ScrollIntoView(e.NewItems[0]);
        }

        #endregion

        #region ListView.OnSelectionChanged

        /// <inheritdoc />
        protected override void OnSelectionChanged(System.Windows.Controls.SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (BringIntoViewItem)
            {
                // SelectedItem is null when the selection is cleared, and ScrollIntoCenter then
                // returns without scrolling.
                ScrollIntoCenter(SelectedItem);
            }
        }

        private void ScrollIntoCenter(object item)
        {
            // The container is null when no container exists for the item, for example when it has
            // not been generated, so no scroll happens.
            if (item == null || !(ItemContainerGenerator.ContainerFromItem(item) is System.Windows.FrameworkElement container))
            {
                return;
            }

            var scrollViewer = Common.UiAlrolorHelper.FindParent<Scrolling.ScrollViewer.ScrollViewer>(this);

            if (scrollViewer == null)
            {
                return;
            }

            // The offset assumes every row has this container's height, so index 4 with 20-unit
            // rows gives 80.
            var itemOffset = ItemContainerGenerator.IndexFromContainer(container) * container.ActualHeight;

            scrollViewer.ScrollToVerticalOffset(itemOffset);
        }
        #endregion

        #region dependency properties

        /// <summary>Identifies the <see cref="ForegroundColorScheme" /> dependency property.</summary>
        public static readonly System.Windows.DependencyProperty ForegroundColorSchemeProperty =
            System.Windows.DependencyProperty.Register(nameof(ForegroundColorScheme), typeof(Common.InteractionColorScheme), typeof(ListView),
                new System.Windows.PropertyMetadata(default(Common.InteractionColorScheme)));

        /// <summary>Identifies the <see cref="BringIntoViewItem" /> dependency property.</summary>
        public static readonly System.Windows.DependencyProperty BringIntoViewItemProperty =
            System.Windows.DependencyProperty.Register(nameof(BringIntoViewItem), typeof(bool), typeof(ListView),
                new System.Windows.PropertyMetadata(default(bool)));
        #endregion
    }
}
