/*
 * Reads and writes T_DIAGNOSE, a table of diagnosis entries keyed by CODENO, through an injected
 * IDataAccess. The DataSet-based insertEntity, updateEntity and deleteEntity each run one
 * parameterized statement for every row of the DataSet's T_DIAGNOSE table. The other methods bind
 * single values and either run a statement directly or fill a new DataSet. Lookups filter by code,
 * by the SPECIAL flag or by office. Most statements use '@' placeholders, while the office queries
 * use ':' placeholders. Errors are rethrown as they are or rewrapped as plain Exception objects.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OracleClient;
using Sylatro.Data;


namespace EntityDAO.His.ClinicDoctor
{
	public class T_DIAGNOSEDAO
	{
	    private IDataAccess data;
		/// <summary>
		/// Leaves data null, so every method fails until an instance built with the IDataAccess
		/// constructor is used instead.
		/// </summary>
		public T_DIAGNOSEDAO()
		{
		}

        public T_DIAGNOSEDAO(IDataAccess data)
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
				sqlStruct.SqlString = "INSERT INTO T_DIAGNOSE(CODENO, SPELLNO, STROKENO, CUSTOMNO, SICKNESSNAME, OFFICETYPE, ICD, OFFICE, CONTAGION ,SPECIAL) values ( @CODENO, @SPELLNO, @STROKENO, @CUSTOMNO, @SICKNESSNAME, @OFFICETYPE, @ICD, @OFFICE, @CONTAGION,@SPECIAL)";
                sqlStruct.ParamFields = new ParamField[] {
					new ParamField("@CODENO","CODENO") , 
					new ParamField("@SPELLNO","SPELLNO") , 
					new ParamField("@STROKENO","STROKENO") , 
					new ParamField("@CUSTOMNO","CUSTOMNO") , 
					new ParamField("@SICKNESSNAME","SICKNESSNAME") , 
					new ParamField("@OFFICETYPE","OFFICETYPE") , 
					new ParamField("@ICD","ICD") , 
					new ParamField("@OFFICE","OFFICE") , 
					new ParamField("@CONTAGION","CONTAGION"),
                    new ParamField("@SPECIAL","SPECIAL")
				};
                // Affected-row counts are ignored here and in the update and delete loops, so a
                // row that matches nothing raises no error. The first row that throws ends the
                // loop.
                foreach (DataRow dr in entityData.Tables["T_DIAGNOSE"].Rows)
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
				sqlStruct.SqlString = "UPDATE T_DIAGNOSE SET SPELLNO=@SPELLNO,STROKENO=@STROKENO,CUSTOMNO=@CUSTOMNO,SICKNESSNAME=@SICKNESSNAME,OFFICETYPE=@OFFICETYPE,ICD=@ICD,OFFICE=@OFFICE,CONTAGION=@CONTAGION,SPECIAL=@SPECIAL where  CODENO=@CODENO";
                // CODENO comes last to match its place in the WHERE clause. It is the one column
                // this update cannot change.
                sqlStruct.ParamFields = new ParamField[] {
					new ParamField("@SPELLNO","SPELLNO") , 
					new ParamField("@STROKENO","STROKENO") , 
					new ParamField("@CUSTOMNO","CUSTOMNO") , 
					new ParamField("@SICKNESSNAME","SICKNESSNAME") , 
					new ParamField("@OFFICETYPE","OFFICETYPE") , 
					new ParamField("@ICD","ICD") , 
					new ParamField("@OFFICE","OFFICE") , 
					new ParamField("@CONTAGION","CONTAGION"),
                    new ParamField("@SPECIAL","SPECIAL"),
					new ParamField("@CODENO","CODENO") 
				};
                foreach (DataRow dr in entityData.Tables["T_DIAGNOSE"].Rows)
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
        /// 删除信息
        /// </summary>
        /// <param name="entityData"></param>
	    public void deleteEntity(DataSet entityData)
	    {
	        try
	        {
				SqlStruct sqlStruct = new SqlStruct();
				sqlStruct.SqlString = "DELETE FROM T_DIAGNOSE  where CODENO=@CODENO ";
				sqlStruct.ParamFields = new ParamField[] {
					new ParamField("@CODENO","CODENO") 
				};
				foreach (DataRow dr in entityData.Tables["T_DIAGNOSE"].Rows)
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
        /// 删除信息
        /// </summary>
        /// <param name="codeno"></param>
        public void deleteEntity(string codeno)
        {
            try
            {
                string strSql = string.Empty;
                // Same statement as the DataSet overload and DeleteByPrimaryKey, with the code
                // bound directly. Deleting a CODENO that does not exist is not reported.
                strSql = @"DELETE FROM T_DIAGNOSE  where CODENO=@CODENO ";
                QueryParameterCollection pc = new QueryParameterCollection(1);
                pc.Add("@CODENO", codeno);
                   
                data.ExecuteNonQuery(strSql,pc);
            }
            catch (Exception ee)
            {
                throw ee;
            }
        }
		
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
	        try
	        {
				string strSql = "";
				QueryParameterCollection pc;
				DataSet ds = new DataSet();
				strSql ="SELECT CODENO,SPELLNO,STROKENO,CUSTOMNO,SICKNESSNAME,OFFICETYPE,ICD,OFFICE,CONTAGION,SPECIAL from T_DIAGNOSE WHERE CODENO=@CODENO";
			    pc = new QueryParameterCollection(1);
				// Only element 0 is used, and any further elements are ignored. An empty list
				// raises ArgumentOutOfRangeException, which the catch rethrows.
				pc.Add("@CODENO",KeyValue[0]);
				data.ExecuteDataset(strSql,pc,ds,"T_DIAGNOSE");
				 
		        return ds;
			}
	        catch (Exception ee)
	        {
				throw ee;
			}
		}

		public DataSet FindByPrimaryKey(object strKeyValue)
        {
	        try
	        {
				// Same query as the ArrayList overload, but takes the key value directly.
				string strSql = "SELECT CODENO,SPELLNO,STROKENO,CUSTOMNO,SICKNESSNAME,OFFICETYPE,ICD,OFFICE,CONTAGION,SPECIAL FROM T_DIAGNOSE  WHERE  CODENO=@CODENO";
                QueryParameterCollection pc = new QueryParameterCollection(1);
                pc.Add("@CODENO", strKeyValue);
				DataSet ds = new DataSet();
				data.ExecuteDataset(strSql,pc,ds,"T_DIAGNOSE");
				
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
				strSql ="SELECT CODENO,SPELLNO,STROKENO,CUSTOMNO,SICKNESSNAME,OFFICETYPE,ICD,OFFICE,CONTAGION,SPECIAL from T_DIAGNOSE";
				data.ExecuteDataset(strSql,ds,"T_DIAGNOSE");
		        return ds;
			}
	        catch (Exception ee)
	        {
				throw ee;
			}
		}
        /// <summary>
        /// 查询特殊疾病
        /// </summary>
        /// <returns> DataSet </returns>
        public DataSet FindSpecialSickness()
        {
            try
            {
                string strSql = "";
                DataSet ds = new DataSet();
                // Filters on SPECIAL equal to the literal '是', so rows with any other value, or
                // null, are left out.
                strSql = "SELECT CODENO,SPELLNO,STROKENO,CUSTOMNO,SICKNESSNAME,OFFICETYPE,ICD,OFFICE,CONTAGION,SPECIAL from T_DIAGNOSE where special='是'";
                data.ExecuteDataset(strSql, ds, "T_DIAGNOSE");
                return ds;
            }
            catch (Exception ee)
            {
                throw ee;
            }
        }
        /// <summary>
        /// 根据主键删除
        /// </summary>
        /// <param name="strKeyValue"></param>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            try
            {
                string strSql = "Delete FROM T_DIAGNOSE  WHERE  CODENO=@CODENO";
                QueryParameterCollection pc = new QueryParameterCollection(1);
                pc.Add("@CODENO", strKeyValue);

                data.ExecuteNonQuery(strSql,pc);
            }
            catch (Exception ee)
            {
                throw ee;
            }
        }
        /// <summary>
        /// 按客户端科室查询
        /// </summary>
        /// <param name="office"></param>
        /// <returns></returns>
        public DataSet FindAllbyOddice(string office)
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                // Returns entries whose OFFICE is '公用' together with those of the given office.
                // SELECT * returns every column, and the call passes no table name.
                strSql = @" SELECT * FROM T_DIAGNOSE WHERE OFFICE='公用' OR OFFICE =:OFFICE ";
                QueryParameterCollection pc = new QueryParameterCollection(1);
                pc.Add(":OFFICE", office);

                data.ExecuteDataset(strSql, pc, ds);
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
        /// 按科室和任意查询条件查询
        /// </summary>
        /// <param name="office"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DataSet FindDiagnosebyOffice(string office, string condition)
        {
            // The SQL is built outside the try, so only ExecuteDataset failures are wrapped, and
            // those keep the cause as the inner exception.
            string strSql = string.Empty;
            DataSet ds = new DataSet();
            QueryParameterCollection pc = new QueryParameterCollection();
            
            // A null or empty condition drops the text filter and returns every entry of the
            // office plus the '公用' ones.
            if (string.IsNullOrEmpty(condition))
            {
                strSql = @" SELECT * FROM T_DIAGNOSE WHERE (OFFICE='公用' OR OFFICE =:OFFICE) ";
                pc.Add(":OFFICE", office);
            }
            else
            {
                strSql = @" SELECT * FROM T_DIAGNOSE WHERE (OFFICE='公用' OR OFFICE =:OFFICE)  AND (SPELLNO LIKE :CONDITION  OR STROKENO LIKE :CONDITION  OR CUSTOMNO LIKE :CONDITION) ";
                pc.Add(":OFFICE", office);
                // The condition is upper-cased and given a trailing '%', which makes it a prefix
                // match on any of the three code columns. For example, "gm" binds "GM%" and
                // matches a SPELLNO of "GMXY". The column values are not upper-cased, so stored
                // lower-case codes do not match.
                pc.Add(":CONDITION", condition.ToUpper() + "%");
            }

            try
            {
                data.ExecuteDataset(strSql, pc, ds);
                return ds;
            }
            catch (Exception ee)
            {
                throw new Exception(ee.Message, ee);
            }
        }

        
        /// <summary>
        /// 查询科室
        /// </summary>
        /// <returns></returns>
        public DataSet Findoffice()
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                // Lists each distinct OFFICE value found in T_DIAGNOSE. There is no ORDER BY, so
                // the order is not fixed.
                strSql = @" SELECT DISTINCT OFFICE  FROM T_DIAGNOSE ";
                data.ExecuteDataset(strSql, ds);
                return ds;
            }
            catch (Exception ee)
            {
                throw new Exception(ee.Message, ee);
            }
        }


	    /// <summary>
        /// 五期按客户端科室查询
        /// </summary>
        /// <param name="office"></param>
        /// <returns></returns>
        public DataSet FindAllbyOddicewu(string office)
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                // Unlike FindAllbyOddice, this matches the given office exactly and leaves out the
                // '公用' entries.
                strSql = @" SELECT * FROM T_DIAGNOSE WHERE OFFICE =:OFFICE ";
                QueryParameterCollection pc = new QueryParameterCollection(1);
                pc.Add(":OFFICE", office);

                data.ExecuteDataset(strSql, pc, ds);
                return ds;
            }
            catch (Exception ee)
            {
                throw new Exception(ee.Message);
            }
        }
	}
}
