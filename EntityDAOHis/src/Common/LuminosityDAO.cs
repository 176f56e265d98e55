/*
 * Reads and writes rows of the O_LUMINOSITY table through the IDataAccess given at construction,
 * using @-prefixed placeholders. The insert, update and delete methods each build one SqlStruct
 * and run it against every row of the DataSet's O_LUMINOSITY table, whatever the row's state. Any
 * row that affects zero records stops the loop with an error. The find methods fill a new
 * LuminosityData's O_LUMINOSITY table through data.ExecuteDataset and return it.
 * FindLuminosityInfo adds a lookup by DIOPTER and ASTIGMOMETER together. Every error reaches the
 * caller as a LogonException carrying the original message.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using Sylatro.Framework;
using EntityData.His.Common;
namespace EntityDAO.His.Common
{
	/// <summary>
	/// LuminosityDAO DAO方式访问库类
	/// </summary>
	public class LuminosityDAO : IEntityDAO
	{
		/// <summary>
		/// Set only by the IDataAccess constructor. After the parameterless constructor it is null,
		/// and each method then fails with a wrapped null reference error.
		/// </summary>
		private IDataAccess data;

		/// <summary>
		/// 默认构造函数
		/// </summary>
		public LuminosityDAO()
		{
		}
		/// <summary>
		/// 带数据访问参数的构造函数
		/// </summary>
		public LuminosityDAO(IDataAccess data)
		{
			this.data = data;
		}
		/// <summary>
		/// 插入数据记录
		/// </summary>
		/// <param name="entityData">DataSet</param>
		public void insertEntity(DataSet entityData) 
		{
			try
			{
				int rowsAffected=0;
				SqlStruct sqlStruct = new SqlStruct();
				// Placeholders here use the @ prefix, while the other DAOs here use a leading
				// colon.
				sqlStruct.SqlString="INSERT INTO O_LUMINOSITY (ASTIGMOMETER,DIOPTER,ID,MARK) values (@ASTIGMOMETER,@DIOPTER,@ID,@MARK)";
				sqlStruct.ParamFields=new ParamField[]{
					new ParamField("@ASTIGMOMETER","ASTIGMOMETER"),
					new ParamField("@DIOPTER","DIOPTER"),
					new ParamField("@ID","ID"),
					new ParamField("@MARK","MARK")};   
				// No RowState filter is applied, so every row in the table is sent as an INSERT.
				foreach ( DataRow dr in entityData.Tables["O_LUMINOSITY"].Rows )
				{
					rowsAffected = data.ExecuteNonQuery(dr, sqlStruct);
					if(0 == rowsAffected)
					{
						// This throws a plain Exception. The catch below turns it into a
						// LogonException with the same message.
						throw new Exception("数据插入失败！"); 
					}
				}
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 更新数据
		/// </summary>
		/// <param name="entityData">DataSet</param>
		public void updateEntity(DataSet entityData) 
		{
			try
			{

				int rowsAffected=0;
				SqlStruct sqlStruct = new SqlStruct();
				// ID is used only in the WHERE clause, so the key is never changed. A row whose ID
				// matches nothing gives zero affected rows and stops the loop.
				sqlStruct.SqlString="UPDATE O_LUMINOSITY SET ASTIGMOMETER=@ASTIGMOMETER,DIOPTER=@DIOPTER,MARK=@MARK WHERE ID=@ID";
				sqlStruct.ParamFields=new ParamField[]{
					new ParamField("@ASTIGMOMETER","ASTIGMOMETER"),
					new ParamField("@DIOPTER","DIOPTER"),
					new ParamField("@MARK","MARK"),
					new ParamField("@ID","ID")};
				// Every row is updated, not only Modified ones. There is no early return for a
				// DataSet without changes.
				foreach ( DataRow dr in entityData.Tables["O_LUMINOSITY"].Rows )
				{
					rowsAffected = data.ExecuteNonQuery(dr, sqlStruct);
					if(0 == rowsAffected)
					{
						throw new Exception("数据更新失败!"); 
					}
				}
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>		
		/// 删除数据
		/// </summary>
		/// <param name="entityData">DataSet</param>
		public void deleteEntity(DataSet entityData) 
		{
			try
			{
				int rowsAffected=0;
				SqlStruct sqlStruct = new SqlStruct();
				sqlStruct.SqlString="DELETE FROM O_LUMINOSITY WHERE ID=@ID";
				sqlStruct.ParamFields=new ParamField[]{
					new ParamField("@ID","ID")};
				// Every row in the table issues a DELETE by its ID, whatever its RowState.
				foreach ( DataRow dr in entityData.Tables["O_LUMINOSITY"].Rows )
				{
					rowsAffected = data.ExecuteNonQuery(dr, sqlStruct);
					if(0 == rowsAffected)
					{
						throw new Exception("数据删除失败！"); 
					}
					
				}
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 按主键查询
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>DataSet</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct SqlStru=new SqlStruct();
				string SqlStr="";
				QueryParameterCollection parms;
				LuminosityData myEntity=new LuminosityData();
				SqlStr="SELECT O_LUMINOSITY.ASTIGMOMETER,O_LUMINOSITY.DIOPTER,O_LUMINOSITY.ID,O_LUMINOSITY.MARK from O_LUMINOSITY WHERE ID=@ID";
				parms = new QueryParameterCollection(1);
				parms.Add("@ID",strKeyValue);
				data.ExecuteDataset(SqlStr, parms, (DataSet)myEntity,"O_LUMINOSITY");
				return myEntity;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 按主键查询
		/// </summary>
		/// <param name="KeyValue">主键ArrayList</param>
		/// <returns>DataSet</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct SqlStru=new SqlStruct();
				string SqlStr="";
				QueryParameterCollection parms;
				LuminosityData myEntity=new LuminosityData();
				SqlStr="SELECT O_LUMINOSITY.ASTIGMOMETER,O_LUMINOSITY.DIOPTER,O_LUMINOSITY.ID,O_LUMINOSITY.MARK from O_LUMINOSITY WHERE ID=@ID";
				parms = new QueryParameterCollection(1);
				// Only the first element is used as the key. An empty list throws, and the error
				// is rewrapped as a LogonException.
				parms.Add("@ID",KeyValue[0]);
				data.ExecuteDataset(SqlStr, parms, (DataSet)myEntity,"O_LUMINOSITY");
				return myEntity;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 查询全部数据
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet FindAll()
		{
			try
			{
				string strSql="";
				LuminosityData myEntity = new LuminosityData();
				// Rows are ordered by ID, unlike the key lookups, which have no ORDER BY.
				strSql="SELECT * FROM O_LUMINOSITY ORDER BY ID";
				data.ExecuteDataset(strSql, (DataSet)myEntity,"O_LUMINOSITY");
				return myEntity;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		#region 自定义函数
		/// <summary>
		/// 根据屈光度和散光度查找
		/// </summary>
		/// <param name="diopter">屈光度</param>
		/// <param name="astigmometer">散光度</param>
		/// <returns>DataSet</returns>
		public DataSet FindLuminosityInfo(string diopter,string astigmometer)
		{
			try
			{
				string strSql="";
				LuminosityData myEntity = new LuminosityData();
				QueryParameterCollection qp=new QueryParameterCollection();
				// Both conditions must hold, so only rows matching the given diopter and
				// astigmometer values together are returned.
				strSql="SELECT * FROM O_LUMINOSITY WHERE DIOPTER = @DIOPTER AND ASTIGMOMETER = @ASTIGMOMETER";
				qp.Add("@DIOPTER",diopter);
				qp.Add("@ASTIGMOMETER",astigmometer);
				data.ExecuteDataset(strSql, qp,(DataSet)myEntity,"O_LUMINOSITY");
				return myEntity;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion
	}       
} 
