/*
 * Maintains table IF_SUFFEROCCUPATION, whose rows pair an OCCUPATIONID with a REPORTID, through an
 * injected IDataAccess. insertEntity, updateEntity and deleteEntity walk the rows of the DataSet's
 * IF_SUFFEROCCUPATION table and run one parameterized statement per row, filling each parameter
 * from the same-named column. The finders return a new untyped DataSet holding a table of that
 * name. DeleteByPrimaryKey clears all pairs for one report in a single statement. Every failure is
 * rethrown as LogonException, keeping the original exception as inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
namespace EntityDAO.His.Infection
{
    /// <summary>
    /// 对 表:IF_SUFFEROCCUPATION 上的数据进行操作。
    /// </summary> 
    public class SufferOccupationDAO 
    {
        /// <summary>
        /// Set once by the constructor and used by every method; no method checks it for null.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// 初始化DAO。
        /// </summary>
        /// <param name="data">IDataAccess</param>
        public SufferOccupationDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// 插入对应于表结构的实体(即表 IF_SUFFEROCCUPATION 的记录)。
        /// </summary>
        /// <param name="entityData">对应于一个表结构的DataSet</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct= new SqlStruct();

                // The statement writes only the two key columns, so each row must supply both
                // OCCUPATIONID and REPORTID and nothing else is stored.
                sqlStruct.SqlString = "INSERT INTO IF_SUFFEROCCUPATION(OCCUPATIONID, REPORTID ) values ( @OCCUPATIONID, @REPORTID)";

                sqlStruct.ParamFields = new ParamField[] { 
                    new ParamField("@OCCUPATIONID", "OCCUPATIONID"),
                    new ParamField("@REPORTID", "REPORTID")
                } ;

                   // An empty table runs no statement. A DataSet without a table named
                   // IF_SUFFEROCCUPATION makes the indexer return null, so the loop throws and the
                   // error surfaces as LogonException.
                   foreach (DataRow row in entityData.Tables["IF_SUFFEROCCUPATION"].Rows)
                 {
                   this.data.ExecuteNonQuery(row, sqlStruct);
                 }


            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据主键 更新对应于表结构的实体(即表 IF_SUFFEROCCUPATION 的记录)。
        /// </summary>
        /// <param name="entityData">对应于一个表结构的DataSet</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct= new SqlStruct();

                sqlStruct.SqlString = "UPDATE IF_SUFFEROCCUPATION SET OCCUPATIONID=@OCCUPATIONID,REPORTID=@REPORTID where  OCCUPATIONID=@OCCUPATIONID and REPORTID=@REPORTID ";

                sqlStruct.ParamFields = new ParamField[] { 
                    new ParamField("@OCCUPATIONID", "OCCUPATIONID"),
					new ParamField("@REPORTID", "REPORTID"),
                } ;

                  // The same SqlStruct is executed once per row, in table order, with only the row
                  // values changing.
                  foreach (DataRow row in entityData.Tables["IF_SUFFEROCCUPATION"].Rows)
                 {
                   this.data.ExecuteNonQuery(row, sqlStruct);
                 }

              }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键 删除对应于表结构的实体(即表 IF_SUFFEROCCUPATION 的记录)。
        /// </summary>
        /// <param name="entityData">对应于一个表结构的DataSet</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct= new SqlStruct();

                // Both columns must match, so only rows whose OCCUPATIONID and REPORTID both equal
                // a DataSet row's values are removed, leaving other occupations of the same report
                // in place.
                sqlStruct.SqlString = "DELETE FROM IF_SUFFEROCCUPATION  where OCCUPATIONID=@OCCUPATIONID and REPORTID=@REPORTID  ";

                sqlStruct.ParamFields = new ParamField[] { 
                    new ParamField("@OCCUPATIONID", "OCCUPATIONID"),
					new ParamField("@REPORTID", "REPORTID"),
                } ;

                 foreach (DataRow row in entityData.Tables["IF_SUFFEROCCUPATION"].Rows)
                 {
                   this.data.ExecuteNonQuery(row, sqlStruct);
                 }

               }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }   

        /// <summary>
        /// 根据主键取得对应于表结构的实体(即表 IF_SUFFEROCCUPATION 的一行记录)。
        /// </summary>
        /// <param name="KeyValue">key=col1 value=OCCUPATIONID key=col2 value=REPORTID</param>
        /// <returns>对应于一个表结构的 DataSet。</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                string strSql = string.Empty ;
                QueryParameterCollection parameters;

                // A plain DataSet is created here. ExecuteDataset adds and fills its
                // IF_SUFFEROCCUPATION table, which is empty when the pair does not exist.
                DataSet entityData = new DataSet();

                strSql = "SELECT OCCUPATIONID,REPORTID from IF_SUFFEROCCUPATION WHERE OCCUPATIONID=@OCCUPATIONID AND REPORTID=@REPORTID";
				parameters = new QueryParameterCollection(2);
				// KeyValue[0] must hold the OCCUPATIONID and KeyValue[1] the REPORTID. A list with
				// fewer than two items throws ArgumentOutOfRangeException, wrapped in
				// LogonException. For example, an ArrayList of ("03", "R100") selects the row with
				// OCCUPATIONID 03 and REPORTID R100.
				parameters.Add("@OCCUPATIONID", KeyValue[0]);
				parameters.Add("@REPORTID", KeyValue[1]);
				this.data.ExecuteDataset(strSql, parameters, entityData, "IF_SUFFEROCCUPATION");

                return entityData;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
         /// <summary>
        /// 根据主键取得对应于表结构的实体(即表 IF_SUFFEROCCUPATION 的一行记录)。
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>对应于一个表结构的 DataSet。</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                string strSql = string.Empty ;

               strSql="SELECT OCCUPATIONID,REPORTID FROM IF_SUFFEROCCUPATION  WHERE  OCCUPATIONID=@OCCUPATIONID and REPORTID=@REPORTID" ;
			   
			   QueryParameterCollection parameters = new QueryParameterCollection(2);
				parameters.Add("@OCCUPATIONID", strKeyValue);
				parameters.Add("@REPORTID", strKeyValue);
				DataSet entityData = new DataSet();
				this.data.ExecuteDataset(strSql, parameters, entityData, "IF_SUFFEROCCUPATION");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 全部取得对应于表结构的实体(即表 IF_SUFFEROCCUPATION 的全部记录)。
        /// </summary>
        /// <returns>对应于一个表结构的 DataSet。</returns>
        public DataSet FindAll()
        {
            try
            {
                string strSql = string.Empty ;

                DataSet entityData = new DataSet();

                strSql = "SELECT OCCUPATIONID,REPORTID from IF_SUFFEROCCUPATION" ;

                // Uses the ExecuteDataset overload without parameters because the query has no
                // filter; the whole table is loaded into the returned DataSet at once.
                this.data.ExecuteDataset(strSql, entityData, "IF_SUFFEROCCUPATION");

                return entityData;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据 REPORTID 删除表 IF_SUFFEROCCUPATION 的记录。
        /// </summary>
        /// <param name="strKeyValue">REPORTID</param>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            try
            {
                string strSql = string.Empty ;
                
                // Matches on REPORTID alone, so every occupation row of that report is deleted,
                // not a single pair. Zero matching rows is not treated as an error here.
                strSql="Delete FROM IF_SUFFEROCCUPATION  WHERE REPORTID=@REPORTID" ;
				
				QueryParameterCollection parameters = new QueryParameterCollection(1);
				parameters.Add("@REPORTID", strKeyValue);
				
				// Unlike the DataSet-based methods, this uses the SQL-text overload of
				// ExecuteNonQuery with an explicit parameter collection, so no DataSet is needed.
				this.data.ExecuteNonQuery(strSql, parameters);
               
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

       

    }//end of class

} // end of namespace
