/*
 * Generic scale over a range, exposing its segments, their count and a previous-start lookup.
 */
using System;
using System.Collections.Generic;

namespace LORBEREL.Common
{
    public interface IScale<T>
    {
        IRange<T> Range { get; }

        T GetPreviousStart(IRange<T> segmentRange);
        List<IRange<T>> GetSegments();
        int SegmentCount { get; }
    }
}
