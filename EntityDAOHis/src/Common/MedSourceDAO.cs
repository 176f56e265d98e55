/*
 * Moves rows of the T_LEECHDOM_SOURCE table between a DataSet and the database through the
 * IDataAccess passed to the constructor, which every method uses. The write methods walk the
 * DataSet's T_LEECHDOM_SOURCE table and run one parameterized statement per row, and updateEntity
 * picks that statement by row state. The find methods fill a new MedSourceData under that same
 * table name. Every failure, including the zero-row checks, comes out as a LogonException carrying
 * the original message.
 */
using System;
using Sylatro.Data;
using EntityData.His.Common;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
namespace EntityDAO.His.Common 
{ 
	/// <summary>
	 /// 数据库访问变量
	 /// </summary>
	public class MedSourceDAO : IEntityDAO 
	{ 
		/// <summary>
		/// Database gateway for every method; only the constructor taking IDataAccess sets it.
		/// </summary>
		private IDataAccess data;

		/// <summary>
		/// 类的构造函数，使用的默认的数据库配置文件
		/// </summary>
		public MedSourceDAO() 
		{ 
		}

		/// <summary>
		/// DAO类的构造函数，使用DataAccess类进行数据库访问时需传入此参数
		/// </summary>
		/// <param name="data">DataAccess对象</param>
		public MedSourceDAO(IDataAccess data) 
		{ 
			this.data = data;
		}

		/// <summary>
		/// 新增TLeechdomSourceInfoData至数据库
		/// </summary>
		/// <param name="entityData">新增的TLeechdomSourceInfoData</param>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct sqlstMedSource= new SqlStruct();
				sqlstMedSource.SqlString="INSERT INTO T_LEECHDOM_SOURCE (LEEDOMSOURCEID,CODENO,SPELLNO,CUSTOMNO,STROKENO,LEECHDOMSOURCE) values (:LEEDOMSOURCEID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:LEECHDOMSOURCE)";
				
