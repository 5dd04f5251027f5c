/*
 * Task element placements, plus a flags enum naming which task elements are shown.
 */
using System;

namespace LORBEREL.Common
{
    public enum TaskElementPositions
    {
        Above, Below, Center, Left, Right, FarLeft, Hide,
        NotSet
    }

    [Flags]
    public enum TaskElementType
    {
        /// <summary>
        /// None is zero, meaning no element bits are set.
        /// </summary>
        None = 0,
        Title = 1,
        StartDate = 2,
        EndDate = 4,
        Duration = 8,
        Percentage = 16, 
        Variance = 32,

        /// <summary>
        /// Combinations are bitwise ORs of single bits; for example, TitleAndDate is 1|2|4 = 7.
        /// </summary>
        TitleAndDate = Title | StartDate | EndDate,
        TitleAndPercentage = Title | Percentage,
        PercentageAndDate = Percentage | StartDate | EndDate,
        PercentageAndDuration = Percentage | Duration,
        PercentageAndVariance = Percentage | Variance,
        StartDateAndEndDate = StartDate | EndDate
    }
}
