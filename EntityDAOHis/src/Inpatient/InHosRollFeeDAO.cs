/*
 * Reads and writes rows of H_INHOS_ROLLFEE (charge item, unit, price and an end date per INHOSID
 * and CURRENTINHOSMARK) through the IDataAccess object given to the constructor. The DataSet-based
 * writers take a table named H_INHOS_ROLLFEE and send one statement per row, throwing when a row
 * affects nothing. updateEntity instead picks INSERT, DELETE or UPDATE from each row's RowState.
 * The finders fill an InHosRollFeeData or plain DataSet under the table name H_INHOS_ROLLFEE, some
 * joined with D_SUMMARY_INFO or H_BED_ROLLITEM. The string-keyed deletes remove rows by admission
 * id, item, mark or bed, and each data method rethrows any failure as a LogonException carrying
 * the original message and exception.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.Inpatient;

namespace EntityDAO.His.Inpatient
{
	/// <summary>
	/// Implements IEntityDAO; every statement here uses colon-prefixed placeholders.
	/// </summary>
	public class InHosRollFeeDAO:Sylatro.Framework.IEntityDAO
	{
		//
		//data为数据操作对象
		//

		private Sylatro.Data.IDataAccess data;

		public InHosRollFeeDAO()
		{
		}

		/// <summary>
		/// The access object is held for the life of the instance and used by every query and write
		/// below.
		/// </summary>
		public InHosRollFeeDAO(Sylatro.Data.IDataAccess data)
		{
			this.data = data;
		}
		#region IEntityDao 成员

		public void insertEntity(DataSet entityData)
		{
			try
			{
				//
				//插入费用收费记录
				//
				SqlStruct sqlstruct = new SqlStruct();
				// The column list has no BEDID, so this statement does not write that column;
				// insertContractorBedEntity is the variant that does.
				sqlstruct.SqlString = "INSERT INTO H_INHOS_ROLLFEE (INHOSID,CURRENTINHOSMARK,CHARGEITEMID,CHARGEITEM,UNIT,PRICE,COUNTPRICEENDDATE) values (:INHOSID,:CURRENTINHOSMARK,:CHARGEITEMID,:CHARGEITEM,:UNIT,:PRICE,:COUNTPRICEENDDATE)";
				// Each ParamField pairs a placeholder with the same-named row column, and this one
				// statement is reused for every row.
				sqlstruct.ParamFields = new ParamField[]{
							new ParamField(":INHOSID","INHOSID"),
							new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
							new ParamField(":CHARGEITEMID","CHARGEITEMID"),
							new ParamField(":CHARGEITEM","CHARGEITEM"),
							new ParamField(":UNIT","UNIT"),
							new ParamField(":PRICE","PRICE"),
							new ParamField(":COUNTPRICEENDDATE","COUNTPRICEENDDATE")
						};

				int result;
				// Every row of the table is inserted whatever its RowState. A missing
				// H_INHOS_ROLLFEE table makes Tables[...] return null, and the resulting exception
				// is wrapped by the catch below.
				foreach (System.Data.DataRow dataRow in entityData.Tables["H_INHOS_ROLLFEE"].Rows)
				{
					result = data.ExecuteNonQuery(dataRow, sqlstruct);
					// A zero result counts as failure and stops the loop; rows already sent before
					// it are not undone by this method.
					if (result == 0)
					{
						throw new LogonException("数据插入失败!");
					}
				}
			}
			catch (Exception exp)
			{
				// This also catches the LogonException thrown inside the loop, so the caller gets
				// it wrapped once more with the same message.
				throw new LogonException(exp.Message, exp);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				//
				//更改费用收费记录
				//
				int result = 0;
				SqlStruct sqlstruct = new SqlStruct();
				// Work is chosen from RowState, so the caller must pass the DataSet while its
				// changes are still pending: after AcceptChanges every row is Unchanged and
				// nothing is sent. Rows are handled in table order, and sqlstruct is reassigned in
				// each case.
				foreach (System.Data.DataRow dataRow in entityData.Tables["H_INHOS_ROLLFEE"].Rows)
				{
					switch (dataRow.RowState)
					{
						case DataRowState.Added:
							sqlstruct.SqlString = "INSERT INTO H_INHOS_ROLLFEE (INHOSID,CURRENTINHOSMARK,CHARGEITEMID,CHARGEITEM,UNIT,PRICE,COUNTPRICEENDDATE) values (:INHOSID,:CURRENTINHOSMARK,:CHARGEITEMID,:CHARGEITEM,:UNIT,:PRICE,:COUNTPRICEENDDATE)";
							sqlstruct.ParamFields = new ParamField[]{
										   new ParamField(":INHOSID","INHOSID"),
										   new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
										   new ParamField(":CHARGEITEMID","CHARGEITEMID"),										  
										   new ParamField(":CHARGEITEM","CHARGEITEM"),
										   new ParamField(":UNIT","UNIT"),										   
										   new ParamField(":PRICE","PRICE"),
										   new ParamField(":COUNTPRICEENDDATE","COUNTPRICEENDDATE")
									   };

							result = data.ExecuteNonQuery(dataRow, sqlstruct);
							if (result == 0)
							{
								throw new LogonException("数据插入失败!");
							}
							break;
						case DataRowState.Deleted:
							//数据删除
							sqlstruct.SqlString = "DELETE FROM H_INHOS_ROLLFEE WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND CHARGEITEMID=:CHARGEITEMID";
							sqlstruct.ParamFields = new ParamField[]{
										 new ParamField(":INHOSID","INHOSID"),
										 new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
										 new ParamField(":CHARGEITEMID","CHARGEITEMID")
									 };
							// The current values of a Deleted row cannot be read, so RejectChanges
							// restores the original values and returns the row to Unchanged before
							// they are bound into the DELETE key. The row therefore stays in the
							// DataSet after this call.
							dataRow.RejectChanges();
							result = data.ExecuteNonQuery(dataRow, sqlstruct);
							if (result == 0)
							{
								throw new LogonException("数据删除失败!");
							}
							break;

						case DataRowState.Modified:
							//update
							sqlstruct.SqlString = "UPDATE H_INHOS_ROLLFEE SET CURRENTINHOSMARK=:CURRENTINHOSMARK,CHARGEITEM=:CHARGEITEM,UNIT=:UNIT,PRICE=:PRICE,COUNTPRICEENDDATE=:COUNTPRICEENDDATE WHERE INHOSID=:INHOSID  AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND CHARGEITEMID=:CHARGEITEMID";
							sqlstruct.ParamFields = new ParamField[]{
										new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),                                       
										new ParamField(":CHARGEITEM","CHARGEITEM"),
										new ParamField(":UNIT","UNIT"),
										new ParamField(":PRICE","PRICE"),
										new ParamField(":COUNTPRICEENDDATE","COUNTPRICEENDDATE"),
										new ParamField(":INHOSID","INHOSID"),
										new ParamField(":CHARGEITEMID","CHARGEITEMID"),										
									};

							result = data.ExecuteNonQuery(dataRow, sqlstruct);
							if (result == 0)
							{
								throw new LogonException("数据更新失败!");
							}
							break;
						// Unchanged and Detached rows send nothing.
						default:
							break;
					}
				}
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				//
				//删除数据
				//
				SqlStruct sqlstruct = new SqlStruct();
				// This delete matches CURRENTINHOSMARK, so it removes the item for that admission
				// only.
				sqlstruct.SqlString = "DELETE FROM H_INHOS_ROLLFEE WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND CHARGEITEMID=:CHARGEITEMID";
				sqlstruct.ParamFields = new ParamField[]{
							new ParamField(":INHOSID","INHOSID"),
							new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
							new ParamField(":CHARGEITEMID","CHARGEITEMID")
						};

				int result;
				// Every row is deleted regardless of RowState. The first row that matches nothing
				// raises the failure, and deletes already done before it stay done.
				foreach (System.Data.DataRow dataRow in entityData.Tables["H_INHOS_ROLLFEE"].Rows)
				{
					result = data.ExecuteNonQuery(dataRow, sqlstruct);
					if (result == 0)
					{
						throw new LogonException("数据删除失败!");
					}
				}
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				return null;
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				//
				//查找病人费用摘要计价
				//
				SqlStruct sqlstruct = new SqlStruct();
				string sqlString = "";
				QueryParameterCollection parameters;
				InHosRollFeeData entityData = new InHosRollFeeData();

				// Reads H_INHOS_ROLLFEE alone, so bed configuration does not duplicate or drop
				// rows.
				sqlString = "SELECT H_INHOS_ROLLFEE.INHOSID,H_INHOS_ROLLFEE.CURRENTINHOSMARK,H_INHOS_ROLLFEE.CHARGEITEMID,H_INHOS_ROLLFEE.CHARGEITEM,H_INHOS_ROLLFEE.UNIT,H_INHOS_ROLLFEE.PRICE,H_INHOS_ROLLFEE.COUNTPRICEENDDATE,H_INHOS_ROLLFEE.BEDID from H_INHOS_ROLLFEE WHERE INHOSID=:INHOSID AND H_INHOS_ROLLFEE.CHARGEITEMID=:CHARGEITEMID";

				// KeyValue[0] is the INHOSID and KeyValue[1] the CHARGEITEMID. With fewer than two
				// elements the ArrayList indexer throws, and that error is wrapped as a
				// LogonException.
				parameters = new QueryParameterCollection(2);
				parameters.Add(":INHOSID", KeyValue[0]);
				parameters.Add(":CHARGEITEMID", KeyValue[1]);

				// There is no CURRENTINHOSMARK filter, so one item id can return a row for each
				// admission mark of this INHOSID.
				data.ExecuteDataset(sqlString, parameters, entityData, "H_INHOS_ROLLFEE");
				return entityData;
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 根据科室ID，以及住院ID，床位ID获取病人床位基本信息
		/// </summary>
		/// <param name="InHosID"></param>
		/// <returns></returns>
		/// 
		public DataSet FindBedRollFee(string OfficeID, string BedID, string InHosID)
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();
				string sqlString = "";
				QueryParameterCollection parameters;
				InHosRollFeeData entityData = new InHosRollFeeData();

				//
				//获取病人床位计费
				//

				sqlString = "SELECT H_INHOS_ROLLFEE.INHOSID,H_INHOS_ROLLFEE.CURRENTINHOSMARK,H_INHOS_ROLLFEE.CHARGEITEMID,H_INHOS_ROLLFEE.CHARGEITEM,H_INHOS_ROLLFEE.UNIT,H_INHOS_ROLLFEE.PRICE, H_BED_ROLLITEM.OFFICEID,H_BED_ROLLITEM.BEDID,H_INHOS_ROLLFEE.COUNTPRICEENDDATE from H_INHOS_ROLLFEE,H_BED_ROLLITEM WHERE INHOSID=:INHOSID AND H_BED_ROLLITEM.BEDID=:BEDID AND OFFICEID=:OFFICEID AND H_INHOS_ROLLFEE.CHARGEITEMID=H_BED_ROLLITEM.CHARGEITEMID and H_INHOS_ROLLFEE.BEDID=H_BED_ROLLITEM.BEDID";

				// The join keeps only fee rows whose item and bed both appear in H_BED_ROLLITEM
				// for the given BEDID and OFFICEID, and it adds OFFICEID and BEDID from that
				// table. With no mark filter, rows from every admission of InHosID can appear.
				parameters = new QueryParameterCollection(3);

				parameters.Add(":INHOSID", InHosID);
				parameters.Add(":BEDID", BedID);
				parameters.Add(":OFFICEID", OfficeID);

				data.ExecuteDataset(sqlString, parameters, entityData, "H_INHOS_ROLLFEE");
				return entityData;
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 根据住院ID获取病人费用摘要计价表INHOSID + CURRENTINHOSMARK
		/// </summary>
		/// <param name="InHosID">住院ID</param>
		/// <returns></returns>
		/// 
		public DataSet FindRollFeeByInHosID(string InHosID)
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();
				string sqlString = "";
				QueryParameterCollection parameters;
				InHosRollFeeData entityData = new InHosRollFeeData();

				sqlString = "SELECT 'true' as SELITEM,H_INHOS_ROLLFEE.INHOSID,H_INHOS_ROLLFEE.CURRENTINHOSMARK,H_INHOS_ROLLFEE.CHARGEITEMID,H_INHOS_ROLLFEE.CHARGEITEM,H_INHOS_ROLLFEE.UNIT,H_INHOS_ROLLFEE.PRICE,H_INHOS_ROLLFEE.COUNTPRICEENDDATE,H_INHOS_ROLLFEE.BEDID  FROM H_INHOS_ROLLFEE WHERE INHOSID=:INHOSID ";

				// SELITEM is the constant string 'true' on each row. No CURRENTINHOSMARK filter
				// applies, so every mark of the admission id comes back.
				parameters = new QueryParameterCollection(1);
				parameters.Add(":INHOSID", InHosID);

				data.ExecuteDataset(sqlString, parameters, entityData, "H_INHOS_ROLLFEE");
				return entityData;
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 根据住院ID和入院次数获取病人费用摘要计价表
		/// </summary>
		/// <param name="InHosID"></param>
		/// <returns></returns>
		/// 
		public DataSet FindRollFeeByInHosID(string InHosID, int CurrentInHosMark)
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();
				string sqlString = "";
				QueryParameterCollection parameters;
				InHosRollFeeData entityData = new InHosRollFeeData();

				sqlString = "SELECT H_INHOS_ROLLFEE.INHOSID,H_INHOS_ROLLFEE.CURRENTINHOSMARK,H_INHOS_ROLLFEE.CHARGEITEMID,H_INHOS_ROLLFEE.CHARGEITEM,H_INHOS_ROLLFEE.UNIT,H_INHOS_ROLLFEE.PRICE,H_INHOS_ROLLFEE.COUNTPRICEENDDATE,H_INHOS_ROLLFEE.BEDID  FROM H_INHOS_ROLLFEE WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";

				// Narrows the single-argument query to one admission mark and has no SELITEM
				// column.
				parameters = new QueryParameterCollection(2);
				parameters.Add(":INHOSID", InHosID);
				parameters.Add(":CURRENTINHOSMARK", CurrentInHosMark);

				data.ExecuteDataset(sqlString, parameters, entityData, "H_INHOS_ROLLFEE");
				return entityData;
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 根据住院ID获取病人费用摘要小计
		/// </summary>
		/// <param name="InHosID">住院ID</param>
		/// <returns></returns>
		///
		public DataSet FindRollFeeChargeBySummary(string InHosID)
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();
				string sqlString = "";
				QueryParameterCollection parameters;
				DataSet entityData = new DataSet();

				//
				//获取病人费用摘要的小结
				//
				sqlString = "SELECT SUMMARY , SUM(PRICE) AS MONEY,H_INHOS_ROLLFEE.BEDID FROM D_SUMMARY_INFO , H_INHOS_ROLLFEE ";
				// The inner join drops items without a D_SUMMARY_INFO entry, and grouping by
				// SUMMARY and BEDID sums prices per pair. For example, two items of 30 and 20
				// under one summary on one bed give a single row with MONEY 50.
				sqlString += " WHERE H_INHOS_ROLLFEE.CHARGEITEMID = D_SUMMARY_INFO.ITEMID AND INHOSID=:INHOSID GROUP BY D_SUMMARY_INFO.SUMMARY,H_INHOS_ROLLFEE.BEDID  ";

				parameters = new QueryParameterCollection(1);
				parameters.Add(":INHOSID", InHosID);

				data.ExecuteDataset(sqlString, parameters, entityData, "H_INHOS_ROLLFEE");
				return entityData;
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 获取病人ID以及入院次数
		/// </summary>
		/// <returns></returns>
		/// 
		public DataSet FindRollFeePeople()
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();
				string sqlString = "";
				DataSet entityData = new DataSet();

				//
				//获取计费病人信息
				//
				sqlString = "SELECT inhosid,CURRENTINHOSMARK,OFFICEBEDID,INHOSOFFICEID,ENTERHOSDATE FROM H_INHOS_RECORD where OFFICEBEDID<>'' and INHOSOFFICEID<>''";

				// This reads H_INHOS_RECORD, not the fee table, yet stores the rows under the
				// table name H_INHOS_ROLLFEE, which is the name callers must read. Only records
				// whose OFFICEBEDID and INHOSOFFICEID compare unequal to an empty string are kept.
				data.ExecuteDataset(sqlString, entityData, "H_INHOS_ROLLFEE");
				return entityData;
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}
		#endregion
		/// <summary>
		/// 删除记录根据订单号和项目代码
		/// </summary>
		/// <param name="inhosid"></param>
		/// <param name="itemid"></param>
		public void deleteEntity(string inhosid, string itemid)
		{
			try
			{
				//
				//删除数据
				//
				QueryParameterCollection parameters;

				string sqlString = "";

				parameters = new QueryParameterCollection(2);

				// Matches every CURRENTINHOSMARK and bed for this admission id and item. The
				// affected count is not checked, so finding no matching row is not an error.
				sqlString = "DELETE FROM H_INHOS_ROLLFEE WHERE INHOSID=:INHOSID AND CHARGEITEMID=:CHARGEITEMID";
				parameters.Add(":INHOSID", inhosid);
				parameters.Add(":CHARGEITEMID", itemid);

				int result = data.ExecuteNonQuery(sqlString, parameters);
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		//
		//根据病人ID和入院次数获取病人将要结算的床位费用
		//   
		public DataSet GetRollFeeData(string InHosID, int CurrentInHosMark)
		{
			//
			//获取费用摘要数据
			//
			try
			{
				DataSet entityData = new DataSet();

				string sqlString = "";

				// H_INHOS_ROLLFEE.* returns every fee column plus ESPECIALCHECK, and items with no
				// D_SUMMARY_INFO row are left out.
				sqlString = "SELECT H_INHOS_ROLLFEE.*,D_SUMMARY_INFO.ESPECIALCHECK FROM H_INHOS_ROLLFEE,D_SUMMARY_INFO WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND H_INHOS_ROLLFEE.CHARGEITEMID = D_SUMMARY_INFO.ITEMID";

				QueryParameterCollection parameters = new QueryParameterCollection(2);

				parameters.Add(":INHOSID", InHosID);
				parameters.Add(":CURRENTINHOSMARK", CurrentInHosMark);

				data.ExecuteDataset(sqlString, parameters, entityData, "H_INHOS_ROLLFEE");

				return entityData;
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		//
		//删除病人计费记录
		//
		public void DeleteRollFee(string InHosID, int CurrentInHosMark)
		{
			try
			{
				string sqlString = "";
				sqlString = "DELETE FROM H_INHOS_ROLLFEE WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
				QueryParameterCollection parameters = new QueryParameterCollection(2);
				parameters.Add(":INHOSID", InHosID);
				parameters.Add(":CURRENTINHOSMARK", CurrentInHosMark);
				// Clears all items of one admission mark at once; an admission with no items
				// passes without error because the result is ignored.
				data.ExecuteNonQuery(sqlString, parameters);
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		public void delEntity(string inHosId, string curMark, string bedID)
		{
			try
			{
				//
				//删除数据
				//
				QueryParameterCollection parameters;

				string sqlString = "";

				parameters = new QueryParameterCollection();

				// The curMark argument is bound to CHARGEITEMID and bedID narrows the match to one
				// bed, across all admission marks; the count is not checked.
				sqlString = "DELETE FROM H_INHOS_ROLLFEE WHERE INHOSID=:INHOSID AND CHARGEITEMID=:CHARGEITEMID AND BEDID = :BEDID ";
				parameters.Add(":INHOSID", inHosId);
				parameters.Add(":CHARGEITEMID", curMark);
				parameters.Add(":BEDID", bedID);

				int result = data.ExecuteNonQuery(sqlString, parameters);
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 计价同时插入床位号
		/// </summary>
		/// <param name="entityData"></param>
		public void insertContractorBedEntity(DataSet entityData)
		{
			try
			{
				//
				//插入费用收费记录
				//
				SqlStruct sqlstruct = new SqlStruct();
				// Same per-row insert as insertEntity but with BEDID, so the table passed in needs
				// a BEDID column as well.
				sqlstruct.SqlString = "INSERT INTO H_INHOS_ROLLFEE (INHOSID,CURRENTINHOSMARK,CHARGEITEMID,CHARGEITEM,UNIT,PRICE,COUNTPRICEENDDATE,BEDID) values (:INHOSID,:CURRENTINHOSMARK,:CHARGEITEMID,:CHARGEITEM,:UNIT,:PRICE,:COUNTPRICEENDDATE,:BEDID)";
				sqlstruct.ParamFields = new ParamField[]{
							new ParamField(":INHOSID","INHOSID"),
							new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
							new ParamField(":CHARGEITEMID","CHARGEITEMID"),
							new ParamField(":CHARGEITEM","CHARGEITEM"),
							new ParamField(":UNIT","UNIT"),
							new ParamField(":PRICE","PRICE"),
							new ParamField(":COUNTPRICEENDDATE","COUNTPRICEENDDATE"),
							new ParamField(":BEDID","BEDID")
						};

				int result;
				foreach (System.Data.DataRow dataRow in entityData.Tables["H_INHOS_ROLLFEE"].Rows)
				{
					result = data.ExecuteNonQuery(dataRow, sqlstruct);
					if (result == 0)
					{
						throw new LogonException("数据插入失败!");
					}
				}
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 根据住院ID获取病人费用摘要计价合计
		/// </summary>
		/// <param name="InHosID"></param>
		/// <returns></returns>
		/// 
		public DataSet FindRollFeeChargeByInHosID(string InHosID)
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();
				string sqlString = "";
				QueryParameterCollection parameters;
				DataSet entityData = new DataSet();

				// An aggregate with no GROUP BY yields exactly one row, and COALESCE turns the
				// empty-sum NULL into 0. An id with no items returns MONEY 0, and one with prices
				// 30 and 20 returns 50, summed over all admission marks.
				sqlString = "SELECT COALESCE(SUM(PRICE),0) AS MONEY FROM H_INHOS_ROLLFEE WHERE INHOSID=:INHOSID";
				parameters = new QueryParameterCollection(1);
				parameters.Add(":INHOSID", InHosID);

				data.ExecuteDataset(sqlString, parameters, entityData, "H_INHOS_ROLLFEE");
				return entityData;
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}
	}
}
