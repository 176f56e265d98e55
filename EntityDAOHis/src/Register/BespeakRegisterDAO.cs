/*
 * Reads and writes appointment records in T_BESPEAK_REGISTER, and the slot counters in
 * T_ARRANAGE_RECORD, through the IDataAccess held in the field data. The insert, update and delete
 * methods walk the rows of the DataSet table "T_BESPEAK_REGISTER" and bind each statement
 * placeholder to a row column through a SqlStruct. The finder methods build joined SELECTs with
 * patient, office, user and mode tables and fill a new DataSet. CancelBespeak cancels a booking by
 * copying it into a second row with CANCELMARK 1 and setting USEMARK -1 on both rows, and
 * GetBespeakRegisterData(Type, No) rejects requests by reading those row counts and marks.
 * UpdateRegisterID, UpdateDiagnoseID, BespeakUpdateDiagnoseID and SelctBespeakRegisterinfo are the
 * methods that do not turn every exception into a LogonException.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Register;

namespace EntityDAO.His.Register
{
	/// <summary>
	/// BespeakRegisterDAO 预约挂号信息数据库操作
	/// </summary>
	public class BespeakRegisterDAO:IEntityDAO
	{
        /// <summary>
        /// Shared by every method that touches the database. Only the second constructor assigns
        /// it, so after the parameterless constructor it stays null.
        /// </summary>
        IDataAccess data; //数据库访问组件

        /// <summary>
        /// Leaves data null. With this constructor, only UpdateRegisterID, UpdateDiagnoseID and
        /// BespeakUpdateDiagnoseID avoid data. Every other method throws NullReferenceException,
        /// and its catch block rethrows that as a LogonException.
        /// </summary>
        public BespeakRegisterDAO()
        {
        }

        /// <summary>
        /// The component passed here is used for every query and statement of this instance,
        /// including the invoice lookup passed on to MaxNumber.
        /// </summary>
        public BespeakRegisterDAO(IDataAccess data)
        {
            this.data = data;
        }

        //插入一条预约挂号记录
        public void insertEntity(DataSet entityData)
        {
            // One SqlStruct is built once and reused for each row of the table
            // "T_BESPEAK_REGISTER". Each ParamField pairs a colon placeholder with the column of
            // the same name, and ExecuteNonQuery receives the row together with that mapping.
            try
            {  
                //
                //定义管理数据库记录的SQL对象
                //
                SqlStruct sqlStruct = new SqlStruct();

                //
                //定义管理SQL语句对象
                //
                sqlStruct.SqlString = "INSERT INTO T_BESPEAK_REGISTER (BESPEAKID,DIAGNOSEID,BESPEAKOFFICEID,BESPEAKDOCTORID,BESPEAKMODE,OPERATEDATE,USEMARK,BESPEAKDATE,BESPEAKMONEY,CANCELMARK,INVOICEID,OVERTYPETIMES,CASHDEFRAY,ACCOUNTDEFRAY,DISCOUNTDEFRAY,OPERATORID) " +
                    "values (:BESPEAKID,:DIAGNOSEID,:BESPEAKOFFICEID,:BESPEAKDOCTORID,:BESPEAKMODE,:OPERATEDATE,:USEMARK,:BESPEAKDATE,:BESPEAKMONEY,:CANCELMARK,:INVOICEID,:OVERTYPETIMES,:CASHDEFRAY,:ACCOUNTDEFRAY,:DISCOUNTDEFRAY,:OPERATORID)";

                //
                //定义管理SQL语句中的字段
                //
                sqlStruct.ParamFields = new ParamField[16];

                // The array has 16 slots, one per column in the INSERT list. Adding a column means
                // changing the SQL text, the array size and the entries together, or the statement
                // and its bindings drift apart.
                sqlStruct.ParamFields[0] = new ParamField(":BESPEAKID","BESPEAKID");
                sqlStruct.ParamFields[1] = new ParamField(":DIAGNOSEID","DIAGNOSEID");
                sqlStruct.ParamFields[2] = new ParamField(":BESPEAKOFFICEID","BESPEAKOFFICEID");
                sqlStruct.ParamFields[3] = new ParamField(":BESPEAKDOCTORID","BESPEAKDOCTORID");
                sqlStruct.ParamFields[4] = new ParamField(":BESPEAKMODE","BESPEAKMODE");
                sqlStruct.ParamFields[5] = new ParamField(":OPERATEDATE","OPERATEDATE");
                sqlStruct.ParamFields[6] = new ParamField(":USEMARK","USEMARK");
                sqlStruct.ParamFields[7] = new ParamField(":BESPEAKDATE","BESPEAKDATE");
                sqlStruct.ParamFields[8] = new ParamField(":BESPEAKMONEY","BESPEAKMONEY");
                sqlStruct.ParamFields[9] = new ParamField(":CANCELMARK","CANCELMARK");
                sqlStruct.ParamFields[10] = new ParamField(":INVOICEID","INVOICEID");
                sqlStruct.ParamFields[11] = new ParamField(":OVERTYPETIMES","OVERTYPETIMES");
                sqlStruct.ParamFields[12] = new ParamField(":CASHDEFRAY","CASHDEFRAY");
                sqlStruct.ParamFields[13] = new ParamField(":ACCOUNTDEFRAY", "ACCOUNTDEFRAY");
                sqlStruct.ParamFields[14] = new ParamField(":DISCOUNTDEFRAY", "DISCOUNTDEFRAY");
                sqlStruct.ParamFields[15] = new ParamField(":OPERATORID", "OPERATORID");

                //
                //执行插入数据库记录
                //
                int res;

                // The table is looked up by name. If the DataSet has no table with that name, the
                // indexer returns null and the foreach throws, which surfaces as a LogonException.
                // An empty table writes nothing and raises no error.
                foreach( DataRow dr in entityData.Tables["T_BESPEAK_REGISTER"].Rows)
                {
                    res = data.ExecuteNonQuery(dr,sqlStruct);
                    // A result of 0 means no row was written, and the loop stops there. Rows
                    // already written for earlier DataRows are not undone by this method, so a
                    // failure on the third row leaves the first two in the table.
                    if(res == 0)
                    {
                        throw new Exception("数据插入失败！");
                    }
                }
                
            }
            catch(Exception e)
            {
                // Every failure, including the "no row affected" exception above, is rethrown as a
                // LogonException carrying the original message and the original exception as inner
                // exception.
                throw new LogonException(e.Message,e);
            }
        }

        //更新一条预约挂号记录
        public void updateEntity(DataSet entityData)
        {
            // Both BESPEAKID and CANCELMARK appear in the WHERE clause, so an update touches only
            // the original row (CANCELMARK 0) or only the cancellation copy (CANCELMARK 1),
            // whichever the DataRow carries. Neither key column is in the SET list, so they cannot
            // be changed through this method.
            try
            {  
                //
                //定义管理数据库记录的SQL对象
                //
                SqlStruct sqlStruct = new SqlStruct();

                //
                //定义管理SQL语句对象
                //
                sqlStruct.SqlString = "UPDATE T_BESPEAK_REGISTER SET DIAGNOSEID=:DIAGNOSEID,BESPEAKOFFICEID=:BESPEAKOFFICEID,BESPEAKDOCTORID=:BESPEAKDOCTORID,BESPEAKMODE=:BESPEAKMODE,OPERATEDATE=:OPERATEDATE,USEMARK=:USEMARK,BESPEAKDATE=:BESPEAKDATE,BESPEAKMONEY=:BESPEAKMONEY,INVOICEID=:INVOICEID,OVERTYPETIMES=:OVERTYPETIMES,CASHDEFRAY=:CASHDEFRAY,ACCOUNTDEFRAY=:ACCOUNTDEFRAY,DISCOUNTDEFRAY=:DISCOUNTDEFRAY,OPERATORID=:OPERATORID WHERE BESPEAKID=:BESPEAKID AND CANCELMARK=:CANCELMARK";
                
                //
                //定义管理SQL语句中的字段
                //
                sqlStruct.ParamFields = new ParamField[16];

                // The 14 SET columns come first and the two key columns last, matching the order
                // of placeholders in the statement. The array again holds exactly 16 entries.
                sqlStruct.ParamFields[0] = new ParamField(":DIAGNOSEID","DIAGNOSEID");
                sqlStruct.ParamFields[1] = new ParamField(":BESPEAKOFFICEID","BESPEAKOFFICEID");
                sqlStruct.ParamFields[2] = new ParamField(":BESPEAKDOCTORID","BESPEAKDOCTORID");
                sqlStruct.ParamFields[3] = new ParamField(":BESPEAKMODE","BESPEAKMODE");
                sqlStruct.ParamFields[4] = new ParamField(":OPERATEDATE","OPERATEDATE");
                sqlStruct.ParamFields[5] = new ParamField(":USEMARK","USEMARK");
                sqlStruct.ParamFields[6] = new ParamField(":BESPEAKDATE","BESPEAKDATE");
                sqlStruct.ParamFields[7] = new ParamField(":BESPEAKMONEY","BESPEAKMONEY");
                sqlStruct.ParamFields[8] = new ParamField(":INVOICEID","INVOICEID");
                sqlStruct.ParamFields[9] = new ParamField(":OVERTYPETIMES","OVERTYPETIMES");
                sqlStruct.ParamFields[10] = new ParamField(":CASHDEFRAY","CASHDEFRAY");
                sqlStruct.ParamFields[11] = new ParamField(":ACCOUNTDEFRAY", "ACCOUNTDEFRAY");
                sqlStruct.ParamFields[12] = new ParamField(":DISCOUNTDEFRAY", "DISCOUNTDEFRAY");
                sqlStruct.ParamFields[13] = new ParamField(":OPERATORID", "OPERATORID");
                sqlStruct.ParamFields[14] = new ParamField(":BESPEAKID","BESPEAKID");
                sqlStruct.ParamFields[15] = new ParamField(":CANCELMARK", "CANCELMARK");
                
                //
                //执行更新数据库记录
                //
                int res;

                // A DataRow whose BESPEAKID/CANCELMARK pair matches no record affects 0 rows and
                // aborts the loop. Rows later in the table are then not updated, and rows before
                // it keep their changes.
                foreach( DataRow dr in entityData.Tables["T_BESPEAK_REGISTER"].Rows)
                {
                    res = data.ExecuteNonQuery(dr,sqlStruct);
                    if(res == 0)
                    {
                        throw new Exception("数据更新失败！");
                    }
                }
                
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }

        //删除一条预约挂号记录
        public void deleteEntity(DataSet entityData)
        {
            // The pair BESPEAKID plus CANCELMARK selects the row to delete. Deleting a cancelled
            // booking's original row (CANCELMARK 0) leaves its copy with CANCELMARK 1 in the
            // table, and the reverse also holds.
            try
            {  
                //
                //定义管理数据库记录的SQL对象
                //
                SqlStruct sqlStruct = new SqlStruct();

                //
                //定义管理SQL语句对象
                //
                sqlStruct.SqlString = "DELETE T_BESPEAK_REGISTER WHERE BESPEAKID=:BESPEAKID AND CANCELMARK=:CANCELMARK";

                //
                //定义管理SQL语句中的字段
                //
                sqlStruct.ParamFields = new ParamField[2];

                // Only these two columns are read from each DataRow. The other columns of the row
                // play no part in the delete.
                sqlStruct.ParamFields[0] = new ParamField(":BESPEAKID","BESPEAKID");
                sqlStruct.ParamFields[1] = new ParamField(":CANCELMARK","CANCELMARK");

                //
                //执行记录删除
                //
                int res;

                // Same rule as insert and update: a DataRow that deletes nothing stops the loop
                // with an exception, and rows already deleted stay deleted.
                foreach( DataRow dr in entityData.Tables["T_BESPEAK_REGISTER"].Rows)
                {
                    res = data.ExecuteNonQuery(dr,sqlStruct);
                    if(res == 0)
                    {
                        throw new Exception("数据删除失败！");
                    }
                }
                
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }

        //根据预约挂号主键得到预约挂号信息
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // The SELECT inner-joins the register with T_BESPEAK_MODE and T_PATIENT_INFO. A
            // booking whose DIAGNOSEID has no patient row, or whose BESPEAKMODE has no mode row,
            // is not returned, and the DataSet comes back with an empty table.
            try
            {  
                //
                //定义管理数据库记录的SQL对象
                //
                SqlStruct sqlStruct = new SqlStruct();

                //
                //定义数据访问SQL语句
                //
                string strSql = "" ;

                // The key value goes to :BESPEAKID as given, of any object type. CANCELMARK is
                // fixed to 0, so this lookup never returns a cancellation copy.
                QueryParameterCollection parms ;

                //
                //定义要返回数据结果集对象
                //
                BespeakRegisterData BespeakRegisterinfodata = new BespeakRegisterData();

                //
                //设置访问数据库SQL访问语句
                //
                strSql = "SELECT T_BESPEAK_REGISTER.BESPEAKID,T_BESPEAK_REGISTER.DIAGNOSEID,T_BESPEAK_REGISTER.BESPEAKOFFICEID,T_BESPEAK_REGISTER.BESPEAKDOCTORID,T_BESPEAK_REGISTER.BESPEAKMODE,T_BESPEAK_REGISTER.OPERATEDATE,T_BESPEAK_REGISTER.USEMARK,T_BESPEAK_REGISTER.BESPEAKDATE,T_BESPEAK_REGISTER.BESPEAKMONEY,T_BESPEAK_REGISTER.CANCELMARK,T_BESPEAK_REGISTER.INVOICEID,T_BESPEAK_REGISTER.OVERTYPETIMES,T_BESPEAK_REGISTER.CASHDEFRAY,T_BESPEAK_REGISTER.ACCOUNTDEFRAY,T_BESPEAK_REGISTER.DISCOUNTDEFRAY,T_BESPEAK_MODE.BESPEAKMODE,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.IDENTITYCARD,T_PATIENT_INFO.TELEPHONE,T_PATIENT_INFO.ADDRESS,T_BESPEAK_REGISTER.OPERATORID from T_BESPEAK_REGISTER,T_BESPEAK_MODE,T_PATIENT_INFO WHERE T_PATIENT_INFO.DIAGNOSEID=T_BESPEAK_REGISTER.DIAGNOSEID AND T_BESPEAK_REGISTER.BESPEAKMODE=T_BESPEAK_MODE.BESPEAKMODE AND T_BESPEAK_REGISTER.BESPEAKID=:BESPEAKID AND T_BESPEAK_REGISTER.CANCELMARK=:CANCELMARK";

                //
                //定义访问数据库参数
                //
                parms = new QueryParameterCollection(2);
                // The key value is bound to BESPEAKID; CANCELMARK 0 selects the original row.
                parms.Add(":BESPEAKID",strKeyValue);
                parms.Add(":CANCELMARK",0);

                //
                //执行数据访问，返回数据记录
                //
                data.ExecuteDataset(strSql,parms,BespeakRegisterinfodata,"T_BESPEAK_REGISTER");

                //
                //返回要获得的数据
                //
                return BespeakRegisterinfodata;
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }
        //根据预约挂号号得到预约挂号信息
        public DataSet FindByBespeakID(string bespeakId,int cancelMark)
        {
            // Unlike FindByPrimaryKey, the caller chooses cancelMark, and no mode table is joined.
            // Passing 0 returns the original booking and 1 returns the copy that CancelBespeak
            // inserts, so a booking that was never cancelled yields an empty table for 1.
            try
            {
                //
                //定义管理数据库记录的SQL对象
                //
                SqlStruct sqlStruct = new SqlStruct();
                //
                //定义数据访问SQL语句
                //
                string strSql = "" ;
                // The result is filled into a BespeakRegisterData under the table name
                // "T_BESPEAK_REGISTER", the same shape FindByPrimaryKey returns.
                QueryParameterCollection parms ;
                //
                //定义要返回数据结果集对象
                //
                BespeakRegisterData BespeakRegisterinfodata = new BespeakRegisterData();
                //
                //设置访问数据库SQL访问语句
                //
                strSql = @"SELECT T_BESPEAK_REGISTER.BESPEAKID,T_BESPEAK_REGISTER.DIAGNOSEID,T_BESPEAK_REGISTER.BESPEAKOFFICEID,
                        T_BESPEAK_REGISTER.BESPEAKDOCTORID,T_BESPEAK_REGISTER.BESPEAKMODE,T_BESPEAK_REGISTER.OPERATEDATE,T_BESPEAK_REGISTER.USEMARK,
                        T_BESPEAK_REGISTER.BESPEAKDATE,T_BESPEAK_REGISTER.BESPEAKMONEY,T_BESPEAK_REGISTER.CANCELMARK,T_BESPEAK_REGISTER.INVOICEID,
                        T_BESPEAK_REGISTER.OVERTYPETIMES,T_BESPEAK_REGISTER.CASHDEFRAY,T_BESPEAK_REGISTER.ACCOUNTDEFRAY,
                        T_BESPEAK_REGISTER.DISCOUNTDEFRAY,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,
                        T_PATIENT_INFO.IDENTITYCARD,T_PATIENT_INFO.TELEPHONE,T_PATIENT_INFO.ADDRESS,T_BESPEAK_REGISTER.OPERATORID 
                        from T_BESPEAK_REGISTER,T_PATIENT_INFO WHERE T_PATIENT_INFO.DIAGNOSEID=T_BESPEAK_REGISTER.DIAGNOSEID 
                        AND  BESPEAKID=:BESPEAKID AND CANCELMARK=:CANCELMARK";
                //
                //定义访问数据库参数
                //
                parms = new QueryParameterCollection(2);

                // bespeakId is bound as given, without the zero padding to ten characters that
                // GetBespeakRegisterData applies for booking-number searches.
                parms.Add(":BESPEAKID",bespeakId);
                parms.Add(":CANCELMARK",cancelMark);
                //
                //执行数据访问，返回数据记录
                //
                data.ExecuteDataset(strSql,parms,BespeakRegisterinfodata,"T_BESPEAK_REGISTER");
                //
                //返回要获得的数据
                //
                return BespeakRegisterinfodata;
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }

        /// <summary>
        /// No USEMARK or CANCELMARK filter is applied. Every booking of the patient comes back,
        /// including used ones, cancelled originals and their CANCELMARK 1 copies.
        /// </summary>
        public DataSet FindByDiagnoseID(string DiagnoseID)
        {
            try
            {
                //
                //定义管理数据库记录的SQL对象
                //
                SqlStruct sqlStruct = new SqlStruct();
                //
                //定义数据访问SQL语句
                //
                string strSql = "" ;
                QueryParameterCollection parms ;
                //
                //定义要返回数据结果集对象
                //
                BespeakRegisterData BespeakRegisterinfodata = new BespeakRegisterData();
                //
                //设置访问数据库SQL访问语句
                //
                strSql = @"SELECT T_BESPEAK_REGISTER.BESPEAKID,T_BESPEAK_REGISTER.DIAGNOSEID,T_BESPEAK_REGISTER.BESPEAKOFFICEID,
                        T_BESPEAK_REGISTER.BESPEAKDOCTORID,T_BESPEAK_REGISTER.BESPEAKMODE,T_BESPEAK_REGISTER.OPERATEDATE,T_BESPEAK_REGISTER.USEMARK,
                        T_BESPEAK_REGISTER.BESPEAKDATE,T_BESPEAK_REGISTER.BESPEAKMONEY,T_BESPEAK_REGISTER.CANCELMARK,T_BESPEAK_REGISTER.INVOICEID,
                        T_BESPEAK_REGISTER.OVERTYPETIMES,T_BESPEAK_REGISTER.CASHDEFRAY,T_BESPEAK_REGISTER.ACCOUNTDEFRAY,
                        T_BESPEAK_REGISTER.DISCOUNTDEFRAY,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,
                        T_PATIENT_INFO.IDENTITYCARD,T_PATIENT_INFO.TELEPHONE,T_PATIENT_INFO.ADDRESS,T_BESPEAK_REGISTER.OPERATORID 
                        from T_BESPEAK_REGISTER,T_PATIENT_INFO WHERE T_PATIENT_INFO.DIAGNOSEID=T_BESPEAK_REGISTER.DIAGNOSEID 
                        AND  T_BESPEAK_REGISTER.DIAGNOSEID=:DIAGNOSEID";
                //
                //定义访问数据库参数
                //
                parms = new QueryParameterCollection(2);

                // Only one parameter is added. The WHERE clause compares the register's DIAGNOSEID
                // after the join on the same column.
                parms.Add(":DIAGNOSEID",DiagnoseID);
                //
                //执行数据访问，返回数据记录
                //
                data.ExecuteDataset(strSql,parms,BespeakRegisterinfodata,"T_BESPEAK_REGISTER");
                //
                //返回要获得的数据
                //
                return BespeakRegisterinfodata;
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }
        //获得当前发票单据号
        public string GetCurrentInvoiceNumber(string OperatorNo, string InvoiceType,ref int RemainNumber)
        {
            // The result comes entirely from MaxNumber.GetMaxInvoiceID, which receives this
            // instance's data component, the operator and invoice type, and true. RemainNumber is
            // passed by ref, so whatever the callee stores there reaches the caller.
            try
            {
                // Any exception from the helper is rewrapped as a LogonException like the other
                // database methods.
                return MaxNumber.GetMaxInvoiceID(data, OperatorNo, InvoiceType, true, ref RemainNumber);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }

        //获取挂号表中的条码号
        public void UpdateRegisterID(DataSet entityData)
        {  
            //
            //获取挂号的最大条码
            //
            string MaxRegisterID;
            // Works on the first table of the DataSet whatever its name, and changes rows in
            // memory only. Each row gets its own value from MaxNumber.GetMaxBespeakID, so three
            // rows make three calls. Nothing is written to the database here; the new keys reach
            // it only when the DataSet is later saved. A DataSet with no tables makes Tables[0]
            // throw, and that exception is not wrapped.
            foreach (DataRow row in entityData.Tables[0].Rows)
            {
                MaxRegisterID = MaxNumber.GetMaxBespeakID();
                // BeginEdit/EndEdit group the change, so the row raises its change events once, at
                // EndEdit, with the new BESPEAKID already in place.
                row.BeginEdit();
                row["BESPEAKID"] = MaxRegisterID.ToString();
                row.EndEdit();
            }
        }

        //获取诊断主键
        public void  UpdateDiagnoseID(DataSet bespeakregisterinfodata, DataSet patientInfoData)
        {
            //
            //挂号时的诊断主键
            //
            string Diagnoseid;
            // For each patient row, a new diagnose key is taken from MaxNumber.GetMaxDiagnoseID,
            // written to the patient row and copied to every booking row in the first table with
            // the same PATIENTNAME. Matching is by name alone. If two patient rows are both named
            // the same, the first gets key d1 and the second key d2, and all bookings under that
            // name end with d2. Like UpdateRegisterID, this changes only in-memory rows.
            DataRow[] row=null;
            foreach (DataRow rrow in patientInfoData.Tables[0].Rows)
            {
                Diagnoseid = MaxNumber.GetMaxDiagnoseID();
                rrow.BeginEdit();
                rrow["DIAGNOSEID"] = Diagnoseid;
                rrow.EndEdit();
                // DataTable.Select evaluates the filter against the booking table, so that table
                // must have a PATIENTNAME column.
                row = bespeakregisterinfodata.Tables[0].Select("PATIENTNAME = '" + rrow["PATIENTNAME"].ToString() + "'");
                // A patient with no matching booking still keeps the new key assigned above.
                if (row.Length > 0)
                {
                    foreach (DataRow erow in row)
                    {
                        erow.BeginEdit();
                        erow["DIAGNOSEID"] = Diagnoseid;
                        erow.EndEdit();
                    }
                }
            }
        }

        //获取没有退约过的预约记录
        public DataSet GetBespeakRegisterData()
        {
            // Returns bookings with USEMARK 0 and CANCELMARK 0, joined to office name, doctor user
            // name and patient details, newest BESPEAKDATE first. Because of the inner joins, a
            // booking whose office, doctor or patient row is missing is left out.
            string strsql = "";
            try
            {
                DataSet bespeakRegisterData = new DataSet();
                // Cancelled bookings drop out on both conditions: CancelBespeak sets the
                // original's USEMARK to -1 and gives the copy CANCELMARK 1.
                strsql = "SELECT A.*,C.OFFICE,D.USERNAME,E.PATIENTNAME,E.SEX,E.IDENTITYCARD,E.TELEPHONE,E.ADDRESS FROM T_BESPEAK_REGISTER A,T_OFFICE C,T_USERS D,T_PATIENT_INFO E WHERE A.USEMARK = 0 AND A.CANCELMARK = 0 AND A.BESPEAKOFFICEID = C.OFFICEID AND A.BESPEAKDOCTORID = D.USERID AND A.DIAGNOSEID = E.DIAGNOSEID ORDER BY BESPEAKDATE DESC";
                data.ExecuteDataset(strsql,bespeakRegisterData,"T_BESPEAK_REGISTER");
                return bespeakRegisterData;
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }
        /// <summary>
        /// Same filter and joins as the parameterless overload, plus BESPEAKDATE &gt;= dateTime.
        /// The time of day in dateTime counts: passing 10:30 skips that day's 09:00 bookings.
        /// </summary>
        public DataSet GetBespeakRegisterData(DateTime dateTime)
        {
            string strsql = "";
            try
            {
                DataSet bespeakRegisterData = new DataSet();
                strsql = "SELECT A.*,C.OFFICE,D.USERNAME,E.PATIENTNAME,E.SEX,E.IDENTITYCARD,E.TELEPHONE,E.ADDRESS FROM T_BESPEAK_REGISTER A,T_OFFICE C,T_USERS D,T_PATIENT_INFO E WHERE A.USEMARK = '0' AND A.CANCELMARK =0  AND A.BESPEAKOFFICEID = C.OFFICEID AND A.BESPEAKDOCTORID = D.USERID AND A.DIAGNOSEID = E.DIAGNOSEID AND BESPEAKDATE >= @BESPEAKDATE ORDER BY BESPEAKDATE DESC";
                // The one parameter bound here is the lower date limit.
                QueryParameterCollection parms = new QueryParameterCollection(1);
                parms.Add("@BESPEAKDATE",dateTime);
                data.ExecuteDataset(strsql,parms,bespeakRegisterData,"T_BESPEAK_REGISTER");
                return bespeakRegisterData;
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }

        }
        //根据类型和编号获取预约人的信息
        //Type ： 退约方式 编号 BeSpeakNo 预约单号 InvoiceNo 发票单号 PatientName 姓名 IdCard 身份证
        public DataSet GetBespeakRegisterData(string Type,string No)
        {
            // Finds the rows a cancellation request refers to and applies the cancellation checks.
            // The Type string picks the filter. "BeSpeakNo" and "InvoiceNo" left-pad No with '0'
            // to ten characters and upper-case it, so "123" becomes "0000000123". PadLeft never
            // shortens, so longer values pass unchanged. "PATIENTNAME" and "IDCARD" compare
            // upper-cased values. Any other Type adds no filter, so every joined booking is
            // returned.
            string strsql = "";
            try
            {
                BespeakRegisterData bespeakRegisterData = new BespeakRegisterData();
                QueryParameterCollection parms = new QueryParameterCollection(1);
                strsql = "SELECT A.*,C.OFFICE,D.USERNAME,E.PATIENTNAME,E.SEX,E.IDENTITYCARD,E.TELEPHONE,E.ADDRESS FROM T_BESPEAK_REGISTER A,T_OFFICE C,T_USERS D,T_PATIENT_INFO E WHERE A.BESPEAKOFFICEID = C.OFFICEID AND A.BESPEAKDOCTORID = D.USERID AND A.DIAGNOSEID = E.DIAGNOSEID ";
                // The comparisons are exact and case-sensitive, so only these four spellings
                // select a branch.
                if(Type == "BeSpeakNo")
                {
                    // A null No throws here on PadLeft, and the exception comes back as a
                    // LogonException. The name and card branches instead map null to an empty
                    // string.
                    No = No.PadLeft(10,'0');
                    strsql = strsql + " AND A.BESPEAKID = @NO";
                    parms.Add("@NO", No.ToUpper());
                }
                else if(Type == "InvoiceNo")
                {
                    No = No.PadLeft(10,'0');
                    strsql = strsql + " AND A.INVOICEID = @NO";
                    parms.Add("@NO", No.ToUpper());
                }
                else if(Type == "PATIENTNAME")
                {
                    // UPPER on the column and ToUpper on the value make the name match ignore
                    // letter case.
                    strsql = strsql + " AND UPPER(E.PATIENTNAME)=@NO";
                    parms.Add("@NO", (No ?? string.Empty).ToUpper());
                }
                else if(Type=="IDCARD")
                {
                    strsql = strsql + " AND UPPER(E.IDENTITYCARD)=@NO";
                    parms.Add("@NO", (No ?? string.Empty).ToUpper());
                }
                // Upper-cases the statement text only. Bound parameter values keep the case they
                // were given above.
                strsql = strsql.ToUpper();
                data.ExecuteDataset(strsql,parms,bespeakRegisterData,"T_BESPEAK_REGISTER");
                // A single row is the never-cancelled case. It is rejected only when USEMARK reads
                // "1", meaning the booking was already used. A row with USEMARK 0 or -1 is
                // returned as is.
                if(bespeakRegisterData.Tables[0].Rows.Count == 1)
                {
                    if(bespeakRegisterData.Tables[0].Rows[0]["USEMARK"].ToString() == "1")
                    {
                        // This LogonException is caught by the method's own catch and wrapped in
                        // another LogonException with the same message, so callers see it as the
                        // inner exception.
                        throw new LogonException("该预约号已经使用，不能退约！");
                    }
                }
                else if(bespeakRegisterData.Tables[0].Rows.Count > 1)
                {
                     // For a booking or invoice number, more than one row means CancelBespeak has
                     // already run: its copy shares BESPEAKID and INVOICEID with the original.
                     // That case is rejected as already cancelled.
                     if(Type == "BeSpeakNo" || Type == "InvoiceNo")
                     {
                        throw new LogonException("该预约号已经退约，不能再次退约！");
                     }
                    else
                     {
                         // For name or card searches, several rows can belong to different
                         // bookings. Rows with USEMARK -1 (cancelled) or 1 (used) are collected
                         // first.
                         System.Collections.ArrayList al = new System.Collections.ArrayList();
                         foreach(DataRow dr in bespeakRegisterData.Tables[0].Rows)
                         {
                             // Convert.ToInt32 requires USEMARK to be numeric in every row. A
                             // non-numeric value throws and is returned as a LogonException.
                             if(Convert.ToInt32(dr["USEMARK"]) == -1 || Convert.ToInt32(dr["USEMARK"]) == 1)
                             {
                                 al.Add(dr);
                             }
                         }
                         // Worked case: marks 0, -1 and 1 give two collected rows out of three.
                         // That is not all of them, so the two are removed and one row with
                         // USEMARK 0 is returned. If all three were -1 or 1, the request is
                         // rejected.
                         if(al.Count == bespeakRegisterData.Tables[0].Rows.Count)
                         {
                             throw new LogonException("该预约人的预约记录已经退约或者预约号已经使用，不能退约！");
                         }
                         else
                         {
                             // Rows.Remove detaches the rows from the table entirely rather than
                             // marking them Deleted, so a later save of this DataSet does not
                             // delete them from the database.
                             for(int i = 0; i < al.Count; i++)
                             {
                                 bespeakRegisterData.Tables[0].Rows.Remove((DataRow)al[i]);
                             }
                        }
                     }
                }
                // No rows at all is not an error: an empty table is returned and the caller must
                // handle it.
                return bespeakRegisterData;
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }

        //退约功能
        public void CancelBespeak(string BespeakID)
        {
            // Cancels a booking in four statements. Count the rows with this BESPEAKID. Count
            // those with USEMARK 1. Insert a copy of each such row with USEMARK -1 and CANCELMARK
            // 1. Then set USEMARK -1 on every row with this BESPEAKID. A booking that started as
            // one row with marks 0/0 ends as two rows, 0/-1 and 1/-1 for CANCELMARK/USEMARK. An
            // unknown BESPEAKID passes both checks, copies nothing and updates nothing, with no
            // error.
            string strsql = "";
            try
            {
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add("@BESPEAKID", BespeakID);
                strsql = "SELECT COUNT(*) FROM T_BESPEAK_REGISTER WHERE BESPEAKID = @BESPEAKID";
                int re = Convert.ToInt32(data.ExecuteScalar(strsql, parameters));
                // A count of exactly 2 is read as "already cancelled", because a cancelled booking
                // has its original plus one copy.
                if(re == 2)
                {
                    throw new LogonException("该预约号已经退约，不能再次退约！");
                }
                parameters = new QueryParameterCollection(1);
                parameters.Add("@BESPEAKID", BespeakID);
                // Only the original row can have USEMARK 1 here, since a copy would already have
                // failed the first check. A count of 1 means the booking was used and cannot be
                // cancelled.
                strsql = "SELECT COUNT(*) FROM T_BESPEAK_REGISTER WHERE BESPEAKID = @BESPEAKID AND USEMARK = 1";
                re = Convert.ToInt32(data.ExecuteScalar(strsql, parameters));
                if(re == 1)
                {
                    throw new LogonException("该预约号已经使用，不能退约！");
                }
                // The copy keeps every column of the source row except USEMARK, forced to -1, and
                // CANCELMARK, forced to 1. That gives the second row that the count check and the
                // CANCELMARK filters elsewhere look for.
                strsql="INSERT INTO T_BESPEAK_REGISTER(BESPEAKID,DIAGNOSEID,BESPEAKOFFICEID,BESPEAKDOCTORID,BESPEAKMODE,OPERATEDATE,USEMARK,BESPEAKDATE,BESPEAKMONEY,CANCELMARK,INVOICEID,OVERTYPETIMES,CASHDEFRAY,ACCOUNTDEFRAY,DISCOUNTDEFRAY,OPERATORID) "+
                  " SELECT BESPEAKID,DIAGNOSEID,BESPEAKOFFICEID,BESPEAKDOCTORID,BESPEAKMODE,OPERATEDATE,-1 AS USEMARK,BESPEAKDATE,BESPEAKMONEY,1 AS CANCELMARK,INVOICEID,OVERTYPETIMES,CASHDEFRAY,ACCOUNTDEFRAY,DISCOUNTDEFRAY,OPERATORID "+
                  " FROM T_BESPEAK_REGISTER " +
                  " WHERE BESPEAKID = @BESPEAKID";

                parameters = new QueryParameterCollection(1);
                parameters.Add("@BESPEAKID", BespeakID);
                // The affected-row counts of this insert and the following update are not checked.
                // The four statements are separate calls, so if the update fails after the insert
                // succeeded, the copy exists while the original keeps its old USEMARK.
                this.data.ExecuteNonQuery(strsql, parameters);

                // Applies to every row with this BESPEAKID, which at this point includes the copy
                // just inserted. The copy already has -1, so only the original changes.
                strsql = "UPDATE T_BESPEAK_REGISTER SET USEMARK = -1 WHERE BESPEAKID = @BESPEAKID";
                parameters = new QueryParameterCollection(1);
                parameters.Add("@BESPEAKID", BespeakID);
                this.data.ExecuteNonQuery(strsql, parameters);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }
        /// <summary>
        /// 得到treeView显示节点值
        /// </summary>
        public DataSet GetTreeViewNodes()
        {
            // Returns every OFFICE value from T_OFFICE, without filter or ordering, in a table
            // named "T_OFFICE".
            string strsql = "";
            try
            {
                DataSet bespeakRegisterViewData = new DataSet();
                strsql = "SELECT OFFICE FROM T_OFFICE";
                data.ExecuteDataset(strsql,bespeakRegisterViewData,"T_OFFICE");
                return bespeakRegisterViewData;
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }
        //更新对象的使用标志
        public void UpdateUseMark(string BespeakID)
        {
            // Sets USEMARK 1 on every row with this BESPEAKID, including a cancellation copy if
            // one exists. The affected count is ignored, so an unknown ID changes nothing and
            // raises no error.
            string sqlString = "";

            try
            {
                sqlString = "UPDATE T_BESPEAK_REGISTER SET USEMARK = 1 WHERE BESPEAKID =:BESPEAKID";

                QueryParameterCollection parameters = new QueryParameterCollection(1);

                parameters.Add(":BESPEAKID",BespeakID);

                data.ExecuteNonQuery(sqlString,parameters);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }

        public void UpdateUseMarkByDiagnoseID(string diagnoseID)
        {
            // Marks every booking of the patient as used in one statement, whatever its date,
            // CANCELMARK or current USEMARK. That includes cancelled rows with USEMARK -1.
            string sqlString = "";

            try
            {
                sqlString = "UPDATE T_BESPEAK_REGISTER SET USEMARK = 1 WHERE DIAGNOSEID =:DIAGNOSEID";

                QueryParameterCollection parameters = new QueryParameterCollection(1);

                parameters.Add(":DIAGNOSEID",diagnoseID);

                data.ExecuteNonQuery(sqlString,parameters);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }
        //获得对应预约ID的所有预约信息
        public DataSet FindAll(string  bespeakId)
        {
            // Returns every row with this BESPEAKID, both the original and any cancellation copy,
            // joined with office, doctor, patient (including AGE) and booking mode details. Inner
            // joins drop a row whose office, doctor, patient or mode is missing.
            try
            {
                string strSql = "" ;
                QueryParameterCollection parms = new QueryParameterCollection();
                DataSet bespeakRegisterinfodata = new DataSet();
                // Both A.* and the F columns bring columns named BESPEAKMONEY and BESPEAKMODE into
                // the result.
                strSql = "SELECT A.*,C.OFFICE,D.USERNAME,E.PATIENTNAME,E.SEX,E.IDENTITYCARD,E.TELEPHONE,E.ADDRESS,F.BESPEAKMONEY,F.BESPEAKMODE,E.AGE FROM T_BESPEAK_REGISTER A,T_OFFICE C,T_USERS D,T_PATIENT_INFO E,T_BESPEAK_MODE F WHERE A.BESPEAKOFFICEID = C.OFFICEID AND A.BESPEAKDOCTORID = D.USERID AND A.DIAGNOSEID = E.DIAGNOSEID AND A.BESPEAKMODE = F.BESPEAKMODE AND BESPEAKID = :BESPEAKID";

                parms.Add(":BESPEAKID",bespeakId);
                data.ExecuteDataset(strSql,parms,bespeakRegisterinfodata);
                return bespeakRegisterinfodata;
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }

        /// <summary>
        /// 获得所有预约信息
        /// </summary>
        public DataSet FindAllBespeakRegData()
        {
            // Lists every booking with USEMARK 0 together with patient, doctor and office names,
            // plus the WORKTYPE of any schedule row for the same office, doctor and calendar day.
            // Because that is a LEFT JOIN, a booking with no schedule row still appears, with
            // WORKTYPE null. A booking that matches two schedule rows on the same day, for example
            // two work types, appears twice. Rows are ordered by OPERATEDATE, newest first.
            try
            {
                string strSql = "" ;
                DataSet bespeakMode = new DataSet();
                
                 // The inner query has no CANCELMARK filter. Cancelled bookings still drop out,
                 // because cancellation sets USEMARK -1 on both the original and the copy.
                 strSql =  " SELECT T.BESPEAKID,T.BESPEAKDATE,T.OFFICE AS BESPEAKOFFICENAME,T.USERNAME AS BESPEAKDOCTORNAME, "+
                 " T.ADDRESS,T.TELEPHONE,T.IDENTITYCARD,T.SEX,T.PATIENTNAME,A.WORKTYPE "+
                 " FROM "+
                 " ( " +
                 " SELECT B.*,P.*,U.USERNAME,F.OFFICE " +
                 " FROM T_BESPEAK_REGISTER B,T_PATIENT_INFO P,T_USERS U,T_OFFICE F " +
                 " WHERE  B.DIAGNOSEID = P.DIAGNOSEID AND B.BESPEAKDOCTORID = U.USERID " +
                 " AND B.BESPEAKOFFICEID=F.OFFICEID AND B.USEMARK=0 " +
                 " )T LEFT JOIN "+
                 " T_ARRANAGE_RECORD A ON T.BESPEAKOFFICEID=A.OFFICEID AND T.BESPEAKDOCTORID=A.DOCTORID AND " +
                 " DATE(T.BESPEAKDATE)=DATE(A.EXECDATE) "+
                 " ORDER BY T.OPERATEDATE DESC " ;
                
                data.ExecuteDataset(strSql,bespeakMode);
                
                return bespeakMode;
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }

        /// <summary>
        /// 获得预约挂号信息
        /// </summary>
        public DataSet FindBespeakRegisterData(DateTime date,int useMark,int cancelMark)
        {
            // Combines BESPEAKDATE >= date with DATE(BESPEAKDATE) equal to date's day. The result
            // runs from date's time of day to the end of that same day: date 10:30 returns that
            // day's bookings from 10:30 on, and nothing from the next day. The caller picks
            // USEMARK and CANCELMARK, and results are sorted by BESPEAKID.
            string strsql = "";
            try
            {
                DataSet bespeakRegisterData = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                strsql = "SELECT A.*,C.OFFICE,D.USERNAME,E.PATIENTNAME,E.SEX,E.IDENTITYCARD,E.TELEPHONE,E.ADDRESS,F.BESPEAKMONEY,F.BESPEAKMODE FROM T_BESPEAK_REGISTER A,T_OFFICE C,T_USERS D,T_PATIENT_INFO E,T_BESPEAK_MODE F WHERE A.BESPEAKOFFICEID = C.OFFICEID AND A.BESPEAKDOCTORID = D.USERID AND A.DIAGNOSEID = E.DIAGNOSEID AND A.BESPEAKMODE = F.BESPEAKMODE AND A.USEMARK = @USEMARK AND A.CANCELMARK = @CANCELMARK AND BESPEAKDATE >= @BESPEAKDATE AND DATE(BESPEAKDATE) = @DATE ORDER BY A.BESPEAKID";
                parameters.Add("@USEMARK",useMark);
                parameters.Add("@CANCELMARK",cancelMark);
                parameters.Add("@BESPEAKDATE",date);
                // date.Date drops the time part so the comparison with DATE(BESPEAKDATE) is made
                // on the calendar day.
                parameters.Add("@DATE",date.Date);
                data.ExecuteDataset(strsql,parameters,bespeakRegisterData);
                return bespeakRegisterData;    
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }

        }

        /// <summary>
        /// 修改排班信息
        /// </summary>
        public DataSet UpdateArranage(DateTime date,string workType,string yyys,string yyks,int bval,int regmax)
        {
            // Chooses one of four statements from bval, regmax and workType. bval and regmax both
            // 0 with a non-empty workType selects the schedule rows for that work type. An empty
            // workType selects all work types for the office, doctor and day. bval and regmax both
            // non-zero updates BESPOKEREMAIN and REGISTMAX. Otherwise only BESPOKEREMAIN is set.
            // For example, bval 0, regmax 5, workType "A" fails the first three tests and sets
            // BESPOKEREMAIN to 0.
            string strsql = "";
            try
            {
                DataSet bespeakRegisterData = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                // workType is tested against string.Empty here and against "" in the next branch.
                // Both are the same empty string, so a non-empty workType never reaches the second
                // branch.
                if(bval == 0 && regmax == 0 && workType!= string.Empty)
                {
                    strsql = " SELECT * FROM T_ARRANAGE_RECORD WHERE OFFICEID=:OFFICEID AND DOCTORID=:DOCTORID AND"+
                              " EXECDATE=:EXECDATE AND WORKTYPE=:WORKTYPE" ;
                }
                else if(workType =="")
                {
                    // This branch has no WORKTYPE condition, so every schedule row of the office,
                    // doctor and date is returned.
                    strsql = " SELECT * FROM T_ARRANAGE_RECORD WHERE OFFICEID=:OFFICEID AND DOCTORID=:DOCTORID AND"+
                              " EXECDATE=:EXECDATE" ;
                }
                else if(bval != 0 && regmax != 0)
                {
                    // The first branch has already handled the case where both values are zero, so
                    // this branch and the else cover the rest: both non-zero here, exactly one
                    // non-zero in the else.
                    strsql = " UPDATE T_ARRANAGE_RECORD SET BESPOKEREMAIN=:BESPOKEREMAIN,REGISTMAX=:REGISTMAX"+
                              " WHERE OFFICEID=:OFFICEID AND DOCTORID=:DOCTORID AND"+
                              " EXECDATE=:EXECDATE AND WORKTYPE=:WORKTYPE" ;
                }
                else
                {
                    // This statement writes bval into BESPOKEREMAIN even when bval is 0 and only
                    // regmax was non-zero.
                    strsql = " UPDATE T_ARRANAGE_RECORD SET BESPOKEREMAIN=:BESPOKEREMAIN"+
                              " WHERE OFFICEID=:OFFICEID AND DOCTORID=:DOCTORID AND"+
                              " EXECDATE=:EXECDATE AND WORKTYPE=:WORKTYPE" ;
                }
                // The same six values are added in every branch, including the ones a branch's
                // statement does not use.
                parameters.Add("@WORKTYPE",workType);
                parameters.Add("@REGISTMAX",regmax);
                parameters.Add("@BESPOKEREMAIN",bval);
                parameters.Add("@EXECDATE",date);
                parameters.Add("@DOCTORID",yyys);
                parameters.Add("@OFFICEID",yyks);
                // Both the queries and the updates are run through ExecuteDataset, and the DataSet
                // it fills is returned in every case.
                data.ExecuteDataset(strsql,parameters,bespeakRegisterData);
                return bespeakRegisterData;       
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }

        }

        /// <summary>
        /// Returns every row with this INVOICEID, with no join and no mark filter. A cancelled
        /// booking therefore gives two rows, because the copy keeps the INVOICEID. The value is
        /// bound as given, without the zero padding of GetBespeakRegisterData.
        /// </summary>
        public DataSet FindBespeakRegisterData(string invoiceID)
        {
            string strsql = "";
            try
            {
                // ExecuteDataset is called without a table name, unlike the earlier finders that
                // name "T_BESPEAK_REGISTER".
                DataSet bespeakRegisterData = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                strsql = "SELECT * FROM T_BESPEAK_REGISTER WHERE INVOICEID = @INVOICEID";
                parameters.Add("@INVOICEID",invoiceID);
                data.ExecuteDataset(strsql,parameters,bespeakRegisterData);
                return bespeakRegisterData; 
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }

        //获取诊断主键
        public void  BespeakUpdateDiagnoseID(DataSet bespeakregisterinfodata, DataSet patientInfoData)
        {
            //
            //挂号时的诊断主键
            //
            string Diagnoseid;
            // Works like UpdateDiagnoseID, but a booking row receives a patient's new key only
            // when both PATIENTNAME and IDENTITYCARD match. Two patients with the same name but
            // different cards therefore keep separate keys on their bookings. Only in-memory rows
            // change, and exceptions are not wrapped.
            DataRow[] row=null;
            foreach (DataRow rrow in patientInfoData.Tables[0].Rows)
            {
                Diagnoseid = MaxNumber.GetMaxDiagnoseID();
                rrow.BeginEdit();
                rrow["DIAGNOSEID"] = Diagnoseid;
                rrow.EndEdit();
                // The booking table must have both PATIENTNAME and IDENTITYCARD columns, or
                // DataTable.Select throws an EvaluateException when it evaluates the filter.
                row = bespeakregisterinfodata.Tables[0].Select("PATIENTNAME = '" + rrow["PATIENTNAME"].ToString() 
                        + "' AND IDENTITYCARD = '" + rrow["IDENTITYCARD"].ToString() + "'");
                if (row.Length > 0)
                {
                    foreach (DataRow erow in row)
                    {
                        erow.BeginEdit();
                        erow["DIAGNOSEID"] = Diagnoseid;
                        erow.EndEdit();
                    }
                }
            }
        }

        //加载预约信息
        public DataSet FindBespeakRegisterData(string officeId,string doctorId,DateTime date,string workType)
        {
            // Returns the open bookings (USEMARK 0, CANCELMARK 0) of one office and doctor on
            // date's calendar day whose time falls inside the chosen work type's hours. T_WORKTYPE
            // is joined by the WORKTYPE filter alone and limits rows through STARTTIME and
            // ENDTIME. With 08:00 to 12:00, a booking at 11:59 is included and one at 12:00 is
            // not.
            string strsql = "";
            try
            {
                DataSet bespeakRegisterData = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                strsql = "SELECT A.*,C.OFFICE,D.USERNAME,E.PATIENTNAME,E.SEX,E.IDENTITYCARD,E.TELEPHONE,E.ADDRESS,F.BESPEAKMONEY,F.BESPEAKMODE FROM T_BESPEAK_REGISTER A,T_OFFICE C,T_USERS D,T_PATIENT_INFO E,T_BESPEAK_MODE F,T_WORKTYPE G WHERE A.BESPEAKOFFICEID = C.OFFICEID AND A.BESPEAKDOCTORID = D.USERID AND A.DIAGNOSEID = E.DIAGNOSEID AND A.BESPEAKMODE = F.BESPEAKMODE AND A.USEMARK = 0 AND A.CANCELMARK = 0 AND DATE(BESPEAKDATE) = @BESPEAKDATE AND G.WORKTYPE = @WORKTYPE "+
                                  " AND TIME(BESPEAKDATE) >= G.STARTTIME AND TIME(BESPEAKDATE) < G.ENDTIME AND A.BESPEAKOFFICEID = @OFFICEID AND A.BESPEAKDOCTORID = @DOCTORID ORDER BY A.BESPEAKID";
                // Only the day of date is used. Any time part the caller passes is dropped.
                parameters.Add("@BESPEAKDATE",date.Date);
                parameters.Add("@WORKTYPE",workType);
                parameters.Add("@OFFICEID",officeId);
                parameters.Add("@DOCTORID",doctorId);
                data.ExecuteDataset(strsql,parameters,bespeakRegisterData);
                return bespeakRegisterData;
            }
            catch(Exception e)
            {

                throw new LogonException(e.Message,e);
            }
        }
        /// <summary>
        /// Moves every row with this BESPEAKID, original and cancellation copy alike, to the new
        /// doctor and office. The schedule counters in T_ARRANAGE_RECORD are not changed here;
        /// UpdateARRANAGERECORD is the method in this class that adjusts BESPOKEREMAIN.
        /// </summary>
        public void UpdateBespeakDoctorByBespeakID(string bespeakID, string doctorID, string officeID)
        {
            // The affected count is ignored, so an unknown BESPEAKID changes nothing without an
            // error.
            string sqlString = "";

            try
            {
                sqlString = "UPDATE T_BESPEAK_REGISTER SET BESPEAKDOCTORID = :BESPEAKDOCTORID,BESPEAKOFFICEID = :BESPEAKOFFICEID WHERE BESPEAKID =:BESPEAKID";

                QueryParameterCollection parameters = new QueryParameterCollection();

                parameters.Add(":BESPEAKDOCTORID",doctorID);
                parameters.Add(":BESPEAKOFFICEID", officeID);
                parameters.Add(":BESPEAKID",bespeakID);

                data.ExecuteNonQuery(sqlString,parameters);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }
        /// <summary>
        /// Lowers BESPOKEREMAIN by one, computed in SQL from the stored value, on the schedule row
        /// matching the office, oldDoctorID, the work type and the day of date.
        /// </summary>
        public void UpdateARRANAGERECORD(int bespokeRemain,string officeID,string oldDoctorID,string doctorID,string worktype,DateTime date)
        {
            string sqlString = "";

            try
            {
                sqlString = "UPDATE T_ARRANAGE_RECORD SET BESPOKEREMAIN = BESPOKEREMAIN - 1 WHERE OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND WORKTYPE=@WORKTYPE AND EXECDATE=@EXECDATE";

                QueryParameterCollection parameters = new QueryParameterCollection();

                parameters.Add("@BESPOKEREMAIN",bespokeRemain);
                parameters.Add("@OFFICEID",officeID);
                parameters.Add("@DOCTORID",oldDoctorID);
                parameters.Add("@WORKTYPE",worktype);
                // Only the calendar day of date is bound, so the time part plays no role in
                // picking the schedule row.
                parameters.Add("@EXECDATE",date.Date);
                data.ExecuteNonQuery(sqlString,parameters);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }
        /// <summary>
        /// 根据诊断编号查询就诊卡预约记录
        /// </summary>
        /// <param name="diagnoseID">诊断编号</param>
        /// <returns>就诊卡预约记录</returns>
        public DataSet FindCardBespeakRegByDiagnoseID(string diagnoseID)
        {
            // Returns a patient's open bookings whose BESPEAKID starts with 'C', joined to
            // register type, office and doctor. EXAMINEMONEY is computed as the register type's
            // amount plus the doctor's amount. For example, 5 plus 3 gives 8 in the result column.
            string strSql = string.Empty;
            string chgType = string.Empty;
            DataSet cardData = new DataSet();
            try
            {
                // BESPEAKMODE is compared with REGISTERTYPEID cast to text. The cast target is
                // VarCHAR(20) for Oracle and CHAR(20) for any other database type.
                if (data.DatabaseType == DatabaseType.Oracle)
                {
                    chgType = @"VarCHAR(20)";
                }
                else
                {
                    chgType = @"CHAR(20)";
                }
                // The LIKE 'C%' prefix and USEMARK = 0 are fixed in the text. Only the diagnose ID
                // is bound as a parameter.
                strSql = @" SELECT T_REGISTER_TYPE.EXAMINEMONEY + T_USERS.EXAMINEMONEY AS EXAMINEMONEY,T_BESPEAK_REGISTER.*,T_REGISTER_TYPE.*,T_OFFICE.OFFICE AS BESPEAKOFFICE,T_USERS.USERNAME AS BESPEAKDOCTOR,T_OFFICE.OFFICEADDRESS " +
                         " FROM T_BESPEAK_REGISTER,T_REGISTER_TYPE,T_OFFICE,T_USERS " +
                         " WHERE T_BESPEAK_REGISTER.DIAGNOSEID = :DIAGNOSEID AND T_BESPEAK_REGISTER.BESPEAKMODE = CAST(T_REGISTER_TYPE.REGISTERTYPEID AS " + chgType + ") " +
                         " AND T_BESPEAK_REGISTER.BESPEAKOFFICEID = T_OFFICE.OFFICEID  AND T_BESPEAK_REGISTER.BESPEAKDOCTORID = T_USERS.USERID" +
                         " AND T_BESPEAK_REGISTER.BESPEAKID LIKE 'C%' AND T_BESPEAK_REGISTER.USEMARK = 0";
                QueryParameterCollection spcoll = new QueryParameterCollection(1);
                spcoll.Add(":DIAGNOSEID",diagnoseID);
                data.ExecuteDataset(strSql,spcoll,cardData);
                return cardData;
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }


        /// <summary>
        /// Same result shape as FindBespeakRegisterData(date, useMark, cancelMark), filtered by the
        /// patient's IDENTITYCARD. The same-day clause depends on the database type. SqlServer uses
        /// DATE(), Oracle truncates via to_char/to_date, and any other type adds no day clause, so
        /// results then include every booking from date onward, not just that day.
        /// </summary>
        public DataSet FindAllByIdentityCard(string identityCard,DateTime date,int useMark,int cancelMark)
        {
            string strsql = "";
            try
            {
                string date2 = "";
                DataSet bespeakRegisterData = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                // date2 stays empty unless the type is SqlServer or Oracle. The @DATE parameter is
                // added in every case, even when no clause uses it.
                if (this.data.DatabaseType == DatabaseType.SqlServer)
                {
                    date2 = " AND DATE(BESPEAKDATE) = @DATE";
                }
                else if (this.data.DatabaseType == DatabaseType.Oracle)
                {
                    // to_char with 'yyyy-MM-dd' drops the time, and to_date turns it back into a
                    // date at midnight, so the comparison is made on the day alone.
                    date2 = " AND to_date(to_char(BESPEAKDATE,'yyyy-MM-dd'),'yyyy-MM-dd HH24:mi:ss') = @\"DATE\"";
                }
                strsql = "SELECT A.*,C.OFFICE,D.USERNAME,E.PATIENTNAME,E.SEX,E.IDENTITYCARD,E.TELEPHONE,E.ADDRESS,F.BESPEAKMONEY,F.BESPEAKMODE FROM T_BESPEAK_REGISTER A,T_OFFICE C,T_USERS D,T_PATIENT_INFO E,T_BESPEAK_MODE F WHERE A.BESPEAKOFFICEID = C.OFFICEID AND A.BESPEAKDOCTORID = D.USERID AND A.DIAGNOSEID = E.DIAGNOSEID AND A.BESPEAKMODE = F.BESPEAKMODE AND A.USEMARK = @USEMARK AND A.CANCELMARK = @CANCELMARK AND BESPEAKDATE >= @BESPEAKDATE AND E.IDENTITYCARD=@IDENTITYCARD" + date2 + " ORDER BY A.BESPEAKID";
                parameters.Add("@USEMARK", useMark);
                parameters.Add("@CANCELMARK", cancelMark);
                parameters.Add("@BESPEAKDATE", date);
                parameters.Add("@IDENTITYCARD",identityCard);
                parameters.Add("@DATE", date.Date);
                data.ExecuteDataset(strsql, parameters, bespeakRegisterData);
                return bespeakRegisterData;

            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same as FindAllByIdentityCard, but filtered by the patient's DIAGNOSEID, with the same
        /// per-database day clause and the same lack of a day limit for other database types.
        /// </summary>
        public DataSet FindAllByDiagnoseID(string diagnoseID, DateTime date, int useMark, int cancelMark)
        {
            string strsql = "";
            try
            {
                string date2 = "";
                DataSet bespeakRegisterData = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(5);
                if (this.data.DatabaseType == DatabaseType.SqlServer)
                {
                    date2 = " AND DATE(BESPEAKDATE) = @DATE";
                }
                else if (this.data.DatabaseType == DatabaseType.Oracle)
                {
                    date2 = " AND to_date(to_char(BESPEAKDATE,'yyyy-MM-dd'),'yyyy-MM-dd HH24:mi:ss') = @\"DATE\"";
                }
                strsql = "SELECT A.*,C.OFFICE,D.USERNAME,E.PATIENTNAME,E.SEX,E.IDENTITYCARD,E.TELEPHONE,E.ADDRESS,F.BESPEAKMONEY,F.BESPEAKMODE FROM T_BESPEAK_REGISTER A,T_OFFICE C,T_USERS D,T_PATIENT_INFO E,T_BESPEAK_MODE F WHERE A.BESPEAKOFFICEID = C.OFFICEID AND A.BESPEAKDOCTORID = D.USERID AND A.DIAGNOSEID = E.DIAGNOSEID AND A.BESPEAKMODE = F.BESPEAKMODE AND A.USEMARK = @USEMARK AND A.CANCELMARK = @CANCELMARK AND BESPEAKDATE >= @BESPEAKDATE AND E.DIAGNOSEID=@DIAGNOSEID" + date2 + " ORDER BY A.BESPEAKID";
                parameters.Add("@USEMARK", useMark);
                parameters.Add("@CANCELMARK", cancelMark);
                parameters.Add("@BESPEAKDATE", date);
                parameters.Add("@DIAGNOSEID", diagnoseID);
                parameters.Add("@DATE", date.Date);
                data.ExecuteDataset(strsql, parameters, bespeakRegisterData);
                return bespeakRegisterData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Finds the patient's open in-clinic bookings, those with BESPEAKMODE '诊间预约', for one
        /// office and doctor. DATE(BESPEAKDATE) must be strictly after date's day, so bookings on
        /// date's own day are excluded.
        /// </summary>
        public DataSet FindBespeakRegisterinfo(string officeId, string doctorId, DateTime date,string DIAGNOSEID)
        {
            string strsql = "";
            try
            {
                DataSet bespeakRegisterData = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                // The mode is matched against the literal text, not against a mode table.
                strsql = "SELECT A.* FROM T_BESPEAK_REGISTER A WHERE  A.DIAGNOSEID = @DIAGNOSEID AND A.BESPEAKMODE = '诊间预约' AND A.USEMARK = 0 AND A.CANCELMARK = 0 AND DATE(BESPEAKDATE) > @BESPEAKDATE " +
                                  "  AND A.BESPEAKOFFICEID = @OFFICEID AND A.BESPEAKDOCTORID = @DOCTORID ORDER BY A.BESPEAKID";
                parameters.Add("@DIAGNOSEID", DIAGNOSEID);
                // The time part of date is dropped, so every booking on later days matches
                // whatever time date carries.
                parameters.Add("@BESPEAKDATE", date.Date);
                parameters.Add("@OFFICEID",officeId);
                parameters.Add("@DOCTORID",doctorId);
                data.ExecuteDataset(strsql,parameters,bespeakRegisterData);
                return bespeakRegisterData;               
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// First reads the BESPEAKDATE of the patient's open in-clinic booking with this office and
        /// doctor, then sends one command. That command marks such bookings -1 with the current
        /// time as OPERATEDATE, and lowers BECLINICMAKEMIN on the schedule row for that booking's
        /// day and time.
        /// </summary>
        public void updateBespeakRegisterinfo(string officeId, string doctorId, string DIAGNOSEID)
        {
            string strsql = "";
            try
            {
                DataSet bespeakRegisterData = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                // ExecuteScalar returns one value, so if several bookings match, only one date
                // drives the schedule update, while the first UPDATE still marks all of them.
                strsql = "SELECT  BESPEAKDATE  FROM T_BESPEAK_REGISTER WHERE DIAGNOSEID = @DIAGNOSEID  and BESPEAKOFFICEID =@OFFICEID and  BESPEAKDOCTORID =@DOCTORID AND USEMARK = 0 and BESPEAKMODE ='诊间预约'";
                parameters.Add("@DIAGNOSEID", DIAGNOSEID);
                parameters.Add("@OFFICEID", officeId);
                parameters.Add("@DOCTORID", doctorId);
                // The booking's date and time are kept so the schedule row can be found by day
                // (EXECDATE) and by time inside ONDUTY to OFFDUTY.
                DateTime execDate = Convert.ToDateTime(data.ExecuteScalar(strsql, parameters));

                // Two statements are sent in one command, separated by a semicolon. The first
                // cancels the unused in-clinic bookings; the second frees one slot in the schedule
                // row whose duty hours cover the booking time.
                strsql = "UPDATE T_BESPEAK_REGISTER SET USEMARK = -1,OPERATEDATE = @OPERATEDATE WHERE DIAGNOSEID = @DIAGNOSEID  and BESPEAKOFFICEID =@OFFICEID and  BESPEAKDOCTORID =@DOCTORID AND USEMARK = 0 and BESPEAKMODE ='诊间预约';"
                         + "UPDATE  T_ARRANAGE_RECORD SET BECLINICMAKEMIN=BECLINICMAKEMIN-1 WHERE  OFFICEID=@OFFICEID AND  DOCTORID=@DOCTORID AND "
                         + " ONDUTY <= @TIME and OFFDUTY>=@TIME AND EXECDATE=@EXECDATE";
                // The collection from the lookup is cleared and refilled, so both statements of
                // the command share these six values.
                parameters.Clear();
                parameters.Add("@OPERATEDATE",DateTime.Now);
                parameters.Add("@DIAGNOSEID", DIAGNOSEID);
 	            parameters.Add("@OFFICEID", officeId);
 	            parameters.Add("@DOCTORID", doctorId);
                parameters.Add("@EXECDATE",execDate.Date);
                // The time is bound as text in HH.mm.ss form. A booking at 14:05:09 gives
                // "14.05.09", which is compared with ONDUTY and OFFDUTY.
                parameters.Add("@TIME", execDate.ToString("HH.mm.ss"));
 	            data.ExecuteNonQuery(strsql,parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
         /// <summary>
         /// Runs the same lookup as updateBespeakRegisterinfo. It returns 1 when the scalar result
         /// has non-empty text, and -1 when it is empty or when anything throws. Unlike the other
         /// methods, no exception escapes.
         /// </summary>
         public int SelctBespeakRegisterinfo(string officeId, string doctorId, string DIAGNOSEID)
         {
            QueryParameterCollection parameters = new QueryParameterCollection();
            string strsql = "SELECT  BESPEAKDATE  FROM T_BESPEAK_REGISTER WHERE DIAGNOSEID = @DIAGNOSEID  and BESPEAKOFFICEID =@OFFICEID and  BESPEAKDOCTORID =@DOCTORID AND USEMARK = 0 and BESPEAKMODE ='诊间预约'";
            parameters.Add("@DIAGNOSEID", DIAGNOSEID);
            parameters.Add("@OFFICEID", officeId);
            parameters.Add("@DOCTORID", doctorId);

            try
            {
                // A null scalar result makes ToString throw. The catch below turns that into -1 as
                // well.
                if (data.ExecuteScalar(strsql, parameters).ToString() != string.Empty)
                {
                    return 1;
                }
                else
                {
                    return  - 1;
                }
            }
            catch
            {
                // Every exception, including a null data component or a database error, yields the
                // same -1 as "no booking found".
                return -1;
            }
         }
	}
}
