/*
 * Reads and writes rows of the H_TIMEROLLFEE table through an injected IDataAccess. Writes come in
 * as a DataSet whose H_TIMEROLLFEE table supplies one row per command, and each row's columns are
 * bound to the SQL parameters. Reads fill a new TimeRollFeeData typed DataSet under the table name
 * H_TIMEROLLFEE. Every method except FindBedType rethrows any failure as a LogonException that
 * carries the original message and inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Inpatient;

namespace EntityDAO.His.Inpatient
{
	/// <summary>
	/// DAO层:定时递增计费设置
	/// </summary>
	public class TimeRollFeeDAO : Sylatro.Framework.IEntityDAO
	{
		/// <summary>
		/// All SQL runs through this object. Only the one-argument constructor assigns it, so an
		/// instance built with the parameterless constructor has no data access to call.
		/// </summary>
		private IDataAccess data;

		/// <summary>
		/// 构造函数
		/// </summary>
		public TimeRollFeeDAO()
		{
		}

		public TimeRollFeeDAO(IDataAccess data)
		{
			this.data = data;
		}

		#region Public Methods
		/// <summary>
		/// 保存实体类
		/// </summary>
		/// <param name="entityData">实体类集合</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				ss.SqlString = "INSERT INTO H_TIMEROLLFEE (RELATIONID,BEDTYPE,MASTERITEMID,TIMEROLLFEEITEMID,ROLLTIME_BEGIN,ROLLTIME_END,STOPFLAG,STOPDATE,STOPOPERATOR) values (@RELATIONID,@BEDTYPE,@MASTERITEMID,@TIMEROLLFEEITEMID,@ROLLTIME_BEGIN,@ROLLTIME_END,@STOPFLAG,@STOPDATE,@STOPOPERATOR)";
				// Each ParamField pairs a SQL parameter with the same-named column of the DataRow
				// handed to ExecuteNonQuery, so the DataSet's table must have all nine columns.
				ss.ParamFields = new ParamField[]{new ParamField("@RELATIONID","RELATIONID"),new ParamField("@BEDTYPE","BEDTYPE"),new ParamField("@MASTERITEMID","MASTERITEMID"),new ParamField("@TIMEROLLFEEITEMID","TIMEROLLFEEITEMID"),new ParamField("@ROLLTIME_BEGIN","ROLLTIME_BEGIN"),new ParamField("@ROLLTIME_END","ROLLTIME_END"),new ParamField("@STOPFLAG","STOPFLAG"),new ParamField("@STOPDATE","STOPDATE"),new ParamField("@STOPOPERATOR","STOPOPERATOR")};

				// The table is looked up by name, and each row is inserted by its own command
				// regardless of RowState. An empty table runs no commands.
				foreach ( DataRow row in entityData.Tables["H_TIMEROLLFEE"].Rows )
				{
					data.ExecuteNonQuery(row , ss);
				}
			}
			catch( Exception ex )
			{
				// The original exception stays as the inner exception, so callers can still reach
				// the database error behind the LogonException.
				throw new LogonException( ex.Message , ex );
			}
		}

		/// <summary>
		/// 更新表中对应于实体类的数据
		/// </summary>
		/// <param name="entityData">实体类集合</param>
		public void updateEntity( DataSet entityData )
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				
				// GetChanges returns a copy that holds only Added, Deleted and Modified rows, so
				// the caller's DataSet is left untouched. When nothing has changed it returns
				// null, and the resulting exception comes back as a LogonException.
				foreach ( DataRow row in entityData.GetChanges().Tables["H_TIMEROLLFEE"].Rows )
				{
					// The single SqlStruct is reused for every row, so each case sets both
					// SqlString and ParamFields before it executes.
					switch( row.RowState )
					{
					case DataRowState.Added:
						ss.SqlString = "INSERT INTO H_TIMEROLLFEE (RELATIONID,BEDTYPE,MASTERITEMID,TIMEROLLFEEITEMID,ROLLTIME_BEGIN,ROLLTIME_END,STOPFLAG,STOPDATE,STOPOPERATOR) values (@RELATIONID,@BEDTYPE,@MASTERITEMID,@TIMEROLLFEEITEMID,@ROLLTIME_BEGIN,@ROLLTIME_END,@STOPFLAG,@STOPDATE,@STOPOPERATOR)";
						ss.ParamFields = new ParamField[]{new ParamField("@RELATIONID","RELATIONID"),new ParamField("@BEDTYPE","BEDTYPE"),new ParamField("@MASTERITEMID","MASTERITEMID"),new ParamField("@TIMEROLLFEEITEMID","TIMEROLLFEEITEMID"),new ParamField("@ROLLTIME_BEGIN","ROLLTIME_BEGIN"),new ParamField("@ROLLTIME_END","ROLLTIME_END"),new ParamField("@STOPFLAG","STOPFLAG"),new ParamField("@STOPDATE","STOPDATE"),new ParamField("@STOPOPERATOR","STOPOPERATOR")};
						data.ExecuteNonQuery(row , ss );
						break;
					case DataRowState.Deleted:
						ss.SqlString = "DELETE FROM H_TIMEROLLFEE WHERE RELATIONID=@RELATIONID";
						ss.ParamFields = new ParamField[]{new ParamField("@RELATIONID","RELATIONID")};
						// A deleted row's current values cannot be read. RejectChanges restores
						// the row in the copy so that RELATIONID can be bound. Without it, reading
						// the column would throw.
						row.RejectChanges();
						data.ExecuteNonQuery(row , ss );
						break;
					case DataRowState.Modified:
						// The row is matched on RELATIONID, so a change to RELATIONID itself is
						// not written by this statement.
						ss.SqlString = "UPDATE H_TIMEROLLFEE SET MASTERITEMID=@MASTERITEMID,BEDTYPE=@BEDTYPE,TIMEROLLFEEITEMID=@TIMEROLLFEEITEMID,ROLLTIME_BEGIN=@ROLLTIME_BEGIN,ROLLTIME_END=@ROLLTIME_END,STOPFLAG=@STOPFLAG,STOPDATE=@STOPDATE,STOPOPERATOR=@STOPOPERATOR WHERE RELATIONID=@RELATIONID";
						ss.ParamFields = new ParamField[]{new ParamField("@MASTERITEMID","MASTERITEMID"),new ParamField("@BEDTYPE","BEDTYPE"),new ParamField("@TIMEROLLFEEITEMID","TIMEROLLFEEITEMID"),new ParamField("@ROLLTIME_BEGIN","ROLLTIME_BEGIN"),new ParamField("@ROLLTIME_END","ROLLTIME_END"),new ParamField("@STOPFLAG","STOPFLAG"),new ParamField("@STOPDATE","STOPDATE"),new ParamField("@STOPOPERATOR","STOPOPERATOR"),new ParamField("@RELATIONID","RELATIONID")};
						data.ExecuteNonQuery(row , ss );
						break;	
					}
				}
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message , ex );
			}
		}

		/// <summary>
		/// 删除表中对应于实体类的数据
		/// </summary>
		/// <param name="entityData">实体类集合</param>
		public void deleteEntity( DataSet entityData )
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				ss.SqlString = "DELETE FROM H_TIMEROLLFEE WHERE RELATIONID=@RELATIONID";
				ss.ParamFields = new ParamField[]{new ParamField("@RELATIONID","RELATIONID")};
				
				// Every row is deleted by its RELATIONID whatever its RowState. The other columns
				// in the row are ignored.
				foreach ( DataRow row in entityData.Tables["H_TIMEROLLFEE"].Rows )
				{
					data.ExecuteNonQuery(row , ss );
				}
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message , ex );
			}
		}

		/// <summary>
		/// 通过主键查询得到实体类的数据集
		/// </summary>
		/// <param name="strKeyValue">主键</param>
		/// <returns>实体类集合</returns>
		public DataSet FindByPrimaryKey( object strKeyValue )
		{
			try
			{
				SqlStruct ss = new SqlStruct();

				string strSql = "";

				QueryParameterCollection parameters;

				TimeRollFeeData entityData = new TimeRollFeeData();
				
				// Only six columns are loaded here. STOPFLAG, STOPDATE and STOPOPERATOR stay empty
				// in the returned table.
				strSql = "SELECT H_TIMEROLLFEE.RELATIONID,H_TIMEROLLFEE.BEDTYPE,H_TIMEROLLFEE.MASTERITEMID,H_TIMEROLLFEE.TIMEROLLFEEITEMID,H_TIMEROLLFEE.ROLLTIME_BEGIN,H_TIMEROLLFEE.ROLLTIME_END from H_TIMEROLLFEE WHERE RELATIONID=@RELATIONID";
				parameters = new QueryParameterCollection(1);
				parameters.Add("@RELATIONID" , strKeyValue);
				// If no row matches, the typed DataSet is returned with an empty H_TIMEROLLFEE
				// table rather than null.
				data.ExecuteDataset(strSql , parameters , (DataSet)entityData , "H_TIMEROLLFEE");
				return entityData;
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message , ex );
			}
		}

		/// <summary>
		/// 通过主键查询得到实体类的数据集
		/// </summary>
		/// <param name="KeyValue">查询条件集合</param>
		/// <returns>实体类集合</returns>
		public DataSet FindByPrimaryKey( System.Collections.ArrayList KeyValue )
		{
			try
			{
				SqlStruct ss = new SqlStruct();

				string strSql = "";

				QueryParameterCollection parameters;

				TimeRollFeeData entityData = new TimeRollFeeData();
				
				// KeyValue must hold RELATIONID, MASTERITEMID and TIMEROLLFEEITEMID at indexes 0,
				// 1 and 2. A shorter list throws, and the error comes back as a LogonException.
				strSql = "SELECT H_TIMEROLLFEE.* from H_TIMEROLLFEE WHERE RELATIONID=@RELATIONID AND MASTERITEMID=@MASTERITEMID AND TIMEROLLFEEITEMID=@TIMEROLLFEEITEMID";
				parameters = new QueryParameterCollection(3);
				parameters.Add("@RELATIONID" , KeyValue[0]);
				parameters.Add("@MASTERITEMID" , KeyValue[1]);
				parameters.Add("@TIMEROLLFEEITEMID" , KeyValue[2]);
				data.ExecuteDataset(strSql , parameters , (DataSet)entityData , "H_TIMEROLLFEE");
				return entityData;
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message , ex );
			}
		}
		#endregion
	
		/// <summary>
		/// 查询所有记录
		/// </summary>
		/// <returns>返回所有定时递增计费设置信息记录的DataSet</returns>
		public DataSet FindAll()
		{
			try
			{
				SqlStruct ss = new SqlStruct();

				string strSql = "";
				
				TimeRollFeeData entityData = new TimeRollFeeData();
				
				// Both joins to D_SUMMARY_INFO are inner joins, so a setting whose master item or
				// roll item has no ITEMID match is left out. The aliases add the charge name and
				// unit price for each item.
				strSql = " SELECT H_TIMEROLLFEE.RELATIONID,H_TIMEROLLFEE.BEDTYPE,  H_TIMEROLLFEE.MASTERITEMID,DSI.CHARGEITEM AS MASTERITEM,DSI.UNITPRICE AS MASTERITEMPRICE,  H_TIMEROLLFEE.TIMEROLLFEEITEMID,DSII.CHARGEITEM AS TIMEROLLFEEITEM,DSII.UNITPRICE AS TIMEROLLFEEITEMPRICE,  H_TIMEROLLFEE.ROLLTIME_BEGIN,H_TIMEROLLFEE.ROLLTIME_END,H_TIMEROLLFEE.BEDTYPE,H_TIMEROLLFEE.STOPFLAG,H_TIMEROLLFEE.STOPDATE,H_TIMEROLLFEE.STOPOPERATOR  FROM H_TIMEROLLFEE,D_SUMMARY_INFO DSI,D_SUMMARY_INFO DSII  WHERE H_TIMEROLLFEE.MASTERITEMID = DSI.ITEMID  AND H_TIMEROLLFEE.TIMEROLLFEEITEMID = DSII.ITEMID ";

				data.ExecuteDataset(strSql , (DataSet)entityData ,"H_TIMEROLLFEE");
				return entityData;
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message , ex );
			}
		}
	
	
		/// <summary>
		/// 获得病人类型(用于Combo控件)
		/// </summary>
		/// <returns></returns>
		public DataSet FindBedType()
		{
			string strSQL = string.Empty;
	
			try
			{
				DataSet objData = new DataSet();
		
				// Rows whose BEDTYPE is null or a single space are excluded, and DISTINCT gives
				// one row per bed type for the combo box.
				strSQL = "SELECT DISTINCT BEDTYPE FROM H_TIMEROLLFEE WHERE BEDTYPE <> ' ' AND BEDTYPE IS NOT NULL";
				data.ExecuteDataset(strSQL,objData);
				return objData;
			}
			catch( Exception exp )
			{
				// Unlike the other methods, the exception is rethrown as-is, not wrapped in
				// LogonException.
				throw exp;
			}
		}
	}
}
