/*
 * Writes and reads rows of table H_FOREGIFT_DETAIL through the IDataAccess given at construction,
 * with the data carried in DataSets. The write methods take a DataSet that holds a table named
 * H_FOREGIFT_DETAIL and run one statement per row. Each colon-prefixed placeholder is paired in a
 * ParamField with the row column of the same name. updateEntity chooses INSERT, DELETE or UPDATE
 * from each changed row's RowState, while insertEntity and deleteEntity act on every row of the
 * table. The find methods fill a new ForegiftDetailData under that table name, and failures are
 * rethrown as LogonException.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;


namespace EntityDAO.His.Inpatient
{
	/// <summary>
	/// 定义数据业务访问功能。
	/// </summary>
	public class ForegiftDetailDAO: IEntityDAO 
	{
		/// <summary>
		/// Left null by the parameterless constructor; every method calls through it.
		/// </summary>
		private IDataAccess data;

		/// <summary>
		/// 创建实例。
		/// </summary>
		public ForegiftDetailDAO():base()
		{
		}

		/// <summary>
		/// 创建实例。
		/// </summary>
		/// <param name="data"></param>
		public ForegiftDetailDAO(IDataAccess data):base()
		{
			this.data = data;
		}
		/// <summary>
		/// 插入数据。
		/// </summary>
		/// <param name="entityData">数据</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// 插入 表:H_FOREGIFT_DETAIL 信息。
				SqlStruct structSql = new SqlStruct();
				// This insert writes CURRENTINHOSMARK; the Added branch of updateEntity does not
				// include that column.
				structSql.SqlString = "INSERT INTO H_FOREGIFT_DETAIL (INHOSID,INHOSTIMES,FOREGIFTITEMID,MONEY,CANCELMARK,OPERATEDATE,OPERATORID,CURRENTINHOSMARK) values (:INHOSID,:INHOSTIMES,:FOREGIFTITEMID,:MONEY,:CANCELMARK,:OPERATEDATE,:OPERATORID,:CURRENTINHOSMARK)";
				// Each ParamField pairs a placeholder in the SQL with the name of the DataRow
				// column that supplies its value.
				structSql.ParamFields = new ParamField[]
				{
					new ParamField( ":INHOSID", "INHOSID" ),
					new ParamField( ":INHOSTIMES", "INHOSTIMES" ),
					new ParamField( ":FOREGIFTITEMID", "FOREGIFTITEMID" ),
					new ParamField( ":MONEY", "MONEY" ),
					new ParamField( ":CANCELMARK", "CANCELMARK" ),
					new ParamField( ":OPERATEDATE", "OPERATEDATE" ),
					new ParamField( ":OPERATORID", "OPERATORID" ),
					new ParamField( ":CURRENTINHOSMARK", "CURRENTINHOSMARK" )

				};
				// Every row in the table is inserted, whatever its RowState. If the DataSet has no
				// table with this name, the indexer returns null, and the resulting exception is
				// wrapped below.
				foreach( DataRow row in entityData.Tables["H_FOREGIFT_DETAIL"].Rows )
				{
					// One statement runs per row. Rows already executed are not undone here if a
					// later row fails.
					data.ExecuteNonQuery( row, structSql );
				}
			}
			catch( Exception e )
			{
				throw( new LogonException(e.Message, e) );
			}
		}

		/// <summary>
		/// 更新表 H_FOREGIFT_DETAIL 中的数据。
		/// </summary>
		/// <param name="entityData">数据</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				// 更新 表:H_FOREGIFT_DETAIL 信息。
				SqlStruct structSql = new SqlStruct();
				// GetChanges returns a copy that holds only rows added, deleted or modified since
				// changes were last accepted, so unchanged rows are never sent. One SqlStruct is
				// reused, and each case sets both its SQL and its parameter list before executing.
				foreach( DataRow row in entityData.GetChanges().Tables["H_FOREGIFT_DETAIL"].Rows )
				{
					switch( row.RowState )
					{
						case DataRowState.Added:
							// Unlike insertEntity, this insert leaves CURRENTINHOSMARK out of the
							// column list.
							structSql.SqlString = "INSERT INTO H_FOREGIFT_DETAIL (INHOSID,INHOSTIMES,FOREGIFTITEMID,MONEY,CANCELMARK,OPERATEDATE,OPERATORID) values (:INHOSID,:INHOSTIMES,:FOREGIFTITEMID,:MONEY,:CANCELMARK,:OPERATEDATE,:OPERATORID)";
							structSql.ParamFields = new ParamField[]
							{
								new ParamField( ":INHOSID", "INHOSID" ),
								new ParamField( ":INHOSTIMES", "INHOSTIMES" ),
								new ParamField( ":FOREGIFTITEMID", "FOREGIFTITEMID" ),
								new ParamField( ":MONEY", "MONEY" ),
								new ParamField( ":CANCELMARK", "CANCELMARK" ),
								new ParamField( ":OPERATEDATE", "OPERATEDATE" ),
								new ParamField( ":OPERATORID", "OPERATORID" )

							};
							data.ExecuteNonQuery( row, structSql );
							break;
						case DataRowState.Deleted:
							// A row is identified by four columns: INHOSID, INHOSTIMES, CANCELMARK
							// and FOREGIFTITEMID.
							structSql.SqlString = "DELETE H_FOREGIFT_DETAIL WHERE INHOSID=:INHOSID AND INHOSTIMES=:INHOSTIMES AND CANCELMARK=:CANCELMARK AND FOREGIFTITEMID=:FOREGIFTITEMID";
							structSql.ParamFields = new ParamField[]
							{
								new ParamField( ":INHOSID", "INHOSID" ),
								new ParamField( ":INHOSTIMES", "INHOSTIMES" ),
								new ParamField( ":CANCELMARK", "CANCELMARK" ),
								new ParamField( ":FOREGIFTITEMID", "FOREGIFTITEMID" )

							};
							// The current values of a deleted DataRow cannot be read, so
							// RejectChanges restores the row's original values for the key
							// parameters. This happens on the copy returned by GetChanges, so the
							// caller's DataSet is not affected.
							row.RejectChanges();
							data.ExecuteNonQuery( row, structSql );
							break;
						case DataRowState.Modified:
							// SET writes the row's new CANCELMARK, but WHERE matches only stored
							// rows whose CANCELMARK is 0. An active deposit can therefore be
							// marked as cancelled, while an already cancelled row matches nothing
							// and the statement affects no rows.
							structSql.SqlString = "UPDATE H_FOREGIFT_DETAIL SET MONEY=:MONEY,OPERATEDATE=:OPERATEDATE,OPERATORID=:OPERATORID,CANCELMARK=:CANCELMARK WHERE INHOSID=:INHOSID AND INHOSTIMES=:INHOSTIMES AND CANCELMARK=0 AND FOREGIFTITEMID=:FOREGIFTITEMID";
							structSql.ParamFields = new ParamField[]
							{
								new ParamField( ":MONEY", "MONEY" ),
								new ParamField( ":OPERATEDATE", "OPERATEDATE" ),
								new ParamField( ":OPERATORID", "OPERATORID" ),
								new ParamField( ":CANCELMARK", "CANCELMARK" ),
								new ParamField( ":INHOSID", "INHOSID" ),
								new ParamField( ":INHOSTIMES", "INHOSTIMES" ),
								new ParamField( ":FOREGIFTITEMID", "FOREGIFTITEMID" )

							};
							data.ExecuteNonQuery( row, structSql );
							break;
					}
				}
			}
			catch( Exception e )
			{
				throw( new LogonException(e.Message, e) );
			}
		}

		/// <summary>
		/// 从表 H_FOREGIFT_DETAIL 中删除数据。
		/// </summary>
		/// <param name="entityData">数据</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				// 删除 表:H_FOREGIFT_DETAIL 信息。
				SqlStruct structSql = new SqlStruct();

				// Deletes by the same four key columns, one statement per row of the table,
				// whatever the row's state.
				structSql.SqlString = "DELETE  from  H_FOREGIFT_DETAIL WHERE INHOSID=:INHOSID AND INHOSTIMES=:INHOSTIMES AND CANCELMARK=:CANCELMARK AND FOREGIFTITEMID=:FOREGIFTITEMID";
				structSql.ParamFields = new ParamField[]
				{
					new ParamField( ":INHOSID", "INHOSID" ),
					new ParamField( ":INHOSTIMES", "INHOSTIMES" ),
					new ParamField( ":CANCELMARK", "CANCELMARK" ),
					new ParamField( ":FOREGIFTITEMID", "FOREGIFTITEMID" )

				};

				foreach( DataRow row in entityData.Tables["H_FOREGIFT_DETAIL"].Rows )
				{
					data.ExecuteNonQuery( row, structSql );
				}
			}
			catch( Exception e )
			{
				throw( new LogonException(e.Message, e) );
			}
		}
		/// <summary>
		/// 按主键返回实例
		/// </summary>
		/// <param name="strKeyValue">strKeyValue</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				// 按主键返回实例 
				SqlStruct structSql = new SqlStruct();

				string strSql = "";
				QueryParameterCollection parms;
				EntityData.His.Inpatient.ForegiftDetailData ds = new EntityData.His.Inpatient.ForegiftDetailData();

				strSql = "SELECT H_FOREGIFT_DETAIL.INHOSID,H_FOREGIFT_DETAIL.INHOSTIMES,H_FOREGIFT_DETAIL.FOREGIFTITEMID,H_FOREGIFT_DETAIL.MONEY,H_FOREGIFT_DETAIL.CANCELMARK,H_FOREGIFT_DETAIL.OPERATEDATE,H_FOREGIFT_DETAIL.OPERATORID from H_FOREGIFT_DETAIL WHERE INHOSID=:INHOSID AND INHOSTIMES=:INHOSTIMES AND CANCELMARK=:CANCELMARK AND FOREGIFTITEMID=:FOREGIFTITEMID";
				parms = new QueryParameterCollection( 4 );	
				parms.Add( ":INHOSID", strKeyValue );
				parms.Add( ":INHOSTIMES", strKeyValue );
				parms.Add( ":CANCELMARK", strKeyValue );
				parms.Add( ":FOREGIFTITEMID", strKeyValue );
				// ExecuteDataset fills the result into ds under the table name H_FOREGIFT_DETAIL,
				// the same name the write methods expect.
				data.ExecuteDataset( strSql, parms, ds, "H_FOREGIFT_DETAIL" );
				return ds;
			}
			catch( Exception e )
			{
				throw( new LogonException(e.Message, e) );
			}
		}
		/// <summary>
		/// 按主键返回实例
		/// </summary>
		/// <param name="KeyValue">数组：表的主键</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			// The list must hold the key values in the order INHOSID, INHOSTIMES, CANCELMARK,
			// FOREGIFTITEMID. A list with fewer than four items throws
			// ArgumentOutOfRangeException, which is wrapped as LogonException.
			try
			{
				// 按主键返回实例 
				SqlStruct structSql = new SqlStruct();

				string strSql = "";
				QueryParameterCollection parms;
				EntityData.His.Inpatient.ForegiftDetailData ds = new EntityData.His.Inpatient.ForegiftDetailData();

				strSql = "SELECT H_FOREGIFT_DETAIL.INHOSID,H_FOREGIFT_DETAIL.INHOSTIMES,H_FOREGIFT_DETAIL.FOREGIFTITEMID,H_FOREGIFT_DETAIL.MONEY,H_FOREGIFT_DETAIL.CANCELMARK,H_FOREGIFT_DETAIL.OPERATEDATE,H_FOREGIFT_DETAIL.OPERATORID from H_FOREGIFT_DETAIL WHERE INHOSID=:INHOSID AND INHOSTIMES=:INHOSTIMES AND CANCELMARK=:CANCELMARK AND FOREGIFTITEMID=:FOREGIFTITEMID";
				parms = new QueryParameterCollection( 4 );	
				parms.Add( ":INHOSID", KeyValue[0] );
				parms.Add( ":INHOSTIMES", KeyValue[1] );
				parms.Add( ":CANCELMARK", KeyValue[2] );
				parms.Add( ":FOREGIFTITEMID", KeyValue[3] );
				data.ExecuteDataset( strSql, parms, ds, "H_FOREGIFT_DETAIL" );
				return ds;
			}
			catch( Exception e )
			{
				throw( new LogonException(e.Message, e) );
			}
		}

		/// <summary>
		/// 根据病人流水号和历次住院次数查询病人的押金明细事实
		/// </summary>
		/// <param name="InHosID">病人流水号</param>
		/// <param name="inhostimes">历次住院次数</param>
		/// <returns>执行SELECT之后的DataSet</returns>
		public DataSet FindByInHosIDFirst(string InHosID,int inhostimes)
		{
			try
			{
				string strSql = "";
				QueryParameterCollection parms;
				EntityData.His.Inpatient.ForegiftDetailData ds = new EntityData.His.Inpatient.ForegiftDetailData();

				// Returns every detail row for this admission, cancelled ones included, with all
				// columns of the table.
				strSql = "SELECT * from H_FOREGIFT_DETAIL WHERE INHOSID=:INHOSID AND INHOSTIMES=:INHOSTIMES ";
				parms = new QueryParameterCollection( 2 );
				parms.Add( ":INHOSID", InHosID );
				parms.Add( ":INHOSTIMES", inhostimes);
				data.ExecuteDataset( strSql, parms, ds, "H_FOREGIFT_DETAIL" );
				return ds;
			}
			catch( Exception e )
			{
				throw( new LogonException(e.Message, e) );
			}
		}

		/// <summary>
		/// 根据病人流水号和历次住院次数查询病人的押金明细事实
		/// </summary>
		/// <param name="InHosID">病人流水号</param>
		/// <param name="inhostimes">历次住院次数</param>
		/// <returns>执行SELECT之后的DataSet</returns>

		public DataSet FindByInHosID(string InHosID,int inhostimes)
		{
			try
			{
				string strSql = "";
				QueryParameterCollection parms;
				EntityData.His.Inpatient.ForegiftDetailData ds = new EntityData.His.Inpatient.ForegiftDetailData();

				// Differs from FindByInHosIDFirst only by the CANCELMARK = 0 condition, which
				// leaves out cancelled rows.
				strSql = "SELECT * from H_FOREGIFT_DETAIL WHERE INHOSID=:INHOSID AND INHOSTIMES=:INHOSTIMES AND CANCELMARK = 0 ";
				parms = new QueryParameterCollection( 2 );
				parms.Add( ":INHOSID", InHosID );
				parms.Add( ":INHOSTIMES", inhostimes);
				data.ExecuteDataset( strSql, parms, ds, "H_FOREGIFT_DETAIL" );
				return ds;
			}
			catch( Exception e )
			{
				throw( new LogonException(e.Message, e) );
			}
		}
	}
}