				// Each ParamField pairs a placeholder in the SQL with the same-named column of the
				// row being written, so the row's values fill the statement.
				sqlstMedSource.ParamFields= new ParamField[]{
				new ParamField(":LEEDOMSOURCEID","LEEDOMSOURCEID"),new ParamField(":CODENO","CODENO"),new ParamField(":SPELLNO","SPELLNO"),new ParamField(":CUSTOMNO","CUSTOMNO"),new ParamField(":STROKENO","STROKENO"),new ParamField(":LEECHDOMSOURCE","LEECHDOMSOURCE")};
				int count;
				foreach(System.Data.DataRow dtRow in entityData.Tables["T_LEECHDOM_SOURCE"].Rows)
				{
					// Only rows in the Added state are inserted; unchanged, modified or deleted
					// rows in the same table are passed over.
					if(dtRow.RowState == System.Data.DataRowState.Added)
					{
						count=data.ExecuteNonQuery(dtRow, sqlstMedSource);
						// A zero affected-row count stops the loop at this row, so later rows are
						// not attempted.
						if (count==0)
						{
							throw new LogonException("记录没有新增成功！"); 
						}					
					}
				}
			}
			catch(Exception ex)
			{
				// Rewraps any failure, including the LogonException thrown above, keeping the
				// original message and the inner exception.
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 按药剂名称查找TLeechdomSourceInfoData
		/// </summary>
		/// <param name="condition"></param>
		/// <returns></returns>
		public System.Data.DataSet FindByCustom(string condition)
		{
			try
			{
				string sqlSerectSource="SELECT * FROM T_LEECHDOM_SOURCE WHERE SPELLNO like @CONDITIONLower or SPELLNO like @CONDITIONUpper or LEECHDOMSOURCE like @CONDITIONLower or LEECHDOMSOURCE like @CONDITIONUpper";
				MedSourceData medsourceFind= new MedSourceData();
				QueryParameterCollection medsourceParams = new QueryParameterCollection(1);  
				// Both casings of the prefix are bound, so an input such as "Ab" becomes "ab%" and
				// "AB%" and matches SPELLNO or LEECHDOMSOURCE values starting with either; an
				// empty input gives "%" for both.
				medsourceParams.Add("@CONDITIONLower",condition.ToLower()+"%");
				medsourceParams.Add("@CONDITIONUpper",condition.ToUpper()+"%");
				data.ExecuteDataset(sqlSerectSource,medsourceParams,medsourceFind,"T_LEECHDOM_SOURCE");
				return medsourceFind;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 更改TLeechdomSourceInfoData至数据库
		/// </summary>
		/// <param name="entityData">更改的TLeechdomSourceInfoData</param>
		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				// When no row anywhere in the DataSet has pending changes, nothing is run.
				if(entityData.GetChanges()==null) return;

				SqlStruct sqlstMedSource= new SqlStruct();
				// One SqlStruct is reused, and each case replaces its SQL and ParamFields before
				// executing, so each row gets the statement for its own state; Unchanged rows
				// match no case and are skipped.
				foreach(System.Data.DataRow dtRow in entityData.Tables["T_LEECHDOM_SOURCE"].Rows)
				{
					switch(dtRow.RowState)
					{
						case System.Data.DataRowState.Added:
							sqlstMedSource.SqlString="INSERT INTO T_LEECHDOM_SOURCE (LEEDOMSOURCEID,CODENO,SPELLNO,CUSTOMNO,STROKENO,LEECHDOMSOURCE) values (:LEEDOMSOURCEID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:LEECHDOMSOURCE)";
							sqlstMedSource.ParamFields= new ParamField[]{
							new ParamField(":LEEDOMSOURCEID","LEEDOMSOURCEID"),new ParamField(":CODENO","CODENO"),new ParamField(":SPELLNO","SPELLNO"),new ParamField(":CUSTOMNO","CUSTOMNO"),new ParamField(":STROKENO","STROKENO"),new ParamField(":LEECHDOMSOURCE","LEECHDOMSOURCE")};
							int count=data.ExecuteNonQuery(dtRow,sqlstMedSource);
							if (count==0)
							{
								throw new LogonException("记录没有新增成功！"); 
							}
							break;
						case System.Data.DataRowState.Deleted:
							sqlstMedSource.SqlString="DELETE FROM T_LEECHDOM_SOURCE WHERE LEEDOMSOURCEID=:LEEDOMSOURCEID";
							sqlstMedSource.ParamFields= new ParamField[]{
							new ParamField(":LEEDOMSOURCEID","LEEDOMSOURCEID")};
							// A Deleted row's values cannot be read, so RejectChanges restores it
							// to Unchanged with its original values, letting LEEDOMSOURCEID be
							// bound; the row then stays in the DataSet as unchanged.
							dtRow.RejectChanges();
							int deleteCount=data.ExecuteNonQuery(dtRow,sqlstMedSource);
							if (deleteCount==0)
							{
								throw new LogonException("记录没有删除成功！");
							}
							break;
						case System.Data.DataRowState.Modified:
							// LEEDOMSOURCEID is bound last and used only in the WHERE clause, so
							// the key itself is never changed by an update.
							sqlstMedSource.SqlString="UPDATE T_LEECHDOM_SOURCE SET CODENO=:CODENO,SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO,LEECHDOMSOURCE=:LEECHDOMSOURCE WHERE LEEDOMSOURCEID=:LEEDOMSOURCEID";
							sqlstMedSource.ParamFields= new ParamField[]{
							new ParamField(":CODENO","CODENO"),new ParamField(":SPELLNO","SPELLNO"),new ParamField(":CUSTOMNO","CUSTOMNO"),new ParamField(":STROKENO","STROKENO"),new ParamField(":LEECHDOMSOURCE","LEECHDOMSOURCE"),new ParamField(":LEEDOMSOURCEID","LEEDOMSOURCEID")};
							int updateCount=data.ExecuteNonQuery(dtRow,sqlstMedSource);
							if (updateCount==0)
							{
								throw new LogonException("记录没有更新成功！"); 
							}
							break;
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 删除TLeechdomSourceInfoData至数据库
		/// </summary>
		/// <param name="entityData">删除的TLeechdomSourceInfoData</param>
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct sqlstMedSource= new SqlStruct();
				sqlstMedSource.SqlString="DELETE FROM T_LEECHDOM_SOURCE WHERE LEEDOMSOURCEID=:LEEDOMSOURCEID";
				
				sqlstMedSource.ParamFields= new ParamField[]{
				new ParamField(":LEEDOMSOURCEID","LEEDOMSOURCEID")};
				int count;
				// Every row in the table is deleted by its LEEDOMSOURCEID whatever its row state,
				// and the loop throws at the first row that matched nothing in the database.
				foreach(System.Data.DataRow dtRow in entityData.Tables["T_LEECHDOM_SOURCE"].Rows)
				{
					count=data.ExecuteNonQuery(dtRow, sqlstMedSource);
					if (count==0)
					{
						throw new LogonException("记录没有删除成功！");
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据主键值查找TLeechdomSourceInfoData
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>TLeechdomSourceInfoData</returns>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlstMedSource= new SqlStruct();
				string strSelSql="";
				QueryParameterCollection prams;
				MedSourceData dsMedSource= new MedSourceData();
				// Binds the given key to LEEDOMSOURCEID and returns a MedSourceData holding the
				// rows whose LEEDOMSOURCEID equals it.
				strSelSql="SELECT T_LEECHDOM_SOURCE.LEEDOMSOURCEID,T_LEECHDOM_SOURCE.CODENO,T_LEECHDOM_SOURCE.SPELLNO,T_LEECHDOM_SOURCE.CUSTOMNO,T_LEECHDOM_SOURCE.STROKENO,T_LEECHDOM_SOURCE.LEECHDOMSOURCE from T_LEECHDOM_SOURCE WHERE LEEDOMSOURCEID=:LEEDOMSOURCEID";
				prams = new QueryParameterCollection(1);
				prams.Add(":LEEDOMSOURCEID",strKeyValue);	
				data.ExecuteDataset(strSelSql,prams,dsMedSource,"T_LEECHDOM_SOURCE");
				return dsMedSource;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 查找T_LEECHDOM_SOURCE
		/// </summary>
		/// <returns></returns>
		public System.Data.DataSet FindAll()
		{
			try
			{
				string strSql;
				MedSourceData dsMedSource= new MedSourceData();
				strSql="SELECT * FROM T_LEECHDOM_SOURCE";
				// Uses the overload without parameters and loads the whole table into the
				// T_LEECHDOM_SOURCE table of a new MedSourceData.
				data.ExecuteDataset(strSql,dsMedSource,"T_LEECHDOM_SOURCE");
				return dsMedSource;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}		
		}	
	}
} 
