/*
 * Imported element data. PercentageComplete is nullable and read-only, while Id, Index and the
 * texts are settable.
 */
using System;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Dom
{
  public interface IImportableTimelineElement 
  {
    Guid Id { get; set; }
    string ImportId { get; set; }
    string Title { get; set; }
    double? PercentageComplete { get; }
    string Note { get; set; }

    int Index { get; set; }
  }
}
