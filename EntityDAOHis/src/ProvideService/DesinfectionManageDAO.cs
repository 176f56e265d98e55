/*
 * Reads and writes rows of the PRS_DESINFECTION_MANAGE table, where each row is identified by the
 * pair DESINFECTIONNO plus DESINFECTIONSMALLNO. The insert, update and delete methods take a
 * DataSet and run one parameterised statement per row of its PRS_DESINFECTION_MANAGE table through
 * the shared IDataAccess. The finders load results into a DesinfectionManageData or a plain
 * DataSet. Two narrow updates change only PACKSTATE or only ADDSTATE, and FindMaxSmallNo reads the
 * highest small number under one DESINFECTIONNO. Every public method catches any exception and
 * rethrows it as LogonException, keeping the original message and inner exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

using EntityData.His.ProvideService;


namespace EntityDAO.His.ProvideService
{
    /// <summary>
    /// Implements IEntityDAO over a single IDataAccess. Every method goes through the data field,
    /// so an instance must be built with the one-argument constructor before use.
    /// </summary>
    public class DesinfectionManageDAO : IEntityDAO
    {
        /// <summary>
        /// Shared by all methods. It is only assigned by the one-argument constructor; after the
        /// parameterless one it stays null, so any call fails and surfaces as a LogonException.
        /// </summary>
        IDataAccess data;

        public DesinfectionManageDAO()
        {
        }

        /// <summary>
        /// Stores the data-access object that every query and command below runs through.
        /// </summary>
        public DesinfectionManageDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region IEntityDAO 成员
        /// <summary>
        /// 写入包上表
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            // The failure thrown inside the loop is caught by this same handler and rewrapped, so
            // callers only ever see LogonException.
            try
            {
                int rows = 0;
                // The SQL text and parameter list are built once and reused for every row in the
                // loop.
                SqlStruct identifySql = new SqlStruct();
                 
                identifySql.SqlString = "INSERT INTO PRS_DESINFECTION_MANAGE (AMOUNT,BELONGOFFICEID,DESINFECTIONNO,DESINFECTIONPRICE,DESINFECTIONSMALLNO,MONEY,OPERATEDATE,PACKAGEID,PACKSTATE,PROVIDEPRICE,STOREROOMID,ADDSTATE) " +
                    "values (@AMOUNT,@BELONGOFFICEID,@DESINFECTIONNO,@DESINFECTIONPRICE,@DESINFECTIONSMALLNO,@MONEY,@OPERATEDATE,@PACKAGEID,@PACKSTATE,@PROVIDEPRICE,@STOREROOMID,@ADDSTATE)";

                // Each ParamField pairs a SQL parameter with a column name, and that column name
                // must exist in the table handed to ExecuteNonQuery with each row. All twelve
                // columns must be present in the source table.
                identifySql.ParamFields = new ParamField[]{
                                                               new ParamField("@AMOUNT", "AMOUNT"),
                                                               new ParamField("@BELONGOFFICEID", "BELONGOFFICEID"),
                                                               new ParamField("@DESINFECTIONNO", "DESINFECTIONNO"),
                                                               new ParamField("@DESINFECTIONPRICE", "DESINFECTIONPRICE"),
                                                               new ParamField("@DESINFECTIONSMALLNO", "DESINFECTIONSMALLNO"),
                                                               new ParamField("@MONEY", "MONEY"),
                                                               new ParamField("@OPERATEDATE", "OPERATEDATE"),
                                                               new ParamField("@PACKAGEID", "PACKAGEID"),
                                                               new ParamField("@PACKSTATE", "PACKSTATE"),
                                                               new ParamField("@PROVIDEPRICE", "PROVIDEPRICE"),
                                                               new ParamField("@STOREROOMID", "STOREROOMID"),
                                                               new ParamField("@ADDSTATE", "ADDSTATE")
                                                           };

                // If the DataSet has no table with this name, the indexer returns null and the
                // loop throws, which is reported as a LogonException. An empty table inserts
                // nothing and succeeds.
                foreach (DataRow r in entityData.Tables["PRS_DESINFECTION_MANAGE"].Rows)
                {

                    rows = data.ExecuteNonQuery(r, identifySql);
                    // A zero affected-row count stops the loop at that row. Rows executed before
                    // it are not undone by this method.
                    if (0 == rows )
                    {
                        throw new Exception("数据插入失败！");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改包上表
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct identifySql = new SqlStruct();

                // The two key columns appear only in the WHERE clause, so this statement cannot
                // change a row's DESINFECTIONNO or DESINFECTIONSMALLNO; changing them needs a
                // delete followed by an insert.
                identifySql.SqlString = "UPDATE PRS_DESINFECTION_MANAGE SET AMOUNT=@AMOUNT," +
                 "BELONGOFFICEID=@BELONGOFFICEID,DESINFECTIONPRICE=@DESINFECTIONPRICE," +
                   "MONEY=@MONEY,OPERATEDATE=@OPERATEDATE,PACKAGEID=@PACKAGEID," +
                   "PACKSTATE=@PACKSTATE,PROVIDEPRICE=@PROVIDEPRICE,STOREROOMID = @STOREROOMID,ADDSTATE=@ADDSTATE WHERE DESINFECTIONNO=@DESINFECTIONNO AND DESINFECTIONSMALLNO=@DESINFECTIONSMALLNO";

                // Lists the same twelve columns as the insert in a different order, but each
                // parameter is matched by name.
                identifySql.ParamFields = new ParamField[]{
                                                               new ParamField("@AMOUNT", "AMOUNT"),
                                                               new ParamField("@BELONGOFFICEID", "BELONGOFFICEID"),
                                                               new ParamField("@DESINFECTIONPRICE", "DESINFECTIONPRICE"),
                                                               new ParamField("@MONEY", "MONEY"),
                                                               new ParamField("@OPERATEDATE", "OPERATEDATE"),
                                                               new ParamField("@PACKAGEID", "PACKAGEID"),
                                                               new ParamField("@PACKSTATE", "PACKSTATE"),
                                                               new ParamField("@PROVIDEPRICE", "PROVIDEPRICE"),
                                                               new ParamField("@DESINFECTIONNO", "DESINFECTIONNO"),
                                                               new ParamField("@DESINFECTIONSMALLNO", "DESINFECTIONSMALLNO"),
                                                               new ParamField("@STOREROOMID", "STOREROOMID"),
                                                               new ParamField("@ADDSTATE", "ADDSTATE")
                                                           };

                foreach (DataRow r in entityData.Tables["PRS_DESINFECTION_MANAGE"].Rows)
                {
                    // The affected-row count is not checked here, so a row whose key matches
                    // nothing passes silently, unlike insertEntity.
                    data.ExecuteNonQuery(r, identifySql);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除包上表
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct identifySql = new SqlStruct();

                // Deletes by the full two-part key, so each source row removes at most the rows
                // matching that exact pair.
                identifySql.SqlString = "DELETE FROM PRS_DESINFECTION_MANAGE WHERE DESINFECTIONNO=@DESINFECTIONNO AND DESINFECTIONSMALLNO=@DESINFECTIONSMALLNO";

                identifySql.ParamFields = new ParamField[]{
                                                               new ParamField("@DESINFECTIONNO", "DESINFECTIONNO"),
                                                               new ParamField("@DESINFECTIONSMALLNO", "DESINFECTIONSMALLNO")
                                                           };

                foreach (DataRow r in entityData.Tables["PRS_DESINFECTION_MANAGE"].Rows)
                {
                    // As in updateEntity, zero affected rows is not treated as an error.
                    data.ExecuteNonQuery(r, identifySql);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键查找数据
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct identifySql = new SqlStruct();
                string identifyWhere = "";
                QueryParameterCollection pc;

                // Results are loaded into this typed dataset under the table name
                // PRS_DESINFECTION_MANAGE and returned as a DataSet.
                DesinfectionManageData enumSubtypeData = new DesinfectionManageData();

                identifyWhere = "SELECT * FROM PRS_DESINFECTION_MANAGE WHERE DESINFECTIONNO=@DESINFECTIONNO AND DESINFECTIONSMALLNO=@DESINFECTIONSMALLNO";
                pc = new QueryParameterCollection(2);

                // The same single value is bound to both key parameters, so only a row whose
                // DESINFECTIONNO and DESINFECTIONSMALLNO both equal that value is returned. The
                // ArrayList overload below takes the two parts separately.
                pc.Add("@DESINFECTIONNO", strKeyValue);
                pc.Add("@DESINFECTIONSMALLNO", strKeyValue);

                data.ExecuteDataset(identifyWhere, pc, enumSubtypeData, "PRS_DESINFECTION_MANAGE");
                return enumSubtypeData;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }
        }

        /// <summary>
        /// 根据主键查找数据
        /// </summary>
        /// <param name="KeyValue">主键值数组(DESINFECTIONNO[0],DESINFECTIONSMALLNO[1])</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct identifySql = new SqlStruct();
                string identifyWhere = "";
                QueryParameterCollection pc;

                DesinfectionManageData enumSubtypeData = new DesinfectionManageData();
                identifyWhere = "SELECT * FROM PRS_DESINFECTION_MANAGE WHERE DESINFECTIONNO=@DESINFECTIONNO AND DESINFECTIONSMALLNO=@DESINFECTIONSMALLNO";
                pc = new QueryParameterCollection(2);

                // Index 0 must hold the DESINFECTIONNO and index 1 the DESINFECTIONSMALLNO. A list
                // with fewer than two items throws ArgumentOutOfRangeException, which is rethrown
                // as LogonException.
                pc.Add("@DESINFECTIONNO", KeyValue[0]);
                pc.Add("@DESINFECTIONSMALLNO", KeyValue[1]);

                data.ExecuteDataset(identifyWhere, pc, enumSubtypeData, "PRS_DESINFECTION_MANAGE");

                return enumSubtypeData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据查询条件查找包上表信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindPackageInfo(string storeroomId, int packState, string strValue, int addState)
        {
            // Joins each row of this table to its package dictionary record by PACKAGEID and to
            // T_OFFICE by BELONGOFFICEID, returning the office name as BELONGOFFICE, ordered by
            // package name.
            try
            {
                string sql = string.Empty;
                DataSet ds = new DataSet();

                QueryParameterCollection pc = new QueryParameterCollection();
                // A null or empty search text selects the query that filters on storeroom, pack
                // state and add state only.
                if (strValue == string.Empty || strValue == null)
                {
                    sql = "SELECT A.*,B.*,TF.OFFICE  BELONGOFFICE FROM PRS_PACKAGEDICTIONARY_RECORD A,PRS_DESINFECTION_MANAGE  B,T_OFFICE  TF WHERE A.PACKAGEID = B.PACKAGEID AND B.STOREROOMID = :STOREROOMID AND B.PACKSTATE = :PACKSTATE AND B.BELONGOFFICEID = TF.OFFICEID AND B.ADDSTATE = :ADDSTATE ORDER BY A.PACKAGENAME";
                }
                else
                {
                    // A non-empty search text matches package records whose SPELLNO, CODENO,
                    // CUSTOMNO or STROKENO starts with that text in either case.
                    sql = "SELECT A.*,B.*,TF.OFFICE  BELONGOFFICE FROM PRS_PACKAGEDICTIONARY_RECORD A,PRS_DESINFECTION_MANAGE  B,T_OFFICE  TF WHERE A.PACKAGEID = B.PACKAGEID AND B.STOREROOMID = :STOREROOMID AND B.PACKSTATE = :PACKSTATE AND B.BELONGOFFICEID = TF.OFFICEID AND (A.SPELLNO LIKE :VALUELOWER OR A.SPELLNO LIKE :VALUEUPPER OR A.CODENO LIKE :VALUELOWER OR A.CODENO LIKE :VALUEUPPER OR A.CUSTOMNO LIKE :VALUELOWER OR A.CUSTOMNO LIKE :VALUEUPPER OR A.STROKENO LIKE :VALUELOWER OR A.STROKENO LIKE :VALUEUPPER) ORDER BY A.PACKAGENAME";
                    // Builds prefix patterns. For example, "ab" gives VALUELOWER "ab%" and
                    // VALUEUPPER "AB%", so codes starting with "ab" or "AB" match, but codes
                    // starting with "aB" do not.
                    pc.Add(":VALUELOWER", strValue.ToLower() + "%");
                    pc.Add(":VALUEUPPER", strValue.ToUpper() + "%");
                }

                // These three parameters are added in both branches after the branch-specific
                // ones.
                pc.Add(":STOREROOMID", storeroomId);
                pc.Add(":PACKSTATE", packState);
                pc.Add(":ADDSTATE", addState);

                // Unlike the other finders, the results go into an untyped DataSet with no table
                // name passed.
                data.ExecuteDataset(sql, pc, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        

        /// <summary>
        /// 根据查询条件查找包上表信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindDesinfectionInfo(string desinfectionNo,int desinfectionSmallNo)
        {
            try
            {
                string sql = "";
                QueryParameterCollection pc = new QueryParameterCollection();
                // Same lookup as the ArrayList FindByPrimaryKey overload, but it takes the two key
                // parts as typed arguments, with the small number as an int.
                DesinfectionManageData ds = new DesinfectionManageData();
                sql = "SELECT * FROM PRS_DESINFECTION_MANAGE WHERE DESINFECTIONNO=@DESINFECTIONNO AND DESINFECTIONSMALLNO=@DESINFECTIONSMALLNO";

                pc.Add("@DESINFECTIONNO", desinfectionNo);
                pc.Add("@DESINFECTIONSMALLNO",desinfectionSmallNo);

                data.ExecuteDataset(sql, pc, ds, "PRS_DESINFECTION_MANAGE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 更新消毒状态
        /// </summary>
        public void UpdateDesinfectionState(string desinfectionNo, int desinfectionSmallNo,int state)
        {
            try
            {
                string sql = "";
                int rows = 0;
                QueryParameterCollection pc = new QueryParameterCollection();

                // Changes only PACKSTATE on the one row identified by the two-part key. All other
                // columns are left as they are.
                sql = "UPDATE PRS_DESINFECTION_MANAGE SET PACKSTATE = @PACKSTATE WHERE DESINFECTIONNO = @DESINFECTIONNO AND DESINFECTIONSMALLNO = @DESINFECTIONSMALLNO";

                pc.Add("@PACKSTATE", state);
                pc.Add("@DESINFECTIONNO", desinfectionNo);
                pc.Add("@DESINFECTIONSMALLNO", desinfectionSmallNo);

                rows = data.ExecuteNonQuery(sql, pc);
                // A key that matches no row gives zero affected rows, and that is reported as an
                // update failure through the catch below.
                if (0 == rows)
                {
                    throw new Exception("数据更新失败！");
                }

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据单据号查询最大小单号
        /// </summary>
        /// <param name="desinfectionNo"></param>
        /// <returns></returns>
        public int FindMaxSmallNo(string desinfectionNo)
        {
            try
            {
                string sql = "";
                int maxSamllNo = 0;
                QueryParameterCollection pc = new QueryParameterCollection();
                // MAX over every small number recorded under this DESINFECTIONNO. For example,
                // existing small numbers 1, 2 and 5 give 5.
                sql = "SELECT MAX(DESINFECTIONSMALLNO) FROM PRS_DESINFECTION_MANAGE WHERE DESINFECTIONNO=@DESINFECTIONNO";
                pc.Add("@DESINFECTIONNO", desinfectionNo);

                // The scalar result is converted to int with Convert.ToInt32 before it is
                // returned.
                maxSamllNo = System.Convert.ToInt32(data.ExecuteScalar(sql, pc));
                return maxSamllNo;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新出库管理表插入情况
        /// </summary>
        public void UpdateDesinfectionAddState(string desinfectionNo, int desinfectionSmallNo, int addState)
        {
            try
            {
                string sql = "";
                int rows = 0;
                QueryParameterCollection pc = new QueryParameterCollection();

                // Same pattern as UpdateDesinfectionState, but it changes only the ADDSTATE column
                // for the keyed row.
                sql = "UPDATE PRS_DESINFECTION_MANAGE SET ADDSTATE = @ADDSTATE WHERE DESINFECTIONNO = @DESINFECTIONNO AND DESINFECTIONSMALLNO = @DESINFECTIONSMALLNO";

                pc.Add("@ADDSTATE", addState);
                pc.Add("@DESINFECTIONNO", desinfectionNo);
                pc.Add("@DESINFECTIONSMALLNO", desinfectionSmallNo);

                rows = data.ExecuteNonQuery(sql, pc);
                // Zero affected rows means no row has this key pair. The method then throws, and
                // the exception is rewrapped as LogonException.
                if (0 == rows)
                {
                    throw new Exception("数据更新失败！");
                }

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        #endregion

        
    }

}
