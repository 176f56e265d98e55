/*
 * Reads and writes rows of the T_CARD_AUTHUNIT table through an injected IDataAccess, exchanging
 * data as DataSets that hold a table of that same name. Write methods pair a SQL string with
 * ParamField entries that map each SQL parameter to a row column, then pass each row with that
 * pairing to ExecuteNonQuery. Read methods fill a new Card_AuthUnitData with ExecuteDataset and
 * return it. Every data method goes through the shared data field, so the instance must be built
 * with the IDataAccess constructor before use, and every data method rethrows any failure as
 * LogonException carrying the original message and exception.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

using EntityData.His.CardClubManager;

namespace EntityDAO.His.CardClubManager {

    /// <summary>
    /// Data Access Object: Card_AuthUnitDAO.
    /// </summary>
    public class Card_AuthUnitDAO :IEntityDAO
    {
        #region constructor
        /// <summary>
        /// Set only by the parameterized constructor. After the parameterless one it stays null, so
        /// every data method then fails with a NullReferenceException that surfaces as
        /// LogonException.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Initializes a new instance of the <see cref="Card_AuthUnitDAO" /> class.
        /// </summary>
		public Card_AuthUnitDAO()
		{
		}

		/// <summary>
        ///  Initializes a new instance of the <see cref="Card_AuthUnitDAO" /> class.
        /// 
        ///<param name="data"><see cref="IDataAccess" />.</param>
		/// </summary>
		public Card_AuthUnitDAO(IDataAccess data)
		{
			this.data=data;
		}
		#endregion

		#region Insert/Update/Delete DB
        /// <summary>
        /// Inserts the entity.
        /// </summary>
        /// <param name="entityData"><see cref="DataSet" />.</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
			    SqlStruct sqlStruct = new SqlStruct();

			    sqlStruct.SqlString = "INSERT INTO T_CARD_AUTHUNIT (UNITNAME,ADDRESS,SPELLNO,TEL,OPERATIONDATE,OPERATOR,EMPLOYEES,POSTCODE,WEBSITE,FAX,COMMENT,RELATIONMAIN,EMAIL) values (@UNITNAME,@ADDRESS,@SPELLNO,@TEL,@OPERATIONDATE,@OPERATOR,@EMPLOYEES,@POSTCODE,@WEBSITE,@FAX,@COMMENT,@RELATIONMAIN,@EMAIL)";

			    // Each ParamField pairs a SQL parameter name with the DataRow column its value is
			    // read from. This one SqlStruct is built once and reused for every row in the
			    // loop.
			    sqlStruct.ParamFields=new ParamField[14];
				sqlStruct.ParamFields[0] = new ParamField("@UNITID","UNITID");
				sqlStruct.ParamFields[1] = new ParamField("@UNITNAME","UNITNAME");
				sqlStruct.ParamFields[2] = new ParamField("@ADDRESS","ADDRESS");
				sqlStruct.ParamFields[3] = new ParamField("@SPELLNO","SPELLNO");
				sqlStruct.ParamFields[4] = new ParamField("@TEL","TEL");
				sqlStruct.ParamFields[5] = new ParamField("@OPERATIONDATE","OPERATIONDATE");
				sqlStruct.ParamFields[6] = new ParamField("@OPERATOR","OPERATOR");
				sqlStruct.ParamFields[7] = new ParamField("@EMPLOYEES","EMPLOYEES");
				sqlStruct.ParamFields[8] = new ParamField("@POSTCODE","POSTCODE");
				sqlStruct.ParamFields[9] = new ParamField("@WEBSITE","WEBSITE");
				sqlStruct.ParamFields[10] = new ParamField("@FAX","FAX");
				sqlStruct.ParamFields[11] = new ParamField("@COMMENT","COMMENT");
				sqlStruct.ParamFields[12] = new ParamField("@RELATIONMAIN","RELATIONMAIN");
				sqlStruct.ParamFields[13] = new ParamField("@EMAIL","EMAIL");

			    // Every row in the table is sent to the INSERT whatever its RowState, including
			    // unchanged rows. If the DataSet has no T_CARD_AUTHUNIT table, the indexer yields
			    // null and the loop throws, which the catch turns into LogonException.
			    foreach(DataRow row in entityData.Tables["T_CARD_AUTHUNIT"].Rows)
			    {
			        data.ExecuteNonQuery(row, sqlStruct);
			    }
			}
			catch(Exception ex)
			{
				 // Only the message and inner exception are kept, so callers see LogonException
				 // for any failure, whether it comes from the database or from the DataSet.
				 throw new LogonException(ex.Message, ex);
			}
		}
         /// <summary>
        /// Updates the entity.
        /// </summary>
        /// <param name="entityData"><see cref="DataSet" />.</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				// One SqlStruct serves all rows. Each case below replaces both SqlString and
				// ParamFields, so nothing from the previous row's statement carries over to the
				// next.
				SqlStruct sqlStruct = new SqlStruct();

                // GetChanges returns null when nothing in the set has changed, in which case
                // there is nothing to write.
                DataSet changes = entityData.GetChanges();
                if (changes == null)
                {
                    return;
                }
                // changes is a copy holding only added, deleted and modified rows, so edits to it
                // such as RejectChanges leave the row states of entityData untouched. Rows are
                // written one at a time in table order.
                foreach(DataRow row in changes.Tables["T_CARD_AUTHUNIT"].Rows)
				{
				    // Any RowState other than the three handled here matches no case, and that row
				    // is skipped.
				    switch (row.RowState)
				    {
                        case DataRowState.Added:
                             // Added rows go through the same INSERT text as insertEntity, so
                             // UNITID is not in the column list.
                             sqlStruct.SqlString = "INSERT INTO T_CARD_AUTHUNIT (UNITNAME,ADDRESS,SPELLNO,TEL,OPERATIONDATE,OPERATOR,EMPLOYEES,POSTCODE,WEBSITE,FAX,COMMENT,RELATIONMAIN,EMAIL) values (@UNITNAME,@ADDRESS,@SPELLNO,@TEL,@OPERATIONDATE,@OPERATOR,@EMPLOYEES,@POSTCODE,@WEBSITE,@FAX,@COMMENT,@RELATIONMAIN,@EMAIL)";
                            sqlStruct.ParamFields=new ParamField[14];
                                sqlStruct.ParamFields[0] = new ParamField("@UNITID","UNITID");
				sqlStruct.ParamFields[1] = new ParamField("@UNITNAME","UNITNAME");
				sqlStruct.ParamFields[2] = new ParamField("@ADDRESS","ADDRESS");
				sqlStruct.ParamFields[3] = new ParamField("@SPELLNO","SPELLNO");
				sqlStruct.ParamFields[4] = new ParamField("@TEL","TEL");
				sqlStruct.ParamFields[5] = new ParamField("@OPERATIONDATE","OPERATIONDATE");
				sqlStruct.ParamFields[6] = new ParamField("@OPERATOR","OPERATOR");
				sqlStruct.ParamFields[7] = new ParamField("@EMPLOYEES","EMPLOYEES");
				sqlStruct.ParamFields[8] = new ParamField("@POSTCODE","POSTCODE");
				sqlStruct.ParamFields[9] = new ParamField("@WEBSITE","WEBSITE");
				sqlStruct.ParamFields[10] = new ParamField("@FAX","FAX");
				sqlStruct.ParamFields[11] = new ParamField("@COMMENT","COMMENT");
				sqlStruct.ParamFields[12] = new ParamField("@RELATIONMAIN","RELATIONMAIN");
				sqlStruct.ParamFields[13] = new ParamField("@EMAIL","EMAIL");
                   data.ExecuteNonQuery(row,sqlStruct);
                     break;
                        case DataRowState.Deleted:
                             // Deletion is keyed on UNITID alone.
                             sqlStruct.SqlString = "DELETE T_CARD_AUTHUNIT WHERE UNITID=@UNITID";
                            sqlStruct.ParamFields=new ParamField[1];
				
				sqlStruct.ParamFields[0] = new ParamField("@UNITID","UNITID");
                    // The current values of a Deleted row cannot be read, so RejectChanges
                    // restores the row in the copy and makes UNITID readable for the parameter.
                    // The DataSet passed in still has its row marked Deleted.
                    row.RejectChanges();   
                    data.ExecuteNonQuery(row,sqlStruct);
                     break;
                        case DataRowState.Modified:
                             // Every column except OPERATOR is set, and the row is matched by
                             // UNITID.
                             sqlStruct.SqlString = "UPDATE T_CARD_AUTHUNIT SET ADDRESS=@ADDRESS,SPELLNO=@SPELLNO,TEL=@TEL,UNITNAME=@UNITNAME,OPERATIONDATE=@OPERATIONDATE,EMPLOYEES=@EMPLOYEES,POSTCODE=@POSTCODE,WEBSITE=@WEBSITE,FAX=@FAX,COMMENT=@COMMENT,RELATIONMAIN=@RELATIONMAIN,EMAIL=@EMAIL  WHERE UNITID=@UNITID";
                           sqlStruct.ParamFields=new ParamField[14];
                                sqlStruct.ParamFields[0] = new ParamField("@UNITID","UNITID");
				sqlStruct.ParamFields[1] = new ParamField("@UNITNAME","UNITNAME");
				sqlStruct.ParamFields[2] = new ParamField("@ADDRESS","ADDRESS");
				sqlStruct.ParamFields[3] = new ParamField("@SPELLNO","SPELLNO");
				sqlStruct.ParamFields[4] = new ParamField("@TEL","TEL");
				sqlStruct.ParamFields[5] = new ParamField("@OPERATIONDATE","OPERATIONDATE");
				sqlStruct.ParamFields[6] = new ParamField("@OPERATOR","OPERATOR");
				sqlStruct.ParamFields[7] = new ParamField("@EMPLOYEES","EMPLOYEES");
				sqlStruct.ParamFields[8] = new ParamField("@POSTCODE","POSTCODE");
				sqlStruct.ParamFields[9] = new ParamField("@WEBSITE","WEBSITE");
				sqlStruct.ParamFields[10] = new ParamField("@FAX","FAX");
				sqlStruct.ParamFields[11] = new ParamField("@COMMENT","COMMENT");
				sqlStruct.ParamFields[12] = new ParamField("@RELATIONMAIN","RELATIONMAIN");
				sqlStruct.ParamFields[13] = new ParamField("@EMAIL","EMAIL");
                        data.ExecuteNonQuery(row,sqlStruct);
                     break;
				    }

				}
				 
			}
			catch(Exception ex)
			{
				 throw new LogonException(ex.Message, ex);
			}
		}
        /// <summary>
        /// Issues one DELETE per row in T_CARD_AUTHUNIT, keyed by that row's UNITID, whatever the
        /// RowState. A missing table makes the loop throw, which is rethrown as LogonException.
        /// </summary>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "DELETE T_CARD_AUTHUNIT WHERE UNITID=@UNITID";
                sqlStruct.ParamFields = new ParamField[1];
                sqlStruct.ParamFields[0] = new ParamField("@UNITID", "UNITID");
                foreach (System.Data.DataRow row in entityData.Tables["T_CARD_AUTHUNIT"].Rows)
                {
                    data.ExecuteNonQuery(row, sqlStruct);
                }

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		#endregion
		#region GetEntityByPK
        /// <summary>
        /// FindByPrimaryKey method.
        /// </summary>
        /// <param name="strKeyValue"><see cref="Object" />.</param>
        /// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
			SqlStruct sqlStruct = new SqlStruct();
			  string strSql = "";
			  QueryParameterCollection qpc;
			    Card_AuthUnitData result = new Card_AuthUnitData();
			    // The result's T_CARD_AUTHUNIT table holds the rows matching the key, or none if
			    // nothing matches. This overload also selects OPERATIONDATE, which the ArrayList
			    // overload omits.
			    strSql = "SELECT T_CARD_AUTHUNIT.ADDRESS,T_CARD_AUTHUNIT.CARDSECTION_FROM,T_CARD_AUTHUNIT.CARDSECTION_TO,T_CARD_AUTHUNIT.SPELLNO,T_CARD_AUTHUNIT.TEL,T_CARD_AUTHUNIT.UNITID,T_CARD_AUTHUNIT.UNITNAME,T_CARD_AUTHUNIT.OPERATIONDATE from T_CARD_AUTHUNIT WHERE UNITID=@UNITID";
			    qpc = new QueryParameterCollection(1);
				qpc.Add("@UNITID",strKeyValue);
			    data.ExecuteDataset(strSql,qpc,result,"T_CARD_AUTHUNIT");
			    return result;
			}
			catch(Exception ex)
			{
				 throw new LogonException(ex.Message,ex);
			}
		}
        /// <summary>
        /// FindByPrimaryKey method.
        /// </summary>
        /// <param name="KeyValue"><see cref="System.Collections.ArrayList" />.</param>
        /// <returns></returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
			SqlStruct sqlStruct = new SqlStruct();
			  string strSql = "";
			  QueryParameterCollection qpc;
			    Card_AuthUnitData result = new Card_AuthUnitData();
			    strSql = "SELECT T_CARD_AUTHUNIT.ADDRESS,T_CARD_AUTHUNIT.CARDSECTION_FROM,T_CARD_AUTHUNIT.CARDSECTION_TO,T_CARD_AUTHUNIT.SPELLNO,T_CARD_AUTHUNIT.TEL,T_CARD_AUTHUNIT.UNITID,T_CARD_AUTHUNIT.UNITNAME from T_CARD_AUTHUNIT WHERE UNITID=@UNITID";
			    qpc = new QueryParameterCollection(1);
				// Only the first element is used as the key. An empty list throws
				// ArgumentOutOfRangeException, which is rethrown as LogonException.
				qpc.Add("@UNITID",KeyValue[0]);
			    data.ExecuteDataset(strSql,qpc,result,"T_CARD_AUTHUNIT");
			    return result;
			}
			catch(Exception ex)
			{
				 throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region method

        /// <summary>
        /// 获取承保基地信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllUnit()
        {
            string strSql = "";
            Card_AuthUnitData result = new Card_AuthUnitData();
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // Every column of every row is read with no parameters, so an empty table gives an
                // empty result table rather than null.
                strSql = "SELECT  *  from T_CARD_AUTHUNIT";
                data.ExecuteDataset(strSql, result, "T_CARD_AUTHUNIT");
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
		/// <summary>
        /// 删除承保基地
        /// </summary>
        /// <param name="uid"></param>
        public void deleteEntity(int uid)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // Deletes by an integer key without a DataSet. The value goes in a
                // QueryParameterCollection rather than ParamFields because no row supplies it.
                sqlStruct.SqlString = "DELETE FROM T_CARD_AUTHUNIT WHERE UNITID=@UNITID";
                QueryParameterCollection qpc = new QueryParameterCollection(1);
                qpc.Add(":UNITID", uid);
                data.ExecuteNonQuery(sqlStruct.SqlString, qpc);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取当前最大承保基地编号
        /// </summary>
        /// <returns></returns>
        public int SelectCurrentItemsNo()
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                int count = -1;
                string strSql = "";
                // COALESCE turns the NULL that MAX returns on an empty table into 0. No units
                // yields 0; UNITIDs 3 and 7 yield 7.
                strSql = "SELECT COALESCE(MAX(UNITID),0) FROM T_CARD_AUTHUNIT ";
                // The unboxing cast needs the scalar to come back as Int32. Any other type throws
                // InvalidCastException, which is rethrown as LogonException.
                count = (int)data.ExecuteScalar(strSql);
                return count;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取承保基地信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetlUnitByUid(int UNITID)
        {
            string strSql = "";
            Card_AuthUnitData result = new Card_AuthUnitData();
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // Selects every column for one UNITID. The result table is empty if no row
                // matches.
                strSql = "SELECT * FROM T_CARD_AUTHUNIT WHERE UNITID = :UNITID";
                QueryParameterCollection qpc = new QueryParameterCollection(1);
                qpc.Add(":UNITID", UNITID);
                
                data.ExecuteDataset(strSql, qpc, result, "T_CARD_AUTHUNIT");
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        #endregion
    }
}
