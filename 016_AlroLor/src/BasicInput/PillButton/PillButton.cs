using System.Windows.Controls;
using System.Windows;
using AlroLor.Common;

namespace AlroLor.BasicInput.PillButton
{
    public class PillButton : System.Windows.Controls.Button
    {
        public Layout LayoutType
        {
            get
            {
                return (Layout)GetValue(LayoutTypeProperty);
            }
            set
            {
                SetValue(LayoutTypeProperty, value);
            }
        }

        public static readonly DependencyProperty LayoutTypeProperty =
            DependencyProperty.Register(nameof(LayoutType), typeof(Layout), typeof(PillButton), new PropertyMetadata(Layout.TextOnly));

        public Size Size
        {
            get
            {
                return (Size)GetValue(SizeProperty);
            }
            set
            {
                SetValue(SizeProperty, value);
            }
        }

        public static readonly DependencyProperty SizeProperty =
            DependencyProperty.Register(nameof(Size), typeof(Size), typeof(PillButton), new PropertyMetadata(default(Size)));

        public string Text
        {
            get
            {
                return (string)GetValue(TextProperty);
            }
            set
            {
                SetValue(TextProperty, value);
            }
        }

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register(nameof(Text), typeof(string), typeof(PillButton), new PropertyMetadata(null));

        public InteractionColorScheme BackgroundColorScheme
        {
            get
            {
                return (InteractionColorScheme)GetValue(BackgroundColorSchemeProperty);
            }
            set
            {
                SetValue(BackgroundColorSchemeProperty, value);
            }
        }

        public static readonly DependencyProperty BackgroundColorSchemeProperty =
            DependencyProperty.Register(nameof(BackgroundColorScheme), typeof(InteractionColorScheme), typeof(PillButton), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsArrange));

        public InteractionColorScheme ForegroundColorScheme
        {
            get
            {
                return (InteractionColorScheme)GetValue(ForegroundColorSchemeProperty);
            }
            set
            {
                SetValue(ForegroundColorSchemeProperty, value);
            }
        }

        public static readonly DependencyProperty ForegroundColorSchemeProperty =
            DependencyProperty.Register(nameof(ForegroundColorScheme), typeof(InteractionColorScheme), typeof(PillButton), new PropertyMetadata(null));

        public InteractionColorScheme BorderBrushColorScheme
        {
            get
            {
                return (InteractionColorScheme)GetValue(BorderBrushColorSchemeProperty);
            }
            set
            {
                SetValue(BorderBrushColorSchemeProperty, value);
            }
        }

        public static readonly DependencyProperty BorderBrushColorSchemeProperty =
            DependencyProperty.Register(nameof(BorderBrushColorScheme), typeof(InteractionColorScheme), typeof(PillButton), new PropertyMetadata(null));

        public object ImageBefore
        {
            get
            {
                return (object)GetValue(ImageBeforeProperty);
            }
            set
            {
                SetValue(ImageBeforeProperty, value);
            }
        }

        public static readonly DependencyProperty ImageBeforeProperty =
            DependencyProperty.Register(nameof(ImageBefore), typeof(object), typeof(PillButton), new PropertyMetadata(null));

        public double ImageBeforeWidth
        {
            get
            {
                return (double)GetValue(ImageBeforeWidthProperty);
            }
            set
            {
                SetValue(ImageBeforeWidthProperty, value);
            }
        }

        public static readonly DependencyProperty ImageBeforeWidthProperty =
            DependencyProperty.Register(nameof(ImageBeforeWidth), typeof(double), typeof(PillButton), new PropertyMetadata(12.0));

        public double ImageBeforeHeight
        {
            get
            {
                return (double)GetValue(ImageBeforeHeightProperty);
            }
            set
            {
                SetValue(ImageBeforeHeightProperty, value);
            }
        }

        public static readonly DependencyProperty ImageBeforeHeightProperty =
            DependencyProperty.Register(nameof(ImageBeforeHeight), typeof(double), typeof(PillButton), new PropertyMetadata(12.0));

        public object ImageAfter
        {
            get
            {
                return (object)GetValue(ImageAfterProperty);
            }
            set
            {
                SetValue(ImageAfterProperty, value);
            }
        }

        public static readonly DependencyProperty ImageAfterProperty =
            DependencyProperty.Register(nameof(ImageAfter), typeof(object), typeof(PillButton), new PropertyMetadata(null));

        public double ImageAfterWidth
        {
            get
            {
                return (double)GetValue(ImageAfterWidthProperty);
            }
            set
            {
                SetValue(ImageAfterWidthProperty, value);
            }
        }

        public static readonly DependencyProperty ImageAfterWidthProperty =
            DependencyProperty.Register(nameof(ImageAfterWidth), typeof(double), typeof(PillButton), new PropertyMetadata(12.0));

        public double ImageAfterHeight
        {
            get
            {
                return (double)GetValue(ImageAfterHeightProperty);
            }
            set
            {
                SetValue(ImageAfterHeightProperty, value);
            }
        }

        public static readonly DependencyProperty ImageAfterHeightProperty =
            DependencyProperty.Register(nameof(ImageAfterHeight), typeof(double), typeof(PillButton), new PropertyMetadata(12.0));

        public bool IsSelected
        {
            get
            {
                return (bool)GetValue(IsSelectedProperty);
            }
            set
            {
                SetValue(IsSelectedProperty, value);
            }
        }

        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register(nameof(IsSelected), typeof(bool), typeof(PillButton), new PropertyMetadata(false));

        protected override void OnClick()
        {
            base.OnClick();
            IsSelected = !IsSelected;
        }
    }
}
