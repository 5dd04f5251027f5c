/*
 * A templated item that shows one ColorPreset and exposes selection, press and current-preset
 * flags as dependency properties, so styles and templates can bind and trigger on them. When the
 * template is applied, it looks up a Border by the name in the constant and hooks that border's
 * mouse events. Pressing on the border sets IsPressed and releasing clears it. IsSelected and
 * IsCurrentPreset are only stored here, and nothing in this class changes them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace AlroLor.BasicInput.ColorSelector
{
    public class ColorSelectorItem : ContentControl
    {
        private Border? _colorSelectorItemBorder = null;
        /// <summary>
        /// Must match the x:Name of the Border in the control template. If the names differ, the
        /// lookup returns null and press tracking is skipped without any error.
        /// </summary>
        private const string ColorSelectorItemBorder = "ColorSelectorItemBorder";
        /// <summary>
        /// Defaults to null, so the getter returns null until a preset is assigned or bound.
        /// </summary>
        public static readonly DependencyProperty ItemColorPresetProperty =
            DependencyProperty.Register("ItemColorPreset", typeof(ColorPreset), typeof(ColorSelectorItem), new PropertyMetadata(null));
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected", typeof(bool), typeof(ColorSelectorItem), new PropertyMetadata(false));
        public static readonly DependencyProperty IsPressedProperty =
            DependencyProperty.Register("IsPressed", typeof(bool), typeof(ColorSelectorItem), new PropertyMetadata(false));
        public static readonly DependencyProperty IsCurrentPresetProperty =
            DependencyProperty.Register("IsCurrentPreset", typeof(bool), typeof(ColorSelectorItem), new PropertyMetadata(false));

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The as cast yields null when the part is missing or is not a Border, and the check
            // below absorbs that case.
            _colorSelectorItemBorder = GetTemplateChild(ColorSelectorItemBorder) as Border;
            if (_colorSelectorItemBorder is not null)
            {
                // Preview events tunnel from the root downward, so the border sees the press
                // before any child inside it can mark the event handled.
                _colorSelectorItemBorder.PreviewMouseDown += Border_PreviewMouseDown;
                _colorSelectorItemBorder.PreviewMouseUp += Border_PreviewMouseUp;
            }
        }
        private void Border_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            IsPressed = true;
        }
        private void Border_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            IsPressed = false;
        }

        public ColorPreset ItemColorPreset
        {
            get => (ColorPreset)GetValue(ItemColorPresetProperty);
            set => SetValue(ItemColorPresetProperty, value);
        }
        public bool IsSelected
        {
            get => (bool)GetValue(IsSelectedProperty);
            set => SetValue(IsSelectedProperty, value);
        }
        public bool IsPressed
        {
            get => (bool)GetValue(IsPressedProperty);
            set => SetValue(IsPressedProperty, value);
        }
        public bool IsCurrentPreset
        {
            get => (bool)GetValue(IsCurrentPresetProperty);
            set => SetValue(IsCurrentPresetProperty, value);
        }
    }

}
