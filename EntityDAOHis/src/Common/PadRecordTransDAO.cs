/*
 * Writes and reads rows of E_PADRECORD_TRANS through an injected IDataAccess; each row links an
 * INHOSID and INHOSTIMES pair to an outgoing and an incoming office and doctor. The write methods
 * bind @-prefixed placeholders to same-named DataRow columns through ParamField pairs and run one
 * statement per row, without checking the returned counts. FindByInHosidInhostime chooses between
 * a plain query and a join on T_USERS, depending on whether a stay number is given.
 * TranInhosChargeDoc looks up a doctor's name in T_USERS, then sets that doctor on H_INHOS_RECORD
 * and e_pathologicalfirstpage in two separate statements. Every method rethrows failures as a
 * LogonException with the original exception as inner.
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
    #region 实体DAO文件:PadRecordTransDAO.cs
    /// <summary>
    /// PadRecordTrans(转科记录表) 实体DAO
    /// 功能摘要:
    /// </summary>

    public class PadRecordTransDAO : IEntityDAO
    {
		/// <summary>
		/// Set only by the one-argument constructor; with the parameterless one it stays null and
		/// every method fails with a wrapped NullReferenceException.
		/// </summary>
		private IDataAccess data;
        
        public PadRecordTransDAO()
        {
        }
        
		public PadRecordTransDAO(IDataAccess data)
		{
			this.data=data;
		}
        
        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="DataSet">待转换数据</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct st = new SqlStruct();
                
                st.SqlString = @"INSERT INTO E_PADRECORD_TRANS (PADRECORDTRANSID,INHOSID,INHOSTIMES,CURRENTINHOSMARK,OUTOFFICEID,OUTDOCTORID,INOFFICEID,INDOCTORID,OPERATORID,DEALTIME) values (@PADRECORDTRANSID,@INHOSID,@INHOSTIMES,@CURRENTINHOSMARK,@OUTOFFICEID,@OUTDOCTORID,@INOFFICEID,@INDOCTORID,@OPERATORID,@DEALTIME)";
                st.ParamFields = new ParamField[]
				{
								 new ParamField("@PADRECORDTRANSID", "PADRECORDTRANSID"),
								 new ParamField("@INHOSID", "INHOSID"),
								 new ParamField("@INHOSTIMES", "INHOSTIMES"),
								 new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),
								 new ParamField("@OUTOFFICEID", "OUTOFFICEID"),
								 new ParamField("@OUTDOCTORID", "OUTDOCTORID"),
								 new ParamField("@INOFFICEID", "INOFFICEID"),
								 new ParamField("@INDOCTORID", "INDOCTORID"),
								 new ParamField("@OPERATORID", "OPERATORID"),
								 new ParamField("@DEALTIME", "DEALTIME")
				};
                
				
				// Every row is inserted whatever its RowState; the count from ExecuteNonQuery is
				// not checked, so only an exception from the call stops the loop.
				foreach(DataRow dr in entityData.Tables[clsPadRecordTransDES.TABLE_NAME].Rows)
				{
					data.ExecuteNonQuery(dr , st);
				}
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);			
            }
        }

        /// <summary>
        /// 修改数据.
        /// </summary>
        /// <param name="DataSet">待修改数据</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
				SqlStruct st = new SqlStruct();
                
				// GetChanges yields a copy with only Added, Deleted and Modified rows, and returns
				// null when nothing changed, which ends in a LogonException.
				foreach(DataRow dr in entityData.GetChanges().Tables[clsPadRecordTransDES.TABLE_NAME].Rows)
				{
					switch(dr.RowState)
					{
						case DataRowState.Added:
							st.SqlString = @"INSERT INTO E_PADRECORD_TRANS (PADRECORDTRANSID,INHOSID,INHOSTIMES,CURRENTINHOSMARK,OUTOFFICEID,OUTDOCTORID,INOFFICEID,INDOCTORID,OPERATORID,DEALTIME) values (@PADRECORDTRANSID,@INHOSID,@INHOSTIMES,@CURRENTINHOSMARK,@OUTOFFICEID,@OUTDOCTORID,@INOFFICEID,@INDOCTORID,@OPERATORID,@DEALTIME)";
							st.ParamFields = new ParamField[]
							{
								 new ParamField("@PADRECORDTRANSID", "PADRECORDTRANSID"),
								 new ParamField("@INHOSID", "INHOSID"),
								 new ParamField("@INHOSTIMES", "INHOSTIMES"),
								 new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),
								 new ParamField("@OUTOFFICEID", "OUTOFFICEID"),
								 new ParamField("@OUTDOCTORID", "OUTDOCTORID"),
								 new ParamField("@INOFFICEID", "INOFFICEID"),
								 new ParamField("@INDOCTORID", "INDOCTORID"),
								 new ParamField("@OPERATORID", "OPERATORID"),
								 new ParamField("@DEALTIME", "DEALTIME")
							};
							data.ExecuteNonQuery(dr , st);
						    break;

						case DataRowState.Deleted:
							st.SqlString = "DELETE E_PADRECORD_TRANS WHERE PADRECORDTRANSID=@PADRECORDTRANSID";
							st.ParamFields = new ParamField[]
							{
								 new ParamField("@PADRECORDTRANSID", "PADRECORDTRANSID")
							};
							// The values of a Deleted row are unreadable in ADO.NET; RejectChanges
							// restores its originals in the GetChanges copy so PADRECORDTRANSID
							// can be bound.
							dr.RejectChanges();							
							data.ExecuteNonQuery(dr,st);
					        break;
						case DataRowState.Modified:
					
							// PADRECORDTRANSID appears only in WHERE and is never changed; its
							// ParamField comes last, following the placeholder order in the
							// statement.
							st.SqlString = @"UPDATE E_PADRECORD_TRANS SET INHOSID=@INHOSID,INHOSTIMES=@INHOSTIMES,CURRENTINHOSMARK=@CURRENTINHOSMARK,OUTOFFICEID=@OUTOFFICEID,OUTDOCTORID=@OUTDOCTORID,INOFFICEID=@INOFFICEID,INDOCTORID=@INDOCTORID,OPERATORID=@OPERATORID,DEALTIME=@DEALTIME WHERE PADRECORDTRANSID=@PADRECORDTRANSID";
							st.ParamFields = new ParamField[]
							{
								 new ParamField("@INHOSID", "INHOSID"),
								 new ParamField("@INHOSTIMES", "INHOSTIMES"),
								 new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),
								 new ParamField("@OUTOFFICEID", "OUTOFFICEID"),
								 new ParamField("@OUTDOCTORID", "OUTDOCTORID"),
								 new ParamField("@INOFFICEID", "INOFFICEID"),
								 new ParamField("@INDOCTORID", "INDOCTORID"),
								 new ParamField("@OPERATORID", "OPERATORID"),
								 new ParamField("@DEALTIME", "DEALTIME"),
								 new ParamField("@PADRECORDTRANSID", "PADRECORDTRANSID")
							};
							data.ExecuteNonQuery(dr,st);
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
        /// 依主键删除数据.
        /// </summary>
        /// <param name="DataSet">待删除数据</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
				SqlStruct st = new SqlStruct();

				
                // Rows are deleted by PADRECORDTRANSID alone, whatever their RowState, and a key
                // that matches nothing passes without error.
                st.SqlString = "DELETE E_PADRECORD_TRANS WHERE PADRECORDTRANSID=@PADRECORDTRANSID";
                st.ParamFields = new ParamField[]
                {
                                 new ParamField("@PADRECORDTRANSID", "PADRECORDTRANSID")
                };
				
				
				foreach(DataRow dr in entityData.Tables[clsPadRecordTransDES.TABLE_NAME].Rows)
				{
					data.ExecuteNonQuery(dr , st);
				}
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);			
            }
        }

        /// <summary>
        /// 依主键查找数据
        /// </summary>
        /// <param name="strKeyValue">主键</param>
        /// <returns>返回查找的数据</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct st = new SqlStruct();
				string strSql = "";
				QueryParameterCollection pc;
				PadRecordTransData ds = new PadRecordTransData();
				
                // Returns the table's own ten columns only; doctor names come from
                // FindByInHosidInhostime when a stay number is given.
                strSql = "SELECT E_PADRECORD_TRANS.PADRECORDTRANSID,E_PADRECORD_TRANS.INHOSID,E_PADRECORD_TRANS.INHOSTIMES,E_PADRECORD_TRANS.CURRENTINHOSMARK,E_PADRECORD_TRANS.OUTOFFICEID,E_PADRECORD_TRANS.OUTDOCTORID,E_PADRECORD_TRANS.INOFFICEID,E_PADRECORD_TRANS.INDOCTORID,E_PADRECORD_TRANS.OPERATORID,E_PADRECORD_TRANS.DEALTIME from E_PADRECORD_TRANS WHERE PADRECORDTRANSID=@PADRECORDTRANSID";
				pc = new QueryParameterCollection(1);
				pc.Add("@PADRECORDTRANSID", strKeyValue);
				data.ExecuteDataset(strSql, pc, ds, clsPadRecordTransDES.TABLE_NAME);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 多条件查找数据
        /// </summary>
        /// <param name="strKeyValue">主键织合(key1,key2,key3)</param>
        /// <returns>返回查找的数据</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct st = new SqlStruct();
				string strSql = "";
				QueryParameterCollection pc;
				PadRecordTransData ds = new PadRecordTransData();
				

                strSql = "SELECT E_PADRECORD_TRANS.PADRECORDTRANSID,E_PADRECORD_TRANS.INHOSID,E_PADRECORD_TRANS.INHOSTIMES,E_PADRECORD_TRANS.CURRENTINHOSMARK,E_PADRECORD_TRANS.OUTOFFICEID,E_PADRECORD_TRANS.OUTDOCTORID,E_PADRECORD_TRANS.INOFFICEID,E_PADRECORD_TRANS.INDOCTORID,E_PADRECORD_TRANS.OPERATORID,E_PADRECORD_TRANS.DEALTIME from E_PADRECORD_TRANS WHERE PADRECORDTRANSID=@PADRECORDTRANSID";
				pc = new QueryParameterCollection(1);
				// Only the first element is used; an empty list raises
				// ArgumentOutOfRangeException, rethrown as LogonException.
				pc.Add("@PADRECORDTRANSID", KeyValue[0]);
				data.ExecuteDataset(strSql, pc, ds, clsPadRecordTransDES.TABLE_NAME);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据inhosid，inhostimes查询转科记录
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="inhostime"></param>
        /// <returns></returns>
        public DataSet FindByInHosidInhostime(string inhosid, string inhostime)
        {
            try
            {             
                string strSql = string.Empty;
                PadRecordTransData ds = new PadRecordTransData();
                QueryParameterCollection pc;

                // "", "-1" and "0" all mean no specific stay, so every transfer of the patient is
                // returned, without doctor names or ordering. A null inhostime matches none of
                // these, takes the else branch, and Convert.ToInt32 turns it into 0.
                if (inhostime == string.Empty || inhostime == "-1" || inhostime == "0")
                {
                    strSql = @" SELECT *  FROM E_PADRECORD_TRANS  WHERE INHOSID=:INHOSID ";
                    pc = new QueryParameterCollection(2);
                    pc.Add("@INHOSID", inhosid);
                    data.ExecuteDataset(strSql, pc, ds, clsPadRecordTransDES.TABLE_NAME);
                }
                else
                {
                    // Left joins keep a transfer even when a doctor ID has no T_USERS row, leaving
                    // OUTDOCTOR or INDOCTOR NULL; rows come newest DEALTIME first.
                    strSql = @" SELECT A.*,B1.USERNAME AS OUTDOCTOR,B2.USERNAME AS INDOCTOR  FROM E_PADRECORD_TRANS A
                                        LEFT JOIN T_USERS B1
                                        ON A.OUTDOCTORID=B1.USERID
                                        LEFT JOIN T_USERS B2
                                        ON A.INDOCTORID = B2.USERID
                                        WHERE INHOSTIMES=:INHOSTIMES AND 
                                        INHOSID=:INHOSID
                                        ORDER BY DEALTIME DESC ";
                    pc = new QueryParameterCollection(2);
                    pc.Add("@INHOSID", inhosid);
                    // An inhostime of "3" binds INHOSTIMES 3; a non-numeric string such as "x"
                    // throws FormatException before the query runs.
                    pc.Add("@INHOSTIMES", Convert.ToInt32(inhostime));
                    data.ExecuteDataset(strSql, pc, ds, clsPadRecordTransDES.TABLE_NAME);
                }                
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 改变住院主治医师
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="inhostime"></param>
        /// <param name="DocUserid"></param>
        public void TranInhosChargeDoc(string inhosid,string inhostime,string DocUserid)
        {
            try
            {
                // Fetches the doctor's display name, which only the second UPDATE writes.
                string strSql = " SELECT USERNAME FROM T_USERS WHERE USERID=:CHARGEDOCTORID ";
                QueryParameterCollection pc = new QueryParameterCollection(2);
                pc.Add(":CHARGEDOCTORID", DocUserid);
                string UserName = "";
                // With a null or empty DocUserid the lookup is skipped and the name written below
                // stays ""; for an unknown ID, a null scalar would fail on ToString and surface as
                // a LogonException.
                if (!string.IsNullOrEmpty(DocUserid))
                    UserName = data.ExecuteScalar(strSql, pc).ToString();

                //修改住院记录单中的主治医师
                pc = new QueryParameterCollection(3);
                pc.Add(":CHARGEDOCTORID", DocUserid);
                pc.Add(":INHOSID", inhosid);
                // Convert.ToInt32 runs here, so a non-numeric inhostime throws before either
                // UPDATE is sent.
                pc.Add(":INHOSTIMES", Convert.ToInt32(inhostime));
                strSql = @" UPDATE H_INHOS_RECORD SET CHARGEDOCTORID =:CHARGEDOCTORID 
                             WHERE INHOSID=:INHOSID 
                             AND INHOSTIMES=:INHOSTIMES ";
                // The method opens no transaction of its own, so if the second UPDATE fails, this
                // one has already been issued.
                data.ExecuteNonQuery(strSql, pc);

                //修改病案首页
                pc = new QueryParameterCollection(4);
                pc.Add(":CHARGEDOCTORID", DocUserid);
                pc.Add(":CHARGEDOCTOR", UserName);
                pc.Add(":INHOSID", inhosid);
                pc.Add(":INHOSTIMES", Convert.ToInt32(inhostime));
                // This table holds the stay number in currentinhosmark, so INHOSTIMES is compared
                // against that column; it also receives the looked-up name in CHARGEDOCTOR.
                strSql = @" UPDATE e_pathologicalfirstpage SET CHARGEDOCTORID =:CHARGEDOCTORID,CHARGEDOCTOR= :CHARGEDOCTOR   
                             WHERE INHOSID=:INHOSID 
                             AND currentinhosmark=:INHOSTIMES ";
                data.ExecuteNonQuery(strSql, pc);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
    #endregion
}
