/*
 * Stores and reads medicare settlement rows of I_BALANCE_RECORD through the IDataAccess held in
 * the data field, and builds several reports over other billing and inpatient tables. Bulk writes
 * take a DataSet whose table is named I_BALANCE_RECORD and run one parameterized statement per
 * row. Lookups fill a typed I_BALANCE_RECORDData or a plain DataSet. The instance must be built
 * with an IDataAccess before any method is called. Every method except UpdateMedicareInfo catches
 * any exception and rethrows it as a LogonException that carries the inner message and the
 * original exception.
 */
namespace EntityDAO.His.Medicare
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Data.OracleClient;
	using Sylatro.Data;
	using Sylatro.ExceptionManagement;
	using Sylatro.Framework;

	using EntityData.His;
	using EntityData.His.Medicare;

	/// <summary>
	/// Holds no state besides the data-access object, so one instance can serve any number of calls
	/// in sequence.
	/// </summary>
	public class MIBalanceRecordDAO : IEntityDAO
	{
		/// <summary>
		/// Every statement in the class goes through this object; it is set only by the second
		/// constructor.
		/// </summary>
		private IDataAccess data;

		/// <summary>
		/// Leaves data null, so any later query fails with a NullReferenceException, which most
		/// methods rewrap as LogonException.
		/// </summary>
		public MIBalanceRecordDAO()
		{
		}
		
		public MIBalanceRecordDAO(IDataAccess data)
		{
			// The caller owns this data-access object; the class only stores the reference and
			// runs statements through it.
			this.data = data;
		}
	    #region IEntityDAO 成员
        /// <summary>
		/// 增加程序
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				// The column list has 45 entries. PREPAY0 sits between PREPAY9 and PREPAY10, and
				// the values list repeats that order placeholder for placeholder.
				sqlStruct.SqlString = "INSERT INTO I_BALANCE_RECORD (BALANCEID,MEDICARETYPE,REGISTERTIMES,INVOICEID,CLINICTYPE,TRANTYPE,BALANCESIGN,REFUNDSIGN,REGISTERNO,CARDNO,MEDREGISTERNO,MEDTRADENO,MEDORDERNO,OPERATORID,MEDTYPE,PERSONTYPE,MEDICARENO,OPERATEDATE,ACCOUNTBALANCE,CASHPAY,ACCOUNTPAY,MEDICAREPAY,SICKNO,SICKNAME,PREPAY1,PREPAY2,PREPAY3,PREPAY4,PREPAY5,PREPAY6,PREPAY7,PREPAY8,PREPAY9,PREPAY0,PREPAY10,PREPAY11,PREPAY12,PREPAY13,PREPAY14,PREPAY15,PREPAY16,PREPAY17,PREPAY18,PREPAY19,PREPAY20) values (@BALANCEID,@MEDICARETYPE,@REGISTERTIMES,@INVOICEID,@CLINICTYPE,@TRANTYPE,@BALANCESIGN,@REFUNDSIGN,@REGISTERNO,@CARDNO,@MEDREGISTERNO,@MEDTRADENO,@MEDORDERNO,@OPERATORID,@MEDTYPE,@PERSONTYPE,@MEDICARENO,@OPERATEDATE,@ACCOUNTBALANCE,@CASHPAY,@ACCOUNTPAY,@MEDICAREPAY,@SICKNO,@SICKNAME,@PREPAY1,@PREPAY2,@PREPAY3,@PREPAY4,@PREPAY5,@PREPAY6,@PREPAY7,@PREPAY8,@PREPAY9,@PREPAY0,@PREPAY10,@PREPAY11,@PREPAY12,@PREPAY13,@PREPAY14,@PREPAY15,@PREPAY16,@PREPAY17,@PREPAY18,@PREPAY19,@PREPAY20)";
				// Each ParamField pairs an @-placeholder in the SQL with a same-named column of
				// the row that is passed with it, so the row's columns must match these names.
				sqlStruct.ParamFields = new ParamField[]{
				new ParamField("@BALANCEID", "BALANCEID"),
				new ParamField("@MEDICARETYPE", "MEDICARETYPE"),
				new ParamField("@REGISTERTIMES", "REGISTERTIMES"),
				new ParamField("@INVOICEID", "INVOICEID"),
				new ParamField("@CLINICTYPE", "CLINICTYPE"),
				new ParamField("@TRANTYPE", "TRANTYPE"),
				new ParamField("@BALANCESIGN", "BALANCESIGN"),
				new ParamField("@REFUNDSIGN", "REFUNDSIGN"),
				new ParamField("@REGISTERNO", "REGISTERNO"),
				new ParamField("@CARDNO", "CARDNO"),
				new ParamField("@MEDREGISTERNO", "MEDREGISTERNO"),
				new ParamField("@MEDTRADENO", "MEDTRADENO"),
				new ParamField("@MEDORDERNO", "MEDORDERNO"),
				new ParamField("@OPERATORID", "OPERATORID"),
				new ParamField("@MEDTYPE", "MEDTYPE"),
				new ParamField("@PERSONTYPE", "PERSONTYPE"),
				new ParamField("@MEDICARENO", "MEDICARENO"),
				new ParamField("@OPERATEDATE", "OPERATEDATE"),
				new ParamField("@ACCOUNTBALANCE", "ACCOUNTBALANCE"),
				new ParamField("@CASHPAY", "CASHPAY"),
				new ParamField("@ACCOUNTPAY", "ACCOUNTPAY"),
				new ParamField("@MEDICAREPAY", "MEDICAREPAY"),
				new ParamField("@SICKNO", "SICKNO"),
				new ParamField("@SICKNAME", "SICKNAME"),
				new ParamField("@PREPAY1", "PREPAY1"),
				new ParamField("@PREPAY2", "PREPAY2"),
				new ParamField("@PREPAY3", "PREPAY3"),
				new ParamField("@PREPAY4", "PREPAY4"),
				new ParamField("@PREPAY5", "PREPAY5"),
				new ParamField("@PREPAY6", "PREPAY6"),
				new ParamField("@PREPAY7", "PREPAY7"),
				new ParamField("@PREPAY8", "PREPAY8"),
				new ParamField("@PREPAY9", "PREPAY9"),
				new ParamField("@PREPAY0", "PREPAY0"),
				new ParamField("@PREPAY10", "PREPAY10"),
				new ParamField("@PREPAY11", "PREPAY11"),
				new ParamField("@PREPAY12", "PREPAY12"),
				new ParamField("@PREPAY13", "PREPAY13"),
				new ParamField("@PREPAY14", "PREPAY14"),
				new ParamField("@PREPAY15", "PREPAY15"),
				new ParamField("@PREPAY16", "PREPAY16"),
				new ParamField("@PREPAY17", "PREPAY17"),
				new ParamField("@PREPAY18", "PREPAY18"),
				new ParamField("@PREPAY19", "PREPAY19"),
				new ParamField("@PREPAY20", "PREPAY20")
									};
				// Every row in the table is inserted whatever its RowState, so rows must not
				// already exist in the database. If the DataSet has no table with this name, the
				// indexer yields null and the resulting exception comes back as a LogonException.
				foreach (DataRow myRow in entityData.Tables["I_BALANCE_RECORD"].Rows)
				{
					//执行插入
					this.data.ExecuteNonQuery(myRow, sqlStruct);
				}
			}
			catch (Exception e)
			{
				// Only the message and the inner exception survive; callers see a LogonException
				// whatever the data layer threw.
				throw new LogonException(e.Message,e);

			}
		}
		/// <summary>
		/// 更新程序
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				// One SqlStruct is reused for every changed row; each case sets both SqlString and
				// ParamFields before the statement runs, so no statement carries over from the
				// previous row.
				SqlStruct sqlStruct = new SqlStruct();

				// GetChanges returns a copy that holds only pending rows, or null when nothing has
				// changed. With no changes, the null dereference here surfaces as a LogonException
				// rather than as a silent no-op.
				foreach (DataRow changedRow in entityData.GetChanges().Tables["I_BALANCE_RECORD"].Rows)
				{
					switch (changedRow.RowState)
					{
						// A row added in memory is written with the same 45-column insert that
						// insertEntity uses.
						case DataRowState.Added:
							//数据操作类型为新增
							sqlStruct.SqlString = "INSERT INTO I_BALANCE_RECORD (BALANCEID,MEDICARETYPE,REGISTERTIMES,INVOICEID,CLINICTYPE,TRANTYPE,BALANCESIGN,REFUNDSIGN,REGISTERNO,CARDNO,MEDREGISTERNO,MEDTRADENO,MEDORDERNO,OPERATORID,MEDTYPE,PERSONTYPE,MEDICARENO,OPERATEDATE,ACCOUNTBALANCE,CASHPAY,ACCOUNTPAY,MEDICAREPAY,SICKNO,SICKNAME,PREPAY1,PREPAY2,PREPAY3,PREPAY4,PREPAY5,PREPAY6,PREPAY7,PREPAY8,PREPAY9,PREPAY0,PREPAY10,PREPAY11,PREPAY12,PREPAY13,PREPAY14,PREPAY15,PREPAY16,PREPAY17,PREPAY18,PREPAY19,PREPAY20) values (@BALANCEID,@MEDICARETYPE,@REGISTERTIMES,@INVOICEID,@CLINICTYPE,@TRANTYPE,@BALANCESIGN,@REFUNDSIGN,@REGISTERNO,@CARDNO,@MEDREGISTERNO,@MEDTRADENO,@MEDORDERNO,@OPERATORID,@MEDTYPE,@PERSONTYPE,@MEDICARENO,@OPERATEDATE,@ACCOUNTBALANCE,@CASHPAY,@ACCOUNTPAY,@MEDICAREPAY,@SICKNO,@SICKNAME,@PREPAY1,@PREPAY2,@PREPAY3,@PREPAY4,@PREPAY5,@PREPAY6,@PREPAY7,@PREPAY8,@PREPAY9,@PREPAY0,@PREPAY10,@PREPAY11,@PREPAY12,@PREPAY13,@PREPAY14,@PREPAY15,@PREPAY16,@PREPAY17,@PREPAY18,@PREPAY19,@PREPAY20)";
							sqlStruct.ParamFields = new ParamField[]{
							 new ParamField("@BALANCEID", "BALANCEID"),
							new ParamField("@MEDICARETYPE", "MEDICARETYPE"),
							new ParamField("@REGISTERTIMES", "REGISTERTIMES"),
							new ParamField("@INVOICEID", "INVOICEID"),
							new ParamField("@CLINICTYPE", "CLINICTYPE"),
							new ParamField("@TRANTYPE", "TRANTYPE"),
							new ParamField("@BALANCESIGN", "BALANCESIGN"),
							new ParamField("@REFUNDSIGN", "REFUNDSIGN"),
							new ParamField("@REGISTERNO", "REGISTERNO"),
							new ParamField("@CARDNO", "CARDNO"),
							new ParamField("@MEDREGISTERNO", "MEDREGISTERNO"),
							new ParamField("@MEDTRADENO", "MEDTRADENO"),
							new ParamField("@MEDORDERNO", "MEDORDERNO"),
							new ParamField("@OPERATORID", "OPERATORID"),
							new ParamField("@MEDTYPE", "MEDTYPE"),
							new ParamField("@PERSONTYPE", "PERSONTYPE"),
							new ParamField("@MEDICARENO", "MEDICARENO"),
							new ParamField("@OPERATEDATE", "OPERATEDATE"),
							new ParamField("@ACCOUNTBALANCE", "ACCOUNTBALANCE"),
							new ParamField("@CASHPAY", "CASHPAY"),
							new ParamField("@ACCOUNTPAY", "ACCOUNTPAY"),
							new ParamField("@MEDICAREPAY", "MEDICAREPAY"),
							new ParamField("@SICKNO", "SICKNO"),
							new ParamField("@SICKNAME", "SICKNAME"),
							new ParamField("@PREPAY1", "PREPAY1"),
							new ParamField("@PREPAY2", "PREPAY2"),
							new ParamField("@PREPAY3", "PREPAY3"),
							new ParamField("@PREPAY4", "PREPAY4"),
							new ParamField("@PREPAY5", "PREPAY5"),
							new ParamField("@PREPAY6", "PREPAY6"),
							new ParamField("@PREPAY7", "PREPAY7"),
							new ParamField("@PREPAY8", "PREPAY8"),
							new ParamField("@PREPAY9", "PREPAY9"),
							new ParamField("@PREPAY0", "PREPAY0"),
							new ParamField("@PREPAY10", "PREPAY10"),
							new ParamField("@PREPAY11", "PREPAY11"),
							new ParamField("@PREPAY12", "PREPAY12"),
							new ParamField("@PREPAY13", "PREPAY13"),
							new ParamField("@PREPAY14", "PREPAY14"),
							new ParamField("@PREPAY15", "PREPAY15"),
							new ParamField("@PREPAY16", "PREPAY16"),
							new ParamField("@PREPAY17", "PREPAY17"),
							new ParamField("@PREPAY18", "PREPAY18"),
							new ParamField("@PREPAY19", "PREPAY19"),
							new ParamField("@PREPAY20", "PREPAY20")
											};
							break;
						// Deleted rows are removed by the pair BALANCEID and TRANTYPE, which the
						// whole class treats as the row's key.
						case DataRowState.Deleted:
							//数据操作类型为删除
							sqlStruct.SqlString="DELETE FROM I_BALANCE_RECORD WHERE BALANCEID=@BALANCEID AND TRANTYPE=@TRANTYPE";
							sqlStruct.ParamFields = new ParamField[]{
							new ParamField("@BALANCEID", "BALANCEID"),
							new ParamField("@TRANTYPE", "TRANTYPE")
							                                       };
							// ADO.NET throws when the current values of a Deleted row are read.
							// Rejecting the change restores the row's original values so that
							// BALANCEID and TRANTYPE can be bound. This acts on the GetChanges
							// copy, so the caller's DataSet still shows the row as deleted.
							changedRow.RejectChanges();
							break;
						case DataRowState.Modified:
							// Every non-key column is overwritten from the row, and the row is
							// located by BALANCEID and TRANTYPE. Neither key column is in the SET
							// list; updateBalanceID is the method that changes BALANCEID.
							sqlStruct.SqlString = "UPDATE I_BALANCE_RECORD SET MEDICARETYPE=@MEDICARETYPE,REGISTERTIMES=@REGISTERTIMES,INVOICEID=@INVOICEID,CLINICTYPE=@CLINICTYPE,BALANCESIGN=@BALANCESIGN,REFUNDSIGN=@REFUNDSIGN,REGISTERNO=@REGISTERNO,CARDNO=@CARDNO,MEDREGISTERNO=@MEDREGISTERNO,MEDTRADENO=@MEDTRADENO,MEDORDERNO=@MEDORDERNO,OPERATORID=@OPERATORID,MEDTYPE=@MEDTYPE,PERSONTYPE=@PERSONTYPE,MEDICARENO=@MEDICARENO,OPERATEDATE=@OPERATEDATE,ACCOUNTBALANCE=@ACCOUNTBALANCE,CASHPAY=@CASHPAY,ACCOUNTPAY=@ACCOUNTPAY,MEDICAREPAY=@MEDICAREPAY,SICKNO=@SICKNO,SICKNAME=@SICKNAME,PREPAY1=@PREPAY1,PREPAY2=@PREPAY2,PREPAY3=@PREPAY3,PREPAY4=@PREPAY4,PREPAY5=@PREPAY5,PREPAY6=@PREPAY6,PREPAY7=@PREPAY7,PREPAY8=@PREPAY8,PREPAY9=@PREPAY9,PREPAY0=@PREPAY0,PREPAY10=@PREPAY10,PREPAY11=@PREPAY11,PREPAY12=@PREPAY12,PREPAY13=@PREPAY13,PREPAY14=@PREPAY14,PREPAY15=@PREPAY15,PREPAY16=@PREPAY16,PREPAY17=@PREPAY17,PREPAY18=@PREPAY18,PREPAY19=@PREPAY19,PREPAY20=@PREPAY20 WHERE BALANCEID=@BALANCEID AND TRANTYPE=@TRANTYPE";
							// BALANCEID and TRANTYPE appear in the middle of this list only to
							// feed the WHERE clause.
							sqlStruct.ParamFields = new ParamField[]{
							new ParamField("@MEDICARETYPE", "MEDICARETYPE"),
							new ParamField("@REGISTERTIMES", "REGISTERTIMES"),
							new ParamField("@INVOICEID", "INVOICEID"),
							new ParamField("@CLINICTYPE", "CLINICTYPE"),
							new ParamField("@BALANCESIGN", "BALANCESIGN"),
							new ParamField("@REFUNDSIGN", "REFUNDSIGN"),
							new ParamField("@REGISTERNO", "REGISTERNO"),
							new ParamField("@CARDNO", "CARDNO"),
							new ParamField("@MEDREGISTERNO", "MEDREGISTERNO"),
							new ParamField("@MEDTRADENO", "MEDTRADENO"),
							new ParamField("@MEDORDERNO", "MEDORDERNO"),
							new ParamField("@OPERATORID", "OPERATORID"),
							new ParamField("@MEDTYPE", "MEDTYPE"),
							new ParamField("@PERSONTYPE", "PERSONTYPE"),
							new ParamField("@MEDICARENO", "MEDICARENO"),
							new ParamField("@OPERATEDATE", "OPERATEDATE"),
							new ParamField("@ACCOUNTBALANCE", "ACCOUNTBALANCE"),
							new ParamField("@CASHPAY", "CASHPAY"),
							new ParamField("@ACCOUNTPAY", "ACCOUNTPAY"),
							new ParamField("@MEDICAREPAY", "MEDICAREPAY"),
							new ParamField("@BALANCEID", "BALANCEID"),
							new ParamField("@TRANTYPE", "TRANTYPE"),
							new ParamField("@SICKNO", "SICKNO"),
							new ParamField("@SICKNAME", "SICKNAME"),
							new ParamField("@PREPAY1", "PREPAY1"),
							new ParamField("@PREPAY2", "PREPAY2"),
							new ParamField("@PREPAY3", "PREPAY3"),
							new ParamField("@PREPAY4", "PREPAY4"),
							new ParamField("@PREPAY5", "PREPAY5"),
							new ParamField("@PREPAY6", "PREPAY6"),
							new ParamField("@PREPAY7", "PREPAY7"),
							new ParamField("@PREPAY8", "PREPAY8"),
							new ParamField("@PREPAY9", "PREPAY9"),
							new ParamField("@PREPAY0", "PREPAY0"),
							new ParamField("@PREPAY10", "PREPAY10"),
							new ParamField("@PREPAY11", "PREPAY11"),
							new ParamField("@PREPAY12", "PREPAY12"),
							new ParamField("@PREPAY13", "PREPAY13"),
							new ParamField("@PREPAY14", "PREPAY14"),
							new ParamField("@PREPAY15", "PREPAY15"),
							new ParamField("@PREPAY16", "PREPAY16"),
							new ParamField("@PREPAY17", "PREPAY17"),
							new ParamField("@PREPAY18", "PREPAY18"),
							new ParamField("@PREPAY19", "PREPAY19"),
							new ParamField("@PREPAY20", "PREPAY20")
											};
							break;
					}
                    //执行更新操作
					this.data.ExecuteNonQuery(changedRow, sqlStruct);
				}
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e);

			}   
		}
		/// <summary>
		/// 删除程序
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				// Deletes by the same composite key as the Deleted branch of updateEntity.
				sqlStruct.SqlString="DELETE FROM I_BALANCE_RECORD WHERE BALANCEID=@BALANCEID AND TRANTYPE=@TRANTYPE";
				sqlStruct.ParamFields = new ParamField[]{
				new ParamField("@BALANCEID", "BALANCEID"),
				new ParamField("@TRANTYPE", "TRANTYPE")
														};
				// Every row in the table is deleted whatever its RowState, so the caller only
				// needs rows that carry the key values, not rows marked as deleted.
				foreach (DataRow myRow in entityData.Tables["I_BALANCE_RECORD"].Rows)
				{
                    //执行删除操作
					this.data.ExecuteNonQuery(myRow, sqlStruct);
				}
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 按照主键查询
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql="";
                I_BALANCE_RECORDData myDataSet;
				// The typed dataset is filled into its I_BALANCE_RECORD table, so callers can use
				// its typed columns.
				myDataSet = new I_BALANCE_RECORDData();
				// Only BALANCEID is matched. Because the other statements key on BALANCEID plus
				// TRANTYPE, this can return several rows, one per TRANTYPE.
				strSql="SELECT * from I_BALANCE_RECORD WHERE "+"BALANCEID=@BALANCEID";
				QueryParameterCollection myQueryParameterCollection =
                    new QueryParameterCollection(1);
				myQueryParameterCollection.Add("@BALANCEID", strKeyValue);
				this.data.ExecuteDataset(strSql, myQueryParameterCollection, myDataSet, "I_BALANCE_RECORD");
				return myDataSet;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		

		/// <summary>
		/// 按照主键查询
		/// </summary>
		/// <param name="KeyValue">主键值</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                I_BALANCE_RECORDData myDataSet;
                myDataSet = new I_BALANCE_RECORDData();
                // Matches the full composite key, so at most the single row that update and delete
                // address is returned.
                strSql = "SELECT * from I_BALANCE_RECORD WHERE " + "BALANCEID=@BALANCEID AND TRANTYPE=@TRANTYPE";
                QueryParameterCollection myQueryParameterCollection =
                    new QueryParameterCollection(2);
                // Element 0 must be the BALANCEID and element 1 the TRANTYPE. A list with fewer
                // than two items throws ArgumentOutOfRangeException, which is wrapped; extra items
                // are ignored.
                myQueryParameterCollection.Add("@BALANCEID", KeyValue[0]);
                myQueryParameterCollection.Add("@TRANTYPE", KeyValue[1]);
                this.data.ExecuteDataset(strSql, myQueryParameterCollection, myDataSet, "I_BALANCE_RECORD");
                return myDataSet;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion
		#region 特殊用程序
		/// <summary>
		/// 按票据号获取收费记录
		/// </summary>
		/// <param name="strKeyValue">票据号</param>
		/// <returns></returns>
		public DataSet FindByBalanceID(Object strKeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql="";
				I_BALANCE_RECORDData myDataSet;
				myDataSet = new I_BALANCE_RECORDData();
				// Runs exactly the same query as FindByPrimaryKey(Object), so it returns every
				// TRANTYPE row for the BALANCEID.
				strSql="SELECT * from I_BALANCE_RECORD WHERE "+"BALANCEID=@BALANCEID";
				QueryParameterCollection myQueryParameterCollection =
					new QueryParameterCollection(1);
				myQueryParameterCollection.Add("@BALANCEID", strKeyValue);
				this.data.ExecuteDataset(strSql, myQueryParameterCollection, myDataSet, "I_BALANCE_RECORD");
				return myDataSet;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 按医保号、门诊号和类型判断
		/// </summary>
		/// <param name="MedicareNo"></param>
		/// <param name="ClinicType">门诊类型</param>
		/// <param name="BalanceSign">收费结退标志</param>
		/// <returns></returns>
		public DataSet FindByMedicareNo(string MedicareNo,int ClinicType,int BalanceSign)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql;
				I_BALANCE_RECORDData myDataSet;
				myDataSet = new I_BALANCE_RECORDData();
				// All three conditions must hold. ClinicType and BalanceSign are bound as
				// integers, so callers pass the numeric codes stored in those columns.
				strSql="SELECT * from I_BALANCE_RECORD WHERE "+"MEDICARENO=@MEDICARENO AND CLINICTYPE=@CLINICTYPE AND BALANCESIGN=@BALANCESIGN";
				QueryParameterCollection myQueryParameterCollection =
					new QueryParameterCollection(3);
				myQueryParameterCollection.Add("@MEDICARENO", MedicareNo);
				myQueryParameterCollection.Add("@CLINICTYPE", ClinicType);
				myQueryParameterCollection.Add("@BALANCESIGN", BalanceSign);
				this.data.ExecuteDataset(strSql, myQueryParameterCollection, myDataSet, "I_BALANCE_RECORD");
				return myDataSet;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 按住院号、类型判断
		/// </summary>
		/// <param name="InHosID"></param>
		/// <param name="ClinicType">门诊类型</param>
		/// <param name="BalanceSign">收费结退标志</param>
		/// <returns></returns>
		public DataSet FindInHosInfoByInHosID(string InHosID,int ClinicType,int BalanceSign)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql;
				I_BALANCE_RECORDData myDataSet;
				myDataSet = new I_BALANCE_RECORDData();
				// The InHosID argument is compared with the REGISTERNO column; apart from that
				// column, the filter matches FindByMedicareNo.
				strSql="SELECT * from I_BALANCE_RECORD WHERE "+"REGISTERNO=@REGISTERNO AND CLINICTYPE=@CLINICTYPE AND BALANCESIGN=@BALANCESIGN";
				QueryParameterCollection myQueryParameterCollection =
					new QueryParameterCollection(3);
				myQueryParameterCollection.Add("@REGISTERNO", InHosID);
				myQueryParameterCollection.Add("@CLINICTYPE", ClinicType);
				myQueryParameterCollection.Add("@BALANCESIGN", BalanceSign);
				this.data.ExecuteDataset(strSql, myQueryParameterCollection, myDataSet, "I_BALANCE_RECORD");
				return myDataSet;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		
		//按照票据号(BALANCEID)更新
		public void updateBalanceID(Object strOldValue, Object strNewValue)
		{
			try
			{
				// Renames the BALANCEID on every row that has the old value, whatever its
				// TRANTYPE, so all transaction rows of one settlement move together.
				string sqlStr = "UPDATE I_Balance_Record"
					+ " SET BALANCEID=@BALANCEIDnewvalue WHERE BALANCEID=@BALANCEID";

				QueryParameterCollection myQueryParameterCollection =
					new QueryParameterCollection(2);
				// The new value gets its own placeholder because the old value is still needed by
				// the WHERE clause.
				myQueryParameterCollection.Add("@BALANCEIDnewvalue", strNewValue);
				myQueryParameterCollection.Add("@BALANCEID", strOldValue);

				int iResult =this.data.  ExecuteNonQuery(sqlStr, myQueryParameterCollection);

				// No matching row counts as a failure. This exception is itself caught by the
				// catch below and rewrapped, so the final message has the prefix followed by this
				// text.
				if (iResult == 0)
				{
					throw new LogonException("更新BALANCEID失败");
				}
			}
			catch (Exception e)
			{
				throw new LogonException("更新BALANCEID失败！原因：\r\n" + e.Message, e);
			}

		}
		// 按照BalanceID，单据ID删除
		public void deleteBalanceID(Object strBalanceID)
		{
			try
			{
				// Removes every row with this BALANCEID, whatever its TRANTYPE.
				string sqlStr = "DELETE FROM I_Balance_Record"
					+ " WHERE "
					+ " BALANCEID=@BALANCEID";

				QueryParameterCollection myQueryParameterCollection =
					new QueryParameterCollection(1);

				myQueryParameterCollection.Add("@BALANCEID", strBalanceID);

				int iResult =this.data.  ExecuteNonQuery(sqlStr, myQueryParameterCollection);

				// A count of 0 or 1 is accepted, so deleting a missing id is not an error. For
				// example, two rows that share the BALANCEID but differ in TRANTYPE give a count
				// of 2 and raise the exception, after the delete statement has already run.
				if ((iResult == 0) || ( iResult == 1))
				{
					
				}
				else
				{
					throw new LogonException("删除BALANCEID失败,");
				}
			}
			catch (Exception e)
			{
				throw new LogonException("删除BALANCEID失败！原因：\r\n" + e.Message, e);
			}
		}

		/// <summary>
		/// 按照住院号查询医保临时记录
		/// </summary>
		/// <param name="InHosID"></param>
		/// <returns></returns> 
		public DataSet FindLastFee(string InHosID)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql;
				DataSet myDataSet;
				myDataSet = new DataSet();
				// Reads I_TEMP instead of the balance table and fills an untyped DataSet under the
				// table name I_TEMP, so callers must index the result by that name.
				strSql="SELECT I_TEMP.* FROM I_TEMP WHERE INHOSID=@INHOSID ";
				QueryParameterCollection myQueryParameterCollection =new QueryParameterCollection(3);
				myQueryParameterCollection.Add("@INHOSID", InHosID);
				this.data.ExecuteDataset(strSql, myQueryParameterCollection, myDataSet, "I_TEMP");
				return myDataSet;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 判断该住院号(inhosid)和住院次数(inhostimes)是否已经结算
		/// </summary>
		/// <param name="inhosid"></param>
		/// <param name="inhostimes"></param>
		/// <returns></returns> 
		public DataSet IsSeted(string inhosid,string inhostimes)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql="";
				I_BALANCE_RECORDData myDataSet;
				myDataSet = new I_BALANCE_RECORDData();
				// A settlement is identified here by stay number and visit count; callers can take
				// a non-empty table as meaning that a record exists for that stay.
				strSql="SELECT * from I_BALANCE_RECORD WHERE "+"REGISTERNO=@INHOSID and REGISTERTIMES=@INHOSTIMES";
				QueryParameterCollection myQueryParameterCollection =
					new QueryParameterCollection(2);
				myQueryParameterCollection.Add("@INHOSID", inhosid);
				// The visit count arrives as a string and is converted before binding, so "3"
				// binds as 3. A null string converts to 0, and non-numeric text throws
				// FormatException, which is wrapped as LogonException.
				myQueryParameterCollection.Add("@INHOSTIMES", Convert.ToInt32(inhostimes));
				this.data.ExecuteDataset(strSql, myQueryParameterCollection, myDataSet, "I_BALANCE_RECORD");
				return myDataSet;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 更新医保
		/// </summary>
		/// <param name="entityData"></param>
		public void updateSetInfo(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				// Every pending row is run through the same UPDATE whatever its RowState;
				// GetChanges returning null when nothing changed ends in a LogonException.
				foreach (DataRow changedRow in entityData.GetChanges().Tables["I_BALANCE_RECORD"].Rows)
				{
					// Rows are matched by REGISTERNO and REGISTERTIMES rather than by BALANCEID,
					// so every balance record of that stay and visit receives the same values. Of
					// the PREPAY columns, only PREPAY1 to PREPAY3 are written.
					sqlStruct.SqlString = "UPDATE I_BALANCE_RECORD SET MEDICARETYPE=@MEDICARETYPE,REGISTERTIMES=@REGISTERTIMES,INVOICEID=@INVOICEID,CLINICTYPE=@CLINICTYPE,BALANCESIGN=@BALANCESIGN,REFUNDSIGN=@REFUNDSIGN,REGISTERNO=@REGISTERNO,CARDNO=@CARDNO,MEDREGISTERNO=@MEDREGISTERNO,MEDTRADENO=@MEDTRADENO,MEDORDERNO=@MEDORDERNO,OPERATORID=@OPERATORID,MEDTYPE=@MEDTYPE,PERSONTYPE=@PERSONTYPE,MEDICARENO=@MEDICARENO,OPERATEDATE=@OPERATEDATE,ACCOUNTBALANCE=@ACCOUNTBALANCE,CASHPAY=@CASHPAY,ACCOUNTPAY=@ACCOUNTPAY,MEDICAREPAY=@MEDICAREPAY,PREPAY1=@PREPAY1,PREPAY2=@PREPAY2,PREPAY3=@PREPAY3,SICKNO=@SICKNO,SICKNAME=@SICKNAME WHERE REGISTERNO=@REGISTERNO AND REGISTERTIMES=@REGISTERTIMES";
					sqlStruct.ParamFields = new ParamField[]{
					new ParamField("@MEDICARETYPE", "MEDICARETYPE"),
					new ParamField("@REGISTERTIMES", "REGISTERTIMES"),
					new ParamField("@INVOICEID", "INVOICEID"),
					new ParamField("@CLINICTYPE", "CLINICTYPE"),
					new ParamField("@BALANCESIGN", "BALANCESIGN"),
					new ParamField("@REFUNDSIGN", "REFUNDSIGN"),
					new ParamField("@REGISTERNO", "REGISTERNO"),
					new ParamField("@CARDNO", "CARDNO"),
					new ParamField("@MEDREGISTERNO", "MEDREGISTERNO"),
					new ParamField("@MEDTRADENO", "MEDTRADENO"),
					new ParamField("@MEDORDERNO", "MEDORDERNO"),
					new ParamField("@OPERATORID", "OPERATORID"),
					new ParamField("@MEDTYPE", "MEDTYPE"),
					new ParamField("@PERSONTYPE", "PERSONTYPE"),
					new ParamField("@MEDICARENO", "MEDICARENO"),
					new ParamField("@OPERATEDATE", "OPERATEDATE"),
					new ParamField("@ACCOUNTBALANCE", "ACCOUNTBALANCE"),
					new ParamField("@CASHPAY", "CASHPAY"),
					new ParamField("@ACCOUNTPAY", "ACCOUNTPAY"),
					new ParamField("@MEDICAREPAY", "MEDICAREPAY"),
					new ParamField("@PREPAY1", "PREPAY1"),
					new ParamField("@PREPAY2", "PREPAY2"),
					new ParamField("@BALANCEID", "BALANCEID"),
					new ParamField("@TRANTYPE", "TRANTYPE"),
					new ParamField("@PREPAY3", "PREPAY3"),
					new ParamField("@SICKNO", "SICKNO"),
					new ParamField("@SICKNAME", "SICKNAME")
										};
					//执行更新操作
					this.data.ExecuteNonQuery(changedRow, sqlStruct);
				}
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion

        public System.Data.DataSet FindChargeSort()
        {
            try
            {
                // Returns one column of distinct MEDTYPE values; the overload without parameters
                // fills a plain DataSet without naming its table.
                string strSql = "SELECT distinct Medtype FROM I_BALANCE_RECORD where medtype <> ''";
                System.Data.DataSet Result = new System.Data.DataSet();
                this.data.ExecuteDataset(strSql, Result);
                return Result;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }
        /// <summary>
        /// 根据医保卡号，查询医保记录
        /// </summary>
        /// <param name="MedicareNO"></param>
        /// <returns></returns>
        public DataSet GetInfoByMedicareNo(string MedicareNO)
        {
            try
            {
                // Rows whose REFUNDSIGN is 1 are skipped, and so are rows where it is NULL, since
                // a comparison with NULL is never true in SQL. The newest OPERATEDATE comes first.
                string strSql = " SELECT *  FROM I_BALANCE_RECORD  WHERE MEDICARENO = @MEDICARENO AND REFUNDSIGN <> 1  ORDER BY OPERATEDATE DESC ";

                DataSet result = new I_BALANCE_RECORDData();
                QueryParameterCollection pc = new QueryParameterCollection(1);
                pc.Add("@MEDICARENO", MedicareNO);
                data.ExecuteDataset(strSql, pc, result, "I_BALANCE_RECORD");
                return result;
            }
            catch (Exception e)
            {
                 throw new LogonException(e.Message,e);
            }
        }
        /// <summary>
        /// 更新医保信息
        /// </summary>
        /// <param name="balanceid">发票号</param>
        /// <param name="medicareInfo">医保信息</param>
        /// <param name="medicareType">医保类别</param>
        public void UpdateMedicareInfo(string balanceid, string medicareInfo, string medicareType)
        {
            // All nine amounts start at zero and are set only when the settlement row is found.
            // They map in order onto PREPAY1 to PREPAY9 in the UPDATE below.
            decimal BalanceNum = new decimal(0);
            decimal AiIdentify = new decimal(0);
            decimal AgreeMentPay = new decimal(0);
            decimal MedicareDefray = new decimal(0);
            decimal AccountDefray = new decimal(0);
            decimal SelfDefray = new decimal(0);
            decimal OutPatientDANum = new decimal(0);
            decimal AgreeDefray = new decimal(0);
            decimal SpecialDefray = new decimal(0);
            
            string strsql = string.Empty;
            // Only this exact medicare type string is processed. Any other value returns without
            // touching the database. The method has no try block, so the errors it raises,
            // including FormatException from Convert.ToDecimal, reach the caller unwrapped.
            if (medicareType=="兰州医保")//处理兰州医保
            {
                // The local array named data hides the field of the same name, which is why the
                // database calls below go through this.data.
                string[] data=medicareInfo.ToString().Split('/');
                // The reply must split on '/' into at least 40 fields. The highest index read
                // below is 38, so shorter replies are refused before any index is used.
                if (data.Length<40)
                {
                    throw new Exception("兰州医保结算信息返回数据错误！");
                }
                // This query only checks that a settlement row exists for the BALANCEID. Its
                // columns are not read, and an empty result throws below.
                strsql = "SELECT * from I_BALANCE_RECORD WHERE " + "BALANCEID=:BALANCEID";

                QueryParameterCollection myQueryParameterCollection =
                 new QueryParameterCollection(1);
                myQueryParameterCollection.Add(":BALANCEID", balanceid);
                DataSet ds = this.data.ExecuteDataset(strsql, myQueryParameterCollection);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Each amount is parsed from a fixed position in the split reply with
                    // Convert.ToDecimal, which follows the current culture's number format.
                    BalanceNum=Convert.ToDecimal(data[31].ToString());//医保结算号
                    // PREPAY2 is the sum of fields 3, 4, 5 and 9. For example, fields of 10, 2, 0
                    // and 1 give 13, while PREPAY3 below keeps field 3 alone, which is 10.
                    AiIdentify = Convert.ToDecimal(data[3].ToString()) + Convert.ToDecimal(data[4].ToString()) + Convert.ToDecimal(data[5].ToString()) + Convert.ToDecimal(data[9].ToString());//统筹支付金额
                    AgreeMentPay = Convert.ToDecimal(data[3].ToString());//tongchouzhifu
                  
                    // PREPAY4 adds fields 36 and 37. For example, 5 and 1.5 give 6.5.
                    MedicareDefray = Convert.ToDecimal(data[36].ToString()) + Convert.ToDecimal(data[37].ToString());//大额支付金额+公务员补贴
                    AccountDefray = Convert.ToDecimal(data[16].ToString());//个人帐户金额
                    SelfDefray = Convert.ToDecimal(data[38].ToString());
                    OutPatientDANum = Convert.ToDecimal(data[27].ToString());
                    AgreeDefray = Convert.ToDecimal(data[26].ToString());
                    SpecialDefray = Convert.ToDecimal(data[2].ToString());//特殊项目
                }
                else
                {
                    throw new LogonException("没有找到结算信息!");
                }
                // Writes PREPAY1 to PREPAY9 on every row that carries this BALANCEID, so all its
                // TRANTYPE rows receive the same nine amounts.
                strsql = " UPDATE I_BALANCE_RECORD SET PREPAY1=:PREPAY1,PREPAY2=:PREPAY2,PREPAY3=:PREPAY3, " +
                         " PREPAY4=:PREPAY4,PREPAY5=:PREPAY5,PREPAY6=:PREPAY6,PREPAY7=:PREPAY7" +
                         " ,PREPAY8=:PREPAY8,PREPAY9=:PREPAY9 " +
                         " WHERE BALANCEID=:BALANCEID  ";

                QueryParameterCollection paraList = new QueryParameterCollection(10);
                paraList.Add(":PREPAY1", BalanceNum);
                paraList.Add(":PREPAY2", AiIdentify);
                paraList.Add(":PREPAY3", AgreeMentPay);
                paraList.Add(":PREPAY4", MedicareDefray);
                paraList.Add(":PREPAY5", AccountDefray);
                paraList.Add(":PREPAY6", SelfDefray);
                paraList.Add(":PREPAY7", OutPatientDANum);
                paraList.Add(":PREPAY8", AgreeDefray);
                paraList.Add(":PREPAY9", SpecialDefray);
                paraList.Add(":BALANCEID", balanceid);
                // A count of zero means the row vanished between the check and the update, and it
                // is reported as a failure.
                int iResult = this.data.ExecuteNonQuery(strsql, paraList);
                if (iResult == 0)
                {
                    throw new LogonException("数据更新失败!");
                }
            }

        }
        /// <summary>
        /// 通过发票号得到个人结算信息
        /// </summary>
        /// <param name="invoiceID"></param>
        /// <returns></returns>
        public DataSet FindMedChargeinfoByInvoiceID(string invoiceID)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql;
                I_BALANCE_RECORDData myDataSet;
                myDataSet = new I_BALANCE_RECORDData();
                // Matches on INVOICEID, a separate column from BALANCEID, so the result can hold
                // any number of rows.
                strSql = "SELECT * FROM I_BALANCE_RECORD WHERE INVOICEID = @INVOICEID";
                QueryParameterCollection myQueryParameterCollection =
                    new QueryParameterCollection(1);
                myQueryParameterCollection.Add("@INVOICEID", invoiceID);
                this.data.ExecuteDataset(strSql,myQueryParameterCollection,myDataSet,"I_BALANCE_RECORD");
                return myDataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message,e);
            }
            
        }

        public System.Data.DataSet GetYPInfoFromYB()
        {
            try
            {
                // Returns the whole JK_YPML table without a filter, in an untyped DataSet.
                string strSql = "SELECT * FROM JK_YPML";
                DataSet Result = new DataSet();
                this.data.ExecuteDataset(strSql, Result);
                return Result;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据三个参数，查找就诊人数
        /// </summary>
        /// <param name="_startTime"></param>
        /// <param name="_endTime"></param>
        /// <param name="_medType"></param>
        /// <returns></returns>
        public string ClinicCountRep(string _startTime,string _endTime,string _medType)
        {
            try
            {
                QueryParameterCollection pc;
                string meditem = string.Empty;
                // Counts distinct DIAGNOSEID values, so several detail lines for one diagnosis
                // count once. The date window includes the start and excludes the end, and the
                // join keeps only detail rows whose charge kind name equals the third argument.
                string strSql = " SELECT COUNT(DISTINCT DIAGNOSEID) AS COUNT  "
                          + " FROM D_DETAIL_ACCOUNT,S_CHARGE_KIND "
                          + " WHERE  D_DETAIL_ACCOUNT.SICKTYPEID=S_CHARGE_KIND.CHARGEKINDID "
                          + " AND  S_CHARGE_KIND.CHARGEKIND= :CHARGEKIND"
                          + " AND D_DETAIL_ACCOUNT.OPERATEDATE  >=:STARTTIME AND D_DETAIL_ACCOUNT.OPERATEDATE < :ENDTIME ";
                pc = new QueryParameterCollection(3);
                // Both bounds are parsed with Convert.ToDateTime using the current culture;
                // unparseable text throws FormatException, which is wrapped.
                pc.Add(":STARTTIME", Convert.ToDateTime(_startTime));
                pc.Add(":ENDTIME", Convert.ToDateTime(_endTime));
                pc.Add(":CHARGEKIND",_medType);
                DataSet result = new DataSet();
                this.data.ExecuteDataset(strSql, pc,result);                
                // COUNT always yields exactly one row, so this cell exists and reads "0" when
                // nothing matches.
                return result.Tables[0].Rows[0][0].ToString();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }
        /// <summary>
        /// 历史门诊、住院医保报表
        /// </summary>
        /// <returns></returns>
        public DataSet ClinicAndInhosMedicareRpt(int _rptType,string _startTime,string _endTime,string _medType)
        {            
            try
            {
                string strSql=string.Empty;
                string strTail = string.Empty;
                DataSet Result = new DataSet();
                QueryParameterCollection pc;
                string meditem = string.Empty;
                // Each report type selects its own SQL. A value other than 0 to 3 leaves strSql
                // empty when it is executed below.
                switch (_rptType)//判断报表类型
                {
                    // Sums per REPORTITEM. The MONEY column negates ACCOUNTDEFRAY on rows whose
                    // CANCELMARK is 2. For example, lines of 50 with another mark and 20 with mark
                    // 2 give MONEY 30, while the ACCOUNTDEFRAY total is 70. This case always
                    // filters by the given charge kind and has no fallback list.
                    case 0:
                        //查询总额
                        strSql=" SELECT REPORTITEM,SUM(TOTALMONEY) AS TOTALMONEY,SUM(TOTALSELFMONEY) AS TOTALSELFMONEY, "
                                +" SUM(MONEY)AS MONEY,SUM(ACCOUNTDEFRAY)AS ACCOUNTDEFRAY,SUM(DISCOUNTDEFRAY)AS DISCOUNTDEFRAY,SUM(CASHDEFRAY)AS CASHDEFRAY "
                                +" FROM("
                                +"  SELECT D_SUMMARY_INFO.REPORTITEM,D_DETAIL_ACCOUNT.INVOICEID, "
                                +" MONEY AS TOTALMONEY,SELFMONEY AS TOTALSELFMONEY,D_DETAIL_ACCOUNT.ACCOUNTDEFRAY,D_DETAIL_ACCOUNT.DISCOUNTDEFRAY,D_DETAIL_ACCOUNT.CASHDEFRAY, "
                                +" CASE D_DETAIL_ACCOUNT.CANCELMARK WHEN 2 THEN " 
                                +" -1 * ACCOUNTDEFRAY ELSE ACCOUNTDEFRAY END AS MONEY "
                                +" FROM D_DETAIL_ACCOUNT,D_SUMMARY_INFO,S_CHARGE_KIND,I_BALANCE_RECORD "
                                +" WHERE D_DETAIL_ACCOUNT.ITEMID=D_SUMMARY_INFO.ITEMID AND D_DETAIL_ACCOUNT.SICKTYPEID= S_CHARGE_KIND.CHARGEKINDID"
                                +" AND I_BALANCE_RECORD.BalanceID=D_DETAIL_ACCOUNT.INVOICEID " 
                                +" AND S_CHARGE_KIND.CHARGEKIND =:CHARGEKIND"
                                +" AND D_DETAIL_ACCOUNT.OPERATEDATE  >=:STARTTIME AND D_DETAIL_ACCOUNT.OPERATEDATE < :ENDTIME " 
                                +" )A GROUP BY REPORTITEM ";
                        break;
                    case 1:
                        //查询明细
                        if(_medType == "")
                        {
                            // An empty medicare type widens the filter to three fixed charge kind
                            // names instead of one bound name.
                            strTail = " AND S_CHARGE_KIND.CHARGEKIND IN ('居民医保','职工医保','油田医保')";
                        }
                        else
                        {
                            strTail = " AND S_CHARGE_KIND.CHARGEKIND=:CHARGEKIND ";
                        }
                        // Groups the same signed-money detail per invoice, patient, charge item
                        // and CANCELMARK, so cancelled and normal lines of one invoice stay on
                        // separate rows.
                        strSql=" SELECT INVOICEID,PATIENTNAME,CHARGEITEM,CANCELMARK,SUM(TOTALMONEY) AS TOTALMONEY,SUM(TOTALSELFMONEY) AS TOTALSELFMONEY, "
                                +" SUM(MONEY)AS MONEY,SUM(ACCOUNTDEFRAY)AS ACCOUNTDEFRAY,SUM(DISCOUNTDEFRAY)AS DISCOUNTDEFRAY,SUM(CASHDEFRAY)AS CASHDEFRAY "
                                +" FROM "
                                +" ( "
                                +" SELECT  D_DETAIL_ACCOUNT.INVOICEID,T.PATIENTNAME,D_SUMMARY_INFO.CHARGEITEM, "
                                +" D_DETAIL_ACCOUNT.CANCELMARK,MONEY AS TOTALMONEY,SELFMONEY AS TOTALSELFMONEY,D_DETAIL_ACCOUNT.ACCOUNTDEFRAY,D_DETAIL_ACCOUNT.DISCOUNTDEFRAY,D_DETAIL_ACCOUNT.CASHDEFRAY, "
                                +" CASE D_DETAIL_ACCOUNT.CANCELMARK WHEN 2 THEN " 
                                +" -1 * ACCOUNTDEFRAY ELSE ACCOUNTDEFRAY END AS MONEY "
                                +" FROM D_DETAIL_ACCOUNT,D_SUMMARY_INFO,S_CHARGE_KIND,T_PATIENT_INFO T,I_BALANCE_RECORD "
                                +" WHERE D_DETAIL_ACCOUNT.ITEMID=D_SUMMARY_INFO.ITEMID AND D_DETAIL_ACCOUNT.SICKTYPEID=S_CHARGE_KIND.CHARGEKINDID " 
                                +" AND T.DIAGNOSEID=D_DETAIL_ACCOUNT.DIAGNOSEID AND I_BALANCE_RECORD.BalanceID=D_DETAIL_ACCOUNT.INVOICEID " 
                                +" AND D_DETAIL_ACCOUNT.OPERATEDATE >= :STARTTIME AND D_DETAIL_ACCOUNT.OPERATEDATE < :ENDTIME "
                                + strTail
                                +" )A "
                                +" GROUP BY INVOICEID,PATIENTNAME,CHARGEITEM,CANCELMARK ";
                        break;
                    case 2:
                        // The fallback to three fixed names works as in case 1, here applied to
                        // the S alias.
                        if(_medType == "")
                        {
                            strTail = " AND S.CHARGEKIND IN ('居民医保','职工医保','油田医保')";
                        }
                        else
                        {
                            strTail = " AND S.CHARGEKIND=:CHARGEKIND ";
                        }
                        // Totals inpatient settlements per charge kind. Leave records are joined
                        // to balance records on both INHOSID and CURRENTINHOSMARK, only balance
                        // rows whose OPERATETYPE is 3 are kept, and the window runs on the leave
                        // date.
                        strSql=" SELECT S.CHARGEKIND,SUM(HB.DISCOUNTPAY) AS DISCOUNTPAY,SUM(HB.PERSONALMONEY) AS PERSONALMONEY, "
                                +" SUM(HB.AGREEMENTMONEY) AS AGREEMENTMONEY,COUNT(H.INHOSID) AS COUNT  "
                                +" FROM H_LEAVEHOS_RECORD H, H_BALANCE_RECORD HB,S_CHARGE_KIND S "
                                +" WHERE H.INHOSID=HB.INHOSID AND H.CURRENTINHOSMARK=HB.CURRENTINHOSMARK "
                                +" AND HB.OPERATETYPE=3 AND S.CHARGEKINDID=H.FEETYPEID " 
                                +" AND H.LEAVEHOSTRANSACTDATE>=:STARTTIME AND H.LEAVEHOSTRANSACTDATE<:ENDTIME "
                                + strTail
                                +" GROUP BY S.CHARGEKIND ";
                       break;
                    case 3:
                        if(_medType == "")
                        {
                            strTail = " AND S.CHARGEKIND IN ('居民医保','职工医保','油田医保')";
                        }
                        else
                        {
                            strTail = " AND S.CHARGEKIND=:CHARGEKIND ";
                        }
                        // Same joins and filters as case 2, but one row per settlement with the
                        // patient name and no grouping.
                        strSql=" SELECT H.INHOSID,T.PATIENTNAME,S.CHARGEKIND,HB.DISCOUNTPAY,HB.PERSONALMONEY,HB.AGREEMENTMONEY "
                                +" FROM H_LEAVEHOS_RECORD H, H_BALANCE_RECORD HB,S_CHARGE_KIND S,T_PATIENT_INFO T "
                                +" WHERE H.INHOSID=HB.INHOSID AND H.CURRENTINHOSMARK=HB.CURRENTINHOSMARK " 
                                +" AND HB.OPERATETYPE=3 AND S.CHARGEKINDID=H.FEETYPEID AND T.DIAGNOSEID=H.DIAGNOSEID " 
                                +" AND H.LEAVEHOSTRANSACTDATE>=:STARTTIME AND H.LEAVEHOSTRANSACTDATE<:ENDTIME  " 
                                + strTail;
                        break;
                }              
                // All three parameters are added for every case, including queries whose strTail
                // uses the fixed name list instead of :CHARGEKIND, so one collection serves every
                // branch.
                pc = new QueryParameterCollection(3);
                pc.Add(":STARTTIME", Convert.ToDateTime(_startTime));
                pc.Add(":ENDTIME", Convert.ToDateTime(_endTime));
                pc.Add(":CHARGEKIND",_medType);
                // Result is filled with the chosen report under the data layer's default table
                // naming and returned as is.
                this.data.ExecuteDataset(strSql, pc,Result);
                return Result;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message,e);
            }

        }
    }

}
