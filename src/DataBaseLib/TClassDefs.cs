/*
 * Declares enums for data types, sort directions and database types, each numbered from 0.
 */
using System;

namespace DataBaseLib
{
    public enum TDataType
    {
        String = 0,
        DateTime,
        Numeric
    }

    public enum DataSortDirection
    {
        /// <summary>
        /// None is 0, so a default-initialised direction means no sorting.
        /// </summary>
        None = 0,
        Desc = 1,
        Asc = 2
    }

    public enum TDataBaseType
    {
        dbt_OleDb = 0,
        dbt_Sqlite = 1,
        dbt_FireBird = 2,
        dbt_SqlServer = 3
    }


}
