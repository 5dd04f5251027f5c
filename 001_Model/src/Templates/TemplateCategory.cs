/*
 * Template categories, where My is an alias equal to Custom (0).
 */
using System;

namespace Model.Templates
{
    public enum TemplateCategory
    {
        Custom,
        My = Custom,
        [Obsolete] Style,
        Stock,
        StockSwimlane,
    }
}
