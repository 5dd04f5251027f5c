/*
 * A button that picks a colour from the screen. A click starts picking: the mouse is captured,
 * the cursor becomes a cross and the colour picker's popup content (ColorPickerPopup) is made
 * transparent so that what lies under it can be picked. The next left press reads the screen
 * pixel under the pointer and raises ScreenColorChanged with it. Escape, a lost capture or
 * CancelPick end picking without a colour.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace AlroLor.Components.Primitives.EyeDropper
{
    public class EyeDropper : System.Windows.Controls.Button
    {
        public static readonly RoutedEvent ScreenColorChangedEvent = EventManager.RegisterRoutedEvent(
            nameof(ScreenColorChanged), RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<Color>), typeof(EyeDropper));

        private bool _isPicking;
        private double _popupOpacity = 1;
        private Color _lastColor = Colors.Transparent;

        public event RoutedPropertyChangedEventHandler<Color> ScreenColorChanged
        {
            add => AddHandler(ScreenColorChangedEvent, value);
            remove => RemoveHandler(ScreenColorChangedEvent, value);
        }

        /// <summary>
        /// The colour picker content that is hidden while picking.
        /// </summary>
        public UIElement ColorPickerPopup { get; set; }

        public void CancelPick()
        {
            if (!_isPicking)
            {
                return;
            }

            _isPicking = false;
            if (ColorPickerPopup != null)
            {
                ColorPickerPopup.Opacity = _popupOpacity;
            }

            Cursor = null;
            if (IsMouseCaptured)
            {
                ReleaseMouseCapture();
            }
        }

        protected override void OnClick()
        {
            base.OnClick();
            if (_isPicking)
            {
                return;
            }

            // The button releases its own click capture after OnClick, so picking starts afterwards.
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Action(StartPick));
        }

        private void StartPick()
        {
            _isPicking = true;
            if (ColorPickerPopup != null)
            {
                _popupOpacity = ColorPickerPopup.Opacity;
                ColorPickerPopup.Opacity = 0;
            }

            Cursor = Cursors.Cross;
            Mouse.Capture(this, CaptureMode.Element);
            Focus();
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if (!_isPicking)
            {
                base.OnPreviewMouseLeftButtonDown(e);
                return;
            }

            var screenPoint = PointToScreen(e.GetPosition(this));
            var color = GetScreenColor((int)screenPoint.X, (int)screenPoint.Y);
            CancelPick();
            e.Handled = true;

            var args = new RoutedPropertyChangedEventArgs<Color>(_lastColor, color, ScreenColorChangedEvent);
            _lastColor = color;
            RaiseEvent(args);
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (_isPicking && e.Key == Key.Escape)
            {
                CancelPick();
                e.Handled = true;
                return;
            }

            base.OnPreviewKeyDown(e);
        }

        protected override void OnLostMouseCapture(MouseEventArgs e)
        {
            base.OnLostMouseCapture(e);
            CancelPick();
        }

        private static Color GetScreenColor(int x, int y)
        {
            using (var bitmap = new System.Drawing.Bitmap(1, 1))
            {
                using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
                {
                    graphics.CopyFromScreen(x, y, 0, 0, new System.Drawing.Size(1, 1));
                }

                var pixel = bitmap.GetPixel(0, 0);
                return Color.FromRgb(pixel.R, pixel.G, pixel.B);
            }
        }
    }
}
