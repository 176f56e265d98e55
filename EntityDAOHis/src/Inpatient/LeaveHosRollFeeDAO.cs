/*
 * Reads and writes rows of table H_LEAVEHOS_ROLLFEE through the injected IDataAccess, keyed by
 * INHOSID, CURRENTINHOSMARK and CHARGEITEMID together. The write methods take a DataSet holding a
 * table named H_LEAVEHOS_ROLLFEE and run one parameterised statement per row, and a zero
 * affected-row count becomes a LogonException. updateEntity picks INSERT, DELETE or UPDATE for
 * each row from the row states returned by GetChanges. insertEntity and deleteEntity apply a
 * single statement to every row. The readers fill a new LeaveHosRollFeeData, and each method
 * re-wraps any failure as a LogonException that keeps the inner exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Inpatient;

namespace EntityDAO.His.Inpatient
{
	public class LeaveHosRollFeeDAO : IEntityDAO
	{
		/// <summary>
		/// Every method except FindByPrimaryKey(object) runs its SQL through this object. After the
		/// parameterless constructor it stays null, so those calls fail and surface as a
		/// LogonException.
		/// </summary>
		private IDataAccess data;
		public LeaveHosRollFeeDAO()
		{
		}
		public LeaveHosRollFeeDAO(IDataAccess data)
		{
			this.data = data;
		}
		#region IEntityDAO Members

		public void insertEntity(DataSet entityData)
		{
			try
			{
				//拼SQL语句的结构
				SqlStruct s = new SqlStruct();
				// Placeholders use a colon prefix. Each ParamField below pairs one placeholder
				// with the name of the DataRow column whose value is bound to it.
				s.SqlString = @"INSERT INTO H_LEAVEHOS_ROLLFEE (INHOSID,CURRENTINHOSMARK,CHARGEITEMID,CHARGEITEM,UNIT,PRICE,COUNTPRICEENDDATE) values (:INHOSID,:CURRENTINHOSMARK,:CHARGEITEMID,:CHARGEITEM,:UNIT,:PRICE,:COUNTPRICEENDDATE)";
				s.ParamFields = new ParamField[]{
                                                   new ParamField(":INHOSID","INHOSID"),
                                                   new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                                                   new ParamField(":CHARGEITEMID","CHARGEITEMID"),
                                                   new ParamField(":CHARGEITEM","CHARGEITEM"),
                                                   new ParamField(":UNIT","UNIT"),
                                                   new ParamField(":PRICE","PRICE"),
                                                   new ParamField(":COUNTPRICEENDDATE","COUNTPRICEENDDATE")};

				//更新数据库
				int resultNumber;
				// If the DataSet has no table of this name, the indexer yields null and the loop
				// throws, which the catch reports as a LogonException. Rows run one at a time, and
				// nothing in this method undoes rows written before a failing one.
				foreach (DataRow row in entityData.Tables["H_LEAVEHOS_ROLLFEE"].Rows)
				{
					resultNumber = data.ExecuteNonQuery(row, s);
					if (resultNumber == 0)
					{
						// This is thrown inside the try, so the catch below wraps it again in a
						// LogonException with the same message.
						throw new LogonException("数据插入失败!");
					}
				}
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				int i = 0;

				SqlStruct s = new SqlStruct();

				// GetChanges copies only the changed rows, so the row-state work below never
				// touches the caller's DataSet. It returns null when nothing changed, which ends
				// the method without a database call.
				DataSet tempDs = entityData.GetChanges();

				if (tempDs == null)
				{
					return;
				}

				foreach (DataRow row in tempDs.Tables["H_LEAVEHOS_ROLLFEE"].Rows)
				{
					// Each changed row takes its statement from its state. Rows in any other state
					// fall through the switch and are skipped.
					switch (row.RowState)
					{
						case DataRowState.Added:
							s.SqlString = @"INSERT INTO H_LEAVEHOS_ROLLFEE (INHOSID,CURRENTINHOSMARK,CHARGEITEMID,CHARGEITEM,UNIT,PRICE,COUNTPRICEENDDATE) values (:INHOSID,:CURRENTINHOSMARK,:CHARGEITEMID,:CHARGEITEM,:UNIT,:PRICE,:COUNTPRICEENDDATE)";
							s.ParamFields = new ParamField[]{
                                                               new ParamField(":INHOSID","INHOSID"),
                                                               new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                                                               new ParamField(":CHARGEITEMID","CHARGEITEMID"),
                                                               new ParamField(":CHARGEITEM","CHARGEITEM"),
                                                               new ParamField(":UNIT","UNIT"),
                                                               new ParamField(":PRICE","PRICE"),
                                                               new ParamField(":COUNTPRICEENDDATE","COUNTPRICEENDDATE")};
			
							i = data.ExecuteNonQuery(row, s);
			
							if (i == 0)
							{
								throw new LogonException("数据插入失败!");
							}
							break;
						case DataRowState.Deleted:
							s.SqlString = @"DELETE H_LEAVEHOS_ROLLFEE WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND CHARGEITEMID=:CHARGEITEMID";
							s.ParamFields = new ParamField[]{
                                                               new ParamField(":INHOSID","INHOSID"),
                                                               new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                                                               new ParamField(":CHARGEITEMID","CHARGEITEMID")};
			
							// The current values of a Deleted row cannot be read. Restoring the
							// row on the copy makes the key columns readable for the DELETE
							// parameters, while the caller's own row stays Deleted.
							row.RejectChanges();

							i = data.ExecuteNonQuery(row, s);
			
							// A zero count means no row matched the three key values, which is
							// reported as a delete failure.
							if (i == 0)
							{
								throw new LogonException("数据删除失败!");
							}
							break;
						case DataRowState.Modified:
							// Only the non-key columns are set. The three key columns locate the
							// row in the WHERE clause.
							s.SqlString = @"UPDATE H_LEAVEHOS_ROLLFEE SET CHARGEITEM=:CHARGEITEM,UNIT=:UNIT,PRICE=:PRICE,COUNTPRICEENDDATE=:COUNTPRICEENDDATE WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND CHARGEITEMID=:CHARGEITEMID";
							s.ParamFields = new ParamField[]{
                                                               new ParamField(":CHARGEITEM","CHARGEITEM"),
                                                               new ParamField(":UNIT","UNIT"),
                                                               new ParamField(":PRICE","PRICE"),
                                                               new ParamField(":COUNTPRICEENDDATE","COUNTPRICEENDDATE"),
                                                               new ParamField(":INHOSID","INHOSID"),
                                                               new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                                                               new ParamField(":CHARGEITEMID","CHARGEITEMID")};
			
							i = data.ExecuteNonQuery(row, s);
			
							if (i == 0)
							{
								throw new LogonException("数据更新失败!");
							}
							break;
					}
				}
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				//拼SQL语句的结构
				SqlStruct s = new SqlStruct();
				s.SqlString = @"DELETE H_LEAVEHOS_ROLLFEE WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND CHARGEITEMID=:CHARGEITEMID";
				s.ParamFields = new ParamField[]{
                                                   new ParamField(":INHOSID","INHOSID"),
                                                   new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                                                   new ParamField(":CHARGEITEMID","CHARGEITEMID")};

				//更新数据库
				int resultNumber;
				foreach (DataRow row in entityData.Tables["H_LEAVEHOS_ROLLFEE"].Rows)
				{
					resultNumber = data.ExecuteNonQuery(row, s);
					if (resultNumber == 0)
					{
						throw new LogonException("数据删除失败!");
					}
				}
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				return null;
			}

			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}

		}
		/// <summary>
		/// 按住键查找数据库方法
		/// </summary>
		/// <param name="KeyValue">住院流水号、住院标志、收费项目ID（数组形式传入）</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{

			try
			{
				SqlStruct s = new SqlStruct();
				string sqlText = "";
				QueryParameterCollection qp;
				LeaveHosRollFeeData mDataSet = new LeaveHosRollFeeData();


				sqlText = @"SELECT H_LEAVEHOS_ROLLFEE.INHOSID,H_LEAVEHOS_ROLLFEE.CURRENTINHOSMARK,H_LEAVEHOS_ROLLFEE.CHARGEITEMID,H_LEAVEHOS_ROLLFEE.CHARGEITEM,H_LEAVEHOS_ROLLFEE.UNIT,H_LEAVEHOS_ROLLFEE.PRICE,H_LEAVEHOS_ROLLFEE.COUNTPRICEENDDATE from H_LEAVEHOS_ROLLFEE WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND CHARGEITEMID=:CHARGEITEMID";
				qp = new QueryParameterCollection(3);
				// KeyValue must hold at least three items in the order INHOSID, CURRENTINHOSMARK,
				// CHARGEITEMID. A shorter list makes the indexer throw, which is reported as a
				// LogonException.
				qp.Add(":INHOSID", KeyValue[0]);
				qp.Add(":CURRENTINHOSMARK", KeyValue[1]);
				qp.Add(":CHARGEITEMID", KeyValue[2]);

				data.ExecuteDataset(sqlText, qp, mDataSet, "H_LEAVEHOS_ROLLFEE");

				return mDataSet;
			}

			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}



		}


		/// <summary>
		/// 查询所有数据
		/// </summary>
		/// <returns></returns>
		public DataSet FindAll()
		{
			try
			{
				// Every column of every row is loaded into the H_LEAVEHOS_ROLLFEE table of a new
				// LeaveHosRollFeeData.
				string strSql = "SELECT * FROM H_LEAVEHOS_ROLLFEE";

				LeaveHosRollFeeData ds = new LeaveHosRollFeeData();

				data.ExecuteDataset(strSql, ds, "H_LEAVEHOS_ROLLFEE");

				return ds;
			}

			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}


		#endregion

		public DataSet FindByInHosID(string strInHosID)
		{
			try
			{
				// This filters on INHOSID alone, so rows for every CURRENTINHOSMARK of that
				// INHOSID come back together.
				string strSql = @"SELECT * FROM H_LEAVEHOS_ROLLFEE WHERE INHOSID =:INHOSID";
				QueryParameterCollection qpc = new QueryParameterCollection(1);
				qpc.Add(":INHOSID", strInHosID);
				LeaveHosRollFeeData mDataSet = new LeaveHosRollFeeData();

				data.ExecuteDataset(strSql, qpc, mDataSet, "H_LEAVEHOS_ROLLFEE");
				return mDataSet;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}


		}
	}
}
