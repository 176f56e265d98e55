/*
 * Stores rows of the O_EFFECTCHECK table held in a DataSet and reads them back by EFFECTCHECKID.
 * Every statement goes through the IDataAccess given to the constructor. Each call executes one
 * row at a time, and the parameters take their values from that row's columns. insertEntity and
 * deleteEntity act on every row of the table, while updateEntity replays only pending changes and
 * picks INSERT, DELETE or UPDATE from each row's state. Reads fill a new EffectCheckData under the
 * table name O_EFFECTCHECK. Any failure, including a statement that touched no row, reaches the
 * caller as a LogonException.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Operation;

namespace EntityDAO.His.Operation
{
	/// <summary>
	/// EffectCheckDAO Data Access Object Class.(创建：2009-12-18)
	/// </summary>
	public class EffectCheckDAO:IEntityDAO
	{
        /// <summary>
        /// Database access used by every method; it is assigned only by the constructor that takes
        /// it.
        /// </summary>
        private IDataAccess data;

		public EffectCheckDAO(){}
		public EffectCheckDAO(IDataAccess data)
		{
            this.data = data;
		}

		/// <summary>
		/// 插入EffectCheckBean
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				// The same statement is reused for each row. The parameter list below names, in
				// order, the columns that fill the matching placeholders.
				sqlStruct.SqlString = "INSERT INTO O_EFFECTCHECK (EFFECT,EFFECTCHECKID,CODENO,SPELLNO,STROKENO,CUSTOMNO) values (@EFFECT,@EFFECTCHECKID,@CODENO,@SPELLNO,@STROKENO,@CUSTOMNO)";
				sqlStruct.ParamFields = new ParamField[] {
					new ParamField("@EFFECT", "EFFECT"),
					new ParamField("@EFFECTCHECKID", "EFFECTCHECKID"),
					new ParamField("@CODENO", "CODENO"),
					new ParamField("@SPELLNO", "SPELLNO"),
					new ParamField("@STROKENO", "STROKENO"),
					new ParamField("@CUSTOMNO", "CUSTOMNO")};
				int iResult;
				foreach(DataRow row in entityData.Tables["O_EFFECTCHECK"].Rows)
				{
					// ExecuteNonQuery returns the affected row count, and 0 means the row was not
					// inserted. The loop stops at that row, so rows before it have already been
					// written.
					iResult = data.ExecuteNonQuery(row, sqlStruct);
					if(iResult == 0)
					{
						throw new LogonException("记录没有新增成功！");
					}
				}
			}
			catch(Exception ex)
			{
				// This also catches the exception thrown inside the try, so the caller always gets
				// a LogonException. The message is kept and the cause becomes the inner exception.
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 修改EffectCheckBean
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				// GetChanges returns null when no row was added, deleted or modified, so there is
				// nothing to write.
				if(entityData.GetChanges()== null)
				{
					return;
				}
				SqlStruct sqlStruct = new SqlStruct();
				// GetChanges builds a new DataSet that holds only changed rows, so Unchanged rows
				// never reach the switch. One SqlStruct is shared, and each case replaces both its
				// SQL and its parameters before executing.
				foreach(DataRow row in entityData.GetChanges().Tables["O_EFFECTCHECK"].Rows)
				{
					switch(row.RowState)
					{
						case DataRowState.Added:
						{
							sqlStruct.SqlString = "INSERT INTO O_EFFECTCHECK (EFFECT,EFFECTCHECKID,CODENO,SPELLNO,STROKENO,CUSTOMNO) values (@EFFECT,@EFFECTCHECKID,@CODENO,@SPELLNO,@STROKENO,@CUSTOMNO)";
							sqlStruct.ParamFields = new ParamField[] {
								new ParamField("@EFFECT", "EFFECT"),
								new ParamField("@EFFECTCHECKID", "EFFECTCHECKID"),
								new ParamField("@CODENO", "CODENO"),
								new ParamField("@SPELLNO", "SPELLNO"),
								new ParamField("@STROKENO", "STROKENO"),
								new ParamField("@CUSTOMNO", "CUSTOMNO")};
							int iResult;
							iResult = data.ExecuteNonQuery(row, sqlStruct);
							if(iResult == 0)
							{
								throw new LogonException("记录没有新增成功！");
							}
							break;
						}
						case DataRowState.Deleted:
						{
							sqlStruct.SqlString = "DELETE FROM O_EFFECTCHECK WHERE EFFECTCHECKID=@EFFECTCHECKID";
							sqlStruct.ParamFields = new ParamField[] {
								new ParamField("@EFFECTCHECKID", "EFFECTCHECKID")};
							// The current values of a Deleted row cannot be read, so EFFECTCHECKID
							// could not be bound. Rejecting changes restores the row's original
							// values so the key is readable. This acts on the GetChanges copy, so
							// the caller's DataSet keeps its deleted row.
							row.RejectChanges();
							int iResult;
							iResult = data.ExecuteNonQuery(row, sqlStruct);
							if(iResult == 0)
							{
								throw new LogonException("记录没有删除成功！");
							}
							break;
						}
						case DataRowState.Modified:
						{
							// EFFECTCHECKID only identifies the row and is not in the SET list, so
							// this statement never changes a key.
							sqlStruct.SqlString = "UPDATE O_EFFECTCHECK SET EFFECT=@EFFECT,CODENO=@CODENO,SPELLNO=@SPELLNO,STROKENO=@STROKENO,CUSTOMNO=@CUSTOMNO WHERE EFFECTCHECKID=@EFFECTCHECKID";
							sqlStruct.ParamFields = new ParamField[] {
								new ParamField("@EFFECT", "EFFECT"),
								new ParamField("@CODENO", "CODENO"),
								new ParamField("@SPELLNO", "SPELLNO"),
								new ParamField("@STROKENO", "STROKENO"),
								new ParamField("@CUSTOMNO", "CUSTOMNO"),
								new ParamField("@EFFECTCHECKID", "EFFECTCHECKID")};
							int iResult;
							iResult = data.ExecuteNonQuery(row, sqlStruct);
							if(iResult == 0)
							{
								throw new LogonException("记录没有更新成功！");
							}
							break;
						}
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 删除EffectCheckBean
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
                SqlStruct sqlStruct = new SqlStruct();
                // Deletes by key for every row in the table, whatever its RowState. A key that
                // matches nothing gives a count of 0 and raises the error.
                sqlStruct.SqlString = "DELETE FROM O_EFFECTCHECK WHERE EFFECTCHECKID=@EFFECTCHECKID";
                sqlStruct.ParamFields = new ParamField[] {
                            new ParamField("@EFFECTCHECKID", "EFFECTCHECKID")};
                int iResult;
                foreach (DataRow row in entityData.Tables["O_EFFECTCHECK"].Rows)
                {
                    iResult = data.ExecuteNonQuery(row, sqlStruct);
                    if (iResult == 0)
                    {
                        throw new LogonException("记录没有删除成功！");
                    }
                }
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// 主键查询EffectCheckBean
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSQL = ""; QueryParameterCollection Params;
                EffectCheckData data_ds = new EffectCheckData();
                // If no row has this key, the O_EFFECTCHECK table in the returned EffectCheckData
                // is simply empty and no exception is raised.
                strSQL = "SELECT O_EFFECTCHECK.EFFECT,O_EFFECTCHECK.EFFECTCHECKID,O_EFFECTCHECK.CODENO,O_EFFECTCHECK.SPELLNO,O_EFFECTCHECK.STROKENO,O_EFFECTCHECK.CUSTOMNO from O_EFFECTCHECK WHERE EFFECTCHECKID=@EFFECTCHECKID"; Params = new QueryParameterCollection(1);
                Params.Add("@EFFECTCHECKID", strKeyValue);
                data.ExecuteDataset(strSQL, Params, data_ds, "O_EFFECTCHECK");
                return data_ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 主键查询EffectCheckBean
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSQL = ""; QueryParameterCollection Params;
                EffectCheckData data_ds = new EffectCheckData();
                strSQL = "SELECT O_EFFECTCHECK.EFFECT,O_EFFECTCHECK.EFFECTCHECKID,O_EFFECTCHECK.CODENO,O_EFFECTCHECK.SPELLNO,O_EFFECTCHECK.STROKENO,O_EFFECTCHECK.CUSTOMNO from O_EFFECTCHECK WHERE EFFECTCHECKID=@EFFECTCHECKID"; Params = new QueryParameterCollection(1);
                // Only the first element is used as the key. An empty list throws
                // ArgumentOutOfRangeException, which the caller receives wrapped in
                // LogonException.
                Params.Add("@EFFECTCHECKID", KeyValue[0]);
                data.ExecuteDataset(strSQL, Params, data_ds, "O_EFFECTCHECK");
                return data_ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 主键查询所有的EffectCheck
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                // Returns every column of every row, with no filter and no ordering.
                string strSQL = "SELECT * FROM O_EFFECTCHECK ";
                EffectCheckData data_ds = new EffectCheckData();
                data.ExecuteDataset(strSQL, data_ds, "O_EFFECTCHECK");
                return data_ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
	}
}
