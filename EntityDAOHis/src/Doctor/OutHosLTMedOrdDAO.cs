/*
 * Writes the rows of a DataSet's C_OUTHOSLTMEDORD table to that database table, and reads them
 * back as DataSets. Every method goes through the IDataAccess held in data: the write methods
 * build a SqlStruct holding parameterized SQL plus a placeholder-to-column map, then run it once
 * per DataRow. A row is identified by four columns together: PARENTNO, CHILDNO, INHOSID and
 * CURRENTINHOSMARK. Every method catches any exception and rethrows it as a LogonException that
 * keeps the original message and inner exception.
 */
using System;
using System.Collections;
using System.Data;
namespace EntityDAO.His.Doctor
{
    /// <summary>
    /// 功能：门诊慢性病长期医嘱实体类
    /// </summary>
    public class OutHosLTMedOrdDAO : Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// Connection/command helper that every method calls through; it is only set by the
        /// one-argument constructor.
        /// </summary>
        private Sylatro.Data.IDataAccess data;
        /// <summary>
        /// Leaves data unset, so none of the query or write methods below can run on an instance
        /// built this way.
        /// </summary>
        public OutHosLTMedOrdDAO()
        {
        }

        /// <summary>
        /// The data access object passed in here is stored and used for every statement that this
        /// instance runs.
        /// </summary>
        public OutHosLTMedOrdDAO(Sylatro.Data.IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Inserts every row of the C_OUTHOSLTMEDORD table in entityData, whatever its RowState, by
        /// running the same INSERT once per row.
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
        {
            //工作任务：有需要插入的数据
            //参数：
            //  entityData:Dataset类型，
            //      Dataset.Table
            //      Dataset.TableName
            //      Dataset.[Column]
            //          ColumnName
            //          DataType
            //          Value
            try
            {
                Sylatro.Data.SqlStruct sqlStruct=new Sylatro.Data.SqlStruct();
                sqlStruct.SqlString="INSERT INTO C_OUTHOSLTMEDORD (STARTTIME,PARENTNO,CHILDNO,ITEMNO,MEDORDTYPE,MEDORD,PERFORMFREQ,MEDUSAGE,DOSE,DOSEUNIT,DOSECOUNT,AMOUNT,TOTALAMOUNT,EXECOFFICEID,UNITPRICE,PAYSUM,IRRRESULT,CHILDREN,OCCURDATE,STOPDATE,LSTEXECDATE,EXECTIMES,OUTHOSMED,MEDORDDOCTORID,MEDORDNURSEID,STOPDOCTORID,STOPNURSEID,INHOSID,CURRENTINHOSMARK,OPERATORID,DIAGNOSEID) values (:STARTTIME,:PARENTNO,:CHILDNO,:ITEMNO,:MEDORDTYPE,:MEDORD,:PERFORMFREQ,:MEDUSAGE,:DOSE,:DOSEUNIT,:DOSECOUNT,:AMOUNT,:TOTALAMOUNT,:EXECOFFICEID,:UNITPRICE,:PAYSUM,:IRRRESULT,:CHILDREN,:OCCURDATE,:STOPDATE,:LSTEXECDATE,:EXECTIMES,:OUTHOSMED,:MEDORDDOCTORID,:MEDORDNURSEID,:STOPDOCTORID,:STOPNURSEID,:INHOSID,:CURRENTINHOSMARK,:OPERATORID,:DIAGNOSEID)"
					;
				// Each entry pairs a SQL placeholder with the same-named column of the DataRow;
				// the list covers all 31 columns named in the INSERT, so each one must exist in
				// the table being written.
				sqlStruct.ParamFields=new Sylatro.Data.ParamField[]{new Sylatro.Data.ParamField(":STARTTIME","STARTTIME"),new Sylatro.Data.ParamField(":PARENTNO","PARENTNO"),new Sylatro.Data.ParamField(":CHILDNO","CHILDNO"),new Sylatro.Data.ParamField(":ITEMNO","ITEMNO"),new Sylatro.Data.ParamField(":MEDORDTYPE","MEDORDTYPE"),new Sylatro.Data.ParamField(":MEDORD","MEDORD"),new Sylatro.Data.ParamField(":PERFORMFREQ","PERFORMFREQ"),new Sylatro.Data.ParamField(":MEDUSAGE","MEDUSAGE"),new Sylatro.Data.ParamField(":DOSE","DOSE"),new Sylatro.Data.ParamField(":DOSEUNIT","DOSEUNIT"),new Sylatro.Data.ParamField(":DOSECOUNT","DOSECOUNT"),new Sylatro.Data.ParamField(":AMOUNT","AMOUNT"),new Sylatro.Data.ParamField(":TOTALAMOUNT","TOTALAMOUNT"),new Sylatro.Data.ParamField(":EXECOFFICEID","EXECOFFICEID"),new Sylatro.Data.ParamField(":UNITPRICE","UNITPRICE"),new Sylatro.Data.ParamField(":PAYSUM","PAYSUM"),new Sylatro.Data.ParamField(":IRRRESULT","IRRRESULT"),new Sylatro.Data.ParamField(":CHILDREN","CHILDREN"),new Sylatro.Data.ParamField(":OCCURDATE","OCCURDATE"),new Sylatro.Data.ParamField(":STOPDATE","STOPDATE"),new Sylatro.Data.ParamField(":LSTEXECDATE","LSTEXECDATE"),new Sylatro.Data.ParamField(":EXECTIMES","EXECTIMES"),new Sylatro.Data.ParamField(":OUTHOSMED","OUTHOSMED"),new Sylatro.Data.ParamField(":MEDORDDOCTORID","MEDORDDOCTORID"),new Sylatro.Data.ParamField(":MEDORDNURSEID","MEDORDNURSEID"),new Sylatro.Data.ParamField(":STOPDOCTORID","STOPDOCTORID"),new Sylatro.Data.ParamField(":STOPNURSEID","STOPNURSEID"),new Sylatro.Data.ParamField(":INHOSID","INHOSID"),new Sylatro.Data.ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),new Sylatro.Data.ParamField(":OPERATORID","OPERATORID"),new Sylatro.Data.ParamField(":DIAGNOSEID","DIAGNOSEID")}
					;
                // If the DataSet has no table by this name, Tables returns null and the foreach
                // throws; the catch below rewraps that as a LogonException.
                foreach(System.Data.DataRow dr in entityData.Tables["C_OUTHOSLTMEDORD"].Rows)
                {
                    // A count of 0 is taken as failure and stops the loop; rows handled before it
                    // have already been sent, and nothing here undoes them.
                    int aI = data.ExecuteNonQuery(dr,sqlStruct);
                    if(aI==0)
                    {
                        throw new Sylatro.ExceptionManagement.LogonException("插入没有成功");
                    }
                }
            }
            catch(Exception ex)
            {
                // This also catches the "插入没有成功" exception thrown just above, so the caller
                // receives it wrapped once more under the same message.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// Applies pending DataSet edits row by row, choosing INSERT, DELETE or UPDATE from each
        /// row's RowState, in the order rows appear in the change set.
        /// </summary>
        public void updateEntity(System.Data.DataSet entityData)
        {
            //工作任务：有需要做更新或增加或删除的数据
            //参数：
            //  entityData:Dataset类型，
            //      Dataset.Table
            //      Dataset.TableName
            //      Dataset.[Column]
            //          ColumnName
            //          DataType
            //          Value
            
            //由DataTable中的DataRow的RowState得到其所对应的增、删、改所需的Sql语句，并更新记录集到数据库中 
            try
            {
                Sylatro.Data.SqlStruct sqlStruct=new Sylatro.Data.SqlStruct();
                // GetChanges returns a copy containing only Added, Deleted and Modified rows, so
                // Unchanged rows are skipped and edits made below do not touch the caller's
                // DataSet. When nothing has changed it returns null, the Tables access throws, and
                // the catch rewraps that error.
                foreach(System.Data.DataRow dr in entityData.GetChanges().Tables["C_OUTHOSLTMEDORD"].Rows)
                {
                    // No default branch exists; each case sets both SqlString and ParamFields
                    // before executing, so the reused sqlStruct never carries a previous row's
                    // statement into the next one.
                    switch(dr.RowState)
                    {
                        // New rows get the same 31-column INSERT and parameter list that
                        // insertEntity uses.
                        case System.Data.DataRowState.Added:
                        {
                            //POST数据到后台时，RowState的状态为Added,现在insert记录集中的数据到数据库中
                           sqlStruct.SqlString="INSERT INTO C_OUTHOSLTMEDORD (STARTTIME,PARENTNO,CHILDNO,ITEMNO,MEDORDTYPE,MEDORD,PERFORMFREQ,MEDUSAGE,DOSE,DOSEUNIT,DOSECOUNT,AMOUNT,TOTALAMOUNT,EXECOFFICEID,UNITPRICE,PAYSUM,IRRRESULT,CHILDREN,OCCURDATE,STOPDATE,LSTEXECDATE,EXECTIMES,OUTHOSMED,MEDORDDOCTORID,MEDORDNURSEID,STOPDOCTORID,STOPNURSEID,INHOSID,CURRENTINHOSMARK,OPERATORID,DIAGNOSEID) values (:STARTTIME,:PARENTNO,:CHILDNO,:ITEMNO,:MEDORDTYPE,:MEDORD,:PERFORMFREQ,:MEDUSAGE,:DOSE,:DOSEUNIT,:DOSECOUNT,:AMOUNT,:TOTALAMOUNT,:EXECOFFICEID,:UNITPRICE,:PAYSUM,:IRRRESULT,:CHILDREN,:OCCURDATE,:STOPDATE,:LSTEXECDATE,:EXECTIMES,:OUTHOSMED,:MEDORDDOCTORID,:MEDORDNURSEID,:STOPDOCTORID,:STOPNURSEID,:INHOSID,:CURRENTINHOSMARK,:OPERATORID,:DIAGNOSEID)"
					;
					sqlStruct.ParamFields=new Sylatro.Data.ParamField[]{new Sylatro.Data.ParamField(":STARTTIME","STARTTIME"),new Sylatro.Data.ParamField(":PARENTNO","PARENTNO"),new Sylatro.Data.ParamField(":CHILDNO","CHILDNO"),new Sylatro.Data.ParamField(":ITEMNO","ITEMNO"),new Sylatro.Data.ParamField(":MEDORDTYPE","MEDORDTYPE"),new Sylatro.Data.ParamField(":MEDORD","MEDORD"),new Sylatro.Data.ParamField(":PERFORMFREQ","PERFORMFREQ"),new Sylatro.Data.ParamField(":MEDUSAGE","MEDUSAGE"),new Sylatro.Data.ParamField(":DOSE","DOSE"),new Sylatro.Data.ParamField(":DOSEUNIT","DOSEUNIT"),new Sylatro.Data.ParamField(":DOSECOUNT","DOSECOUNT"),new Sylatro.Data.ParamField(":AMOUNT","AMOUNT"),new Sylatro.Data.ParamField(":TOTALAMOUNT","TOTALAMOUNT"),new Sylatro.Data.ParamField(":EXECOFFICEID","EXECOFFICEID"),new Sylatro.Data.ParamField(":UNITPRICE","UNITPRICE"),new Sylatro.Data.ParamField(":PAYSUM","PAYSUM"),new Sylatro.Data.ParamField(":IRRRESULT","IRRRESULT"),new Sylatro.Data.ParamField(":CHILDREN","CHILDREN"),new Sylatro.Data.ParamField(":OCCURDATE","OCCURDATE"),new Sylatro.Data.ParamField(":STOPDATE","STOPDATE"),new Sylatro.Data.ParamField(":LSTEXECDATE","LSTEXECDATE"),new Sylatro.Data.ParamField(":EXECTIMES","EXECTIMES"),new Sylatro.Data.ParamField(":OUTHOSMED","OUTHOSMED"),new Sylatro.Data.ParamField(":MEDORDDOCTORID","MEDORDDOCTORID"),new Sylatro.Data.ParamField(":MEDORDNURSEID","MEDORDNURSEID"),new Sylatro.Data.ParamField(":STOPDOCTORID","STOPDOCTORID"),new Sylatro.Data.ParamField(":STOPNURSEID","STOPNURSEID"),new Sylatro.Data.ParamField(":INHOSID","INHOSID"),new Sylatro.Data.ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),new Sylatro.Data.ParamField(":OPERATORID","OPERATORID"),new Sylatro.Data.ParamField(":DIAGNOSEID","DIAGNOSEID")}
					;
                            // ExecuteNonQuery's result is treated as an affected-row count; 0
                            // stops the whole batch, including any rows still waiting to be
                            // processed.
                            int aI = data.ExecuteNonQuery(dr,sqlStruct);
                            if(aI==0)
                            {
                                throw new Sylatro.ExceptionManagement.LogonException("插入没有成功");
                            }
                            break;
                        }
						
                        // Deletes by the four identifying columns only; the other column values of
                        // the row play no part.
                        case System.Data.DataRowState.Deleted:
                        {
                            //POST数据到后台时，RowState的状态为Deleted,现在deletec记录集中的数据到数据库中
                            sqlStruct.SqlString="DELETE FROM C_OUTHOSLTMEDORD WHERE PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                            sqlStruct.ParamFields=new Sylatro.Data.ParamField[]{new Sylatro.Data.ParamField(":PARENTNO","PARENTNO"),new Sylatro.Data.ParamField(":CHILDNO","CHILDNO"),new Sylatro.Data.ParamField(":INHOSID","INHOSID"),new Sylatro.Data.ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK")}
										;
                            // A deleted DataRow refuses reads of its current values, so rejecting
                            // the deletion on this copy brings back the original values and lets
                            // the four key parameters be read. This only changes the GetChanges
                            // copy, not entityData.
                            dr.RejectChanges();
                            int iD = data.ExecuteNonQuery(dr,sqlStruct);
                            if(iD==0)
                            {
                                throw new Sylatro.ExceptionManagement.LogonException("删除没有成功");
                            }
                            break;
                        }
						
                        // The four identifying columns appear only in the WHERE clause and are not
                        // in the SET list, so an update can never change which record a row points
                        // to.
                        case System.Data.DataRowState.Modified:
                        {
                            //POST数据到后台时，RowState的状态为Modified,现在UPDATE记录集中的数据到数据库中
                            sqlStruct.SqlString="UPDATE C_OUTHOSLTMEDORD SET STARTTIME=:STARTTIME,ITEMNO=:ITEMNO,MEDORDTYPE=:MEDORDTYPE,MEDORD=:MEDORD,PERFORMFREQ=:PERFORMFREQ,MEDUSAGE=:MEDUSAGE,DOSE=:DOSE,DOSEUNIT=:DOSEUNIT,DOSECOUNT=:DOSECOUNT,AMOUNT=:AMOUNT,TOTALAMOUNT=:TOTALAMOUNT,EXECOFFICEID=:EXECOFFICEID,UNITPRICE=:UNITPRICE,PAYSUM=:PAYSUM,IRRRESULT=:IRRRESULT,CHILDREN=:CHILDREN,OCCURDATE=:OCCURDATE,STOPDATE=:STOPDATE,LSTEXECDATE=:LSTEXECDATE,EXECTIMES=:EXECTIMES,OUTHOSMED=:OUTHOSMED,MEDORDDOCTORID=:MEDORDDOCTORID,MEDORDNURSEID=:MEDORDNURSEID,STOPDOCTORID=:STOPDOCTORID,STOPNURSEID=:STOPNURSEID,OPERATORID=:OPERATORID,DIAGNOSEID=:DIAGNOSEID WHERE PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK"
			;
					// The order here matches the SQL: the 27 SET parameters first, then the four
					// WHERE parameters.
					sqlStruct.ParamFields=new Sylatro.Data.ParamField[]{new Sylatro.Data.ParamField(":STARTTIME","STARTTIME"),new Sylatro.Data.ParamField(":ITEMNO","ITEMNO"),new Sylatro.Data.ParamField(":MEDORDTYPE","MEDORDTYPE"),new Sylatro.Data.ParamField(":MEDORD","MEDORD"),new Sylatro.Data.ParamField(":PERFORMFREQ","PERFORMFREQ"),new Sylatro.Data.ParamField(":MEDUSAGE","MEDUSAGE"),new Sylatro.Data.ParamField(":DOSE","DOSE"),new Sylatro.Data.ParamField(":DOSEUNIT","DOSEUNIT"),new Sylatro.Data.ParamField(":DOSECOUNT","DOSECOUNT"),new Sylatro.Data.ParamField(":AMOUNT","AMOUNT"),new Sylatro.Data.ParamField(":TOTALAMOUNT","TOTALAMOUNT"),new Sylatro.Data.ParamField(":EXECOFFICEID","EXECOFFICEID"),new Sylatro.Data.ParamField(":UNITPRICE","UNITPRICE"),new Sylatro.Data.ParamField(":PAYSUM","PAYSUM"),new Sylatro.Data.ParamField(":IRRRESULT","IRRRESULT"),new Sylatro.Data.ParamField(":CHILDREN","CHILDREN"),new Sylatro.Data.ParamField(":OCCURDATE","OCCURDATE"),new Sylatro.Data.ParamField(":STOPDATE","STOPDATE"),new Sylatro.Data.ParamField(":LSTEXECDATE","LSTEXECDATE"),new Sylatro.Data.ParamField(":EXECTIMES","EXECTIMES"),new Sylatro.Data.ParamField(":OUTHOSMED","OUTHOSMED"),new Sylatro.Data.ParamField(":MEDORDDOCTORID","MEDORDDOCTORID"),new Sylatro.Data.ParamField(":MEDORDNURSEID","MEDORDNURSEID"),new Sylatro.Data.ParamField(":STOPDOCTORID","STOPDOCTORID"),new Sylatro.Data.ParamField(":STOPNURSEID","STOPNURSEID"),new Sylatro.Data.ParamField(":OPERATORID","OPERATORID"),new Sylatro.Data.ParamField(":DIAGNOSEID","DIAGNOSEID"),new Sylatro.Data.ParamField(":PARENTNO","PARENTNO"),new Sylatro.Data.ParamField(":CHILDNO","CHILDNO"),new Sylatro.Data.ParamField(":INHOSID","INHOSID"),new Sylatro.Data.ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK")}
					;
                            // If no row matches the four keys, for example because another user
                            // already deleted it, the count is 0 and the batch stops with
                            // "更新没有成功".
                            int aU = data.ExecuteNonQuery(dr,sqlStruct);
                            if(aU==0)
                            {
                                throw new Sylatro.ExceptionManagement.LogonException("更新没有成功");
                            }
                            break;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Every failure in the batch, whether an error from the data layer or one of the
                // row-count checks, reaches the caller as a LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }
        
        /// <summary>
        /// Deletes the database record for every row in the C_OUTHOSLTMEDORD table, whatever its
        /// RowState. Only the four identifying columns are read from each row.
        /// </summary>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            //工作任务：有需要删除的数据
            //参数：
            //  entityData:Dataset类型，
            //      Dataset.Table
            //      Dataset.TableName
            //      Dataset.[Column]
            //          ColumnName
            //          DataType
            //          Value
            try
            {
                // One SqlStruct is built before the loop and reused for every row, since the
                // statement and parameter map do not depend on the row.
                Sylatro.Data.SqlStruct sqlStruct=new Sylatro.Data.SqlStruct();
                sqlStruct.SqlString="DELETE FROM C_OUTHOSLTMEDORD WHERE PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                sqlStruct.ParamFields=new Sylatro.Data.ParamField[]{new Sylatro.Data.ParamField(":PARENTNO","PARENTNO"),new Sylatro.Data.ParamField(":CHILDNO","CHILDNO"),new Sylatro.Data.ParamField(":INHOSID","INHOSID"),new Sylatro.Data.ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK")}
				;
                // The rows are read directly, with no RejectChanges, so a row already marked
                // Deleted in this DataSet would fail when its key values are read.
                foreach(System.Data.DataRow dr in entityData.Tables["C_OUTHOSLTMEDORD"].Rows)
                {
                    // Zero affected rows, meaning no matching record, stops the loop; deletes
                    // already sent for earlier rows remain.
                    int iD = data.ExecuteNonQuery(dr,sqlStruct);
                    if(iD==0)
                    {
                        throw new Sylatro.ExceptionManagement.LogonException("删除没有成功");
                    }
                }
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// Runs the keyed SELECT and fills the C_OUTHOSLTMEDORD table of a new OutHosLTMedOrdData,
        /// which is returned.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            //工作任务：有需要按照主键查出相关数据，装入DataSet对象
            //参数：
            //  strKeyValue:主键值
            //返回值DataSet
            try
            {
                Sylatro.Data.SqlStruct sqlStruct=new Sylatro.Data.SqlStruct();
                string sql = "";
                Sylatro.Data.QueryParameterCollection parameters=null;

                EntityData.His.Doctor.OutHosLTMedOrdData OutHosLTMedOrdData = new EntityData.His.Doctor.OutHosLTMedOrdData();
                sql = "SELECT C_OUTHOSLTMEDORD.STARTTIME,C_OUTHOSLTMEDORD.PARENTNO,C_OUTHOSLTMEDORD.CHILDNO,C_OUTHOSLTMEDORD.ITEMNO,C_OUTHOSLTMEDORD.MEDORDTYPE,C_OUTHOSLTMEDORD.MEDORD,C_OUTHOSLTMEDORD.PERFORMFREQ,C_OUTHOSLTMEDORD.MEDUSAGE,C_OUTHOSLTMEDORD.DOSE,C_OUTHOSLTMEDORD.DOSEUNIT,C_OUTHOSLTMEDORD.DOSECOUNT,C_OUTHOSLTMEDORD.AMOUNT,C_OUTHOSLTMEDORD.TOTALAMOUNT,C_OUTHOSLTMEDORD.EXECOFFICEID,C_OUTHOSLTMEDORD.UNITPRICE,C_OUTHOSLTMEDORD.PAYSUM,C_OUTHOSLTMEDORD.IRRRESULT,C_OUTHOSLTMEDORD.CHILDREN,C_OUTHOSLTMEDORD.OCCURDATE,C_OUTHOSLTMEDORD.STOPDATE,C_OUTHOSLTMEDORD.LSTEXECDATE,C_OUTHOSLTMEDORD.EXECTIMES,C_OUTHOSLTMEDORD.OUTHOSMED,C_OUTHOSLTMEDORD.MEDORDDOCTORID,C_OUTHOSLTMEDORD.MEDORDNURSEID,C_OUTHOSLTMEDORD.STOPDOCTORID,C_OUTHOSLTMEDORD.STOPNURSEID,C_OUTHOSLTMEDORD.INHOSID,C_OUTHOSLTMEDORD.CURRENTINHOSMARK,C_OUTHOSLTMEDORD.OPERATORID,C_OUTHOSLTMEDORD.DIAGNOSEID from C_OUTHOSLTMEDORD WHERE PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                
				// The collection is sized for the four key placeholders of the WHERE clause, all
				// of which are filled from the single strKeyValue.
				parameters=new Sylatro.Data.QueryParameterCollection(4);
				parameters.Add(":PARENTNO",strKeyValue);
				parameters.Add(":CHILDNO",strKeyValue);
				parameters.Add(":INHOSID",strKeyValue);
				parameters.Add(":CURRENTINHOSMARK",strKeyValue);
                // The final argument names the table inside OutHosLTMedOrdData that receives the
                // result rows; zero matches give an empty table, not an exception.
                data.ExecuteDataset(sql,parameters,OutHosLTMedOrdData,"C_OUTHOSLTMEDORD");//从哪个表中获取结果集
                return OutHosLTMedOrdData;
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// Same query as the overload above, but each key part comes from its own position in
        /// KeyValue.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            //工作任务：有需要按照主键查出相关数据，装入DataSet对象
            //参数：
            //  KeyValue:主键值的集合
            //返回值DataSet
            try
            {
                Sylatro.Data.SqlStruct sqlStruct=new Sylatro.Data.SqlStruct();
				string sql = "";
				Sylatro.Data.QueryParameterCollection parameters=null;

                EntityData.His.Doctor.OutHosLTMedOrdData OutHosLTMedOrdData = new EntityData.His.Doctor.OutHosLTMedOrdData();
                sql = "SELECT C_OUTHOSLTMEDORD.STARTTIME,C_OUTHOSLTMEDORD.PARENTNO,C_OUTHOSLTMEDORD.CHILDNO,C_OUTHOSLTMEDORD.ITEMNO,C_OUTHOSLTMEDORD.MEDORDTYPE,C_OUTHOSLTMEDORD.MEDORD,C_OUTHOSLTMEDORD.PERFORMFREQ,C_OUTHOSLTMEDORD.MEDUSAGE,C_OUTHOSLTMEDORD.DOSE,C_OUTHOSLTMEDORD.DOSEUNIT,C_OUTHOSLTMEDORD.DOSECOUNT,C_OUTHOSLTMEDORD.AMOUNT,C_OUTHOSLTMEDORD.TOTALAMOUNT,C_OUTHOSLTMEDORD.EXECOFFICEID,C_OUTHOSLTMEDORD.UNITPRICE,C_OUTHOSLTMEDORD.PAYSUM,C_OUTHOSLTMEDORD.IRRRESULT,C_OUTHOSLTMEDORD.CHILDREN,C_OUTHOSLTMEDORD.OCCURDATE,C_OUTHOSLTMEDORD.STOPDATE,C_OUTHOSLTMEDORD.LSTEXECDATE,C_OUTHOSLTMEDORD.EXECTIMES,C_OUTHOSLTMEDORD.OUTHOSMED,C_OUTHOSLTMEDORD.MEDORDDOCTORID,C_OUTHOSLTMEDORD.MEDORDNURSEID,C_OUTHOSLTMEDORD.STOPDOCTORID,C_OUTHOSLTMEDORD.STOPNURSEID,C_OUTHOSLTMEDORD.INHOSID,C_OUTHOSLTMEDORD.CURRENTINHOSMARK,C_OUTHOSLTMEDORD.OPERATORID,C_OUTHOSLTMEDORD.DIAGNOSEID from C_OUTHOSLTMEDORD WHERE PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                
				// KeyValue must hold at least four entries, in the order PARENTNO, CHILDNO,
				// INHOSID, CURRENTINHOSMARK. Entries beyond index 3 are ignored, and fewer than
				// four make ArrayList's indexer throw ArgumentOutOfRangeException, which is
				// rewrapped. For example, {10, 2, "H1", 1} binds 10 to :PARENTNO, 2 to :CHILDNO,
				// "H1" to :INHOSID and 1 to :CURRENTINHOSMARK.
				parameters=new Sylatro.Data.QueryParameterCollection(4);
				parameters.Add(":PARENTNO",KeyValue[0]);
				parameters.Add(":CHILDNO",KeyValue[1]);
				parameters.Add(":INHOSID",KeyValue[2]);
				parameters.Add(":CURRENTINHOSMARK",KeyValue[3]);
                // The result table holds at most the rows whose four values all match.
                data.ExecuteDataset(sql,parameters,OutHosLTMedOrdData,"C_OUTHOSLTMEDORD");//从哪个表中获取结果集
                return OutHosLTMedOrdData;
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }
        

        /// <summary>
        /// Returns every long-term order row for one INHOSID, across all CURRENTINHOSMARK values,
        /// in a plain untyped DataSet instead of OutHosLTMedOrdData.
        /// </summary>
        public System.Data.DataSet FindAllByInHosID(string InHosID)
        {
            //按照病人ID找所有的长期医嘱
            try
            {
                string sql = "";
                Sylatro.Data.QueryParameterCollection parameters=new Sylatro.Data.QueryParameterCollection(1);
                DataSet ds = new DataSet();
                ds.Clear();
                // The LEFT JOIN keeps every order even when no C_PERFORMFREQ row matches its
                // FREQID; the frequency columns then come back as DBNull. SELECT * returns the
                // columns of both tables, so the result's column set follows the database schema,
                // not the insert list above.
                sql = @" SELECT *  FROM C_OUTHOSLTMEDORD LEFT JOIN C_PERFORMFREQ  ON C_OUTHOSLTMEDORD.FREQID=C_PERFORMFREQ.FREQID  WHERE C_OUTHOSLTMEDORD.INHOSID=:INHOSID ";             
                parameters.Add(":INHOSID",InHosID);
                // No table name is passed here, so the result table gets whatever default name the
                // data layer assigns, not C_OUTHOSLTMEDORD.
                data.ExecuteDataset(sql,parameters,ds);
                return ds;
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }

        }
        /// <summary>
        /// Narrows the single-argument lookup to one CURRENTINHOSMARK value and skips the frequency
        /// join.
        /// </summary>
        public System.Data.DataSet FindAllByInHosID(string InHosID,int CurrentInHosMark)
        {
            //按照病人ID找所有的长期医嘱
            try
            {
                string sql = "";
                Sylatro.Data.QueryParameterCollection parameters=new Sylatro.Data.QueryParameterCollection(2);
                DataSet ds = new DataSet();
                ds.Clear();
                // Both conditions must hold. For example, InHosID "H1" with CurrentInHosMark 1
                // returns only the rows for H1 whose mark is 1, and rows for H1 with mark 0 are
                // left out.
                sql = "SELECT * FROM C_OUTHOSLTMEDORD WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK = :CURRENTINHOSMARK";             
                parameters.Add(":INHOSID",InHosID);
                parameters.Add(":CURRENTINHOSMARK",CurrentInHosMark);
                // As with the other overload, the DataSet is untyped and its table name is
                // whatever the data layer assigns.
                data.ExecuteDataset(sql,parameters,ds);
                return ds;
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }

        }

    }
}
