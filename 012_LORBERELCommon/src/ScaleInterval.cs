using System;
using System.Linq;
using System.ComponentModel; 

namespace LORBEREL.Common
{
     /// <summary>
     /// Note on namign convention of Enum values. 
     /// These values are used for deserializing some old version file formats to our DOM and hence get's from serialization. This means that that editing these values will break DOM backward compatibility
     /// These are also serialized into our Email and Excel addin and so edting these valuws will result in compatibilitly issues with older versions of our Addins. 
     /// Hence DO NOT CHANGE THESE VALUES
     /// </summary>
    public enum ScaleInterval
    {
        // Using Description attribute here, so we can compare factor values we do to figure out default timeline element width
        [Description("8")]
        Days = 0, 
        [Description("6")]
        Weeks = 1,
        [Description("4")]
        Months = 2, 
        [Description("3")]
        Quarters = 3, 
        [Description("2")]
        Years = 4,
        [Description("5")]
        IsoWeeks = 5,
        [Description("9")]
        Hours = 6,
        [Description("10")]
        Minutes = 7,
        [Description("7")]
        DaysWithCaptions = 8
    }
}
