/*
 * Lets inline content such as runs and line breaks be supplied through binding, which the
 * non-dependency TextBlock.Inlines property does not allow. Either of two properties can be set, a
 * List or an ObservableCollection. Both share one callback that replaces the text block's inlines
 * with the items of the new collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace AlroLor.TextFields.TextBlockWithInlines
{
    /// <summary>
    /// A TextBlock that contains and is able to manipulate inline elements added in the List<Inline> format or through
    /// the ObservableCollection<Inline> format.
    /// </summary>
    public class TextBlockWithInlinesAlrolor : TextBlock
    {
       #region Public Properties

        #region List Enumeration

        /// <summary>
        /// Both properties use the same callback, so whichever was set last decides the content.
        /// Setting one also removes the inlines the other added.
        /// </summary>
        public static readonly DependencyProperty InlinesListProperty =
            DependencyProperty.Register(
                "InlinesList", typeof(List<Inline>),
                typeof(TextBlockWithInlinesAlrolor),
                new PropertyMetadata(PropertyChangedCallback));

        /// <summary>
        /// Gets or sets the InlineIList Dependency Property. This property is used for the addition of inline elements
        /// </summary>
        public List<Inline> InlinesList
        {
            get => (List<Inline>)GetValue(InlinesListProperty);
            set => SetValue(InlinesListProperty, value);
        }

        #endregion

        #region ObservableCollection

        /// <summary>
        /// Adding to or removing from the collection raises no property change, so only assigning a
        /// new collection refreshes the text block.
        /// </summary>
        public static readonly DependencyProperty ObservableInlineCollectionProperty =
            DependencyProperty.Register(
                "ObservableInlineCollection", typeof(ObservableCollection<Inline>),
                typeof(TextBlockWithInlinesAlrolor),
                new PropertyMetadata(PropertyChangedCallback));

        /// <summary>
        /// Gets or sets the ObservableCollection Dependency Property. This property is used for the addition of inline
        /// elements
        /// </summary>
        public ObservableCollection<Inline> ObservableInlineCollection
        {
            get => (ObservableCollection<Inline>)GetValue(ObservableInlineCollectionProperty);
            set => SetValue(ObservableInlineCollectionProperty, value);
        }

        /// <summary>
        /// Handles changes made to either the List<Inline> or Observable collection properties. At the moment added to
        /// the inlines variable. 
        /// </summary>
        private static void PropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            //  The UIElement is a TextBlock, so the next step is to convert it to a TextBlock.
            if (sender is TextBlock textBlock)
            {
                //  Clear the any inline elements of the TextBlock to start with a clean sheet.
                textBlock?.Inlines.Clear();

                // A null new value leaves the text block empty after the clear. The cast to
                // IList<Inline> works for both property types, because List and
                // ObservableCollection both implement it.
                if (e.NewValue != null)
                {
                    //  Add any inline elements... 
                    textBlock?.Inlines.AddRange((System.Collections.IEnumerable)(IList<Inline>)e.NewValue);
                }
            }
        }
        
        #endregion

        #endregion
    }
}
