/*
 * An element identified only by a read-only Guid Id.
 */
using LORBEREL.Common;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Dom
{
  public interface IDependencyElement
  {
    System.Guid Id { get; }
  }
}
