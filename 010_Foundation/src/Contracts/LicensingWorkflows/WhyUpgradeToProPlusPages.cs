/*
 * Names the pages of the why-upgrade-to-ProPlus flow, valued 0 to 6 in declared order.
 */
namespace Foundation.Contracts.LicensingWorkflows
{
    public enum WhyUpgradeToProPlusPages
    {
        IntroSlide,
        SubSwimlanesED,
        SubSwimlanesET,
        MultipleScales,
        ProPlusTemplates,
        Dependencies,
        GeneralProPlusFeatures,
    }
}
