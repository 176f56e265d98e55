/*
 * Saves patient appointment records in H_BESPEAK_RECORD from typed DataSets through the IEntityDAO
 * contract, and reads them back, along with patient info looked up by card number. Writes walk the
 * rows of the H_BESPEAK_RECORD table and run one statement per row, described by a SqlStruct whose
 * ParamFields map each colon-prefixed parameter to the DataRow column that supplies its value.
 * Reads run a parameterized SELECT and let ExecuteDataset fill a named table of a new typed
 * DataSet. A write that touches zero rows is treated as failure, and errors inside each try leave
 * as LogonException.
 */
using System;
using Sylatro.Data;
using EntityData.His.Inpatient;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.Inpatient
{
    /// <summary>
    /// BespeakRecordDAO
    /// 病人预约实现类 
    /// </summary>
    public class BespeakRecordDAO : IEntityDAO
    {
        /// <summary>
        /// Data-access object through which every statement and query of this class runs.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Leaves data null; any method called on an instance built this way hits a
        /// NullReferenceException inside its try, rethrown as LogonException.
        /// </summary>
        public BespeakRecordDAO()
        {
        }

        public BespeakRecordDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region IEntityDAO 成员

        /// <summary>
        /// 向数据库中插入一条病人预约记录
        /// </summary>
        /// <param name="entityData">entityData</param>
        /// <returns>void</returns>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct ss = new SqlStruct();

                // Each ParamField pairs a colon-prefixed parameter with the DataRow column that
                // supplies its value; here all eleven columns use the same names.
                ss.SqlString = "INSERT INTO H_BESPEAK_RECORD (BESPEAKID,DIAGNOSEID,BESPEAKMODEID,BESPEAKOFFICEID,BESPEAKDOCTORID,BESPEAKDATE,LINKMAN,LINKMODE,OPERATEDATE,OPERATORID,BESPEAKSTATE) values (:BESPEAKID,:DIAGNOSEID,:BESPEAKMODEID,:BESPEAKOFFICEID,:BESPEAKDOCTORID,:BESPEAKDATE,:LINKMAN,:LINKMODE,:OPERATEDATE,:OPERATORID,:BESPEAKSTATE)";
                ss.ParamFields = new ParamField[11] {
				new ParamField(":BESPEAKID","BESPEAKID"),
				new ParamField(":DIAGNOSEID","DIAGNOSEID"),
				new ParamField(":BESPEAKMODEID","BESPEAKMODEID"),
				new ParamField(":BESPEAKOFFICEID","BESPEAKOFFICEID"),
				new ParamField(":BESPEAKDOCTORID","BESPEAKDOCTORID"),
				new ParamField(":BESPEAKDATE","BESPEAKDATE"),
				new ParamField(":LINKMAN","LINKMAN"),
				new ParamField(":LINKMODE","LINKMODE"),
				new ParamField(":OPERATEDATE","OPERATEDATE"),
				new ParamField(":OPERATORID","OPERATORID"),
				new ParamField(":BESPEAKSTATE","BESPEAKSTATE")
                                          };


                int result;

                // Only rows from GetChanges() in the Added state are inserted; modified or deleted
                // rows in the same DataSet are left alone by this method. Each row is a separate
                // ExecuteNonQuery call.
                foreach (DataRow dr in entityData.GetChanges().Tables["H_BESPEAK_RECORD"].Rows)
                {
                    if (dr.RowState == DataRowState.Added)
                    {
                        result = this.data.ExecuteNonQuery(dr, ss);

                        // Zero affected rows counts as failure; the LogonException thrown here is
                        // caught below and wrapped again, so callers see a LogonException whose
                        // inner exception holds this message.
                        if (result == 0)
                        {
                            throw new LogonException("数据插入失败!");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 依据表中主键,修改表中字段内容
        /// </summary>
        /// <param name="entityData">数据集对象</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                int result = 0;

                // GetChanges() returns null when nothing is added, modified or deleted, so the
                // method returns without touching the database.
                if (entityData.GetChanges() == null) return;

                // One SqlStruct serves all rows; each case sets both SqlString and ParamFields
                // before executing, so nothing carries over from the previous row.
                SqlStruct ss = new SqlStruct();


                // GetChanges() gives a copy holding only changed rows, so Unchanged rows never
                // reach the switch; a RowState with no case runs no statement.
                foreach (DataRow dr in entityData.GetChanges().Tables["H_BESPEAK_RECORD"].Rows)
                {
                    switch (dr.RowState)
                    {

                        //插入
                        case DataRowState.Added:
                            ss.SqlString = "INSERT INTO H_BESPEAK_RECORD (BESPEAKID,DIAGNOSEID,BESPEAKMODEID,BESPEAKOFFICEID,BESPEAKDOCTORID,BESPEAKDATE,LINKMAN,LINKMODE,OPERATEDATE,OPERATORID,BESPEAKSTATE) values (:BESPEAKID,:DIAGNOSEID,:BESPEAKMODEID,:BESPEAKOFFICEID,:BESPEAKDOCTORID,:BESPEAKDATE,:LINKMAN,:LINKMODE,:OPERATEDATE,:OPERATORID,:BESPEAKSTATE)";
                            ss.ParamFields = new ParamField[11] {
				new ParamField(":BESPEAKID","BESPEAKID"),
				new ParamField(":DIAGNOSEID","DIAGNOSEID"),
				new ParamField(":BESPEAKMODEID","BESPEAKMODEID"),
				new ParamField(":BESPEAKOFFICEID","BESPEAKOFFICEID"),
				new ParamField(":BESPEAKDOCTORID","BESPEAKDOCTORID"),
				new ParamField(":BESPEAKDATE","BESPEAKDATE"),
				new ParamField(":LINKMAN","LINKMAN"),
				new ParamField(":LINKMODE","LINKMODE"),
				new ParamField(":OPERATEDATE","OPERATEDATE"),
				new ParamField(":OPERATORID","OPERATORID"),
				new ParamField(":BESPEAKSTATE","BESPEAKSTATE")
                                            };

                            result = this.data.ExecuteNonQuery(dr, ss);

                            if (result == 0)
                            {
                                throw new LogonException("数据插入失败!");
                            }

                            break;

                        //删除
                        case DataRowState.Deleted:
                            ss.SqlString = "DELETE FROM H_BESPEAK_RECORD WHERE BESPEAKID=:BESPEAKID";
                            ss.ParamFields = new ParamField[1] {
				new ParamField(":BESPEAKID","BESPEAKID")				
											};
                            // A Deleted row's current values cannot be read, so RejectChanges
                            // restores its original values to let BESPEAKID be bound; this acts on
                            // the copy from GetChanges, not on the caller's row.
                            dr.RejectChanges();
                            result = this.data.ExecuteNonQuery(dr, ss);

                            if (result == 0)
                            {
                                throw new LogonException("数据删除失败!");
                            }

                            break;

                        //更新
                        case DataRowState.Modified:
                            // Every non-key column is overwritten from the row and BESPEAKID
                            // appears only in WHERE; a key that no longer exists gives 0 and
                            // throws.
                            ss.SqlString = "UPDATE H_BESPEAK_RECORD SET DIAGNOSEID=:DIAGNOSEID,BESPEAKMODEID=:BESPEAKMODEID,BESPEAKOFFICEID=:BESPEAKOFFICEID,BESPEAKDOCTORID=:BESPEAKDOCTORID,BESPEAKDATE=:BESPEAKDATE,LINKMAN=:LINKMAN,LINKMODE=:LINKMODE,OPERATEDATE=:OPERATEDATE,OPERATORID=:OPERATORID,BESPEAKSTATE=:BESPEAKSTATE WHERE BESPEAKID=:BESPEAKID";
                            ss.ParamFields = new ParamField[11] {
				new ParamField(":DIAGNOSEID","DIAGNOSEID"),
				new ParamField(":BESPEAKMODEID","BESPEAKMODEID"),
				new ParamField(":BESPEAKOFFICEID","BESPEAKOFFICEID"),
				new ParamField(":BESPEAKDOCTORID","BESPEAKDOCTORID"),
				new ParamField(":BESPEAKDATE","BESPEAKDATE"),
				new ParamField(":LINKMAN","LINKMAN"),
				new ParamField(":LINKMODE","LINKMODE"),
				new ParamField(":OPERATEDATE","OPERATEDATE"),
				new ParamField(":OPERATORID","OPERATORID"),
				new ParamField(":BESPEAKSTATE","BESPEAKSTATE"),
				new ParamField(":BESPEAKID","BESPEAKID")
                                                };
                            result = this.data.ExecuteNonQuery(dr, ss);

                            if (result == 0)
                            {
                                throw new LogonException("数据更新失败!");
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
        /// Deletes by the BESPEAKID of every row in the table, whatever its RowState, stopping at
        /// the first key that matches no row.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct ss = new SqlStruct();

                ss.SqlString = "DELETE FROM H_BESPEAK_RECORD WHERE BESPEAKID=:BESPEAKID";
                ss.ParamFields = new ParamField[1] {
				new ParamField(":BESPEAKID","BESPEAKID")				
											};

                int result;

                foreach (DataRow dr in entityData.Tables["H_BESPEAK_RECORD"].Rows)
                {
                    result = this.data.ExecuteNonQuery(dr, ss);

                    if (result == 0)
                    {
                        throw new LogonException("数据删除失败!");
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 根据主键查询H_BESPEAK_RECORD表,并填充到BespeakRecordData的DataSet中
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>BespeakRecordData中的DataSet</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Fills the H_BESPEAK_RECORD table of a new BespeakRecordData with the rows whose
            // BESPEAKID equals strKeyValue, which is bound as given.
            try
            {
                SqlStruct sqlst = new SqlStruct();
                string strsql = "";
                QueryParameterCollection qpc;

                BespeakRecordData _BespeakRecordData = new BespeakRecordData();

                strsql = "SELECT H_BESPEAK_RECORD.BESPEAKID,H_BESPEAK_RECORD.DIAGNOSEID,H_BESPEAK_RECORD.BESPEAKMODEID,H_BESPEAK_RECORD.BESPEAKOFFICEID,H_BESPEAK_RECORD.BESPEAKDOCTORID,H_BESPEAK_RECORD.BESPEAKDATE,H_BESPEAK_RECORD.LINKMAN,H_BESPEAK_RECORD.LINKMODE,H_BESPEAK_RECORD.OPERATEDATE,H_BESPEAK_RECORD.OPERATORID,H_BESPEAK_RECORD.BESPEAKSTATE from H_BESPEAK_RECORD WHERE BESPEAKID=:BESPEAKID";
                qpc = new QueryParameterCollection(1);
                qpc.Add(":BESPEAKID", strKeyValue);
                this.data.ExecuteDataset(strsql, qpc, _BespeakRecordData, "H_BESPEAK_RECORD");

                return _BespeakRecordData;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据主键集合查询H_BESPEAK_RECORD表,并填充到BespeakRecordData的DataSet中
        /// </summary>
        /// <param name="KeyValue">主键值集合</param>
        /// <returns>BespeakRecordData中的DataSet</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // Binds only KeyValue[0], so the result holds the rows matching the first key in the
            // list; an empty list makes the indexer throw, which surfaces as LogonException.
            try
            {
                SqlStruct sqlst = new SqlStruct();
                string strsql = "";
                QueryParameterCollection qpc;


                BespeakRecordData _BespeakRecordData = new BespeakRecordData();

                strsql = "SELECT H_BESPEAK_RECORD.BESPEAKID,H_BESPEAK_RECORD.DIAGNOSEID,H_BESPEAK_RECORD.BESPEAKMODEID,H_BESPEAK_RECORD.BESPEAKOFFICEID,H_BESPEAK_RECORD.BESPEAKDOCTORID,H_BESPEAK_RECORD.BESPEAKDATE,H_BESPEAK_RECORD.LINKMAN,H_BESPEAK_RECORD.LINKMODE,H_BESPEAK_RECORD.OPERATEDATE,H_BESPEAK_RECORD.OPERATORID,H_BESPEAK_RECORD.BESPEAKSTATE from H_BESPEAK_RECORD WHERE BESPEAKID=:BESPEAKID";
                qpc = new QueryParameterCollection(1);
                qpc.Add(":BESPEAKID", KeyValue [0]);
                this.data.ExecuteDataset(strsql, qpc, _BespeakRecordData, "H_BESPEAK_RECORD");

                return _BespeakRecordData;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 取得指定卡号病人的姓名
        /// </summary>
        /// <param name="cardID">病人卡号</param>
        /// <returns>符合条件病人姓名的DataSet</returns>
        public DataSet GetPatitentInfo(string cardID)
        {
            try
            {
                // Fills the T_PATIENT_INFO table of a PatientInfoData set with every column of the
                // patients whose CARDID equals cardID.
                DataSet dataSet = new EntityData.His.Common.PatientInfoData();
                string sql = "SELECT * FROM T_PATIENT_INFO";
                sql += "  WHERE CARDID=:CARDID";
                QueryParameterCollection qpc = new QueryParameterCollection(1);
                qpc.Add(":CARDID", cardID);
                this.data.ExecuteDataset(sql, qpc, dataSet, "T_PATIENT_INFO");
                return dataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 取得该病人的预约信息
        /// </summary>
        /// <param name="strKeyValue">该病人的住院ID</param>
        /// <returns>该病人的预约记录的DataSet</returns>
        public DataSet FindByCardID(object strKeyValue)
        {
            try
            {
                // Filters on DIAGNOSEID, binding strKeyValue as that value, and loads all columns
                // into a fresh BespeakRecordData.
                string strSql = "SELECT * FROM H_BESPEAK_RECORD WHERE DIAGNOSEID=:DIAGNOSEID";
                QueryParameterCollection qpc = new QueryParameterCollection(1);
                qpc.Add(":DIAGNOSEID", strKeyValue);
                EntityData.His.Inpatient.BespeakRecordData _BespeakRecordData = new EntityData.His.Inpatient.BespeakRecordData();
                this.data.ExecuteDataset(strSql, qpc, _BespeakRecordData, "H_BESPEAK_RECORD"); 
                return _BespeakRecordData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

    }
}
