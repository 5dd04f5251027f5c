/*
 * Turns a tree view item into a left margin that grows with its depth, so a full-row selection
 * background still shows the item's indentation. It is written in XAML as a markup extension that
 * returns itself, with LengthToExtent set there as the step for each level.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using AlroLor.ListsAndCollections.TreeView;

#nullable enable

namespace AlroLor.Converters
{
    /// <summary>
    /// This converter is needed to convert the property IsInFullRow in TreeViewItem to IsInFullRow (as Thickness) for the 
    /// FullRowItemBorder (in the TreeViewItem control template).
    /// The converter will emphasize that there is full row background selection by adding a left Margin to the TreeViewItem.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class TreeViewItemFullRowConverter : MarkupExtension, IValueConverter
    {
        #region Properties

        /// <summary>
        /// Length to extent.
        /// If the TreeView width is set to 24 use 12 (length) and if the length is set to 48 use 24 (Extent).
        /// If set to 36 (TreeView > ItemStyle > Setter Property=Padding Value="24,6,6,6") then use 18 (12 + 6).
        /// </summary>
        public double LengthToExtent { get; set; }

        #endregion
        
        #region Public methods

        /// <summary>
        /// Returning itself lets this instance serve as the converter wherever the extension is
        /// written.
        /// </summary>
        public override object ProvideValue(IServiceProvider? serviceProvider)
        {
            return this;
        }

        /// <summary>
        /// The margin is LengthToExtent times the level from GetAncestorLevel. With a step of 12
        /// and a level of 2 the margin is 24,0,0,0. LengthToExtent defaults to 0, which gives no
        /// margin until it is set.
        /// </summary>
        public object Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
        {
            //  The TreeViewItem is a container for a SubLevel (TreeViewItem) and all of the containers items are
            //  also TreeViewItems.
            //  It is crucial that the value is a TreeViewItem otherwise the the FullRowItemBorder {TemplateBinding} wil break.
            if (value is not TreeViewItem treeViewItem)
            {
                //  Remove all margins from this item if it is not a TreeViewItem. It should not happen, but a safety first approach.
                return new Thickness(0);
            }
            
            //  The left margin grows with the ancestor level of the item.
            return new Thickness(LengthToExtent * treeViewItem.GetAncestorLevel(treeViewItem), 0,0,0);

        }

        /// <summary>
        /// Returns 0 for any input, so a write-back always pushes that same value.
        /// </summary>
        public object ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
        {
            return 0;
        }
        
        #endregion
    }
}
