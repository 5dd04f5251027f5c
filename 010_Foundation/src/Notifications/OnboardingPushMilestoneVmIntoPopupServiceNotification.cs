/*
 * Notification carrying one milestone object typed as object, which receivers must cast. The
 * property remains settable after construction.
 */
namespace Foundation.Notifications
{
    
    public class OnboardingPushMilestoneVmIntoPopupServiceNotification
    {
        public OnboardingPushMilestoneVmIntoPopupServiceNotification(object swimlaneMilestone)
        {
            MilestoneObject = swimlaneMilestone;
        }

        public object MilestoneObject { get; set; }
    }

}
