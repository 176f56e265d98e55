/*
 * Reads and writes rows of the H_INHOS_MODE table, which is keyed by INHOSMODEID and holds CODENO,
 * SPELLNO, CUSTOMNO, STROKENO and INHOSMODE columns, through the IDataAccess given to the
 * constructor. updateEntity walks the DataSet's H_INHOS_MODE table and picks INSERT, UPDATE or
 * DELETE from each row's RowState, while insertEntity handles added rows only. FindAll and
 * FindByPrimaryKey fill a typed InHosModeData. Every write stops with a LogonException as soon as
 * a statement affects no record, and deleteEntity does nothing.
 */
using System;
using EntityData.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data;
using Sylatro.Framework;

namespace EntityDAO.His.Common
{
	/// <summary>
	/// InHosModeDAO 的摘要说明。
	/// </summary>
	public class InHosModeDAO : IEntityDAO
	{
		/// <summary>
		/// Only the constructor that takes an IDataAccess sets this field.
		/// </summary>
		private IDataAccess data;

		/// <summary>
		/// 构造函数
		/// </summary>
		public InHosModeDAO()
		{
		}
		
		public InHosModeDAO(IDataAccess data)
		{
			this.data = data;
		}

		#region 实现接口中的方法

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				InHosModeData entityData = new InHosModeData();
				QueryParameterCollection _parameters = new QueryParameterCollection(1);
				string sql = "SELECT * FROM H_INHOS_MODE WHERE INHOSMODEID = : INHOSMODEID";
				_parameters.Add(":INHOSMODEID", strKeyValue);
				// The key value is bound as the :INHOSMODEID parameter, and the result lands in a
				// table named H_INHOS_MODE inside the returned InHosModeData.
				data.ExecuteDataset(sql,_parameters,(DataSet)entityData,"H_INHOS_MODE");
				return entityData;
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				ParamField[] paramFields = new ParamField[6];

				sqlStruct.SqlString = "INSERT INTO H_INHOS_MODE (INHOSMODEID, CODENO, SPELLNO, CUSTOMNO, STROKENO, INHOSMODE) VALUES (:INHOSMODEID, :CODENO, :SPELLNO, :CUSTOMNO, :STROKENO, :INHOSMODE)";
				paramFields[0] = new ParamField(":INHOSMODEID", "INHOSMODEID");
				paramFields[1] = new ParamField(":CODENO", "CODENO");
				paramFields[2] = new ParamField(":SPELLNO", "SPELLNO");
				paramFields[3] = new ParamField(":CUSTOMNO", "CUSTOMNO");
				paramFields[4] = new ParamField(":STROKENO", "STROKENO");
				paramFields[5] = new ParamField(":INHOSMODE", "INHOSMODE");
				// 给SqlStruct属性赋值
				sqlStruct.ParamFields = paramFields;
				int result = 0;
				// Only Added rows produce an INSERT, with values taken from the row's six mapped
				// columns. A zero result stops the loop, and the remaining rows are not processed.
				foreach (DataRow dr in (entityData.Tables["H_INHOS_MODE"]).Rows)
				{
					if (dr.RowState == DataRowState.Added)
					{
						result = data.ExecuteNonQuery(dr, sqlStruct);
						if (result == 0)
						{
							throw new LogonException("记录没有新增成功！");
						}
					}
				}
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				// GetChanges returns null when nothing in the whole DataSet is pending, so the
				// method returns without touching the database.
				if (entityData.GetChanges() == null)
					return;
				SqlStruct sqlStruct = new SqlStruct();
				ParamField[] paramFields;
				int upResult, delResult, instResult;
				// One SqlStruct serves all rows, so each case resets SqlString and ParamFields
				// before it executes. Unchanged rows match no case and are left untouched.
				foreach(DataRow dr in (entityData.Tables["H_INHOS_MODE"]).Rows)
				{
					switch (dr.RowState)
					{
						case DataRowState.Added:
							sqlStruct.SqlString = "INSERT INTO H_INHOS_MODE (INHOSMODEID, CODENO, SPELLNO, CUSTOMNO, STROKENO, INHOSMODE) VALUES (:INHOSMODEID, :CODENO, :SPELLNO, :CUSTOMNO, :STROKENO, :INHOSMODE)";
							paramFields = new ParamField[6];
							paramFields[0] = new ParamField(":INHOSMODEID", "INHOSMODEID");
							paramFields[1] = new ParamField(":CODENO", "CODENO");
							paramFields[2] = new ParamField(":SPELLNO", "SPELLNO");
							paramFields[3] = new ParamField(":CUSTOMNO", "CUSTOMNO");
							paramFields[4] = new ParamField(":STROKENO", "STROKENO");
							paramFields[5] = new ParamField(":INHOSMODE", "INHOSMODE");
							sqlStruct.ParamFields = paramFields;
							instResult = data.ExecuteNonQuery(dr, sqlStruct);
							if (instResult == 0)
							{
								throw new LogonException("记录没有新增成功！");
							}
							break;
						case DataRowState.Modified:
							sqlStruct.SqlString = "UPDATE H_INHOS_MODE SET INHOSMODE=:INHOSMODE, CODENO=:CODENO, SPELLNO=:SPELLNO, CUSTOMNO=:CUSTOMNO, STROKENO=:STROKENO WHERE INHOSMODEID=:INHOSMODEID";
							paramFields = new ParamField[6];
							paramFields[0] = new ParamField(":INHOSMODE", "INHOSMODE");
							paramFields[1] = new ParamField(":CODENO", "CODENO");
							paramFields[2] = new ParamField(":SPELLNO", "SPELLNO");
							paramFields[3] = new ParamField(":CUSTOMNO", "CUSTOMNO");
							paramFields[4] = new ParamField(":STROKENO", "STROKENO");
							// INHOSMODEID is mapped last, matching its position in the WHERE
							// clause after the five SET columns.
							paramFields[5] = new ParamField(":INHOSMODEID", "INHOSMODEID");
							sqlStruct.ParamFields = paramFields;
							upResult = data.ExecuteNonQuery(dr, sqlStruct);
							if (upResult == 0)
							{
								throw new LogonException("记录没有更新成功！");
							}
							break;
						case DataRowState.Deleted:
							sqlStruct.SqlString = "DELETE FROM H_INHOS_MODE WHERE INHOSMODEID=:INHOSMODEID";
							paramFields = new ParamField[1];
							paramFields[0] = new ParamField(":INHOSMODEID", "INHOSMODEID");
							sqlStruct.ParamFields = paramFields;
							// RejectChanges must come before the delete. A Deleted row's values
							// cannot be read, and restoring the row to Unchanged with its original
							// values lets the mapping read INHOSMODEID. The row therefore stays in
							// the DataSet as Unchanged afterwards.
							dr.RejectChanges();
							delResult = data.ExecuteNonQuery(dr, sqlStruct);
							if (delResult == 0)
							{
								throw new LogonException("记录没有删除成功！");
							}
							break;
					}
				}
			}
			catch (Exception exp)
			{
				// Every failure, including the zero-result checks above, is rethrown as a
				// LogonException carrying the original message.
				throw new LogonException(exp.Message, exp);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
		}

		public DataSet FindAll()
		{
			try
			{
				string sql;
				InHosModeData entityData = new InHosModeData();
				sql = "SELECT * FROM H_INHOS_MODE";
				// This uses the ExecuteDataset overload without a parameter collection and loads
				// every row of H_INHOS_MODE with no filter.
				data.ExecuteDataset(sql, (DataSet)entityData, "H_INHOS_MODE");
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
