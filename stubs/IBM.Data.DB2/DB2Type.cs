// Stand-in for IBM's DB2 .NET provider (IBM.Data.DB2) over Npgsql and PostgreSQL: the DB2 column types
// that callers name for a parameter (see LorvaLia.DbTypeEnum); DB2Parameter maps each to an NpgsqlDbType.
namespace IBM.Data.DB2
{
    /// <summary>
    /// DB2 data types of a parameter.
    /// </summary>
    public enum DB2Type
    {
        Invalid = 0,
        SmallInt,
        Integer,
        BigInt,
        Real,
        Double,
        Float,
        Decimal,
        Numeric,
        Date,
        Time,
        Timestamp,
        Char,
        VarChar,
        LongVarChar,
        Binary,
        VarBinary,
        Clob,
        Blob
    }
}
