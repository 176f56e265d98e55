/*
 * Reads and writes D_SUMMARY_OFFICE, the table that pairs an execution office ID (EXECOFFICEID)
 * with an item ID (ITEMID), through the IDataAccess given to the constructor. The three write
 * methods walk the D_SUMMARY_OFFICE table of a caller's DataSet and run one parameterized
 * statement per row. ParamField binds each placeholder to the row column of the same name, and a
 * zero affected-row count is treated as failure. The query methods run SQL, some of it joined with
 * D_SUMMARY_INFO or T_OFFICE, and fill a SummaryOfficeData or plain DataSet under the table name
 * D_SUMMARY_OFFICE. Each data method rethrows any exception as a LogonException that keeps the
 * original message and inner exception.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.OracleClient;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// SummaryOfficeDAO
    /// </summary>
    public class SummaryOfficeDAO : IEntityDAO
	{

		/// <summary>
		/// Every read and write in this class goes through this object; only the one-argument
		/// constructor assigns it.
		/// </summary>
		private IDataAccess data;

		

		public SummaryOfficeDAO()
		{
		}


		public SummaryOfficeDAO(IDataAccess data)
		{
			this.data = data;
		}

		/// <summary>
		/// 保存新增记录到数据库
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// One parameterized INSERT is built once and reused for every row, with ParamField
				// taking each placeholder's value from the row column of the same name.
				SqlStruct sqlStruct=new SqlStruct();
				sqlStruct.SqlString="INSERT INTO D_SUMMARY_OFFICE (EXECOFFICEID,ITEMID) " 
									+"values (:EXECOFFICEID,:ITEMID)";
				sqlStruct.ParamFields=new ParamField[]{
                                          new ParamField(":EXECOFFICEID","EXECOFFICEID"),
						                  new ParamField(":ITEMID","ITEMID")								  
                                          };
				int Count;
				foreach(DataRow dr in entityData.Tables["D_SUMMARY_OFFICE"].Rows)
				{
					// Only rows in Added state are written; unchanged, modified and deleted rows
					// in the same table are passed over.
					if(dr.RowState == DataRowState.Added)
					{
						Count=data.ExecuteNonQuery(dr,sqlStruct);
						// A zero count stops the loop by throwing, so later rows are not
						// attempted; the catch below wraps this LogonException again, so the
						// caller sees it as the inner exception.
						if(Count==0)
						{
							throw new LogonException("记录没有新增成功！");
						}									
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 保存更新的记录到数据库
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData) 
		{		
			// GetChanges returns null when the DataSet has nothing pending, so nothing is sent.
			// Each call returns a separate copy, so the loop walks a copy, and RejectChanges below
			// touches only that copy, not the caller's rows.
			if (entityData.GetChanges() == null)
				return;
            			
			try
			{
				// One SqlStruct is shared by all rows; each case sets both its text and its
				// parameter list before executing, so a row never runs with the previous row's
				// statement.
				SqlStruct sqlStruct=new SqlStruct();
				
				foreach(DataRow dr in entityData.GetChanges().Tables["D_SUMMARY_OFFICE"].Rows)
				{
					// Only these three states are handled; a row in any other state matches no
					// case and is skipped.
					switch(dr.RowState)
					{
						case DataRowState.Added:		//增加
							sqlStruct.SqlString="INSERT INTO D_SUMMARY_OFFICE (EXECOFFICEID,ITEMID) " 
								+"values (:EXECOFFICEID,:ITEMID)";
							sqlStruct.ParamFields=new ParamField[]{
                                                      new ParamField(":EXECOFFICEID","EXECOFFICEID"),
						                              new ParamField(":ITEMID","ITEMID")								  
                                                      };
							int i = data.ExecuteNonQuery(dr,sqlStruct);
							
							if(i==0)
							{
								throw new LogonException("记录没有新增成功！");
							} 
							break;
						case DataRowState.Deleted:		//删除
							sqlStruct.SqlString="DELETE FROM D_SUMMARY_OFFICE WHERE EXECOFFICEID=:EXECOFFICEID AND ITEMID=:ITEMID";
							sqlStruct.ParamFields=new ParamField[]{
                                                      new ParamField(":EXECOFFICEID","EXECOFFICEID"),
						                              new ParamField(":ITEMID","ITEMID")								  
                                                      };
							// A Deleted row has no current values to read. RejectChanges restores
							// the row's original values so the DELETE can bind EXECOFFICEID and
							// ITEMID from them.
							dr.RejectChanges();
							int j = data.ExecuteNonQuery(dr,sqlStruct);
							
							if(j==0)
							{
								throw new LogonException("记录没有删除成功！");
							} 
							break;
						case DataRowState.Modified:		//修改
                        
							sqlStruct.SqlString="UPDATE D_SUMMARY_OFFICE SET EXECOFFICEID=:EXECOFFICEID, ITEMID=:ITEMID " 
								+" WHERE EXECOFFICEID=:_EXECOFFICEID AND ITEMID=:_ITEMID";
							sqlStruct.ParamFields=new ParamField[]{
                                                      new ParamField(":EXECOFFICEID","EXECOFFICEID"),
						                              new ParamField(":ITEMID","ITEMID"),
                                                      new ParamField(":_EXECOFFICEID","EXECOFFICEID"),
						                              new ParamField(":_ITEMID","ITEMID")								  
                                                      };
							// A zero count means the WHERE clause matched no row, and it is
							// reported as a failed update.
							int k = data.ExecuteNonQuery(dr,sqlStruct);
							
							if(k==0)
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
		/// 保存删除的记录到数据库
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData) 
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
				// Every row of the table is sent, whatever its RowState, and each row's current
				// EXECOFFICEID and ITEMID select the database row to remove.
				sqlStruct.SqlString="DELETE FROM D_SUMMARY_OFFICE WHERE EXECOFFICEID=:EXECOFFICEID AND ITEMID=:ITEMID";
				sqlStruct.ParamFields=new ParamField[]{
													  new ParamField(":EXECOFFICEID","EXECOFFICEID"),
						                              new ParamField(":ITEMID","ITEMID")								  
                                                      };
				int Count;
				foreach(DataRow dr in entityData.Tables["D_SUMMARY_OFFICE"].Rows)
				{
					
					Count=data.ExecuteNonQuery(dr,sqlStruct);
					// The first row that deletes nothing throws and ends the loop; rows after it
					// are not attempted.
					if(Count==0)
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
		/// 根据主键查询该字典
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				
				return null;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}


        /// <summary>
        /// Removes every item mapping of one execution office in a single statement. The affected
        /// count is ignored, so the method returns true even when the office had no rows; failures
        /// show up only as the wrapped exception.
        /// </summary>
        public bool deleteByOffice(int OfficeID)
        {
            try
            {string sqlText = "DELETE FROM D_SUMMARY_OFFICE WHERE EXECOFFICEID = :EXECOFFICEID";
                 QueryParameterCollection paramCol = new QueryParameterCollection(1);
                 paramCol.Add(":EXECOFFICEID", OfficeID.ToString());
                 data.ExecuteNonQuery(sqlText, paramCol);
                 return true;
            }
            catch (Exception ex)
            {                
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
		/// 根据join键查询该字典
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
				string selectCmd="";
				QueryParameterCollection parameters=new QueryParameterCollection(2);
		
					selectCmd = "SELECT D_SUMMARY_OFFICE.EXECOFFICEID,D_SUMMARY_OFFICE.ITEMID from D_SUMMARY_OFFICE "											 
						+"WHERE "
						+"EXECOFFICEID=:EXECOFFICEID AND "
						+"ITEMID=:ITEMID";
			
					// KeyValue[0] must hold the execution office ID and KeyValue[1] the item ID. A
					// list with fewer than two elements throws here, and the error is rewrapped
					// below.
					parameters.Add(":EXECOFFICEID",KeyValue[0]);
					parameters.Add(":ITEMID",KeyValue[1]);
					
				// A new SummaryOfficeData is created and returned whether or not the query finds a
				// matching pair.
				SummaryOfficeData summary_officeData=new SummaryOfficeData();
				data.ExecuteDataset(selectCmd,parameters,summary_officeData,"D_SUMMARY_OFFICE");
				return summary_officeData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}


		/// <summary>
		/// 查出所有摘要与执行科室的对应信息
		/// </summary>
		/// <returns></returns>
		public DataSet FindAll()
		{
			try
			{
				// Loads every mapping row with all of its columns, unfiltered.
				string strSql="SELECT * FROM D_SUMMARY_OFFICE";
                SummaryOfficeData summary_officeData=new SummaryOfficeData();
				data.ExecuteDataset(strSql,summary_officeData,"D_SUMMARY_OFFICE");
				return summary_officeData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        public DataSet FindAllByOffice(string strOffice)
        {
            try
            {
                string strSql = "";
                QueryParameterCollection parameters;
                SummaryOfficeData summary_officeData = new SummaryOfficeData();
                // Joins each mapping of the given office to its D_SUMMARY_INFO row by ITEMID; the
                // inner join drops mappings that have no matching info row.
                strSql = @"SELECT A.EXECOFFICEID,A.ITEMID,B.ITEMID, B.CODENO, B.SUMMARY, B.CHARGEITEM, B.UNIT, B.UNITPRICE  FROM D_SUMMARY_OFFICE A,D_SUMMARY_INFO B " 
                    +" WHERE A.EXECOFFICEID=:EXECOFFICEID AND A.ITEMID = B.ITEMID";
                parameters = new QueryParameterCollection(1);
                parameters.Add(":EXECOFFICEID", strOffice);
                data.ExecuteDataset(strSql, parameters, summary_officeData, "D_SUMMARY_OFFICE");
                return summary_officeData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据officeid查找出摘要字典的信息
        /// </summary>
        /// <param name="strOfficeID"></param>
        /// <returns></returns>
        public DataSet FindAllByOfficeID(string strOfficeID)
        {
            try
            {
                string strSql = "";
                QueryParameterCollection parameters;
                SummaryOfficeData summary_officeData = new SummaryOfficeData();
                // Adds T_OFFICE for the office name and keeps only items whose STOPFLAG is 0. If
                // the office ID has no T_OFFICE row, the inner join returns no rows at all.
                strSql = @"SELECT C.OFFICE,A.EXECOFFICEID,A.ITEMID, B.CODENO, B.SUMMARY, B.CHARGEITEM,B.SPELLNO, B.UNIT, B.UNITPRICE,B.FIXEDPRICE  FROM D_SUMMARY_OFFICE A,D_SUMMARY_INFO B, T_OFFICE C "
                    + " WHERE A.EXECOFFICEID=:EXECOFFICEID AND A.ITEMID = B.ITEMID AND A.EXECOFFICEID=C.OFFICEID AND b.STOPFLAG=0";
                                                                                                                        
                parameters = new QueryParameterCollection(1);                                 
                parameters.Add(":EXECOFFICEID", strOfficeID);                                 
                                                                                                                    
                data.ExecuteDataset(strSql, parameters, summary_officeData, "D_SUMMARY_OFFICE");
                return summary_officeData;                    
            }
            catch (Exception ex)                               
            {                                                  
                throw new LogonException(ex.Message, ex);      
            }                                                  
        }                                                      
                                                               
                                                               
        /// <summary>                                          
        /// 查找OFFICE匹配表中没有包含SouEXECOFFICEID的数据    
        /// </summary>                                         
        /// <param name="iObjectOffice"></param>               
        /// <param name="iSourceOffice"></param>               
        /// <returns></returns>                                
        public DataSet FindSourceExecOfficeDistinctnessObjectOffice(int iObjectOffice, int iSourceOffice)
        {                                                      
            try                                                
            {                                                  
                // Returns the source office's items that the target office lacks. For example,
                // source items 1, 2, 3 and target items 2, 4 give the source office's rows for
                // items 1 and 3.
                string strSql = @"SELECT EXECOFFICEID, ITEMID FROM D_SUMMARY_OFFICE " +
                    " WHERE D_SUMMARY_OFFICE.EXECOFFICEID = :SouEXECOFFICEID AND ITEMID NOT IN" +
                    "(SELECT ITEMID FROM D_SUMMARY_OFFICE WHERE EXECOFFICEID = :ObjEXECOFFICEID)";

                SummaryOfficeData summary_officeData = new SummaryOfficeData();
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add(":ObjEXECOFFICEID", iObjectOffice);
                parameters.Add(":SouEXECOFFICEID", iSourceOffice);

                data.ExecuteDataset(strSql, parameters, summary_officeData, "D_SUMMARY_OFFICE");

                return summary_officeData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }


        }
        /// <summary>
        /// 查看摘要的对应执行科室
        /// </summary>
        /// <param name="ITEMID"></param>
        /// <returns></returns>
        public DataSet FindChargeitemOffice(string ITEMID)
        {
            try
            {
                DataSet ds = new DataSet();

                // Lists the execution offices mapped to one item, together with each office's
                // codes from T_OFFICE. Mappings whose office is missing from T_OFFICE are left
                // out, and the result goes into a plain DataSet rather than SummaryOfficeData.
                string sqlText = "SELECT D_SUMMARY_OFFICE.EXECOFFICEID,D_SUMMARY_OFFICE.ITEMID,T_OFFICE.OFFICEID,T_OFFICE.OFFICE,T_OFFICE.CODENO,T_OFFICE.SPELLNO,T_OFFICE.CUSTOMNO,T_OFFICE.STROKENO FROM D_SUMMARY_OFFICE,T_OFFICE WHERE D_SUMMARY_OFFICE.EXECOFFICEID=T_OFFICE.OFFICEID AND ITEMID=:ITEMID";

                QueryParameterCollection paramCol = new QueryParameterCollection(1);
                paramCol.Add(":ITEMID", ITEMID);

                data.ExecuteDataset(sqlText, paramCol, ds, "D_SUMMARY_OFFICE");

                return ds;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 科室模糊查询
        /// </summary>
        /// <param name="itemID"></param>
        /// <param name="con"></param>
        /// <returns></returns>
        public DataSet FindChargeitemOffice(string itemID, string con)
        {
            try
            {
                DataSet entity = new DataSet();
                // Uses the same join as the one-argument overload, narrowed to offices where any
                // of six T_OFFICE columns starts with the search text.
                string strSql = @"SELECT D_SUMMARY_OFFICE.EXECOFFICEID,D_SUMMARY_OFFICE.ITEMID,T_OFFICE.OFFICEID,T_OFFICE.OFFICE,T_OFFICE.CODENO,T_OFFICE.SPELLNO,T_OFFICE.CUSTOMNO,T_OFFICE.STROKENO "
                                + " FROM D_SUMMARY_OFFICE,T_OFFICE WHERE D_SUMMARY_OFFICE.EXECOFFICEID=T_OFFICE.OFFICEID AND ITEMID=:ITEMID "
                                + "AND (  T_OFFICE.OFFICE LIKE :CON1 OR T_OFFICE.OFFICE LIKE :CON2 "
                                + " OR T_OFFICE.OFFICEID LIKE :CON1 OR T_OFFICE.OFFICEID LIKE :CON2 "
                                + " OR T_OFFICE.CODENO LIKE :CON1 OR T_OFFICE.CODENO LIKE :CON2 "
                                + " OR T_OFFICE.SPELLNO LIKE :CON1 OR T_OFFICE.SPELLNO LIKE :CON2 "
                                + " OR T_OFFICE.CUSTOMNO LIKE :CON1 OR T_OFFICE.CUSTOMNO LIKE :CON2 "
                                + " OR T_OFFICE.STROKENO LIKE :CON1 OR T_OFFICE.STROKENO LIKE :CON2 )";

                QueryParameterCollection paramCol = new QueryParameterCollection(3);
                paramCol.Add(":ITEMID", itemID);
                // Both the upper-case and lower-case forms are bound as prefix patterns. For
                // example, con "ab" gives "AB%" and "ab%", so values stored all upper or all lower
                // match. A null con throws here and is rewrapped below.
                paramCol.Add(":CON1", con.ToUpper() + "%");
                paramCol.Add(":CON2", con.ToLower() + "%");
                data.ExecuteDataset(strSql, paramCol, entity, "D_SUMMARY_OFFICE");
                return entity;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		
	}


}
