/*
 * Contract for upgrade dialogs: a generic why-upgrade dialog owned by a window or a native handle,
 * plus one dialog per upgrade path that opens on a chosen page. Each upgrade path has its own page
 * enum, so the type of the start page picks both the dialog and its first page.
 */
using System.Windows;

namespace Foundation.Contracts.LicensingWorkflows
{
    public interface IWhyUpgradeWorkflow
    {
        void ShowWhyUpgradeDialog(string activationTrigger, string additionalInfo, Window parent = null);
        void ShowWhyUpgradeDialog(string activationTrigger, string additionalInfo, nint parentWindowHandle);

        /// <summary>
        /// In each targeted dialog the optional window is the popup's parent.
        /// </summary>
        void ShowWhyUpgradeToProDialog(WhyUpgradeToProPages startPage, Window popupParentWnd = null);
        void ShowWhyUpgradeToProPlusDialog(WhyUpgradeToProPlusPages startPage, Window popupParentWnd = null);
        void ShowWhyUpgradeToExpertDialog(WhyUpgradeToExpertPages startPage, Window popupParentWnd = null);
        void ShowWhyUpgradeToExpertFromPlusDialog(WhyUpgradeToExpertPagesFromPlus startPage, Window popupParentWnd = null);
        void ShowWhyUpgradeToExpertFromLiteDialog(WhyUpgradeToExpertPagesFromLite startPage, Window popupParentWnd = null);
    }

    /// <summary>
    /// Pages the Pro upgrade dialog can open on.
    /// </summary>
    public enum WhyUpgradeToProPages
    {
        MicrosoftExcel,
        AddSwimlaneED,
        AddSwimlaneET,
        AddSubSwimlaneVe,
        PrebuiltProPlusTemplates,
        GeneralProFeatures,
    }

    /// <summary>
    /// Pages the Expert upgrade dialog can open on, starting with an intro slide.
    /// </summary>
    public enum WhyUpgradeToExpertPages
    {
        IntroSlide,
        CustomThemes,
        CustomTemplates,
        JiraMultiProject,
        BaselineED,
        BaselineET,
        BaselineImport,
        GeneralExpertFeatures
    }
    
    /// <summary>
    /// Expert pages when upgrading from Plus; the member order differs from the Lite set, so
    /// numeric values are not interchangeable between the two enums.
    /// </summary>
    public enum WhyUpgradeToExpertPagesFromPlus
    {
        IntroSlide,
        MicrosoftProject,
        Smartsheet,
        Jira,
        Wrike,
        Refresh,
    }

    /// <summary>
    /// Same as the Plus set but with MicrosoftExcel at position 1, which shifts every later value
    /// by one: Jira is 3 in the Plus enum and 4 here.
    /// </summary>
    public enum WhyUpgradeToExpertPagesFromLite
    {
        IntroSlide,
        MicrosoftExcel,
        MicrosoftProject,
        Smartsheet,
        Jira,
        Wrike,
        Refresh
    }
}
