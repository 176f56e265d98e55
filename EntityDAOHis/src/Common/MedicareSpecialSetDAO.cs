/*
 * Reads and rewrites T_MEDICARESPECIALSET through an IDataAccess given to the second constructor.
 * Neither method throws: GetAll returns null and UpdateTrans returns false when the data call
 * fails, so callers have to check the result.
 */
using System.Data;
using Sylatro.Data;
namespace EntityDAO.His.Common
{
    public class MedicareSpecialSetDAO
    {
        IDataAccess ida = null;
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public MedicareSpecialSetDAO()
        {
          
        }

        /// <summary>
        /// 带参数的构造函数
        /// </summary>
        /// <param name="da">数据接口</param>
        public MedicareSpecialSetDAO(IDataAccess da)
        {
            ida = da;
        }
        /// <summary>
        /// 取得所有的数据
        /// </summary>
        /// <returns></returns>
        public DataSet GetAll()
        {
            string strSql;
            DataSet ds2 = new DataSet();
            strSql = "SELECT * FROM T_MEDICARESPECIALSET";
            try
            {
                this.ida.ExecuteDataset(strSql, ds2);
                return ds2;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// update
        /// </summary>
        /// <param name="ds2"></param>
        /// <returns></returns>
        public bool UpdateTrans(DataSet ds2)
        {
            SqlStruct s2 = new SqlStruct();
            ParamField[] pat = new ParamField[2];
            try
            {
                // Writes STANDARDVALUE by CODE for every row of the first table, whatever its
                // RowState. The affected-row count is not checked, so a CODE matching nothing
                // still counts as success; the first exception returns false, with earlier rows
                // already updated.
                foreach (DataRow drow in ds2.Tables[0].Rows)
                {
                    pat[0] = new ParamField(":P2", "STANDARDVALUE");
                    pat[1] = new ParamField(":P1", "CODE");
                    s2.SqlString = "UPDATE T_MEDICARESPECIALSET SET STANDARDVALUE = :P2 WHERE CODE = :P1";
                    s2.ParamFields = pat;
                    this.ida.ExecuteNonQuery(drow, s2);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
