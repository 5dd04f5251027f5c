/*
 * The suite's dialog window. Its look comes from one of the nine styles in ShellDialog.xaml,
 * which ShellDialogBuilder picks through the *Style properties: each style shows the heading,
 * the two paragraphs and its own buttons. A click on the left button closes the dialog with
 * DialogResult true, the right button or the label with false, the title bar's close button
 * with no result. IsButtonsFlipped swaps where the two buttons stand, not what they mean. Size
 * sets the dialog's width; its height follows the content.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;

namespace AlroLor.Shell.ShellDialog
{
    public partial class ShellDialog : Window
    {
        private const string LeftButton = "PART_LeftButton";
        private const string RightButton = "PART_RightButton";
        private const string LabelButton = "PART_LabelButton";
        private const string CloseButton = "PART_CloseButton";
        private const string TitleBar = "PART_TitleBar";

        public static readonly DependencyProperty HeadingProperty = DependencyProperty.Register(
            nameof(Heading), typeof(string), typeof(ShellDialog), new PropertyMetadata(null));
        public static readonly DependencyProperty FirstParagraphTextProperty = DependencyProperty.Register(
            nameof(FirstParagraphText), typeof(List<Inline>), typeof(ShellDialog), new PropertyMetadata(null));
        public static readonly DependencyProperty SecondParagraphTextProperty = DependencyProperty.Register(
            nameof(SecondParagraphText), typeof(List<Inline>), typeof(ShellDialog), new PropertyMetadata(null));
        public static readonly DependencyProperty LeftButtonTextProperty = DependencyProperty.Register(
            nameof(LeftButtonText), typeof(string), typeof(ShellDialog), new PropertyMetadata(null));
        public static readonly DependencyProperty RightButtonTextProperty = DependencyProperty.Register(
            nameof(RightButtonText), typeof(string), typeof(ShellDialog), new PropertyMetadata(null));
        public static readonly DependencyProperty IsButtonsFlippedProperty = DependencyProperty.Register(
            nameof(IsButtonsFlipped), typeof(bool), typeof(ShellDialog), new PropertyMetadata(false));
        public static readonly DependencyProperty SizeProperty = DependencyProperty.Register(
            nameof(Size), typeof(Size), typeof(ShellDialog), new PropertyMetadata(Size.Default, OnSizeChanged));
        public static readonly DependencyProperty TitleContentVisibilityProperty = DependencyProperty.Register(
            nameof(TitleContentVisibility), typeof(Visibility), typeof(ShellDialog), new PropertyMetadata(Visibility.Visible));
        public static readonly DependencyProperty TitleBarVisibilityProperty = DependencyProperty.Register(
            nameof(TitleBarVisibility), typeof(Visibility), typeof(ShellDialog), new PropertyMetadata(Visibility.Visible));
        public static readonly DependencyProperty TitleBarIconAndTextVisibilityProperty = DependencyProperty.Register(
            nameof(TitleBarIconAndTextVisibility), typeof(Visibility), typeof(ShellDialog), new PropertyMetadata(Visibility.Visible));

        public ShellDialog()
        {
            InitializeComponent();
            Width = WidthFor(Size);
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnButtonClick));
            AddHandler(MouseLeftButtonDownEvent, new MouseButtonEventHandler(OnTitleBarMouseDown));
        }

        public string Heading { get => (string)GetValue(HeadingProperty); set => SetValue(HeadingProperty, value); }
        public List<Inline> FirstParagraphText { get => (List<Inline>)GetValue(FirstParagraphTextProperty); set => SetValue(FirstParagraphTextProperty, value); }
        public List<Inline> SecondParagraphText { get => (List<Inline>)GetValue(SecondParagraphTextProperty); set => SetValue(SecondParagraphTextProperty, value); }
        public string LeftButtonText { get => (string)GetValue(LeftButtonTextProperty); set => SetValue(LeftButtonTextProperty, value); }
        public string RightButtonText { get => (string)GetValue(RightButtonTextProperty); set => SetValue(RightButtonTextProperty, value); }
        public bool IsButtonsFlipped { get => (bool)GetValue(IsButtonsFlippedProperty); set => SetValue(IsButtonsFlippedProperty, value); }
        public Size Size { get => (Size)GetValue(SizeProperty); set => SetValue(SizeProperty, value); }
        public Visibility TitleContentVisibility { get => (Visibility)GetValue(TitleContentVisibilityProperty); set => SetValue(TitleContentVisibilityProperty, value); }
        public Visibility TitleBarVisibility { get => (Visibility)GetValue(TitleBarVisibilityProperty); set => SetValue(TitleBarVisibilityProperty, value); }
        public Visibility TitleBarIconAndTextVisibility { get => (Visibility)GetValue(TitleBarIconAndTextVisibilityProperty); set => SetValue(TitleBarIconAndTextVisibilityProperty, value); }

        /// <summary>
        /// The native window (for example the host application's) that owns this dialog.
        /// </summary>
        public IntPtr OwnerWindow
        {
            get => new WindowInteropHelper(this).Owner;
            set => new WindowInteropHelper(this).Owner = value;
        }

        public Style UpdatedTimescaleShellDialogStyle => (Style)FindResource(nameof(UpdatedTimescaleShellDialogStyle));
        public Style ConfirmationShellDialogStyle => (Style)FindResource(nameof(ConfirmationShellDialogStyle));
        public Style ConfirmationShellDialogStyleForNewTimelineWizard => (Style)FindResource(nameof(ConfirmationShellDialogStyleForNewTimelineWizard));
        public Style RetryShellDialogStyle => (Style)FindResource(nameof(RetryShellDialogStyle));
        public Style OneButtonWithLabelClickShellDialogStyle => (Style)FindResource(nameof(OneButtonWithLabelClickShellDialogStyle));
        public Style OneButtonWithDynamicTextDialogStyle => (Style)FindResource(nameof(OneButtonWithDynamicTextDialogStyle));
        public Style AuthFlowInProgressDialogStyle => (Style)FindResource(nameof(AuthFlowInProgressDialogStyle));
        public Style LoginWithDiffEmailAddressDialogStyle => (Style)FindResource(nameof(LoginWithDiffEmailAddressDialogStyle));
        public Style OneAccentButtonDialogStyle => (Style)FindResource(nameof(OneAccentButtonDialogStyle));

        private static void OnSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ShellDialog)d).Width = WidthFor((Size)e.NewValue);
        }

        private static double WidthFor(Size size)
        {
            switch (size)
            {
                case Size.TimeScaleUpgrade:
                case Size.NoInternet:
                case Size.NoInternet2:
                case Size.RetryLicenseRetrieval:
                    return 480;
                case Size.LoginWithDiffEmailAddress:
                case Size.AuthFlowInProgress:
                case Size.Congratulations:
                    return 440;
                default:
                    return 400;
            }
        }

        private void OnButtonClick(object sender, RoutedEventArgs e)
        {
            switch ((e.OriginalSource as FrameworkElement)?.Name)
            {
                case LeftButton:
                    CloseWith(true);
                    break;
                case RightButton:
                case LabelButton:
                    CloseWith(false);
                    break;
                case CloseButton:
                    Close();
                    break;
            }
        }

        private void CloseWith(bool result)
        {
            try
            {
                DialogResult = result;
            }
            catch (InvalidOperationException)
            {
                // Shown with Show rather than ShowDialog: there is no dialog result to set.
                Close();
            }
        }

        private void OnTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            if ((e.OriginalSource as FrameworkElement)?.Name == TitleBar && e.ButtonState == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }
    }
}
