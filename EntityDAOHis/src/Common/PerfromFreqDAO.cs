/*
 * Reads and writes rows of the C_PERFORMFREQ table through an IDataAccess given at construction,
 * with SQL that uses colon-prefixed named parameters. Each write method runs one parameterised
 * statement per row of the DataSet's C_PERFORMFREQ table. ParamField pairs tie each placeholder to
 * a row column, and a zero row count is raised as an error. updateEntity picks INSERT, DELETE or
 * UPDATE from each changed row's RowState, while insertEntity and deleteEntity apply one fixed
 * statement to every row. Queries fill a new PerfromFreqData, or a plain DataSet in FindByCustom,
 * under the table name C_PERFORMFREQ. Every data method rethrows any failure as a LogonException
 * that keeps the original message and inner exception.
 */
using System;
using System.Collections;
using System.Data ;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using Sylatro.Data;

namespace EntityDAO.His.Common
{
	/// <summary>
	/// PerfromFreqDAO 的摘要说明。
	/// </summary>
	public class PerfromFreqDAO:IEntityDAO
	{
		/// <summary>
		/// Every method runs its SQL through this object. Only the one-argument constructor sets
		/// it, so after the default constructor it stays null and each data method fails with a
		/// NullReferenceException, which its catch block rewraps as LogonException.
		/// </summary>
		private IDataAccess data;
		/// <summary>
		/// 默认构造函数
		/// </summary>
		public PerfromFreqDAO()
		{
		}

		public PerfromFreqDAO(IDataAccess data)
		{
			this.data = data;
		}

        /// <summary>
        /// 新增一个实体。
        /// </summary>
        /// <param name="entityData">需要保存的实体(DataSet)</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct ss = new SqlStruct();

                ss.SqlString = "INSERT INTO C_PERFORMFREQ (FREQID,CODENO,SPELLNO,STROKENO,CUSTOMNO,PERFORMFREQ,TIMES,CHINESENAME,SPACEDAY,BEGINTIME,SPACETIME,MONDAY,TUESDAY,WEDNESDAY,THURSDAY,FRIDAY,SATURDAY,SUNDAY,HERBSSELF,STOPFLAG) values (:FREQID,:CODENO,:SPELLNO,:STROKENO,:CUSTOMNO,:PERFORMFREQ,:TIMES,:CHINESENAME,:SPACEDAY,:BEGINTIME,:SPACETIME,:MONDAY,:TUESDAY,:WEDNESDAY,:THURSDAY,:FRIDAY,:SATURDAY,:SUNDAY,:HERBSSELF,:STOPFLAG)";
				 
                // Each ParamField pairs a placeholder in the SQL with the DataRow column that
                // supplies its value. There is one pair per inserted column, twenty in all,
                // matching the column list above.
                ss.ParamFields = new ParamField[] {		 	new ParamField(":FREQID","FREQID")	 	,new ParamField(":CODENO","CODENO")	 	,new ParamField(":SPELLNO","SPELLNO")	 	,new ParamField(":STROKENO","STROKENO")	 	,new ParamField(":CUSTOMNO","CUSTOMNO")	 	,new ParamField(":PERFORMFREQ","PERFORMFREQ")	 	,new ParamField(":TIMES","TIMES")	 	,new ParamField(":CHINESENAME","CHINESENAME")	 	,new ParamField(":SPACEDAY","SPACEDAY")	 	,new ParamField(":BEGINTIME","BEGINTIME")		 
											 , new ParamField(":SPACETIME","SPACETIME")	 ,new ParamField(":MONDAY","MONDAY")	 
											 , new ParamField(":TUESDAY","TUESDAY")	 ,new ParamField(":WEDNESDAY","WEDNESDAY")	 
											 , new ParamField(":THURSDAY","THURSDAY")	 ,new ParamField(":FRIDAY","FRIDAY")	 
											 , new ParamField(":SATURDAY","SATURDAY")	 ,new ParamField(":SUNDAY","SUNDAY")	 	
											, new ParamField(":HERBSSELF","HERBSSELF")	 	
											, new ParamField(":STOPFLAG","STOPFLAG")	};
				 

                int count;

