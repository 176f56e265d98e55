/*
 * Reads and writes medical debt rows in H_MEDICALDEBT, identified by INHOSID, INHOSTIMES and
 * MEDICALDEBTPROJECT, through the IDataAccess passed to the constructor. The DataSet-based write
 * methods take their values from a table named H_MEDICALDEBT, binding each placeholder to the
 * column of the same name in each row. The query methods join debt rows to the leave-hospital,
 * patient and office tables to build lists and reports. ListReportDataSet uses SplitInList to turn
 * a comma-separated list of project values into one bound parameter per value. Each public method
 * other than the constructors rethrows any failure as LogonException, keeping the original message
 * and exception.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Text;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.Inpatient;

namespace EntityDAO.His.Inpatient
{
    public class MedicaldebtDAO : Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// Leaves data null, so any method that then reaches the database throws, and the error is
        /// rethrown as LogonException.
        /// </summary>
        public MedicaldebtDAO()
        {
            
        }
        public MedicaldebtDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Database access used by every command and query here; only the one-argument constructor
        /// sets it.
        /// </summary>
        IDataAccess data;
        #region IEntityDAO 成员
        /// <summary>
        /// 插入欠费信息
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                SqlStruct insertSqlstruct = new SqlStruct();
                insertSqlstruct.SqlString = "INSERT INTO H_MEDICALDEBT " +
                                            "(INHOSID,MEDICALDEBTPROJECT,MEDICALDEBTMONEY,OPERATOR,OPERATETIME,MEMO,INHOSTIMES) " +
                                            "values (:INHOSID,:MEDICALDEBTPROJECT,:MEDICALDEBTMONEY,:OPERATOR,:OPERATETIME,:MEMO,:INHOSTIMES)";  //添加新的SQL语句，

                // Each ParamField pairs a colon-prefixed placeholder with the DataRow column that
                // supplies its value for the row being executed.
                insertSqlstruct.ParamFields = new ParamField[]
                                            {
                                                new ParamField(":INHOSID", "INHOSID"),
                                                new ParamField(":MEDICALDEBTPROJECT", "MEDICALDEBTPROJECT"),
                                                new ParamField(":MEDICALDEBTMONEY", "MEDICALDEBTMONEY"),
                                                new ParamField(":OPERATOR", "OPERATOR"),
                                                new ParamField(":OPERATETIME", "OPERATETIME"),
                                                new ParamField(":MEMO", "MEMO"),
                                                new ParamField(":INHOSTIMES" , "INHOSTIMES")
                                            };
                // Rows are inserted whatever their RowState. If the table is missing, Tables
                // returns null and the loop throws, which is then wrapped below.
                foreach (DataRow row in entityData.Tables["H_MEDICALDEBT"].Rows)
                {
                    data.ExecuteNonQuery(row, insertSqlstruct);  //根据传入参数执行SQL语句
                }
            }
            catch (Exception e)
            {
                // Every failure, including a missing H_MEDICALDEBT table, is rethrown with the
                // original message and the original exception as its inner exception.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新欠费信息
        /// </summary>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                // One SqlStruct is reused for all rows. Each case overwrites both SqlString and
                // ParamFields before executing, so no row runs with the statement set for an
                // earlier row.
                SqlStruct sqlstruct = new SqlStruct();

                // GetChanges returns a copy that holds only changed rows, or null when nothing has
                // changed, in which case no SQL runs. The RowStates of entityData itself are not
                // altered here.
                DataSet changes = entityData.GetChanges();
                if (changes == null) return;
                foreach (DataRow row in changes.Tables["H_MEDICALDEBT"].Rows)
                {
                    // RowStates other than these three cases match nothing and are skipped.
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            sqlstruct.SqlString = "INSERT INTO H_MEDICALDEBT " +
                                            "(INHOSID,MEDICALDEBTPROJECT,MEDICALDEBTMONEY,OPERATOR,OPERATETIME,MEMO,INHOSTIMES) " +
                                            "values (:INHOSID,:MEDICALDEBTPROJECT,:MEDICALDEBTMONEY,:OPERATOR,:OPERATETIME,:MEMO,:INHOSTIMES)";  //添加新的SQL语句，

                            sqlstruct.ParamFields = new ParamField[]
                                            {
                                                new ParamField(":INHOSID", "INHOSID"),
                                                new ParamField(":MEDICALDEBTPROJECT", "MEDICALDEBTPROJECT"),
                                                new ParamField(":MEDICALDEBTMONEY", "MEDICALDEBTMONEY"),
                                                new ParamField(":OPERATOR", "OPERATOR"),       
                                                new ParamField(":OPERATETIME", "OPERATETIME"),
                                                new ParamField(":MEMO", "MEMO"),
                                                new ParamField(":INHOSTIMES", "INHOSTIMES")
                                                   
                                            };
                            data.ExecuteNonQuery(row, sqlstruct);  //根据传入参数执行SQL语句
                            break;
                        case DataRowState.Deleted:
                            sqlstruct.SqlString = "DELETE H_MEDICALDEBT WHERE INHOSID=:INHOSID AND INHOSTIMES=:INHOSTIMES AND MEDICALDEBTPROJECT=:MEDICALDEBTPROJECT";  //添加新的SQL语句，

                            sqlstruct.ParamFields = new ParamField[]
                                            {
                                                new ParamField(":INHOSID", "INHOSID"),
                                                new ParamField(":INHOSTIMES", "INHOSTIMES"),
                                                new ParamField(":MEDICALDEBTPROJECT", "MEDICALDEBTPROJECT")
                                            };
                            // The current values of a deleted row cannot be read, so RejectChanges
                            // restores the row to its original values and the key parameters can
                            // be bound. This affects only the GetChanges copy, not the row in
                            // entityData.
                            row.RejectChanges();
                            data.ExecuteNonQuery(row, sqlstruct);  //根据传入参数执行SQL语句
                            break;
                        case DataRowState.Modified:
                            // INHOSTIMES is not in the SET list. The underscore parameters read
                            // the same current column values as the SET ones, so the WHERE clause
                            // finds the row by its current INHOSID, INHOSTIMES and
                            // MEDICALDEBTPROJECT.
                            sqlstruct.SqlString = "UPDATE H_MEDICALDEBT SET INHOSID=:INHOSID," +
                                                                     "MEDICALDEBTPROJECT=:MEDICALDEBTPROJECT," +
                                                                     "MEDICALDEBTMONEY=:MEDICALDEBTMONEY," +
                                                                     "OPERATOR=:OPERATOR," +
                                                                     "OPERATETIME=:OPERATETIME," +
                                                                     "MEMO=:MEMO" +
                                                                     " WHERE INHOSID=:_INHOSID AND INHOSTIMES=:_INHOSTIMES AND MEDICALDEBTPROJECT=:_MEDICALDEBTPROJECT";  //添加新的SQL语句，

                            sqlstruct.ParamFields = new ParamField[]
                                            {
                                                new ParamField(":INHOSID", "INHOSID"),
                                                new ParamField(":MEDICALDEBTPROJECT", "MEDICALDEBTPROJECT"),
                                                new ParamField(":MEDICALDEBTMONEY", "MEDICALDEBTMONEY"),
                                                new ParamField(":OPERATOR", "OPERATOR"),
                                                new ParamField(":OPERATETIME", "OPERATETIME"),
                                                new ParamField(":MEMO", "MEMO"),
                                                new ParamField(":_INHOSID", "INHOSID"),
                                                new ParamField(":_INHOSTIMES", "INHOSTIMES"),
                                                new ParamField(":_MEDICALDEBTPROJECT", "MEDICALDEBTPROJECT")
                                            };
                            data.ExecuteNonQuery(row, sqlstruct);  //根据传入参数执行SQL语句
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
        /// 删除欠费信息
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct deleteSqlstruct = new SqlStruct();
                // Matches only INHOSID and INHOSTIMES, so each row removes every debt project of
                // that stay. When several rows share a stay, the repeated delete after the first
                // finds nothing.
                deleteSqlstruct.SqlString = "DELETE H_MEDICALDEBT WHERE INHOSID=:INHOSID AND INHOSTIMES=:INHOSTIMES";  //添加新的SQL语句，

                //参数对应
                deleteSqlstruct.ParamFields = new ParamField[] { new ParamField(":INHOSID", "INHOSID"),new ParamField(":INHOSTIMES", "INHOSTIMES") };

                //批量删除
                foreach (DataRow row in entityData.Tables["H_MEDICALDEBT"].Rows)
                {
                    data.ExecuteNonQuery(row, deleteSqlstruct);  //根据传入参数执行SQL语句
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据主键查询,始终返回null
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                // Returns null whatever key is passed; lookups by stay go through the INHOSID and
                // INHOSTIMES overload.
                return null;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        public DataSet FindByPrimaryKey(string INHOSID,int INHOSTIMES)
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct();
                string sqlstr = "";
                QueryParameterCollection Params;
                // The result is loaded into a ForegiftRecordData instance under the table name
                // H_MEDICALDEBT, with one row for each debt project recorded for the stay.
                ForegiftRecordData ds = new ForegiftRecordData ();
                sqlstr = "SELECT INHOSID,MEDICALDEBTPROJECT,MEDICALDEBTMONEY,OPERATOR,OPERATETIME,MEMO,INHOSTIMES " +
                         "from H_MEDICALDEBT " +
                         "WHERE INHOSID=:INHOSID AND INHOSTIMES=:INHOSTIMES";  //添加新的SQL语句，
                Params = new QueryParameterCollection(2);//参数对应
                Params.Add(":INHOSID", INHOSID);
                Params.Add(":INHOSTIMES", INHOSTIMES);
                data.ExecuteDataset(sqlstr, Params, ds, "H_MEDICALDEBT");  //根据传入参数执行SQL语句
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        /// <summary>
        /// 更新欠费信息 
        /// </summary>
        public void updateEntitySelf(System.Data.DataSet entityData)
        {
            try
            {
                SqlStruct insertSqlstruct = new SqlStruct();
                // Sets only money, operator, time and memo, matching on all three key columns.
                // RowState is ignored, a row with no match changes nothing, and nothing is
                // inserted.
                insertSqlstruct.SqlString = "UPDATE H_MEDICALDEBT SET MEDICALDEBTMONEY=:MEDICALDEBTMONEY," +                                          
                                            "OPERATOR=:OPERATOR,OPERATETIME=:OPERATETIME,MEMO=:MEMO WHERE INHOSID=:INHOSID AND INHOSTIMES=:INHOSTIMES AND MEDICALDEBTPROJECT=:MEDICALDEBTPROJECT";  //添加新的SQL语句，

                insertSqlstruct.ParamFields = new ParamField[]
                                            {
                                                new ParamField(":INHOSID", "INHOSID"),
                                                new ParamField(":MEDICALDEBTPROJECT", "MEDICALDEBTPROJECT"),
                                                new ParamField(":MEDICALDEBTMONEY", "MEDICALDEBTMONEY"),
                                                new ParamField(":OPERATOR", "OPERATOR"),
                                                new ParamField(":OPERATETIME", "OPERATETIME"),
                                                new ParamField(":MEMO", "MEMO"),
                                                new ParamField(":INHOSTIMES" , "INHOSTIMES")
                                            };
                foreach (DataRow row in entityData.Tables["H_MEDICALDEBT"].Rows)
                {
                    data.ExecuteNonQuery(row, insertSqlstruct);  //根据传入参数执行SQL语句
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 删除欠费信息
        /// </summary>
        public void deleteEntity(string INHOSID,int INHOSTIMES)
        {
            try
            {
                // Builds literal SQL text. A null INHOSID becomes an empty string and each single
                // quote is doubled, so A'1 is sent as 'A''1'. INHOSTIMES is an int and is appended
                // as a number.
                string sqlstr = "DELETE FROM H_MEDICALDEBT WHERE INHOSID= '" + (INHOSID ?? "").Replace("'", "''") + "' " +
                                   "AND INHOSTIMES=" + INHOSTIMES;
                data.ExecuteNonQuery(sqlstr);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }  

        public DataSet FillAll(string strsql)
        {
            try
            {
                DataSet ds = new DataSet();
                string sqlstr = "";  //查询的SQL语句
                // The caller's strsql is inserted verbatim between the last join and ORDER BY. It
                // has to be empty or a fragment that is valid there, such as a WHERE clause on
                // these tables.
                sqlstr = " SELECT H_MEDICALDEBT.*, "+
                         " H_LEAVEHOS_RECORD.LEAVEHOSDATE,T_PATIENT_INFO.PATIENTNAME,T_OFFICE.OFFICE,T_PATIENT_INFO.SEX " +
                         " FROM H_MEDICALDEBT "+
                         " INNER JOIN H_LEAVEHOS_RECORD ON H_MEDICALDEBT.INHOSID=H_LEAVEHOS_RECORD.INHOSID " +
                         " INNER JOIN T_PATIENT_INFO ON H_LEAVEHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID "+
                         " INNER JOIN T_OFFICE ON T_OFFICE.OFFICEID=H_LEAVEHOS_RECORD.INHOSOFFICEID " + 
                         strsql + " ORDER BY H_MEDICALDEBT.ID";
                // The table H_MEDICALDEBT_All holds every debt column plus leave date, patient
                // name, office name and sex. The inner joins drop debt rows that have no matching
                // leave, patient or office record.
                data.ExecuteDataset(sqlstr, ds, "H_MEDICALDEBT_All");
                return ds;  //执行给定条件的查询语句
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据入院号查记录信息
        /// </summary>
        public DataSet FillOrderInfoByINHOSID(string INHOSID, int INHOSTIMES)
        {
            try
            {
                DataSet ds = new DataSet();
                string sqlstr = "";  //查询的SQL语句
                // Reads the stay from H_LEAVEHOS_RECORD rather than from H_MEDICALDEBT, so a row
                // comes back even when no debt is recorded, as long as the patient and office rows
                // exist.
                sqlstr = " SELECT  H_LEAVEHOS_RECORD.INHOSTIMES,H_LEAVEHOS_RECORD.INHOSID, "+
                         " H_LEAVEHOS_RECORD.LEAVEHOSDATE,T_PATIENT_INFO.PATIENTNAME,T_OFFICE.OFFICE,T_PATIENT_INFO.SEX " +
                         " FROM H_LEAVEHOS_RECORD " +
                         " INNER JOIN T_PATIENT_INFO ON H_LEAVEHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID " +
                         " INNER JOIN T_OFFICE ON T_OFFICE.OFFICEID=H_LEAVEHOS_RECORD.INHOSOFFICEID " +
                         " WHERE H_LEAVEHOS_RECORD.INHOSID=@INHOSID and H_LEAVEHOS_RECORD.INHOSTIMES=" + INHOSTIMES;
                QueryParameterCollection Params = new QueryParameterCollection(1);
                // INHOSID is trimmed before binding, so a null INHOSID throws and the error is
                // rethrown as LogonException. INHOSTIMES is written into the text as an integer.
                Params.Add("@INHOSID", INHOSID.Trim());
                data.ExecuteDataset(sqlstr, Params, ds, "H_MEDICALDEBT_ByINHOSID");
                return ds;  //执行给定条件的查询语句
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 欠费汇总报表DataSet
        /// </summary>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">结束时间</param>
        public DataSet CollectReportDataSet(DateTime startTime,DateTime endTime)
        {
            try
            {
                DataSet ds = new DataSet();
                string sqlstr = "";
                // Groups non-zero debts by project, counting and summing them for leave dates from
                // startTime to endTime inclusive, with the largest counts first. For example, rows
                // of 100 and 50 in one project give PERSONCOUNT 2 and MEDICALDEBTMONEY 150. The
                // join uses INHOSID alone, so a debt row counts once for each in-range leave
                // record with that INHOSID.
                sqlstr = " SELECT H_MEDICALDEBT.MEDICALDEBTPROJECT,COUNT(*) AS PERSONCOUNT, "+
                         " SUM(H_MEDICALDEBT.MEDICALDEBTMONEY) AS MEDICALDEBTMONEY " +
                         " FROM H_MEDICALDEBT " +
                         " INNER JOIN H_LEAVEHOS_RECORD ON H_MEDICALDEBT.INHOSID=H_LEAVEHOS_RECORD.INHOSID " +
                         " WHERE MEDICALDEBTMONEY<>0 AND H_LEAVEHOS_RECORD.LEAVEHOSDATE>=@STARTTIME and H_LEAVEHOS_RECORD.LEAVEHOSDATE<=@ENDTIME GROUP BY MEDICALDEBTPROJECT " +
                         " ORDER BY PERSONCOUNT DESC ";
                QueryParameterCollection Params = new QueryParameterCollection(2);
                Params.Add("@STARTTIME", startTime);
                Params.Add("@ENDTIME", endTime);
                data.ExecuteDataset(sqlstr, Params, ds, "H_MEDICALDEBT_CollRep");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 欠费列表报表DataSet
        /// </summary>
        public DataSet ListReportDataSet(string ID,DateTime startTime,DateTime endTime)
        {
            try
            {
                DataSet ds = new DataSet();
                string sqlstr = "";
                // ID is a comma-separated list of project values. For example, 'A','B' gives two
                // items and the placeholder text @ID0,@ID1, and each value is bound below instead
                // of being placed in the SQL.
                ArrayList items = SplitInList(ID);
                StringBuilder names = new StringBuilder();
                for (int i = 0; i < items.Count; i++)
                {
                    if (i > 0) names.Append(",");
                    names.Append("@ID" + i);
                }
                sqlstr = " SELECT H_MEDICALDEBT.*, H_LEAVEHOS_RECORD.INHOSTIMES, " +
                         " H_LEAVEHOS_RECORD.LEAVEHOSDATE,T_PATIENT_INFO.PATIENTNAME,T_OFFICE.OFFICE "+
                         " FROM H_MEDICALDEBT " +
                         " INNER JOIN H_LEAVEHOS_RECORD ON H_MEDICALDEBT.INHOSID=H_LEAVEHOS_RECORD.INHOSID " +
                         " INNER JOIN T_PATIENT_INFO ON H_LEAVEHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID " +
                         " INNER JOIN T_OFFICE ON T_OFFICE.OFFICEID=H_LEAVEHOS_RECORD.INHOSOFFICEID " +
                         " WHERE H_MEDICALDEBT.MEDICALDEBTPROJECT in( " + names.ToString() + ") AND H_MEDICALDEBT.MEDICALDEBTMONEY<>0 " +
                         "AND H_LEAVEHOS_RECORD.LEAVEHOSDATE>=@startTime AND H_LEAVEHOS_RECORD.LEAVEHOSDATE<=@endTime " +
                         " ORDER BY H_MEDICALDEBT.MEDICALDEBTPROJECT";
                // Capacity is the two date parameters plus one per item. The loop adds the @ID
                // names in the same order used to build the placeholder text above.
                QueryParameterCollection Params = new QueryParameterCollection(2 + items.Count);
                for (int i = 0; i < items.Count; i++)
                {
                    Params.Add("@ID" + i, items[i]);
                }
                Params.Add("@startTime", startTime);               
                Params.Add("@endTime", endTime);
                data.ExecuteDataset(sqlstr, Params, ds, "H_MEDICALDEBT_LISTRep");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Scans list from left to right and produces one item per comma. A quoted item runs to its
        /// closing quote, or to the end of the text if it is never closed, and any text after it up
        /// to the comma is skipped. An unquoted item is trimmed and added as a decimal when it
        /// parses, otherwise as a string. For example, 'a''b', 12, x gives a'b, 12 and x. A null
        /// list throws.
        /// </summary>
        private static ArrayList SplitInList(string list)
        {
            ArrayList items = new ArrayList();
            string text = list.Trim();
            int i = 0;
            while (i < text.Length)
            {
                while (i < text.Length && char.IsWhiteSpace(text[i])) i++;
                if (i < text.Length && text[i] == '\'')
                {
                    StringBuilder sb = new StringBuilder();
                    i++;
                    while (i < text.Length)
                    {
                        if (text[i] == '\'')
                        {
                            // Inside a quoted item a doubled quote becomes one quote character;
                            // any other quote closes the item.
                            if (i + 1 < text.Length && text[i + 1] == '\'') { sb.Append('\''); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(text[i]);
                        i++;
                    }
                    items.Add(sb.ToString());
                    while (i < text.Length && text[i] != ',') i++;
                }
                else
                {
                    int start = i;
                    while (i < text.Length && text[i] != ',') i++;
                    string token = text.Substring(start, i - start).Trim();
                    decimal number;
                    // Parsing uses the invariant culture, so 2.50 becomes a decimal. A comma never
                    // reaches this point because it splits items, and an empty token, such as one
                    // before a leading comma, is added as an empty string.
                    if (decimal.TryParse(token, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
                        items.Add(number);
                    else
                        items.Add(token);
                }
                // Steps past the comma that ended the item. At the end of the text this ends the
                // loop, so a trailing comma adds no empty item.
                i++;
            }
            return items;
        }
        #endregion
    }
}
