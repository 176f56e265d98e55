/*
 * Reads and writes rows of the C_APPLYDRAWLEECHDOM table (applications keyed by APPLYID) through
 * an injected IDataAccess, using colon-prefixed named parameters. The write methods walk the rows
 * of a DataSet's C_APPLYDRAWLEECHDOM table. For each row they pass a SqlStruct, holding SQL text
 * and placeholder-to-column pairs, to ExecuteNonQuery together with the row. The finders build a
 * QueryParameterCollection and fill a new ApplyDrawLeechdomData or an untyped DataSet through
 * ExecuteDataset. The data field is the only state, so an instance needs the IDataAccess
 * constructor before any call; every method rethrows any failure as a LogonException. One method
 * instead reads two execution tables and returns the earlier of their EXECDATE values.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Doctor;
using SystemFramework;
using System.Collections;

namespace EntityDAO.His.Doctor
{
    /// <summary>
    /// Implements IEntityDAO and keeps no state besides the data-access object, so each call builds
    /// its own SQL, parameters and result set.
    /// </summary>
    public class ApplyDrawLeechdomDAO : IEntityDAO
    {
        /// <summary>
        /// The connection every method goes through; it stays null when the parameterless
        /// constructor is used.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// Leaves data null, so each method of an instance built this way fails at its first
        /// database call or earlier, and the caller receives a LogonException.
        /// </summary>
        public ApplyDrawLeechdomDAO()
        {
        }
        /// <summary>
        /// Stores the data-access object that every query and command below runs through.
        /// </summary>
        public ApplyDrawLeechdomDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Each ParamField pairs a placeholder with a column name of the row handed to
        /// ExecuteNonQuery, so one SqlStruct serves every row of the table.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct StrSql = new SqlStruct();
                StrSql.SqlString = "INSERT INTO C_APPLYDRAWLEECHDOM (APPLYID,OFFICEID,STARTTIME,ENDTIME,APPLYPERSONID,APPLYTIME,LEECHDOMTYPE,SENDMARK,EXECPHARMACYID,FLOORNUM,REMARK,ISURGENCY) values (:APPLYID,:OFFICEID,:STARTTIME,:ENDTIME,:APPLYPERSONID,:APPLYTIME,:LEECHDOMTYPE,:SENDMARK,:EXECPHARMACYID,:FLOORNUM,:REMARK,:ISURGENCY)";
                StrSql.ParamFields = new ParamField[] { 
                        new ParamField(":APPLYID","APPLYID"),
                        new ParamField(":OFFICEID","OFFICEID"),
                        new ParamField(":STARTTIME","STARTTIME"),
                        new ParamField(":ENDTIME","ENDTIME"),
                        new ParamField(":APPLYPERSONID","APPLYPERSONID"),
                        new ParamField(":APPLYTIME","APPLYTIME"),
                        new ParamField(":LEECHDOMTYPE","LEECHDOMTYPE"),
                        new ParamField(":SENDMARK","SENDMARK"),
                        new ParamField(":EXECPHARMACYID","EXECPHARMACYID"),
                        new ParamField(":FLOORNUM","FLOORNUM"),
                        new ParamField(":REMARK","REMARK"),                  
                        new ParamField(":ISURGENCY","ISURGENCY")
                    };

                // Inserts every row of the table whatever its RowState. Unlike updateEntity, the
                // count returned by ExecuteNonQuery is not inspected. If the DataSet has no table
                // of this name, the indexer yields null and the loop throws.
                foreach (DataRow RowData in entityData.Tables["C_APPLYDRAWLEECHDOM"].Rows)
                    data.ExecuteNonQuery(RowData, StrSql);
            }
            catch (Exception ex)
            {
                // Wraps any failure, whether from the database or a missing table, keeping the
                // message and passing the original as the inner exception.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Works out each row's statement from its RowState: Added rows are inserted, Deleted rows
        /// are deleted by APPLYID, Modified rows are updated by APPLYID, and any other state is
        /// skipped. Any statement that affects zero rows ends the whole loop with an exception.
        /// Rows executed before that point are not undone by this method.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                int iRow;
                // One SqlStruct is reused for all rows. Each case overwrites both SqlString and
                // ParamFields, so no row runs with the previous row's statement.
                SqlStruct StrSql = new SqlStruct(); 
                // GetChanges returns a new DataSet holding only changed rows, so the RejectChanges
                // below alters that copy and leaves the caller's rows and their states as they
                // were. When nothing has changed, GetChanges returns null, this line throws, and
                // the caller gets a LogonException.
                foreach (DataRow RowData in entityData.GetChanges().Tables["C_APPLYDRAWLEECHDOM"].Rows)
                {

                    //判断和操作数据行状态
                    switch (RowData.RowState)
                    {
                        // Added rows use the same column list and placeholder pairs as
                        // insertEntity.
                        case DataRowState.Added:
                            StrSql.SqlString = "INSERT INTO C_APPLYDRAWLEECHDOM (APPLYID,OFFICEID,STARTTIME,ENDTIME,APPLYPERSONID,APPLYTIME,LEECHDOMTYPE,SENDMARK,EXECPHARMACYID,FLOORNUM,REMARK,ISURGENCY) values (:APPLYID,:OFFICEID,:STARTTIME,:ENDTIME,:APPLYPERSONID,:APPLYTIME,:LEECHDOMTYPE,:SENDMARK,:EXECPHARMACYID,:FLOORNUM,:REMARK,:ISURGENCY)";
                            StrSql.ParamFields = new ParamField[] { 
                        new ParamField(":APPLYID","APPLYID"),
                        new ParamField(":OFFICEID","OFFICEID"),
                        new ParamField(":STARTTIME","STARTTIME"),
                        new ParamField(":ENDTIME","ENDTIME"),
                        new ParamField(":APPLYPERSONID","APPLYPERSONID"),
                        new ParamField(":APPLYTIME","APPLYTIME"),
                        new ParamField(":LEECHDOMTYPE","LEECHDOMTYPE"),
                        new ParamField(":SENDMARK","SENDMARK"),
                        new ParamField(":EXECPHARMACYID","EXECPHARMACYID"),
                        new ParamField(":FLOORNUM","FLOORNUM"),
                        new ParamField(":REMARK","REMARK"),                  
                        new ParamField(":ISURGENCY","ISURGENCY")
                    };
                            //语句执行后返回的值
                            iRow = data.ExecuteNonQuery(RowData, StrSql);
                            // An insert that affects no row counts as a failure and stops the
                            // remaining rows from being processed.
                            if (0 == iRow)
                                throw new Exception("数据插入失败！");
                            break;
                        case DataRowState.Deleted:
                            // A delete needs only the key, so APPLYID is the only parameter bound.
                            StrSql.SqlString = "DELETE FROM C_APPLYDRAWLEECHDOM WHERE APPLYID=:APPLYID";
                            StrSql.ParamFields = new ParamField[] { 
                        new ParamField(":APPLYID","APPLYID")
                    };
                            // Reading a column of a Deleted row throws
                            // DeletedRowInaccessibleException in ADO.NET. Rejecting the change
                            // first restores the row so its APPLYID can be read for the WHERE
                            // clause. This affects only the GetChanges copy.
                            RowData.RejectChanges();
                            iRow = data.ExecuteNonQuery(RowData, StrSql);
                            // Zero rows means no record with that APPLYID exists, for example one
                            // already removed by another session, and the loop stops there.
                            if (0 == iRow)
                                throw new Exception("数据删除失败！");
                            break;
                        case DataRowState.Modified:
                            // Every non-key column is rewritten from the row's values. APPLYID
                            // appears only in the WHERE clause, so this path never changes a key.
                            StrSql.SqlString = "UPDATE C_APPLYDRAWLEECHDOM SET OFFICEID=:OFFICEID,STARTTIME=:STARTTIME,ENDTIME=:ENDTIME,APPLYPERSONID=:APPLYPERSONID,APPLYTIME=:APPLYTIME " +
                                ",LEECHDOMTYPE=:LEECHDOMTYPE ,SENDMARK=:SENDMARK,EXECPHARMACYID = :EXECPHARMACYID,FLOORNUM = :FLOORNUM,REMARK = :REMARK,ISURGENCY = :ISURGENCY  WHERE APPLYID=:APPLYID";
                            // Each entry names its own placeholder; :APPLYID must be present so
                            // the WHERE clause is bound, even though it is not among the SET
                            // columns.
                            StrSql.ParamFields = new ParamField[] { 
                        new ParamField(":OFFICEID","OFFICEID"),
                        new ParamField(":STARTTIME","STARTTIME"),
                        new ParamField(":ENDTIME","ENDTIME"),
                        new ParamField(":APPLYPERSONID","APPLYPERSONID"),
                        new ParamField(":APPLYTIME","APPLYTIME"),
                        new ParamField(":APPLYID","APPLYID"),
                        new ParamField(":LEECHDOMTYPE","LEECHDOMTYPE"),
                        new ParamField(":SENDMARK","SENDMARK"),	
                        new ParamField(":EXECPHARMACYID","EXECPHARMACYID"),
                        new ParamField(":FLOORNUM","FLOORNUM"),
                        new ParamField(":REMARK","REMARK"),                  
                        new ParamField(":ISURGENCY","ISURGENCY")
                    };
                            iRow = data.ExecuteNonQuery(RowData, StrSql);
                            // Zero rows means no stored record has this row's APPLYID, and the
                            // loop ends with an exception.
                            if (0 == iRow)
                                throw new Exception("数据更新失败!");
                            break;
                        // Any other state, such as Unchanged, produces no statement.
                        default:
                            break;
                    }//switch

                }//foreach				
            }
            catch (Exception ex)
            {
                // Wraps every failure of the loop, including the zero-row exceptions raised above,
                // as a LogonException.
                throw new LogonException(ex.Message, ex);
            }

        }//DataSetUpdate

        /// <summary>
        /// Deletes by APPLYID every row of the table as it stands, without looking at RowState.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                int iRow;
                SqlStruct StrSql = new SqlStruct();
                StrSql.SqlString = "DELETE FROM C_APPLYDRAWLEECHDOM WHERE APPLYID=:APPLYID";
                StrSql.ParamFields = new ParamField[] { 
                        new ParamField(":APPLYID","APPLYID")
                    };
                foreach (DataRow RowData in entityData.Tables["C_APPLYDRAWLEECHDOM"].Rows)
                {
                    //语句执行后返回的值
                    iRow = data.ExecuteNonQuery(RowData, StrSql);
                    // Stops at the first row whose delete matches nothing. For example, with rows
                    // for keys A, B and C where B is already gone, A's delete is executed, B
                    // raises the exception, and C is never tried.
                    if (0 == iRow)
                        throw new Exception("数据删除失败!");
                }
            }
            catch (Exception ex)
            {
                // Wraps the failure; whether A's earlier delete persists depends on the
                // transaction handling of the IDataAccess.
                throw new LogonException(ex.Message, ex);
            }

        }//DataSetDelete

        /// <summary>
        /// The key is bound as given, with no conversion. Only seven columns are selected here, so
        /// LEECHDOMTYPE, SENDMARK, FLOORNUM, REMARK and ISURGENCY are not loaded by this overload.
        /// </summary>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                SqlStruct StrSql = new SqlStruct();
                string strQuery = "";
                QueryParameterCollection param;
                ApplyDrawLeechdomData entityData = new ApplyDrawLeechdomData();
                strQuery = "SELECT C_APPLYDRAWLEECHDOM.APPLYID,C_APPLYDRAWLEECHDOM.OFFICEID,C_APPLYDRAWLEECHDOM.STARTTIME,C_APPLYDRAWLEECHDOM.ENDTIME,C_APPLYDRAWLEECHDOM.APPLYPERSONID,C_APPLYDRAWLEECHDOM.APPLYTIME,EXECPHARMACYID from C_APPLYDRAWLEECHDOM WHERE APPLYID=:APPLYID";
                param = new QueryParameterCollection(1);
                param.Add(":APPLYID", strKeyValue);

                // Fills the C_APPLYDRAWLEECHDOM table inside the typed DataSet. An unknown key
                // leaves that table empty instead of raising an error.
                data.ExecuteDataset(strQuery, param, entityData, "C_APPLYDRAWLEECHDOM");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }//DataSetFindByPK
        /// <summary>
        /// Uses only the first element of the list as the APPLYID and selects every column. An
        /// empty list makes the indexer throw ArgumentOutOfRangeException, which is reported as a
        /// LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct StrSql = new SqlStruct();
                string strQuery = "";
                QueryParameterCollection param;
                ApplyDrawLeechdomData entityData = new ApplyDrawLeechdomData();
                strQuery = "SELECT * from C_APPLYDRAWLEECHDOM WHERE APPLYID=:APPLYID";
                param = new QueryParameterCollection(1);
                param.Add(":APPLYID", KeyValue[0]);

                data.ExecuteDataset(strQuery, param, entityData, "C_APPLYDRAWLEECHDOM");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }//DataSetFindByPK

        /// <summary>
        /// 查找科室的最后一个申请时间
        /// </summary>
        public DataSet FindLastStartTimeByOfficeID(string OperatorOfficeID)
        {
            // Returns every application of the office, highest APPLYID first, so the latest one is
            // row 0. T_OFFICE is joined twice: once for the applying office name, and once as TC
            // for the pharmacy name, aliased EXECPHARMACY so the two OFFICE columns do not
            // collide. Both are inner joins, so an application whose office or pharmacy has no
            // T_OFFICE row is left out.
            try
            {
                string strQuery = "";
                QueryParameterCollection param;
                ApplyDrawLeechdomData entityData = new ApplyDrawLeechdomData();
                strQuery = @"SELECT C.APPLYID,C.OFFICEID,T_OFFICE.OFFICE,C.STARTTIME,C.ENDTIME,C.APPLYPERSONID,
                           C.APPLYTIME,C.LEECHDOMTYPE,C.SENDMARK,C.EXECPHARMACYID,TC.OFFICE  EXECPHARMACY
                           FROM C_APPLYDRAWLEECHDOM C,T_OFFICE,T_OFFICE TC WHERE C.OFFICEID = :OFFICEID 
                          AND C.OFFICEID = T_OFFICE.OFFICEID AND C.EXECPHARMACYID = TC.OFFICEID ORDER BY APPLYID DESC";
                param = new QueryParameterCollection(1);
                param.Add(":OFFICEID", OperatorOfficeID);

                // Rows land in the typed DataSet's C_APPLYDRAWLEECHDOM table, including the extra
                // OFFICE and EXECPHARMACY columns from the join.
                data.ExecuteDataset(strQuery, param, entityData, "C_APPLYDRAWLEECHDOM");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 查找待领取的信息
        /// 0  待领取
        /// 1  未待领取
        /// </summary>
        public DataSet FindRequestInfo(int sendMark)
        {
            // Lists applications of every office that carry the given SENDMARK, each with its
            // office name, highest APPLYID first. Applications whose OFFICEID has no T_OFFICE row
            // are dropped by the join.
            try
            {
                string strQuery = string.Empty;
                ApplyDrawLeechdomData entityData = new ApplyDrawLeechdomData();
                QueryParameterCollection param = new QueryParameterCollection(1);
                strQuery = @" SELECT C.*,T.OFFICE FROM 
                            C_APPLYDRAWLEECHDOM C,T_OFFICE T
                             WHERE SENDMARK = :SENDMARK AND C.OFFICEID = T.OFFICEID
		                      ORDER BY APPLYID DESC ";

                param.Add(":SENDMARK", sendMark);

                data.ExecuteDataset(strQuery, param, entityData, "C_APPLYDRAWLEECHDOM");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 查找待领取的信息
        /// 0  待领取
        /// </summary>
        public DataSet FindRequestInfo(string applyId, int sendMark)
        {
            // No join is used here, so the only rows returned are those with this APPLYID whose
            // SENDMARK equals the value asked for. An empty result means either the APPLYID is
            // unknown or its SENDMARK differs.
            try
            {
                string strQuery = string.Empty;
                ApplyDrawLeechdomData entityData = new ApplyDrawLeechdomData();
                QueryParameterCollection param = new QueryParameterCollection(2);
                strQuery = @"SELECT * FROM C_APPLYDRAWLEECHDOM WHERE APPLYID = :APPLYID AND SENDMARK = :SENDMARK";
                param.Add(":APPLYID", applyId );
                param.Add(":SENDMARK", sendMark );
                data.ExecuteDataset(strQuery, param, entityData, "C_APPLYDRAWLEECHDOM");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }



        /// <summary>
        /// 查找待领取的信息
        /// 1  未待领取
        /// </summary>
        public DataSet FindOfficeRequestInfo(int sendMark, string officeId, string pharmacyId)
        {
            // Narrows the one-argument FindRequestInfo list to a single applying office and a
            // single executing pharmacy, still ordered by APPLYID descending.
            try
            {
                string strQuery = string.Empty;
                ApplyDrawLeechdomData entityData = new ApplyDrawLeechdomData();
                QueryParameterCollection param = new QueryParameterCollection(3);
                strQuery = @" SELECT C.*,T.OFFICE FROM 
                            C_APPLYDRAWLEECHDOM C,T_OFFICE T
                             WHERE SENDMARK = :SENDMARK AND C.OFFICEID = T.OFFICEID and C.OFFICEID = :OFFICEID AND C.EXECPHARMACYID = :EXECPHARMACYID
                              ORDER BY APPLYID DESC ";

                param.Add(":SENDMARK", sendMark);
                param.Add(":OFFICEID", officeId);
                param.Add(":EXECPHARMACYID", pharmacyId);

                data.ExecuteDataset(strQuery, param, entityData, "C_APPLYDRAWLEECHDOM");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 得到申请医嘱执行科室
        /// 1  未待领取
        /// </summary>
        public DataSet FindOfficeInfo(int sendMark, string pharmacyId)
        {
            // Lists each applying office (id, name, type, position) that has applications with
            // this SENDMARK for the pharmacy, sorted by office name. DISTINCT collapses many
            // applications from one office into one row.
            try
            {
                string strQuery = string.Empty;
                DataSet entityData = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection(2);
                strQuery = @" SELECT DISTINCT C_APPLYDRAWLEECHDOM.OFFICEID,OFFICE,OFFICETYPE,POSITION
                               FROM C_APPLYDRAWLEECHDOM,T_OFFICE WHERE C_APPLYDRAWLEECHDOM.OFFICEID = T_OFFICE.OFFICEID 
                                  AND SENDMARK = :SENDMARK AND C_APPLYDRAWLEECHDOM.EXECPHARMACYID = :EXECPHARMACYID 
                              ORDER BY OFFICE ";

                param.Add(":SENDMARK", sendMark);
                param.Add(":EXECPHARMACYID", pharmacyId);

                // Unlike most finders, this fills an untyped DataSet and passes no table name to
                // ExecuteDataset.
                data.ExecuteDataset(strQuery, param, entityData);
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 根据申请单条件查询申请信息
        /// </summary>
        public DataSet FindApplyInfo(string operatorOfficeId, string pharmacyId, int sendMark)
        {
            // Applies the same three filters as FindOfficeRequestInfo but without the T_OFFICE
            // join. The rows carry no office name, and none are dropped for a missing office
            // record.
            try
            {
                string strQuery = "";

                QueryParameterCollection param = new QueryParameterCollection(3);
                ApplyDrawLeechdomData entityData = new ApplyDrawLeechdomData();
                strQuery = "SELECT * FROM C_APPLYDRAWLEECHDOM WHERE OFFICEID=:OFFICEID AND EXECPHARMACYID = :EXECPHARMACYID AND SENDMARK = :SENDMARK ORDER BY APPLYID DESC";
                param.Add(":OFFICEID", operatorOfficeId);
                param.Add(":EXECPHARMACYID", pharmacyId);
                param.Add(":SENDMARK", sendMark);

                data.ExecuteDataset(strQuery, param, entityData, "C_APPLYDRAWLEECHDOM");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 根据申请科室和药房取得最后一次申领申请记录
        /// </summary>
        public DataSet FindLastTimeByOfficeIdPharmacyId(string OperatorOfficeId, string pharmacyId)
        {
            // Returns every application of the office to this pharmacy with the office name,
            // highest APPLYID first. The latest application is row 0, and an empty table means the
            // office has none for this pharmacy.
            try
            {
                string strQuery = "";
                QueryParameterCollection param = new QueryParameterCollection(2);
                ApplyDrawLeechdomData entityData = new ApplyDrawLeechdomData();
                strQuery = @"SELECT C_APPLYDRAWLEECHDOM.APPLYID,C_APPLYDRAWLEECHDOM.OFFICEID,T_OFFICE.OFFICE,C_APPLYDRAWLEECHDOM.STARTTIME,C_APPLYDRAWLEECHDOM.ENDTIME,C_APPLYDRAWLEECHDOM.APPLYPERSONID,
                                                            C_APPLYDRAWLEECHDOM.APPLYTIME,C_APPLYDRAWLEECHDOM.LEECHDOMTYPE,C_APPLYDRAWLEECHDOM.SENDMARK,EXECPHARMACYID  
                                                            FROM C_APPLYDRAWLEECHDOM,T_OFFICE WHERE C_APPLYDRAWLEECHDOM.OFFICEID=:OFFICEID   
                                                            AND EXECPHARMACYID = :EXECPHARMACYID  AND C_APPLYDRAWLEECHDOM.OFFICEID = T_OFFICE.OFFICEID ORDER BY APPLYID DESC";
                param.Add(":OFFICEID", OperatorOfficeId);
                param.Add(":EXECPHARMACYID", pharmacyId);
                data.ExecuteDataset(strQuery, param, entityData, "C_APPLYDRAWLEECHDOM");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 通过OfficeId查询申请见到申请申请信息
        /// </summary>
        public DataSet FindApplyInfo(string officeId)
        {
            // Returns all applications of one office with that office's OFFICETYPE from T_OFFICE,
            // highest APPLYID first. Only selected columns are loaded, so FLOORNUM, REMARK and
            // ISURGENCY are absent.
            try
            {
                string strQuery = "";
                QueryParameterCollection param = new QueryParameterCollection(1);
                ApplyDrawLeechdomData entityData = new ApplyDrawLeechdomData();
                strQuery = @"SELECT C.APPLYID,C.OFFICEID,C.STARTTIME,C.ENDTIME,C.APPLYPERSONID,C.APPLYTIME,C.LEECHDOMTYPE,C.SENDMARK,C.EXECPHARMACYID,TF.OFFICETYPE
                             FROM C_APPLYDRAWLEECHDOM C,T_OFFICE TF 
                              WHERE C.OFFICEID = :OFFICEID AND C.OFFICEID = TF.OFFICEID
                              ORDER BY APPLYID DESC";
                param.Add(":OFFICEID", officeId);
                data.ExecuteDataset(strQuery, param, entityData, "C_APPLYDRAWLEECHDOM");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 查找待领取的信息
        /// </summary>
        public DataSet FindRequestInfo(string applyId)
        {
            // Returns one application with its applying office's name and type and the pharmacy
            // name under the alias PHARMACY. The result goes into an untyped DataSet with no table
            // name given.
            try
            {
                string strQuery = string.Empty;
                DataSet entityData = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection();
                strQuery = @" SELECT C.*,T.OFFICE,T.OFFICETYPE,T1.OFFICE  PHARMACY FROM 
                            C_APPLYDRAWLEECHDOM C,T_OFFICE T,T_OFFICE  T1
                             WHERE C.OFFICEID = T.OFFICEID AND C.EXECPHARMACYID = T1.OFFICEID  AND APPLYID = :APPLYID";
                param.Add(":APPLYID", applyId);
                data.ExecuteDataset(strQuery, param, entityData);
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }//FindRequestInfo

        /// <summary>
        /// 根据申请科室和药房取得最后一次申领申请记录
        /// </summary>
        public DataSet FindLastTimeByOfficeIdPharmacyId(string OperatorOfficeId, string pharmacyId, string leechdomtype)
        {
            // Adds a LEECHDOMTYPE match to the two-argument overload; the type is bound as a
            // string. The latest match is again row 0.
            try
            {
                string strQuery = "";
                QueryParameterCollection param = new QueryParameterCollection(3);
                ApplyDrawLeechdomData entityData = new ApplyDrawLeechdomData();
                strQuery = @"SELECT C_APPLYDRAWLEECHDOM.APPLYID,C_APPLYDRAWLEECHDOM.OFFICEID,T_OFFICE.OFFICE,C_APPLYDRAWLEECHDOM.STARTTIME,C_APPLYDRAWLEECHDOM.ENDTIME,C_APPLYDRAWLEECHDOM.APPLYPERSONID,
                                                            C_APPLYDRAWLEECHDOM.APPLYTIME,C_APPLYDRAWLEECHDOM.LEECHDOMTYPE,C_APPLYDRAWLEECHDOM.SENDMARK,EXECPHARMACYID  
                                                            FROM C_APPLYDRAWLEECHDOM,T_OFFICE WHERE C_APPLYDRAWLEECHDOM.OFFICEID=:OFFICEID   
                                                            AND EXECPHARMACYID = :EXECPHARMACYID AND LEECHDOMTYPE =:LEECHDOMTYPE AND C_APPLYDRAWLEECHDOM.OFFICEID = T_OFFICE.OFFICEID ORDER BY APPLYID DESC";
                param.Add(":OFFICEID", OperatorOfficeId);
                param.Add(":EXECPHARMACYID", pharmacyId);
                param.Add(":LEECHDOMTYPE", leechdomtype);
                data.ExecuteDataset(strQuery, param, entityData, "C_APPLYDRAWLEECHDOM");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 更新待领取的申请发药状态
        /// </summary>
        /// <param name="sendMark"></param>
        /// <param name="applyId"></param>
        public void UpdateSendMark(string applyId, int sendMark)
        {
            // Sets SENDMARK directly by APPLYID without reading the row first. A zero count,
            // meaning no such APPLYID, becomes an exception that is then wrapped.
            try
            {
                int iRow;
                string strQuery = string.Empty;
                DataSet entityData = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection(2);
                strQuery = @" UPDATE C_APPLYDRAWLEECHDOM SET SENDMARK = :SENDMARK WHERE APPLYID = :APPLYID";
                param.Add(":SENDMARK", sendMark);
                param.Add(":APPLYID", applyId);
                iRow = data.ExecuteNonQuery(strQuery, param);
                if (0 == iRow)
                    throw new Exception("数据更新失败!");
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 更新待领取的申请发药状态
        /// </summary>
        /// <param name="sendMark"></param>
        /// <param name="applyId"></param>
        public void UpdateSendMark(string applyId, string sendLeeOfficeId, int sendMark)
        {
            // Also requires OFFICEID to match. An APPLYID belonging to another office therefore
            // updates nothing and raises the same failure as an unknown APPLYID.
            try
            {
                int iRow;
                string strQuery = string.Empty;
                DataSet entityData = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection();
                strQuery = @" UPDATE C_APPLYDRAWLEECHDOM SET SENDMARK = :SENDMARK WHERE APPLYID = :APPLYID AND OFFICEID = :OFFICEID";
                param.Add(":SENDMARK", sendMark);
                param.Add(":APPLYID", applyId);
                param.Add(":OFFICEID", sendLeeOfficeId);
                iRow = data.ExecuteNonQuery(strQuery, param);
                if (0 == iRow)
                    throw new Exception("数据更新失败!");
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }


        /// <summary>
        /// 根据申请科室和药房和楼层取得最后一次申领申请记录
        /// </summary>
        public DataSet FindLastTimeByOfficeIdPharmacyId(string officeId, string pharmacyId, string leechdomtype, string floorNum)
        {
            // Adds a FLOORNUM match to the three-argument overload. It selects all application
            // columns plus the office name, highest APPLYID first.
            try
            {
                string strQuery = "";
                QueryParameterCollection param = new QueryParameterCollection();
                ApplyDrawLeechdomData entityData = new ApplyDrawLeechdomData();
                strQuery = @"SELECT C_APPLYDRAWLEECHDOM.*,T_OFFICE.OFFICE  
                            FROM C_APPLYDRAWLEECHDOM,T_OFFICE WHERE C_APPLYDRAWLEECHDOM.OFFICEID=:OFFICEID   
                            AND EXECPHARMACYID = :EXECPHARMACYID AND LEECHDOMTYPE =:LEECHDOMTYPE 
                            AND C_APPLYDRAWLEECHDOM.FLOORNUM = :FLOORNUM AND C_APPLYDRAWLEECHDOM.OFFICEID = T_OFFICE.OFFICEID ORDER BY APPLYID DESC";
                param.Add(":OFFICEID", officeId);
                param.Add(":EXECPHARMACYID", pharmacyId);
                param.Add(":LEECHDOMTYPE", leechdomtype);
                param.Add(":FLOORNUM", floorNum);
                data.ExecuteDataset(strQuery, param, entityData, "C_APPLYDRAWLEECHDOM");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 得到申请医嘱执行科室
        /// 1  未待领取
        /// </summary>
        public DataSet FindOfficeInfoByOfficeType(int sendMark, string pharmacyId, string officeType)
        {
            // Same as FindOfficeInfo, but only offices whose T_OFFICE.OFFICETYPE equals officeType
            // are listed.
            try
            {
                string strQuery = string.Empty;
                DataSet entityData = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection(2);
                strQuery = @" SELECT DISTINCT C_APPLYDRAWLEECHDOM.OFFICEID,OFFICE,OFFICETYPE,POSITION
                               FROM C_APPLYDRAWLEECHDOM,T_OFFICE WHERE C_APPLYDRAWLEECHDOM.OFFICEID = T_OFFICE.OFFICEID 
                                  AND SENDMARK = :SENDMARK AND C_APPLYDRAWLEECHDOM.EXECPHARMACYID = :EXECPHARMACYID 
                                    and T_OFFICE.OFFICETYPE = :OFFICETYPE
                              ORDER BY OFFICE ";

                param.Add(":SENDMARK", sendMark);
                param.Add(":EXECPHARMACYID", pharmacyId);
                param.Add(":OFFICETYPE", officeType);

                data.ExecuteDataset(strQuery, param, entityData);
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 查询抗生素最后用药时间
        /// </summary>
        public string FindMEDORDEXECTimeByBILLOFOFFICEID(string BILLOFOFFICEID, string EXECOFFICEID)
        {
            // Returns, as text, the earlier of two EXECDATE values for the billing office and
            // executing office pair. One value comes from C_LTMEDORDEXEC and the other from
            // C_TEMPMEDORDEXEC. If a table has no matching row, its value falls back to today at
            // midnight, so with no records in either table the result is today's midnight text.
            try
            {
                string strQuery = string.Empty;
                string strQuer2 = string.Empty;
                // Both fallbacks are today's date with a zero time, formatted yyyy-MM-dd 00:00:00,
                // so a table with no match can only win the comparison against a later EXECDATE.
                string date1 = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");
                string date2 = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");

                DataSet entityData = new DataSet();
                // The same parameter collection serves both queries, since both filter on the same
                // two columns.
                QueryParameterCollection param = new QueryParameterCollection(2);
                param.Add(":BILLOFOFFICEID", BILLOFOFFICEID);
                param.Add(":EXECOFFICEID", EXECOFFICEID);

                strQuery = "select * from C_LTMEDORDEXEC where BILLOFOFFICEID=:BILLOFOFFICEID and EXECOFFICEID=:EXECOFFICEID";
               
                // Neither query has an ORDER BY, so when several rows match, which row comes
                // first, and so which EXECDATE is used, depends on the order the database returns.
                data.ExecuteDataset(strQuery, param, entityData);

                if (entityData != null && entityData.Tables.Count > 0 && entityData.Tables[0].Rows.Count > 0)
                {
                    // A DBNull EXECDATE becomes an empty string here, which DateTime.Parse rejects
                    // below; the caller then receives a LogonException.
                    date1 = entityData.Tables[0].Rows[0]["EXECDATE"].ToString();
                }

                strQuer2 = "select * from C_TEMPMEDORDEXEC where BILLOFOFFICEID=:BILLOFOFFICEID and EXECOFFICEID=:EXECOFFICEID";

                // A fresh DataSet ensures Tables[0] below refers only to the second query's
                // result.
                entityData = new DataSet();
                data.ExecuteDataset(strQuer2, param, entityData);

                if (entityData != null && entityData.Tables.Count > 0 && entityData.Tables[0].Rows.Count > 0)
                {
                    date2 = entityData.Tables[0].Rows[0]["EXECDATE"].ToString();
                }

                // Compares parsed values rather than strings, then returns the chosen text
                // unchanged. Example: the long-term table gives yesterday at 08:00 and the
                // temporary table has no match, so date2 is today at midnight. date1 is not
                // greater, so date1 is returned; when both are equal, date1 is also returned.
                if (DateTime.Parse(date1) > DateTime.Parse(date2))
                {
                    return date2;
                }
                else
                {
                    return date1;
                }

            }
            catch (Exception ex)
            {
                // Any failure, including a parse error or a missing EXECDATE column, becomes a
                // LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }
    }//end ApplyDrawLeechdomDAO
}//end namespace
