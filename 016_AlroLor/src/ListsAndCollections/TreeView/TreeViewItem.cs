/*
 * A tree view item that knows its depth, so that TreeViewItemFullRowConverter can indent a
 * full-row selection background. Its children are generated as the same item type.
 */
using System.Windows;
using System.Windows.Controls;

namespace AlroLor.ListsAndCollections.TreeView
{
    public class TreeViewItem : System.Windows.Controls.TreeViewItem
    {
        /// <summary>
        /// Number of tree view items above the given item: 0 for a root item, 1 for its children.
        /// </summary>
        public int GetAncestorLevel(System.Windows.Controls.TreeViewItem item)
        {
            var level = 0;
            var parent = ItemsControl.ItemsControlFromItemContainer(item);
            while (parent is System.Windows.Controls.TreeViewItem parentItem)
            {
                level++;
                parent = ItemsControl.ItemsControlFromItemContainer(parentItem);
            }

            return level;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new TreeViewItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is TreeViewItem;
        }
    }
}
