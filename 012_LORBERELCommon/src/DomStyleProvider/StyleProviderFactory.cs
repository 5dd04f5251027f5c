/*
 * Picks a style provider for the given strategy. The default, AlwaysDefault, gives every swimlane
 * the same style, ByPosition selects the rotating provider, and any other value throws
 * ArgumentOutOfRangeException.
 */
using System;

namespace LORBEREL.Common.DomStyleProvider
{
    public class StyleProviderFactory
    {
        public static IStyleProvider Build(StyleProviderData styleData, StyleProviderStrategy strategy = StyleProviderStrategy.AlwaysDefault)
        {
            switch (strategy)
            {
                case StyleProviderStrategy.AlwaysDefault:
                    return new StyleProviderBasedOnDefaults(styleData);
                case StyleProviderStrategy.ByPosition:
                    return new StyleProviderBasedOnPosition(styleData);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
