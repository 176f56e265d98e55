/*
 * Maintains the T_BESPEAK_MODE table of appointment modes through an IDataAccess given to the
 * constructor. updateEntity follows change tracking: it reads each row's DataRowState and issues a
 * matching INSERT, DELETE or UPDATE. insertEntity writes only added rows, and deleteEntity deletes
 * every row it is given. The find methods fill either the typed BespeakModeData or a plain DataSet
 * under the T_BESPEAK_MODE table name. Every method wraps failures, including its own zero-count
 * errors, in LogonException.
 */
namespace EntityDAO.His.Common
{
    using System;
    using System.Data;
    using System.Data.OracleClient;
    using System.Data.SqlClient;
    using EntityData.His.Common;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using Sylatro.Framework;

    public class BespeakModeDAO : IEntityDAO
    {
        private IDataAccess data = null;

        public BespeakModeDAO()
        {
        }

        public BespeakModeDAO(IDataAccess data)
        {
            this.data = data;
        }


        #region IEntityDAO Members

        public void insertEntity(DataSet entityData)
        {
            try
            {
                // GetChanges returns null when no row anywhere in the DataSet is added, modified
                // or deleted, so an unchanged set costs no database call.
                if (entityData.GetChanges() == null)
                {
                    return;
                }
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "INSERT INTO T_BESPEAK_MODE (BESPEAKMODEID,CODENO,SPELLNO,CUSTOMNO,STROKENO,BESPEAKMODE,BESPEAKMONEY) VALUES (:BESPEAKMODEID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:BESPEAKMODE,:BESPEAKMONEY)";
                sqlStruct.ParamFields = new ParamField[] {new ParamField(":BESPEAKMODEID", "BESPEAKMODEID"),new ParamField(":CODENO", "CODENO"),new ParamField(":SPELLNO", "SPELLNO"),new ParamField(":CUSTOMNO", "CUSTOMNO"),new ParamField(":STROKENO", "STROKENO"),new ParamField(":BESPEAKMODE", "BESPEAKMODE"),new ParamField(":BESPEAKMONEY", "BESPEAKMONEY")};

                int isSuccess;

                foreach (DataRow r in entityData.Tables["T_BESPEAK_MODE"].Rows)
                {
                    // Only Added rows are written; Modified, Deleted and Unchanged rows are
                    // skipped, so rows loaded from the database are not inserted again.
                    if (r.RowState == DataRowState.Added)
                    {
                        isSuccess = data.ExecuteNonQuery(r, sqlStruct);
                        if (isSuccess == 0)
                        {
                            throw new LogonException("预约方式没有新增成功！");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Zero-count errors raised above land here as well and are wrapped again, keeping
                // the original as inner exception.
                throw new LogonException(ex.Message, ex);
            }
        }

        public void updateEntity(DataSet entityData)
        {

            try
            {
                if (entityData.GetChanges() == null)
                {
                    return;
                }
                // One SqlStruct is reused across rows. Each case sets both SqlString and
                // ParamFields before executing, so no statement carries the parameter list of a
                // previous row's case.
                SqlStruct sqlStruct = new SqlStruct();

                int isSuccess;
                foreach (DataRow r in entityData.Tables["T_BESPEAK_MODE"].Rows)
                {
                    // Example: a table holding one Added, one Modified, one Deleted and one
                    // Unchanged row produces one INSERT, one UPDATE and one DELETE, and the
                    // Unchanged row is skipped. Row states are not accepted afterwards.
                    switch (r.RowState)
                    {
                        case DataRowState.Added:
                            sqlStruct.SqlString = "INSERT INTO T_BESPEAK_MODE (BESPEAKMODEID,CODENO,SPELLNO,CUSTOMNO,STROKENO,BESPEAKMODE,BESPEAKMONEY) VALUES (:BESPEAKMODEID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:BESPEAKMODE,:BESPEAKMONEY)";
                            sqlStruct.ParamFields = new ParamField[] {new ParamField(":BESPEAKMODEID", "BESPEAKMODEID"),new ParamField(":CODENO", "CODENO"),new ParamField(":SPELLNO", "SPELLNO"),new ParamField(":CUSTOMNO", "CUSTOMNO"),new ParamField(":STROKENO", "STROKENO"),new ParamField(":BESPEAKMODE", "BESPEAKMODE"),new ParamField(":BESPEAKMONEY", "BESPEAKMONEY")};
                            isSuccess = data.ExecuteNonQuery(r, sqlStruct);
                            if (isSuccess == 0)
                            {
                                throw new LogonException("预约方式没有新增成功！");
                            }
                            break;
                        case DataRowState.Deleted:
                            sqlStruct.SqlString = "DELETE FROM T_BESPEAK_MODE WHERE BESPEAKMODEID=:BESPEAKMODEID";
                            sqlStruct.ParamFields = new ParamField[] {new ParamField(":BESPEAKMODEID", "BESPEAKMODEID")};
                            // A Deleted row's current values cannot be read, so RejectChanges
                            // restores the row to make BESPEAKMODEID readable. Afterwards the row
                            // is no longer marked Deleted in the DataSet.
                            r.RejectChanges();
                            isSuccess = data.ExecuteNonQuery(r, sqlStruct);
                            if (isSuccess == 0)
                            {
                                throw new LogonException("预约方式没有删除成功！");
                            }
                            break;
                        case DataRowState.Modified:
                            // BESPEAKMODEID only selects the row and is never changed, and it is
                            // listed last to match its place in the statement; if no stored row
                            // has that id the count is 0 and an error is raised.
                            sqlStruct.SqlString = "UPDATE T_BESPEAK_MODE SET CODENO=:CODENO,SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO,BESPEAKMODE=:BESPEAKMODE,BESPEAKMONEY=:BESPEAKMONEY WHERE BESPEAKMODEID=:BESPEAKMODEID";
                            sqlStruct.ParamFields = new ParamField[] {new ParamField(":CODENO", "CODENO"),new ParamField(":SPELLNO", "SPELLNO"),new ParamField(":CUSTOMNO", "CUSTOMNO"),new ParamField(":STROKENO", "STROKENO"),new ParamField(":BESPEAKMODE", "BESPEAKMODE"),new ParamField(":BESPEAKMONEY", "BESPEAKMONEY"),new ParamField(":BESPEAKMODEID", "BESPEAKMODEID")};
                            isSuccess = data.ExecuteNonQuery(r, sqlStruct);
                            if (isSuccess == 0)
                            {
                                throw new LogonException("预约方式没有更新成功！");
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "DELETE FROM T_BESPEAK_MODE WHERE BESPEAKMODEID=:BESPEAKMODEID";
                sqlStruct.ParamFields = new ParamField[] {new ParamField(":BESPEAKMODEID", "BESPEAKMODEID")};

                int isSuccess;

                // Deletes by BESPEAKMODEID for every row whatever its RowState, and the first id
                // that matches nothing stops the loop with an error.
                foreach (DataRow r in entityData.Tables["T_BESPEAK_MODE"].Rows)
                {
                    isSuccess = data.ExecuteNonQuery(r, sqlStruct);
                    if (isSuccess == 0)
                    {
                        throw new LogonException("预约方式没有删除成功！");
                    }
                }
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
                SqlStruct sqlStruct = new SqlStruct();

                string strSQL = "";

                 // Names the seven columns explicitly, and the result is filled into the typed set
                 // under T_BESPEAK_MODE.
                 strSQL = "SELECT T_BESPEAK_MODE.BESPEAKMODEID,T_BESPEAK_MODE.CODENO,T_BESPEAK_MODE.SPELLNO,T_BESPEAK_MODE.CUSTOMNO,T_BESPEAK_MODE.STROKENO,T_BESPEAK_MODE.BESPEAKMODE,T_BESPEAK_MODE.BESPEAKMONEY FROM T_BESPEAK_MODE WHERE BESPEAKMODEID=:BESPEAKMODEID";

                QueryParameterCollection paramCollection = new QueryParameterCollection(1);
                paramCollection.Add(":BESPEAKMODEID", strKeyValue);

                BespeakModeData bespeakModeData = new BespeakModeData();

                data.ExecuteDataset(strSQL, paramCollection, bespeakModeData, "T_BESPEAK_MODE");
                
                return bespeakModeData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }


        public DataSet FindAll()
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                string strSQL = "";

                // FindAll and FindAllByBespeakMode run the same query; this one fills the typed
                // BespeakModeData, the other a plain DataSet.
                strSQL = "SELECT * FROM T_BESPEAK_MODE";

                BespeakModeData bespeakModeData = new BespeakModeData();

                data.ExecuteDataset(strSQL, bespeakModeData, "T_BESPEAK_MODE");

                return bespeakModeData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        public DataSet FindAllByBespeakMode()
        {
            try
            {
                // Same rows as FindAll, returned in an untyped DataSet whose table is still named
                // T_BESPEAK_MODE.
                string strSQL = "SELECT * FROM T_BESPEAK_MODE";
                DataSet dataSet = new DataSet();
                data.ExecuteDataset(strSQL, dataSet,"T_BESPEAK_MODE");
                return dataSet;
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message,ex);
            }
        }

        #endregion
    }
}
