/*
 * Reads and writes the C_MEDORDTYPE table, keyed by TYPEID, between DataSets and the database
 * through the IDataAccess passed to the constructor, using ':'-prefixed placeholders. The write
 * methods run one parameterized command per DataRow and throw a LogonException whenever a command
 * affects zero rows. updateEntity chooses INSERT, DELETE or UPDATE from each changed row's
 * RowState. The finders fill a MedordTypeData under the table name C_MEDORDTYPE by key, by type
 * name, for all rows ordered by TYPEID, or for six fixed type names. FindByCustom does a
 * case-limited prefix search across five columns into a plain DataSet. Any exception leaves as
 * LogonException with the original as its inner exception.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His;
using EntityData.His.Common;

namespace EntityDAO.His.Common 
{
    /// <summary>
	/// Data Access Object (DAO) for C_MEDORDTYPE.
	/// </summary>
	public class MedordTypeDAO : IEntityDAO
	{	
		///<summary>
		/// IDataAccess
		/// </summary>
		IDataAccess data = null;
		
		///<summary>
		/// MedordTypeDAO
		/// </summary>
		public MedordTypeDAO() : base()
		{
				
		}	
		///<summary>
		/// MedordTypeDAO
		/// </summary>
		public MedordTypeDAO(IDataAccess data) : base()
		{
			// Every query and command uses this instance. With the parameterless constructor it
			// remains null, so every call then ends in a LogonException.
			this.data = data;
		}
				
		
		/// <summary>
		/// Insert Entity.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
		
			// Inserts every row of C_MEDORDTYPE whatever its RowState. It stops at the first
			// command that affects zero rows, and earlier inserts are not undone by this method.
			try
			{
//数据库变量
				SqlStruct sqlStruct = new SqlStruct();

			    
//数据库参数
	// Define persistence behaviour
		sqlStruct.SqlString = "INSERT INTO C_MEDORDTYPE (TYPEID,CODENO,SPELLNO,STROKENO,CUSTOMNO,MEDORDTYPE) values (:TYPEID,:CODENO,:SPELLNO,:STROKENO,:CUSTOMNO,:MEDORDTYPE)";
		ParamField[] paramFields = new ParamField[6];
		paramFields[0] = new ParamField(":TYPEID", "TYPEID");
		paramFields[1] = new ParamField(":CODENO", "CODENO");
		paramFields[2] = new ParamField(":SPELLNO", "SPELLNO");
		paramFields[3] = new ParamField(":STROKENO", "STROKENO");
		paramFields[4] = new ParamField(":CUSTOMNO", "CUSTOMNO");
		paramFields[5] = new ParamField(":MEDORDTYPE", "MEDORDTYPE");
				sqlStruct.ParamFields = paramFields;
		// Persistence
		int totalRows;
		foreach (DataRow dr in entityData.Tables["C_MEDORDTYPE"].Rows)
		{
			
				totalRows = data.ExecuteNonQuery(dr, sqlStruct);
				// This throw is caught by the catch below and wrapped again. The caller gets a
				// LogonException whose InnerException carries this message.
				if (totalRows == 0)
				throw new LogonException("记录没有新增成功！");
		}
				
			}
			catch (Exception e)
			{	
				throw new LogonException(e.Message, e);
			}
		}
		
		/// <summary>
		/// Update Entity.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{													
			try
			{
//数据库变量
				SqlStruct sqlStruct = new SqlStruct();
				ParamField[] paramFields;

			    
					// Define persistence behaviour
		// Added Rows
		foreach (DataRow dr in entityData.GetChanges().Tables["C_MEDORDTYPE"].Rows)
		{
			// Rows come from the GetChanges copy, so only added, deleted and modified rows are
			// seen. sqlStruct is shared between rows, so each case resets SqlString and
			// ParamFields before executing.
			switch (dr.RowState)
			{
				//insert
				case DataRowState.Added:
				    //新增数据
				    
					// Define persistence behaviour
		sqlStruct.SqlString = "INSERT INTO C_MEDORDTYPE (TYPEID,CODENO,SPELLNO,STROKENO,CUSTOMNO,MEDORDTYPE) values (:TYPEID,:CODENO,:SPELLNO,:STROKENO,:CUSTOMNO,:MEDORDTYPE)";
		paramFields = new ParamField[6];
		paramFields[0] = new ParamField(":TYPEID", "TYPEID");
		paramFields[1] = new ParamField(":CODENO", "CODENO");
		paramFields[2] = new ParamField(":SPELLNO", "SPELLNO");
		paramFields[3] = new ParamField(":STROKENO", "STROKENO");
		paramFields[4] = new ParamField(":CUSTOMNO", "CUSTOMNO");
		paramFields[5] = new ParamField(":MEDORDTYPE", "MEDORDTYPE");
		sqlStruct.ParamFields = paramFields;
		
				    
					int insertRows = data.ExecuteNonQuery(dr, sqlStruct);
					if (insertRows == 0)
						throw new LogonException("记录没有新增成功！");
					break;
				//delete
				case DataRowState.Deleted:
					// Define persistence behaviour
		sqlStruct.SqlString = "DELETE FROM C_MEDORDTYPE WHERE TYPEID=:TYPEID";
		paramFields = new ParamField[1];
		paramFields[0] = new ParamField(":TYPEID", "TYPEID");
				sqlStruct.ParamFields = paramFields;
		
		
					//使数据生效
					dr.RejectChanges();
					// The RejectChanges above gives the deleted row in the copy back its original
					// values, so TYPEID can be read; a Deleted row's values cannot be read.
					// entityData itself keeps the deletion. If the TYPEID is no longer in the
					// table, the DELETE affects 0 rows and throws.
					int deleteRows = data.ExecuteNonQuery(dr, sqlStruct);
					if (deleteRows == 0)
						throw new LogonException("记录没有删除成功！");
					break;
				//modify
				case DataRowState.Modified:
					// Define persistence behaviour
		sqlStruct.SqlString = "UPDATE C_MEDORDTYPE SET CODENO=:CODENO,SPELLNO=:SPELLNO,STROKENO=:STROKENO,CUSTOMNO=:CUSTOMNO,MEDORDTYPE=:MEDORDTYPE WHERE TYPEID=:TYPEID";
		// Entries follow the placeholder order of the UPDATE, with the TYPEID key of the WHERE
		// clause last.
		paramFields = new ParamField[6];
		paramFields[0] = new ParamField(":CODENO", "CODENO");
		paramFields[1] = new ParamField(":SPELLNO", "SPELLNO");
		paramFields[2] = new ParamField(":STROKENO", "STROKENO");
		paramFields[3] = new ParamField(":CUSTOMNO", "CUSTOMNO");
		paramFields[4] = new ParamField(":MEDORDTYPE", "MEDORDTYPE");
		paramFields[5] = new ParamField(":TYPEID", "TYPEID");
				sqlStruct.ParamFields = paramFields;
		
					
					int updateRows = data.ExecuteNonQuery(dr, sqlStruct);
					// For example, if two modified rows are sent and the first one's TYPEID is
					// missing, the first UPDATE affects 0 rows, the exception ends the loop, and
					// the second row is never written.
					if (updateRows == 0)
						throw new LogonException("记录没有更新成功！");
					break;
		
			}
		}
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
					
		}

		/// <summary>
		/// Delete Entity.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{	
			// Deletes by TYPEID for every row of the table and checks each count. For example,
			// with rows A and B where B's TYPEID is absent, A's DELETE has already run when B's
			// zero count throws.
			try
			{
//数据库变量
				SqlStruct sqlStruct = new SqlStruct();

			   
					// Define persistence behaviour
		sqlStruct.SqlString = "DELETE FROM C_MEDORDTYPE WHERE TYPEID=:TYPEID";
		ParamField[] paramFields = new ParamField[1];
		paramFields[0] = new ParamField(":TYPEID", "TYPEID");
				sqlStruct.ParamFields = paramFields;
		
		
				int totalRows;
				foreach (DataRow dr in entityData.Tables["C_MEDORDTYPE"].Rows)
				{
		
						totalRows = data.ExecuteNonQuery(dr, sqlStruct);
						if (totalRows == 0)
						throw new LogonException("记录没有删除成功！");
				}
					
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}											
		}		
		
		/// <summary>
		/// Find by primary key
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue) 
		{
			try
			{	
//数据库变量
			SqlStruct sqlStruct = new SqlStruct();
			string sqlSelect = "";
			QueryParameterCollection QueryParameters;
			
			
			//调用的实体
				MedordTypeData entityData = new MedordTypeData();
				sqlSelect = "SELECT C_MEDORDTYPE.TYPEID,C_MEDORDTYPE.CODENO,C_MEDORDTYPE.SPELLNO,C_MEDORDTYPE.STROKENO,C_MEDORDTYPE.CUSTOMNO,C_MEDORDTYPE.MEDORDTYPE from C_MEDORDTYPE WHERE TYPEID=:TYPEID";
				QueryParameters = new QueryParameterCollection(1);
				// When no row matches, this method raises no error and returns the MedordTypeData
				// as ExecuteDataset filled it.
				QueryParameters.Add(":TYPEID", strKeyValue);
				data.ExecuteDataset(sqlSelect, QueryParameters, (DataSet)entityData, "C_MEDORDTYPE");

				return entityData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}

		}

		/// <summary>
		/// Find by primary keys
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue) 
		{
			try
			{	
//数据库变量
			SqlStruct sqlStruct = new SqlStruct();
			string sqlSelect = "";
			QueryParameterCollection QueryParameters;
			
			
			//调用的实体
				MedordTypeData entityData = new MedordTypeData();
				sqlSelect = "SELECT C_MEDORDTYPE.TYPEID,C_MEDORDTYPE.CODENO,C_MEDORDTYPE.SPELLNO,C_MEDORDTYPE.STROKENO,C_MEDORDTYPE.CUSTOMNO,C_MEDORDTYPE.MEDORDTYPE from C_MEDORDTYPE WHERE TYPEID=:TYPEID";
				QueryParameters = new QueryParameterCollection(1);
				// Only KeyValue[0] is used as the key. An empty list throws
				// ArgumentOutOfRangeException, which comes out as a LogonException.
				QueryParameters.Add(":TYPEID", KeyValue[0]);
				data.ExecuteDataset(sqlSelect, QueryParameters, (DataSet)entityData, "C_MEDORDTYPE");

				return entityData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}

		}

		/// <summary>
		/// Find All
		/// </summary>
		public DataSet FindAll()
		{
			try
			{	
			
			string sqlSelect = "";
			
			
			//调用的实体
				MedordTypeData entityData = new MedordTypeData();
				// Alias C shortens the column list. ORDER BY TYPEID gives a fixed row order, which
				// the FindAll methods of the other DAOs do not request.
				sqlSelect = "SELECT C.TYPEID,C.CODENO,C.SPELLNO,C.STROKENO,C.CUSTOMNO,C.MEDORDTYPE from C_MEDORDTYPE C order by C.TYPEID";
				data.ExecuteDataset(sqlSelect, (DataSet)entityData, "C_MEDORDTYPE");

				return entityData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
		
		/// <summary>
		/// 根据医嘱类型获取信息
		/// </summary>
		
		public DataSet FindByMedordType(string MedordType)
		{
			
			try
			{	
//数据库变量
			SqlStruct sqlStruct = new SqlStruct();
			string sqlSelect = "";
			QueryParameterCollection QueryParameters;
			
			
			//调用的实体
				MedordTypeData entityData = new MedordTypeData();
				// Matches MEDORDTYPE exactly, so several rows come back if a type name is
				// repeated. The columns are the same ones FindByPrimaryKey selects.
				sqlSelect = "SELECT C_MEDORDTYPE.TYPEID,C_MEDORDTYPE.CODENO,C_MEDORDTYPE.SPELLNO,C_MEDORDTYPE.STROKENO,C_MEDORDTYPE.CUSTOMNO,C_MEDORDTYPE.MEDORDTYPE from C_MEDORDTYPE WHERE MEDORDTYPE=:MEDORDTYPE";
				QueryParameters = new QueryParameterCollection(1);
				QueryParameters.Add(":MEDORDTYPE", MedordType);
				data.ExecuteDataset(sqlSelect, QueryParameters, (DataSet)entityData, "C_MEDORDTYPE");

				return entityData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}

		}
		/// <summary>
		/// Prefix search over MEDORDTYPE, CODENO, SPELLNO, CUSTOMNO and STROKENO. A null condition
		/// makes ToUpper throw inside the try, which comes out as LogonException.
		/// </summary>
		public DataSet FindByCustom(string condition) {
			string sqlSelect = "";
			try
			{	
				sqlSelect="SELECT * FROM C_MEDORDTYPE WHERE MEDORDTYPE LIKE :UPPERCOND OR MEDORDTYPE LIKE :LOWERCOND OR CODENO LIKE :UPPERCOND OR CODENO LIKE :LOWERCOND OR SPELLNO LIKE :UPPERCOND OR SPELLNO LIKE :LOWERCOND OR CUSTOMNO LIKE :UPPERCOND OR CUSTOMNO LIKE :LOWERCOND OR STROKENO LIKE :UPPERCOND OR STROKENO LIKE :LOWERCOND ";
				QueryParameterCollection parameters = new QueryParameterCollection(2);
				// For example, the condition "zy" binds "ZY%" and "zy%", so values starting with
				// ZY or zy match but "Zy01" matches neither. An empty condition binds "%", which
				// matches every non-null value.
				parameters.Add(":UPPERCOND", condition.ToUpper() + "%");
				parameters.Add(":LOWERCOND", condition.ToLower() + "%");
				// A plain DataSet, not MedordTypeData, so the columns of its C_MEDORDTYPE table
				// come only from what SELECT * returns.
				DataSet entityData=new DataSet();
				data.ExecuteDataset(sqlSelect,parameters,entityData,"C_MEDORDTYPE");
				return entityData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
		public DataSet FindAllAutoMedOrd()
		{
			try
			{	
			
			string strSql = "";
			
			
			//调用的实体
				MedordTypeData entityData = new MedordTypeData();
				// Keeps only rows whose MEDORDTYPE equals one of six literal names written into
				// the SQL. Changing that set means editing this string.
				strSql   = "SELECT * FROM C_MEDORDTYPE WHERE MEDORDTYPE='护理项目' OR MEDORDTYPE='医嘱术语' OR MEDORDTYPE='中草药'  OR MEDORDTYPE='手术医嘱' OR MEDORDTYPE='检查化验'  OR MEDORDTYPE='药品费'";
				data.ExecuteDataset(strSql, (DataSet)entityData, "C_MEDORDTYPE");

				return entityData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

	}

}
