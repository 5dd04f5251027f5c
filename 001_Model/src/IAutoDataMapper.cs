using System.Data;

namespace Model
{
    public interface IAutoDataMapper
    {
        /// <summary>
        /// Takes a Data.DataTable and tries to auto map its columns to a column mapping configuration
        /// </summary>
        /// <param name="source">The table whose columns are mapped</param>
        MappingColumnsConfigurationDto TryAutoMap(DataTable source);
    }
}
