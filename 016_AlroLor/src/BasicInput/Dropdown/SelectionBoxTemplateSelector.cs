/*
 * Picks the template for a combo box's displayed content. String items get StringTemplate, and
 * anything else gets the ItemTemplate of the combo box that templates the container. Null is
 * returned when no such combo box is found.
 */
using System.Windows;
using System.Windows.Controls;

namespace AlroLor.BasicInput.Dropdown
{
    public class SelectionBoxTemplateSelector : DataTemplateSelector
    {
        public DataTemplate StringTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is string) return StringTemplate;

            var frameworkElement = container as FrameworkElement;

            // Otherwise use the item template of the combo box that hosts the container.
            if (frameworkElement != null)
            {
                var comboBox = frameworkElement.TemplatedParent as System.Windows.Controls.ComboBox;
                if (comboBox != null)
                {
                    return comboBox.ItemTemplate;
                }
            }

            return null;
        }
    }
}
