/*
 * Maps rows of the YBMTAPPLY outpatient chronic-disease medication application table to
 * YBMTApplyData entities, and runs several lookup queries used to match hospital items against
 * medicare catalogues. All database work goes through the single IDataAccess passed to the
 * constructor. Insert, Update and Delete bind every value as a named parameter. The entity read
 * methods build SELECT text, stream rows through an IDataReader and convert each row with the
 * private GetData mapper; overloads that lack a piece of SQL fall through to the most general
 * overload, which fills in the default column list. The DataSet methods at the end query other
 * tables and return null, not an empty set, when their first table has no rows, and every caught
 * exception is rethrown as LogonException.
 */
namespace EntityDAO.His.Medicare
{
    using EntityData.His.Medicare;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using SystemFramework.NewCommon;
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// 门慢用药申请单相关数据访问层(YBMTAPPLY)
    /// </summary>
    public class YBMTApplyDAO
    {
        #region Private Field

        /// <summary>
        /// Accessor that runs every statement in this class. It is the only state the DAO keeps, so
        /// separate calls depend on each other only through the database.
        /// </summary>
        private IDataAccess data;

        #endregion Private Field

        #region Constructor

        /// <summary>
        /// 构造函数
        /// </summary>
        public YBMTApplyDAO(IDataAccess data)
        {
            // Stored without a null check. Every method dereferences it inside its try block, so a
            // null accessor shows up on the first query as a LogonException.
            this.data = data;
        }

        #endregion Constructor

        #region Private Method

