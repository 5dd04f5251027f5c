/*
 * Declares an empty class with no members, state or behavior.
 */
namespace Foundation.FirstRunExperience
{
    public class ShowFirstRunExperienceMessage
    {
    }
}
