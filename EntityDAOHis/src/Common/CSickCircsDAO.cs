/*
 * Copies rows between ADO.NET DataSets and the C_SICKCIRCS table, keyed by ID, through an injected
 * IDataAccess. Write methods walk every row of the DataSet's "C_SICKCIRCS" table and run one
 * parameterised statement per row; read methods fill a new CSickCircsData under that same table
 * name. updateEntity picks INSERT, DELETE or UPDATE for each row from its RowState and then
 * accepts changes on the whole DataSet. Every exception, including the explicit zero-rows-affected
 * checks, is rethrown as a LogonException that keeps the original message and the original as its
 * inner exception.
 */
using System;
using System.Data;
using EntityData.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.Common
{
	/// <summary>
	/// EntityDAO 门诊病种 CSickCircsDAO
	/// </summary>
	public class CSickCircsDAO
	{
        /// <summary>
        /// Set only by the IDataAccess constructor; after the parameterless constructor it stays
        /// null, so any method call then fails with a NullReferenceException that surfaces wrapped
        /// in a LogonException.
        /// </summary>
        private IDataAccess data;

        #region CSickCircsDAO类的构造函数
        /// <summary>
        /// CSickCircsDAO类的构造函数
        /// </summary>
        public CSickCircsDAO()
		{
		}
        /// <summary>
        /// CSickCircsDAO类的构造函数
        /// </summary>
        public CSickCircsDAO(IDataAccess data)
        {
            this.data = data;
        }
        #endregion


        #region 新增一个实体
        /// <summary>
        /// 新增一个实体
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            // The catch below also catches the LogonException thrown inside the loop and wraps it
            // again, so callers always see a LogonException whose message is the innermost one.
            try
            {
                SqlStruct SqlStruct = new SqlStruct();

                SqlStruct.SqlString = "INSERT INTO C_SICKCIRCS (ID,CODENO,SPELLNO,CUSTOMNO,SICKCIRCS) VALUES (:ID,:CODENO,:SPELLNO,:CUSTOMNO,:SICKCIRCS)";

                // Each ParamField pairs a SQL placeholder with the DataRow column that supplies
                // its value for the row being executed.
                SqlStruct.ParamFields = new ParamField[] 
								{
								new ParamField(":ID","ID"),
                                     new ParamField(":CODENO","CODENO"),
                                     new ParamField(":SPELLNO","SPELLNO"),
                                     new ParamField(":CUSTOMNO","CUSTOMNO"),
                                     new ParamField(":SICKCIRCS","SICKCIRCS"),
                                     null};

                int iRet = 0;

                // DataTableCollection's string indexer returns null for an unknown name, so a
                // DataSet without a "C_SICKCIRCS" table fails here; an empty table inserts nothing
                // and returns normally.
                foreach (DataRow dr in entityData.Tables["C_SICKCIRCS"].Rows)
                {
                    iRet = data.ExecuteNonQuery(dr, SqlStruct);

                    // Zero affected rows is treated as failure and stops the loop, so rows after
                    // the failing one are not attempted.
                    if (iRet == 0)
                    {
                        throw new LogonException("门诊病情没有新增成功！");
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 更改一个实体
        /// <summary>
        /// 更改一个实体
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // GetChanges returns null when no row in any table is Added, Deleted or Modified;
                // returning here also skips the AcceptChanges call at the end.
                if (entityData.GetChanges() == null) return;

                SqlStruct SqlStruct = new SqlStruct();
                foreach (DataRow dr in entityData.Tables["C_SICKCIRCS"].Rows)
                {
                    int iRet = 0;
                    // Rows in the Unchanged state match no case and send no statement; the shared
                    // SqlStruct is fully reassigned in each case, so no placeholder list leaks
                    // from one row to the next.
                    switch (dr.RowState)
                    {
                        case DataRowState.Added://新增的记录
                            SqlStruct.SqlString = "INSERT INTO C_SICKCIRCS (ID,CODENO,SPELLNO,CUSTOMNO,SICKCIRCS) VALUES (:ID,:CODENO,:SPELLNO,:CUSTOMNO,:SICKCIRCS)";

                            SqlStruct.ParamFields = new ParamField[] 
								{
								new ParamField(":ID","ID"),
                                     new ParamField(":CODENO","CODENO"),
                                     new ParamField(":SPELLNO","SPELLNO"),
                                     new ParamField(":CUSTOMNO","CUSTOMNO"),
                                     new ParamField(":SICKCIRCS","SICKCIRCS")};

                            iRet = data.ExecuteNonQuery(dr, SqlStruct);

                            if (iRet == 0)
                            {
                                throw new LogonException("门诊病情没有新增成功！");
                            }
                            break;
                        case DataRowState.Deleted://删除的记录

                            SqlStruct.SqlString = "DELETE FROM C_SICKCIRCS WHERE ID=:ID";
                            SqlStruct.ParamFields = new ParamField[]{
							new ParamField(":ID","ID")};

                            // A row in the Deleted state has no current values to read, so its
                            // changes are rejected first to make ID readable again for the DELETE
                            // binding.
                            dr.RejectChanges();

                            iRet = data.ExecuteNonQuery(dr, SqlStruct);

                            if (iRet == 0)
                            {
                                throw new LogonException("门诊病情没有删除成功！");
                            }
                            break;
                        case DataRowState.Modified:
                            SqlStruct.SqlString = "UPDATE C_SICKCIRCS SET CODENO=:CODENO,SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,SICKCIRCS=:SICKCIRCS WHERE ID=:ID";

                            SqlStruct.ParamFields = new ParamField[] 
								{
                                     new ParamField(":CODENO","CODENO"),
                                     new ParamField(":SPELLNO","SPELLNO"),
                                     new ParamField(":CUSTOMNO","CUSTOMNO"),
                                     new ParamField(":SICKCIRCS","SICKCIRCS"),
								                     new ParamField(":ID","ID")};



                            iRet = data.ExecuteNonQuery(dr, SqlStruct);

                            if (iRet == 0)
                            {
                                throw new LogonException("门诊病情没有更新成功！");
                            }
                            break;
                    }
                }

                // Runs only after every changed row succeeded, marking all rows Unchanged so the
                // same DataSet can be passed again without replaying statements.
                entityData.AcceptChanges();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 删除一个实体
        /// <summary>
        /// 删除一个实体
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct SqlStruct = new SqlStruct();

                SqlStruct.SqlString = "DELETE FROM C_SICKCIRCS WHERE ID=:ID";
                SqlStruct.ParamFields = new ParamField[]{
							new ParamField(":ID","ID")};

                int iRet = 0;

                // Unlike updateEntity, every row is deleted regardless of its RowState, using each
                // row's ID column.
                foreach (DataRow dr in entityData.Tables["C_SICKCIRCS"].Rows)
                {
                    iRet = data.ExecuteNonQuery(dr, SqlStruct);

                    if (iRet == 0)
                    {
                        throw new LogonException("门诊病情没有删除成功！");
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 按主键检索满足条件的数据

        //按主键检索满足条件的数据
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct SqlStruct = new SqlStruct();
                string strSql = "";

                strSql = "SELECT ID,CODENO,SPELLNO,CUSTOMNO,SICKCIRCS FROM C_SICKCIRCS WHERE ID=:ID";
                QueryParameterCollection DataParas = new QueryParameterCollection(1);
                // The key is passed as given; an ID with no match issues no error here, and what
                // comes back is whatever ExecuteDataset puts into the table.
                DataParas.Add(":ID", strKeyValue);
                // The typed dataset gives the result the C_SICKCIRCS schema, and the table name
                // passed next tells ExecuteDataset which table to fill.
                CSickCircsData DsReslut = new CSickCircsData();
                data.ExecuteDataset(strSql, DataParas, DsReslut, "C_SICKCIRCS");

                return DsReslut;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #endregion

        #region 检索满足条件的数据
        /// <summary>
        /// 检索满足条件的数据
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            try
            {
                // Returns every row ordered by ID, with all columns the table has rather than the
                // five used by the write methods.
                string strSql = "SELECT * FROM C_SICKCIRCS ORDER BY ID";

                CSickCircsData DsReslut = new CSickCircsData();
                data.ExecuteDataset(strSql, DsReslut, "C_SICKCIRCS");

                return DsReslut;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
    }
}
