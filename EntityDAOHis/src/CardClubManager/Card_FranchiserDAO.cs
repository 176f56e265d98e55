/*
 * Writes and reads franchiser rows of the T_CARD_FRANCHISER table for card-club DataSets through
 * the IDataAccess passed to the one-argument constructor. Each DataSet-based write builds a
 * SqlStruct, which holds the SQL text and an array of ParamField pairs (parameter name and row
 * column name). It then passes that struct with each DataRow to ExecuteNonQuery. The key-based
 * delete and all queries pass SQL text with a QueryParameterCollection instead. Queries fill a new
 * Card_FranchiserData set or return a scalar. Any exception raised inside a method's try block is
 * rethrown as LogonException, which carries the original message and keeps the original as inner
 * exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using Sylatro.Framework;
using EntityData.His.CardClubManager;

namespace EntityDAO.His.CardClubManager
{
    public class Card_FranchiserDAO : IEntityDAO
    {
        private IDataAccess data;
        /// <summary>
        /// Leaves data null, and no shown member sets it later. Every method on an instance built
        /// this way therefore throws NullReferenceException inside its try block, and the caller
        /// sees it as LogonException.
        /// </summary>
        public Card_FranchiserDAO() { }

        public Card_FranchiserDAO(IDataAccess data)
        {
            this.data = data;
        }
        
        /// <summary>
        /// Inserts every row of the T_CARD_FRANCHISER table in entityData whatever its RowState,
        /// one statement per row. If the DataSet has no table by that name, the Tables indexer
        /// returns null, the loop throws, and the error is rewrapped.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruc = new SqlStruct();
                sqlStruc.SqlString = "INSERT INTO T_CARD_FRANCHISER (ADDRESS,GENDER,IDENTITYCARD,NAME,SPELLNO,TEL,OPERATOR,OPERATIONDATE,CARDID,ACCOUNT_ID,POSTCODE,WEBSITE,EMAIL,FAX,COMMENT) "
				+"values "
				+"(@ADDRESS,@GENDER,@IDENTITYCARD,@NAME,@SPELLNO,@TEL,@OPERATOR,@OPERATIONDATE,@CARDID,@ACCOUNT_ID,@POSTCODE,@WEBSITE,@EMAIL,@FAX,@COMMENT)";
			
                // Each entry pairs an SQL parameter name with a DataRow column name.
                // ExecuteNonQuery receives both the row and these pairs, so the order of the
                // entries here is independent of the column list in the INSERT text.
                ParamField[] fields = new ParamField[16];
			    fields[0] = new ParamField("@ADDRESS", "ADDRESS");
			    fields[1] = new ParamField("@GENDER", "GENDER");
			    fields[2] = new ParamField("@IDENTITYCARD", "IDENTITYCARD");
			    fields[3] = new ParamField("@MEMBERID", "MEMBERID");
			    fields[4] = new ParamField("@NAME", "NAME");
			    fields[5] = new ParamField("@SPELLNO", "SPELLNO");
			    fields[6] = new ParamField("@TEL", "TEL");
                fields[7] = new ParamField("@OPERATOR", "OPERATOR");
                fields[8] = new ParamField("@OPERATIONDATE", "OPERATIONDATE");
                fields[9] = new ParamField("@CARDID", "CARDID");
                fields[10] = new ParamField("@ACCOUNT_ID", "ACCOUNT_ID");
                fields[11] = new ParamField("@POSTCODE", "POSTCODE");
                fields[12] = new ParamField("@WEBSITE", "WEBSITE");
                fields[13] = new ParamField("@EMAIL", "EMAIL");
                fields[14] = new ParamField("@FAX", "FAX");
                fields[15] = new ParamField("@COMMENT", "COMMENT");

			    sqlStruc.ParamFields = fields;

                // The same SqlStruct serves every row; only the row argument changes between
                // executions. An empty table executes nothing and returns normally.
                foreach (DataRow row in entityData.Tables["T_CARD_FRANCHISER"].Rows)
                    data.ExecuteNonQuery(row, sqlStruc);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// Replays the pending changes of entityData as one statement per changed row, chosen by
        /// RowState. GetChanges works on a copy, so the row states in entityData are not accepted
        /// or reset here. When nothing has changed, GetChanges returns null, the Tables access
        /// throws, and the caller gets a LogonException.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct is shared by every iteration. Each case assigns both SqlString and
                // ParamFields before it executes, so a row never runs with the statement or
                // parameters left over from the previous row.
                SqlStruct sqlStruc = new SqlStruct();
                ParamField[] fields;
                
                foreach (DataRow row in entityData.GetChanges().Tables["T_CARD_FRANCHISER"].Rows)
                {
                    // A GetChanges result holds only Added, Deleted and Modified rows. Any other
                    // state matches no case and runs nothing.
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            sqlStruc.SqlString = "INSERT INTO T_CARD_FRANCHISER (ADDRESS,GENDER,IDENTITYCARD,NAME,SPELLNO,TEL,OPERATOR,OPERATIONDATE,CARDID,ACCOUNT_ID,POSTCODE,WEBSITE,EMAIL,FAX,COMMENT) "
				+"values "
				+"(@ADDRESS,@GENDER,@IDENTITYCARD,@NAME,@SPELLNO,@TEL,@OPERATOR,@OPERATIONDATE,@CARDID,@ACCOUNT_ID,@POSTCODE,@WEBSITE,@EMAIL,@FAX,@COMMENT)";
			
						    fields = new ParamField[16];
						    fields[0] = new ParamField("@ADDRESS", "ADDRESS");
						    fields[1] = new ParamField("@GENDER", "GENDER");
						    fields[2] = new ParamField("@IDENTITYCARD", "IDENTITYCARD");
						    fields[3] = new ParamField("@MEMBERID", "MEMBERID");
						    fields[4] = new ParamField("@NAME", "NAME");
						    fields[5] = new ParamField("@SPELLNO", "SPELLNO");
						    fields[6] = new ParamField("@TEL", "TEL");
						    fields[7] = new ParamField("@OPERATOR", "OPERATOR");
						    fields[8] = new ParamField("@OPERATIONDATE", "OPERATIONDATE");
						    fields[9] = new ParamField("@CARDID", "CARDID");
                            fields[10] = new ParamField("@ACCOUNT_ID", "ACCOUNT_ID");
						    fields[11] = new ParamField("@POSTCODE", "POSTCODE");
						    fields[12] = new ParamField("@WEBSITE", "WEBSITE");
						    fields[13] = new ParamField("@EMAIL", "EMAIL");
						    fields[14] = new ParamField("@FAX", "FAX");
						    fields[15] = new ParamField("@COMMENT", "COMMENT");
						    sqlStruc.ParamFields = fields;
                            data.ExecuteNonQuery(row, sqlStruc);
                            break;
                        // ADO.NET does not allow reading the current values of a Deleted row.
                        // RejectChanges below returns the row to Unchanged with its original
                        // values, so MEMBERID can be read for the WHERE clause; the DELETE must
                        // therefore come after it. This affects only the row in the GetChanges
                        // copy.
                        case DataRowState.Deleted:
                            sqlStruc.SqlString = "DELETE T_CARD_FRANCHISER WHERE MEMBERID=@MEMBERID";
                            fields = new ParamField[1];
						    fields[0] = new ParamField("@MEMBERID", "MEMBERID");
						    sqlStruc.ParamFields = fields;
                            //还原为原始数据 
                            row.RejectChanges();
                            data.ExecuteNonQuery(row, sqlStruc);
                            break;

                        // MEMBERID is used only in the WHERE clause and is not among the SET
                        // columns, so this UPDATE never changes the key of the stored row.
                        case DataRowState.Modified:
                            sqlStruc.SqlString = "UPDATE T_CARD_FRANCHISER SET ADDRESS=@ADDRESS,GENDER=@GENDER,IDENTITYCARD=@IDENTITYCARD,NAME=@NAME,SPELLNO=@SPELLNO,TEL=@TEL,OPERATOR=@OPERATOR,OPERATIONDATE=@OPERATIONDATE,CARDID=@CARDID,POSTCODE=@POSTCODE,WEBSITE=@WEBSITE,EMAIL=@EMAIL,FAX=@FAX,COMMENT=@COMMENT  WHERE MEMBERID=@MEMBERID";
                        
                            fields = new ParamField[16];
						    fields[0] = new ParamField("@ADDRESS", "ADDRESS");
						    fields[1] = new ParamField("@GENDER", "GENDER");
						    fields[2] = new ParamField("@IDENTITYCARD", "IDENTITYCARD");
						    fields[3] = new ParamField("@MEMBERID", "MEMBERID");
						    fields[4] = new ParamField("@NAME", "NAME");
						    fields[5] = new ParamField("@SPELLNO", "SPELLNO");
						    fields[6] = new ParamField("@TEL", "TEL");
						    fields[7] = new ParamField("@OPERATOR", "OPERATOR");
						    fields[8] = new ParamField("@OPERATIONDATE", "OPERATIONDATE");
						    fields[9] = new ParamField("@CARDID", "CARDID");
                            fields[10] = new ParamField("@ACCOUNT_ID", "ACCOUNT_ID");
						    fields[11] = new ParamField("@POSTCODE", "POSTCODE");
						    fields[12] = new ParamField("@WEBSITE", "WEBSITE");
						    fields[13] = new ParamField("@EMAIL", "EMAIL");
						    fields[14] = new ParamField("@FAX", "FAX");
						    fields[15] = new ParamField("@COMMENT", "COMMENT");
						    sqlStruc.ParamFields = fields;
                            data.ExecuteNonQuery(row, sqlStruc);
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// Issues a DELETE by MEMBERID for every row of the table, whatever its RowState. Rows must
        /// not already be marked Deleted, because their current values cannot be read; updateEntity
        /// covers that case by calling RejectChanges first.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruc = new SqlStruct();
                sqlStruc.SqlString = "DELETE T_CARD_FRANCHISER WHERE MEMBERID=@MEMBERID";
                ParamField[] fields = new ParamField[1];
                fields[0] = new ParamField("@MEMBERID", "MEMBERID");
                sqlStruc.ParamFields = fields;
                foreach (DataRow row in entityData.Tables["T_CARD_FRANCHISER"].Rows)
                    data.ExecuteNonQuery(row, sqlStruc);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletes by a key given directly, using the overload that takes SQL text and parameters
        /// instead of ParamField mapping; the SqlStruct only holds the text. The name added to the
        /// collection uses the same ':' prefix as the SQL, as in GetlFranchiserByMid. Nothing is
        /// returned, so a key that matches no row goes unreported.
        /// </summary>
        public void deleteEntity(int memberid)
        {
            try
            {
                SqlStruct sqlStru = new SqlStruct();
                sqlStru.SqlString = "DELETE FROM T_CARD_FRANCHISER WHERE MEMBERID=:MEMBERID";
				QueryParameterCollection parameters = new QueryParameterCollection(1);
				parameters.Add(":MEMBERID",memberid);
				data.ExecuteNonQuery(sqlStru.SqlString ,parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns a new Card_FranchiserData whose T_CARD_FRANCHISER table holds the matching row,
        /// or no rows when the key is absent. Only seven columns are selected, so the other columns
        /// of the typed table get no values from this query.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStru = new SqlStruct();
            
                string strSql = "";
                QueryParameterCollection parameters;
                DataSet dsTemp = new Card_FranchiserData();
                strSql = "SELECT T_CARD_FRANCHISER.ADDRESS,T_CARD_FRANCHISER.GENDER,T_CARD_FRANCHISER.IDENTITYCARD,T_CARD_FRANCHISER.MEMBERID,T_CARD_FRANCHISER.NAME,T_CARD_FRANCHISER.SPELLNO,T_CARD_FRANCHISER.TEL from T_CARD_FRANCHISER WHERE MEMBERID=@MEMBERID";

				parameters = new QueryParameterCollection(1);
				parameters.Add("@MEMBERID",strKeyValue);
			
				data.ExecuteDataset (strSql,parameters, dsTemp, "T_CARD_FRANCHISER");
			
                return dsTemp;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Runs the same query as the object overload but uses only KeyValue[0] and ignores later
        /// elements. An empty list throws ArgumentOutOfRangeException, which reaches the caller as
        /// LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStru = new SqlStruct();
            
                string strSql = "";
                QueryParameterCollection parameters;
                DataSet dsTemp = new Card_FranchiserData();
				strSql = "SELECT T_CARD_FRANCHISER.ADDRESS,T_CARD_FRANCHISER.GENDER,T_CARD_FRANCHISER.IDENTITYCARD,T_CARD_FRANCHISER.MEMBERID,T_CARD_FRANCHISER.NAME,T_CARD_FRANCHISER.SPELLNO,T_CARD_FRANCHISER.TEL from T_CARD_FRANCHISER WHERE MEMBERID=@MEMBERID";

				parameters = new QueryParameterCollection(1);
				parameters.Add("@MEMBERID",KeyValue[0]);
			
				data.ExecuteDataset (strSql,parameters, dsTemp, "T_CARD_FRANCHISER");
			
                return dsTemp;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询所有特约商户基本信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllFranchiser()
        {
            string strSql = "";
            DataSet dsTemp = new Card_FranchiserData();
            try
            {
                SqlStruct sqlStru = new SqlStruct();
                // SELECT * returns every column, unlike the seven-column FindByPrimaryKey query.
                // There is no ORDER BY, so row order is left to the database.
                strSql = " SELECT * FROM T_CARD_FRANCHISER ";
                data.ExecuteDataset(strSql, dsTemp, "T_CARD_FRANCHISER");
                return dsTemp;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据MID来查询对应的特约商户
        /// </summary>
        /// <param name="MID"></param>
        public DataSet GetlFranchiserByMid(int MID)
        {
            string strSql = "";
            DataSet dsTemp = new Card_FranchiserData();
            try
            {
                SqlStruct sqlStru = new SqlStruct();
                // Fetches the same row as FindByPrimaryKey with all columns, and takes the key as
                // an int.
                strSql = " SELECT * FROM T_CARD_FRANCHISER WHERE T_CARD_FRANCHISER.MEMBERID =:MEMBERID ";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":MEMBERID", MID);
                data.ExecuteDataset(strSql, parameters, dsTemp, "T_CARD_FRANCHISER");
                return dsTemp;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the highest MEMBERID in the table, or 0 for an empty table because COALESCE
        /// replaces the NULL from MAX. For example, stored ids 3 and 7 give 7. The initial -1 is
        /// never returned: the query either overwrites it or throws.
        /// </summary>
        public int SelectCurrentItemsNo()
        {
            try
            {
                SqlStruct sqlStru = new SqlStruct();
                int outValue = -1;
                string strSql = "";
                
				CardSaveModeData dsTemp = new CardSaveModeData();
                //当前单号
                strSql = "SELECT COALESCE(MAX(MEMBERID),0) FROM T_CARD_FRANCHISER ";
                // The (int) cast unboxes, so it succeeds only when the provider returns the scalar
                // as Int32. Any other boxed numeric type throws InvalidCastException, which is
                // rewrapped as LogonException.
                outValue = (int)data.ExecuteScalar(strSql);

                return outValue;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
