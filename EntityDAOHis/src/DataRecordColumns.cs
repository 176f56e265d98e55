using System;
using System.Data;

namespace EntityDAO.His
{
    /// <summary>
    /// The column check of the DAOs whose reader may come from a SELECT that a caller supplies.
    /// </summary>
    internal static class DataRecordColumns
    {
        /// <summary>
        /// True when the record has a column of that name, compared without regard to case.
        /// </summary>
        internal static bool HasColumn(IDataRecord record, string name)
        {
            for (int i = 0; i < record.FieldCount; i++)
            {
                if (string.Equals(record.GetName(i), name, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
