/*
 * Moves the window it is attached to while the user holds the left mouse button on any part of it
 * that lets MouseDown reach the window.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace UI.Styles
{
    /// <summary>
    /// Lets the user drag the window with the left mouse button.
    /// </summary>
    public class DragMoveBehavior : Behavior<Window>
    {
        protected override void OnAttached()
        {
            this.AssociatedObject.MouseDown += AssociatedObject_MouseDown;
        }

        protected override void OnDetaching()
        {
            // Unsubscribing stops a detached behavior from reacting to the window's clicks.
            this.AssociatedObject.MouseDown -= AssociatedObject_MouseDown;
        }

        private void AssociatedObject_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button down, so other buttons are filtered out first.
            if (e.ChangedButton == MouseButton.Left)
            {
                Window window = sender as Window;
                window?.DragMove();
            }
        }
    }
}
