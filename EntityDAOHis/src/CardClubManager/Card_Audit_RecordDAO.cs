/*
 * Writes and reads rows of T_CARD_ADUIT_RECORD, keyed on ACCOUNT_ID, through the IDataAccess
 * passed to the constructor. insertEntity sends each row of the DataSet's T_CARD_ADUIT_RECORD
 * table as an INSERT, and deleteEntity sends each row as a DELETE. updateEntity walks only the
 * changed rows and picks INSERT, DELETE or UPDATE from each row's state. Both FindByPrimaryKey
 * overloads load the matching rows into a new Card_AuthUnitData under the table name
 * T_CARD_ADUIT_RECORD. Every method rethrows any failure as a LogonException that carries the
 * original message and inner exception.
 */
using System;
using System.Data;
using System.Collections;
using EntityData.His.CardClubManager;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data.OracleClient;
using Sylatro.Framework;
using System.Data.SqlClient;

namespace EntityDAO.His.CardClubManager
{
    /// <summary>
    ///	Card_Audit_RecordDAO 的摘要说明。
    /// </summary>
    public class Card_Audit_RecordDAO:IEntityDAO
    {
        #region 数据访问层对象
        /// <summary>
        /// Every method uses this field. The parameterless constructor leaves it null, so an
        /// instance must be built with the IDataAccess constructor before any method that uses it
        /// is called.
        /// </summary>
        private IDataAccess data;
        #endregion

        #region 构造函数
        public Card_Audit_RecordDAO()
        {
        }
        public Card_Audit_RecordDAO(IDataAccess data)
        {
            this.data = data;
        }
        #endregion

        #region 基本接口
        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                string insertSql = "INSERT INTO T_CARD_ADUIT_RECORD (ACCOUNT_ID,CARDID,INSPECTORID,ADUIT_DATE) values (@ACCOUNT_ID,@CARDID,@INSPECTORID,@ADUIT_DATE)";
                QueryParameterCollection parameters;

                // The DataSet must contain a table named T_CARD_ADUIT_RECORD. Rows are sent one
                // statement each, in row order, whatever their RowState, so an unchanged row is
                // inserted too. A fresh parameter collection for each row keeps one row's values
                // from carrying into the next.
                foreach (System.Data.DataRow r in entityData.Tables["T_CARD_ADUIT_RECORD"].Rows)
                {
                    parameters = new QueryParameterCollection();
                    // Each value is passed as its ToString() text. A DBNull column therefore
                    // becomes an empty string rather than a database null, and the date goes in
                    // whatever text form the row's value prints.
                    parameters.Add("@ACCOUNT_ID",r["ACCOUNT_ID"].ToString());parameters.Add("@CARDID",r["CARDID"].ToString());parameters.Add("@INSPECTORID",r["INSPECTORID"].ToString());parameters.Add("@ADUIT_DATE",r["ADUIT_DATE"].ToString());	

                    data.ExecuteNonQuery(insertSql,parameters);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }


        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                SqlStruct sqlstru = new SqlStruct();				
                // GetChanges returns a copy that holds only the added, deleted and modified rows,
                // so unchanged rows cost no statement. When nothing has changed it returns null,
                // and the error that follows surfaces as a LogonException. The one SqlStruct is
                // reused across rows, which works only because each case sets both SqlString and
                // ParamFields before executing.
                foreach (System.Data.DataRow r in entityData.GetChanges().Tables["T_CARD_ADUIT_RECORD"].Rows)
                {
                    switch (r.RowState)
                    {
                        case DataRowState.Added:
                            //增加
                            sqlstru.SqlString = "INSERT INTO T_CARD_ADUIT_RECORD (ACCOUNT_ID,CARDID,INSPECTORID,ADUIT_DATE,RES1,RES2) values (@ACCOUNT_ID,@CARDID,@INSPECTORID,@ADUIT_DATE,@RES1,@RES2)";
                            // Each ParamField pairs an SQL parameter with a column name of the row
                            // r, which is passed to ExecuteNonQuery together with this struct.
                            sqlstru.ParamFields = new ParamField[]{ new ParamField("@ACCOUNT_ID","ACCOUNT_ID"),
                                                                      new ParamField("@CARDID","CARDID"),
                                                                      new ParamField("@INSPECTORID","INSPECTORID"),
                                                                      new ParamField("@ADUIT_DATE","ADUIT_DATE"),
                                                                      new ParamField("@RES1","RES1"),
                                                                      new ParamField("@RES2","RES2")
                                                                  };							
                            data.ExecuteNonQuery(r, sqlstru);
                            break;
                        case DataRowState.Deleted:
                            //删除;
                            sqlstru.SqlString = "DELETE T_CARD_ADUIT_RECORD WHERE ACCOUNT_ID=@ACCOUNT_ID";
                            sqlstru.ParamFields = new ParamField[]
                                                    {
                                                        new ParamField("@ACCOUNT_ID", "ACCOUNT_ID"),
                                                       
                                                    };
                            // A deleted row's current values cannot be read, so RejectChanges
                            // first restores the row's original values and lets ACCOUNT_ID be
                            // taken from it. This affects only the GetChanges copy, not the
                            // caller's DataSet.
                            r.RejectChanges();
                            data.ExecuteNonQuery(r, sqlstru);
                            break;
                        case DataRowState.Modified:
                            //修改；
                            sqlstru.SqlString = "UPDATE T_CARD_ADUIT_RECORD SET INSPECTORID=@INSPECTORID, ADUIT_DATE = @ADUIT_DATE,RES1 = @RES1,RES2= @RES2 WHERE ACCOUNT_ID=@ACCOUNT_ID";
                            sqlstru.ParamFields = new ParamField[]{new ParamField("@ACCOUNT_ID","ACCOUNT_ID"),
                                                                      new ParamField("@CARDID","CARDID"),
                                                                      new ParamField("@INSPECTORID","INSPECTORID"),
                                                                      new ParamField("@ADUIT_DATE","ADUIT_DATE"),
                                                                      new ParamField("@RES1","RES1"),
                                                                      new ParamField("@RES2","RES2")
                                                                  };
                            data.ExecuteNonQuery(r, sqlstru);
                            break;
                    }	
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }


        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                SqlStruct sqlstru = new SqlStruct();

