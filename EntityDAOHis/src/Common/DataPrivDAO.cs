/*
 * Reads and maintains the T_DATA_PRIVILEGE definitions, and looks up per-operator privilege values
 * in T_OPERDATAPRIV. Write methods walk the T_DATA_PRIVILEGE table of a DataSet and bind row
 * columns to ":NAME" placeholders through SqlStruct and ParamField. Every statement that affects
 * zero rows throws. All errors reach callers as LogonException.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Collections;
using EntityData.His.Common;	

namespace EntityDAO.His.Common
{
	/// <summary>
	/// Implements IEntityDAO over the T_DATA_PRIVILEGE table, using PRIVILEGEID as its key.
	/// </summary>
	public class DataPrivDAO : IEntityDAO
	{

		#region 成员变量
		IDataAccess data;
		#endregion

		#region 构造函数
		/// <summary>
		/// Leaves data null, so every database method called on such an instance fails inside its
		/// try and surfaces as LogonException.
		/// </summary>
		public DataPrivDAO()
		{
		}
		public DataPrivDAO(IDataAccess data)
		{
			this.data = data;
		}
		#endregion
	
		#region 接口成员
		/// <summary>
		/// Inserts only rows in the Added state; rows in other states are skipped without error.
		/// </summary>
		public void insertEntity( DataSet entityData )
		{
			try 
			{
				SqlStruct ss = new SqlStruct();
				// Each ParamField pairs a placeholder with the DataRow column whose value
				// ExecuteNonQuery binds to it.
				ss.SqlString = "INSERT INTO T_DATA_PRIVILEGE (PRIVILEGEID,PRIVILEGE,COMMENTARY) VALUES (:PRIVILEGEID,:PRIVILEGE,:COMMENTARY)";
				ParamField[] pf = new ParamField[3];
					pf[0] = new ParamField( ":PRIVILEGEID", "PRIVILEGEID" );
					pf[1] = new ParamField( ":PRIVILEGE", "PRIVILEGE" );
					pf[2] = new ParamField( ":COMMENTARY", "COMMENTARY" );
				ss.ParamFields = pf;
				int resultCount ;
				foreach ( DataRow dr in entityData.Tables["T_DATA_PRIVILEGE"].Rows )
				{
					if ( dr.RowState == DataRowState.Added )
					{
						resultCount = data.ExecuteNonQuery( dr, ss );
						// The LogonException thrown here is caught by the catch below and wrapped
						// again, so its message ends up on the inner exception.
						if (resultCount == 0 )
						{
							throw new LogonException("数据权限没有新增成功！");
						}
					}
				}
			}
			catch ( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		/// <summary>
		/// Applies Added, Deleted and Modified rows with the matching SQL. The first statement that
		/// affects no rows stops the loop, and the rows already sent stay written.
		/// </summary>
		public void updateEntity( DataSet entityData )
		{
			try 
			{
				// GetChanges returns null when nothing changed; returning here skips the table
				// lookup that would otherwise fail on the null.
				if ( entityData.GetChanges() == null )
					return;
				SqlStruct ss = new SqlStruct();
				ParamField[] pf;
				int resultCount;
				// Iterates a copy of the changed rows only, so Unchanged rows never reach the
				// switch. The single SqlStruct is reconfigured in every case before use.
				foreach ( DataRow dr in entityData.GetChanges().Tables["T_DATA_PRIVILEGE"].Rows )
				{
					switch ( dr.RowState )
					{
						case DataRowState.Added:
							ss.SqlString = "INSERT INTO T_DATA_PRIVILEGE (PRIVILEGEID,PRIVILEGE,COMMENTARY) VALUES (:PRIVILEGEID,:PRIVILEGE,:COMMENTARY)";
							pf = new ParamField[3];
							pf[0] = new ParamField( ":PRIVILEGEID", "PRIVILEGEID" );
							pf[1] = new ParamField( ":PRIVILEGE", "PRIVILEGE" );
							pf[2] = new ParamField( ":COMMENTARY", "COMMENTARY" );
							ss.ParamFields = pf;
							resultCount = data.ExecuteNonQuery( dr, ss );
							if (resultCount == 0 )
							{
								throw new LogonException("数据权限没有新增成功！");
							}
							break;
						case DataRowState.Deleted:
							ss.SqlString = "DELETE FROM T_DATA_PRIVILEGE WHERE PRIVILEGEID=:PRIVILEGEID";
							pf = new ParamField[1];
							pf[0] = new ParamField( ":PRIVILEGEID", "PRIVILEGEID" );
							ss.ParamFields = pf;
							// A Deleted row's current values cannot be read, so the changes on
							// this copy are rejected first to restore PRIVILEGEID for the WHERE
							// parameter.
							dr.RejectChanges();
							resultCount = data.ExecuteNonQuery( dr, ss );
							if (resultCount == 0 )
							{
								throw new LogonException("数据权限没有删除成功！");
							}
							break;
						case DataRowState.Modified:
							// PRIVILEGEID is the key and is only matched, never updated, so
							// changing a key value in the row leads to the zero-rows error.
							ss.SqlString = "UPDATE T_DATA_PRIVILEGE SET PRIVILEGE=:PRIVILEGE,COMMENTARY=:COMMENTARY WHERE PRIVILEGEID=:PRIVILEGEID";
							pf = new ParamField[3];
							pf[0] = new ParamField( ":PRIVILEGE", "PRIVILEGE" );
							pf[1] = new ParamField( ":COMMENTARY", "COMMENTARY" );
							pf[2] = new ParamField( ":PRIVILEGEID", "PRIVILEGEID" );
							ss.ParamFields = pf;
							resultCount = data.ExecuteNonQuery( dr, ss );
							if (resultCount == 0 )
							{
								throw new LogonException("数据权限没有更新成功！");
							}
							break;
					}

				}
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		/// <summary>
		/// Deletes every row in the table regardless of RowState. A key that is already missing
		/// from the database throws.
		/// </summary>
		public void deleteEntity( DataSet entityData )
		{
			try 
			{
				SqlStruct ss = new SqlStruct();
				ss.SqlString = "DELETE FROM T_DATA_PRIVILEGE WHERE PRIVILEGEID=:PRIVILEGEID";
				ParamField[] pf = new ParamField[1];
				pf[0] = new ParamField( ":PRIVILEGEID", "PRIVILEGEID" );
				ss.ParamFields = pf;
				int resultCount;
				foreach ( DataRow dr in entityData.Tables["T_DATA_PRIVILEGE"].Rows )
				{
					resultCount = data.ExecuteNonQuery( dr, ss );
					if (resultCount == 0 )
					{
						throw new LogonException("数据权限没有删除成功！");
					}
				}
			}
			catch ( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		/// <summary>
		/// Fills a typed DataPrivData with zero or one row for the key.
		/// </summary>
		public DataSet FindByPrimaryKey( object strKeyValue )
		{
			try 
			{
				SqlStruct ss = new SqlStruct();
				string selectString = "";
				selectString = "SELECT T_DATA_PRIVILEGE.PRIVILEGEID,T_DATA_PRIVILEGE.PRIVILEGE,T_DATA_PRIVILEGE.COMMENTARY FROM T_DATA_PRIVILEGE WHERE PRIVILEGEID=:PRIVILEGEID";
				QueryParameterCollection parameters = new QueryParameterCollection(1);
				parameters.Add( ":PRIVILEGEID", strKeyValue );
				DataPrivData ds = new DataPrivData();
				data.ExecuteDataset( selectString,parameters,ds,"T_DATA_PRIVILEGE" );
				return ds;
			}
			catch ( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}
		
		/// <summary>
		/// Only the first element of the list is used as the key. An empty list throws, and the
		/// error is rethrown as LogonException.
		/// </summary>
		public DataSet FindByPrimaryKey( ArrayList KeyValue )
		{
			try 
			{
				SqlStruct ss = new SqlStruct();
				string selectString = "";
				selectString = "SELECT T_DATA_PRIVILEGE.PRIVILEGEID,T_DATA_PRIVILEGE.PRIVILEGE,T_DATA_PRIVILEGE.COMMENTARY FROM T_DATA_PRIVILEGE WHERE PRIVILEGEID=:PRIVILEGEID";
				QueryParameterCollection parameters = new QueryParameterCollection(1);
				parameters.Add( ":PRIVILEGEID", KeyValue[0] );
				DataPrivData ds = new DataPrivData();
				data.ExecuteDataset( selectString,parameters,ds,"T_DATA_PRIVILEGE" );
				return ds;
			}
			catch ( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		/// <summary>
		/// 数据库操作：查询数据权限列表，根据ID排序
		/// </summary>
		/// <returns>获得的多行数据记录集</returns>
		public DataSet FindAll( )
		{
			try 
			{
				string selectString = "";
				// Rows are ordered by PRIVILEGEID, so callers get a stable list order.
				DataPrivData ds = new DataPrivData();
				selectString = "SELECT T_DATA_PRIVILEGE.PRIVILEGEID,T_DATA_PRIVILEGE.PRIVILEGE,T_DATA_PRIVILEGE.COMMENTARY FROM T_DATA_PRIVILEGE ORDER BY PRIVILEGEID";
				data.ExecuteDataset( selectString,ds,"T_DATA_PRIVILEGE" );
				return ds;
			}
			catch ( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		/// <summary>
		/// 数据库操作：查询指定用户决定的数据权限列表，每个用户对应的数据权限列表是不同的
		/// </summary>
		/// <param name="strOperator">用户ID</param>
		/// <param name="strPrivid">数据权限ID</param>
		/// <returns>获得的多行数据记录集</returns>
		public DataSet QueryDataPriv( string strOperator,string strPrivid )
		{
			try 
			{
				string selectString = "";
				DataSet resultDataSet = new DataSet();
				// Returns every PRIVVALUE row for this operator and privilege ID, in a table named
				// T_OPERDATAPRIV. The set is empty when the operator has no grant.
				selectString = "SELECT PRIVVALUE FROM T_OPERDATAPRIV WHERE PRIVID=:PRIVID AND OPERATORID=:OPERATORID ";
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add( ":PRIVID", strPrivid );
				parameters.Add( ":OPERATORID", strOperator );
				data.ExecuteDataset(selectString,parameters,resultDataSet,"T_OPERDATAPRIV");
				return resultDataSet;
			}
			catch ( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		/// <summary>
		/// 数据库操作：查询指定用户决定的数据权限列表，每个用户对应的数据权限列表是不同的
		/// </summary>
		/// <param name="strOperator">用户ID</param>
		/// <param name="strPrivName">数据权限NAME</param>
		/// <returns>获得的多行数据记录集</returns>
		public DataSet QueryDataPrivByPrivName( string strOperator,string strPrivName )
		{
			try 
			{
				string selectString = "";
				DataSet resultDataSet = new DataSet();
				// Same lookup as QueryDataPriv, but the privilege is chosen by its PRIVILEGE text
				// through a join on PRIVID = PRIVILEGEID.
				selectString = "SELECT PRIVVALUE FROM T_OPERDATAPRIV,T_DATA_PRIVILEGE "
					+"WHERE T_OPERDATAPRIV.PRIVID = T_DATA_PRIVILEGE.PRIVILEGEID AND T_DATA_PRIVILEGE.PRIVILEGE =:STRPRIVNAME "
					+"AND OPERATORID=:OPERATORID ";
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add( ":STRPRIVNAME", strPrivName );
				parameters.Add( ":OPERATORID", strOperator );
				data.ExecuteDataset( selectString,parameters,resultDataSet,"T_OPERDATAPRIV" );
				return resultDataSet;
			}
			catch ( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		/// <summary>
		/// Returns the first matching PRIVVALUE as an int, or 0 when the operator has no row for
		/// the privilege, so 0 and a stored value of 0 look the same.
		/// </summary>
		public int QueryDataPrivID( string strOperator,string strPrivid )
		{
			try 
			{
				string selectString = "SELECT PRIVVALUE FROM T_OPERDATAPRIV WHERE PRIVID=:PRIVID AND OPERATORID=:OPERATORID ";
				DataSet resultDataSet = new DataSet();
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add( ":PRIVID", strPrivid );
				parameters.Add( ":OPERATORID", strOperator );
				data.ExecuteDataset( selectString,parameters,resultDataSet,"T_OPERDATAPRIV" );
				if ( resultDataSet.Tables[0].Rows.Count == 0 )
					return 0;

				// The value is trimmed before conversion, so ' 3 ' gives 3. A NULL or non-numeric
				// value makes Convert.ToInt32 throw, which is rethrown as LogonException.
				string resultStrID = resultDataSet.Tables[0].Rows[0]["PRIVVALUE"].ToString( ).Trim( );
				return Convert.ToInt32( resultStrID );
			}
			catch ( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			}
		}

		#endregion


	}
}