        /// <summary>
        /// 获取数据
        /// </summary>
        /// data="rBMTApplyData"></param>
        /// <returns></returns>
        private YBMTApplyData GetData(IDataReader reader)
        {
            // Convenience form used by every reader loop in this class. It passes no extra hook,
            // so only the fixed YBMTAPPLY columns are copied.
            return GetData(reader, null);
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// data="rBMTApplyData"></param>
        /// <returns></returns>
        private YBMTApplyData GetData(IDataReader reader, Action<IDataReader, YBMTApplyData> action)
        {
            // Builds one entity from the reader's current row, so the caller must already have
            // positioned the reader with Read. Every column name looked up below has to be present
            // in the result set, which means any custom SELECT passed to the query methods must
            // return all of them.
            YBMTApplyData item = new YBMTApplyData();
            // Each column is guarded against DBNull so that a SQL NULL is never converted.
            // Instead, the property keeps whatever value a new YBMTApplyData starts with; for
            // example, a NULL AUDITDATE leaves Auditdate untouched.
            if (reader["MTAPPLYNO"] != DBNull.Value)
            {
                // MTAPPLYNO is the key that Update, Delete and GetByPrimaryKey match on.
                item.Mtapplyno = reader["MTAPPLYNO"].ToString(); //门慢用药申请单流水号;
            }
            if (reader["REGISTERID"] != DBNull.Value)
            {
                item.Registerid = reader["REGISTERID"].ToString(); //挂号流水号;
            }
            if (reader["NAME"] != DBNull.Value)
            {
                item.Name = reader["NAME"].ToString(); //姓名;
            }
            if (reader["MEDICARNO"] != DBNull.Value)
            {
                item.Medicarno = reader["MEDICARNO"].ToString(); //医保卡号;
            }
            if (reader["SEX"] != DBNull.Value)
            {
                item.Sex = reader["SEX"].ToString(); //性别;
            }
            if (reader["AGE"] != DBNull.Value)
            {
                // Age is kept as text: ToString copies whatever the column holds, so a numeric
                // value of 45 becomes "45".
                item.Age = reader["AGE"].ToString(); //年龄;
            }
            if (reader["WORKUNITCODE"] != DBNull.Value)
            {
                item.Workunitcode = reader["WORKUNITCODE"].ToString(); //单位编码;
            }
            if (reader["WORKUNITNAME"] != DBNull.Value)
            {
                item.Workunitname = reader["WORKUNITNAME"].ToString(); //单位名称;
            }
            if (reader["APPLYDISEASE"] != DBNull.Value)
            {
                item.Applydisease = reader["APPLYDISEASE"].ToString(); //门特病种，申请用，医生填写;
            }
            if (reader["DIAGNOSISDISEASES"] != DBNull.Value)
            {
                item.Diagnosisdiseases = reader["DIAGNOSISDISEASES"].ToString(); //诊断病种;
            }
            if (reader["STARTDATE"] != DBNull.Value)
            {
                // Dates go through Convert.ToDateTime. That call takes a DateTime value directly
                // but parses a string with the current culture, so a text-typed column would
                // depend on the server's date format.
                item.Startdate = Convert.ToDateTime(reader["STARTDATE"]); //用药起始日期;
            }
            if (reader["ENDDATE"] != DBNull.Value)
            {
                item.Enddate = Convert.ToDateTime(reader["ENDDATE"]); //用药结束日期;
            }
            if (reader["AUDITMAKE"] != DBNull.Value)
            {
                // The status flags go through Convert.ToInt32, so a column of any numeric type, or
                // a numeric string, becomes an int; for example, a decimal 1 becomes 1.
                item.Auditmake = Convert.ToInt32(reader["AUDITMAKE"]); //审核标志;
            }
            if (reader["UPLOADMAKE"] != DBNull.Value)
            {
                item.Uploadmake = Convert.ToInt32(reader["UPLOADMAKE"]); //上传标志;
            }
            if (reader["BALANCEMAKE"] != DBNull.Value)
            {
                item.Balancemake = Convert.ToInt32(reader["BALANCEMAKE"]); //结算标志;
            }
            if (reader["DOCTORID"] != DBNull.Value)
            {
                item.Doctorid = reader["DOCTORID"].ToString(); //医生编码;
            }
            if (reader["AUDITMAN"] != DBNull.Value)
            {
                item.Auditman = reader["AUDITMAN"].ToString(); //审核人;
            }
            if (reader["AUDITDATE"] != DBNull.Value)
            {
                item.Auditdate = Convert.ToDateTime(reader["AUDITDATE"]); //审核日期;
            }
            if (reader["APPLYDATE"] != DBNull.Value)
            {
                item.Applydate = Convert.ToDateTime(reader["APPLYDATE"]); //申请日期;
            }
            if (reader["BALANCEDATE"] != DBNull.Value)
            {
                item.Balancedate = Convert.ToDateTime(reader["BALANCEDATE"]); //结算日期;
            }
            if (reader["TELEPHONE"] != DBNull.Value)
            {
                item.Telephone = reader["TELEPHONE"].ToString(); //联系电话;
            }
            // The RETURN-prefixed columns are copied as strings exactly like the plain ones. Only
            // RETURNAAC006 further down is converted, and it becomes a date.
            if (reader["RETURNYKC112"] != DBNull.Value)
            {
                item.Returnykc112 = reader["RETURNYKC112"].ToString(); //医院内部治疗机构编码;
            }
            if (reader["RETURNAAC001"] != DBNull.Value)
            {
                item.Returnaac001 = reader["RETURNAAC001"].ToString(); //个人编号;
            }
            if (reader["RETURNAKA130"] != DBNull.Value)
            {
                item.Returnaka130 = reader["RETURNAKA130"].ToString(); //医院处方号;
            }
            if (reader["RETURNAKC021"] != DBNull.Value)
            {
                item.Returnakc021 = reader["RETURNAKC021"].ToString(); //医师ID;
            }
            if (reader["RETURNYAB003"] != DBNull.Value)
            {
                item.Returnyab003 = reader["RETURNYAB003"].ToString(); //经办机构编号;
            }
            if (reader["RETURNAKC190"] != DBNull.Value)
            {
                item.Returnakc190 = reader["RETURNAKC190"].ToString(); //医院就诊ID;
            }
            if (reader["RETURNAAC006"] != DBNull.Value)
            {
                item.Returnaac006 = Convert.ToDateTime(reader["RETURNAAC006"]); //出生日期;
            }
            if (reader["RETURNYKA115"] != DBNull.Value)
            {
                item.Returnyka115 = reader["RETURNYKA115"].ToString(); //医保病种ID;
            }
            if (reader["RETURNYKA119"] != DBNull.Value)
            {
                item.Returnyka119 = reader["RETURNYKA119"].ToString(); //门特申请表ID;
            }
            if (reader["DIAGNOSEID"] != DBNull.Value)
            {
                item.Diagnoseid = reader["DIAGNOSEID"].ToString(); //诊断ID;
            }

            // Money columns use Convert.ToDecimal, which keeps exact decimal values such as 123.45
            // without floating-point rounding.
            if (reader["TOTALCONSUMEMONEY"] != DBNull.Value)
            {
                item.TotalconsumeMoney = Convert.ToDecimal(reader["TOTALCONSUMEMONEY"]);//总费用;
            }
            if (reader["ADVANCEMONEY"] != DBNull.Value)
            {
                item.AdvanceMoney = Convert.ToDecimal(reader["ADVANCEMONEY"]);//垫付费用;
            }
            if (reader["ALLOWARREARAGEMONEY"] != DBNull.Value)
            {
                item.Allowarrearagemoney = Convert.ToDecimal(reader["ALLOWARREARAGEMONEY"]);//允许垫付金额;
            }

            // SELFMONEY is labelled as a self-pay ratio but is read in the same decimal form as
            // the amounts. Nothing here scales it, so 0.2 stays 0.2.
            if (reader["SELFMONEY"] != DBNull.Value)
            {
                item.Selfmoney = Convert.ToDecimal(reader["SELFMONEY"]);//药品自付比例;
            }

            if (reader["REGISTERMAKE"] != DBNull.Value)
            {
                item.Registermake = Convert.ToInt32(reader["REGISTERMAKE"]); //出入院登记标志;
            }

            // Optional hook that runs after all standard columns are set. It lets a caller read
            // extra columns from the same row, such as a joined column, or adjust the entity
            // before it is finalized. No method in this class passes one.
            if (action != null) action(reader, item);

            // Called only after every assignment, including those the hook makes, so no property
            // set during loading comes after it.
            item.AcceptChange();

            return item;
        }

        #endregion Private Method

        #region Public Method

        /// <summary>
        /// 插入门慢用药申请单相关数据(YBMTAPPLY)
        /// </summary>
        /// <param name="entity">私有成员集合</param>
        /// <returns></returns>
        public int Insert(YBMTApplyData entity)
        {
            // Any failure while executing the statement reaches the catch below and is rethrown as
            // LogonException.
            try
            {
                // Writes all 36 columns as one row. The key MTAPPLYNO is taken from the entity and
                // nothing here generates it, so the caller must assign it before calling. A column
                // added to the table needs an entry in this column list, in the VALUES list, in
                // the parameters, in Update, in every SELECT string and in GetData.
                string sqlText = "INSERT INTO YBMTAPPLY " +
                                 "(MTAPPLYNO," +
                                 "REGISTERID," +
                                 "NAME," +
                                 "MEDICARNO," +
                                 "SEX," +
                                 "AGE," +
                                 "WORKUNITCODE," +
                                 "WORKUNITNAME," +
                                 "APPLYDISEASE," +
                                 "DIAGNOSISDISEASES," +
                                 "STARTDATE," +
                                 "ENDDATE," +
                                 "AUDITMAKE," +
                                 "UPLOADMAKE," +
                                 "BALANCEMAKE," +
                                 "DOCTORID," +
                                 "AUDITMAN," +
                                 "AUDITDATE," +
                                 "APPLYDATE," +
                                 "BALANCEDATE," +
                                 "TELEPHONE," +
                                 "RETURNYKC112," +
                                 "RETURNAAC001," +
                                 "RETURNAKA130," +
                                 "RETURNAKC021," +
                                 "RETURNYAB003," +
                                 "RETURNAKC190," +
                                 "RETURNAAC006," +
                                 "RETURNYKA115," +
                                 "RETURNYKA119," +
                                 "DIAGNOSEID," +
                                 "REGISTERMAKE," +
                                 "TOTALCONSUMEMONEY," +
                                 "ADVANCEMONEY," +
                                 "ALLOWARREARAGEMONEY," +
                                 "SELFMONEY ) " +
                                 "VALUES (" +
                                 "@MTAPPLYNO," +
                                 "@REGISTERID," +
                                 "@NAME," +
                                 "@MEDICARNO," +
                                 "@SEX," +
                                 "@AGE," +
                                 "@WORKUNITCODE," +
                                 "@WORKUNITNAME," +
                                 "@APPLYDISEASE," +
                                 "@DIAGNOSISDISEASES," +
                                 "@STARTDATE," +
                                 "@ENDDATE," +
                                 "@AUDITMAKE," +
                                 "@UPLOADMAKE," +
                                 "@BALANCEMAKE," +
                                 "@DOCTORID," +
                                 "@AUDITMAN," +
                                 "@AUDITDATE," +
                                 "@APPLYDATE," +
                                 "@BALANCEDATE," +
                                 "@TELEPHONE," +
                                 "@RETURNYKC112," +
                                 "@RETURNAAC001," +
                                 "@RETURNAKA130," +
                                 "@RETURNAKC021," +
                                 "@RETURNYAB003," +
                                 "@RETURNAKC190," +
                                 "@RETURNAAC006," +
                                 "@RETURNYKA115," +
                                 "@RETURNYKA119," +
                                 "@DIAGNOSEID," +
                                 "@REGISTERMAKE," +
                                 "@TOTALCONSUMEMONEY," + //总费用
                                 "@ADVANCEMONEY," +   //垫付金额
                                 "@ALLOWARREARAGEMONEY," + //允许垫付的金额
                                 "@SELFMONEY )"; //药品自付比例

                // One named parameter per placeholder. Each name must match its @ name in the
                // statement text exactly.
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@MTAPPLYNO", entity.Mtapplyno); //门慢用药申请单流水号
                parameters.Add("@REGISTERID", entity.Registerid); //挂号流水号
                parameters.Add("@NAME", entity.Name); //姓名
                parameters.Add("@MEDICARNO", entity.Medicarno); //医保卡号
                parameters.Add("@SEX", entity.Sex); //性别
                parameters.Add("@AGE", entity.Age); //年龄
                parameters.Add("@WORKUNITCODE", entity.Workunitcode); //单位编码
                parameters.Add("@WORKUNITNAME", entity.Workunitname); //单位名称
                parameters.Add("@APPLYDISEASE", entity.Applydisease); //门特病种，申请用，医生填写
                parameters.Add("@DIAGNOSISDISEASES", entity.Diagnosisdiseases); //诊断病种
                parameters.Add("@STARTDATE", entity.Startdate); //用药起始日期
                parameters.Add("@ENDDATE", entity.Enddate); //用药结束日期
                parameters.Add("@AUDITMAKE", entity.Auditmake); //审核标志
                parameters.Add("@UPLOADMAKE", entity.Uploadmake); //上传标志
                parameters.Add("@BALANCEMAKE", entity.Balancemake); //结算标志
                parameters.Add("@DOCTORID", entity.Doctorid); //医生编码
                parameters.Add("@AUDITMAN", entity.Auditman); //审核人
                parameters.Add("@AUDITDATE", entity.Auditdate); //审核日期
                parameters.Add("@APPLYDATE", entity.Applydate); //申请日期
                parameters.Add("@BALANCEDATE", entity.Balancedate); //结算日期
                parameters.Add("@TELEPHONE", entity.Telephone); //联系电话
                parameters.Add("@RETURNYKC112", entity.Returnykc112); //医院内部治疗机构编码
                parameters.Add("@RETURNAAC001", entity.Returnaac001); //个人编号
                parameters.Add("@RETURNAKA130", entity.Returnaka130); //医院处方号
                parameters.Add("@RETURNAKC021", entity.Returnakc021); //医师ID
                parameters.Add("@RETURNYAB003", entity.Returnyab003); //经办机构编号
                parameters.Add("@RETURNAKC190", entity.Returnakc190); //医院就诊ID
                parameters.Add("@RETURNAAC006", entity.Returnaac006); //出生日期
                parameters.Add("@RETURNYKA115", entity.Returnyka115); //医保病种ID
                parameters.Add("@RETURNYKA119", entity.Returnyka119); //门特申请表ID
                parameters.Add("@DIAGNOSEID", entity.Diagnoseid); //诊断ID
                parameters.Add("@REGISTERMAKE", entity.Registermake); //出入院登记标志
                parameters.Add("@ADVANCEMONEY", entity.AdvanceMoney);//垫付费用
                parameters.Add("@TOTALCONSUMEMONEY", entity.TotalconsumeMoney);//总费用
                parameters.Add("@ALLOWARREARAGEMONEY", entity.Allowarrearagemoney);//允许垫付金额
                parameters.Add("@SELFMONEY", entity.Selfmoney);//药品自付比例
                // Returns the count that ExecuteNonQuery reports for the statement, unchanged.
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception ex)
            {
                // Wraps the error with its original message and keeps it as the inner exception.
                // Callers therefore catch LogonException rather than the data provider's own
                // exception type.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改门慢用药申请单相关数据(YBMTAPPLY)
        /// </summary>
        /// <param name="entity">私有成员集合</param>
        /// <returns></returns>
        public int Update(YBMTApplyData entity)
        {
            try
            {
                // Overwrites every column except the key with the entity's current values. A
                // caller changing one field should start from a fully loaded entity, for example
                // one from GetByPrimaryKey, because properties left at their defaults are written
                // as they are. MTAPPLYNO only selects the row and is never changed.
                string sqlText = "UPDATE YBMTAPPLY SET " +
                                 "REGISTERID=@REGISTERID," +
                                 "NAME=@NAME," +
                                 "MEDICARNO=@MEDICARNO," +
                                 "SEX=@SEX," +
                                 "AGE=@AGE," +
                                 "WORKUNITCODE=@WORKUNITCODE," +
                                 "WORKUNITNAME=@WORKUNITNAME," +
                                 "APPLYDISEASE=@APPLYDISEASE," +
                                 "DIAGNOSISDISEASES=@DIAGNOSISDISEASES," +
                                 "STARTDATE=@STARTDATE," +
                                 "ENDDATE=@ENDDATE," +
                                 "AUDITMAKE=@AUDITMAKE," +
                                 "UPLOADMAKE=@UPLOADMAKE," +
                                 "BALANCEMAKE=@BALANCEMAKE," +
                                 "DOCTORID=@DOCTORID," +
                                 "AUDITMAN=@AUDITMAN," +
                                 "AUDITDATE=@AUDITDATE," +
                                 "APPLYDATE=@APPLYDATE," +
                                 "BALANCEDATE=@BALANCEDATE," +
                                 "TELEPHONE=@TELEPHONE," +
                                 "RETURNYKC112=@RETURNYKC112," +
                                 "RETURNAAC001=@RETURNAAC001," +
                                 "RETURNAKA130=@RETURNAKA130," +
                                 "RETURNAKC021=@RETURNAKC021," +
                                 "RETURNYAB003=@RETURNYAB003," +
                                 "RETURNAKC190=@RETURNAKC190," +
                                 "RETURNAAC006=@RETURNAAC006," +
                                 "RETURNYKA115=@RETURNYKA115," +
                                 "RETURNYKA119=@RETURNYKA119," +
                                 "DIAGNOSEID=@DIAGNOSEID," +
                                 "REGISTERMAKE=@REGISTERMAKE," +
                                 "TOTALCONSUMEMONEY=@TOTALCONSUMEMONEY," + //总费用
                                 "ADVANCEMONEY=@ADVANCEMONEY," +   //垫付金额
                                 "ALLOWARREARAGEMONEY=@ALLOWARREARAGEMONEY," + //允许垫付的金额
                                 "SELFMONEY=@SELFMONEY  " + //药品自付比例
                                 "WHERE MTAPPLYNO=@MTAPPLYNO";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@REGISTERID", entity.Registerid); //挂号流水号
                parameters.Add("@NAME", entity.Name); //姓名
                parameters.Add("@MEDICARNO", entity.Medicarno); //医保卡号
                parameters.Add("@SEX", entity.Sex); //性别
                parameters.Add("@AGE", entity.Age); //年龄
                parameters.Add("@WORKUNITCODE", entity.Workunitcode); //单位编码
                parameters.Add("@WORKUNITNAME", entity.Workunitname); //单位名称
                parameters.Add("@APPLYDISEASE", entity.Applydisease); //门特病种，申请用，医生填写
                parameters.Add("@DIAGNOSISDISEASES", entity.Diagnosisdiseases); //诊断病种
                parameters.Add("@STARTDATE", entity.Startdate); //用药起始日期
                parameters.Add("@ENDDATE", entity.Enddate); //用药结束日期
                parameters.Add("@AUDITMAKE", entity.Auditmake); //审核标志
                parameters.Add("@UPLOADMAKE", entity.Uploadmake); //上传标志
                parameters.Add("@BALANCEMAKE", entity.Balancemake); //结算标志
                parameters.Add("@DOCTORID", entity.Doctorid); //医生编码
                parameters.Add("@AUDITMAN", entity.Auditman); //审核人
                parameters.Add("@AUDITDATE", entity.Auditdate); //审核日期
                parameters.Add("@APPLYDATE", entity.Applydate); //申请日期
                parameters.Add("@BALANCEDATE", entity.Balancedate); //结算日期
                parameters.Add("@TELEPHONE", entity.Telephone); //联系电话
                parameters.Add("@RETURNYKC112", entity.Returnykc112); //医院内部治疗机构编码
                parameters.Add("@RETURNAAC001", entity.Returnaac001); //个人编号
                parameters.Add("@RETURNAKA130", entity.Returnaka130); //医院处方号
                parameters.Add("@RETURNAKC021", entity.Returnakc021); //医师ID
                parameters.Add("@RETURNYAB003", entity.Returnyab003); //经办机构编号
                parameters.Add("@RETURNAKC190", entity.Returnakc190); //医院就诊ID
                parameters.Add("@RETURNAAC006", entity.Returnaac006); //出生日期
                parameters.Add("@RETURNYKA115", entity.Returnyka115); //医保病种ID
                parameters.Add("@RETURNYKA119", entity.Returnyka119); //门特申请表ID
                // The key value bound here picks the row to change. If no row has that MTAPPLYNO,
                // the statement changes nothing.
                parameters.Add("@MTAPPLYNO", entity.Mtapplyno); //门慢用药申请单流水号
                parameters.Add("@DIAGNOSEID", entity.Diagnoseid); //诊断ID
                parameters.Add("@REGISTERMAKE", entity.Registermake); //出入院登记标志
                parameters.Add("@ADVANCEMONEY", entity.AdvanceMoney);//垫付费用
                parameters.Add("@TOTALCONSUMEMONEY", entity.TotalconsumeMoney);//总费用
                parameters.Add("@ALLOWARREARAGEMONEY", entity.Allowarrearagemoney);//允许垫付金额
                parameters.Add("@SELFMONEY", entity.Selfmoney);//药品自付比例

                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除门慢用药申请单相关数据(YBMTAPPLY)
        /// </summary>
        /// <param name="mtapplyno">门慢用药申请单流水号</param>
        /// <returns></returns>
        public int Delete(string mtapplyno)
        {
            try
            {
                // Removes the rows whose MTAPPLYNO equals the argument, which is bound as a
                // parameter. An unmatched key deletes nothing and raises no error.
                string sqlText = "DELETE FROM YBMTAPPLY WHERE MTAPPLYNO=@MTAPPLYNO";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@MTAPPLYNO", mtapplyno);
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取YBMTAPPLY表得实体集合
        /// </summary>
        /// <returns>List:YBMTApplyData</returns>
        public EntityList<YBMTApplyData> GetAll()
        {
            // Passing null for both ordering and SQL selects every row of YBMTAPPLY, in whatever
            // order the database returns them.
            return GetAll(null, null);
        }

        /// <summary>
        /// 获取YBMTAPPLY表得实体集合
        /// </summary>
        /// isOrderBy="bool:是否按OrderBy排序"
        /// context="string:OrderBy或者SqlText,根据isOrderBy确定"
        /// <returns>List:YBMTApplyData</returns>
        public EntityList<YBMTApplyData> GetAll(bool isOrderBy, string context)
        {
            // The flag decides which slot context fills. GetAll(true, "APPLYDATE DESC") becomes
            // GetAll("APPLYDATE DESC", null), while GetAll(false, someSelect) runs someSelect with
            // no ORDER BY.
            if (isOrderBy) return GetAll(context, null);
            return GetAll(null, context);
        }

        /// <summary>
        /// 获取YBMTAPPLY表得实体集合
        /// </summary>
        /// orderBy="string:排序"
        /// sqlText="string:SQL语句"
        /// <returns>List:YBMTApplyData</returns>
        public EntityList<YBMTApplyData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<YBMTApplyData> entityList = new EntityList<YBMTApplyData>();
                // A null or empty orderBy adds nothing. Otherwise the keyword is supplied here, so
                // callers pass only the sort list: "APPLYDATE DESC" becomes " ORDER BY APPLYDATE
                // DESC".
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // Without custom SQL, the fixed column list is used. With custom SQL, orderBy is
                // still appended after it, so the custom text must end where an ORDER BY may
                // follow and must return every column GetData reads.
                sqlText = string.IsNullOrEmpty(sqlText) ?
                          "SELECT MTAPPLYNO,REGISTERID,NAME,MEDICARNO,SEX,AGE,WORKUNITCODE,WORKUNITNAME,APPLYDISEASE,DIAGNOSISDISEASES,STARTDATE,ENDDATE,AUDITMAKE,UPLOADMAKE,BALANCEMAKE,DOCTORID,AUDITMAN,AUDITDATE,APPLYDATE,BALANCEDATE,TELEPHONE,RETURNYKC112,RETURNAAC001,RETURNAKA130,RETURNAKC021,RETURNYAB003,RETURNAKC190,RETURNAAC006,RETURNYKA115,RETURNYKA119,DIAGNOSEID,REGISTERMAKE,TOTALCONSUMEMONEY,ADVANCEMONEY,ALLOWARREARAGEMONEY,SELFMONEY FROM YBMTAPPLY" + orderBy
                          : sqlText + orderBy;
                // The using block closes the reader even if GetData throws partway through, before
                // the catch rethrows.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    // Each row becomes a new entity. An empty result leaves an empty list, never
                    // null.
                    while (reader.Read())
                    {
                        YBMTApplyData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }
                return entityList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取YBMTAPPLY表得实体集合
        /// whereClause:该实体中的字段条件
        /// <param name="whereClause">查询条件</param>
        /// </summary>
        /// whereClause="string:where条件"
        /// <returns>List:YBMTApplyData</returns>
        public EntityList<YBMTApplyData> Get(string whereClause)
        {
            // Shortcut with no ordering and the default SELECT. A null or empty whereClause
            // returns the whole table.
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// 获取YBMTAPPLY表得实体集合
        /// whereClause:该实体中的字段条件
        /// </summary>
        /// whereClause="string:where条件"
        /// isOrderBy="bool:是否按OrderBy排序"
        /// context="string:OrderBy或者SqlText,根据isOrderBy确定"
        /// <returns>List:YBMTApplyData</returns>
        public EntityList<YBMTApplyData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same routing as GetAll(bool, string): the flag sends context either to orderBy or to
            // sqlText, and the other slot stays null.
            if (isOrderBy) return Get(whereClause, context, null);
            return Get(whereClause, null, context);
        }

        /// <summary>
        /// 获取YBMTAPPLY表得实体集合
        /// </summary>
        /// whereClause="string:where条件"
        /// orderBy="string:排序条件"
        /// sqlText="string:SQL语句"
        /// <returns>List:YBMTApplyData</returns>
        public EntityList<YBMTApplyData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<YBMTApplyData> entityList = new EntityList<YBMTApplyData>();
                // The WHERE keyword is added here, so whereClause holds only the condition:
                // "AUDITMAKE = 1" becomes " WHERE AUDITMAKE = 1".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // Pieces are joined in the order select, where, order. Get("AUDITMAKE = 1",
                // "APPLYDATE", null) yields "SELECT ... FROM YBMTAPPLY WHERE AUDITMAKE = 1 ORDER
                // BY APPLYDATE". A custom sqlText receives the same suffixes, so it must not
                // already contain a WHERE of its own.
                sqlText = string.IsNullOrEmpty(sqlText) ?
                          "SELECT MTAPPLYNO,REGISTERID,NAME,MEDICARNO,SEX,AGE,WORKUNITCODE,WORKUNITNAME,APPLYDISEASE,DIAGNOSISDISEASES,STARTDATE,ENDDATE,AUDITMAKE,UPLOADMAKE,BALANCEMAKE,DOCTORID,AUDITMAN,AUDITDATE,APPLYDATE,BALANCEDATE,TELEPHONE,RETURNYKC112,RETURNAAC001,RETURNAKA130,RETURNAKC021,RETURNYAB003,RETURNAKC190,RETURNAAC006,RETURNYKA115,RETURNYKA119,DIAGNOSEID,REGISTERMAKE,TOTALCONSUMEMONEY,ADVANCEMONEY,ALLOWARREARAGEMONEY,SELFMONEY FROM YBMTAPPLY" + whereClause + orderBy
                          : sqlText + whereClause + orderBy;
                // Rows are mapped one at a time while the reader is open. The list is returned
                // only after the reader has been disposed.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        YBMTApplyData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }
                return entityList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取YBMTAPPLY表得实体
        /// </summary>
        /// mtapplyno="过滤条件"
        /// <param name="mtapplyno"></param>
        /// <returns></returns>
        public YBMTApplyData GetByPrimaryKey(string mtapplyno)
        {
            // Uses the default SELECT, keyed on MTAPPLYNO.
            return GetByPrimaryKey(mtapplyno, null);
        }

        /// <summary>
        /// 获取YBMTAPPLY表得实体
        /// </summary>
        /// mtapplyno="过滤条件"
        /// sqlText="string:SQL语句"
        /// <param name="mtapplyno">过滤条件</param>
        /// <returns></returns>
        public YBMTApplyData GetByPrimaryKey(string mtapplyno, string sqlText)
        {
            try
            {
                // Stays null if no row is read, so a missing key is reported as a null return
                // rather than an exception.
                YBMTApplyData entity = null;
                // A custom sqlText replaces the whole default statement. Because @MTAPPLYNO is
                // bound regardless, a custom statement is expected to filter with that same
                // parameter name and to return every column GetData reads.
                sqlText = string.IsNullOrEmpty(sqlText) ?
                          "SELECT MTAPPLYNO,REGISTERID,NAME,MEDICARNO,SEX,AGE,WORKUNITCODE,WORKUNITNAME,APPLYDISEASE,DIAGNOSISDISEASES,STARTDATE,ENDDATE,AUDITMAKE,UPLOADMAKE,BALANCEMAKE,DOCTORID,AUDITMAN,AUDITDATE,APPLYDATE,BALANCEDATE,TELEPHONE,RETURNYKC112,RETURNAAC001,RETURNAKA130,RETURNAKC021,RETURNYAB003,RETURNAKC190,RETURNAAC006,RETURNYKA115,RETURNYKA119,DIAGNOSEID,REGISTERMAKE,TOTALCONSUMEMONEY,ADVANCEMONEY,ALLOWARREARAGEMONEY,SELFMONEY FROM YBMTAPPLY WHERE MTAPPLYNO=@MTAPPLYNO"
                          : sqlText;
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@MTAPPLYNO", mtapplyno);
                using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
                {
                    // Each row read replaces entity, so if the statement returned several rows,
                    // the last one read would be returned.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }
                return entity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion Public Method

        #region 门慢接口
        /// <summary>
        /// 查询医保项目通过接口
        /// </summary>
        /// <param name="medicalType">医保类型</param>
        /// <returns></returns>
        public DataSet GetMedicalItem(string medicalType)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlText = "";
                QueryParameterCollection parameters;
                DataSet dataSet = new DataSet();

                // Builds the medicare item catalogue for one medicare type as a UNION of two
                // halves. Drugs come from T_CODEX_DETAIL mapped through I_ITEMRELATIONYP to
                // YB_YP_INFO, and treatment items come from D_SUMMARY_INFO mapped through
                // I_ITEMRELATIONZL to YB_ZL_INFO. Both halves must list the same columns in the
                // same order, which is why the treatment half fills drug-only fields with '' and
                // uses 1 for SPEC and CHANGERATIO. ITEMTYPE tells the halves apart, and UNION
                // drops rows that are identical in every column.
                sqlText = @" SELECT LEECHDOMDETAILNO ITEMIDHIS,TRADENAME ITEMNAMEHIS,SPECS,DOSAGEUNIT,SPELLNO,A.UNIT,PRODUCTAREA,
                USAGEDOSAGE,SPEC,RETAILPRICE AS UNITPRICE,YPBM ITEMIDIDMED,YPMC AS ITEMNAMEMED,JX AS JXMED, SFLB WJBM,
                '药品' AS ITEMTYPE,OUTPATIENTUNIT,INHOSPITALUNIT,CHANGERATIO
                FROM T_CODEX_DETAIL AS A,I_ITEMRELATIONYP AS B,YB_YP_INFO AS C 
                WHERE A.LEECHDOMDETAILNO = B.ITEMIDHIS AND B.MEDICARETYPE = @MedicalType 
                AND B.ITEMIDMED = C.YPBM AND B.MEDICARETYPE = C.MEDICARETYPE AND STOPFLAG = 0 
                UNION
                SELECT ITEMID ITEMIDHIS,  CHARGEITEM ITEMNAMEHIS,'' SPECS,'' DOSAGEUNIT,SPELLNO,A.UNIT,'' PRODUCTAREA,
                '' USAGEDOSAGE,1 SPEC,UNITPRICE,XMBM ITEMIDIDMED,XMMC AS ITEMNAMEMED,'' JXMED ,SFLB WJBM,
                '诊疗' AS ITEMTYPE,'' OUTPATIENTUNIT,'' INHOSPITALUNIT, 1 CHANGERATIO
                 FROM D_SUMMARY_INFO AS A,I_ITEMRELATIONZL AS B,YB_ZL_INFO AS C 
                WHERE A.ITEMID = B.ITEMIDHIS AND B.MEDICARETYPE = @MedicalType
                AND B.ITEMIDMED = C.XMBM AND B.MEDICARETYPE = C.MEDICARETYPE
                AND A.STOPFLAG = 0 ";

                // The one @MedicalType value filters both halves of the UNION, so drug rows and
                // treatment rows always come from the same medicare type.
                parameters = new QueryParameterCollection(1);
                parameters.Add("@MedicalType", medicalType);

                // ExecuteDataset fills the DataSet supplied here, and the result is then read from
                // Tables[0].
                data.ExecuteDataset(sqlText, parameters, dataSet);

                // An empty result is turned into null rather than an empty DataSet, so callers
                // must null-check before touching Tables[0].
                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    return dataSet;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 只查询医保项目药品通过接口
        /// </summary>
        /// <param name="medicalType">医保类型</param>
        /// <returns></returns>
        public DataSet GetMedicalItemYP(string medicalType)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlText = "";
                QueryParameterCollection parameters;
                DataSet dataSet = new DataSet();

                // Same drug half as GetMedicalItem, without the treatment UNION. Every row
                // therefore has ITEMTYPE '药品', and drug fields such as SPECS, USAGEDOSAGE and
                // CHANGERATIO come from the drug tables instead of placeholders.
                sqlText = @" SELECT LEECHDOMDETAILNO ITEMIDHIS,TRADENAME ITEMNAMEHIS,SPECS,DOSAGEUNIT,SPELLNO,A.UNIT,PRODUCTAREA,
                USAGEDOSAGE,SPEC,RETAILPRICE AS UNITPRICE,YPBM ITEMIDIDMED,YPMC AS ITEMNAMEMED,JX AS JXMED, SFLB WJBM,
                '药品' AS ITEMTYPE,OUTPATIENTUNIT,INHOSPITALUNIT,CHANGERATIO
                FROM T_CODEX_DETAIL AS A,I_ITEMRELATIONYP AS B,YB_YP_INFO AS C 
                WHERE A.LEECHDOMDETAILNO = B.ITEMIDHIS AND B.MEDICARETYPE = @MedicalType 
                AND B.ITEMIDMED = C.YPBM AND B.MEDICARETYPE = C.MEDICARETYPE AND STOPFLAG = 0";

                parameters = new QueryParameterCollection(1);
                parameters.Add("@MedicalType", medicalType);

                data.ExecuteDataset(sqlText, parameters, dataSet);

                // As in GetMedicalItem, when no drug matches, the method returns null instead of
                // an empty DataSet.
                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    return dataSet;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// 检查化验项目
        /// </summary>
        /// <param name="strwhere">查询条件</param>
        /// <returns></returns>
        public DataSet GetMedicalCheckItem(string strwhere)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlText = "";
                QueryParameterCollection parameters;
                DataSet dataSet = new DataSet();

                // Lists examination and laboratory orders from S_MEDORD_MAIN whose TYPE is '门诊' or
                // '全部'. A correlated subquery totals unit price times amount over each order's
                // detail lines into UNITPRICE; for example, an order with lines at 20.00 × 2 and
                // 15.00 × 1 gets 55.00. An order with no detail rows gets NULL, because SUM over
                // no rows yields NULL.
                sqlText = @"SELECT SM.*,(
                        SELECT SUM(D_SUMMARY_INFO.UNITPRICE*S_MEDORD_DETAIL.AMOUNT) AS UNITPRICE FROM D_SUMMARY_INFO,S_MEDORD_DETAIL
                        WHERE S_MEDORD_DETAIL.MEDORDID = SM.MEDORDID AND S_MEDORD_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID 
                        ) AS UNITPRICE 
                        FROM S_MEDORD_MAIN AS SM WHERE SM.MEDORDTYPE='检查化验'
                        AND (SM.TYPE='门诊' OR SM.TYPE='全部') ";
                // The optional extra condition is joined with AND after the fixed filters. It must
                // therefore be a bare condition with no leading AND or WHERE, for example
                // "SM.MEDORDID = 'X'".
                if (!string.IsNullOrEmpty(strwhere))
                    sqlText = sqlText + " AND " + strwhere;

                parameters = new QueryParameterCollection(1);

                data.ExecuteDataset(sqlText, parameters, dataSet);

                // When no order matches, the method returns null, not an empty DataSet.
                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    return dataSet;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询医保检查项目
        /// </summary>
        /// <param name="medicalType">医保类型</param>
        /// <returns></returns>
        public DataSet GetCheckDetailItemByMedordId(string MedordId, string medicalType)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlText = "";
                QueryParameterCollection parameters;
                DataSet dataSet = new DataSet();

                // Lists the detail lines of one order (S_MEDORD_DETAIL joined to D_SUMMARY_INFO)
                // together with their AMOUNT, shaped like the treatment half of GetMedicalItem. It
                // then LEFT JOINs the medicare mapping for the given type. The LEFT JOIN keeps
                // lines that have no mapping for that type and leaves ITEMIDIDMED, ITEMNAMEMED and
                // WJBM null, so callers can spot unmapped items.
                sqlText = @"SELECT AA.*,BB.XMBM ITEMIDIDMED,BB.XMMC AS ITEMNAMEMED,'' JXMED ,BB.SFLB WJBM FROM 
                        (
                        SELECT DS.ITEMID ITEMIDHIS,DS.CHARGEITEM ITEMNAMEHIS,'' SPECS,'' DOSAGEUNIT,SPELLNO,DS.UNIT,''PRODUCTAREA,
                         '' USAGEDOSAGE,1 SPEC,UNITPRICE,
                           '诊疗' AS ITEMTYPE,'' OUTPATIENTUNIT,'' INHOSPITALUNIT, 1 CHANGERATIO,SMD.AMOUNT 
                        from S_MEDORD_DETAIL SMD,D_SUMMARY_INFO DS
                        where SMD.ITEMID = DS.ITEMID  and SMD.ITEMID = DS.ITEMID and smd.MEDORDID= @MedordId ) AS AA
                        LEFT JOIN 
                        (SELECT * FROM I_ITEMRELATIONZL AS B,YB_ZL_INFO AS C WHERE B.ITEMIDMED = C.XMBM AND B.MEDICARETYPE = C.MEDICARETYPE AND B.MEDICARETYPE = @MedicalType ) AS BB
                        ON AA.ITEMIDHIS = BB.ITEMIDHIS ";

                // Two values are bound: the order id selects the detail lines, and the medicare
                // type restricts which mappings can match in the joined subquery.
                parameters = new QueryParameterCollection(2);
                parameters.Add("@MedordId", MedordId);
                parameters.Add("@MedicalType",medicalType);
                data.ExecuteDataset(sqlText, parameters, dataSet);

                // An order with no detail lines yields null. Lines without a medicare mapping
                // still count as rows, so they keep the result non-null.
                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    return dataSet;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据自己HIS的医保卡号查询该用户的所有有效门慢申请单
        /// </summary>
        /// <param name="MedicareNo"></param>
        /// <param name="strWhere"></param>
        /// <param name="strorderBy"></param>
        /// <returns></returns>
        public EntityList<YBMTApplyData> FindApplyListByMedicarNo(string MedicareNo,string strWhere,string strorderBy)
        {
            try
            {
                // Returns an empty list, not null, when the card number matches nothing.
                EntityList<YBMTApplyData> list = new EntityList<YBMTApplyData>();
                // Uses the same column list as the default SELECT elsewhere, filtered by the card
                // number bound as @MEDICARNO. The trailing space lets an appended clause start
                // cleanly.
                string sql = "SELECT MTAPPLYNO,REGISTERID,NAME,MEDICARNO,SEX,AGE,WORKUNITCODE,WORKUNITNAME,APPLYDISEASE," +
                             "DIAGNOSISDISEASES,STARTDATE,ENDDATE,AUDITMAKE,UPLOADMAKE,BALANCEMAKE,DOCTORID," +
                             "AUDITMAN,AUDITDATE,APPLYDATE,BALANCEDATE,TELEPHONE,RETURNYKC112,RETURNAAC001," +
                             "RETURNAKA130,RETURNAKC021,RETURNYAB003,RETURNAKC190,RETURNAAC006,RETURNYKA115," +
                             "RETURNYKA119,DIAGNOSEID,REGISTERMAKE,TOTALCONSUMEMONEY,ADVANCEMONEY,ALLOWARREARAGEMONEY," +
                             "SELFMONEY FROM YBMTAPPLY Where MEDICARNO = @MEDICARNO ";
                // The optional condition is joined with a lowercase and, so strWhere must be a
                // bare condition without its own AND or WHERE.
                if (!string.IsNullOrEmpty(strWhere))
                    sql = sql + " and " + strWhere;
                // strorderBy is appended verbatim, with no keyword or separator added, unlike in
                // GetAll and Get. Pass " ORDER BY APPLYDATE DESC" including ORDER BY and a leading
                // space; a null or empty value adds nothing.
                sql += strorderBy;
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add("@MEDICARNO",MedicareNo);
                // Each returned row is mapped by GetData with no hook, the same way as in Get, so
                // the card-number lookup yields fully populated entities.
                using (IDataReader reader = data.ExecuteReader(sql,parameters))
                {
                    while (reader.Read())
                    {
                        YBMTApplyData Entity = GetData(reader);
                        list.Add(Entity);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
