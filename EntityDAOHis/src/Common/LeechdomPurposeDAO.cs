/*
 * Reads and writes the T_LEECHDOM_PURPOSE table through one IDataAccess held for the object's
 * life; the write and key statements identify a record by the pair LEECHDOMPURPOSENO and
 * LEECHDOMCLASSNO. Every write method follows one pattern. It walks a DataSet table, binds each
 * row's columns to a parameterized statement and throws when a statement affects no rows. All
 * exceptions leave as LogonException wrapping the original. The lookups fill a typed
 * LeechdomPurposeData set or a plain DataSet, or return one string found by the LEECHDOMPURPOSE
 * text, and several join T_LEECHDOM_CLASS to turn a class code into its LEECHDOMCLASS text.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// LeechdomPurposeDAO 的摘要说明。
    /// </summary>
    public class LeechdomPurposeDAO : Sylatro.Framework.IEntityDAO
    {
        #region IEntityDAO 成员
        /// <summary>
        /// Shared by all methods; left null by the parameterless constructor, in which case the
        /// first database call fails and surfaces as LogonException.
        /// </summary>
        private IDataAccess data;

        public LeechdomPurposeDAO()
        { }
        public LeechdomPurposeDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// 按数据集内容插入数据到表T_LEECHDOM_PURPOSE
        /// </summary>
        /// <param name="entityData">包含了T_LEECHDOM_PURPOSE的数据集</param>
        /// <returns></returns>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct str = new SqlStruct();
                // The seven ParamFields pair each placeholder with the DataRow column of the same
                // name, whose value is bound for each row executed.
                str.SqlString = "INSERT INTO T_LEECHDOM_PURPOSE (LEECHDOMPURPOSENO,LEECHDOMCLASSNO,LEECHDOMPURPOSE,CODENO,SPELLNO,CUSTOMNO,STROKENO) values (:LEECHDOMPURPOSENO,:LEECHDOMCLASSNO,:LEECHDOMPURPOSE,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO)";
                str.ParamFields = new ParamField[] {new ParamField(":LEECHDOMPURPOSENO","LEECHDOMPURPOSENO"),
					new ParamField(":LEECHDOMCLASSNO","LEECHDOMCLASSNO"),
					new ParamField(":LEECHDOMPURPOSE","LEECHDOMPURPOSE"),
					new ParamField(":CODENO","CODENO"),
					new ParamField(":SPELLNO","SPELLNO"),
					new ParamField(":CUSTOMNO","CUSTOMNO"),new ParamField(":STROKENO","STROKENO"),};
                
                int result;
                foreach (DataRow dr in entityData.Tables["T_LEECHDOM_PURPOSE"].Rows)
                {
                    // Only Added rows are inserted; rows in any other state are passed over
                    // without being touched.
                    if (dr.RowState == DataRowState.Added)
                    {
                        result = data.ExecuteNonQuery(dr, str);
                        // Zero affected rows counts as a failure; the exception is caught below
                        // and rewrapped with the same message.
                        if (result == 0) throw new LogonException("记录没有新增成功！");
                    }
                }
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按数据集内容更新表T_LEECHDOM_PURPOSE内容
        /// </summary>
        /// <param name="entityData">包含了T_LEECHDOM_PURPOSE的数据集</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // Returns early when nothing in the DataSet has changed.
                if (entityData.GetChanges() == null) return;
                SqlStruct str = new SqlStruct();
                int result;
                // The loop runs over a GetChanges copy, so RejectChanges below acts on the copy.
                // Because this method never calls AcceptChanges, the caller's DataSet keeps its
                // Added, Modified and Deleted marks even after a successful run.
                foreach (DataRow dr in entityData.GetChanges().Tables["T_LEECHDOM_PURPOSE"].Rows)
                {
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            // The shared SqlStruct is fully reset in each case, so the statement
                            // and parameter list always match the current row's state.
                            str.SqlString = "INSERT INTO T_LEECHDOM_PURPOSE (LEECHDOMPURPOSENO,LEECHDOMCLASSNO,LEECHDOMPURPOSE,CODENO,SPELLNO,CUSTOMNO,STROKENO) values (:LEECHDOMPURPOSENO,:LEECHDOMCLASSNO,:LEECHDOMPURPOSE,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO)";
                            str.ParamFields = new ParamField[] {new ParamField(":LEECHDOMPURPOSENO","LEECHDOMPURPOSENO"),
							new ParamField(":LEECHDOMCLASSNO","LEECHDOMCLASSNO"),
							new ParamField(":LEECHDOMPURPOSE","LEECHDOMPURPOSE"),
							new ParamField(":CODENO","CODENO"),
							new ParamField(":SPELLNO","SPELLNO"),
							new ParamField(":CUSTOMNO","CUSTOMNO"),new ParamField(":STROKENO","STROKENO"),};
                            
                            result = data.ExecuteNonQuery(dr, str);
                            if (result == 0) throw new LogonException("记录没有新增成功！");
                            break;


                        case DataRowState.Deleted:
                            str.SqlString = "DELETE FROM T_LEECHDOM_PURPOSE WHERE LEECHDOMPURPOSENO=:LEECHDOMPURPOSENO AND LEECHDOMCLASSNO=:LEECHDOMCLASSNO";

                            // The DELETE matches on both key columns, so it removes only the
                            // record with that exact pair of numbers.
                            str.ParamFields = new ParamField[] { new ParamField(":LEECHDOMPURPOSENO", "LEECHDOMPURPOSENO"), new ParamField(":LEECHDOMCLASSNO", "LEECHDOMCLASSNO") };
                            // A Deleted row's values can only be read once RejectChanges restores
                            // them, so the key columns are restored before the DELETE binds them.
                            dr.RejectChanges();
                            result = data.ExecuteNonQuery(dr, str);
                            if (result == 0) throw new LogonException("记录没有删除成功！");
                            break;


                        case DataRowState.Modified:
                            // Neither key column is in SET, so this statement cannot change a
                            // record's key; the two key placeholders come last, in the order of
                            // the WHERE clause.
                            str.SqlString = "UPDATE T_LEECHDOM_PURPOSE SET LEECHDOMPURPOSE=:LEECHDOMPURPOSE,CODENO=:CODENO,SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO WHERE LEECHDOMPURPOSENO=:LEECHDOMPURPOSENO AND LEECHDOMCLASSNO=:LEECHDOMCLASSNO";
                            str.ParamFields = new ParamField[] {
                                new ParamField(":LEECHDOMPURPOSE","LEECHDOMPURPOSE"),
							    new ParamField(":CODENO","CODENO"),
							    new ParamField(":SPELLNO","SPELLNO"),
							    new ParamField(":CUSTOMNO","CUSTOMNO"),new ParamField(":STROKENO","STROKENO"),
                                new ParamField(":LEECHDOMPURPOSENO","LEECHDOMPURPOSENO"),
                                new ParamField(":LEECHDOMCLASSNO","LEECHDOMCLASSNO")};
                            
                            result = data.ExecuteNonQuery(dr, str);
                            if (result == 0) throw new LogonException("记录没有更新成功！");
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Every failure in the loop, including the zero-row checks above, reaches the
                // caller as a LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按数据集内容在表T_LEECHDOM_PURPOSE中删除记录
        /// </summary> 
        /// <param name="entityData">包含了待删除记录的数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct str = new SqlStruct();
                // Same two-column DELETE as in updateEntity.
                str.SqlString = "DELETE FROM T_LEECHDOM_PURPOSE WHERE LEECHDOMPURPOSENO=:LEECHDOMPURPOSENO AND LEECHDOMCLASSNO=:LEECHDOMCLASSNO";

                str.ParamFields = new ParamField[] { new ParamField(":LEECHDOMPURPOSENO", "LEECHDOMPURPOSENO"), new ParamField(":LEECHDOMCLASSNO", "LEECHDOMCLASSNO") };
                
                int result;
                // Every row is deleted whatever its RowState; the first row whose pair matches no
                // record throws and stops the loop.
                foreach (DataRow dr in entityData.Tables["T_LEECHDOM_PURPOSE"].Rows)
                {

                    result = data.ExecuteNonQuery(dr, str);
                    if (result == 0) throw new LogonException("记录没有删除成功！");
                }
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按照表主键查询T_LEECHDOM_PURPOSE数据
        /// </summary> 
        /// <param name="object">关键码</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                return null;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按照表主键查询T_LEECHDOM_PURPOSE数据
        /// </summary>
        /// <param name="KeyValue">主键数组</param> 
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strCommand = "";
                QueryParameterCollection paramCollection;
                // Filled into the T_LEECHDOM_PURPOSE table of the typed set; the select list names
                // each column with its table prefix.
                LeechdomPurposeData retDS = new LeechdomPurposeData();
                strCommand = "SELECT T_LEECHDOM_PURPOSE.LEECHDOMPURPOSENO,T_LEECHDOM_PURPOSE.LEECHDOMCLASSNO,T_LEECHDOM_PURPOSE.LEECHDOMPURPOSE,T_LEECHDOM_PURPOSE.CODENO,T_LEECHDOM_PURPOSE.SPELLNO,T_LEECHDOM_PURPOSE.CUSTOMNO,T_LEECHDOM_PURPOSE.STROKENO from T_LEECHDOM_PURPOSE WHERE LEECHDOMPURPOSENO=:LEECHDOMPURPOSENO AND LEECHDOMCLASSNO=:LEECHDOMCLASSNO";
                
                // KeyValue must hold at least two items: element 0 is bound to LEECHDOMPURPOSENO
                // and element 1 to LEECHDOMCLASSNO, so a list {"A", "B"} selects the record with
                // that pair; a shorter list throws, and that is rewrapped as LogonException.
                paramCollection = new QueryParameterCollection(2);
                paramCollection.Add(":LEECHDOMPURPOSENO", KeyValue[0]);
                paramCollection.Add(":LEECHDOMCLASSNO", KeyValue[1]);
                this.data.ExecuteDataset(strCommand, paramCollection, retDS, "T_LEECHDOM_PURPOSE");
                return retDS;
            }

            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询用途
        /// </summary> 
        /// <returns></returns>
        public DataSet FindUseAll()
        {
            try
            {
                string strCommand = "";
                // A plain DataSet rather than the typed set, since the columns come back under
                // other names.
                DataSet retDS = new DataSet();

                // The aliases expose the text as USE and the number as USEID in a table named
                // T_LEECHDOMUSE, and callers must read that table name to find the rows.
                strCommand = "SELECT LEECHDOMPURPOSE as USE,LEECHDOMPURPOSENO as USEID from T_LEECHDOM_PURPOSE";
                this.data.ExecuteDataset(strCommand, retDS, "T_LEECHDOMUSE");
                return retDS;
            }

            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询T_LEECHDOM_PURPOSE全部数据
        /// </summary> 
        /// <returns></returns>
        public DataSet FindAll()
        {
            try
            {
                // No filter and no ORDER BY, so row order is whatever the database returns.
                string strCommand = "SELECT * FROM T_LEECHDOM_PURPOSE";
                LeechdomPurposeData retDS = new LeechdomPurposeData();
                this.data.ExecuteDataset(strCommand, retDS, "T_LEECHDOM_PURPOSE");
                return retDS;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }



        /// <summary>
        /// 查询带入项数据库专用
        /// </summary> 
        /// <returns></returns>
        public DataSet FindMaterialAll()
        {
            try
            {
                // Keeps only rows whose STROKENO holds the literal '04'; FindMaterialData applies
                // the same literal to LEECHDOMCLASSNO instead.
                string strCommand = "SELECT * FROM T_LEECHDOM_PURPOSE where STROKENO = '04'";
                LeechdomPurposeData retDS = new LeechdomPurposeData();
                this.data.ExecuteDataset(strCommand, retDS, "T_LEECHDOM_PURPOSE");
                return retDS;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据关联查询T_LEECHDOM_PURPOSE数据
        /// </summary> 
        /// <returns></returns>
        public DataSet FindAllData()
        {
            try
            {
                // Inner join, so a record whose class code has no row in T_LEECHDOM_CLASS is left
                // out. The LEECHDOMCLASSNO column of the result holds the class text, not the
                // code, so passing these rows to the write methods would bind that text as the
                // key.
                string strCommand = "select T_LEECHDOM_PURPOSE.LEECHDOMPURPOSENO,T_LEECHDOM_PURPOSE.LEECHDOMPURPOSE,T_LEECHDOM_CLASS.LEECHDOMCLASS as LEECHDOMCLASSNO,T_LEECHDOM_PURPOSE.CODENO,T_LEECHDOM_PURPOSE.SPELLNO,T_LEECHDOM_PURPOSE.CUSTOMNO,T_LEECHDOM_PURPOSE.STROKENO from  T_LEECHDOM_PURPOSE, T_LEECHDOM_CLASS where T_LEECHDOM_PURPOSE.LEECHDOMCLASSNO = T_LEECHDOM_CLASS.LEECHDOMCLASSNO"; 
                        
                LeechdomPurposeData retDS = new LeechdomPurposeData();
                this.data.ExecuteDataset(strCommand, retDS, "T_LEECHDOM_PURPOSE");
                return retDS;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据关联查询T_LEECHDOM_PURPOSE数据
        /// </summary> 
        /// <returns></returns>
        public DataSet FindMaterialData()
        {
            try
            {
                // Same join, limited to class code '04'; the select list yields LEECHDOMCLASSNO
                // twice, once as the code and once as the alias for the class text.
                string strCommand = "select T_LEECHDOM_PURPOSE.LEECHDOMPURPOSENO,T_LEECHDOM_PURPOSE.LEECHDOMPURPOSE,T_LEECHDOM_PURPOSE.LEECHDOMCLASSNO,T_LEECHDOM_CLASS.LEECHDOMCLASS as LEECHDOMCLASSNO,T_LEECHDOM_PURPOSE.CODENO,T_LEECHDOM_PURPOSE.SPELLNO,T_LEECHDOM_PURPOSE.CUSTOMNO,T_LEECHDOM_PURPOSE.STROKENO from  T_LEECHDOM_PURPOSE, T_LEECHDOM_CLASS where T_LEECHDOM_PURPOSE.LEECHDOMCLASSNO = T_LEECHDOM_CLASS.LEECHDOMCLASSNO AND T_LEECHDOM_PURPOSE.LEECHDOMCLASSNO = '04'"; ;

                LeechdomPurposeData retDS = new LeechdomPurposeData();
                this.data.ExecuteDataset(strCommand, retDS, "T_LEECHDOM_PURPOSE");
                return retDS;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 药材名称查询药材ID
        /// </summary> 
        /// <param name="name">药材名称</param>
        /// <returns></returns>
        public string GetIDByName(string name)
        {
            try
            {
                string strCommand = "SELECT LEECHDOMPURPOSENO FROM T_LEECHDOM_PURPOSE WHERE LEECHDOMPURPOSE = :LEECHDOMPURPOSE";
                QueryParameterCollection paramCollection = new QueryParameterCollection(1);
                paramCollection.Add(":LEECHDOMPURPOSE", name);
               // Unlike GetClassNoByName there is no null check. When no record has that name and
               // ExecuteScalar yields null, ToString throws, and the caller gets a LogonException
               // rather than an empty string.
               return this.data.ExecuteScalar(strCommand, paramCollection).ToString();

            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据药材名称查询药材类型编号
        /// </summary> 
        /// <param name="name">药材名称</param>
        /// <returns></returns>
        public string GetClassNoByName(string name)
        {
            try
            {
                string strCommand = "SELECT LEECHDOMCLASSNO FROM T_LEECHDOM_PURPOSE WHERE LEECHDOMPURPOSE = :LEECHDOMPURPOSE";
                QueryParameterCollection paramCollection = new QueryParameterCollection(1);
                paramCollection.Add(":LEECHDOMPURPOSE", name);
                Object obj = this.data.ExecuteScalar(strCommand, paramCollection);
                // A missing match becomes an empty string, so callers receive "" instead of an
                // exception.
                if (obj == null) obj = "";
                return obj.ToString();
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按照名称查询用途
        /// </summary> 
        /// <returns></returns>
        public DataSet FindByName(string name)
        {
            try
            {
                string strCommand = "SELECT * FROM T_LEECHDOM_PURPOSE WHERE LEECHDOMPURPOSE = :LEECHDOMPURPOSE";
                QueryParameterCollection paramCollection;
                LeechdomPurposeData retDS = new LeechdomPurposeData();


                paramCollection = new QueryParameterCollection(1);
                paramCollection.Add(":LEECHDOMPURPOSE", name);
                // An = comparison on the bound name, not a pattern, so a partial name finds
                // nothing and the table stays empty.
                this.data.ExecuteDataset(strCommand, paramCollection, retDS, "T_LEECHDOM_PURPOSE");
                return retDS;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按照编码查询用途
        /// </summary> 
        /// <returns></returns>
        public DataSet FindByNo(string No)
        {
            try
            {
                string strCommand = "SELECT * FROM T_LEECHDOM_PURPOSE WHERE LEECHDOMPURPOSENO = :LEECHDOMPURPOSENO";
                QueryParameterCollection paramCollection;
                LeechdomPurposeData retDS = new LeechdomPurposeData();

                paramCollection = new QueryParameterCollection(1);
                paramCollection.Add(":LEECHDOMPURPOSENO", No);
                // Matches on LEECHDOMPURPOSENO alone, so it can return several rows when the same
                // number appears under more than one class code.
                this.data.ExecuteDataset(strCommand, paramCollection, retDS, "T_LEECHDOM_PURPOSE");
                return retDS;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 根据药材名称查询药材类型
        /// </summary> 
        /// <param name="name">药材名称</param>
        /// <returns></returns>
        public string FindClassByPurName(string name)
        {
            try
            {
                // The pieces rely on their leading and trailing spaces to stay apart once joined;
                // the join turns the matched record's class code into its LEECHDOMCLASS text.
                string strCommand = "SELECT LEECHDOMCLASS FROM T_LEECHDOM_PURPOSE, T_LEECHDOM_CLASS "; 
               strCommand += " WHERE T_LEECHDOM_PURPOSE.LEECHDOMPURPOSE = :LEECHDOMPURPOSE AND ";
               strCommand += " T_LEECHDOM_PURPOSE.LEECHDOMCLASSNO = T_LEECHDOM_CLASS.LEECHDOMCLASSNO ";
               QueryParameterCollection paramCollection = new QueryParameterCollection(1);
                paramCollection.Add(":LEECHDOMPURPOSE", name);
                Object obj = this.data.ExecuteScalar(strCommand, paramCollection);
                // Empty string when no record has that name.
                if (obj == null) obj = "";
                return obj.ToString();
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据药材类型查询
        /// </summary> 
        /// <returns></returns>
        public DataSet FindByClassNo(string classNo)
        {
            try
            {
                string strCommand = "SELECT * FROM T_LEECHDOM_PURPOSE WHERE LEECHDOMCLASSNO = :LEECHDOMCLASSNO";
                QueryParameterCollection paramCollection;
                LeechdomPurposeData retDS = new LeechdomPurposeData();


                paramCollection = new QueryParameterCollection(1);
                paramCollection.Add(":LEECHDOMCLASSNO", classNo);
                // Returns every record with that class code in the typed set; a code with no
                // records gives an empty table.
                this.data.ExecuteDataset(strCommand, paramCollection, retDS, "T_LEECHDOM_PURPOSE");
                return retDS;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        #endregion
    }
}
