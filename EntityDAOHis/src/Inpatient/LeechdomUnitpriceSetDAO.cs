/*
 * Maintains T_LEECHDOMUNITPRICE_SET, which holds a MEDICAREUNITPRICE for each pair of LEECHDOMNO
 * and FEETYPEID. It reads that table joined with T_CODEX_DETAIL by LEECHDOMDETAILNO and with
 * S_CHARGE_KIND by CHARGEKINDID. InsertAll seeds missing prices for a fee type from each item's
 * RETAILPRICE, UpdateEntity overwrites prices by key, and the two readers return plain DataSets.
 * InsertEntity and UpdateEntity log the error message through the Register log service before
 * rethrowing as LogonException; InsertAll only rethrows, and the readers let exceptions pass
 * unchanged.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Data.SqlClient;

using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.LoggingService;
    
namespace EntityDAO.His.Inpatient
{
    /// <summary>
    /// 类LeechdomUnitpriceSetDAO的数据访问类.
    /// 通过应用GetGenericCode.exe自动生成。
    /// 
    /// 创建时间:2007年11月21日星期三
    /// </summary>
    public class LeechdomUnitpriceSetDAO
    {
        #region 构造函数
        /// <summary>
        /// Only the constructor that takes an IDataAccess sets this field.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// This is created only in the constructor that takes an IDataAccess, while the catch
        /// blocks of InsertEntity and UpdateEntity call log.Info on it.
        /// </summary>
        private LogService log;
  
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data">数据库访问</param>
        public LeechdomUnitpriceSetDAO(IDataAccess data)
        {
            this.data = data;
            log = LogService.Createinstance("Register");
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        public LeechdomUnitpriceSetDAO()
        {

        }
        #endregion

        #region 添加操作
        /// <summary>
        /// 添加操作。
        /// </summary>
        /// <param name="entityData">数据实体</param>
        public void InsertEntity(DataSet entityData)
        {
            try
            {
				SqlStruct sql = new SqlStruct();
	            sql.SqlString = "insert into T_LEECHDOMUNITPRICE_SET(LEECHDOMNO,FEETYPEID,MEDICAREUNITPRICE) values (@LEECHDOMNO,@FEETYPEID,@MEDICAREUNITPRICE)";
	            sql.ParamFields = new ParamField[]{		
	                    new ParamField("@LEECHDOMNO", "LEECHDOMNO"),
				    new ParamField("@FEETYPEID", "FEETYPEID"),
				    new ParamField("@MEDICAREUNITPRICE", "MEDICAREUNITPRICE"),
				    };

				// Rows are read from the table named T_LEECHDOMUNITPRICE_SET in the DataSet, and
				// every row is inserted whatever its RowState.
				foreach (DataRow row in entityData.Tables["T_LEECHDOMUNITPRICE_SET"].Rows)
				{
					data.ExecuteNonQuery(row, sql);
				}
			}
            catch (Exception ex)
            {
                log.Info(ex.Message);
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 更新操作
        /// <summary>
        /// 更新操作。
        /// </summary>
        /// <param name="entityData">数据实体</param>
        public void UpdateEntity(DataSet entityData)
        {
            try
            {
				int updatenum;
				SqlStruct sql = new SqlStruct();
				// The pair LEECHDOMNO and FEETYPEID selects the stored row, and only
				// MEDICAREUNITPRICE changes.
				sql.SqlString = "update T_LEECHDOMUNITPRICE_SET set MEDICAREUNITPRICE=@MEDICAREUNITPRICE where LEECHDOMNO=@LEECHDOMNO and FEETYPEID=@FEETYPEID";
				sql.ParamFields = new ParamField[]{					
								new ParamField("@LEECHDOMNO", "LEECHDOMNO"),
								new ParamField("@FEETYPEID", "FEETYPEID"),
								new ParamField("@MEDICAREUNITPRICE", "MEDICAREUNITPRICE")
											};

				foreach (DataRow row in entityData.Tables["T_LEECHDOMUNITPRICE_SET"].Rows)
				{
					updatenum = data.ExecuteNonQuery(row, sql);
					// A row whose key pair is not stored updates nothing, and that throws and
					// stops the loop. Rows earlier in the table have already been sent by then.
					if (0 == updatenum)
						throw new Exception("数据更新失败!");

				}
			}
            catch (Exception ex)
            {
                log.Info(ex.Message);
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

 
        /// <summary>
        /// 查找T_LEECHDOMUNITPRICE_SET的药品单价信息
        /// </summary>
        /// <returns>数据集</returns>
        public DataSet FindLeechdomInfo()
        {
            // The inner joins drop any price whose LEECHDOMNO or FEETYPEID has no match in the
            // other two tables.
            string strSql = "select a.TRADENAME,b.MEDICAREUNITPRICE,b.LEECHDOMNO,b.FEETYPEID,c.CHARGEKIND from T_CODEX_DETAIL a,T_LEECHDOMUNITPRICE_SET b,S_CHARGE_KIND c where a.LEECHDOMDETAILNO=b.LEECHDOMNO and c.CHARGEKINDID=b.FEETYPEID";

                // The local DataSet named data hides the field, hence this.data on the next line.
                // There is no try block, so errors reach the caller unwrapped and unlogged.
                DataSet data = new DataSet();
                this.data.ExecuteDataset(strSql, data);
                return data;
           
        }


        /// <summary>
        /// 批量插入
        /// </summary>
        /// <param name="entityData"></param>
        public void InsertAll(DataSet entityData)
        {
            try
            {
                string sql;
                QueryParameterCollection qp;
                // For each row of the first table, every T_CODEX_DETAIL item is copied into the
                // price table under that row's FEETYPEID, with RETAILPRICE as its starting price.
                // Items already priced for that fee type are skipped. For example, with items A
                // and B where A is already priced for fee type 3, a row with FEETYPEID 3 inserts
                // only B, and a second row with 3 inserts nothing.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    // The INSERT has no column list, so the three selected columns must line up
                    // with the table's columns by position.
                    sql = "insert into T_LEECHDOMUNITPRICE_SET  select LEECHDOMDETAILNO as LEECHDOMNO,@FEETYPEID" +
                        " as FEETYPEID,RETAILPRICE as MEDICAREUNITPRICE from  T_CODEX_DETAIL where not exists (select LEECHDOMNO,FEETYPEID from T_LEECHDOMUNITPRICE_SET where T_LEECHDOMUNITPRICE_SET.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO and T_LEECHDOMUNITPRICE_SET.FEETYPEID=" +
                        "@EXISTFEETYPEID)";
                    qp = new QueryParameterCollection(2);
                    qp.Add("@FEETYPEID", row["FEETYPEID"].ToString());
                    // The same value is bound twice under two names: once for the inserted
                    // FEETYPEID and once for the NOT EXISTS check.
                    qp.Add("@EXISTFEETYPEID", row["FEETYPEID"].ToString());
                    data.ExecuteNonQuery(sql, qp);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Lists the priced items of one fee type with their name, unit, retail price, SPELLNO and
        /// charge kind. Items with no price row for that fee type are not returned, and exceptions
        /// are not wrapped.
        /// </summary>
        public DataSet SelectShowData(string FEETYPEID)
        {
            string strSql = "select T_CODEX_DETAIL.TRADENAME, T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.RETAILPRICE," +
                "T_CODEX_DETAIL.SPELLNO,S_CHARGE_KIND.CHARGEKIND,S_CHARGE_KIND.CHARGEKINDID,T_LEECHDOMUNITPRICE_SET.MEDICAREUNITPRICE " +
                "from T_CODEX_DETAIL, T_LEECHDOMUNITPRICE_SET,S_CHARGE_KIND " +
                " where T_CODEX_DETAIL.LEECHDOMDETAILNO=T_LEECHDOMUNITPRICE_SET.LEECHDOMNO and T_LEECHDOMUNITPRICE_SET.FEETYPEID=S_CHARGE_KIND.CHARGEKINDID and T_LEECHDOMUNITPRICE_SET.FEETYPEID=@FEETYPEID";

            QueryParameterCollection qp = new QueryParameterCollection(1);
            qp.Add("@FEETYPEID", FEETYPEID);

            DataSet data = new DataSet();
            this.data.ExecuteDataset(strSql, qp, data);
            return data;
        }

    }
}
