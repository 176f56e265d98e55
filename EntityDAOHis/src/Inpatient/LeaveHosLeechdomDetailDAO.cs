/*
 * Reads and writes rows of the H_LEAVEHOSLEECHDOM_DETAIL table through an injected IDataAccess,
 * and also runs two report queries over the charge-detail tables. The write methods walk the rows
 * of the DataSet table named H_LEAVEHOSLEECHDOM_DETAIL and send one parameterized statement per
 * row, described by a SqlStruct whose ParamFields pair each placeholder with a column name.
 * updateEntity picks INSERT, DELETE or UPDATE from each changed row's RowState. The read methods
 * bind a QueryParameterCollection and let ExecuteDataset fill a newly created DataSet under that
 * table name. Every method wraps any exception, including its own zero-rows-affected failures, in
 * a LogonException that keeps the inner message.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

using EntityData.His.Inpatient;

namespace EntityDAO.His.Inpatient
{
	/// <summary>
	/// 表名:LeaveHosLeechdomDetail，数据访问对象DAO
	/// </summary>
	public class LeaveHosLeechdomDetailDAO :IEntityDAO
	{
		#region 构造函数
		
		/// <summary>
		/// Used by every method and set only by the parameterized constructor; after the default
		/// constructor it stays null, so any call then fails and reaches the caller as a
		/// LogonException from the method's catch block.
		/// </summary>
		private IDataAccess data;
		
		/// <summary>
		/// 默认构造函数
		/// </summary>
		public LeaveHosLeechdomDetailDAO()
		{
		}
		/// <summary>
		/// 带参数的构造函数
		/// </summary>
		/// <param name="data">传入的接口数据对象</param>
		public LeaveHosLeechdomDetailDAO(IDataAccess data)
		{
		
			this.data = data;
		}
		#endregion
		
		#region 函数

		/// <summary>
		/// Inserts every row of the H_LEAVEHOSLEECHDOM_DETAIL table whatever its RowState, so
		/// unchanged or modified rows in that table are inserted too; if the table is absent the
		/// indexer returns null and the loop throws.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();
				sqlstruct.SqlString = "INSERT INTO H_LEAVEHOSLEECHDOM_DETAIL (INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,LEECHDOMNO,LEECHDOMBATCH,BUYPRICE,AMOUNT,WHOLESALEPRICE,MONEY,RETAILPRICE,STOREROOMID,OPERATEDATE,LEECHDOMSTATE) values (:INHOSID,:CURRENTINHOSMARK,:DETAILACCOUNTID,:LEECHDOMNO,:LEECHDOMBATCH,:BUYPRICE,:AMOUNT,:WHOLESALEPRICE,:MONEY,:RETAILPRICE,:STOREROOMID,:OPERATEDATE,:LEECHDOMSTATE)";
	
				// Placeholders follow the column order of the INSERT list, and each ParamField
				// names a placeholder and the column of the same name.
				sqlstruct.ParamFields = new ParamField[]{new ParamField(":INHOSID", "INHOSID"),new ParamField(":CURRENTINHOSMARK", "CURRENTINHOSMARK"),new ParamField(":DETAILACCOUNTID", "DETAILACCOUNTID"),new ParamField(":LEECHDOMNO", "LEECHDOMNO"),new ParamField(":LEECHDOMBATCH", "LEECHDOMBATCH"),new ParamField(":BUYPRICE", "BUYPRICE"),new ParamField(":AMOUNT", "AMOUNT"),new ParamField(":WHOLESALEPRICE", "WHOLESALEPRICE"),new ParamField(":MONEY", "MONEY"),new ParamField(":RETAILPRICE", "RETAILPRICE"),new ParamField(":STOREROOMID", "STOREROOMID"),new ParamField(":OPERATEDATE", "OPERATEDATE"),new ParamField(":LEECHDOMSTATE", "LEECHDOMSTATE")};
	
				int rowAffected;
				// The statement object is built once before the loop and reused for each row.
				foreach(DataRow dr in entityData.Tables["H_LEAVEHOSLEECHDOM_DETAIL"].Rows)
				{
					rowAffected = data.ExecuteNonQuery(dr, sqlstruct);
					// A row that affects nothing stops the loop; rows executed before it are not
					// undone here, and the thrown exception is wrapped again by the catch below.
					if (rowAffected == 0)
					{
						throw new LogonException("数据插入失败!");
					}
				}
			}
			catch(Exception e)
			{
				// The new exception keeps the message and nests the original, so a LogonException
				// raised inside the try ends up inside another LogonException.
				throw new LogonException(e.Message, e);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				int rowAffected = 0;
				SqlStruct sqlstruct = new SqlStruct();
				// GetChanges returns a copy holding only added, deleted and modified rows, so
				// unchanged rows are skipped and the RejectChanges call below does not touch
				// entityData. When nothing has changed it returns null, the table lookup throws,
				// and the caller receives a LogonException.
				foreach(DataRow dr in entityData.GetChanges().Tables["H_LEAVEHOSLEECHDOM_DETAIL"].Rows)
				{
					// No default branch is needed because the rows from GetChanges are in one of
					// these three states.
					switch(dr.RowState)
					{
						case DataRowState.Added :
							// Each branch sets both SqlString and ParamFields before executing, so
							// the shared SqlStruct never carries the previous row's statement.
							sqlstruct.SqlString = "INSERT INTO H_LEAVEHOSLEECHDOM_DETAIL (INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,LEECHDOMNO,LEECHDOMBATCH,BUYPRICE,AMOUNT,WHOLESALEPRICE,MONEY,RETAILPRICE,STOREROOMID,OPERATEDATE,LEECHDOMSTATE) values (:INHOSID,:CURRENTINHOSMARK,:DETAILACCOUNTID,:LEECHDOMNO,:LEECHDOMBATCH,:BUYPRICE,:AMOUNT,:WHOLESALEPRICE,:MONEY,:RETAILPRICE,:STOREROOMID,:OPERATEDATE,:LEECHDOMSTATE)";
							sqlstruct.ParamFields = new ParamField[]{new ParamField(":INHOSID", "INHOSID"),new ParamField(":CURRENTINHOSMARK", "CURRENTINHOSMARK"),new ParamField(":DETAILACCOUNTID", "DETAILACCOUNTID"),new ParamField(":LEECHDOMNO", "LEECHDOMNO"),new ParamField(":LEECHDOMBATCH", "LEECHDOMBATCH"),new ParamField(":BUYPRICE", "BUYPRICE"),new ParamField(":AMOUNT", "AMOUNT"),new ParamField(":WHOLESALEPRICE", "WHOLESALEPRICE"),new ParamField(":MONEY", "MONEY"),new ParamField(":RETAILPRICE", "RETAILPRICE"),new ParamField(":STOREROOMID", "STOREROOMID"),new ParamField(":OPERATEDATE", "OPERATEDATE"),new ParamField(":LEECHDOMSTATE", "LEECHDOMSTATE")};
							rowAffected = data.ExecuteNonQuery(dr, sqlstruct);
							if (rowAffected == 0)
							{
								throw new LogonException("数据插入失败!");
							}
							break;
						
						case DataRowState.Deleted :
							// Deletion here is keyed on patient, stay mark, detail account,
							// material number and batch, so only the row being processed is
							// removed.
							sqlstruct.SqlString = "DELETE FROM H_LEAVEHOSLEECHDOM_DETAIL WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMNO=:LEECHDOMNO AND LEECHDOMBATCH=:LEECHDOMBATCH";
							sqlstruct.ParamFields = new ParamField[]{new ParamField(":INHOSID", "INHOSID"),new ParamField(":CURRENTINHOSMARK", "CURRENTINHOSMARK"),new ParamField(":DETAILACCOUNTID", "DETAILACCOUNTID"),new ParamField(":LEECHDOMNO", "LEECHDOMNO"),new ParamField(":LEECHDOMBATCH", "LEECHDOMBATCH")};
							
							// The current values of a deleted row cannot be read, so RejectChanges
							// restores its original values on the copy before the five key columns
							// are bound; the copy's row state goes back to Unchanged.
							dr.RejectChanges();
							rowAffected = data.ExecuteNonQuery(dr, sqlstruct);
							if (rowAffected == 0)
							{
								throw new LogonException("数据删除失败!");
							}
							break;
						
						case DataRowState.Modified :
							// The trailing LEECHDOMSTATE=0 limits the update to rows whose stored
							// state is 0, while the SET clause writes the row's new state. If the
							// stored state is 2 and the five key values are the same, no row
							// matches, rowAffected is 0 and the whole call fails.
							sqlstruct.SqlString = "UPDATE H_LEAVEHOSLEECHDOM_DETAIL SET BUYPRICE=:BUYPRICE,AMOUNT=:AMOUNT,WHOLESALEPRICE=:WHOLESALEPRICE,MONEY=:MONEY,RETAILPRICE=:RETAILPRICE,STOREROOMID=:STOREROOMID,OPERATEDATE=:OPERATEDATE, LEECHDOMSTATE=:LEECHDOMSTATE WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMNO=:LEECHDOMNO AND LEECHDOMBATCH=:LEECHDOMBATCH AND LEECHDOMSTATE=0";
							// The eight SET values come first and the five key values last, in the
							// same order as the placeholders in the statement.
							sqlstruct.ParamFields = new ParamField[]{new ParamField(":BUYPRICE", "BUYPRICE"),new ParamField(":AMOUNT", "AMOUNT"),new ParamField(":WHOLESALEPRICE", "WHOLESALEPRICE"),new ParamField(":MONEY", "MONEY"),new ParamField(":RETAILPRICE", "RETAILPRICE"),new ParamField(":STOREROOMID", "STOREROOMID"),new ParamField(":OPERATEDATE", "OPERATEDATE"), new ParamField(":LEECHDOMSTATE", "LEECHDOMSTATE"), new ParamField(":INHOSID", "INHOSID"),new ParamField(":CURRENTINHOSMARK", "CURRENTINHOSMARK"),new ParamField(":DETAILACCOUNTID", "DETAILACCOUNTID"),new ParamField(":LEECHDOMNO", "LEECHDOMNO"),new ParamField(":LEECHDOMBATCH", "LEECHDOMBATCH")};
							rowAffected = data.ExecuteNonQuery(dr, sqlstruct);
							if (rowAffected == 0)
							{
								throw new LogonException("数据更新失败!");
							}
							break;
					}
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// Deletes by the single ID column, while the Deleted branch of updateEntity matches on the
		/// five key columns; every row in the table is sent whatever its RowState.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();
				sqlstruct.SqlString = "DELETE FROM H_LEAVEHOSLEECHDOM_DETAIL WHERE ID=:ID";
	
				sqlstruct.ParamFields = new ParamField[]{new ParamField(":ID", "ID")};
	
				int rowAffected;
				foreach(DataRow dr in entityData.Tables["H_LEAVEHOSLEECHDOM_DETAIL"].Rows)
				{
					rowAffected = data.ExecuteNonQuery(dr, sqlstruct);
					if (rowAffected == 0)
					{
						throw new LogonException("数据删除失败!");
					}
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 实现按主键查询方法,并返回数据集
		/// <param name="strKeyValue">主键值</param>
		/// </summary>
		/// 
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();
				string sqlSentence = "";
				QueryParameterCollection paramCollection;
	
				EntityData.His.Inpatient.LeaveHosLeechdomDetailData leaveHosLeechdomDetail = new EntityData.His.Inpatient.LeaveHosLeechdomDetailData();
	
				// The typed set is created before the query runs, so this method never returns
				// null.
				sqlSentence = "SELECT * from H_LEAVEHOSLEECHDOM_DETAIL WHERE ID=:ID";
				paramCollection = new QueryParameterCollection(1);
				paramCollection.Add(":ID", strKeyValue);
	
				data.ExecuteDataset(sqlSentence, paramCollection, leaveHosLeechdomDetail,"H_LEAVEHOSLEECHDOM_DETAIL");
	
				return leaveHosLeechdomDetail;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 实现按主键查询方法,并返回数据集
		/// <param name="KeyValue">主键值集合</param>
		/// </summary>
		/// 
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();
				string sqlSentence = "";
				QueryParameterCollection paramCollection;
	
				EntityData.His.Inpatient.LeaveHosLeechdomDetailData leaveHosLeechdomDetail = new EntityData.His.Inpatient.LeaveHosLeechdomDetailData();
	
				sqlSentence = "SELECT * FROM H_LEAVEHOSLEECHDOM_DETAIL WHERE ID=:ID";
				paramCollection = new QueryParameterCollection(1);
				// Only the first element is used as the ID and any later elements are ignored; an
				// empty list throws ArgumentOutOfRangeException, which is wrapped as a
				// LogonException.
				paramCollection.Add(":ID", KeyValue[0]);
				
				data.ExecuteDataset(sqlSentence, paramCollection, leaveHosLeechdomDetail,"H_LEAVEHOSLEECHDOM_DETAIL");
	
				return leaveHosLeechdomDetail;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 查询所有项目
		/// </summary>
		/// <returns></returns>
		public DataSet FindAll()
		{
			try
			{
				string sqlString = "SELECT * FROM H_LEAVEHOSLEECHDOM_DETAIL";

				LeaveHosLeechdomDetailData dataset = new LeaveHosLeechdomDetailData();

				// The whole table is loaded with the overload that takes no parameter collection.
				data.ExecuteDataset(sqlString, dataset,"H_LEAVEHOSLEECHDOM_DETAIL");

				return dataset;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 根据查询条件查到所有满足条件的数据
		/// </summary>
		/// <param name="strInHosID">住院ID</param>
		/// <returns></returns>
		public DataSet FindByInHosID(string strInHosID)
		{
			try
			{
				//编制根据病人住院ID查询低值材料明细表
				string sqlString = "SELECT * FROM H_LEAVEHOSLEECHDOM_DETAIL WHERE INHOSID = :INHOSID";


				QueryParameterCollection param = new QueryParameterCollection(1);
				// The filter has no CURRENTINHOSMARK, so rows from every stay recorded under this
				// inpatient ID are returned.
				param.Add(":INHOSID", strInHosID);

				// The result object is a LeaveHosChargeDetailData, and the rows are filled under
				// the H_LEAVEHOSLEECHDOM_DETAIL table name.
				EntityData.His.Inpatient.LeaveHosChargeDetailData dataset = new EntityData.His.Inpatient.LeaveHosChargeDetailData();
				data.ExecuteDataset(sqlString, param, dataset, "H_LEAVEHOSLEECHDOM_DETAIL");

				return dataset;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 根据医嘱号查找审核通过的低值材料
		/// </summary>
		/// <param name="inHosID"></param>
		/// <param name="detailAccountID"></param>
		/// <param name="leechdomState"></param>
		/// <returns></returns>
		public DataSet FindEcipeDetail(string inHosID, string detailAccountID, string leechdomState)
		{
			string sqlString;
			QueryParameterCollection paramCollection = null;
			EntityData.His.Inpatient.LeaveHosLeechdomDetailData EcipeDetailDataSet = new EntityData.His.Inpatient.LeaveHosLeechdomDetailData();

			try 
			{
				// The (string, int, string) overload below fixes the state at 0 and filters on one
				// stay. This overload ignores CURRENTINHOSMARK and takes the state from the
				// caller, so it spans every stay of the inpatient.
				sqlString = "SELECT A.INHOSID,A.CURRENTINHOSMARK,A.DETAILACCOUNTID,A.LEECHDOMNO,A.LEECHDOMBATCH,A.BUYPRICE,A.AMOUNT,"
					+ "A.WHOLESALEPRICE,A.MONEY,A.RETAILPRICE,A.STOREROOMID,A.OPERATEDATE,A.LEECHDOMSTATE FROM H_LEAVEHOSLEECHDOM_DETAIL "
					+ "A WHERE INHOSID=:INHOSID AND DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMSTATE=:LEECHDOMSTATE";
				paramCollection = new QueryParameterCollection(3);
				paramCollection.Add(":INHOSID", inHosID);
				paramCollection.Add(":DETAILACCOUNTID", detailAccountID);
				// leechdomState arrives as text and is bound as an integer, so "2" binds 2. Null
				// or non-numeric text throws before the query runs and reaches the caller as a
				// LogonException.
				paramCollection.Add(":LEECHDOMSTATE", int.Parse(leechdomState));

				data.ExecuteDataset(sqlString, paramCollection, EcipeDetailDataSet,"H_LEAVEHOSLEECHDOM_DETAIL");
				return EcipeDetailDataSet;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 查找中途结算后转入的治疗项目
		/// 先查INHOSID
		/// </summary>
		/// <param name="inHosID"></param>
		/// <param name="detailAccountID"></param>
		/// <returns></returns>
		public DataSet FindMidAccountEcipeDetail(string inHosID, string detailAccountID)
		{
			string sqlString;
			QueryParameterCollection paramCollection = null;
			EntityData.His.Inpatient.LeaveHosLeechdomDetailData EcipeDetailDataSet = new EntityData.His.Inpatient.LeaveHosLeechdomDetailData();

			try 
			{
				// Joins each detail row to H_BALANCE_RECORD on INHOSID and CURRENTINHOSMARK. A row
				// is kept only if its stay has a record with OPERATETYPE and MIDACCOUNTMARK both
				// 1, and only states 0 or 2 are kept. Without DISTINCT, a stay with two such
				// balance records returns each of its detail rows twice.
				sqlString = "SELECT H_LEAVEHOSLEECHDOM_DETAIL.INHOSID,H_LEAVEHOSLEECHDOM_DETAIL.CURRENTINHOSMARK,H_LEAVEHOSLEECHDOM_DETAIL.DETAILACCOUNTID," + 
					"H_LEAVEHOSLEECHDOM_DETAIL.LEECHDOMNO,H_LEAVEHOSLEECHDOM_DETAIL.LEECHDOMBATCH,H_LEAVEHOSLEECHDOM_DETAIL.BUYPRICE,H_LEAVEHOSLEECHDOM_DETAIL.AMOUNT,"
					+ "H_LEAVEHOSLEECHDOM_DETAIL.WHOLESALEPRICE,H_LEAVEHOSLEECHDOM_DETAIL.MONEY,H_LEAVEHOSLEECHDOM_DETAIL.RETAILPRICE,H_LEAVEHOSLEECHDOM_DETAIL.STOREROOMID,"
					+ "H_LEAVEHOSLEECHDOM_DETAIL.OPERATEDATE,H_LEAVEHOSLEECHDOM_DETAIL.LEECHDOMSTATE FROM H_LEAVEHOSLEECHDOM_DETAIL,"
					+ "H_BALANCE_RECORD "
					+ "WHERE H_LEAVEHOSLEECHDOM_DETAIL.INHOSID=:INHOSID AND DETAILACCOUNTID=:DETAILACCOUNTID AND (LEECHDOMSTATE=0 OR LEECHDOMSTATE=2) "
					+ "and H_BALANCE_RECORD.INHOSID = H_LEAVEHOSLEECHDOM_DETAIL.INHOSID AND "
					+ "H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOSLEECHDOM_DETAIL.CURRENTINHOSMARK AND "
					+ "H_BALANCE_RECORD.OPERATETYPE = 1 AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1";
				paramCollection = new QueryParameterCollection(2);
				paramCollection.Add(":INHOSID", inHosID);
				paramCollection.Add(":DETAILACCOUNTID", detailAccountID);

				data.ExecuteDataset(sqlString, paramCollection, EcipeDetailDataSet,"H_LEAVEHOSLEECHDOM_DETAIL");
				return EcipeDetailDataSet;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// Returns only state-0 rows of one stay, identified by inpatient ID plus CURRENTINHOSMARK.
		/// An int second argument selects this overload rather than the (string, string, string)
		/// one.
		/// </summary>
		public DataSet FindEcipeDetail(string inHosID, int CurrentInHosMark, string detailAccountID)
		{
			string sqlString;
			QueryParameterCollection paramCollection = null;
			EntityData.His.Inpatient.LeaveHosLeechdomDetailData EcipeDetailDataSet = new EntityData.His.Inpatient.LeaveHosLeechdomDetailData();

			try 
			{
				sqlString = "SELECT H_LEAVEHOSLEECHDOM_DETAIL.INHOSID,H_LEAVEHOSLEECHDOM_DETAIL.CURRENTINHOSMARK,H_LEAVEHOSLEECHDOM_DETAIL.DETAILACCOUNTID,H_LEAVEHOSLEECHDOM_DETAIL.LEECHDOMNO,H_LEAVEHOSLEECHDOM_DETAIL.LEECHDOMBATCH,"
					+ "H_LEAVEHOSLEECHDOM_DETAIL.BUYPRICE,H_LEAVEHOSLEECHDOM_DETAIL.AMOUNT,H_LEAVEHOSLEECHDOM_DETAIL.WHOLESALEPRICE,"
					+ "H_LEAVEHOSLEECHDOM_DETAIL.MONEY,H_LEAVEHOSLEECHDOM_DETAIL.RETAILPRICE,H_LEAVEHOSLEECHDOM_DETAIL.STOREROOMID,"
					+ "H_LEAVEHOSLEECHDOM_DETAIL.OPERATEDATE,H_LEAVEHOSLEECHDOM_DETAIL.LEECHDOMSTATE"
					+ " FROM H_LEAVEHOSLEECHDOM_DETAIL"
					+ " WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND DETAILACCOUNTID=:DETAILACCOUNTID"
					+ " AND LEECHDOMSTATE=0";
				paramCollection = new QueryParameterCollection(3);
				paramCollection.Add(":INHOSID", inHosID);
				paramCollection.Add(":CURRENTINHOSMARK", CurrentInHosMark);
				paramCollection.Add(":DETAILACCOUNTID", detailAccountID);

				data.ExecuteDataset(sqlString, paramCollection, EcipeDetailDataSet,"H_LEAVEHOSLEECHDOM_DETAIL");
				return EcipeDetailDataSet;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 取得StartDate和endDate期间，各个科室的低值、高值材料使用情况
		/// </summary>
		/// <param name="startDate"></param>
		/// <param name="endDate"></param>
		/// <returns></returns>
		public DataSet FindHLLMaterialsUse(DateTime startDate, DateTime endDate)
		{
			string sqlString;
			QueryParameterCollection paramCollection = null;

			try
			{
				DataSet dataSet = new DataSet();
				// Each UNION ALL branch totals MONEY per office in one charge table, and the outer
				// query adds the two totals. An office with 300 in H_INHOSCHARGE_DETAIL and 50 in
				// H_LEAVEHOSCHARGE_DETAIL gives one row with M = 350. UNION ALL also keeps two
				// equal branch totals, such as 100 and 100, that UNION would merge into one.
				sqlString = " SELECT OFFICE, SUM(M)M FROM "+
					" ( "+
						" SELECT C.OFFICE,SUM(A.MONEY)M "+
							" FROM H_INHOSCHARGE_DETAIL A,T_OFFICE C, D_SUMMARY_INFO D "+
							" WHERE  C.OFFICEID = A.BILLOFOFFICEID AND A.ITEMID =D.ITEMID "+
							" AND A.OPERATEDATE >= :startDate AND A.OPERATEDATE <=:endDate "+
							" AND D.REPORTITEM IN ('低值材料','高值材料') "+
							" AND A.BILLOFOFFICEID IN( "+
								" SELECT OFFICEID FROM T_OFFICE "+
									" WHERE (OFFICETYPE = '临床' OR OFFICETYPE = '手术' OR OFFICETYPE = '产房' " +
									" OR OFFICETYPE = '麻醉' OR OFFICETYPE = 'ICU') AND (SERVICEOBJECT = '住院病人' OR SERVICEOBJECT = '门诊和住院病人') "+
									" ORDER BY OFFICE "+
							" ) "+
							" GROUP BY C.OFFICE " +

						" UNION ALL "+

						" SELECT C.OFFICE,SUM(A.MONEY) M "+
							" FROM H_LEAVEHOSCHARGE_DETAIL A,T_OFFICE C, D_SUMMARY_INFO D "+
							" WHERE C.OFFICEID = A.BILLOFOFFICEID AND A.ITEMID=D.ITEMID "+
							" AND A.OPERATEDATE >= :startDate AND A.OPERATEDATE <=:endDate "+
							" AND D.REPORTITEM IN ('低值材料','高值材料') "+
							" AND A.BILLOFOFFICEID IN( "+
							" SELECT OFFICEID FROM T_OFFICE "+
							" WHERE (OFFICETYPE = '临床' OR OFFICETYPE = '手术' OR OFFICETYPE = '产房' " +
							" OR OFFICETYPE = '麻醉' OR OFFICETYPE = 'ICU') AND (SERVICEOBJECT = '住院病人' OR SERVICEOBJECT = '门诊和住院病人') "+
							" ORDER BY OFFICE "+
							" ) "+
							" GROUP BY C.OFFICE"+
					")T " +
						" GROUP BY OFFICE ";

				// Each named placeholder appears in both branches but is added once.
				paramCollection = new QueryParameterCollection();
				paramCollection.Add(":startDate", startDate);
				paramCollection.Add(":endDate", endDate);

				// The result is a plain DataSet with columns OFFICE and M, filled under the
				// H_LEAVEHOSLEECHDOM_DETAIL table name even though its rows come from other
				// tables.
				data.ExecuteDataset(sqlString, paramCollection, dataSet,"H_LEAVEHOSLEECHDOM_DETAIL");
				return dataSet;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 取得StartDate和endDate期间，该科室的低值、高值材料使用明细
		/// </summary>
		/// <param name="OfficeID"></param>
		/// <param name="startDate"></param>
		/// <param name="endDate"></param>
		/// <returns></returns>
		public DataSet FindHLLMaterialsUse(string OfficeID, DateTime startDate, DateTime endDate)
		{
			string sqlString;
			QueryParameterCollection paramCollection = null;

			try
			{
				DataSet dataSet = new DataSet();
				// Breaks one billing office's material charges down by inpatient, detail account,
				// charge item and report item. It sums within each charge table and then across
				// both, as the per-office overload does. T_OFFICE is joined on EXECOFFICEID while
				// the filter uses BILLOFOFFICEID, so a charge whose executing office has no
				// T_OFFICE row is left out; no T_OFFICE column is selected.
				sqlString = " SELECT INHOSID,DETAILACCOUNTID,CHARGEITEM ,REPORTITEM ,SUM(M)M "+
					" FROM "+
					" ( "+
					" SELECT A.INHOSID,A.DETAILACCOUNTID,D.CHARGEITEM ,D.REPORTITEM ,SUM(A.MONEY)M "+
					" FROM H_INHOSCHARGE_DETAIL A,T_OFFICE C, D_SUMMARY_INFO D "+
					" WHERE  C.OFFICEID = A.EXECOFFICEID AND A.ITEMID =D.ITEMID "+
					" AND A.OPERATEDATE >= :startDate AND A.OPERATEDATE <=:endDate "+
					" AND D.REPORTITEM IN ('低值材料','高值材料') "+
					" AND A.BILLOFOFFICEID =:OfficeID " +
					" GROUP BY A.INHOSID,A.DETAILACCOUNTID,D.CHARGEITEM ,D.REPORTITEM "+

					" UNION ALL "+

					" SELECT A.INHOSID,A.DETAILACCOUNTID,D.CHARGEITEM ,D.REPORTITEM ,SUM(A.MONEY)M "+
					" FROM H_LEAVEHOSCHARGE_DETAIL A,T_OFFICE C, D_SUMMARY_INFO D "+
					" WHERE C.OFFICEID = A.EXECOFFICEID AND A.ITEMID=D.ITEMID "+
					" AND A.OPERATEDATE >= :startDate AND A.OPERATEDATE <=:endDate "+
					" AND D.REPORTITEM IN ('低值材料','高值材料') "+
					" AND A.BILLOFOFFICEID =:OfficeID " +
					" GROUP BY A.INHOSID,A.DETAILACCOUNTID,D.CHARGEITEM ,D.REPORTITEM"+
					")T " +
					" GROUP BY INHOSID,DETAILACCOUNTID,CHARGEITEM ,REPORTITEM ";

				paramCollection = new QueryParameterCollection();
				paramCollection.Add(":startDate", startDate);
				paramCollection.Add(":endDate", endDate);
				// OfficeID is compared with BILLOFOFFICEID in both branches.
				paramCollection.Add(":OfficeID", OfficeID);

				data.ExecuteDataset(sqlString, paramCollection, dataSet,"H_LEAVEHOSLEECHDOM_DETAIL");
				return dataSet;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		#endregion
	}
}
