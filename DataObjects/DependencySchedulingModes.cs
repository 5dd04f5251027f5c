namespace DataObjects
{
    /// <summary>How dependencies move their successors (a user setting, stored by name).</summary>
    public enum GlobalDependencySchedulingMode
    {
        AutoFitWithDateConstraints
    }

    /// <summary>What happens when an edit breaks a flexible dependency (a user setting, stored by name).</summary>
    public enum OnBreakingFlexibleSchedulingMode
    {
        AskUser
    }

    /// <summary>What happens when an edit breaks a strict dependency (a user setting, stored by name).</summary>
    public enum OnBreakingStrictSchedulingMode
    {
        Prevent
    }
}
