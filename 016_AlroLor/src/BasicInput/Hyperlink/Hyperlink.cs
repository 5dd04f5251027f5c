/*
 * Adds a bindable pressed flag to the platform document hyperlink so that a style can react to it.
 */
using System.Windows;
using System.Windows.Documents;

namespace AlroLor.BasicInput.Hyperlink
{
    public class Hyperlink : System.Windows.Documents.Hyperlink
    {
        /// <summary>
        /// Defaults to false, and nothing in this class ever sets it.
        /// </summary>
        public static readonly DependencyProperty IsPressedProperty =
        DependencyProperty.Register(nameof(IsPressed), typeof(bool), typeof(Hyperlink), new PropertyMetadata(false));

        public bool IsPressed
        {
            get { return (bool)GetValue(IsPressedProperty); }
            set { SetValue(IsPressedProperty, value); }
        }
    }
}
