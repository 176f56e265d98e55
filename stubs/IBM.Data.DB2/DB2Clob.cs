// Stand-in for IBM's DB2 .NET provider (IBM.Data.DB2) over Npgsql and PostgreSQL: a CLOB value as read by
// DB2DataReader.GetDB2Clob. PostgreSQL's text takes the place of CLOB, so the value is held as a string.
namespace IBM.Data.DB2Types
{
    /// <summary>
    /// A character large object read from a DB2DataReader.
    /// </summary>
    public sealed class DB2Clob
    {
        // Named m_value: LorvaLia.DB2DataAccess.GetClob reads this field by reflection.
        private string m_value;

        public DB2Clob(string value)
        {
            m_value = value;
        }

        public bool IsNull
        {
            get { return m_value == null; }
        }

        public string Value
        {
            get { return m_value; }
        }

        public override string ToString()
        {
            return m_value ?? string.Empty;
        }
    }
}
