namespace UI.Helper
{
    /// <summary>
    /// Base of the view models: LORBEREL.Common's ObservableObject, whose OnPropertyChanged raises
    /// PropertyChanged for the named property.
    /// </summary>
    public class ObservableObject : LORBEREL.Common.ObservableObject
    {
    }
}
