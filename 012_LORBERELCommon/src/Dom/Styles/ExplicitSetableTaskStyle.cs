using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using LORBEREL.Common.Dom.API.DataContracts;
using LORBEREL.Common.Dom.WorkPackage;

namespace LORBEREL.Common.Dom.Styles;

/// <summary>
/// scope is to keep track of "explisitlySet" properties
/// when ApplyThemeSettings is called (or when we create a new work package) we must take care of setting explicitly all properties of ExplicitSetableTaskStyle
/// </summary>
[Serializable]
public class ExplicitSetableTaskStyle : TaskStyle
{
    protected override void SetProperty<T>(T newValue, string propertyName)
    {
        base.SetProperty<T>(newValue, propertyName);
        _explicitlySet[propertyName] = false;
    }

    /// <summary>
    /// we need to track properties explicitly set because setTask style has class properties that are applied on each work package individually
    /// </summary>
    /// <param name="propertyName"></param>
    /// <returns>false if never set or if full theme has been applied</returns>
    public bool IsPropertyExplicitlySet(string propertyName) => _explicitlySet.ContainsKey(propertyName) && _explicitlySet[propertyName];
    public void MarkPropertyAsExplicitlySet(string propertyName) => _explicitlySet[propertyName] = true;

    /// <summary>
    /// Order is set so that it don't pollute default valus of properties like Border, Indicator, TextStyle...
    /// </summary>
    [JsonProperty(Order = int.MaxValue)] // to be put at the end
    private IDictionary<string, bool> _explicitlySet = new Dictionary<string, bool>();
}
