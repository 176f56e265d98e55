/*
 * Reads and writes the C_SUBCATEGORY table through an injected IDataAccess, taking and returning
 * DataSets whose table is named C_SUBCATEGORY. The write methods walk every row of that table and
 * run one parameterised statement per row, throwing when a statement affects zero rows.
 * updateEntity chooses INSERT, DELETE or UPDATE from each row's RowState and then accepts all
 * changes in the DataSet. The read methods fill a new SubCategoryData under the same table name.
 * Every method rewraps any failure, including its own, in a LogonException, and none opens a
 * transaction of its own, so rows written before a failure stay written.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    public class SubCategoryDAO
    {
        /// <summary>
        /// Set only by the second constructor, and every data method calls through it, so an
        /// instance made with the parameterless constructor cannot reach the database.
        /// </summary>
        private Sylatro.Data.IDataAccess data;
        /// <summary>
        /// 检验项目子类关系表
        /// </summary>
        public SubCategoryDAO()
        { }
        public SubCategoryDAO(Sylatro.Data.IDataAccess data)
        {
            this.data = data;
        }

        #region 插入一条检验项目子类关系表的记录
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct serves every row: the statement and the placeholder-to-column
                // pairs stay fixed, and only the row supplying the values changes.
                Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();
                sqlStruct.SqlString = "INSERT INTO C_SUBCATEGORY (ID,CODENO,SPELLNO,CUSTOMNO,INSPECTCATEGORY,SUBCATEGORY) VALUES (:ID,:CODENO,:SPELLNO,:CUSTOMNO,:INSPECTCATEGORY,:SUBCATEGORY)";
                sqlStruct.ParamFields = new Sylatro.Data.ParamField[]
				{
						new Sylatro.Data.ParamField(":ID", "ID"),
 						new Sylatro.Data.ParamField(":CODENO", "CODENO"),
 						new Sylatro.Data.ParamField(":SPELLNO", "SPELLNO"),
 						new Sylatro.Data.ParamField(":CUSTOMNO", "CUSTOMNO"),
 						new Sylatro.Data.ParamField(":INSPECTCATEGORY", "INSPECTCATEGORY"),
 						new Sylatro.Data.ParamField(":SUBCATEGORY", "SUBCATEGORY")
				};


                int retVal = 0;

                // DataTableCollection returns null for an unknown table name, so a DataSet without
                // a C_SUBCATEGORY table ends in a NullReferenceException, rewrapped below; an
                // empty table inserts nothing and succeeds.
                foreach (DataRow rowEntity in entityData.Tables["C_SUBCATEGORY"].Rows)
                {
                    retVal = data.ExecuteNonQuery(rowEntity, sqlStruct);
                    // Zero affected rows stops the loop at once, but rows already inserted earlier
                    // in the loop are not undone here.
                    if (retVal == 0)
                    {
                        throw new LogonException("检验分类没有新增成功！");
                    }
                }
            }
            catch (Exception exp)
            {
                // This also catches the LogonException thrown inside the try, so the caller gets a
                // LogonException whose inner exception is another LogonException with the same
                // message.
                throw new LogonException(exp.Message, exp);
            }
        }
        #endregion

        #region 更新检验项目子类关系表的记录
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // GetChanges returns null when no row is added, deleted or modified; returning
                // here also skips the final AcceptChanges.
                if (entityData.GetChanges() == null)
                    return;
                Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();
                // Unchanged rows match no case and are skipped; each case overwrites both
                // SqlString and ParamFields, so the shared SqlStruct never carries a previous
                // row's statement.
                foreach (DataRow rowEntity in entityData.Tables["C_SUBCATEGORY"].Rows)
                {
                    switch (rowEntity.RowState)
                    {
                        case DataRowState.Added:
                            sqlStruct.SqlString = "INSERT INTO C_SUBCATEGORY (ID,CODENO,SPELLNO,CUSTOMNO,INSPECTCATEGORY,SUBCATEGORY) VALUES (:ID,:CODENO,:SPELLNO,:CUSTOMNO,:INSPECTCATEGORY,:SUBCATEGORY)";
                            sqlStruct.ParamFields = new Sylatro.Data.ParamField[]
							{
 						        new Sylatro.Data.ParamField(":ID", "ID"),
 						        new Sylatro.Data.ParamField(":CODENO", "CODENO"),
 						        new Sylatro.Data.ParamField(":SPELLNO", "SPELLNO"),
 						        new Sylatro.Data.ParamField(":CUSTOMNO", "CUSTOMNO"),
 						        new Sylatro.Data.ParamField(":INSPECTCATEGORY", "INSPECTCATEGORY"),
 						        new Sylatro.Data.ParamField(":SUBCATEGORY", "SUBCATEGORY")
							};


                            int retVal = data.ExecuteNonQuery(rowEntity, sqlStruct);
                            if (retVal == 0)
                            {
                                throw new LogonException("新增失败！");
                            }
                            break;
                        case DataRowState.Deleted:
                            sqlStruct.SqlString = "DELETE FROM C_SUBCATEGORY WHERE ID=:ID";
                            sqlStruct.ParamFields = new Sylatro.Data.ParamField[]
						    {
							new Sylatro.Data.ParamField(":ID", "ID")
						    };

                            // A Deleted row throws DeletedRowInaccessibleException when its
                            // current values are read; reverting it to its original values makes
                            // its ID readable for the DELETE.
                            rowEntity.RejectChanges();
                            int retVal2 = data.ExecuteNonQuery(rowEntity, sqlStruct);
                            if (retVal2 == 0)
                            {
                                throw new LogonException("检验分类没有删除成功！");
                            }
                            break;
                        case DataRowState.Modified:
                            // ID is bound only in the WHERE clause, so the key itself is never
                            // changed by this statement.
                            sqlStruct.SqlString = "UPDATE C_SUBCATEGORY SET CODENO=:CODENO,SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,INSPECTCATEGORY=:INSPECTCATEGORY,SUBCATEGORY=:SUBCATEGORY WHERE ID=:ID";
                            sqlStruct.ParamFields = new Sylatro.Data.ParamField[]
							{
						        new Sylatro.Data.ParamField(":CODENO", "CODENO"),
						        new Sylatro.Data.ParamField(":SPELLNO", "SPELLNO"),
						        new Sylatro.Data.ParamField(":CUSTOMNO", "CUSTOMNO"),
						        new Sylatro.Data.ParamField(":INSPECTCATEGORY", "INSPECTCATEGORY"),
						        new Sylatro.Data.ParamField(":SUBCATEGORY", "SUBCATEGORY"),
						        new Sylatro.Data.ParamField(":ID", "ID")
							};
                            int retVal3 = data.ExecuteNonQuery(rowEntity, sqlStruct);
                            if (retVal3 == 0)
                            {
                                throw new LogonException("检验分类没有更新成功！");
                            }
                            break;
                    }

                }
                // Runs only after every row succeeded, so a failure leaves the DataSet's row
                // states as they were for a retry.
                entityData.AcceptChanges();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        #endregion

        #region 删除检验项目子类关系表的记录
        /// <summary>
        /// Issues a DELETE by ID for every row in the table regardless of RowState, reading ID from
        /// each row as it stands.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();
                sqlStruct.SqlString = "DELETE FROM C_SUBCATEGORY WHERE ID=:ID";
                sqlStruct.ParamFields = new Sylatro.Data.ParamField[]
				{
 						new Sylatro.Data.ParamField(":ID", "ID")
				};

                foreach (DataRow rowEntity in entityData.Tables["C_SUBCATEGORY"].Rows)
                {
                    int retVal = data.ExecuteNonQuery(rowEntity, sqlStruct);
                    if (retVal == 0)
                    {
                        // Zero affected rows, for example an ID already absent, aborts the
                        // remaining deletes.
                        throw new LogonException("检验分类没有删除成功！");
                    }
                }
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        #endregion

        #region 根据主键值查询
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();

                string sqlText = "";
                Sylatro.Data.QueryParameterCollection parameters;

                SubCategoryData entityData = new SubCategoryData();

                sqlText = "SELECT * FROM C_SUBCATEGORY WHERE ID=:ID";

                parameters = new Sylatro.Data.QueryParameterCollection(1);
                parameters.Add(":ID", strKeyValue);

                // With no matching ID the returned DataSet still holds an empty C_SUBCATEGORY
                // table rather than being null.
                data.ExecuteDataset(sqlText, parameters, entityData, "C_SUBCATEGORY");

                return entityData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        #endregion

        #region 查询所有检验项目子类
        public DataSet FindAll()
        {
            try
            {
                // The left join keeps subcategories whose INSPECTCATEGORY has no match in
                // C_INSPECTCATEGORY; for those rows IDTYPE is null. IDTYPE carries the parent
                // category's name column beside the usual columns.
                string sqlText = @"SELECT a.*,b.InspectCategory as IDTYPE FROM C_SUBCATEGORY a 
                                  left join C_INSPECTCATEGORY b on a.INSPECTCATEGORY=b.id ORDER BY a.ID";

                SubCategoryData entityData = new SubCategoryData();
                data.ExecuteDataset(sqlText, entityData, "C_SUBCATEGORY");

                return entityData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        #endregion

        #region 根据父检验项目查询分类
        public DataSet FindByInspectType(string insType)
        {
            try
            {
                // Returns the subcategories under one parent category, ordered by CODENO.
                string sqlText = "SELECT * FROM C_SUBCATEGORY where INSPECTCATEGORY=@INSPECTCATEGORY ORDER BY CODENO";
                SubCategoryData entityData = new SubCategoryData();
                Sylatro.Data.QueryParameterCollection parameters = new Sylatro.Data.QueryParameterCollection(1);
                parameters.Add(":INSPECTCATEGORY", insType);
                data.ExecuteDataset(sqlText, parameters, entityData, "C_SUBCATEGORY");

                return entityData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        #endregion
    }
}
