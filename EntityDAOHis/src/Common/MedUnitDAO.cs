/*
 * Reads and writes rows of the T_LEECHDOM_UNIT table through the IDataAccess given at
 * construction, using colon-prefixed placeholders. The write methods take a DataSet whose
 * T_LEECHDOM_UNIT table holds the rows and run one SqlStruct statement per row through
 * data.ExecuteNonQuery. Zero affected rows stops the loop with an error. updateEntity chooses
 * INSERT, DELETE or UPDATE from each row's RowState, and it works directly on the caller's rows.
 * The find methods fill a new MedUnitData's T_LEECHDOM_UNIT table, including a filtered list and a
 * case-variant prefix search. Every error reaches the caller as a LogonException.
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
	/// MedUnitDAO DAO方式访问库类
	/// </summary>
	public class MedUnitDAO : IEntityDAO
	{
		/// <summary>
		/// Set only by the IDataAccess constructor. After the parameterless constructor it is null,
		/// and every method then fails with a wrapped null reference error.
		/// </summary>
		private IDataAccess data;

		/// <summary>
		/// 默认构造函数
		/// </summary>
		public MedUnitDAO()
		{
		}
		/// <summary>
		/// 带数据访问参数的构造函数
		/// </summary>
		public MedUnitDAO(IDataAccess data)
		{
			this.data = data;
		}
		/// <summary>
		/// 按所有列查询
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet FindMaterialAll()
		{
			try
			{
				// Only rows whose STROKENO is exactly '04' are returned, sorted by LEECHDOMUNIT.
				string strSql = "SELECT * FROM T_LEECHDOM_UNIT WHERE STROKENO='04' ORDER BY LEECHDOMUNIT";
				MedUnitData myEntity = new MedUnitData();
				data.ExecuteDataset(strSql, (DataSet)myEntity,"T_LEECHDOM_UNIT");
				return myEntity;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}    
		/// <summary>
		/// 插入数据记录
		/// </summary>
		/// <param name="entityData">DataSet</param>
		public void insertEntity(DataSet entityData) 
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				sqlStruct.SqlString="INSERT INTO T_LEECHDOM_UNIT (UNITID,CODENO,SPELLNO,CUSTOMNO,STROKENO,LEECHDOMUNIT) values (:UNITID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:LEECHDOMUNIT)";
				sqlStruct.ParamFields=new ParamField[]{
					new ParamField(":UNITID","UNITID"),
					new ParamField(":CODENO","CODENO"),
					new ParamField(":SPELLNO","SPELLNO"),
					new ParamField(":CUSTOMNO","CUSTOMNO"),
					new ParamField(":STROKENO","STROKENO"),
					new ParamField(":LEECHDOMUNIT","LEECHDOMUNIT")};    	
				int rowsAffected = 0;
				foreach ( DataRow dr in entityData.Tables["T_LEECHDOM_UNIT"].Rows )
				{
					// Only Added rows are inserted. The others are skipped, and no row state is
					// changed.
					if( dr.RowState == DataRowState.Added )
					{
						rowsAffected = data.ExecuteNonQuery(dr, sqlStruct);
						if(0 == rowsAffected)
						{
							throw new LogonException("记录没有新增成功！"); 
						}
					}
				}
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 按自定义条件查询
		/// </summary>
		/// <param name="condition">String:自定义条件</param>
		/// <returns>DataSet</returns>
		public DataSet FindByCustom(string condition)
		{
			try
			{
				// This is a prefix match on either SPELLNO or LEECHDOMUNIT, tried once with the
				// lower-case form of the input and once with the upper-case form.
				string strSql="SELECT * FROM T_LEECHDOM_UNIT WHERE SPELLNO like :SPELLLOWER or SPELLNO like :SPELLUPPER or LEECHDOMUNIT like :UNITLOWER or LEECHDOMUNIT like :UNITUPPER";
				QueryParameterCollection qp=new QueryParameterCollection();
				// For example, "mg" gives "mg%" and "MG%", which match values starting with mg or
				// MG but not Mg. An empty condition gives "%", which matches every non-null value.
				// A null condition throws on ToLower.
				qp.Add(":SPELLLOWER",condition.ToLower()+"%");
				qp.Add(":SPELLUPPER",condition.ToUpper()+"%");
				qp.Add(":UNITLOWER",condition.ToLower()+"%");
				qp.Add(":UNITUPPER",condition.ToUpper()+"%");
				MedUnitData myEntity = new MedUnitData();
				data.ExecuteDataset(strSql, qp, (DataSet)myEntity,"T_LEECHDOM_UNIT");
				return myEntity;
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
				// This checks for changes across the whole DataSet, not just T_LEECHDOM_UNIT.
				if (entityData.GetChanges() == null)
					return;

				SqlStruct sqlStruct = new SqlStruct();
				// The loop walks the caller's own table, not a GetChanges copy. Unchanged rows
				// match no case and are skipped.
				foreach ( DataRow dr in entityData.Tables["T_LEECHDOM_UNIT"].Rows )
				{
					switch ( dr.RowState )
					{
						case DataRowState.Added:
							sqlStruct.SqlString="INSERT INTO T_LEECHDOM_UNIT (UNITID,CODENO,SPELLNO,CUSTOMNO,STROKENO,LEECHDOMUNIT) values (:UNITID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:LEECHDOMUNIT)";
							sqlStruct.ParamFields=new ParamField[]{
								new ParamField(":UNITID","UNITID"),
								new ParamField(":CODENO","CODENO"),
								new ParamField(":SPELLNO","SPELLNO"),
								new ParamField(":CUSTOMNO","CUSTOMNO"),
								new ParamField(":STROKENO","STROKENO"),
								new ParamField(":LEECHDOMUNIT","LEECHDOMUNIT")};
							if(0 == data.ExecuteNonQuery(dr, sqlStruct))
							{
								throw new LogonException("记录没有新增成功！"); 
							}
							break;
						case DataRowState.Deleted:
							sqlStruct.SqlString="DELETE FROM T_LEECHDOM_UNIT WHERE UNITID=:UNITID";
							sqlStruct.ParamFields=new ParamField[]{
								new ParamField(":UNITID","UNITID")};
							// RejectChanges acts on the caller's row. It restores the original
							// values so UNITID can be bound, and it leaves the row Unchanged, so
							// the row is no longer marked deleted after this call.
							dr.RejectChanges();							
							if(0 == data.ExecuteNonQuery(dr, sqlStruct))
							{
								throw new LogonException("记录没有删除成功！"); 
							}
							break;
						case DataRowState.Modified:
							// UNITID appears only in the WHERE clause, so this statement never
							// changes the key.
							sqlStruct.SqlString="UPDATE T_LEECHDOM_UNIT SET CODENO=:CODENO,SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO,LEECHDOMUNIT=:LEECHDOMUNIT WHERE UNITID=:UNITID";
							sqlStruct.ParamFields=new ParamField[]{
								new ParamField(":CODENO","CODENO"),
								new ParamField(":SPELLNO","SPELLNO"),
								new ParamField(":CUSTOMNO","CUSTOMNO"),
								new ParamField(":STROKENO","STROKENO"),
								new ParamField(":LEECHDOMUNIT","LEECHDOMUNIT"),
								new ParamField(":UNITID","UNITID")};
							// No AcceptChanges follows any statement, so added and modified rows
							// keep their pending states after a successful run.
							if(0 == data.ExecuteNonQuery(dr, sqlStruct))
							{
								throw new LogonException("记录没有更新成功！"); 
							}
							break;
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
				SqlStruct sqlStruct = new SqlStruct();
				sqlStruct.SqlString="DELETE FROM T_LEECHDOM_UNIT WHERE UNITID=:UNITID";
				sqlStruct.ParamFields=new ParamField[]{
					new ParamField(":UNITID","UNITID")};
				int rowsAffected = 0;
				// Every row in the table issues a DELETE by its UNITID, whatever its RowState.
				foreach ( DataRow dr in entityData.Tables["T_LEECHDOM_UNIT"].Rows )
				{
					rowsAffected = data.ExecuteNonQuery(dr, sqlStruct);
					if(0 == rowsAffected)
					{
						throw new LogonException("记录没有删除成功！"); 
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
				QueryParameterCollection _QueryParameterCollection;
				MedUnitData myEntity=new MedUnitData();
				// There is no ORDER BY. The result holds only the rows whose UNITID equals the
				// given key.
				SqlStr="SELECT T_LEECHDOM_UNIT.UNITID,T_LEECHDOM_UNIT.CODENO,T_LEECHDOM_UNIT.SPELLNO,T_LEECHDOM_UNIT.CUSTOMNO,T_LEECHDOM_UNIT.STROKENO,T_LEECHDOM_UNIT.LEECHDOMUNIT from T_LEECHDOM_UNIT WHERE UNITID=:UNITID";
				_QueryParameterCollection = new QueryParameterCollection(1);
				_QueryParameterCollection.Add(":UNITID",strKeyValue);
				data.ExecuteDataset(SqlStr,_QueryParameterCollection,myEntity,"T_LEECHDOM_UNIT");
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
				// Rows are sorted by SPELLNO. FindMaterialAll sorts by LEECHDOMUNIT instead and
				// also filters by STROKENO.
				string strSql="SELECT * FROM T_LEECHDOM_UNIT ORDER BY SPELLNO";                                         
				MedUnitData myEntity = new MedUnitData();
				data.ExecuteDataset(strSql, (DataSet)myEntity,"T_LEECHDOM_UNIT");
				return myEntity;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}                    
	}      
} 
