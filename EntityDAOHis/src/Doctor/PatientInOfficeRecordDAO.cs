/*
 * Saves and loads rows of C_PATIENTINOFFICE_RECORD held in DataSets. Each write builds a SqlStruct
 * whose SQL text uses @parameters and whose ParamField entries pair each parameter with a DataRow
 * column, then passes each row with that struct to data.ExecuteNonQuery. insertEntity and
 * deleteEntity act on every row of the table, while updateEntity takes only changed rows and picks
 * INSERT, DELETE or UPDATE from each row's RowState. Reads fill a new PatientInOfficeRecordData
 * under the table name C_PATIENTINOFFICE_RECORD, looked up by INOFFICEID or by INHOSID with
 * CURRENTINHOSMARK. Every method rethrows failures as LogonException.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using SystemFramework.NewCommon;
using EntityData.His.Doctor;

namespace EntityDAO.His.Doctor
{
    /// <summary>
    ///	病人去向信息表 的一般实体操作（数据库表：C_PATIENTINOFFICE_RECORD）
    /// </summary>   
    public class PatientInOfficeRecordDAO : Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// Set only by the constructor that takes an IDataAccess; every method reads it, and the
        /// parameterless constructor leaves it null.
        /// </summary>
        private IDataAccess data;
        public PatientInOfficeRecordDAO()
        {
        }

        public PatientInOfficeRecordDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region IEntityDAO 成员

        /// <summary>
        /// Inserts every row in the C_PATIENTINOFFICE_RECORD table of entityData, whatever its
        /// RowState; the DataSet must contain a table by that name. Rows are sent one call at a
        /// time, and this code opens no transaction around them.
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                #region 结构体赋值
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = @"INSERT INTO C_PATIENTINOFFICE_RECORD 
                                       (INHOSID,CURRENTOFFICEID,SOURCEOFFICEID,INOFFICETIME,OPERATORID,INOFFICEID,OUTOFFICETIME,CURRENTINHOSMARK) 
                                        VALUES 
                                        (@INHOSID,@CURRENTOFFICEID,@SOURCEOFFICEID,@INOFFICETIME,@OPERATORID,@INOFFICEID,@OUTOFFICETIME,@CURRENTINHOSMARK)";
                // Each ParamField pairs a parameter name with the column name it is taken from;
                // all eight must match the @names in the SQL text above.
                sqlStruct.ParamFields = new ParamField[8];
                sqlStruct.ParamFields[0] = new ParamField("@INHOSID", "INHOSID");
                sqlStruct.ParamFields[1] = new ParamField("@CURRENTOFFICEID", "CURRENTOFFICEID");
                sqlStruct.ParamFields[2] = new ParamField("@SOURCEOFFICEID", "SOURCEOFFICEID");
                sqlStruct.ParamFields[3] = new ParamField("@INOFFICETIME", "INOFFICETIME");
                sqlStruct.ParamFields[4] = new ParamField("@OPERATORID", "OPERATORID");
                sqlStruct.ParamFields[5] = new ParamField("@INOFFICEID", "INOFFICEID");
                sqlStruct.ParamFields[6] = new ParamField("@OUTOFFICETIME", "OUTOFFICETIME");
                sqlStruct.ParamFields[7] = new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK");

                #endregion

                foreach (DataRow row in entityData.Tables["C_PATIENTINOFFICE_RECORD"].Rows)
                {
                    data.ExecuteNonQuery(row, sqlStruct);
                }
            }
            catch (Exception eInfo)
            {
                throw new LogonException(eInfo.Message, eInfo);
            }
        }


        /// <summary>
        /// Applies only pending changes: GetChanges copies the Added, Deleted and Modified rows and
        /// returns null when there are none, which ends the method. Unchanged rows are not sent.
        /// </summary>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                #region 结构体赋值

                DataSet modifyData = entityData.GetChanges();
                if (modifyData == null)
                    return;

                // One SqlStruct is reused for every row; each case replaces both its SQL text and
                // its ParamFields before executing, so any new case must set both.
                SqlStruct sqlStruct = new SqlStruct();
                foreach (DataRow row in modifyData.Tables["C_PATIENTINOFFICE_RECORD"].Rows)
                {
                    // GetChanges yields only Added, Deleted and Modified rows, each handled by one
                    // case below.
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            {
                                sqlStruct.SqlString = @"INSERT INTO C_PATIENTINOFFICE_RECORD 
                                                       (INHOSID,CURRENTOFFICEID,SOURCEOFFICEID,INOFFICETIME,OPERATORID,INOFFICEID,OUTOFFICETIME,CURRENTINHOSMARK) 
                                                        VALUES 
                                                        (@INHOSID,@CURRENTOFFICEID,@SOURCEOFFICEID,@INOFFICETIME,@OPERATORID,@INOFFICEID,@OUTOFFICETIME,@CURRENTINHOSMARK)";
                                sqlStruct.ParamFields = new ParamField[8];
                                sqlStruct.ParamFields[0] = new ParamField("@INHOSID", "INHOSID");
                                sqlStruct.ParamFields[1] = new ParamField("@CURRENTOFFICEID", "CURRENTOFFICEID");
                                sqlStruct.ParamFields[2] = new ParamField("@SOURCEOFFICEID", "SOURCEOFFICEID");
                                sqlStruct.ParamFields[3] = new ParamField("@INOFFICETIME", "INOFFICETIME");
                                sqlStruct.ParamFields[4] = new ParamField("@OPERATORID", "OPERATORID");
                                sqlStruct.ParamFields[5] = new ParamField("@INOFFICEID", "INOFFICEID");
                                sqlStruct.ParamFields[6] = new ParamField("@OUTOFFICETIME", "OUTOFFICETIME");
                                sqlStruct.ParamFields[7] = new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK");

                                //执行
                                data.ExecuteNonQuery(row, sqlStruct);
                                break;
                            }
                        case DataRowState.Deleted:
                            {
                                sqlStruct.SqlString = @" DELETE C_PATIENTINOFFICE_RECORD WHERE INOFFICEID=@INOFFICEID";
                                sqlStruct.ParamFields = new ParamField[1];
                                // A Deleted row's current values cannot be read in ADO.NET, so
                                // RejectChanges below restores its original values and INOFFICEID
                                // can be bound. This acts on the copy from GetChanges, not on the
                                // caller's rows.
                                sqlStruct.ParamFields[0] = new ParamField("@INOFFICEID", "INOFFICEID");
                                //保存数据需要 还原RejectChanges
                                row.RejectChanges();

                                //执行
                                data.ExecuteNonQuery(row, sqlStruct);
                                break;
                            }

                        // Writes every column except INOFFICEID, which is the key in the WHERE
                        // clause and so cannot be changed through this path; the row's current
                        // values are sent.
                        case DataRowState.Modified:
                            {
                                sqlStruct.SqlString = @" UPDATE C_PATIENTINOFFICE_RECORD SET 
                                                            INHOSID=@INHOSID,
                                                            CURRENTOFFICEID=@CURRENTOFFICEID,
                                                            SOURCEOFFICEID=@SOURCEOFFICEID,
                                                            INOFFICETIME=@INOFFICETIME,
                                                            OPERATORID=@OPERATORID,
                                                            OUTOFFICETIME=@OUTOFFICETIME,
                                                            CURRENTINHOSMARK=@CURRENTINHOSMARK
                                                            WHERE INOFFICEID=@INOFFICEID";

                                sqlStruct.ParamFields = new ParamField[8];
                                sqlStruct.ParamFields[0] = new ParamField("@INHOSID", "INHOSID");
                                sqlStruct.ParamFields[1] = new ParamField("@CURRENTOFFICEID", "CURRENTOFFICEID");
                                sqlStruct.ParamFields[2] = new ParamField("@SOURCEOFFICEID", "SOURCEOFFICEID");
                                sqlStruct.ParamFields[3] = new ParamField("@INOFFICETIME", "INOFFICETIME");
                                sqlStruct.ParamFields[4] = new ParamField("@OPERATORID", "OPERATORID");
                                sqlStruct.ParamFields[5] = new ParamField("@OUTOFFICETIME", "OUTOFFICETIME");
                                sqlStruct.ParamFields[6] = new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK");

                                // The eighth entry binds INOFFICEID for the WHERE clause rather
                                // than a SET column.
                                sqlStruct.ParamFields[7] = new ParamField("@INOFFICEID", "INOFFICEID");

                                //执行
                                data.ExecuteNonQuery(row, sqlStruct);
                                break;
                            }
                    }
                }
                #endregion

            }
            catch (Exception eInfo)
            {
                throw new LogonException(eInfo.Message, eInfo);
            }
        }

        /// <summary>
        /// Deletes, by INOFFICEID, the database record for each row of the table regardless of its
        /// RowState; other columns are ignored. A new SqlStruct is built for each row.
        /// </summary>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                for (int i = 0; i < entityData.Tables["C_PATIENTINOFFICE_RECORD"].Rows.Count; i++)
                {
                    DataRow row = entityData.Tables["C_PATIENTINOFFICE_RECORD"].Rows[i];

                    #region 结构体赋值
                    SqlStruct sqlStruct = new SqlStruct();
                    sqlStruct.SqlString = @"DELETE C_PATIENTINOFFICE_RECORD WHERE INOFFICEID=@INOFFICEID";
                    sqlStruct.ParamFields = new ParamField[1];
                    sqlStruct.ParamFields[0] = new ParamField("@INOFFICEID", "INOFFICEID");

                    #endregion

                    data.ExecuteNonQuery(row, sqlStruct);
                }
            }
            catch (Exception eInfo)
            {
                throw new LogonException(eInfo.Message, eInfo);
            }
        }

        #endregion

        #region IEntityDAO 成员

        /// <summary>
        /// 数据库单表查询方法
        /// </summary>
        /// <param name="strKeyValue">单表的主键的值，该方法根据主键查询相应的一行数据</param>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Loads the record whose INOFFICEID equals the key, with the eight columns named
            // explicitly, and returns the typed set as DataSet.
            try
            {
                //创建结构体
                SqlStruct sqlStruct = new SqlStruct();

                //声明DataSet和Sql string
                string strSql = "";
                QueryParameterCollection paramsCollection;
                PatientInOfficeRecordData tData = new PatientInOfficeRecordData();

                //声明,填充结构体
                strSql = @"SELECT C_PATIENTINOFFICE_RECORD.INHOSID,C_PATIENTINOFFICE_RECORD.CURRENTOFFICEID,C_PATIENTINOFFICE_RECORD.SOURCEOFFICEID,C_PATIENTINOFFICE_RECORD.INOFFICETIME,C_PATIENTINOFFICE_RECORD.OPERATORID,C_PATIENTINOFFICE_RECORD.INOFFICEID,C_PATIENTINOFFICE_RECORD.OUTOFFICETIME,C_PATIENTINOFFICE_RECORD.CURRENTINHOSMARK from C_PATIENTINOFFICE_RECORD WHERE INOFFICEID=@INOFFICEID";
                paramsCollection = new QueryParameterCollection(1);
                paramsCollection.Add("@INOFFICEID", strKeyValue);

                // The cast hands the typed set to ExecuteDataset together with the table name, so
                // the rows land in its C_PATIENTINOFFICE_RECORD table, where callers read them.
                data.ExecuteDataset(strSql, paramsCollection, (DataSet)tData, "C_PATIENTINOFFICE_RECORD");

                return tData;
            }
            catch (Exception eInfo)
            {
                throw new LogonException(eInfo.Message, eInfo);
            }
        }

        /// <summary>
        /// Same query as the object overload but takes only KeyValue[0]; further elements are
        /// ignored, and an empty list throws ArgumentOutOfRangeException, which is rethrown as
        /// LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                //创建结构体
                SqlStruct sqlStruct = new SqlStruct();

                //声明DataSet和Sql string
                string strSql = "";
                QueryParameterCollection paramsCollection;
                PatientInOfficeRecordData tData = new PatientInOfficeRecordData();

                //声明,填充结构体
                strSql = @"SELECT C_PATIENTINOFFICE_RECORD.INHOSID,C_PATIENTINOFFICE_RECORD.CURRENTOFFICEID,C_PATIENTINOFFICE_RECORD.SOURCEOFFICEID,C_PATIENTINOFFICE_RECORD.INOFFICETIME,C_PATIENTINOFFICE_RECORD.OPERATORID,C_PATIENTINOFFICE_RECORD.INOFFICEID,C_PATIENTINOFFICE_RECORD.OUTOFFICETIME,C_PATIENTINOFFICE_RECORD.CURRENTINHOSMARK from C_PATIENTINOFFICE_RECORD WHERE INOFFICEID=@INOFFICEID";
                paramsCollection = new QueryParameterCollection(1);
                paramsCollection.Add("@INOFFICEID", KeyValue[0]);

                data.ExecuteDataset(strSql, paramsCollection, (DataSet)tData, "C_PATIENTINOFFICE_RECORD");

                return tData;
            }
            catch (Exception eInfo)
            {
                throw new LogonException(eInfo.Message, eInfo);
            }
        }

        /// <summary>
        /// Loads the records for one INHOSID whose CURRENTINHOSMARK equals the given number; both
        /// conditions must match. The query uses select *, so the returned columns follow the
        /// table's definition.
        /// </summary>
        public DataSet FindByInHosID(string InHosID, int CurrentInHosMark)
        {
            try
            {
                // 声明申明变量，值为查询的SQL语句
                string strSql = "";
                QueryParameterCollection paramsCollection;

                //声明返回数据集
                PatientInOfficeRecordData pDataSet = new PatientInOfficeRecordData();


                //第一句SQL语句的使用
                strSql = @"select * from C_PATIENTINOFFICE_RECORD WHERE INHOSID=@INHOSID and CURRENTINHOSMARK=@CURRENTINHOSMARK";
                paramsCollection = new QueryParameterCollection(2);
                paramsCollection.Add("@INHOSID", InHosID);
                paramsCollection.Add("@CURRENTINHOSMARK", CurrentInHosMark);

                //执行查询, 并放置结果在DATASET里面
                data.ExecuteDataset(strSql, paramsCollection, (DataSet)pDataSet, "C_PATIENTINOFFICE_RECORD");
                return pDataSet;
            }
            catch (Exception eInfo)
            {
                throw new LogonException(eInfo.Message, eInfo);
            }
        }

        #endregion
    }
}
