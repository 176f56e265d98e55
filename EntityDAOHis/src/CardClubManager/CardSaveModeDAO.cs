/*
 * Reads and writes card payment-mode records in T_CARD_AUTHORIZATION_SAVEMODE, with SAVINGMODE as
 * the key, through the IDataAccess object passed to the constructor. Writes take a DataSet and run
 * one parameterized statement per row, binding each parameter from the row column named next to
 * it. updateEntity works on a change copy and picks INSERT, DELETE or UPDATE from each row's
 * state. Reads fill a new CardSaveModeData. SelectCurrentItemsNo proposes the next free SAVINGMODE
 * number. Every method rethrows any failure as a LogonException that keeps the original message
 * and inner exception.
 */
using System;
using Sylatro.Framework;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.CardClubManager;
namespace EntityDAO.His.CardClubManager
{
    /// <summary>
    /// 卡付费方式
    /// </summary>
    public class CardSaveModeDAO : IEntityDAO
    {
        /// <summary>
        /// Executor for every statement in this class; only the second constructor sets it, the
        /// parameterless one leaves it unset.
        /// </summary>
        private IDataAccess data;
        public CardSaveModeDAO()
        {
        }

        public CardSaveModeDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region IEntityDAO 成员

        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                SqlStruct s = new SqlStruct();
                s.SqlString = "INSERT INTO T_CARD_AUTHORIZATION_SAVEMODE (SAVINGMODE,SAVING_NAME,MODE_USEAGE,ADD_DT,USE_DT,CANCEL_DT,DELETE_DT) values (@SAVINGMODE,@SAVING_NAME,@MODE_USEAGE,@ADD_DT,@USE_DT,@CANCEL_DT,@DELETE_DT)";
                s.ParamFields = new ParamField[]{
                new ParamField("@SAVINGMODE","SAVINGMODE")
                , new ParamField("@SAVING_NAME","SAVING_NAME")
                , new ParamField("@MODE_USEAGE","MODE_USEAGE")
                , new ParamField("@ADD_DT","ADD_DT")
                , new ParamField("@USE_DT","USE_DT")
                , new ParamField("@CANCEL_DT","CANCEL_DT")
                , new ParamField("@DELETE_DT","DELETE_DT")};

