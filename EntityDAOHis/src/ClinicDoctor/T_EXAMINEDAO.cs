/*
 * Reads and writes T_EXAMINE, examination entries identified by the pair OFFICEID and EXAMINENAME,
 * through an injected IDataAccess. The DataSet-based write methods run one parameterized statement
 * per row of the DataSet's T_EXAMINE table and do not check affected counts. The lookups each fill
 * a new DataSet. The single-value key methods bind one value to both key columns, joined with OR
 * when finding and with AND when deleting. FindExambyUserID reads a doctor's EXAMINENAME from
 * T_users rather than from T_EXAMINE.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;

namespace EntityDAO.His.ClinicDoctor
{
	public class T_EXAMINEDAO
	{
		private IDataAccess data;
		/// <summary>
		/// Leaves data null, so every method fails unless the IDataAccess constructor is used.
		/// </summary>
		public T_EXAMINEDAO()
		{
		}

        public T_EXAMINEDAO(IDataAccess data)
        {
            this.data = data;
        }
		/// <summary>
        /// 插入
        /// </summary>
        /// <param name="entityData"></param>
	    public void insertEntity(DataSet entityData)
	    {
	        try
	        {
				SqlStruct sqlStruct = new SqlStruct();
				sqlStruct.SqlString = "INSERT INTO T_EXAMINE(EXAMINENAME, OFFICEID, EXAMINELOC, REMARK ) values ( @EXAMINENAME, @OFFICEID, @EXAMINELOC, @REMARK)";
				sqlStruct.ParamFields = new ParamField[] {
					new ParamField("@EXAMINENAME","EXAMINENAME") , 
					new ParamField("@OFFICEID","OFFICEID") , 
					new ParamField("@EXAMINELOC","EXAMINELOC") , 
					new ParamField("@REMARK","REMARK") 
				};
				foreach (DataRow dr in entityData.Tables["T_EXAMINE"].Rows)
				{
					data.ExecuteNonQuery(dr,sqlStruct);
				}
			}
	        catch (Exception ee)
	        {
				throw ee;
			}
		}
		/// <summary>
        /// 更改
        /// </summary>
        /// <param name="entityData"></param>
	    public void updateEntity(DataSet entityData)
	    {
	        try
	        {
				SqlStruct sqlStruct = new SqlStruct();
				// The key pair selects the row, so only EXAMINELOC and REMARK change. An
				// examination's name or office cannot be changed through this update.
				sqlStruct.SqlString = "UPDATE T_EXAMINE SET EXAMINELOC=@EXAMINELOC,REMARK=@REMARK where  OFFICEID=@OFFICEID AND EXAMINENAME=@EXAMINENAME";
				sqlStruct.ParamFields = new ParamField[] {
					new ParamField("@EXAMINENAME","EXAMINENAME") , 
					new ParamField("@OFFICEID","OFFICEID") , 
					new ParamField("@EXAMINELOC","EXAMINELOC") , 
					new ParamField("@REMARK","REMARK") 
				};
				foreach (DataRow dr in entityData.Tables["T_EXAMINE"].Rows)
				{
					data.ExecuteNonQuery(dr,sqlStruct);
				}
			}
	        catch (Exception ee)
	        {
				throw ee;
			}
		}
		/// <summary>
        /// 删除
        /// </summary>
        /// <param name="entityData"></param>
	    public void deleteEntity(DataSet entityData)
        {
	        try
	        {
				SqlStruct sqlStruct = new SqlStruct();
				// A row is removed only when both key columns match the row's values.
				sqlStruct.SqlString = "DELETE FROM T_EXAMINE  where OFFICEID=@OFFICEID AND EXAMINENAME=@EXAMINENAME ";
				sqlStruct.ParamFields = new ParamField[] {
					new ParamField("@OFFICEID","OFFICEID") , 
					new ParamField("@EXAMINENAME","EXAMINENAME") 
				};
				foreach (DataRow dr in entityData.Tables["T_EXAMINE"].Rows)
				{
					data.ExecuteNonQuery(dr,sqlStruct);
				}
			}
	        catch (Exception ee)
	        {
				throw ee;
			}
		}
		/// <summary>
        /// 主键查找
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
	    public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
	        try
	        {
				string strSql = "";
				QueryParameterCollection pc;
				DataSet ds = new DataSet();
				strSql ="SELECT EXAMINENAME,OFFICEID,EXAMINELOC,REMARK from T_EXAMINE WHERE OFFICEID=@OFFICEID AND EXAMINENAME=@EXAMINENAME";
			    pc = new QueryParameterCollection(2);
				// Element 0 is the office id and element 1 the examination name. A list with fewer
				// than two elements raises ArgumentOutOfRangeException, which the catch rethrows.
				pc.Add("@OFFICEID",KeyValue[0]);
				pc.Add("@EXAMINENAME",KeyValue[1]);
				data.ExecuteDataset(strSql,pc,ds,"T_EXAMINE");
				 
		        return ds;
			}
	        catch (Exception ee)
	        {
				throw ee;
			}
		}
		/// <summary>
        /// 根据主键值查找检查项目
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>DataSet</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
        {
	        try
	        {
				string strSql = "SELECT EXAMINENAME,OFFICEID,EXAMINELOC,REMARK FROM T_EXAMINE  WHERE  OFFICEID=@OFFICEID OR EXAMINENAME=@EXAMINENAME";
                QueryParameterCollection pc = new QueryParameterCollection(2);
				// The single key value is bound to both OFFICEID and EXAMINENAME, so a row matches
				// when either of those columns equals it.
				pc.Add("@OFFICEID",strKeyValue);
                pc.Add("@EXAMINENAME", strKeyValue);

                DataSet ds = new DataSet();
				data.ExecuteDataset(strSql,pc,ds,"T_EXAMINE");
				
				return ds;
			}
	        catch (Exception ee)
	        {
				throw ee;
			}
		}

	    public DataSet FindAll()
	    {
	        try
	        {
				string strSql = "";
				DataSet ds = new DataSet();
				strSql ="SELECT EXAMINENAME,OFFICEID,EXAMINELOC,REMARK from T_EXAMINE";
				data.ExecuteDataset(strSql,ds,"T_EXAMINE");
		        return ds;
			}
	        catch (Exception ee)
	        {
				throw ee;
			}
		}
		/// <summary>
        /// 根据主键值删除检查项目
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
		public void DeleteByPrimaryKey(object strKeyValue)
        {
	        try
	        {
				string strSql = "Delete FROM T_EXAMINE  WHERE  OFFICEID=@OFFICEID AND EXAMINENAME=@EXAMINENAME";
                QueryParameterCollection pc = new QueryParameterCollection(2);
                // The single value fills both columns under AND, so a row is deleted only when its
                // OFFICEID and its EXAMINENAME both equal that value. For example, key "X" removes
                // a row only if both its office and its name are "X".
                pc.Add("@OFFICEID", strKeyValue);
                pc.Add("@EXAMINENAME", strKeyValue);

				data.ExecuteNonQuery(strSql,pc);
			}
	        catch (Exception ee)
	        {
				throw ee;
			}
		}

        //根据doctorid 查询医生默认检查项目
        public DataSet FindExambyUserID(string doctorid)
        {
            try
            {
                string strSql;
                DataSet ds = new DataSet();
                // Takes the single EXAMINENAME column from the T_users row whose USERID matches,
                // not from T_EXAMINE.
                strSql = @"SELECT EXAMINENAME FROM T_users WHERE USERID = @DOCTORID ";
                QueryParameterCollection pc = new
                    QueryParameterCollection(1);
                pc.Add("@DOCTORID",doctorid);
                data.ExecuteDataset(strSql,pc,ds);
                return ds;
            }
            catch (Exception ee)
            {
                // Only the message is carried over; the caught exception is not attached as the
                // inner exception.
                throw new Exception(ee.Message);            	
            }
        }
        /// <summary>
        /// 科室
        /// </summary>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet FindByOfficeID(string officeID)
        {
            try
            {
                // Lists every examination of one office, with no condition on the name.
                string strSql = "SELECT EXAMINENAME,OFFICEID,EXAMINELOC,REMARK FROM T_EXAMINE  WHERE  OFFICEID=@OFFICEID";
                QueryParameterCollection pc = new QueryParameterCollection(2);
                pc.Add("@OFFICEID", officeID);
               
                DataSet ds = new DataSet();
                data.ExecuteDataset(strSql, pc, ds, "T_EXAMINE");

                return ds;
            }
            catch (Exception ee)
            {
                throw ee;
            }
        }
	}
}
