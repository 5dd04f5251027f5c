using System;
using System.ComponentModel;
using System.Windows;

namespace AlroLor.Shell.ShellDialog
{
    // This specifies the Size enums that the ShellDialog can use
    public enum Size
    {
        Default,
        /// <summary>
        /// Maxed Retry Fail shell dialog size.
        /// </summary>
        MaxRetryFail,
        /// <summary>
        /// Theme Already Exists shell dialog size.
        /// </summary>
        ThemeAlreadyExists,
        /// <summary>
        /// [Edit Theme] shell dialog size.
        /// </summary>
        EditTheme,
        /// <summary>
        /// [Set As Default (Start New Project)] shell dialog size.
        /// </summary>
        SetAsDefault,
        /// <summary>
        /// [Retry Delete] shell dialog size.
        /// </summary>
        RetryDelete,
        /// <summary>
        /// [Delete Confirmation with flip buttons ] shell dialog size.
        /// </summary>
        DeleteConfirmationWithFlipButtons,
        /// <summary>
        /// [Delete Confirmation with flip buttons for new timeline wizard] shell dialog size.
        /// </summary>
        DeleteConfirmationWithFlipButtonsForNewTimelineWizard,
        /// <summary>
        /// [SwimlaneStyleDeleteConfirmationWithFlipButtons] shell dialog size.
        /// </summary>
        SwimlaneStyleDeleteConfirmationWithFlipButtons,
        /// <summary>
        /// [Congratulations] shell dialog size.
        /// </summary>
        Congratulations,
        /// <summary>
        /// [Time Scale Upgrade] shell dialog size.
        /// </summary>
        TimeScaleUpgrade,
        /// <summary>
        /// [No Internet] shell dialog size.
        /// </summary>
        NoInternet,
        /// <summary>
        /// [No Internet 2] shell dialog size.
        /// </summary>
        NoInternet2,
        /// <summary>
        /// [Retry License Retrieval] shell dialog size.
        /// </summary>
        RetryLicenseRetrieval,
        /// <summary>
        /// [Login With Diff Email Address] shell dialog size.
        /// </summary>
        LoginWithDiffEmailAddress,
        /// <summary>
        /// [Auth Flow In Progress] shell dialog size.
        /// </summary>
        AuthFlowInProgress
    }
}
