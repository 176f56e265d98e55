/*
 * Reads and writes the T_SINGLEDISEASE table, which holds a LIMITEDMONEY and a REMINDMONEY value
 * for each SICKNESSID, through the IDataAccess given to the constructor. Each write method takes a
 * DataSet and runs one parameterized statement for each row of its T_SINGLEDISEASE table.
 * updateEntity chooses INSERT, DELETE or UPDATE from each row's RowState. The read methods fill a
 * new T_SINGLEDISEASEData under the table name T_SINGLEDISEASE, and FindAll and FindBySicknessID
 * join S_SICKNESSCODE to add the sickness name and code columns. Every method rethrows any failure
 * as a LogonException that keeps the original message and holds the original exception as its
 * inner exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.Common;
namespace EntityDAO.His.Common
{
	/// <summary>
	/// Summary description for T_SINGLEDISEASEDAO.
	/// </summary>
	public class T_SINGLEDISEASEDAO:IEntityDAO
	{
		/// <summary>
		/// Every method sends its SQL through this object. The parameterless constructor leaves it
		/// null, so an instance that will run queries must be built with the other constructor.
		/// </summary>
		private IDataAccess data;

		public T_SINGLEDISEASEDAO() 
		{
		}
		public T_SINGLEDISEASEDAO( IDataAccess data )
		{
			this.data = data;
		}
		
		#region IEntityDAO 成员

		public void insertEntity(DataSet entityData)
		{
			try 
			{
				SqlStruct sqlStruct=new SqlStruct();
                sqlStruct.SqlString = "INSERT INTO T_SINGLEDISEASE (LIMITEDMONEY,REMINDMONEY,SICKNESSID) values (@LIMITEDMONEY,@REMINDMONEY,@SICKNESSID)";
                // Each ParamField pairs a statement parameter with a column name, and the DataRow
                // is passed to ExecuteNonQuery together with this struct.
                sqlStruct.ParamFields = new ParamField[]{ 
			    														new ParamField("@LIMITEDMONEY","LIMITEDMONEY"),
			    														new ParamField("@REMINDMONEY","REMINDMONEY"),
			    														new ParamField("@SICKNESSID","SICKNESSID")
			    														};
				// Every row is inserted, whatever its RowState. If the set has no T_SINGLEDISEASE
				// table, the indexer returns null, the loop throws, and the error comes out as a
				// LogonException.
				foreach(DataRow dr in entityData.Tables["T_SINGLEDISEASE"].Rows)
				{  
					data.ExecuteNonQuery(dr,sqlStruct); 
				}
			} 
			catch (Exception ex) 
			{ 
				throw new LogonException(ex.Message , ex);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try 
			{	
				// One SqlStruct serves every row. Each case below sets both SqlString and
				// ParamFields before it executes, so a previous row's statement is never reused by
				// mistake.
				SqlStruct sqlStruct=new SqlStruct();
				// GetChanges returns a copy that holds only Added, Deleted and Modified rows, so
				// unchanged rows produce no SQL. When nothing has changed, GetChanges returns null
				// and the failed dereference comes out as a LogonException.
				foreach( DataRow dr in entityData.GetChanges().Tables["T_SINGLEDISEASE"].Rows)
				{
					switch(dr.RowState) 
					{
						case DataRowState.Added:	//	保存的实体为插入信息
							sqlStruct.SqlString="INSERT INTO T_SINGLEDISEASE (LIMITEDMONEY,REMINDMONEY,SICKNESSID) values (@LIMITEDMONEY,@REMINDMONEY,@SICKNESSID)";
							sqlStruct.ParamFields=new ParamField[]{ 	
																new ParamField("@LIMITEDMONEY","LIMITEDMONEY"),
																new ParamField("@REMINDMONEY","REMINDMONEY"),
																new ParamField("@SICKNESSID","SICKNESSID")
															};
							data.ExecuteNonQuery(dr,sqlStruct);
							break;
						case DataRowState.Deleted:	//	保存的实体为删除信息
							sqlStruct.SqlString="DELETE from T_SINGLEDISEASE WHERE SICKNESSID=@SICKNESSID";
							sqlStruct.ParamFields=new ParamField[]{ 	
																new ParamField("@SICKNESSID","SICKNESSID")
															  };
							// The current values of a Deleted row cannot be read. RejectChanges
							// restores the original values on this copy so that SICKNESSID can be
							// bound. The caller's DataSet is not touched, because the row belongs
							// to the GetChanges copy.
							dr.RejectChanges();
							data.ExecuteNonQuery(dr, sqlStruct);
							break;
						case DataRowState.Modified:	//	保存的实体为修改信息
							// SICKNESSID appears only in the WHERE clause, so only the two money
							// columns change for the matched row.
							sqlStruct.SqlString="UPDATE T_SINGLEDISEASE SET LIMITEDMONEY=@LIMITEDMONEY,REMINDMONEY=@REMINDMONEY WHERE SICKNESSID=@SICKNESSID";
							sqlStruct.ParamFields=new ParamField[]{ 
																		new ParamField("@LIMITEDMONEY","LIMITEDMONEY"),
																		new ParamField("@REMINDMONEY","REMINDMONEY"),
																		new ParamField("@SICKNESSID","SICKNESSID")
																  };
							data.ExecuteNonQuery(dr,sqlStruct);
							break;
					}
				}
			} 
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message , ex);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try 
			{
				SqlStruct sqlStruct=new SqlStruct();

				// The delete matches on SICKNESSID alone. Every row of the table, whatever its
				// RowState, deletes the database row that has that id.
				sqlStruct.SqlString="DELETE from T_SINGLEDISEASE WHERE SICKNESSID=@SICKNESSID";
                sqlStruct.ParamFields = new ParamField[] { 	
															     new ParamField("@SICKNESSID","SICKNESSID")
														         };
				foreach (DataRow dr in  entityData.Tables["T_SINGLEDISEASE"].Rows)
				{
					data.ExecuteNonQuery(dr, sqlStruct);
				}
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message , ex);
			}
		}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                String strSql = "";
                QueryParameterCollection col;
                T_SINGLEDISEASEData ds = new T_SINGLEDISEASEData();
                strSql = "SELECT T_SINGLEDISEASE.LIMITEDMONEY,T_SINGLEDISEASE.REMINDMONEY,T_SINGLEDISEASE.SICKNESSID from T_SINGLEDISEASE WHERE SICKNESSID=@SICKNESSID";
                col = new QueryParameterCollection(1);
                col.Add("@SICKNESSID", strKeyValue);
                data.ExecuteDataset(strSql, col, ds,"T_SINGLEDISEASE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
		}

		/// <summary>
		/// Runs the same query as the object overload but reads only KeyValue[0]. An empty list
		/// throws ArgumentOutOfRangeException before any SQL runs, and that error comes out as a
		/// LogonException.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection col;
                T_SINGLEDISEASEData ds = new T_SINGLEDISEASEData();
                strSql = "SELECT T_SINGLEDISEASE.LIMITEDMONEY,T_SINGLEDISEASE.REMINDMONEY,T_SINGLEDISEASE.SICKNESSID from T_SINGLEDISEASE WHERE SICKNESSID=@SICKNESSID";
                col = new QueryParameterCollection(1);
                col.Add("@SICKNESSID", KeyValue[0]);
                data.ExecuteDataset(strSql, col, ds ,"T_SINGLEDISEASE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
		}

		public System.Data.DataSet FindAll()
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
				String strSql="";
                T_SINGLEDISEASEData ds = new T_SINGLEDISEASEData();
                
                // The comma join with its equality condition returns only T_SINGLEDISEASE rows
                // whose SICKNESSID exists in S_SICKNESSCODE, sorted by SICKNESSID.
                strSql = " SELECT A.SICKNESSID,A.LIMITEDMONEY,A.REMINDMONEY,B.SICKNESSNAME,B.SICKNESSNAME,B.CODENO,B.CUSTOMNO,B.SPELLNO,B.STROKENO " +
                         " FROM T_SINGLEDISEASE A,S_SICKNESSCODE B WHERE A.SICKNESSID=B.SICKNESSID ORDER BY A.SICKNESSID";
                
				data.ExecuteDataset(strSql, ds,"T_SINGLEDISEASE");
                return ds;
			} 
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message , ex);
			}
		}

        /// <summary>
        /// 按疾病ID查询单病种
        /// </summary>
        public DataSet FindBySicknessID(string sicknessID)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                String strSql = "";
                QueryParameterCollection col;
                T_SINGLEDISEASEData ds = new T_SINGLEDISEASEData();
                // Uses the FindAll join narrowed to one id. For example, sicknessID "101" returns
                // only the joined rows for 101, and a T_SINGLEDISEASE row with no matching
                // S_SICKNESSCODE entry is not returned.
                strSql = " SELECT A.SICKNESSID,A.LIMITEDMONEY,A.REMINDMONEY,B.SICKNESSNAME,B.SICKNESSNAME,B.CODENO,B.CUSTOMNO,B.SPELLNO,B.STROKENO " +
                         " FROM T_SINGLEDISEASE A,S_SICKNESSCODE B WHERE A.SICKNESSID=B.SICKNESSID and A.SICKNESSID = @SICKNESSID ORDER BY A.SICKNESSID";
                col = new QueryParameterCollection(1);
                col.Add("@SICKNESSID", sicknessID);
                data.ExecuteDataset(strSql,col, ds, "T_SINGLEDISEASE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion
    }
}
