/*
 * Reads and writes the P_DOSAGECOMPLETE table, whose records tie a prescription detail account to
 * a pharmacy, a window and a dispensing window, with a dosage state, an operator and a time. Every
 * database call goes through the IDataAccess held in one field, so the object works only if it was
 * built with the constructor that takes one. insertEntity, updateEntity and deleteEntity walk the
 * rows of the DataSet's P_DOSAGECOMPLETE table and run one parameterised statement per row, keyed
 * on PHARMACYID, WINDOWID and DETAILACCOUNTID. The Find methods build SQL, bind named parameters
 * and return a freshly filled DataSet, while the remaining methods delete, count or re-point
 * records directly. Each data method catches any exception and rethrows it as LogonException,
 * keeping the original as its inner exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.Pharmacy
{
    /// <summary>
    /// DosageCompleteDAO 概述：配药完成 实体数据访问组件层
    /// </summary>
    public class DosageCompleteDAO : IEntityDAO
    {
        #region 构造函数
        /// <summary>
        /// Connection wrapper used by every query and command in this class; only the parameterised
        /// constructor sets it, so an instance made with the parameterless constructor fails with
        /// NullReferenceException, rewrapped as LogonException, on its first database call.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// 设置数据库连接对象
        /// </summary>
        public DosageCompleteDAO()
        { }
        /// <summary>
        /// 设置数据库连接对象
        /// </summary>
        /// <param name="data">数据库连接对象</param>
        public DosageCompleteDAO(IDataAccess data)
        {
            // Stores the reference the caller passed in, so every call here runs through that same
            // IDataAccess object.
            this.data = data;
        }
        #endregion

        /// <summary>
        /// 调用此方法向数据库中插入新的（配药完成）记录
        /// </summary>
        /// <param name="entityData">配药完成数据集</param>
        #region void insertEntity(DataSet entityData)
        public void insertEntity(DataSet entityData)
        {

            // Any failure inside, including the explicit one for a zero row count, is caught below
            // and rewrapped, so this method only lets LogonException out.
            try
            {
                int affectRecord;
                // One SqlStruct serves every row: the SQL text and parameter list stay fixed and
                // only the DataRow supplying the values changes.
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString
                        = "INSERT INTO P_DOSAGECOMPLETE (DETAILACCOUNTID,PHARMACYID,WINDOWID,DOSAGESTATE,OPERATORID,OPERATETIME,PHARMARYWINDOWID) "
                        + "values (@DETAILACCOUNTID,@PHARMACYID,@WINDOWID,@DOSAGESTATE,@OPERATORID,@OPERATETIME,@PHARMARYWINDOWID)";
                // Each ParamField pairs a placeholder with a column name, and ExecuteNonQuery
                // receives this list together with each DataRow, so the table's columns are
                // expected under exactly these names, including the PHARMARYWINDOWID spelling.
                sqlStruct.ParamFields = new ParamField[] 
                { 
                    new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID"),
                    new ParamField("@PHARMACYID","PHARMACYID"),
                    new ParamField("@WINDOWID","WINDOWID"),
                    new ParamField("@DOSAGESTATE","DOSAGESTATE"),
                    new ParamField("@OPERATORID","OPERATORID"),
                    new ParamField("@OPERATETIME","OPERATETIME"),
                    new ParamField("@PHARMARYWINDOWID","PHARMARYWINDOWID")
                };
                // Tables[...] returns null when the DataSet has no table of that name, and the
                // foreach then throws; an empty table inserts nothing and raises no error.
                foreach (DataRow dataRow in entityData.Tables["P_DOSAGECOMPLETE"].Rows)
                {
                    affectRecord = data.ExecuteNonQuery(dataRow, sqlStruct);
                    // A zero count means the row was not written, and checking it turns that
                    // silent outcome into an error; rows inserted earlier in the loop are left in
                    // place, since this method issues no rollback.
                    if (0 == affectRecord)
                    {
                        throw new Exception("数据插入失败！");
                    }
                }

            }
            catch (Exception ex)
            {
                // The message and the original exception are both kept, so the underlying database
                // error can still be read from InnerException.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// 调用此方法向数据库中更新记录已有的（配药完成）记录
        /// </summary>
        /// <param name="entityData">配药完成数据集</param>
        #region void updateEntity(DataSet entityData)
        public void updateEntity(DataSet entityData)
        {

            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // Only the four payload columns are set; the three key columns pick the record, so
                // a key value cannot be changed through this method.
                sqlStruct.SqlString
                     = "UPDATE P_DOSAGECOMPLETE SET DOSAGESTATE=@DOSAGESTATE,OPERATORID=@OPERATORID,"
                     + "OPERATETIME=@OPERATETIME,PHARMARYWINDOWID=@PHARMARYWINDOWID "
                     + "WHERE PHARMACYID=@PHARMACYID AND WINDOWID=@WINDOWID AND DETAILACCOUNTID=@DETAILACCOUNTID";
                sqlStruct.ParamFields = new ParamField[] 
                { 
                    new ParamField("@DOSAGESTATE","DOSAGESTATE"),
                    new ParamField("@OPERATORID","OPERATORID"),
                    new ParamField("@OPERATETIME","OPERATETIME"),
                    new ParamField("@PHARMARYWINDOWID","PHARMARYWINDOWID"),
                    new ParamField("@PHARMACYID","PHARMACYID"),
                    new ParamField("@WINDOWID","WINDOWID"),
                    new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID")
                };
                foreach (DataRow dataRow in entityData.Tables["P_DOSAGECOMPLETE"].Rows)
                {
                    // Unlike insertEntity the affected count is ignored, so a row whose key
                    // matches no record passes without error.
                    data.ExecuteNonQuery(dataRow, sqlStruct);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// 调用此方法从数据集中删除指定DataRow所相对应的配药完成实体
        /// </summary>
        /// <param name="entityData">配药完成数据集</param>
        #region void deleteEntity(DataSet entityData)
        public void deleteEntity(DataSet entityData)
        {

            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // Same three-column key as updateEntity, and only the key columns are listed as
                // parameters, so the other values in each row have no effect on what is deleted.
                sqlStruct.SqlString
                     = "DELETE P_DOSAGECOMPLETE "
                     + "WHERE PHARMACYID=@PHARMACYID AND WINDOWID=@WINDOWID AND DETAILACCOUNTID=@DETAILACCOUNTID";
                sqlStruct.ParamFields = new ParamField[] 
                { 
                    new ParamField("@PHARMACYID","PHARMACYID"),
                    new ParamField("@WINDOWID","WINDOWID"),
                    new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID")
                };
                foreach (DataRow dataRow in entityData.Tables["P_DOSAGECOMPLETE"].Rows)
                {
                    // The count is not checked here either, so deleting a key that is not present
                    // is not an error.
                    data.ExecuteNonQuery(dataRow, sqlStruct);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        /// <summary>
        /// 调用此方法通过函数的属性制定条件查询一条（配药完成）的纪录
        /// </summary>
        /// <param name="strKeyValue">查询条件</param>
        /// <returns>满足条件的配药完成纪录集</returns>
        #region object FindByPrimaryKey(string strKeyValue)
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct strSQL = new SqlStruct();
                string strSql = "";
                QueryParameterCollection para;
                // A new typed DataSet is created on each call, so a key with no match returns an
                // object whose table has no rows rather than null.
                EntityData.His.Pharmacy.DosageCompleteData entityData = new EntityData.His.Pharmacy.DosageCompleteData();

                strSql = "SELECT P_DOSAGECOMPLETE.DETAILACCOUNTID,P_DOSAGECOMPLETE.PHARMACYID,P_DOSAGECOMPLETE.WINDOWID,P_DOSAGECOMPLETE.DOSAGESTATE,P_DOSAGECOMPLETE.OPERATORID,P_DOSAGECOMPLETE.OPERATETIME,P_DOSAGECOMPLETE.PHARMARYWINDOWID from P_DOSAGECOMPLETE "
                       + "WHERE PHARMACYID=@PHARMACYID AND WINDOWID=@WINDOWID AND DETAILACCOUNTID=@DETAILACCOUNTID";
                para = new QueryParameterCollection(3);

                // The single value is bound to all three placeholders, so a record matches only
                // when PHARMACYID, WINDOWID and DETAILACCOUNTID all equal that same value; for
                // example, key 5 finds a record 5/5/5 but not 5/2/5.
                para.Add("@PHARMACYID", strKeyValue);
                para.Add("@WINDOWID", strKeyValue);
                para.Add("@DETAILACCOUNTID", strKeyValue);
                // The table name argument directs the rows into the typed DataSet's
                // P_DOSAGECOMPLETE table.
                data.ExecuteDataset(strSql, para, entityData, "P_DOSAGECOMPLETE");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// 调用此方法通过函数的属性制定条件查询一条（配药完成）的纪录
        /// 传入参数为一个ArrayList
        /// KeyValue(0), 药房ID
        /// KeyValue(1), 窗口ID
        /// KeyValue(2)  处方发药ID
        /// </summary>
        /// <param name="KeyValue">查询条件。"药房ID"+"窗口ID"+"处方发药ID"</param>
        /// <returns>满足条件的配药完成纪录集</returns>
        #region object FindByPrimaryKey(ArrayList KeyValue)
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct strSQL = new SqlStruct();
                string strSql = "";
                QueryParameterCollection para;
                EntityData.His.Pharmacy.DosageCompleteData entityData = new EntityData.His.Pharmacy.DosageCompleteData();

                strSql = "SELECT P_DOSAGECOMPLETE.DETAILACCOUNTID,P_DOSAGECOMPLETE.PHARMACYID,P_DOSAGECOMPLETE.WINDOWID,P_DOSAGECOMPLETE.DOSAGESTATE,P_DOSAGECOMPLETE.OPERATORID,P_DOSAGECOMPLETE.OPERATETIME,P_DOSAGECOMPLETE.PHARMARYWINDOWID from P_DOSAGECOMPLETE "
                       + "WHERE PHARMACYID=@PHARMACYID AND WINDOWID=@WINDOWID AND DETAILACCOUNTID=@DETAILACCOUNTID";
                para = new QueryParameterCollection(3);

                // A list with fewer than three items makes the indexer throw
                // ArgumentOutOfRangeException, which is rewrapped; items beyond the third are
                // ignored.
                para.Add("@PHARMACYID", KeyValue[0]);
                para.Add("@WINDOWID", KeyValue[1]);
                para.Add("@DETAILACCOUNTID", KeyValue[2]);
                data.ExecuteDataset(strSql, para, entityData, "P_DOSAGECOMPLETE");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// 调用此方法查找 配药状态信息
        /// </summary>
        /// <param name="pharmacyId">配方发药ID</param>
        /// <param name="windowId">配药窗口ID</param>
        /// <param name="state">配药状态</param>
        /// <param name="dateTime">时间</param>
        /// <returns>配药状态信息</returns>
        #region DataSet FindPatientInfoList(string pharmacyId, string windowId, int state, string dateTime)
        public DataSet FindPatientInfoList(string pharmacyId, string windowId, int state, string dateTime)
        {
            try
            {
                string sqlString = string.Empty;

                QueryParameterCollection para = new QueryParameterCollection();

                DataSet ds = new DataSet();
                // Produces one row per detail account by joining medicine lines, patient, office,
                // doctor and operator, then grouping, so NUM is the number of medicine lines and
                // AMOUNT and MONEY are their sums. Lines with CANCELMARK or SENDLEECHDOMMARK other
                // than 0 are left out, the window filter uses PHARMARYWINDOWID rather than
                // WINDOWID, and rows come oldest OPERATETIME first.
                sqlString = "SELECT D_ECIPE_MEDICINE.DIAGNOSEID,P_DOSAGECOMPLETE.DETAILACCOUNTID,T_PATIENT_INFO.PATIENTNAME,OFFICE  REGISTEROFFICE," +
                            " USERNAME  DOCTOR,COUNT(*)  NUM,SUM(AMOUNT)  AMOUNT,SUM(TOTALMONEY)  MONEY,D_ECIPE_MEDICINE.OPERATEDATE,TP.CODENO,OPERATETIME" +
                            " FROM P_DOSAGECOMPLETE,D_ECIPE_MEDICINE,T_PATIENT_INFO,T_OFFICE,T_USERS,T_OPERATOR TP" +
                            " WHERE P_DOSAGECOMPLETE.DOSAGESTATE= @DOSAGESTATE AND P_DOSAGECOMPLETE.PHARMACYID = @PHARMACYID" +
                            "\tAND P_DOSAGECOMPLETE.DETAILACCOUNTID = D_ECIPE_MEDICINE.DETAILACCOUNTID AND CANCELMARK = 0" +
                            " AND SENDLEECHDOMMARK = 0 AND P_DOSAGECOMPLETE.PHARMARYWINDOWID = @WINDOWID" +
                            " AND D_ECIPE_MEDICINE.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID" +
                            "\tAND REGISTEROFFICEID = T_OFFICE.OFFICEID AND DOCTORID = T_USERS.USERID" +
                            " AND P_DOSAGECOMPLETE.OPERATETIME >= @DATETIME" +
                            " AND D_ECIPE_MEDICINE.OPERATORID = TP.OPERATORID" +
                            " GROUP BY D_ECIPE_MEDICINE.DIAGNOSEID,P_DOSAGECOMPLETE.DETAILACCOUNTID,PATIENTNAME,OFFICE,USERNAME,D_ECIPE_MEDICINE.OPERATEDATE,TP.CODENO,OPERATETIME ORDER BY OPERATETIME";

                para.Add("@DOSAGESTATE", state);
                para.Add("@PHARMACYID", pharmacyId);
                para.Add("@WINDOWID", windowId);
                // Convert.ToDateTime parses with the current culture; text it cannot parse throws
                // FormatException, which is rewrapped, and a null string gives DateTime.MinValue,
                // so every OPERATETIME passes the >= filter.
                para.Add("@DATETIME", Convert.ToDateTime(dateTime));
                data.ExecuteDataset(sqlString, para, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        /// <summary>
        /// 查找还没有配药完成的配药信息
        /// </summary>
        /// <param name="detailID">处方发药ID</param>
        /// <returns>配药状态信息</returns>
        #region DataSet FindDosageInfo(string detailID)
        public DataSet FindDosageInfo(string detailID)
        {
            try
            {
                string sqlString = string.Empty;

                QueryParameterCollection para = new QueryParameterCollection();

                DataSet ds = new DataSet();
                // Has no pharmacy, window or state filter, so zero, one or several records of this
                // detail account can come back.
                sqlString = "SELECT * FROM P_DOSAGECOMPLETE WHERE DETAILACCOUNTID = :DETAILACCOUNTID";
                para.Add(":DETAILACCOUNTID", detailID);
                data.ExecuteDataset(sqlString, para, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        /// <summary>
        /// 调用此方法查找 患者基本信息
        /// </summary>
        /// <param name="detailID">处方发药ID</param>
        /// <returns>患者基本信息</returns>
        #region DataSet FindPatientInfo(string detailID)
        public DataSet FindPatientInfo(string detailID)
        {
            try
            {
                string sqlString = string.Empty;

                DataSet ds = new DataSet();
                QueryParameterCollection para = new QueryParameterCollection();

                // Reads the medicine lines without touching P_DOSAGECOMPLETE, so the patient
                // summary is returned whether or not a dosage record exists; grouping folds one
                // detail account's lines into one row with their count and sums.
                sqlString = "SELECT DETAILACCOUNTID,T_PATIENT_INFO.PATIENTNAME,OFFICE  REGISTEROFFICE," +
                            " USERNAME  DOCTOR,COUNT(*)  NUM,SUM(AMOUNT)  AMOUNT,SUM(TOTALMONEY)  MONEY,D_ECIPE_MEDICINE.OPERATEDATE,TP.CODENO" +
                            " FROM D_ECIPE_MEDICINE,T_PATIENT_INFO,T_OFFICE,T_USERS,T_OPERATOR TP" +
                            " WHERE CANCELMARK = 0 AND SENDLEECHDOMMARK = 0 " +
                            " AND D_ECIPE_MEDICINE.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID" +
                            "\tAND REGISTEROFFICEID = T_OFFICE.OFFICEID AND DOCTORID = T_USERS.USERID" +
                            " AND D_ECIPE_MEDICINE.OPERATORID = TP.OPERATORID" +
                            " AND DETAILACCOUNTID = :DETAILID" +
                            " GROUP BY DETAILACCOUNTID,PATIENTNAME,OFFICE,USERNAME,D_ECIPE_MEDICINE.OPERATEDATE,TP.CODENO" +
                            " ORDER BY DETAILACCOUNTID DESC";
                para.Add("@DETAILID", detailID);
                data.ExecuteDataset(sqlString, para, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        /// <summary>
        /// 调用此方法查找 配药完成患者信息
        /// </summary>
        /// <param name="pharmacyId">配方发药ID</param>
        /// <param name="state">配药状态</param>
        /// <returns>配药完成患者信息</returns>
        #region DataSet FindDosageCompleteInfo(string pharmacyId, int state)
        public DataSet FindDosageCompleteInfo(string pharmacyId, int state)
        {
            try
            {
                string sqlString = string.Empty;

                QueryParameterCollection para = new QueryParameterCollection();

                DataSet ds = new DataSet();

                // The state test sits in the ON clause rather than in WHERE, so windows with no
                // matching record survive the LEFT JOIN with a null DETAILACCOUNTID, which COUNT
                // skips, giving 0. Only this pharmacy's windows with WINDOWTYPE '发药' are listed,
                // ascending by count: with window A at 3 records and B at 0, the result is B 0,
                // then A 3.
                sqlString = " SELECT P_PHARMACYWINDOW.PHARMARYWINDOWID,COALESCE(COUNT(DETAILACCOUNTID),0)  RECIPENUM "
                          + " FROM P_PHARMACYWINDOW LEFT JOIN P_DOSAGECOMPLETE "
                          + " ON P_PHARMACYWINDOW.PHARMACYID = P_DOSAGECOMPLETE.PHARMACYID"
                          + " AND P_PHARMACYWINDOW.WINDOWID=P_DOSAGECOMPLETE.WINDOWID "
                          + " AND P_DOSAGECOMPLETE.DOSAGESTATE = @DOSAGESTATE "
                          + " WHERE P_PHARMACYWINDOW.PHARMACYID = @PHARMACYID "
                          + " AND P_PHARMACYWINDOW.WINDOWTYPE = '发药' "
                          + " GROUP BY  P_PHARMACYWINDOW.PHARMARYWINDOWID"
                          + " ORDER BY COALESCE(COUNT(DETAILACCOUNTID),0) ";
                para.Add("@PHARMACYID", pharmacyId);
                para.Add("@DOSAGESTATE", state);
                data.ExecuteDataset(sqlString, para, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        /// <summary>
        /// 按处方发药ID 删除配药完成状态信息
        /// </summary>
        /// <param name="pharmacyID">药房ID</param>
        /// <param name="detailAccountID">处方发药ID</param>
        #region void DeleteDosageInfoByDetailID(string pharmacyID, string detailAccountID)
        public void DeleteDosageInfoByDetailID(string pharmacyID, string detailAccountID)
        {
            try
            {
                string sqlString = string.Empty;

                QueryParameterCollection para = new QueryParameterCollection();

                // Matches on pharmacy and detail account only, so the record is removed for every
                // WINDOWID it has under that pharmacy; finding nothing to delete is not an error.
                sqlString = "DELETE FROM P_DOSAGECOMPLETE WHERE PHARMACYID=@PHARMACYID AND DETAILACCOUNTID=@DETAILACCOUNTID";

                para.Add("@PHARMACYID", pharmacyID);
                para.Add("@DETAILACCOUNTID", detailAccountID);

                data.ExecuteNonQuery(sqlString, para);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        /// <summary>
        /// 查询 窗口未发药的记录数
        /// </summary>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="PharmarywindowId">配药窗口ID</param>
        /// <returns>数量</returns>
        #region int FindNoSendPharmacyCount(string pharmacyId, string PharmarywindowId)
        public int FindNoSendPharmacyCount(string pharmacyId, string PharmarywindowId)
        {
            try
            {
                string sqlString = string.Empty;

                QueryParameterCollection para = new QueryParameterCollection();

                // Counts every record of the pharmacy assigned to this dispensing window, whatever
                // its DOSAGESTATE; COUNT always yields one row, so a window with no records gives
                // 0.
                sqlString = "SELECT COUNT(1) FROM P_DOSAGECOMPLETE WHERE PHARMACYID=@PHARMACYID AND PHARMARYWINDOWID=@PHARMARYWINDOWID";

                para.Add("@PHARMACYID", pharmacyId);
                para.Add("@PHARMARYWINDOWID", PharmarywindowId);

                Object count = data.ExecuteScalar(sqlString, para);

                // Convert.ToInt32 accepts whatever numeric type the provider uses for COUNT, such
                // as decimal or long, as long as the value fits in an int.
                return Convert.ToInt32(count);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        /// <summary>
        /// 调用此方法查 药品 信息
        /// </summary>
        ///<param name="pharmacyId">配方发药ID</param>
        ///<param name="windowId">配药窗口ID</param>
        ///<param name="state">配药状态</param>
        ///<param name="detailaccountID"></param>
        /// <returns>药品信息</returns>
        #region DataSet FindMedicineInfo(string pharmacyId, string windowId, int state, string detailaccountID)
        public DataSet FindMedicineInfo(string pharmacyId, string windowId, int state, string detailaccountID)
        {
            try
            {
                string sqlString = string.Empty;

                QueryParameterCollection para = new QueryParameterCollection(4);

                DataSet ds = new DataSet();

                // Inner query T sums amount and money per drug line of each detail account,
                // joining the bill, patient and drug catalogue; D_DETAIL_ACCOUNT LEFT JOIN T_USERS
                // keeps lines whose doctor has no user row, with a null DOCTOR. PACKAMOUNT and
                // PACKUNITPRICE are returned as the constants '' and 0.000000. The outer LEFT
                // JOINs add frequency, dose, group number, usage and diagnosis where present, so a
                // line without a matching recipe still appears with those columns null.
                sqlString = " SELECT T.INVOICEID,T.DIAGNOSEID,T.DETAILACCOUNTID,T.PATIENTNAME,T.TRADENAME,T.SPECS,"
                          + "  T.UNITPRICE,T.PRODUCTAREA,"
                          + "  T.AMOUNT,T.MONEY,T.OPERATEDATE,T.UNIT,T.PACK,T.CHANGERATIO,T.PACKAMOUNT,T.PACKUNITPRICE,"
                          + "  T.SEX,T.AGE,T.AGEUNIT,F_DIAGNOSE.SICKNESSNAME1  SICKNESSNAME,T.DOCTOR,"
                          + "  CLINICPHYSICIANRECIPE.TOHAVEMEDICINEFREQUENCY,C_MEDUSAGE.MEDUSAGE,CLINICPHYSICIANRECIPE.GROUPNUM,C_MEDUSAGE.TYPE  MEDUSAGETYPE,"
                          + "CLINICPHYSICIANRECIPE.DOSE,CLINICPHYSICIANRECIPE.DOSEUNIT "
                          +" FROM ("
                          + "  SELECT D_DETAIL_ACCOUNT.INVOICEID,T_PATIENT_INFO.DIAGNOSEID,P_DOSAGECOMPLETE.DETAILACCOUNTID,T_PATIENT_INFO.PATIENTNAME,T_CODEX_DETAIL.TRADENAME,"
                          + "T_CODEX_DETAIL.SPECS,"
                          + "  D_ECIPE_MEDICINE.UNITPRICE,T_CODEX_DETAIL.PRODUCTAREA,"
                          + "  SUM(D_ECIPE_MEDICINE.AMOUNT)  AMOUNT,SUM(D_ECIPE_MEDICINE.TOTALMONEY)  MONEY,D_ECIPE_MEDICINE.OPERATEDATE,T_CODEX_DETAIL.UNIT,"
                          + "T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.CHANGERATIO,''  PACKAMOUNT,0.000000  PACKUNITPRICE,"
                          + "  T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT,T_USERS.USERNAME  DOCTOR,"
                          + "D_DETAIL_ACCOUNT.CLINICRECIPEID,D_ECIPE_MEDICINE.LEECHDOMNO,D_DETAIL_ACCOUNT.REGISTERID "
                          + " FROM P_DOSAGECOMPLETE,D_ECIPE_MEDICINE,T_PATIENT_INFO,T_CODEX_DETAIL,"
                          + "  D_DETAIL_ACCOUNT LEFT JOIN T_USERS ON D_DETAIL_ACCOUNT.DOCTORID = T_USERS.USERID"
                          + "  WHERE P_DOSAGECOMPLETE.DOSAGESTATE= @DOSAGESTATE AND P_DOSAGECOMPLETE.PHARMACYID = @PHARMACYID "
                          + " AND D_ECIPE_MEDICINE.DETAILACCOUNTID > @DETAILACCOUNTID"
                          + "  AND P_DOSAGECOMPLETE.DETAILACCOUNTID = D_ECIPE_MEDICINE.DETAILACCOUNTID  AND D_ECIPE_MEDICINE.CANCELMARK = 0"
                          + " AND SENDLEECHDOMMARK = 0 AND P_DOSAGECOMPLETE.WINDOWID = @WINDOWID"
                          + "  AND D_ECIPE_MEDICINE.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID"
                          + "  AND D_ECIPE_MEDICINE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO"
                          + "  AND D_DETAIL_ACCOUNT.DETAILACCOUNTID = D_ECIPE_MEDICINE.DETAILACCOUNTID"
                          + "  GROUP BY D_DETAIL_ACCOUNT.INVOICEID,T_PATIENT_INFO.DIAGNOSEID,P_DOSAGECOMPLETE.DETAILACCOUNTID,T_PATIENT_INFO.PATIENTNAME,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,"
                          + "  D_ECIPE_MEDICINE.UNITPRICE,T_CODEX_DETAIL.PRODUCTAREA,D_ECIPE_MEDICINE.OPERATEDATE,T_CODEX_DETAIL.UNIT,"
                          + "T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.CHANGERATIO,"
                          + "  T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT,T_USERS.USERNAME,D_DETAIL_ACCOUNT.CLINICRECIPEID,"
                          + "D_ECIPE_MEDICINE.LEECHDOMNO,D_DETAIL_ACCOUNT.REGISTERID"
                          + "  ) T"
                          + "  LEFT JOIN CLINICPHYSICIANRECIPE ON T.CLINICRECIPEID = CLINICPHYSICIANRECIPE.CLINICRECIPEID AND T.LEECHDOMNO = CLINICPHYSICIANRECIPE.RECIPECONTENT"
                          + "  LEFT JOIN C_MEDUSAGE ON CLINICPHYSICIANRECIPE.USAGEID = C_MEDUSAGE.USAGEID"
                          + "  LEFT JOIN F_DIAGNOSE ON T.REGISTERID = F_DIAGNOSE.REGISTERID"
                          + "  ORDER BY T.INVOICEID,CLINICPHYSICIANRECIPE.GROUPNUM,T.DETAILACCOUNTID,T.DIAGNOSEID "; 
                para.Add("@DOSAGESTATE", state);
                para.Add("@PHARMACYID", pharmacyId);
                // Only detail accounts greater than this value are returned: with 100, accounts up
                // to 100 are skipped and 101 onward are included. Unlike FindPatientInfoList, this
                // query filters on WINDOWID, not PHARMARYWINDOWID.
                para.Add("@DETAILACCOUNTID", detailaccountID);
                para.Add("@WINDOWID", windowId);
                data.ExecuteDataset(sqlString, para, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        /// <summary>
        /// 调用此方法查找 患者信息
        /// </summary>
        /// <param name="pharmacyId">配方发药ID</param>
        /// <param name="windowId">配药窗口ID</param>
        /// <param name="state">配药状态</param>
        /// <param name="detailaccountID"></param>
        /// <returns>患者信息</returns>
        #region DataSet FindPatientInfo(string pharmacyId, string windowId, int state, string detailaccountID)
        public DataSet FindPatientInfo(string pharmacyId, string windowId, int state, string detailaccountID)
        {
            try
            {
                string sqlString = string.Empty;

                QueryParameterCollection para = new QueryParameterCollection(4);

                DataSet ds = new DataSet();

                // Gives the same per-detail-account summary as FindPatientInfoList, but it filters
                // on WINDOWID and on accounts above the given value, has no time filter, drops the
                // operator code and diagnose id, and lists the newest detail account first.
                sqlString = "SELECT P_DOSAGECOMPLETE.DETAILACCOUNTID,T_PATIENT_INFO.PATIENTNAME,OFFICE  REGISTEROFFICE,"
                          + " USERNAME  DOCTOR,COUNT(*)  NUM,SUM(AMOUNT)  AMOUNT,SUM(TOTALMONEY)  MONEY,D_ECIPE_MEDICINE.OPERATEDATE"
                          + " FROM P_DOSAGECOMPLETE,D_ECIPE_MEDICINE,T_PATIENT_INFO,T_OFFICE,T_USERS"
                          + " WHERE P_DOSAGECOMPLETE.DOSAGESTATE= @DOSAGESTATE AND P_DOSAGECOMPLETE.PHARMACYID = @PHARMACYID"
                          + "\tAND P_DOSAGECOMPLETE.DETAILACCOUNTID = D_ECIPE_MEDICINE.DETAILACCOUNTID AND CANCELMARK = 0"
                          + " AND SENDLEECHDOMMARK = 0 AND P_DOSAGECOMPLETE.WINDOWID = @WINDOWID"
                          + " AND D_ECIPE_MEDICINE.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID"
                          + "\tAND REGISTEROFFICEID = T_OFFICE.OFFICEID AND DOCTORID = USERID AND D_ECIPE_MEDICINE.DETAILACCOUNTID > @DETAILACCOUNTID "
                          + " GROUP BY P_DOSAGECOMPLETE.DETAILACCOUNTID,PATIENTNAME,OFFICE,USERNAME,D_ECIPE_MEDICINE.OPERATEDATE "
                          + "ORDER BY P_DOSAGECOMPLETE.DETAILACCOUNTID DESC";
                para.Add("@DOSAGESTATE", state);
                para.Add("@PHARMACYID", pharmacyId);
                para.Add("@WINDOWID", windowId);
                para.Add("@DETAILACCOUNTID", detailaccountID);
                data.ExecuteDataset(sqlString, para, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        /// <summary>
        /// 根据取药窗口更改数据集的窗口ID
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="OldWindowID"></param>
        /// <param name="NewWindowID"></param>
        /// <returns></returns>
        public int UpdatePharmacyWindowID(string pharmacyId, string OldWindowID, string NewWindowID)
        {
            try
            {
                int result;
                string sqlString = string.Empty;

                QueryParameterCollection para = new QueryParameterCollection(4);

                // Moves every record of the pharmacy from one dispensing window to another; the
                // @WINDOWID placeholder carries the old PHARMARYWINDOWID, not a WINDOWID value.
                sqlString = "UPDATE P_DOSAGECOMPLETE SET PHARMARYWINDOWID=@PHARMARYWINDOWID WHERE PHARMACYID = @PHARMACYID AND PHARMARYWINDOWID = @WINDOWID";

                para.Add("@PHARMARYWINDOWID", NewWindowID);
                para.Add("@PHARMACYID", pharmacyId);
                para.Add("@WINDOWID", OldWindowID);
                result = data.ExecuteNonQuery(sqlString, para);
                // Returns the number of records moved; 0 means the old window had none, and that
                // is not treated as an error.
                return result;
            }
            catch (Exception e)
            {

                // As in the other methods, the database error stays available in InnerException.
                throw new LogonException(e.Message, e);
            }
        }
    }
}
