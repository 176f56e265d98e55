/*
 * Reads and writes the T_MEDICINE_CLASS table, keyed by CLASSID, between DataSets and the database
 * through the IDataAccess passed to the constructor. insertEntity, updateEntity and deleteEntity
 * bind a SqlStruct to one DataRow at a time; the SqlStruct holds the SQL text and the ParamField
 * list. insertEntity and updateEntity also throw when a command affects zero rows. The finders
 * fill a new MedicineClassData under the table name T_MEDICINE_CLASS: unfiltered, by key, by a
 * fixed STROKENO value, or by MEDICINECLASS name. GetClassIdByMedicineclass returns a single
 * CLASSID as a string. Any exception leaves as a LogonException with the original as its inner
 * exception.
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
	/// Data Access Object (DAO) for MedicineClass.
	/// </summary>
	public class MedicineClassDAO : IEntityDAO
	{	
		///<summary>
		/// IDataAccess
		/// </summary>
		IDataAccess data = null;
		
		///<summary>
		/// MedicineClassDAO
		/// </summary>
		public MedicineClassDAO() : base()
		{
				
		}	
		///<summary>
		/// MedicineClassDAO
		/// </summary>
		public MedicineClassDAO(IDataAccess data) : base()
		{
			// All queries and commands use this instance. After the parameterless constructor it
			// stays null, and every call then fails inside its try block and reaches the caller as
			// LogonException.
			this.data = data;
		}
				
		
		/// <summary>
		/// Insert Entity.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
		
			// Inserts every row of the table whatever its RowState. A zero count from
			// ExecuteNonQuery stops the loop, and rows inserted before that point are not undone
			// by this method.
			try
			{
//数据库变量
				SqlStruct sqlStruct = new SqlStruct();

			    
//数据库参数
	// Define persistence behaviour
		sqlStruct.SqlString = "INSERT INTO T_MEDICINE_CLASS (CLASSID,CODENO,CUSTOMNO,MEDICINECLASS,SPELLNO,STROKENO) values (@CLASSID,@CODENO,@CUSTOMNO,@MEDICINECLASS,@SPELLNO,@STROKENO)";
		ParamField[] paramFields = new ParamField[6];
		paramFields[0] = new ParamField("@CLASSID", "CLASSID");
		paramFields[1] = new ParamField("@CODENO", "CODENO");
		paramFields[2] = new ParamField("@CUSTOMNO", "CUSTOMNO");
		paramFields[3] = new ParamField("@MEDICINECLASS", "MEDICINECLASS");
		paramFields[4] = new ParamField("@SPELLNO", "SPELLNO");
		paramFields[5] = new ParamField("@STROKENO", "STROKENO");
				sqlStruct.ParamFields = paramFields;
		// Persistence
		int totalRows;
		foreach (DataRow dr in entityData.Tables["T_MEDICINE_CLASS"].Rows)
		{
			
				totalRows = data.ExecuteNonQuery(dr, sqlStruct);
				// The LogonException thrown here is caught by the catch below and wrapped a second
				// time. The caller therefore sees a LogonException whose InnerException is the one
				// carrying this message.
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
		foreach (DataRow dr in entityData.GetChanges().Tables["T_MEDICINE_CLASS"].Rows)
		{
			// dr comes from the GetChanges copy, so only added, deleted and modified rows arrive
			// here. Because sqlStruct is reused across rows, each case replaces both SqlString and
			// ParamFields before executing.
			switch (dr.RowState)
			{
				//insert
				case DataRowState.Added:
				    //新增数据
				    
					// Define persistence behaviour
		sqlStruct.SqlString = "INSERT INTO T_MEDICINE_CLASS (CLASSID,CODENO,CUSTOMNO,MEDICINECLASS,SPELLNO,STROKENO) values (@CLASSID,@CODENO,@CUSTOMNO,@MEDICINECLASS,@SPELLNO,@STROKENO)";
		paramFields = new ParamField[6];
		paramFields[0] = new ParamField("@CLASSID", "CLASSID");
		paramFields[1] = new ParamField("@CODENO", "CODENO");
		paramFields[2] = new ParamField("@CUSTOMNO", "CUSTOMNO");
		paramFields[3] = new ParamField("@MEDICINECLASS", "MEDICINECLASS");
		paramFields[4] = new ParamField("@SPELLNO", "SPELLNO");
		paramFields[5] = new ParamField("@STROKENO", "STROKENO");
		sqlStruct.ParamFields = paramFields;
		
				    
					int insertRows = data.ExecuteNonQuery(dr, sqlStruct);
					if (insertRows == 0)
						throw new LogonException("记录没有新增成功！");
					break;
				//delete
				case DataRowState.Deleted:
					// Define persistence behaviour
		sqlStruct.SqlString = "DELETE FROM T_MEDICINE_CLASS WHERE CLASSID=@CLASSID";
		paramFields = new ParamField[1];
		paramFields[0] = new ParamField("@CLASSID", "CLASSID");
				sqlStruct.ParamFields = paramFields;
		
		
					//使数据生效
					dr.RejectChanges();
					// The RejectChanges above restores the deleted row's original values in the
					// copy, so CLASSID can be read and bound; a Deleted row's values cannot be
					// read. entityData itself is not changed. A DELETE that matches no CLASSID
					// throws and stops the remaining rows.
					int deleteRows = data.ExecuteNonQuery(dr, sqlStruct);
					if (deleteRows == 0)
						throw new LogonException("记录没有删除成功！");
					break;
				//modify
				case DataRowState.Modified:
					// Define persistence behaviour
		sqlStruct.SqlString = "UPDATE T_MEDICINE_CLASS SET CODENO=@CODENO,CUSTOMNO=@CUSTOMNO,MEDICINECLASS=@MEDICINECLASS,SPELLNO=@SPELLNO,STROKENO=@STROKENO WHERE CLASSID=@CLASSID";
		// Entries follow the order of the placeholders in the UPDATE, with the CLASSID key of the
		// WHERE clause last.
		paramFields = new ParamField[6];
		paramFields[0] = new ParamField("@CODENO", "CODENO");
		paramFields[1] = new ParamField("@CUSTOMNO", "CUSTOMNO");
		paramFields[2] = new ParamField("@MEDICINECLASS", "MEDICINECLASS");
		paramFields[3] = new ParamField("@SPELLNO", "SPELLNO");
		paramFields[4] = new ParamField("@STROKENO", "STROKENO");
		paramFields[5] = new ParamField("@CLASSID", "CLASSID");
				sqlStruct.ParamFields = paramFields;
		
					
					int updateRows = data.ExecuteNonQuery(dr, sqlStruct);
					// Each case checks its own count. For example, if a Modified row's CLASSID is
					// no longer in the table, the UPDATE affects 0 rows, and the remaining changed
					// rows are never sent.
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
			// Unlike the delete branch of updateEntity, this method ignores the affected-row
			// count, so a CLASSID absent from the table passes without error. It deletes by the
			// CLASSID of every row in the table, whatever the row's RowState.
			try
			{
//数据库变量
				SqlStruct sqlStruct = new SqlStruct();

			   
					// Define persistence behaviour
		sqlStruct.SqlString = "DELETE T_MEDICINE_CLASS WHERE CLASSID=@CLASSID";
		ParamField[] paramFields = new ParamField[1];
		paramFields[0] = new ParamField("@CLASSID", "CLASSID");
				sqlStruct.ParamFields = paramFields;
		
		
				foreach (DataRow dr in entityData.Tables["T_MEDICINE_CLASS"].Rows)
				{
		
						data.ExecuteNonQuery(dr, sqlStruct);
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
				MedicineClassData entityData = new MedicineClassData();
				sqlSelect = "SELECT T_MEDICINE_CLASS.CLASSID,T_MEDICINE_CLASS.CODENO,T_MEDICINE_CLASS.CUSTOMNO,T_MEDICINE_CLASS.MEDICINECLASS,T_MEDICINE_CLASS.SPELLNO,T_MEDICINE_CLASS.STROKENO from T_MEDICINE_CLASS WHERE CLASSID=@CLASSID";
				QueryParameters = new QueryParameterCollection(1);
				// The key is passed as the @CLASSID parameter. When nothing matches, this method
				// raises no error and returns the data set as ExecuteDataset filled it.
				QueryParameters.Add("@CLASSID", strKeyValue);
				data.ExecuteDataset(sqlSelect, QueryParameters, (DataSet)entityData, "T_MEDICINE_CLASS");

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
				MedicineClassData entityData = new MedicineClassData();
				sqlSelect = "SELECT T_MEDICINE_CLASS.CLASSID,T_MEDICINE_CLASS.CODENO,T_MEDICINE_CLASS.CUSTOMNO,T_MEDICINE_CLASS.MEDICINECLASS,T_MEDICINE_CLASS.SPELLNO,T_MEDICINE_CLASS.STROKENO from T_MEDICINE_CLASS WHERE CLASSID=@CLASSID";
				QueryParameters = new QueryParameterCollection(1);
				// Only KeyValue[0] is used. An empty list throws ArgumentOutOfRangeException,
				// which comes out as a LogonException.
				QueryParameters.Add("@CLASSID", KeyValue[0]);
				data.ExecuteDataset(sqlSelect, QueryParameters, (DataSet)entityData, "T_MEDICINE_CLASS");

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
			
			string sqlSelect = string.Empty;
			
			
			//调用的实体
				MedicineClassData entityData = new MedicineClassData();
				// Returns all columns and all rows with no ordering, in a MedicineClassData under
				// the table name T_MEDICINE_CLASS.
				sqlSelect = "SELECT * from T_MEDICINE_CLASS";
				data.ExecuteDataset(sqlSelect, (DataSet)entityData, "T_MEDICINE_CLASS");

				return entityData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

        public DataSet FindMaterialAll()
        {
            try
            {

                string sqlSelect = string.Empty;


                //调用的实体
                MedicineClassData entityData = new MedicineClassData();
                // Same as FindAll, but keeps only rows whose STROKENO equals the literal '04'. The
                // filter is written into the SQL text rather than passed as a parameter.
                sqlSelect = "SELECT * from T_MEDICINE_CLASS where STROKENO = '04'";
                data.ExecuteDataset(sqlSelect, (DataSet)entityData, "T_MEDICINE_CLASS");

                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        public string GetClassIdByMedicineclass(string medicineclass)
        {
            try
            {
                string maxSerialNoId = MaxSerialNo.GetMaxSerialNo(this.data, "T_MEDICINE_CLASS");
               
                string strSql = "SELECT CLASSID  from T_MEDICINE_CLASS where MEDICINECLASS = :MEDICINECLASS";
                  
          QueryParameterCollection parameters = new QueryParameterCollection(1);
              
				// This query and the one in GetMedicineclass use ':'-prefixed names, and the
				// parameter is added under the same ':MEDICINECLASS' name that appears in the
				// statement.
				parameters.Add(":MEDICINECLASS", medicineclass);
           

                // Returns the scalar result as a string via ToString. If the scalar comes back
                // null, ToString throws and the caller gets a LogonException instead of an empty
                // value.
                return this.data.ExecuteScalar(strSql, parameters).ToString();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
		
		/// <summary>
		/// 获取数据
		/// </summary>
		public DataSet GetMedicineclass(string medicineclass)
		{
			
			try
			{
				MedicineClassData entityUser = new MedicineClassData();									
			    
				// Returns every column of all rows whose MEDICINECLASS matches exactly, so rows
				// that share a name all appear. This differs from GetClassIdByMedicineclass, which
				// returns one value.
				string sqlSelect = "SELECT *  from T_MEDICINE_CLASS where MEDICINECLASS = :MEDICINECLASS";
				
				QueryParameterCollection parameters = new QueryParameterCollection(1);
				
				parameters.Add(":MEDICINECLASS", medicineclass);
				data.ExecuteDataset(sqlSelect, parameters, (DataSet)entityUser, "T_MEDICINE_CLASS");
				
				return entityUser;	
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

	}

}