                // Every row is inserted whatever its RowState. If the DataSet has no table named
                // C_PERFORMFREQ, the indexer returns null and the foreach throws, which reaches
                // the caller as a LogonException.
                foreach (DataRow dr in entityData.Tables["C_PERFORMFREQ"].Rows)
                {
                    count = data.ExecuteNonQuery(dr, ss);
                    // A statement that affects no row is treated as a failure. The loop stops at
                    // that row, and the rows before it have already been executed.
                    if (count == 0)
                    {
                        throw new LogonException("记录没有新增成功！");
                    }
                }
            }
            catch (Exception e)
            {
                // This also catches the LogonException thrown inside the try and wraps it again
                // with the same message, so the caller sees a LogonException whose Message is that
                // of the first failure.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新一个实体。
        /// </summary>
        /// <param name="entityData">需要更新的实体(DataSet)</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct ss = new SqlStruct();

                // GetChanges works on a copy holding only changed rows, so the caller's DataSet
                // keeps its row states. When nothing has changed, it returns null and there is
                // nothing to save.
                DataSet changes = entityData.GetChanges();
                if (changes == null)
                {
                    return;
                }
                // Rows come from the GetChanges copy, so Unchanged rows are never sent, and each
                // RowState tested below is the one recorded in that copy.
                foreach (DataRow dr in changes.Tables["C_PERFORMFREQ"].Rows)
                {
                    // Only Added, Deleted and Modified have cases; a row in any other state leaves
                    // the switch without running SQL.
                    switch (dr.RowState)
                    {		
                        case DataRowState.Added:		
                            // An added row gets the same twenty-column INSERT and parameter list
                            // as insertEntity.
                            ss.SqlString = "INSERT INTO C_PERFORMFREQ (FREQID,CODENO,SPELLNO,STROKENO,CUSTOMNO,PERFORMFREQ,TIMES,CHINESENAME,SPACEDAY,BEGINTIME,SPACETIME,MONDAY,TUESDAY,WEDNESDAY,THURSDAY,FRIDAY,SATURDAY,SUNDAY,HERBSSELF,STOPFLAG) values (:FREQID,:CODENO,:SPELLNO,:STROKENO,:CUSTOMNO,:PERFORMFREQ,:TIMES,:CHINESENAME,:SPACEDAY,:BEGINTIME,:SPACETIME,:MONDAY,:TUESDAY,:WEDNESDAY,:THURSDAY,:FRIDAY,:SATURDAY,:SUNDAY,:HERBSSELF,:STOPFLAG)";					
                            ss.ParamFields = new ParamField[] {							 	new ParamField(":FREQID","FREQID")							 	,new ParamField(":CODENO","CODENO")							 	,new ParamField(":SPELLNO","SPELLNO")							 	,new ParamField(":STROKENO","STROKENO")							 	,new ParamField(":CUSTOMNO","CUSTOMNO")							 	,new ParamField(":PERFORMFREQ","PERFORMFREQ")							 	,new ParamField(":TIMES","TIMES")							 	,new ParamField(":CHINESENAME","CHINESENAME")							 	,new ParamField(":SPACEDAY","SPACEDAY")							 	,new ParamField(":BEGINTIME","BEGINTIME")							 	,new ParamField(":SPACETIME","SPACETIME")							 	,new ParamField(":MONDAY","MONDAY")							 	,new ParamField(":TUESDAY","TUESDAY")							 	,new ParamField(":WEDNESDAY","WEDNESDAY")							 	,new ParamField(":THURSDAY","THURSDAY")							 	,new ParamField(":FRIDAY","FRIDAY")							 	,new ParamField(":SATURDAY","SATURDAY")							 	,new ParamField(":SUNDAY","SUNDAY")							 	,new ParamField(":HERBSSELF","HERBSSELF")							 	,new ParamField(":STOPFLAG","STOPFLAG")}; 
                            int count = data.ExecuteNonQuery(dr, ss);
						
        						if (count == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }

                            break;
                        case DataRowState.Deleted:
			
						
                            ss.SqlString = "DELETE FROM C_PERFORMFREQ WHERE FREQID=:FREQID";
						
        			
                            ss.ParamFields = new ParamField[]{	
								new ParamField(":FREQID","FREQID")}						
					;						
                            // A deleted row has no current version, so its columns cannot be read.
                            // RejectChanges returns the row to its original values and Unchanged
                            // state so FREQID can fill the WHERE clause. It acts on the GetChanges
                            // copy, so the caller's row stays marked Deleted.
                            dr.RejectChanges();
                            int countDelete = data.ExecuteNonQuery(dr, ss);
						
        					// Zero rows deleted means no database row had this FREQID, which is
        					// raised as a failed delete.
        					if ( countDelete== 0)
        					{
        						throw new LogonException("记录没有删除成功！"); 
        					}
        					
        					break;
        				case DataRowState.Modified:
                            // Every column except FREQID is overwritten with the row's current
                            // values, and FREQID only selects the row to change.
                            ss.SqlString = "UPDATE C_PERFORMFREQ SET CODENO=:CODENO,SPELLNO=:SPELLNO,STROKENO=:STROKENO,CUSTOMNO=:CUSTOMNO,PERFORMFREQ=:PERFORMFREQ,TIMES=:TIMES,CHINESENAME=:CHINESENAME,SPACEDAY=:SPACEDAY,BEGINTIME=:BEGINTIME,SPACETIME=:SPACETIME,MONDAY = :MONDAY,TUESDAY=:TUESDAY,WEDNESDAY=:WEDNESDAY,THURSDAY=:THURSDAY,FRIDAY=:FRIDAY,SATURDAY=:SATURDAY,SUNDAY=:SUNDAY,HERBSSELF=:HERBSSELF,STOPFLAG=:STOPfLAG WHERE FREQID=:FREQID";
					
        			
                            // The placeholders are listed in the order they appear in the SQL
                            // text, with FREQID last to match the WHERE clause.
                            ss.ParamFields = new ParamField[] {							 	new ParamField(":CODENO","CODENO")						 	,new ParamField(":SPELLNO","SPELLNO")						 	,new ParamField(":STROKENO","STROKENO")						 	,new ParamField(":CUSTOMNO","CUSTOMNO")						 	,new ParamField(":PERFORMFREQ","PERFORMFREQ")						 	,new ParamField(":TIMES","TIMES")						 	,new ParamField(":CHINESENAME","CHINESENAME")						 	,new ParamField(":SPACEDAY","SPACEDAY")						 	,new ParamField(":BEGINTIME","BEGINTIME")						 	,new ParamField(":SPACETIME","SPACETIME")							 	,new ParamField(":MONDAY","MONDAY")						 	,new ParamField(":TUESDAY","TUESDAY")						 	,new ParamField(":WEDNESDAY","WEDNESDAY")						 	,new ParamField(":THURSDAY","THURSDAY")						 	,new ParamField(":FRIDAY","FRIDAY")						 	,new ParamField(":SATURDAY","SATURDAY")						 	,new ParamField(":SUNDAY","SUNDAY")							,new ParamField(":HERBSSELF","HERBSSELF")						 	,new ParamField(":STOPFLAG","STOPFLAG")						,new ParamField(":FREQID","FREQID")						};						
						
						int countUpdate = data.ExecuteNonQuery(dr, ss);
        		
        					// Zero rows updated means the WHERE clause matched nothing, which is
        					// raised as a failed update.
        					if (countUpdate == 0)
        					{
        						throw new LogonException("记录没有更新成功！"); 
        					}
        					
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
        /// 删除一个实体。
        /// </summary>
        /// <param name="entityData">需要删除的实体(DataSet)</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                // Every row in the table is deleted by its FREQID whatever its RowState. The other
                // columns are not used.
                ss.SqlString = "DELETE FROM C_PERFORMFREQ WHERE FREQID=:FREQID";
				 
                ss.ParamFields = new ParamField[] {		 	new ParamField(":FREQID","FREQID")	};
				 

                int count;
                foreach (DataRow dr in entityData.Tables["C_PERFORMFREQ"].Rows)
                {
                    count = data.ExecuteNonQuery(dr, ss);
                    // A row whose FREQID matches nothing in the database raises an error and stops
                    // the loop, so the rows after it are not processed.
                    if (count == 0)
                    {
                        throw new LogonException("记录没有删除成功！");
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }	
        }

        /// <summary>
        /// 查找FreqId。
        /// </summary>
        /// <param name="strKeyValue">需要查找的FreqId。</param>
        /// <returns>存放了一条资料的实体数据。</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct ss = new SqlStruct();

                string strSql = "";
                QueryParameterCollection qpc;
                EntityData.His.Common.PerfromFreqData dsPackageData = new EntityData.His.Common.PerfromFreqData();

                // Only eleven columns are returned, without the weekday columns, HERBSSELF and
                // STOPFLAG; FindByFreqID selects every column instead.
                strSql = "SELECT C_PERFORMFREQ.FREQID,C_PERFORMFREQ.CODENO,C_PERFORMFREQ.SPELLNO,C_PERFORMFREQ.STROKENO,C_PERFORMFREQ.CUSTOMNO,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,C_PERFORMFREQ.CHINESENAME,C_PERFORMFREQ.SPACEDAY,C_PERFORMFREQ.BEGINTIME,C_PERFORMFREQ.SPACETIME from C_PERFORMFREQ WHERE FREQID=:FREQID";
                qpc = new QueryParameterCollection(1);

                qpc.Add(":FREQID", strKeyValue);

                // The typed PerfromFreqData is filled under the table name C_PERFORMFREQ. A key
                // that matches nothing raises no exception here.
                data.ExecuteDataset(strSql, qpc, (DataSet)dsPackageData, "C_PERFORMFREQ");
                return dsPackageData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查找FreqId。
        /// </summary>
        /// <param name="KeyValue">需要查找的FreqId。</param>
        /// <returns>存放了一条资料的实体数据。</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct ss = new SqlStruct();

                string strSql = "";
                QueryParameterCollection qpc;
                EntityData.His.Common.PerfromFreqData dsPackageData = new EntityData.His.Common.PerfromFreqData();

                strSql = "SELECT C_PERFORMFREQ.FREQID,C_PERFORMFREQ.CODENO,C_PERFORMFREQ.SPELLNO,C_PERFORMFREQ.STROKENO,C_PERFORMFREQ.CUSTOMNO,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,C_PERFORMFREQ.CHINESENAME,C_PERFORMFREQ.SPACEDAY,C_PERFORMFREQ.BEGINTIME,C_PERFORMFREQ.SPACETIME from C_PERFORMFREQ WHERE FREQID=:FREQID";
                qpc = new QueryParameterCollection(1);

                // Only the first element is used as the FREQID, and any others are ignored. An
                // empty list makes the indexer throw ArgumentOutOfRangeException, which is
                // rewrapped below.
                qpc.Add(":FREQID", KeyValue[0]);

                data.ExecuteDataset(strSql, qpc, (DataSet)dsPackageData, "C_PERFORMFREQ");
                return dsPackageData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查找所有的频率
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                string strSql = "";              
                EntityData.His.Common.PerfromFreqData dsPackageData = new EntityData.His.Common.PerfromFreqData();

                // Every row is returned, stopped ones included, sorted by FREQID.
                strSql = "SELECT * FROM C_PERFORMFREQ  ORDER BY FREQID";
                data.ExecuteDataset(strSql, (DataSet)dsPackageData, "C_PERFORMFREQ");
                return dsPackageData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据执行频率查找。
        /// </summary>
        /// <param name="PerformFreq">需要查找的频率中文名称。</param>
        /// <returns>存放了一条资料的实体数据。</returns>
        public DataSet FindByPerformFreq(string PerformFreq)
        {
            try
            {
                SqlStruct ss = new SqlStruct();

                string strSql = "";
                QueryParameterCollection qpc;
                EntityData.His.Common.PerfromFreqData dsPackageData = new EntityData.His.Common.PerfromFreqData();

                // Exact match on CHINESENAME, with the same eleven columns as FindByPrimaryKey.
                // Several rows come back if more than one row has that name.
                strSql = "SELECT C_PERFORMFREQ.FREQID,C_PERFORMFREQ.CODENO,C_PERFORMFREQ.SPELLNO,C_PERFORMFREQ.STROKENO,C_PERFORMFREQ.CUSTOMNO,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,C_PERFORMFREQ.CHINESENAME,C_PERFORMFREQ.SPACEDAY,C_PERFORMFREQ.BEGINTIME,C_PERFORMFREQ.SPACETIME from C_PERFORMFREQ WHERE CHINESENAME=:CHINESENAME";
                qpc = new QueryParameterCollection(1);

                qpc.Add(":CHINESENAME", PerformFreq);

                data.ExecuteDataset(strSql, qpc, (DataSet)dsPackageData, "C_PERFORMFREQ");
                return dsPackageData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按条件进行模糊查询。
        /// </summary>
        /// <param name="condition">用于查询的条件。</param>
        /// <returns>满足条件的未停用执行频率。按代码、拼音、五笔、自定义码、频率和中文名称匹配。</returns>
        public DataSet FindByCustom(string condition)
        {
            string strSql = "";
            try
            {
                // Only rows with STOPFLAG 0 are searched. Each code column is tried with an
                // upper-case and a lower-case prefix pattern, so codes stored in either case
                // match. CHINESENAME alone is matched as a substring using the text exactly as
                // given.
                strSql = "SELECT * FROM C_PERFORMFREQ WHERE STOPFLAG = 0 and (PERFORMFREQ LIKE :CONDITIONUpper OR " +
                    "PERFORMFREQ LIKE :CONDITIONLower OR CODENO LIKE :CONDITIONUpper OR CODENO LIKE :CONDITIONLower " +
                    "OR SPELLNO LIKE :CONDITIONUpper OR SPELLNO LIKE :CONDITIONLower OR CUSTOMNO LIKE :CONDITIONUpper " +
                    "OR CUSTOMNO LIKE :CONDITIONLower OR STROKENO LIKE :CONDITIONUpper OR STROKENO LIKE :CONDITIONLower " +
                    "OR CHINESENAME LIKE :CONDITION) ";

                // Unlike the other queries, this fills a plain DataSet rather than
                // PerfromFreqData.
                DataSet ds = new DataSet();
                QueryParameterCollection qpc = new QueryParameterCollection(1);
                // For a condition "aB" the three parameters become "AB%", "ab%" and "%aB%". A null
                // condition throws at ToUpper, and that exception is rewrapped as LogonException.
                qpc.Add(":CONDITIONUpper", condition.ToUpper() + "%");
                qpc.Add(":CONDITIONLower", condition.ToLower() + "%");
                qpc.Add(":CONDITION", "%" + condition + "%");
                data.ExecuteDataset(strSql, qpc, ds, "C_PERFORMFREQ");

                return ds;
            }
            catch (Exception e) { throw new LogonException(e.Message, e); }
        }

        /// <summary>
        /// 根据编号查询频率信息。
        /// </summary>
        /// <param name="FreqID">频率编号。</param>
        /// <returns>满足条件的执行频率。</returns>
        public DataSet FindByFreqID(string FreqID)
        {
            try
            {
                SqlStruct ss = new SqlStruct();

                string strSql = "";
                QueryParameterCollection qpc;
                EntityData.His.Common.PerfromFreqData dsPerfromFreqData = new EntityData.His.Common.PerfromFreqData();

                // Selects all columns, unlike FindByPrimaryKey, and matches the string argument
                // exactly against FREQID.
                strSql = "SELECT * from C_PERFORMFREQ WHERE FREQID=:FREQID";
                qpc = new QueryParameterCollection(1);

                qpc.Add(":FREQID", FreqID);

                data.ExecuteDataset(strSql, qpc, (DataSet)dsPerfromFreqData, "C_PERFORMFREQ");
                return dsPerfromFreqData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        //根据频率名称查询
        public DataSet FindByFreqName(string FreqID)
        {
            try
            {
                SqlStruct ss = new SqlStruct();

                string strSql = "";
                QueryParameterCollection qpc;
                EntityData.His.Common.PerfromFreqData dsPerfromFreqData = new EntityData.His.Common.PerfromFreqData();

                // The argument named FreqID is compared, by exact match, with the PERFORMFREQ
                // column.
                strSql = "SELECT * from C_PERFORMFREQ WHERE PERFORMFREQ=:PERFORMFREQ";
                qpc = new QueryParameterCollection(1);

                qpc.Add(":PERFORMFREQ", FreqID);

                data.ExecuteDataset(strSql, qpc, (DataSet)dsPerfromFreqData, "C_PERFORMFREQ");
                return dsPerfromFreqData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Like FindAll, but limited to rows with STOPFLAG 0, the same filter FindByCustom applies;
        /// results are ordered by FREQID.
        /// </summary>
        public DataSet FindAllNotStop()
        {
            try
            {
                string strSql = "";
                EntityData.His.Common.PerfromFreqData dsPackageData = new EntityData.His.Common.PerfromFreqData();

                strSql = "SELECT * FROM C_PERFORMFREQ WHERE STOPFLAG = 0 ORDER BY FREQID";
                data.ExecuteDataset(strSql, (DataSet)dsPackageData, "C_PERFORMFREQ");
                return dsPackageData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

    }
}
