/*
 * String-keyed tag store with Add, Delete and a read-write indexer.
 */
using System;

namespace LORBEREL.Common.Utility
{
  public interface ITagContainer
  {
    void Add( String tagName, String value );

    String this[ String tagName ]
    {
      get;
      set;
    }

    void Delete( String tagName );
  }
}
