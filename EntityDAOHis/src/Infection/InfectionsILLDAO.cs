/*
 * Reads and writes infectious-disease records in table IF_INFECTIOUSILL through the IDataAccess
 * passed to the constructor, which every method uses. insertEntity, updateEntity and deleteEntity
 * walk the rows of the DataSet's IF_INFECTIOUSILL table and run one parameterised statement per
 * row. The finders build SQL with @ parameters and fill a new DataSet. Every method catches any
 * exception and rethrows it as LogonException, keeping the message and the original as inner
 * exception. Rows with STATE -1 are left out by FindAll and FindByReportID, but not by the key
 * lookups or FindByILLType.
 */
using Sylatro.Data;
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Infection;

namespace EntityDAO.His.Infection
{
    /// <summary>
    /// 传染病病种管理DAO
    /// </summary>
    public class InfectionsILLDAO
    {
        /// <summary>
        /// Set only by the constructor and used by every method; a null value surfaces as a
        /// NullReferenceException wrapped in LogonException.
        /// </summary>
        private Sylatro.Data.IDataAccess data;

        public InfectionsILLDAO(Sylatro.Data.IDataAccess data)
		{this.data = data;}
        /// <summary>
        /// 增加一行 
        /// </summary>
        /// <param name="entityData">EntityData</param>
        public  void insertEntity(DataSet entityData)
        {
            try
            {
                // SQL 语句
                SqlStruct sqlstr = new SqlStruct();
                // Type and grade are read from the row's ILLTYPEID and ILLGRADEID columns, whereas
                // updateEntity reads ILLTYPE and ILLGRADE, so rows passed here must carry the
                // ID-named columns.
                sqlstr.SqlString = "INSERT INTO IF_INFECTIOUSILL(ILLCODE, ICD_10, ILLNAME, ILLTYPE, ILLGRADE, STATE ) "
                   + "values ( @ILLCODE, @ICD_10, @ILLNAME, @ILLTYPE, @ILLGRADE, @STATE)";
                //参数字段
                sqlstr.ParamFields = new ParamField[] {
                    new ParamField("@ILLCODE","ILLCODE"),
                    new ParamField("@ICD_10","ICD_10"),
                    new ParamField("@ILLNAME","ILLNAME"),
                    new ParamField("@ILLTYPE","ILLTYPEID"),
                    new ParamField("@ILLGRADE","ILLGRADEID"), 
                    new ParamField("@STATE","STATE"),
                       };
                // Every row of the table is inserted whatever its RowState, and an empty table
                // inserts nothing; a DataSet without an IF_INFECTIOUSILL table makes the indexer
                // return null and the loop throw.
                foreach (DataRow dr in entityData.Tables["IF_INFECTIOUSILL"].Rows)
                {
                    data.ExecuteNonQuery(dr, sqlstr);
                }
            }
            catch (Exception err)
            {
                // Any failure, whether a missing table or a database error, leaves as
                // LogonException with the original as InnerException; the methods below follow the
                // same pattern.
                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="entityData">EntityData</param>
        public  void updateEntity(DataSet entityData)
        {
            try
            {
                // SQL 语句
                SqlStruct sqlstr = new SqlStruct();

                // The row is matched on ILLCODE, so the key itself cannot be changed here; a row
                // whose ILLCODE is not in the table updates nothing.
                sqlstr.SqlString = "UPDATE IF_INFECTIOUSILL SET"
                    + " ICD_10=@ICD_10,ILLNAME=@ILLNAME,"
                    + "ILLTYPE=@ILLTYPE,ILLGRADE=@ILLGRADE,STATE=@STATE "
                    + "where  ILLCODE=@ILLCODE  ";

                //参数字段
                sqlstr.ParamFields = new ParamField[] { 
                    new ParamField("@ICD_10","ICD_10"),
                    new ParamField("@ILLNAME","ILLNAME"),
                    new ParamField("@ILLTYPE","ILLTYPE"),
                    new ParamField("@ILLGRADE","ILLGRADE"),
                    new ParamField("@STATE","STATE"),
                    new ParamField("@ILLCODE","ILLCODE")
                                                        }; 
                // As in insertEntity, every row is sent, unchanged ones included.
                foreach (DataRow  dr in entityData.Tables["IF_INFECTIOUSILL"].Rows)
                {
                    data.ExecuteNonQuery(dr, sqlstr);
                }
            }
            catch(Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        ///  删除数据
        /// </summary>
        /// <param name="entityData">EntityData</param>
        public  void deleteEntity(DataSet entityData)
        { 
            try
            {
                // SQL 语句
                SqlStruct sqlstr = new SqlStruct();

                // Removes each row physically by ILLCODE, which is the only column read from the
                // DataSet rows.
                sqlstr.SqlString = "DELETE FROM IF_INFECTIOUSILL  "
                    +"where ILLCODE=@ILLCODE  ";

                //参数字段
                sqlstr.ParamFields = new ParamField[] { 
                    new ParamField("@ILLCODE","ILLCODE")
                                                        }; 
                foreach (DataRow  dr in entityData.Tables["IF_INFECTIOUSILL"].Rows)
                {
                    data.ExecuteNonQuery(dr, sqlstr);
                }
            }
            catch(Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        /// 根据“主键值”取得传染病病种记录 (ILLCODE)
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                string strSql = string.Empty;
                // STATE is not filtered, so a record marked -1 is still returned by key.
                strSql = "SELECT ILLCODE,ICD_10,ILLNAME,ILLTYPE,ILLGRADE,STATE from IF_INFECTIOUSILL WHERE ILLCODE=@ILLCODE ";
                QueryParameterCollection ps = new QueryParameterCollection(1);
                // Only the first element is used as the ILLCODE; an empty list throws
                // ArgumentOutOfRangeException and a null list throws NullReferenceException, both
                // wrapped below.
                ps.Add("@ILLCODE",KeyValue[0] );

                DataSet DS = new DataSet();
                data.ExecuteDataset(strSql,ps,DS,"IF_INFECTIOUSILL");
                return DS;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        /// 根据“主键字段” 得到一个传染病病种 实体
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                string strSql = string.Empty;
                strSql = "SELECT ILLCODE,ICD_10,ILLNAME,ILLTYPE,ILLGRADE,STATE"
                        +" FROM IF_INFECTIOUSILL "
                        +" WHERE  ILLCODE=@ILLCODE ";
                QueryParameterCollection ps = new QueryParameterCollection(1);
                // Same query as the ArrayList overload, with the key bound directly.
                ps.Add("@ILLCODE",strKeyValue);

                DataSet DS = new DataSet();
                data.ExecuteDataset(strSql,ps,DS,"IF_INFECTIOUSILL");
                return DS;

            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 取得所有传染病病种记录 
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            try
            {
                string strSql = string.Empty;

                // Unlike the key lookups, this excludes STATE -1 rows, and IF_INFECTIOUSILL.*
                // brings back every column of the table.
                strSql = "SELECT IF_INFECTIOUSILL.* from IF_INFECTIOUSILL where STATE != -1";
                 
                 // The typed InfectionsILLData is filled and handed back as a plain DataSet.
                 InfectionsILLData DS = new InfectionsILLData();
                 data.ExecuteDataset(strSql,DS,"IF_INFECTIOUSILL");

                return DS;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        /// 根据“主键字段” 删除一个传染病病种 
        /// </summary>
        /// <param name="strKeyValue"></param>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            try
            {
                string strSql = string.Empty;
                // Deletes by key alone, with no DataSet; a key that is not present affects no
                // rows.
                strSql = "Delete"
                    +" FROM IF_INFECTIOUSILL "
                    + " WHERE  ILLCODE=@ILLCODE";
                QueryParameterCollection ps = new QueryParameterCollection(1);
                ps.Add("@ILLCODE",strKeyValue);
                 data.ExecuteNonQuery(strSql,ps);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        /// 根据病种分类，取得病种  
        /// </summary>
        /// <returns></returns>
        public  DataSet FindByILLType()
        {
            try
            {
                string strSql = string.Empty;

                // Two statements separated by a semicolon return two result sets into one DataSet:
                // all disease rows and all IF_ILLSUB rows, with no filter on type or STATE.
                strSql = "select * from IF_INFECTIOUSILL;"
                     + "SELECT IF_ILLSUB.* "
                     + "FROM IF_ILLSUB";
                DataSet DS = new DataSet();
                data.ExecuteDataset(strSql, DS);
                return DS;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 根据传染病ID号码取得所有传染病病种记录 
        /// </summary>
        /// <returns></returns>
        public  DataSet FindByReportID(int rid)
        {
             try
             {
                 string strSql = string.Empty;
                 DataSet ds = new DataSet();
                 // The LEFT JOIN puts REPORTID in the ON clause rather than WHERE, so every active
                 // disease stays in the result and SEL is 1 only where this report has a matching
                 // IF_SUFFERILL row. DISTINCT collapses repeats: if report 5 has IF_SUFFERILL rows
                 // for ILLCODE A with sub-illness 1 and 2, the join gives A twice with SEL 1, and
                 // DISTINCT keeps one. The second statement marks IF_ILLSUB rows the same way by
                 // SUBILLID, without DISTINCT.
                 strSql = "SELECT DISTINCT IF_INFECTIOUSILL.* ,(case when IF_SUFFERILL.ILLCODE is null then 0 else 1 end) as SEL "
                     + " FROM IF_INFECTIOUSILL left join IF_SUFFERILL "
                     + "on IF_SUFFERILL.ILLCODE = IF_INFECTIOUSILL.ILLCODE and IF_SUFFERILL.REPORTID = @REPORTID where IF_INFECTIOUSILL.STATE != -1 order by ILLCODE; "
                     + " SELECT IF_ILLSUB.*, "
                     + "(case when IF_SUFFERILL.SUBILLID is null then 0 else 1 end) as SEL "
                     + "FROM IF_ILLSUB "
                     + "left join IF_SUFFERILL  "
                     + "on IF_SUFFERILL.SUBILLID = IF_ILLSUB.SUBILLID and IF_SUFFERILL.REPORTID = @REPORTID where IF_ILLSUB.STATE != -1";

                 QueryParameterCollection ps = new QueryParameterCollection(1);
             
                 // The single @REPORTID parameter feeds both statements.
                 ps.Add("@REPORTID", rid);
                 return data.ExecuteDataset(strSql, ps, ds, "IF_INFECTIOUSILL");
             }
             catch (Exception err)
             {
                 throw new LogonException(err.Message, err);
             }
         }


    }
}
