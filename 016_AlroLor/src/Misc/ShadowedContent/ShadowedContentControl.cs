/*
 * A ContentControl that carries shadow settings as dependency properties for its template and can
 * shrink its margin when the host window does not fit vertically on its screen. When
 * AdaptiveBlurRadius is true as the template is applied, it hooks the parent window's Loaded event
 * once. On load it converts the screen working area into WPF units and compares it with the
 * content height plus margins. If that is too tall, it sets a smaller uniform margin and blur
 * radius and repositions the window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using AlroLor.Common;
using Screen = System.Windows.Forms.Screen;

namespace AlroLor.Misc.ShadowedContent
{
    public class ShadowedContentControl : ContentControl
    {
        public static readonly DependencyProperty ShadowColorProperty = DependencyProperty.Register(
            "ShadowColor", typeof(Color), typeof(ShadowedContentControl),
            new PropertyMetadata(Colors.Black));

        public static readonly DependencyProperty BlurRadiusProperty = DependencyProperty.Register(
            "BlurRadius", typeof(double), typeof(ShadowedContentControl),
            new PropertyMetadata(0.0));

        public static readonly DependencyProperty ShadowDepthProperty = DependencyProperty.Register(
            "ShadowDepth", typeof(double), typeof(ShadowedContentControl),
            new PropertyMetadata(0.0));

        public static readonly DependencyProperty ShadowOpacityProperty = DependencyProperty.Register(
            "ShadowOpacity", typeof(double), typeof(ShadowedContentControl),
            new PropertyMetadata(0.0));

        public static readonly DependencyProperty DirectionProperty = DependencyProperty.Register(
            "Direction", typeof(double), typeof(ShadowedContentControl),
            new PropertyMetadata(0.0));

        public static readonly DependencyProperty AdaptiveBlurRadiusProperty = DependencyProperty.Register(
            "AdaptiveBlurRadius", typeof(bool), typeof(ShadowedContentControl),
            new PropertyMetadata(false));

        static ShadowedContentControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ShadowedContentControl),
                new FrameworkPropertyMetadata(typeof(ShadowedContentControl)));
        }

        public Color ShadowColor
        {
            get => (Color) GetValue(ShadowColorProperty);
            set => SetValue(ShadowColorProperty, value);
        }

        public double BlurRadius
        {
            get => (double) GetValue(BlurRadiusProperty);
            set => SetValue(BlurRadiusProperty, value);
        }

        public double ShadowDepth
        {
            get => (double) GetValue(ShadowDepthProperty);
            set => SetValue(ShadowDepthProperty, value);
        }

        public double ShadowOpacity
        {
            get => (double) GetValue(ShadowOpacityProperty);
            set => SetValue(ShadowOpacityProperty, value);
        }

        public double Direction
        {
            get => (double) GetValue(DirectionProperty);
            set => SetValue(DirectionProperty, value);
        }

        public bool AdaptiveBlurRadius
        {
            get => (bool) GetValue(AdaptiveBlurRadiusProperty);
            set => SetValue(AdaptiveBlurRadiusProperty, value);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The flag is checked only when the template is applied, so changing it later has no
            // effect until that happens again.
            if (!AdaptiveBlurRadius)
            {
                return;
            }

            var window = this.FindParent<Window>();
            if (window == null)
            {
                return;
            }

            // Removing the handler before adding it keeps a single subscription if the template is
            // applied more than once.
            window.Loaded -= ParentWindow_Loaded;
            window.Loaded += ParentWindow_Loaded;
        }

        private void ParentWindow_Loaded(object sender, RoutedEventArgs e)
        {
            var window = (Window) sender;
            // The handler unsubscribes itself, so the adjustment runs once per hook.
            window.Loaded -= ParentWindow_Loaded;

            var workingArea = GetWorkingArea(window);

            // The working area is in pixels; this transform maps it to device-independent units,
            // e.g. at 150% scaling a 1080-pixel height becomes 720.
            var fromDevice = PresentationSource.FromVisual(this)!.CompositionTarget!.TransformFromDevice;
            var origin = new Point(workingArea.X, workingArea.Y);
            origin = fromDevice.Transform(origin);
            var extent = new Vector(workingArea.Width, workingArea.Height);
            extent = fromDevice.Transform(extent);
            var workingAreaFitted = new Rect(origin, extent);

            var element = (FrameworkElement) Content;
            // Margin.Left is taken as the margin on every side; e.g. a working height of 720,
            // content 700 and margin 20 gives 740 > 720, so the margin is reduced.
            if (workingAreaFitted.Height < element.ActualHeight + Margin.Left * 2)
            {
                var oldMarginLeft = Margin.Left;

                // With those numbers the new margin is (720 - 700) / 2 = 10 and the blur radius
                // becomes 5. If the content is taller than the area, the margin becomes 0.
                var newMargin = System.Math.Max(0, workingAreaFitted.Height - element.ActualHeight) / 2;
                Margin = new Thickness(newMargin);
                BlurRadius = newMargin / 2;
                // This centres any leftover space vertically. In the example, (720 - 700 - 20) / 2
                // = 0 puts the window at the top of the area. Content of 760 with margin 0 gives
                // -20, centring the overflow.
                window.Top = workingAreaFitted.Top + (workingAreaFitted.Height - element.ActualHeight - newMargin * 2) / 2;
                // Shifts the window by the change in margin (20 - 10 = +10) so the content stays
                // at the same horizontal screen position.
                window.Left += oldMarginLeft - newMargin;
            }
        }

        private System.Drawing.Rectangle GetWorkingArea(Window window)
        {
            // Screen.FromHandle picks the monitor holding the window, and WorkingArea leaves out
            // areas reserved by the system, such as the taskbar.
            return Screen.FromHandle(new WindowInteropHelper(window).Handle).WorkingArea;
        }
    }
}