                sqlstru.SqlString = "DELETE T_CARD_ADUIT_RECORD WHERE ACCOUNT_ID=@ACCOUNT_ID";
                sqlstru.ParamFields = new ParamField[]
                                        {
                                            new ParamField("@ACCOUNT_ID", "ACCOUNT_ID"),
        
                                        };

                // Each row in the table is deleted by its ACCOUNT_ID whatever its RowState, so the
                // caller passes exactly the rows to remove. A row already marked Deleted has no
                // readable current value.
                foreach (System.Data.DataRow r in entityData.Tables["T_CARD_ADUIT_RECORD"].Rows)
                {
                    data.ExecuteNonQuery(r, sqlstru);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStru = new SqlStruct();
                string sqlStr = "";
                QueryParameterCollection parameters;
                Card_AuthUnitData entity = new Card_AuthUnitData();
               
                    sqlStr = "SELECT T_CARD_ADUIT_RECORD.*  from T_CARD_ADUIT_RECORD WHERE ACCOUNT_ID=@ACCOUNT_ID";
                    parameters = new QueryParameterCollection(1);
                    parameters.Add("@ACCOUNT_ID", strKeyValue);
                   // Rows are loaded into this Card_AuthUnitData instance under the table name
                   // T_CARD_ADUIT_RECORD, and the instance itself is returned, so callers read the
                   // table by that name.
                   data.ExecuteDataset(sqlStr, parameters, entity, "T_CARD_ADUIT_RECORD");

               
                return entity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStru = new SqlStruct();
                string sqlStr = "";
                QueryParameterCollection parameters;
                Card_AuthUnitData entity = new Card_AuthUnitData();
                
                    sqlStr = "SELECT T_CARD_ADUIT_RECORD.*  from T_CARD_ADUIT_RECORD WHERE ACCOUNT_ID=@ACCOUNT_ID";

                    parameters = new QueryParameterCollection(1);
                    // Only the first element is used as ACCOUNT_ID and any further elements are
                    // ignored. An empty list throws, and that is rethrown as a LogonException.
                    parameters.Add("@ACCOUNT_ID", KeyValue[0]);

                    data.ExecuteDataset(sqlStr, parameters , entity, "T_CARD_ADUIT_RECORD");

               
                return entity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        #endregion
    }
}
