namespace UI.Views
{
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// Attached command a page view runs when it has loaded (the page view models fill their texts
    /// and step index in their LoadedCommand).
    /// </summary>
    public static class ViewCommands
    {
        public static readonly DependencyProperty LoadedProperty =
            DependencyProperty.RegisterAttached("Loaded", typeof(ICommand), typeof(ViewCommands), new PropertyMetadata(null, OnLoadedChanged));

        public static ICommand GetLoaded(DependencyObject obj) => (ICommand)obj.GetValue(LoadedProperty);

        public static void SetLoaded(DependencyObject obj, ICommand value) => obj.SetValue(LoadedProperty, value);

        private static void OnLoadedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FrameworkElement element && e.OldValue == null)
            {
                element.Loaded += (s, args) => GetLoaded(element)?.Execute(element.DataContext);
            }
        }
    }
}
