/*
 * Reads and writes rows of I_BALANCE_OTHERINFO, each holding an ITEMNAME and ITEMVALUE and
 * identified by DIAGNOSEID, ITEMNAME and MEDTYPE together. All access goes through the injected
 * IDataAccess with @-prefixed parameters. The DataSet-based members take a table named
 * I_BALANCE_OTHERINFO and run one statement per row, while the key lookups accept the three key
 * values as a list in that fixed order. Other queries select by DIAGNOSEID with MEDTYPE, or by
 * ITEMNAME with MEDTYPE. Two more join I_BALANCE_INFO on REGISTFLOWNO equal to DIAGNOSEID to
 * filter by INHOSID or by a date window. Those two wrap failures in LogonException, and every
 * other member rethrows the caught exception object.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Medicare
{
	public class I_BALANCE_OTHERINFODAO : IEntityDAO
	{
		private IDataAccess data;

		public I_BALANCE_OTHERINFODAO()
		{
		}

		public I_BALANCE_OTHERINFODAO(IDataAccess data)
		{
			this.data = data;
		}
		/// <summary>
		/// 添加
		/// </summary>
		/// <param name="entityData"></param>
		#region IEntityDAO 成员
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// 拼SQL语句的结构
				SqlStruct s = new SqlStruct();
				s.SqlString = @"INSERT INTO I_BALANCE_OTHERINFO(DIAGNOSEID, ITEMNAME, ITEMVALUE, MEDTYPE,INVOICEID ) values ( @DIAGNOSEID, @ITEMNAME, @ITEMVALUE, @MEDTYPE, @INVOICEID)";
				s.ParamFields = new ParamField[]{
					new ParamField("@DIAGNOSEID","DIAGNOSEID"),
					new ParamField("@ITEMNAME","ITEMNAME"),
					new ParamField("@ITEMVALUE","ITEMVALUE"),
					new ParamField("@MEDTYPE","MEDTYPE"),
					new ParamField("@INVOICEID","INVOICEID")
				};

				// 更新数据库
				foreach (DataRow row in entityData.Tables["I_BALANCE_OTHERINFO"].Rows)
				{
					// Every row of the table is sent as an INSERT, whatever its RowState.
					data.ExecuteNonQuery(row, s);
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		/// <summary>
		/// 根据主健查询数据库
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				string sqlText = "";
				QueryParameterCollection qp;
				// A new untyped DataSet is created for each call, and the rows land in a table
				// named I_BALANCE_OTHERINFO.
				DataSet mDataSet = new DataSet();

				sqlText = @"SELECT DIAGNOSEID,ITEMNAME,ITEMVALUE,MEDTYPE,INVOICEID from I_BALANCE_OTHERINFO WHERE DIAGNOSEID=@DIAGNOSEID and ITEMNAME=@ITEMNAME and MEDTYPE=@MEDTYPE";
				qp = new QueryParameterCollection(3);
				// KeyValue needs at least three items, ordered DIAGNOSEID, ITEMNAME, MEDTYPE. A
				// shorter list throws from the indexer.
				qp.Add("@DIAGNOSEID", KeyValue[0]);
				qp.Add("@ITEMNAME", KeyValue[1]);
				qp.Add("@MEDTYPE", KeyValue[2]);

				data.ExecuteDataset(sqlText, qp, mDataSet, "I_BALANCE_OTHERINFO");

				return mDataSet;

			}
			catch (Exception e)
			{
				throw e;
			}
		}
		/// <summary>
		/// 根据主键删除
		/// </summary>
		/// <param name="strKeyValue"></param>
		public void DeleteByPrimaryKey(object strKeyValue)
		{
			try
			{
				string sqlText = @"Delete FROM I_BALANCE_OTHERINFO  WHERE  DIAGNOSEID=@DIAGNOSEID and ITEMNAME=@ITEMNAME and MEDTYPE=@MEDTYPE";
				// The argument must implement IList with the same three-item order as the
				// ArrayList overloads. Any other object fails the cast with an
				// InvalidCastException, and null fails at the first index.
				IList keys = (IList)strKeyValue;
				QueryParameterCollection qp = new QueryParameterCollection(3);
				qp.Add("@DIAGNOSEID", keys[0]);
				qp.Add("@ITEMNAME", keys[1]);
				qp.Add("@MEDTYPE", keys[2]);
				data.ExecuteNonQuery(sqlText, qp);
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		/// <summary>
		/// 根据主键查询
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				string sqlText = @"SELECT DIAGNOSEID,ITEMNAME,ITEMVALUE,MEDTYPE,INVOICEID FROM I_BALANCE_OTHERINFO  WHERE  DIAGNOSEID=@DIAGNOSEID and ITEMNAME=@ITEMNAME and MEDTYPE=@MEDTYPE";
				// Key handling matches DeleteByPrimaryKey, but the matching row is read into a new
				// DataSet instead of being deleted.
				IList keys = (IList)strKeyValue;
				QueryParameterCollection qp = new QueryParameterCollection(3);
				qp.Add("@DIAGNOSEID", keys[0]);
				qp.Add("@ITEMNAME", keys[1]);
				qp.Add("@MEDTYPE", keys[2]);
				DataSet mDataSet = new DataSet();
				data.ExecuteDataset(sqlText, qp, mDataSet, "I_BALANCE_OTHERINFO");
				return mDataSet;
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		/// <summary>
		/// 查询所有
		/// </summary>
		/// <returns></returns>
		public DataSet FindAll()
		{
			try
			{
				string sqlText = "";
				DataSet mDataSet = new DataSet();

				sqlText = @"SELECT DIAGNOSEID,ITEMNAME,ITEMVALUE,MEDTYPE,INVOICEID from I_BALANCE_OTHERINFO";

				data.ExecuteDataset(sqlText, mDataSet, "I_BALANCE_OTHERINFO");

				return mDataSet;

			}
			catch (Exception e)
			{
				throw e;
			}
		}
		/// <summary>
		/// 根据主键查询所有
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns></returns>
		public DataSet FindAllByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				string sqlText = "";
				QueryParameterCollection qp;


				DataSet mDataSet = new DataSet();

				// Here the second item is matched against INVOICEID rather than ITEMNAME. KeyValue
				// is therefore ordered DIAGNOSEID, INVOICEID, MEDTYPE, and the result can hold
				// several items.
				sqlText = @"SELECT DIAGNOSEID,ITEMNAME,ITEMVALUE,MEDTYPE,INVOICEID from I_BALANCE_OTHERINFO WHERE DIAGNOSEID=@DIAGNOSEID and INVOICEID=@INVOICEID and MEDTYPE=@MEDTYPE";
				qp = new QueryParameterCollection(3);
				qp.Add("@DIAGNOSEID", KeyValue[0]);
				qp.Add("@INVOICEID", KeyValue[1]);
				qp.Add("@MEDTYPE", KeyValue[2]);
				data.ExecuteDataset(sqlText, qp, mDataSet, "I_BALANCE_OTHERINFO");

				return mDataSet;

			}
			catch (Exception e)
			{
				throw e;
			}
		}
		/// <summary>
		/// 删除操作
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				// 拼SQL语句的结构
				SqlStruct s = new SqlStruct();
				s.SqlString = @"DELETE FROM I_BALANCE_OTHERINFO  where DIAGNOSEID=@DIAGNOSEID and ITEMNAME=@ITEMNAME and MEDTYPE=@MEDTYPE  ";
				s.ParamFields = new ParamField[]{
					new ParamField("@DIAGNOSEID","DIAGNOSEID"),
					new ParamField("@ITEMNAME","ITEMNAME"),
					new ParamField("@MEDTYPE","MEDTYPE")
				};

				// 更新数据库
				foreach (DataRow row in entityData.Tables["I_BALANCE_OTHERINFO"].Rows)
				{
					// Each row deletes the database row with the same three key values. A row with
					// no match removes nothing and raises no error in this method.
					data.ExecuteNonQuery(row, s);
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		/// <summary>
		/// 更新操作
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				// 拼SQL语句的结构
				SqlStruct s = new SqlStruct();
				// The three key columns appear in both SET and WHERE with the same parameters.
				// They are written back with the values they were matched on, so only ITEMVALUE
				// and INVOICEID actually change.
				s.SqlString = @"UPDATE I_BALANCE_OTHERINFO SET DIAGNOSEID=@DIAGNOSEID,ITEMNAME=@ITEMNAME,ITEMVALUE=@ITEMVALUE,MEDTYPE=@MEDTYPE,INVOICEID=@INVOICEID where  DIAGNOSEID=@DIAGNOSEID and ITEMNAME=@ITEMNAME and MEDTYPE=@MEDTYPE ";
				s.ParamFields = new ParamField[]{
					new ParamField("@DIAGNOSEID","DIAGNOSEID"),
					new ParamField("@ITEMNAME","ITEMNAME"),
					new ParamField("@ITEMVALUE","ITEMVALUE"),
					new ParamField("@MEDTYPE","MEDTYPE"),
					new ParamField("@INVOICEID","INVOICEID")
				};

				// 更新数据库
				foreach (DataRow row in entityData.Tables["I_BALANCE_OTHERINFO"].Rows)
				{
					// As in insertEntity, every row of the table is processed regardless of its
					// RowState.
					data.ExecuteNonQuery(row, s);
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		#endregion
		/// <summary>
		/// 删除某张处方单对应的其它信息
		/// </summary>
		/// <param name="diagnoseId">处方Id值</param>
		/// <param name="medtype">用户类型</param>
		public void DeleteOtherInfo(string diagnoseId, string medtype)
		{
			try
			{
				string sqlText = string.Empty;
				// This removes every item for one DIAGNOSEID and MEDTYPE, whatever its ITEMNAME.
				sqlText = @"DELETE FROM I_BALANCE_OTHERINFO  where DIAGNOSEID=@DIAGNOSEID and MEDTYPE=@MEDTYPE";
				QueryParameterCollection qpc = new QueryParameterCollection(2);
				qpc.Add("@DIAGNOSEID", diagnoseId);
				qpc.Add("@MEDTYPE", medtype);

				this.data.ExecuteNonQuery(sqlText, qpc);
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// 查询患者在某次住院时，结算表里附加信息表
		/// </summary>
		/// <param name="inHosID"></param>
		/// <param name="currentInHosMark"></param>
		/// <returns></returns>
		public DataSet InHosBalanceOtherinfoByInhosID(string inHosID, int currentInHosMark)
		{
			try
			{
				string sqlText = "";
				QueryParameterCollection qpc;


				DataSet mDataSet = new DataSet();

				// An inner join returns an other-info row only when an I_BALANCE_INFO row with the
				// given INHOSID and CURRENTINHOSMARK has REGISTFLOWNO equal to its DIAGNOSEID.
				// Such a row appears once per matching balance row, and only I_BALANCE_OTHERINFO
				// columns are selected.
				sqlText =
								@"
		SELECT I_BALANCE_OTHERINFO.*
		 FROM I_BALANCE_INFO,I_BALANCE_OTHERINFO
		 WHERE I_BALANCE_INFO.INHOSID = @INHOSID
		 AND I_BALANCE_INFO.CURRENTINHOSMARK = @CURRENTINHOSMARK 
		 AND I_BALANCE_INFO.REGISTFLOWNO = I_BALANCE_OTHERINFO.DIAGNOSEID ";

				qpc = new QueryParameterCollection(2);
				qpc.Add("@INHOSID", inHosID);
				qpc.Add("@CURRENTINHOSMARK", currentInHosMark);
				data.ExecuteDataset(sqlText, qpc, mDataSet, "I_BALANCE_OTHERINFO");
				return mDataSet;
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}
		/// <summary>
		/// 查询某段时间内的相关数据
		/// </summary>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <param name="persontype">00：全部,02：自费,01：医保</param>
		/// <param name="medicalType">00：全部,07：门诊,01：医保取药,02：儿科取药</param>
		/// <returns></returns>
		public DataSet InHosBalanceOtherinfoStatic(DateTime startTime, DateTime endTime, string persontype, string medicalType)
		{
			try
			{
				string sqlText = "";
				QueryParameterCollection qpc;

				DataSet mDataSet = new DataSet();

				// The OPERATEDATE window excludes startTime and includes endTime.
				sqlText =
								" " +
								"SELECT I_BALANCE_INFO.INHOSID,I_BALANCE_INFO.CURRENTINHOSMARK,I_BALANCE_OTHERINFO.* " +
								" FROM I_BALANCE_INFO,I_BALANCE_OTHERINFO" +
								" WHERE I_BALANCE_INFO.OPERATEDATE > @STARTTIME " +
								" AND I_BALANCE_INFO.OPERATEDATE <= @ENDTIME " +
								" AND I_BALANCE_INFO.REGISTFLOWNO = I_BALANCE_OTHERINFO.DIAGNOSEID ";

				// "00" means no filter. With persontype "01" and medicalType "00", only the
				// PERSONTYPE condition is appended.
				if (persontype != "00")
				{
					sqlText = sqlText + " AND I_BALANCE_INFO.PERSONTYPE = @PERSONTYPE ";
				}

				if (medicalType != "00")
				{
					sqlText = sqlText + " AND I_BALANCE_INFO.REMARK = @MEDICALTYPE ";
				}

				// All four parameters are added even when a filter was skipped, so the statement
				// can carry parameters it does not reference.
				qpc = new QueryParameterCollection(3);
				qpc.Add("@STARTTIME", startTime);
				qpc.Add("@ENDTIME", endTime);
				qpc.Add("@PERSONTYPE", persontype);
				qpc.Add("@MEDICALTYPE", medicalType);

				data.ExecuteDataset(sqlText, qpc, mDataSet, "I_BALANCE_OTHERINFO");
				return mDataSet;
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}
		/// <summary>
		/// 查询附加信息
		/// </summary>
		/// <param name="diagnoseID">诊断号</param>
		/// <param name="medType">医疗类型</param>
		/// <returns></returns>		
		public DataSet FindAll(string diagnoseID, string medType)
		{
			try
			{
				string sqlText = "";
				DataSet ds = new DataSet();
				QueryParameterCollection qpc = new QueryParameterCollection();

				// This uses the same filter as DeleteOtherInfo but reads the rows instead of
				// deleting them, returning every column.
				sqlText = "SELECT * FROM I_BALANCE_OTHERINFO WHERE DIAGNOSEID=@DIAGNOSEID AND MEDTYPE=@MEDTYPE";

				qpc.Add("@DIAGNOSEID", diagnoseID);
				qpc.Add("@MEDTYPE", medType);

				data.ExecuteDataset(sqlText, qpc, ds, "I_BALANCE_OTHERINFO");
				return ds;
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		public DataSet FindByPrimaryKey(string ITEMNAME, string MEDTYPE)
		{
			try
			{
				// Only two of the three key columns are matched, so the result can hold one row
				// for each DIAGNOSEID that has this ITEMNAME and MEDTYPE.
				string sqlText = @"SELECT DIAGNOSEID,ITEMNAME,ITEMVALUE,MEDTYPE,INVOICEID FROM I_BALANCE_OTHERINFO  WHERE ITEMNAME=@ITEMNAME and MEDTYPE=@MEDTYPE";
				QueryParameterCollection qp = new QueryParameterCollection(2);
				qp.Add("@ITEMNAME", ITEMNAME);
				qp.Add("@MEDTYPE", MEDTYPE);
				DataSet mDataSet = new DataSet();
				data.ExecuteDataset(sqlText, qp, mDataSet, "I_BALANCE_OTHERINFO");
				return mDataSet;
			}
			catch (Exception e)
			{
				throw e;
			}
		}

	}
}
