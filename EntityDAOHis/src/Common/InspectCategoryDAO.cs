/*
 * Persists and reads rows of the C_INSPECTCATEGORY table, keyed by ID, through the single
 * IDataAccess passed to the constructor. The write methods walk the C_INSPECTCATEGORY table of a
 * caller's DataSet and run one parameterized statement per row. updateEntity picks INSERT, UPDATE
 * or DELETE from each row's RowState, while insertEntity and deleteEntity each apply one fixed
 * statement. A statement that affects no rows counts as a failure. Every exception, those failures
 * included, leaves the method as a LogonException that keeps the original message and inner
 * exception, and the two readers fill a typed InspectCategorydata set.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// InspectCategoryDAO 的摘要说明。
    /// </summary>
    public class InspectCategoryDAO
    {
        /// <summary>
        /// The data-access object every method goes through; only the second constructor sets it.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Leaves data null, so any method that reaches the database fails, and that failure comes
        /// out wrapped in LogonException.
        /// </summary>
        public InspectCategoryDAO()
        { }
        public InspectCategoryDAO(IDataAccess data)
        {
            this.data = data;
        }
        /// <summary>
        /// 按数据集内容插入数据到表C_INSPECTCATEGORY
        /// </summary>
        /// <param name="entityData">包含了C_INSPECTCATEGORY的数据集</param>
        /// <returns></returns>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct str = new SqlStruct();
                // Each ParamField pairs a statement placeholder with the DataRow column whose
                // value is bound to it for the row being executed.
                str.SqlString = "INSERT INTO C_INSPECTCATEGORY (ID,CODENO,SPELLNO,CUSTOMNO,INSPECTCATEGORY) VALUES (:ID,:CODENO,:SPELLNO,:CUSTOMNO,:INSPECTCATEGORY)";
                str.ParamFields = new ParamField[] {
                    new ParamField(":ID","ID"),
					new ParamField(":CODENO","CODENO"),
					new ParamField(":SPELLNO","SPELLNO"),
					new ParamField(":CUSTOMNO","CUSTOMNO"),new ParamField(":INSPECTCATEGORY","INSPECTCATEGORY"),
                    null};
                int result;
                foreach (DataRow dr in entityData.Tables["C_INSPECTCATEGORY"].Rows)
                {
                    // Only rows still marked Added are inserted; Unchanged, Modified and Deleted
                    // rows are skipped, and no row state is changed here.
                    if (dr.RowState == DataRowState.Added)
                    {
                        result = data.ExecuteNonQuery(dr, str);
                        // A zero affected count means the insert did not take place; this
                        // exception is caught below and rewrapped with the same message.
                        if (result == 0) throw new LogonException("检验分类没有新增成功！");
                    }
                }
            }
            catch (Exception e)
            {
                // Callers therefore see LogonException for any failure, from a missing table name
                // to a database error, with the cause in InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按数据集内容更新表C_INSPECTCATEGORY内容
        /// </summary>
        /// <param name="entityData">包含了C_INSPECTCATEGORY的数据集</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // Nothing in the DataSet is pending, so no statement runs and AcceptChanges is not
                // reached.
                if (entityData.GetChanges() == null) return;
                // One SqlStruct is shared by every case; each case sets both SqlString and
                // ParamFields before executing, so nothing from the previous row leaks into the
                // next.
                SqlStruct str = new SqlStruct();
                int result;
                // The caller's live table is walked rather than a GetChanges copy, so
                // RejectChanges below acts on the caller's rows; Unchanged rows match no case and
                // are passed over.
                foreach (DataRow dr in entityData.Tables["C_INSPECTCATEGORY"].Rows)
                {
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            str.SqlString = "INSERT INTO C_INSPECTCATEGORY (ID,CODENO,SPELLNO,CUSTOMNO,INSPECTCATEGORY) VALUES (:ID,:CODENO,:SPELLNO,:CUSTOMNO,:INSPECTCATEGORY)";
                            str.ParamFields = new ParamField[] {
                            new ParamField(":ID","ID"),
                            new ParamField(":CODENO","CODENO"),
                            new ParamField(":SPELLNO","SPELLNO"),
                            new ParamField(":CUSTOMNO","CUSTOMNO"),new ParamField(":INSPECTCATEGORY","INSPECTCATEGORY") };
                            result = data.ExecuteNonQuery(dr, str);
                            if (result == 0) throw new LogonException("检验分类没有新增成功！");
                            break;

                        case DataRowState.Deleted:
                            str.SqlString = "DELETE FROM C_INSPECTCATEGORY WHERE ID=:ID";
                            str.ParamFields = new ParamField[] { new ParamField(":ID", "ID") };
                            // The current values of a Deleted row cannot be read, so RejectChanges
                            // restores the original values first and the ID parameter can then be
                            // taken from the row.
                            dr.RejectChanges();
                            result = data.ExecuteNonQuery(dr, str);
                            if (result == 0) throw new LogonException("检验分类没有删除成功！");
                            break;

                        case DataRowState.Modified:
                            str.SqlString = "UPDATE C_INSPECTCATEGORY SET CODENO=:CODENO,SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,INSPECTCATEGORY=:INSPECTCATEGORY WHERE ID=:ID";
                            // ID is listed last, matching its placeholder in the WHERE clause; ID
                            // is never in the SET list, so this statement cannot change a key.
                            str.ParamFields = new ParamField[] {
                            new ParamField(":CODENO","CODENO"),
                            new ParamField(":SPELLNO","SPELLNO"),
                            new ParamField(":CUSTOMNO","CUSTOMNO"),new ParamField(":INSPECTCATEGORY","INSPECTCATEGORY"),
                            new ParamField(":ID","ID")};
                            result = data.ExecuteNonQuery(dr, str);
                            if (result == 0) throw new LogonException("检验分类没有更新成功！");
                            break;
                    }
                }
                // Reached only when every statement succeeded; marks all rows Unchanged so a
                // repeated call finds nothing to write, while an exception leaves the row states
                // as they were.
                entityData.AcceptChanges();
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按数据集内容在表C_INSPECTCATEGORY中删除记录
        /// </summary> 
        /// <param name="entityData">包含了待删除记录的数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct str = new SqlStruct();
                str.SqlString = "DELETE FROM C_INSPECTCATEGORY WHERE ID=:ID";

                str.ParamFields = new ParamField[] { new ParamField(":ID", "ID") };
                int result;
                // Every row is sent whatever its RowState; the first ID that matches no record
                // throws and stops the loop.
                foreach (DataRow dr in entityData.Tables["C_INSPECTCATEGORY"].Rows)
                {
                    result = data.ExecuteNonQuery(dr, str);
                    if (result == 0) throw new LogonException("检验分类没有删除成功！");
                }
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按照表主键查询C_INSPECTCATEGORY数据
        /// </summary> 
        /// <param name="object">关键码</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strCommand = "";
                QueryParameterCollection paramCollection;
                InspectCategorydata retDS = new InspectCategorydata();
                strCommand = "SELECT ID,CODENO,SPELLNO,CUSTOMNO,INSPECTCATEGORY FROM C_INSPECTCATEGORY WHERE ID=:ID";
                
                paramCollection = new QueryParameterCollection(1);
                // The key is bound as a parameter rather than joined into the SQL text; a key with
                // no match leaves the returned table empty.
                paramCollection.Add(":ID", strKeyValue);
                this.data.ExecuteDataset(strCommand, paramCollection, retDS, "C_INSPECTCATEGORY");
                return retDS;
            }

            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按编码排序查询C_INSPECTCATEGORY全部数据
        /// </summary> 
        /// <returns></returns>
        public DataSet FindAll()
        {
            try
            {
                // Rows come back sorted by CODENO.
                string strCommand = "SELECT * FROM C_INSPECTCATEGORY ORDER BY CODENO";
                InspectCategorydata retDS = new InspectCategorydata();
                this.data.ExecuteDataset(strCommand, retDS, "C_INSPECTCATEGORY");
                return retDS;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
    }
}
