/*
 * Holds the state for up to three segments (left, middle and right), each with its own text, image
 * and checked flag. It also holds settings shared by all segments: layout, size, middle-segment
 * visibility and group name. There are no methods or callbacks, and every value is a dependency
 * property, so a template or style must supply the visuals and react to changes. The defaults
 * describe a two-segment control with the left segment checked: LeftButtonIsChecked is true, the
 * other two flags are false, and the middle segment is collapsed.
 */
using System.Windows;
using System.Windows.Controls;

namespace AlroLor.BasicInput.SegmentedControl
{
    public class SegmentedControl : Control
    {
        /// <summary>
        /// The text values default to null, so no segment has text until one is assigned.
        /// </summary>
        public static readonly DependencyProperty LeftButtonTextProperty =
            DependencyProperty.Register(
                "LeftButtonText",
                typeof(string),
                typeof(SegmentedControl),
                new PropertyMetadata(null));

        public string LeftButtonText
        {
            get => (string)GetValue(LeftButtonTextProperty);
            set => SetValue(LeftButtonTextProperty, value);
        }

        public static readonly DependencyProperty MiddleButtonTextProperty =
            DependencyProperty.Register(
                "MiddleButtonText",
                typeof(string),
                typeof(SegmentedControl),
                new PropertyMetadata(null));

        public string MiddleButtonText
        {
            get => (string)GetValue(MiddleButtonTextProperty);
            set => SetValue(MiddleButtonTextProperty, value);
        }

        public static readonly DependencyProperty RightButtonTextProperty =
            DependencyProperty.Register(
                "RightButtonText",
                typeof(string),
                typeof(SegmentedControl),
                new PropertyMetadata(null));

        public string RightButtonText
        {
            get => (string)GetValue(RightButtonTextProperty);
            set => SetValue(RightButtonTextProperty, value);
        }

        /// <summary>
        /// The image slots are typed as object, accept any value and default to null.
        /// </summary>
        public static readonly DependencyProperty LeftButtonImageProperty =
            DependencyProperty.Register(
                "LeftButtonImage",
                typeof(object),
                typeof(SegmentedControl),
                new PropertyMetadata(null));

        public object LeftButtonImage
        {
            get => GetValue(LeftButtonImageProperty);
            set => SetValue(LeftButtonImageProperty, value);
        }

        public static readonly DependencyProperty MiddleButtonImageProperty =
            DependencyProperty.Register(
                "MiddleButtonImage",
                typeof(object),
                typeof(SegmentedControl),
                new PropertyMetadata(null));

        public object MiddleButtonImage
        {
            get => GetValue(MiddleButtonImageProperty);
            set => SetValue(MiddleButtonImageProperty, value);
        }

        public static readonly DependencyProperty RightButtonImageProperty =
            DependencyProperty.Register(
                "RightButtonImage",
                typeof(object),
                typeof(SegmentedControl),
                new PropertyMetadata(null));

        public object RightButtonImage
        {
            get => GetValue(RightButtonImageProperty);
            set => SetValue(RightButtonImageProperty, value);
        }

        /// <summary>
        /// The three checked flags are independent bools, and this class does not clear one when
        /// another is set to true. The metadata has no BindsTwoWayByDefault flag, so a binding to
        /// any of them is one-way unless Mode=TwoWay is written explicitly.
        /// </summary>
        public static readonly DependencyProperty LeftButtonIsCheckedProperty =
            DependencyProperty.Register(
                "LeftButtonIsChecked",
                typeof(bool),
                typeof(SegmentedControl),
                new FrameworkPropertyMetadata(true));

        public bool LeftButtonIsChecked
        {
            // This unboxing cast cannot fail for a stored value, because SetValue rejects any
            // value that is not a bool for this property.
            get => (bool)GetValue(LeftButtonIsCheckedProperty);
            set => SetValue(LeftButtonIsCheckedProperty, value);
        }

        public static readonly DependencyProperty MiddleButtonIsCheckedProperty =
            DependencyProperty.Register(
                "MiddleButtonIsChecked",
                typeof(bool),
                typeof(SegmentedControl),
                new FrameworkPropertyMetadata(false));

        public bool MiddleButtonIsChecked
        {
            get => (bool)GetValue(MiddleButtonIsCheckedProperty);
            set => SetValue(MiddleButtonIsCheckedProperty, value);
        }

        public static readonly DependencyProperty RightButtonIsCheckedProperty =
            DependencyProperty.Register(
                "RightButtonIsChecked",
                typeof(bool),
                typeof(SegmentedControl),
                new FrameworkPropertyMetadata(false));

        public bool RightButtonIsChecked
        {
            get => (bool)GetValue(RightButtonIsCheckedProperty);
            set => SetValue(RightButtonIsCheckedProperty, value);
        }

        /// <summary>
        /// Defaults to Layout.TextOnly. Like Size below, the property has no layout-affecting
        /// flags, so a change re-lays out the control only through whatever template elements bind
        /// to it.
        /// </summary>
        public static readonly DependencyProperty LayoutTypeProperty =
            DependencyProperty.Register(
                "LayoutType",
                typeof(Layout),
                typeof(SegmentedControl),
                new PropertyMetadata(Layout.TextOnly));

        public Layout LayoutType
        {
            get => (Layout)GetValue(LayoutTypeProperty);
            set => SetValue(LayoutTypeProperty, value);
        }

        /// <summary>
        /// Here Size does not resolve to System.Windows.Size. C# searches the enclosing namespaces
        /// before the file-level using directives, so the type with a Standard member is found
        /// first. Inside this class the property named Size has that same type, so the language
        /// rule for a property that shares its type's name lets Size.Standard refer to the type's
        /// static member. If that type were moved or renamed, Size would bind to the System.Windows
        /// struct, which has no Standard member.
        /// </summary>
        public static readonly DependencyProperty SizeProperty =
            DependencyProperty.Register(
                "Size",
                typeof(Size),
                typeof(SegmentedControl),
                new PropertyMetadata(Size.Standard));

        public Size Size
        {
            get => (Size)GetValue(SizeProperty);
            set => SetValue(SizeProperty, value);
        }

        /// <summary>
        /// Defaults to Collapsed. It is a full Visibility value rather than a bool, so callers can
        /// choose Visible, Hidden or Collapsed.
        /// </summary>
        public static readonly DependencyProperty MiddleButtonVisibilityProperty =
            DependencyProperty.Register(
                "MiddleButtonVisibility",
                typeof(Visibility),
                typeof(SegmentedControl),
                new PropertyMetadata(Visibility.Collapsed));

        public Visibility MiddleButtonVisibility
        {
            get => (Visibility)GetValue(MiddleButtonVisibilityProperty);
            set => SetValue(MiddleButtonVisibilityProperty, value);
        }

        /// <summary>
        /// Defaults to null. The class stores the value and does nothing else with it.
        /// </summary>
        public static readonly DependencyProperty GroupNameProperty =
            DependencyProperty.Register(
                "GroupName",
                typeof(string),
                typeof(SegmentedControl),
                new PropertyMetadata(null));

        public string GroupName
        {
            get => (string)GetValue(GroupNameProperty);
            set => SetValue(GroupNameProperty, value);
        }
    }
}
