/*
 * Visual tree search: the first descendant of a type.
 */
using System.Windows;
using System.Windows.Media;

namespace Brabetro.Extensions.Wpf
{
    public static class DependencyObjectExtensions
    {
        public static T FindChild<T>(this DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
            {
                return null;
            }

            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                var found = child as T ?? child.FindChild<T>();
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }
    }
}
