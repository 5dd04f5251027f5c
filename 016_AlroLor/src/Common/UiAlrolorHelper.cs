/*
 * Visual tree walks used by the controls: the nearest ancestor of a type, and the first
 * descendant of a type.
 */
using System.Windows;
using System.Windows.Media;

namespace AlroLor.Common
{
    public static class UiAlrolorHelper
    {
        public static T FindParent<T>(this DependencyObject child) where T : DependencyObject
        {
            var parent = child == null ? null : GetParent(child);
            while (parent != null && !(parent is T))
            {
                parent = GetParent(parent);
            }

            return parent as T;
        }

        public static T FindChild<T>(this DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
            {
                return null;
            }

            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                var found = child as T ?? FindChild<T>(child);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        private static DependencyObject GetParent(DependencyObject element)
        {
            return element is Visual || element is System.Windows.Media.Media3D.Visual3D
                ? VisualTreeHelper.GetParent(element) ?? LogicalTreeHelper.GetParent(element)
                : LogicalTreeHelper.GetParent(element);
        }
    }
}