                // The table is looked up by name, so a DataSet without
                // T_CARD_AUTHORIZATION_SAVEMODE yields a null table and the NullReferenceException
                // surfaces as a LogonException; all rows are inserted whatever their state.
                foreach (DataRow row in entityData.Tables["T_CARD_AUTHORIZATION_SAVEMODE"].Rows)
                    data.ExecuteNonQuery(row, s);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                SqlStruct s = new SqlStruct();
                // GetChanges returns a copy holding only added, deleted and modified rows, or null
                // when nothing changed, in which case no statement runs.
                DataSet changes = entityData.GetChanges();
                if (changes == null)
                    return;
                foreach (DataRow row in changes.Tables["T_CARD_AUTHORIZATION_SAVEMODE"].Rows)
                {
                    // Unchanged rows cannot appear in the change copy, so only these three states
                    // need a case.
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            // The single SqlStruct is reused across rows, so each case must set
                            // both SqlString and ParamFields before executing.
                            s.SqlString = "INSERT INTO T_CARD_AUTHORIZATION_SAVEMODE (SAVINGMODE,SAVING_NAME,MODE_USEAGE,ADD_DT,USE_DT,CANCEL_DT,DELETE_DT) values (@SAVINGMODE,@SAVING_NAME,@MODE_USEAGE,@ADD_DT,@USE_DT,@CANCEL_DT,@DELETE_DT)";
                            s.ParamFields = new ParamField[]{
                            new ParamField("@SAVINGMODE","SAVINGMODE")
                            , new ParamField("@SAVING_NAME","SAVING_NAME")
                            , new ParamField("@MODE_USEAGE","MODE_USEAGE")
                            , new ParamField("@ADD_DT","ADD_DT")
                            , new ParamField("@USE_DT","USE_DT")
                            , new ParamField("@CANCEL_DT","CANCEL_DT")
                            , new ParamField("@DELETE_DT","DELETE_DT")
			        };
                            data.ExecuteNonQuery(row, s);
                            break;
                        case DataRowState.Deleted:
                            s.SqlString = "DELETE T_CARD_AUTHORIZATION_SAVEMODE WHERE SAVINGMODE=@SAVINGMODE";
                            s.ParamFields = new ParamField[] { new ParamField(
				"@SAVINGMODE" ,"SAVINGMODE")};
                            // A Deleted row's current values cannot be read, so rejecting its
                            // changes restores the original values and lets @SAVINGMODE bind; this
                            // acts on the copy, so entityData keeps its own row states.
                            row.RejectChanges();
                            data.ExecuteNonQuery(row, s);
                            break;
                        case DataRowState.Modified:
                            // SAVINGMODE is only in the WHERE clause, so the key itself is never
                            // rewritten; all six other columns are overwritten from the row.
                            s.SqlString = "UPDATE T_CARD_AUTHORIZATION_SAVEMODE SET SAVING_NAME=@SAVING_NAME ,MODE_USEAGE=@MODE_USEAGE,ADD_DT=@ADD_DT,USE_DT=@USE_DT,CANCEL_DT=@CANCEL_DT,DELETE_DT=@DELETE_DT WHERE SAVINGMODE=@SAVINGMODE";
                            s.ParamFields = new ParamField[]{
                             new ParamField("@SAVINGMODE","SAVINGMODE")
                            , new ParamField("@SAVING_NAME","SAVING_NAME")
                            , new ParamField("@MODE_USEAGE","MODE_USEAGE")
                            , new ParamField("@ADD_DT","ADD_DT")
                            , new ParamField("@USE_DT","USE_DT")
                            , new ParamField("@CANCEL_DT","CANCEL_DT")
                            , new ParamField("@DELETE_DT","DELETE_DT")
			        };
                            data.ExecuteNonQuery(row, s);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                SqlStruct s = new SqlStruct();
                s.SqlString = "DELETE T_CARD_AUTHORIZATION_SAVEMODE WHERE SAVINGMODE=@SAVINGMODE";
                s.ParamFields = new ParamField[] { new ParamField(
				"@SAVINGMODE" ,"SAVINGMODE")};

                // Deletes by each row's SAVINGMODE regardless of row state; only that one column
                // needs to be present.
                foreach (DataRow row in entityData.Tables["T_CARD_AUTHORIZATION_SAVEMODE"].Rows)
                    data.ExecuteNonQuery(row, s);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {

                SqlStruct s = new SqlStruct();

                string sql = "";
                QueryParameterCollection paras;

                CardSaveModeData dataSet = new CardSaveModeData();
                sql = "SELECT SAVINGMODE,SAVING_NAME,MODE_USEAGE,ADD_DT,USE_DT,CANCEL_DT,DELETE_DT from T_CARD_AUTHORIZATION_SAVEMODE WHERE SAVINGMODE=@SAVINGMODE";
                paras = new QueryParameterCollection(1);
                // The key is bound as a parameter rather than concatenated into the SQL text.
                paras.Add("@SAVINGMODE", strKeyValue);
                // The table name makes the result land in the typed dataset's
                // T_CARD_AUTHORIZATION_SAVEMODE table.
                data.ExecuteDataset(sql, paras, dataSet, "T_CARD_AUTHORIZATION_SAVEMODE");

                return dataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询所有付费方式信息
        /// </summary>
        /// <returns></returns>
        public DataSet SelectAllItems(int usage)
        {
            try
            {

                SqlStruct s = new SqlStruct();

                string sql = "";

                CardSaveModeData dataSet = new CardSaveModeData();
                
                //0：返回自动减费付费方式 1：返回所有类型付费方式
                if (usage == 0)
                {
                    sql = "SELECT SAVINGMODE,  SAVING_NAME,MODE_USEAGE,ADD_DT,USE_DT,CANCEL_DT,DELETE_DT " +
                          " from T_CARD_AUTHORIZATION_SAVEMODE " +
                          " WHERE MODE_USEAGE = 1";
                }
                else if (usage == 1)
                {
                    sql = "SELECT SAVINGMODE,  SAVING_NAME,MODE_USEAGE,ADD_DT,USE_DT,CANCEL_DT,DELETE_DT " +
                  " from T_CARD_AUTHORIZATION_SAVEMODE ";
                }


                // If usage is neither 0 nor 1, sql is still the empty string when it is passed
                // here.
                data.ExecuteDataset(sql, dataSet, "T_CARD_AUTHORIZATION_SAVEMODE");

                return dataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取当前记录最大编号
        /// </summary>
        /// <returns></returns>
        public int SelectCurrentItemsNo()
        {
            try
            {

                SqlStruct s = new SqlStruct();

                int newNo = -1;
                int rigistNo = -1;
                string sql = "";

                CardSaveModeData dataSet = new CardSaveModeData();
                // COALESCE turns the NULL that MAX gives on an empty table into 0, so the int cast
                // has a value.
                sql = "SELECT COALESCE(MAX(SAVINGMODE),0) FROM T_CARD_AUTHORIZATION_SAVEMODE ";
                newNo = (int)data.ExecuteScalar(sql);

                sql = "SELECT COALESCE(COUNT(SAVINGMODE),0) FROM T_CARD_AUTHORIZATION_SAVEMODE ";
                rigistNo = (int)data.ExecuteScalar(sql);
                // Example: stored keys 1, 2, 7 give max 7 and count 3, so 8 is returned; an empty
                // table gives count 0 and 1 is returned.
                if (rigistNo > 0)
                {
                    newNo ++;
                }
                else
                {
                    newNo = 1;
                }
                return newNo;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Sends an UPDATE for every row in the table regardless of its row state; ADD_DT and
        /// DELETE_DT are not in the SET list, so their stored values stay as they are.
        /// </summary>
        public void UpdateChanged(System.Data.DataSet entityData)
        {

            try
            {
                SqlStruct s = new SqlStruct();
                foreach (DataRow row in entityData.Tables["T_CARD_AUTHORIZATION_SAVEMODE"].Rows)
                {


                    s.SqlString = "UPDATE T_CARD_AUTHORIZATION_SAVEMODE SET SAVING_NAME=@SAVING_NAME ,MODE_USEAGE=@MODE_USEAGE,USE_DT=@USE_DT,CANCEL_DT=@CANCEL_DT WHERE SAVINGMODE=@SAVINGMODE";
                    s.ParamFields = new ParamField[]{
                                new ParamField("@SAVINGMODE","SAVINGMODE")
                                , new ParamField("@SAVING_NAME","SAVING_NAME")
                                , new ParamField("@MODE_USEAGE","MODE_USEAGE")
                                , new ParamField("@USE_DT","USE_DT")
                                , new ParamField("@CANCEL_DT","CANCEL_DT")
			            };
                    data.ExecuteNonQuery(row, s);

                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletes one record by key value without needing a DataSet.
        /// </summary>
        public void deleteEntity(int SAVINGMODE)
        {
            try
            {
                SqlStruct s = new SqlStruct();

                string sql = "";
                sql = "DELETE T_CARD_AUTHORIZATION_SAVEMODE WHERE SAVINGMODE=@SAVINGMODE";
                QueryParameterCollection paras = new QueryParameterCollection(1);
                paras.Add("@SAVINGMODE", SAVINGMODE);
                // The DELETE runs through ExecuteDataset with the bound key.
                data.ExecuteDataset(sql, paras);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
