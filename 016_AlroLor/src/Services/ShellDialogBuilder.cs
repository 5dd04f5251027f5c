/*
 * Builds preconfigured, unshown ShellDialog windows for confirmations, notices, retries and
 * licence-server problems. Every public method starts from the private InitializeShellDialog,
 * which gives a transparent, borderless, non-resizable window with the heading and message. The
 * caller then sets a style, button captions, flipped button order or a second paragraph. Several
 * methods build on another builder method and change only one or two properties. Nothing is shown
 * here, so the caller owns the returned window and its display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using AlroLor.Shell.ShellDialog;
using Size = AlroLor.Shell.ShellDialog.Size;

namespace AlroLor.Services
{
    public class ShellDialogBuilder
    {
        /// <summary>
        /// Button captions. Each dialog assigns them to LeftButtonText and RightButtonText;
        /// one-button dialogs set only the left caption.
        /// </summary>
        private const string Exit = "Exit";
        private const string Yes = "Yes";
        private const string No = "No";
        private const string Delete = "Delete";
        private const string Clear = "Clear";
        private const string Cancel = "Cancel";
        private const string Ok = "OK";
        private const string Close = "Close";
        private const string AddToMyThemes = "Add to My Themes";
        private const string GotIt = "Got It";
        private const string CheckSettings = "Check Settings";
        private const string ManualActivation = "Use Product Key";
        private const string Retry = "Retry Now";
        private const string Continue = "Continue";
        private const string BackToLogin = "Back to Login";

        /// <summary>
        /// Fixed title and body used only by InitializeNoInternetDialog, whose callers pass no text
        /// of their own.
        /// </summary>
        private const string NoInternetTitle = "Unable to access license server";
        private const string NoInternetMessage = "Please make sure you have network connectivity and retry. If connectivity is permanently restricted and you have a product key, use it to get an offline key and activate manually.";

        /// <summary>
        /// Splits the message so the first inline becomes the first paragraph and every later
        /// inline becomes the second. For example, [a, b, c] gives [a] and [b, c]. A null or empty
        /// list gives two empty paragraphs.
        /// </summary>
        public ShellDialog InitializeTimescaleUpgradeDialog(string titleContent, List<Inline> messageContent, IntPtr parentWindowHandle, Size size = Size.TimeScaleUpgrade)
        {
            List<Inline> firstParagraphText = messageContent?.Count > 0 ? new List<Inline> { messageContent[0] } : new List<Inline>();
            List<Inline> secondParagraphText = messageContent?.Count > 1 ? messageContent.Skip(1).ToList() : new List<Inline>();
            ShellDialog shellDialog = InitializeShellDialog(titleContent, firstParagraphText, size);
            shellDialog.SecondParagraphText = secondParagraphText;
            shellDialog.Style = shellDialog.UpdatedTimescaleShellDialogStyle;
            shellDialog.LeftButtonText = CheckSettings;
            shellDialog.RightButtonText = GotIt;
            // This replaces the CenterOwner placement set by InitializeShellDialog. The owner is
            // then attached through a raw window handle rather than a WPF Window.
            shellDialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            shellDialog.OwnerWindow = parentWindowHandle;

            return shellDialog;
        }

        /// <summary>
        /// Two-button confirmation with Yes on the left and No on the right, using the shared
        /// confirmation style.
        /// </summary>
        public ShellDialog InitializeYesNoConfirmationDialog(string titleContent, List<Inline> messageContent, Size size = Size.Default)
        {
            ShellDialog shellDialog = InitializeShellDialog(titleContent, messageContent, size);
            shellDialog.Style = shellDialog.ConfirmationShellDialogStyle;
            shellDialog.LeftButtonText = Yes;
            shellDialog.RightButtonText = No;

            return shellDialog;
        }

        /// <summary>
        /// Same layout as the Yes/No dialog, with "Add to My Themes" and Cancel as the captions.
        /// </summary>
        public ShellDialog InitializeAddToThemeDialog(string titleContent, List<Inline> messageContent, Size size = Size.Default)
        {
            ShellDialog shellDialog = InitializeShellDialog(titleContent, messageContent, size);
            shellDialog.Style = shellDialog.ConfirmationShellDialogStyle;
            shellDialog.LeftButtonText = AddToMyThemes;
            shellDialog.RightButtonText = Cancel;

            return shellDialog;
        }

        /// <summary>
        /// Delete/Cancel confirmation. InitializeDeleteConfirmationDialogWithFlippedButtons and
        /// InitializeClearConfirmationDialogWithFlippedButtons both start from this method, so
        /// changes here reach them too.
        /// </summary>
        public ShellDialog InitializeDeleteConfirmationDialog(string titleContent, List<Inline> messageContent, Size size = Size.Default)
        {
            ShellDialog shellDialog = InitializeShellDialog(titleContent, messageContent, size);

            // Fields that are different from YES/NO dialog
            shellDialog.LeftButtonText = Delete;
            shellDialog.RightButtonText = Cancel;
            shellDialog.Style = shellDialog.ConfirmationShellDialogStyle;

            return shellDialog;
        }

        /// <summary>
        /// Same captions as InitializeDeleteConfirmationDialog but with the wizard-specific
        /// confirmation style. The flipped wizard variant builds on this method.
        /// </summary>
        public ShellDialog InitializeDeleteConfirmationDialogForNewTimelineWizard(string titleContent, List<Inline> messageContent, Size size = Size.Default)
        {
            ShellDialog shellDialog = InitializeShellDialog(titleContent, messageContent, size);

            // Fields that are different from YES/NO dialog
            shellDialog.LeftButtonText = Delete;
            shellDialog.RightButtonText = Cancel;
            shellDialog.Style = shellDialog.ConfirmationShellDialogStyleForNewTimelineWizard;

            return shellDialog;
        }

        /// <summary>
        /// Reuses the Delete/Cancel dialog and only sets IsButtonsFlipped, so the captions and
        /// style stay as the base method sets them.
        /// </summary>
        public ShellDialog InitializeDeleteConfirmationDialogWithFlippedButtons(string titleContent, List<Inline> messageContent, Size size = Size.Default)
        {
            ShellDialog shellDialog = InitializeDeleteConfirmationDialog(titleContent, messageContent, size);

            // Fields that are different from YES/NO dialog
            shellDialog.IsButtonsFlipped = true;

            return shellDialog;
        }

        public ShellDialog InitializeDeleteConfirmationDialogWithFlippedButtonsForNewTimelineWizard(string titleContent, List<Inline> messageContent, Size size = Size.Default)
        {
            ShellDialog shellDialog = InitializeDeleteConfirmationDialogForNewTimelineWizard(titleContent, messageContent, size);

            // Fields that are different from YES/NO dialog
            shellDialog.IsButtonsFlipped = true;

            return shellDialog;
        }

        /// <summary>
        /// Starts from the Delete/Cancel dialog, flips the buttons and renames only the left button
        /// to Clear. The right caption stays Cancel and the style stays the confirmation style.
        /// </summary>
        public ShellDialog InitializeClearConfirmationDialogWithFlippedButtons(string titleContent, List<Inline> messageContent, Size size = Size.Default)
        {
            ShellDialog shellDialog = InitializeDeleteConfirmationDialog(titleContent, messageContent, size);

            // Fields that are different from YES/NO dialog
            shellDialog.IsButtonsFlipped = true;
            shellDialog.LeftButtonText = Clear;

            return shellDialog;
        }

        /// <summary>
        /// Sets only the retry style and assigns no button captions here.
        /// </summary>
        public ShellDialog InitializeRetryDialog(string titleContent, List<Inline> messageContent, Size size = Size.Default)
        {
            ShellDialog shellDialog = InitializeShellDialog(titleContent, messageContent, size);
            shellDialog.Style = shellDialog.RetryShellDialogStyle;

            return shellDialog;
        }

        /// <summary>
        /// Like the retry dialog, this changes only the style and sets no captions.
        /// </summary>
        public ShellDialog InitializeOneButtonWithLabelClickDialog(string titleContent, List<Inline> messageContent, Size size = Size.Default)
        {
            ShellDialog shellDialog = InitializeShellDialog(titleContent, messageContent, size);
            shellDialog.Style = shellDialog.OneButtonWithLabelClickShellDialogStyle;

            return shellDialog;
        }

        /// <summary>
        /// Single-button notice whose caption is supplied through LeftButtonText under the
        /// dynamic-text style.
        /// </summary>
        public ShellDialog InitializeOkButtonDialog(string titleContent, List<Inline> messageContent, Size size = Size.Default)
        {
            ShellDialog shellDialog = InitializeShellDialog(titleContent, messageContent, size);
            shellDialog.LeftButtonText = Ok;
            shellDialog.Style = shellDialog.OneButtonWithDynamicTextDialogStyle;

            return shellDialog;
        }

        /// <summary>
        /// Uses the same first/second paragraph split as the timescale dialog. The only caption set
        /// is Cancel, on the left button.
        /// </summary>
        public ShellDialog InitializeAuthFlowInProgressButtonDialog(string titleContent, List<Inline> messageContent, Size size = Size.Default)
        {
            List<Inline> firstParagraphText = messageContent?.Count > 0 ? new List<Inline> { messageContent[0] } : new List<Inline>();
            List<Inline> secondParagraphText = messageContent?.Count > 1 ? messageContent.Skip(1).ToList() : new List<Inline>();
            ShellDialog shellDialog = InitializeShellDialog(titleContent, firstParagraphText, size);
            shellDialog.SecondParagraphText = secondParagraphText;
            shellDialog.Style = shellDialog.AuthFlowInProgressDialogStyle;
            shellDialog.LeftButtonText = Cancel;

            return shellDialog;
        }

        /// <summary>
        /// Passes an empty heading and also collapses the title content, so no title area is left
        /// for it.
        /// </summary>
        public ShellDialog InitializeOkButtonWithoutTitleDialog(List<Inline> messageContent, Size size = Size.Default)
        {
            ShellDialog shellDialog = InitializeShellDialog(string.Empty, messageContent, size);
            shellDialog.LeftButtonText = Ok;
            shellDialog.Style = shellDialog.OneButtonWithDynamicTextDialogStyle;
            shellDialog.TitleContentVisibility = Visibility.Collapsed;

            return shellDialog;
        }

        public ShellDialog InitializeCloseButtonDialog(string titleContent, List<Inline> messageContent, Size size = Size.Default)
        {
            ShellDialog shellDialog = InitializeShellDialog(titleContent, messageContent, size);
            shellDialog.LeftButtonText = Close;
            shellDialog.Style = shellDialog.OneButtonWithDynamicTextDialogStyle;

            return shellDialog;
        }

        /// <summary>
        /// Wraps the fixed message in a single Run. It offers manual activation on the left and OK
        /// on the right, with the NoInternet size as the default.
        /// </summary>
        public ShellDialog InitializeNoInternetDialog(Size size = Size.NoInternet)
        {
            ShellDialog shellDialog = InitializeShellDialog(NoInternetTitle, new List<Inline> { new Run(NoInternetMessage) }, size);
            shellDialog.Style = shellDialog.ConfirmationShellDialogStyle;
            shellDialog.LeftButtonText = ManualActivation;
            shellDialog.RightButtonText = Ok;

            return shellDialog;
        }

        /// <summary>
        /// Continue/Back to Login dialog. Its size and style both default to the
        /// different-email-address login layout.
        /// </summary>
        public ShellDialog InitializeLegacyKeyAlreadyAssignedDialog(string titleContent, List<Inline> messageContent, Size size = Size.LoginWithDiffEmailAddress)
        {
            ShellDialog shellDialog = InitializeShellDialog(titleContent, messageContent, size);
            shellDialog.Style = shellDialog.LoginWithDiffEmailAddressDialogStyle;
            shellDialog.LeftButtonText = Continue;
            shellDialog.RightButtonText = BackToLogin;

            return shellDialog;
        }

        /// <summary>
        /// Only swaps in the single accent-button style on top of the base dialog.
        /// </summary>
        public ShellDialog InitializeAccentOneButtonDialog(string titleContent, List<Inline> messageContent, Size size = Size.Default)
        {
            ShellDialog shellDialog = InitializeShellDialog(titleContent, messageContent, size);
            shellDialog.Style = shellDialog.OneAccentButtonDialogStyle;

            return shellDialog;
        }

        /// <summary>
        /// Shared base for every builder. WPF rejects AllowsTransparency unless WindowStyle is
        /// None, so both are set together. The fully transparent background (alpha 0) leaves only
        /// the styled content visible. The title bar stays visible while its icon and text are
        /// hidden. The message always goes into FirstParagraphText.
        /// </summary>
        private ShellDialog InitializeShellDialog(string titleContent, List<Inline> messageContent, Size size = Size.Default)
        {
            ShellDialog shellDialog = new ShellDialog
            {
                AllowsTransparency = true,
                Size = size,
                WindowStyle = WindowStyle.None,
                TitleBarVisibility = Visibility.Visible,
                Heading = titleContent,
                FirstParagraphText = messageContent,
                Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(0, 0, 0, 0)),
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                TitleBarIconAndTextVisibility = Visibility.Hidden,
                ResizeMode = ResizeMode.NoResize
            };

            return shellDialog;
        }
    }
}
