/*
 * Reads and writes rows of the E_MSGTEMPLATE table through one IDataAccess, passing data in
 * DataSets whose table is named E_MSGTEMPLATE. The write methods build one parameterised statement
 * and run it once per row. Each ParamField pairs a statement parameter with the row column of the
 * same name. updateEntity instead chooses INSERT, DELETE or UPDATE for each row from its RowState,
 * while the read methods fill a new MsgTemplateData by template id, by SPELLNO or with the whole
 * table. Every method rethrows any failure as a LogonException that keeps the original message and
 * the inner exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.ErpPad
{
    public class MsgTemplateDAO : Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// Only the second constructor sets this; after the parameterless one it stays null, so any
        /// call that reaches the database fails and comes back as a LogonException.
        /// </summary>
        IDataAccess data;
        public MsgTemplateDAO()
        { }
        /// <summary>
        /// The caller supplies the data access object, so connection and transaction handling are
        /// decided outside this class.
        /// </summary>
        public MsgTemplateDAO(IDataAccess data)
        {
            this.data = data;
        }
        /// <summary>
        /// Inserts every row of the E_MSGTEMPLATE table, whatever its RowState; an empty table
        /// inserts nothing, and a DataSet without that table makes the loop throw, which is
        /// rethrown as LogonException.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                sql.SqlString = "INSERT INTO E_MSGTEMPLATE (CODENO,CONTENT,OWER,SPELLNO,STROKENO,TEMPLATEID) values (@CODENO,@CONTENT,@OWER,@SPELLNO,@STROKENO,@TEMPLATEID)";
                // The six parameters match the six column names one to one, so each row must carry
                // CODENO, CONTENT, OWER, SPELLNO, STROKENO and TEMPLATEID.
                sql.ParamFields = new ParamField[] { 
					new ParamField("@CODENO","CODENO"),
					new ParamField("@CONTENT","CONTENT"),
					new ParamField("@OWER","OWER"),
					new ParamField("@SPELLNO","SPELLNO"),
					new ParamField("@STROKENO","STROKENO"),
					new ParamField("@TEMPLATEID","TEMPLATEID")};
                foreach (DataRow one in entityData.Tables["E_MSGTEMPLATE"].Rows)
                {
                    data.ExecuteNonQuery(one, sql);
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Writes only pending changes: GetChanges returns a copy holding just the changed rows, or
        /// null when nothing changed, and in that case the method returns without touching the
        /// database.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct is reused for all rows, but each case sets both SqlString and
                // ParamFields before executing, so a row never runs with the statement left by the
                // previous row's case.
                SqlStruct sql = new SqlStruct();
                //
                // 循环处理
                //
                DataSet changes = entityData.GetChanges();
                if (changes == null)
                    return;
                foreach (DataRow un in changes.Tables["E_MSGTEMPLATE"].Rows)
                {
                    // Rows in any other state, such as Unchanged, match no case and are skipped.
                    switch (un.RowState)
                    {
                        // 新增
                        case DataRowState.Added:
                            sql.SqlString = "INSERT INTO E_MSGTEMPLATE (CODENO,CONTENT,OWER,SPELLNO,STROKENO,TEMPLATEID) values (@CODENO,@CONTENT,@OWER,@SPELLNO,@STROKENO,@TEMPLATEID)";
                            sql.ParamFields = new ParamField[] { 
					new ParamField("@CODENO","CODENO"),
					new ParamField("@CONTENT","CONTENT"),
					new ParamField("@OWER","OWER"),
					new ParamField("@SPELLNO","SPELLNO"),
					new ParamField("@STROKENO","STROKENO"),
					new ParamField("@TEMPLATEID","TEMPLATEID")};
                            data.ExecuteNonQuery(un, sql);
                            break;
                        case DataRowState.Deleted:
                            sql.SqlString = "DELETE FROM E_MSGTEMPLATE WHERE TEMPLATEID=@TEMPLATEID";
                            sql.ParamFields = new ParamField[] { new ParamField("@TEMPLATEID", "TEMPLATEID") };
                            // The current values of a Deleted row cannot be read, so RejectChanges
                            // restores the row in the copy to make TEMPLATEID readable for the
                            // WHERE clause. The caller's DataSet is unaffected because this row
                            // belongs to the GetChanges copy.
                            un.RejectChanges();
                            data.ExecuteNonQuery(un, sql);
                            break;
                        case DataRowState.Modified:
                            // TEMPLATEID is left out of the SET list and is used only to find the
                            // row.
                            sql.SqlString = "UPDATE E_MSGTEMPLATE SET CODENO=@CODENO,CONTENT=@CONTENT,OWER=@OWER,SPELLNO=@SPELLNO,STROKENO=@STROKENO WHERE TEMPLATEID=@TEMPLATEID";
                            sql.ParamFields = new ParamField[] { 
					new ParamField("@CODENO","CODENO"),
					new ParamField("@CONTENT","CONTENT"),
					new ParamField("@OWER","OWER"),
					new ParamField("@SPELLNO","SPELLNO"),
					new ParamField("@STROKENO","STROKENO"),
					new ParamField("@TEMPLATEID","TEMPLATEID")};
                            data.ExecuteNonQuery(un, sql);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Deletes by TEMPLATEID for every row in the table, whatever its RowState, so callers pass
        /// rows that hold the keys to remove rather than rows marked Deleted.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                sql.SqlString = "DELETE FROM E_MSGTEMPLATE WHERE TEMPLATEID=@TEMPLATEID";
                sql.ParamFields = new ParamField[] { new ParamField("@TEMPLATEID", "TEMPLATEID") };
                foreach (DataRow one in entityData.Tables["E_MSGTEMPLATE"].Rows)
                {
                    data.ExecuteNonQuery(one, sql);
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns the MsgTemplateData created here, never null, holding whatever rows have a
        /// TEMPLATEID equal to the key; a key with no match gives back that same object with no
        /// matching rows.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                string strSQL = "";
                QueryParameterCollection p;

                EntityData.His.ErpPad.MsgTemplateData entityData = new EntityData.His.ErpPad.MsgTemplateData();
                strSQL = "SELECT E_MSGTEMPLATE.CODENO,E_MSGTEMPLATE.CONTENT,E_MSGTEMPLATE.OWER,E_MSGTEMPLATE.SPELLNO,E_MSGTEMPLATE.STROKENO,E_MSGTEMPLATE.TEMPLATEID from E_MSGTEMPLATE WHERE TEMPLATEID=@TEMPLATEID";
                p = new QueryParameterCollection(1);
                p.Add("@TEMPLATEID", strKeyValue);
                data.ExecuteDataset(strSQL, p, entityData, "E_MSGTEMPLATE");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Only the first element is used as TEMPLATEID: extra elements are ignored, and an empty
        /// list throws, which is rethrown as LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                string strSQL = "";
                QueryParameterCollection p;

                EntityData.His.ErpPad.MsgTemplateData entityData = new EntityData.His.ErpPad.MsgTemplateData();
                strSQL = "SELECT E_MSGTEMPLATE.CODENO,E_MSGTEMPLATE.CONTENT,E_MSGTEMPLATE.OWER,E_MSGTEMPLATE.SPELLNO,E_MSGTEMPLATE.STROKENO,E_MSGTEMPLATE.TEMPLATEID from E_MSGTEMPLATE WHERE TEMPLATEID=@TEMPLATEID";
                p = new QueryParameterCollection(1);
                p.Add("@TEMPLATEID", KeyValue[0]);
                data.ExecuteDataset(strSQL, p, entityData, "E_MSGTEMPLATE");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// SPELLNO is compared with plain equality, so a partial spelling matches only rows whose
        /// whole SPELLNO equals it.
        /// </summary>
        public DataSet FindTemplateData(string pinyin)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                string strSQL = "";
                QueryParameterCollection p;

                EntityData.His.ErpPad.MsgTemplateData entityData = new EntityData.His.ErpPad.MsgTemplateData();
                strSQL = "SELECT E_MSGTEMPLATE.CODENO,E_MSGTEMPLATE.CONTENT,E_MSGTEMPLATE.OWER,E_MSGTEMPLATE.SPELLNO,E_MSGTEMPLATE.STROKENO,E_MSGTEMPLATE.TEMPLATEID from E_MSGTEMPLATE WHERE SPELLNO=@SPELLNO";
                p = new QueryParameterCollection(1);
                p.Add("@SPELLNO", pinyin);
                data.ExecuteDataset(strSQL, p, entityData, "E_MSGTEMPLATE");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Loads the whole table in ascending TEMPLATEID order, using the ExecuteDataset overload
        /// that takes no parameter collection.
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                string strSQL = "";

                EntityData.His.ErpPad.MsgTemplateData entityData = new EntityData.His.ErpPad.MsgTemplateData();
                strSQL = "SELECT E_MSGTEMPLATE.CODENO,E_MSGTEMPLATE.CONTENT,E_MSGTEMPLATE.OWER,E_MSGTEMPLATE.SPELLNO,E_MSGTEMPLATE.STROKENO,E_MSGTEMPLATE.TEMPLATEID from E_MSGTEMPLATE ORDER BY TEMPLATEID ASC";
                data.ExecuteDataset(strSQL, entityData, "E_MSGTEMPLATE");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

    }//end class
}
