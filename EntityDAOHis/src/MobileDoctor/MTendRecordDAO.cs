/*
 * Maps rows of the M_TEND_RECORD table to MTendRecordData entities and writes them back. When a
 * record falls exactly on one of six fixed chart hours, it also copies the vital signs into the
 * C_TENDRECORD day-header table and the C_TENDDETAIL slot table. Insert and Update first run that
 * chart sync: they look up or create the day header, then call GetTendCheckInfo to choose between
 * updating and inserting the slot row, and only afterwards write the M_TEND_RECORD row itself. The
 * read methods build SQL text, run it through the injected IDataAccess and turn each row into an
 * entity through GetData, or return raw DataSets, two of which also join in the operator's code
 * and name. Every public method except GetTendCheckInfo works through the one IDataAccess given to
 * the constructor, while GetTendCheckInfo opens and closes its own instance from
 * DataAccessFactory.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.MobileDoctor;

namespace EntityDAO.His.MobileDoctor
{
    /// <summary>
    /// MTendRecord:实体类(属性说明自动提取数据库字段的描述信息)
    /// 表M_TEND_RECORD
    /// </summary>
    public class MTendRecordDAO
    {
        /// <summary>
        /// Shared data access used by every query and command in the class except GetTendCheckInfo.
        /// Nothing here calls Open or Close on it.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Keeps the supplied instance as it is. A null argument is accepted here and only fails
        /// when a method first uses the field.
        /// </summary>
        public MTendRecordDAO(
            IDataAccess data
            )
        {
            this.data = data;
        }

        #region 构造实体
        /// <summary>
        /// Callback-free form, used by the list and primary-key readers.
        /// </summary>
        private MTendRecordData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }
        /// <summary>
        /// Builds one entity from the reader's current row. Each column is looked up by name and
        /// copied only when it is not DBNull, so a NULL column leaves the property at the value a
        /// new entity starts with. Because every listed column is read by name, any custom SQL
        /// passed to GetAll, Get or GetByPrimaryKey must return all of them. Inside this method the
        /// local named data hides the class field.
        /// </summary>
        private MTendRecordData GetData(IDataReader reader, Action<IDataReader, MTendRecordData> action)
        {
            MTendRecordData data = new MTendRecordData();
            #region Entity Propertys Assignment
            // Text-typed properties take the column through ToString, so numeric database values
            // arrive here as their string form.
            if (reader["AWARENESS"] != DBNull.Value)
            {
                data.Awareness = reader["AWARENESS"].ToString();
            }
            if (reader["BLOODPRESSURE"] != DBNull.Value)
            {
                data.Bloodpressure = reader["BLOODPRESSURE"].ToString();
            }
            if (reader["BLOODSATURATION"] != DBNull.Value)
            {
                data.Bloodsaturation = reader["BLOODSATURATION"].ToString();
            }
            if (reader["BREATH"] != DBNull.Value)
            {
                data.Breath = reader["BREATH"].ToString();
            }
            if (reader["EATORDRINKAMOUNT"] != DBNull.Value)
            {
                data.Eatordrinkamount = reader["EATORDRINKAMOUNT"].ToString();
            }
            if (reader["EATORDRINKNAME"] != DBNull.Value)
            {
                data.Eatordrinkname = reader["EATORDRINKNAME"].ToString();
            }
            if (reader["INFUSIONAMOUNT"] != DBNull.Value)
            {
                data.Infusionamount = reader["INFUSIONAMOUNT"].ToString();
            }
            if (reader["INFUSIONNAME"] != DBNull.Value)
            {
                data.Infusionname = reader["INFUSIONNAME"].ToString();
            }
            if (reader["INHALEFOG"] != DBNull.Value)
            {
                data.Inhalefog = reader["INHALEFOG"].ToString();
            }
            if (reader["INHALEOXYGEN"] != DBNull.Value)
            {
                data.Inhaleoxygen = reader["INHALEOXYGEN"].ToString();
            }
            if (reader["INHALESPUTUM"] != DBNull.Value)
            {
                data.Inhalesputum = reader["INHALESPUTUM"].ToString();
            }
            if (reader["INHOSID"] != DBNull.Value)
            {
                data.Inhosid = reader["INHOSID"].ToString();
            }
            if (reader["INHOSTIMES"] != DBNull.Value)
            {
                // INHOSTIMES and TENDTYPE go through Convert.ToInt32, so a non-integral column
                // value is rounded or rejected by that conversion rather than kept as text.
                data.Inhostimes = Convert.ToInt32(reader["INHOSTIMES"]);
            }
            if (reader["LEFTEYERAYL"] != DBNull.Value)
            {
                data.Lefteyerayl = reader["LEFTEYERAYL"].ToString();
            }
            if (reader["LEFTEYERAYR"] != DBNull.Value)
            {
                data.Lefteyerayr = reader["LEFTEYERAYR"].ToString();
            }
            if (reader["LINENAME"] != DBNull.Value)
            {
                data.Linename = reader["LINENAME"].ToString();
            }
            if (reader["NOTE"] != DBNull.Value)
            {
                data.Note = reader["NOTE"].ToString();
            }
            if (reader["OPERATORID"] != DBNull.Value)
            {
                data.Operatorid = reader["OPERATORID"].ToString();
            }
            if (reader["OPERATORTIME"] != DBNull.Value)
            {
                // OPERATORTIME, TENDTIME and TENDDAY are the only columns converted to DateTime;
                // each keeps its time of day as stored.
                data.Operatortime = Convert.ToDateTime(reader["OPERATORTIME"]);
            }
            if (reader["OUTAMOUNT"] != DBNull.Value)
            {
                data.Outamount = reader["OUTAMOUNT"].ToString();
            }
            if (reader["OUTAMOUNTR"] != DBNull.Value)
            {
                data.Outamountr = reader["OUTAMOUNTR"].ToString();
            }
            if (reader["OUTNAME"] != DBNull.Value)
            {
                data.Outname = reader["OUTNAME"].ToString();
            }
            if (reader["PIPELINENAME"] != DBNull.Value)
            {
                data.Pipelinename = reader["PIPELINENAME"].ToString();
            }
            if (reader["PULSE"] != DBNull.Value)
            {
                data.Pulse = reader["PULSE"].ToString();
            }
            if (reader["PUPILSIZEL"] != DBNull.Value)
            {
                data.Pupilsizel = reader["PUPILSIZEL"].ToString();
            }
            if (reader["PUPILSIZER"] != DBNull.Value)
            {
                data.Pupilsizer = reader["PUPILSIZER"].ToString();
            }
            if (reader["SKINSTATUS"] != DBNull.Value)
            {
                data.Skinstatus = reader["SKINSTATUS"].ToString();
            }
            if (reader["TEMPERATURE"] != DBNull.Value)
            {
                data.Temperature = reader["TEMPERATURE"].ToString();
            }
            if (reader["TENDNOTE"] != DBNull.Value)
            {
                data.Tendnote = reader["TENDNOTE"].ToString();
            }
            if (reader["TENDTIME"] != DBNull.Value)
            {
                data.Tendtime = Convert.ToDateTime(reader["TENDTIME"]);
            }
            if (reader["TENDDAY"] != DBNull.Value)
            {
                data.Tendday = Convert.ToDateTime(reader["TENDDAY"]);
            }
            if (reader["TENDTYPE"] != DBNull.Value)
            {
                data.Tendtype = Convert.ToInt32(reader["TENDTYPE"]);
            }
            if (reader["ISSUM"] != DBNull.Value)
            {
                data.Issum = reader["ISSUM"].ToString();
            }
            if (reader["ASSISBREATH"] != DBNull.Value)
            {
                data.Assisbreath = reader["ASSISBREATH"].ToString();
            }
            if (reader["BCOUNT"] != DBNull.Value)
            {
                data.Bcount = reader["BCOUNT"].ToString();
            }
            #endregion
            //调用委托
            if (action != null)
            {
                // The optional callback receives both the raw row and the filled entity, so it can
                // read extra columns this mapping skips or adjust properties.
                action(reader,
                data);
            }
            // Called only after every assignment and the callback, so nothing set above happens
            // after it.
            data.AcceptChange();
            return data;

        }

        #endregion

        #region Custom Method
        /// <summary>
        /// 查询体温单横线信息
        /// </summary>
        /// <param name="InHosId">住院号</param>
        /// <param name="InhosTimes">住院次数</param>
        /// <param name="TendTime">护理时间</param>
        /// <returns></returns>
        public DataSet GetTendCheckInfo(string InHosId, int InhosTimes, string TendTime, DateTime TendTdate)
        {
            // Takes a separate data access from the factory instead of the field. This lookup
            // therefore runs on its own instance, which is opened here and closed in the finally
            // block whether the query succeeds or throws.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                string strSql = string.Empty;
                QueryParameterCollection m_Params;
                DataSet ds = new DataSet();
                // Matches one chart slot. TENDTIME is compared with a slot label such as "AM2" or
                // "PM10", DATE(TENDDATE) compares only the calendar day of the stored timestamp,
                // and CURRENTINHOSMARK is compared with the admission count. The detail ID and the
                // stored readings come back.
                strSql = " SELECT TENDDETAILID,TENDTIME,HEAT,PULSE,BREATH,PHYTEMPERATURE,TENDDATE,ASSISBREATH,NOTE FROM C_TENDDETAIL WHERE TENDTIME=:TENDTIME AND INHOSID=:INHOSID AND DATE(TENDDATE)=@TENDDATE  AND CURRENTINHOSMARK=:INHOSTIMES ";
                m_Params = new QueryParameterCollection(4);
                m_Params.Add("@INHOSID", InHosId);
                m_Params.Add("@INHOSTIMES", InhosTimes);
                m_Params.Add("@TENDTIME", TendTime);
                m_Params.Add("@TENDDATE", TendTdate);
                m_DataAccess.ExecuteDataset(strSql, m_Params, ds, "C_TENDDETAIL");
                // An empty result becomes null rather than an empty DataSet, so callers must test
                // for null, as Insert and Update do.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    return ds;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception that carries only the message, so the original
                // type and stack trace stop here. Insert and Update then wrap this exception again
                // in a LogonException.
                throw new Exception(ex.Message);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        #endregion

        #region 增加数据方法
        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="data">实体对象</param>
        /// <returns>-1:添加失败,当前条数据键列已存在 大于等于0:成功,返回当前添加数据所影响到的行号</returns>
        public int Insert(MTendRecordData entity)
        {
            // The chart sync below runs only for exact slot times and writes through the field's
            // data access before the M_TEND_RECORD insert. Any exception from either part,
            // including a failure to parse a number, is wrapped as a LogonException by the final
            // catch.
            try
            {
                #region 插入生命体征到体温单

                DateTime dt = entity.Tendtime;
                // Formatting Tendtime as date text and parsing it back gives midnight of the same
                // day. Each test therefore asks whether Tendtime sits exactly 2, 6, 10, 14, 18 or
                // 22 hours after midnight. For example, 14:00:00 passes, while 14:00:30 or 15:00
                // skips the whole chart sync and only the M_TEND_RECORD row is written.
                if ((dt == Convert.ToDateTime(entity.Tendtime.ToString("yyy-MM-dd")).AddHours(2)) ||
                    (dt == Convert.ToDateTime(entity.Tendtime.ToString("yyy-MM-dd")).AddHours(6)) ||
                    (dt == Convert.ToDateTime(entity.Tendtime.ToString("yyy-MM-dd")).AddHours(10)) ||
                    (dt == Convert.ToDateTime(entity.Tendtime.ToString("yyy-MM-dd")).AddHours(14)) ||
                    (dt == Convert.ToDateTime(entity.Tendtime.ToString("yyy-MM-dd")).AddHours(18)) ||
                    (dt == Convert.ToDateTime(entity.Tendtime.ToString("yyy-MM-dd")).AddHours(22)))
                {
                    // Turns the matched hour into the slot label stored in C_TENDDETAIL.TENDTIME:
                    // 2 gives AM2, 6 gives AM6, 10 gives AM10, 14 gives PM2, 18 gives PM6 and 22
                    // gives PM10. The outer test guarantees that exactly one of the following
                    // branches sets it.
                    string hour = "";
                    if (dt == Convert.ToDateTime(entity.Tendtime.ToString("yyy-MM-dd")).AddHours(2))
                    {
                        hour = "AM2";
                    }
                    if (dt == Convert.ToDateTime(entity.Tendtime.ToString("yyy-MM-dd")).AddHours(6))
                    {
                        hour = "AM6";
                    }
                    if (dt == Convert.ToDateTime(entity.Tendtime.ToString("yyy-MM-dd")).AddHours(10))
                    {
                        hour = "AM10";
                    }
                    if (dt == Convert.ToDateTime(entity.Tendtime.ToString("yyy-MM-dd")).AddHours(14))
                    {
                        hour = "PM2";
                    }
                    if (dt == Convert.ToDateTime(entity.Tendtime.ToString("yyy-MM-dd")).AddHours(18))
                    {
                        hour = "PM6";
                    }
                    if (dt == Convert.ToDateTime(entity.Tendtime.ToString("yyy-MM-dd")).AddHours(22))
                    {
                        hour = "PM10";
                    }

                    // Readings stay null when their text is null or empty, so the chart columns
                    // receive null instead of zero. For example, Temperature "36.8" becomes 36.8m
                    // and "" stays null. Text that is not a number makes Convert.ToDecimal throw,
                    // which aborts the whole insert before any table is written.
                    decimal? Temperature = null;//体温
                    decimal? Pulse = null;//脉搏
                    decimal? Breath = null;//呼吸
                    int assisbreath = 0; //辅助呼吸类型
                    if (!string.IsNullOrEmpty(entity.Temperature))
                    {
                        Temperature = Convert.ToDecimal(entity.Temperature);
                    }
                    if (!string.IsNullOrEmpty(entity.Pulse))
                    {
                        Pulse = Convert.ToDecimal(entity.Pulse);
                    }
                    if (!string.IsNullOrEmpty(entity.Breath))
                    {
                        Breath = Convert.ToDecimal(entity.Breath);
                    }
                    // The inner if/else is the single statement governed by this emptiness check.
                    // Text containing "人工", "R" or "r" gives 1, any other non-empty text gives 0,
                    // and an empty value keeps the initial 0. So "R" yields 1.
                    if (!string.IsNullOrEmpty(entity.Assisbreath))
                        if (entity.Assisbreath.Contains("人工") ||
                            entity.Assisbreath.Contains("R") ||
                            entity.Assisbreath.Contains("r"))
                        {
                            assisbreath = 1;
                        }
                        else
                        {
                            assisbreath = 0;
                        }

                    QueryParameterCollection tendParm = new QueryParameterCollection();
                    DataSet ds = new DataSet();

                    // Looks for this patient's day-header row on the date part of Tendday. The
                    // header day comes from Tendday while the slot hour came from Tendtime, so the
                    // two point at different days if the entity carries different dates in them.
                    string sqlText1 = @"SELECT *  FROM C_TENDRECORD  WHERE C_TENDRECORD.INHOSID = @INHOSID AND C_TENDRECORD.TENDDATE = @TENDDATE ";
                    tendParm = new QueryParameterCollection(2);
                    tendParm.Add("@INHOSID", entity.Inhosid);
                    tendParm.Add("@TENDDATE", Convert.ToDateTime(entity.Tendday.ToString("yyyy-MM-dd")));
                    data.ExecuteDataset(sqlText1, tendParm, ds, "C_TENDRECORD");

                    // When no header exists for that day, one is created before any detail row is
                    // touched. The current time is recorded as OPERATEDATE and TEMPOUTHOS is set
                    // to "0".
                    if (ds == null || ds.Tables[0].Rows.Count <= 0)
                    {
                        tendParm = new QueryParameterCollection(6);

                        string sqlText2 = "INSERT INTO C_TENDRECORD (INHOSID,CURRENTINHOSMARK,TENDDATE,OPERATEDATE,OPERATORID,TEMPOUTHOS,AFTEROPSDAY) values (@INHOSID,@CURRENTINHOSMARK,@TENDDATE,@OPERATEDATE,@OPERATORID,@TEMPOUTHOS,@AFTEROPSDAY)";
                        tendParm.Add("@INHOSID", entity.Inhosid);
                        tendParm.Add("@CURRENTINHOSMARK", entity.Inhostimes); //entity.Inhostimes判断是不是同一次入院
                        tendParm.Add("@TENDDATE", Convert.ToDateTime(entity.Tendday.ToString("yyyy-MM-dd")));
                        tendParm.Add("@OPERATEDATE", System.DateTime.Now);
                        tendParm.Add("@OPERATORID", entity.Operatorid);
                        tendParm.Add("@TEMPOUTHOS", "0");
                        tendParm.Add("@AFTEROPSDAY", "");
                        // Zero affected rows counts as failure and throws, so no detail row is
                        // written without a header insert having reported success.
                        int z = data.ExecuteNonQuery(sqlText2, tendParm);
                        if (z == 0)
                        {
                            throw new LogonException("插入没有成功");
                        }
                    }
                    // Looks up the slot row for this patient, admission, label and Tendday date. A
                    // non-null result means the slot already has a row, which is updated in place;
                    // otherwise a new row is inserted.
                    DataSet dsvalue = GetTendCheckInfo(entity.Inhosid, entity.Inhostimes, hour, Convert.ToDateTime(entity.Tendday.ToString("yyyy-MM-dd")));
                    //有该记录则更新 根据协议可能存的次数大于1
                    if (dsvalue != null && dsvalue.Tables.Count > 0 && dsvalue.Tables[0].Rows.Count > 0)
                    {
                        // Only the first returned row is used, even when the slot holds several.
                        string tenddetailid = dsvalue.Tables[0].Rows[0]["TENDDETAILID"].ToString();
                        // The same @TENDDATE value, the full Tendtime, both sets TENDDATE and
                        // filters on it. The statement therefore changes a row only when its
                        // stored TENDDATE already equals Tendtime. NOTE and CURRENTINHOSMARK keep
                        // their earlier values.
                        string WORKSTR = " UPDATE C_TENDDETAIL SET HEAT=@HEAT,PULSE=@PULSE,BREATH=@BREATH,ASSISBREATH=@ASSISBREATH,OPERATORID=@OPERATORID,TENDDATE=@TENDDATE,BLOODPRESSURE=@BLOODPRESSURE WHERE INHOSID=@INHOSID AND TENDDATE=@TENDDATE AND TENDDETAILID=@TENDDETAILID ";
                        QueryParameterCollection parm2 = new QueryParameterCollection();
                        parm2.Add("@HEAT", Temperature);
                        parm2.Add("@PULSE", Pulse);
                        parm2.Add("@BREATH", Breath);
                        parm2.Add("@ASSISBREATH", assisbreath);
                        parm2.Add("@OPERATORID", entity.Operatorid);
                        parm2.Add("@TENDDATE", entity.Tendtime);
                        parm2.Add("@INHOSID", entity.Inhosid);
                        parm2.Add("@TENDTIME", hour);
                        parm2.Add("@BLOODPRESSURE", entity.Bloodpressure);
                        parm2.Add("@TENDDETAILID", tenddetailid);
                        int s = data.ExecuteNonQuery(WORKSTR, parm2);
                    }
                    else
                    {
                        // New slot rows store the full Tendtime in TENDDATE, and GetTendCheckInfo
                        // finds them later through DATE(TENDDATE). NOTE gets fixed text instead of
                        // the entity's note.
                        string WORKSTR = "INSERT INTO C_TENDDETAIL (INHOSID,CURRENTINHOSMARK,TENDTIME,HEAT,PULSE,BREATH,OPERATORID,TENDDATE,ASSISBREATH,NOTE,TENDDETAILID,BLOODPRESSURE)  values (@INHOSID,@CURRENTINHOSMARK,@TENDTIME,@HEAT,@PULSE,@BREATH,@OPERATORID,@TENDDATE,@ASSISBREATH,@NOTE,@TENDDETAILID,@BLOODPRESSURE)";
                        QueryParameterCollection parm2 = new QueryParameterCollection();
                        parm2.Add("@INHOSID", entity.Inhosid);
                        parm2.Add("@CURRENTINHOSMARK", entity.Inhostimes);
                        parm2.Add("@TENDTIME", hour);
                        parm2.Add("@HEAT", Temperature);
                        parm2.Add("@PULSE", Pulse);
                        parm2.Add("@BREATH", Breath);
                        parm2.Add("@OPERATORID", entity.Operatorid);
                        parm2.Add("@TENDDATE", entity.Tendtime);
                        parm2.Add("@ASSISBREATH", assisbreath);
                        parm2.Add("@NOTE", "正常");
                        string timeid = "";
                        // The row key is the string from EMaxValueDAO.GetMaxNo for this table,
                        // left-padded with zeros to ten characters. For example, "123" becomes
                        // "0000000123", and a value already ten or more characters long is kept as
                        // it is.
                        timeid = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("C_TENDDETAIL").PadLeft(10, '0');
                        parm2.Add("@TENDDETAILID", timeid);
                        parm2.Add("@BLOODPRESSURE", entity.Bloodpressure);
                        int i = data.ExecuteNonQuery(WORKSTR, parm2);
                    }
                }

                #endregion

                // Written last, after the chart sync. Temperature, Pulse and Breath are stored as
                // the entity's raw text, not the parsed decimals. Nothing in this method undoes
                // the chart writes if this statement throws.
                string sqlText = @"INSERT INTO M_TEND_RECORD (AWARENESS,BLOODPRESSURE,BLOODSATURATION,BREATH,EATORDRINKAMOUNT,EATORDRINKNAME,INFUSIONAMOUNT,INFUSIONNAME,INHALEFOG,INHALEOXYGEN,INHALESPUTUM,INHOSID,INHOSTIMES,LEFTEYERAYL,LEFTEYERAYR,LINENAME,NOTE,OPERATORID,OPERATORTIME,OUTAMOUNT,OUTAMOUNTR,OUTNAME,PIPELINENAME,PULSE,PUPILSIZEL,PUPILSIZER,SKINSTATUS,TEMPERATURE,TENDNOTE,TENDTIME,TENDDAY,TENDTYPE,ISSUM,ASSISBREATH,BCOUNT) VALUES (@AWARENESS,@BLOODPRESSURE,@BLOODSATURATION,@BREATH,@EATORDRINKAMOUNT,@EATORDRINKNAME,@INFUSIONAMOUNT,@INFUSIONNAME,@INHALEFOG,@INHALEOXYGEN,@INHALESPUTUM,@INHOSID,@INHOSTIMES,@LEFTEYERAYL,@LEFTEYERAYR,@LINENAME,@NOTE,@OPERATORID,@OPERATORTIME,@OUTAMOUNT,@OUTAMOUNTR,@OUTNAME,@PIPELINENAME,@PULSE,@PUPILSIZEL,@PUPILSIZER,@SKINSTATUS,@TEMPERATURE,@TENDNOTE,@TENDTIME,@TENDDAY,@TENDTYPE,@ISSUM,@ASSISBREATH,@BCOUNT)";

                QueryParameterCollection parm = new QueryParameterCollection();
                parm.Add("@AWARENESS", entity.Awareness);
                parm.Add("@BLOODPRESSURE", entity.Bloodpressure);
                parm.Add("@BLOODSATURATION", entity.Bloodsaturation);
                parm.Add("@BREATH", entity.Breath);
                parm.Add("@EATORDRINKAMOUNT", entity.Eatordrinkamount);
                parm.Add("@EATORDRINKNAME", entity.Eatordrinkname);
                parm.Add("@INFUSIONAMOUNT", entity.Infusionamount);
                parm.Add("@INFUSIONNAME", entity.Infusionname);
                parm.Add("@INHALEFOG", entity.Inhalefog);
                parm.Add("@INHALEOXYGEN", entity.Inhaleoxygen);
                parm.Add("@INHALESPUTUM", entity.Inhalesputum);
                parm.Add("@INHOSID", entity.Inhosid);
                parm.Add("@INHOSTIMES", entity.Inhostimes);
                parm.Add("@LEFTEYERAYL", entity.Lefteyerayl);
                parm.Add("@LEFTEYERAYR", entity.Lefteyerayr);
                parm.Add("@LINENAME", entity.Linename);
                parm.Add("@NOTE", entity.Note);
                parm.Add("@OPERATORID", entity.Operatorid);
                parm.Add("@OPERATORTIME", entity.Operatortime);
                parm.Add("@OUTAMOUNT", entity.Outamount);
                parm.Add("@OUTAMOUNTR", entity.Outamountr);
                parm.Add("@OUTNAME", entity.Outname);
                parm.Add("@PIPELINENAME", entity.Pipelinename);
                parm.Add("@PULSE", entity.Pulse);
                parm.Add("@PUPILSIZEL", entity.Pupilsizel);
                parm.Add("@PUPILSIZER", entity.Pupilsizer);
                parm.Add("@SKINSTATUS", entity.Skinstatus);
                parm.Add("@TEMPERATURE", entity.Temperature);
                parm.Add("@TENDNOTE", entity.Tendnote);
                parm.Add("@TENDTIME", entity.Tendtime);
                parm.Add("@TENDDAY", entity.Tendday);
                parm.Add("@TENDTYPE", entity.Tendtype);
                parm.Add("@ISSUM", entity.Issum);
                parm.Add("@ASSISBREATH", entity.Assisbreath);
                parm.Add("@BCOUNT", entity.Bcount);
                // Returns the affected-row count reported by ExecuteNonQuery.
                return data.ExecuteNonQuery(sqlText, parm);
            }
            catch (Exception exp)
            {
                // Keeps the original as the inner exception, so callers see one exception type for
                // parse, lookup and database failures alike.
                throw new LogonException(exp.Message, exp);
            }
        }
        #endregion

        #region 更新数据方法
        /// <summary>
        /// 修改实体
        /// </summary>
        /// <param name="data">实体对象</param>
        /// <returns>-1:修改失败,当前条数据键列已存在 大于等于0:成功,返回当前更新数据所影响到的行号</returns>
        public int Update(MTendRecordData entity)
        {
            // Runs the same chart sync as Insert, step for step, before changing the M_TEND_RECORD
            // row. A change to the slot hours, labels or parsing must be made in both methods to
            // keep them consistent.
            try
            {

                #region 插入生命体征到体温单

                DateTime dt = entity.Tendtime;
                // Same exact-slot test as in Insert: only a Tendtime of 02:00, 06:00, 10:00,
                // 14:00, 18:00 or 22:00 sharp touches the chart tables.
                if ((dt == Convert.ToDateTime(entity.Tendtime.ToString("yyy-MM-dd")).AddHours(2)) ||
                    (dt == Convert.ToDateTime(entity.Tendtime.ToString("yyy-MM-dd")).AddHours(6)) ||
                    (dt == Convert.ToDateTime(entity.Tendtime.ToString("yyy-MM-dd")).AddHours(10)) ||
                    (dt == Convert.ToDateTime(entity.Tendtime.ToString("yyy-MM-dd")).AddHours(14)) ||
                    (dt == Convert.ToDateTime(entity.Tendtime.ToString("yyy-MM-dd")).AddHours(18)) ||
                    (dt == Convert.ToDateTime(entity.Tendtime.ToString("yyy-MM-dd")).AddHours(22)))
                {
                    string hour = "";
                    if (dt == Convert.ToDateTime(entity.Tendtime.ToString("yyy-MM-dd")).AddHours(2))
                    {
                        hour = "AM2";
                    }
                    if (dt == Convert.ToDateTime(entity.Tendtime.ToString("yyy-MM-dd")).AddHours(6))
                    {
                        hour = "AM6";
                    }
                    if (dt == Convert.ToDateTime(entity.Tendtime.ToString("yyy-MM-dd")).AddHours(10))
                    {
                        hour = "AM10";
                    }
                    if (dt == Convert.ToDateTime(entity.Tendtime.ToString("yyy-MM-dd")).AddHours(14))
                    {
                        hour = "PM2";
                    }
                    if (dt == Convert.ToDateTime(entity.Tendtime.ToString("yyy-MM-dd")).AddHours(18))
                    {
                        hour = "PM6";
                    }
                    if (dt == Convert.ToDateTime(entity.Tendtime.ToString("yyy-MM-dd")).AddHours(22))
                    {
                        hour = "PM10";
                    }

                    decimal? Temperature = null;//体温
                    decimal? Pulse = null;//脉搏
                    decimal? Breath = null;//呼吸
                    int assisbreath = 0; //辅助呼吸类型
                    // As in Insert, empty readings stay null, and text that is not a number throws
                    // before the M_TEND_RECORD update runs.
                    if (!string.IsNullOrEmpty(entity.Temperature))
                    {
                        Temperature = Convert.ToDecimal(entity.Temperature);
                    }
                    if (!string.IsNullOrEmpty(entity.Pulse))
                    {
                        Pulse = Convert.ToDecimal(entity.Pulse);
                    }
                    if (!string.IsNullOrEmpty(entity.Breath))
                    {
                        Breath = Convert.ToDecimal(entity.Breath);
                    }
                    if (!string.IsNullOrEmpty(entity.Assisbreath))
                        if (entity.Assisbreath.Contains("人工") ||
                            entity.Assisbreath.Contains("R") ||
                            entity.Assisbreath.Contains("r"))
                        {
                            assisbreath = 1;
                        }
                        else
                        {
                            assisbreath = 0;
                        }

                    QueryParameterCollection tendParm = new QueryParameterCollection();
                    DataSet ds = new DataSet();

                    // An update can still create a missing day header, keyed on the date of
                    // Tendday, exactly as Insert does.
                    string sqlText1 = @"SELECT *  FROM C_TENDRECORD  WHERE C_TENDRECORD.INHOSID = @INHOSID AND C_TENDRECORD.TENDDATE = @TENDDATE ";
                    tendParm = new QueryParameterCollection(2);
                    tendParm.Add("@INHOSID", entity.Inhosid);
                    tendParm.Add("@TENDDATE", Convert.ToDateTime(entity.Tendday.ToString("yyyy-MM-dd")));
                    data.ExecuteDataset(sqlText1, tendParm, ds, "C_TENDRECORD");

                    if (ds == null || ds.Tables[0].Rows.Count <= 0)
                    {
                        tendParm = new QueryParameterCollection(6);

                        string sqlText2 = "INSERT INTO C_TENDRECORD (INHOSID,CURRENTINHOSMARK,TENDDATE,OPERATEDATE,OPERATORID,TEMPOUTHOS,AFTEROPSDAY) values (@INHOSID,@CURRENTINHOSMARK,@TENDDATE,@OPERATEDATE,@OPERATORID,@TEMPOUTHOS,@AFTEROPSDAY)";
                        tendParm.Add("@INHOSID", entity.Inhosid);
                        tendParm.Add("@CURRENTINHOSMARK", entity.Inhostimes); //entity.Inhostimes判断是不是同一次入院
                        tendParm.Add("@TENDDATE", Convert.ToDateTime(entity.Tendday.ToString("yyyy-MM-dd")));
                        tendParm.Add("@OPERATEDATE", System.DateTime.Now);
                        tendParm.Add("@OPERATORID", entity.Operatorid);
                        tendParm.Add("@TEMPOUTHOS", "0");
                        tendParm.Add("@AFTEROPSDAY", "");
                        int z = data.ExecuteNonQuery(sqlText2, tendParm);
                        if (z == 0)
                        {
                            throw new LogonException("插入没有成功");
                        }
                    }
                    // If the record's slot has no detail row yet, the else branch below inserts
                    // one, so an update can add chart rows that did not exist before.
                    DataSet dsvalue = GetTendCheckInfo(entity.Inhosid, entity.Inhostimes, hour, Convert.ToDateTime(entity.Tendday.ToString("yyyy-MM-dd")));
                    //有该记录则更新 根据协议可能存的次数大于1
                    if (dsvalue != null && dsvalue.Tables.Count > 0 && dsvalue.Tables[0].Rows.Count > 0)
                    {
                        // First matching row only, as in Insert.
                        string tenddetailid = dsvalue.Tables[0].Rows[0]["TENDDETAILID"].ToString();
                        string WORKSTR = " UPDATE C_TENDDETAIL SET HEAT=@HEAT,PULSE=@PULSE,BREATH=@BREATH,ASSISBREATH=@ASSISBREATH,OPERATORID=@OPERATORID,TENDDATE=@TENDDATE,BLOODPRESSURE=@BLOODPRESSURE WHERE INHOSID=@INHOSID AND TENDDATE=@TENDDATE AND TENDDETAILID=@TENDDETAILID ";
                        QueryParameterCollection parm2 = new QueryParameterCollection();
                        parm2.Add("@HEAT", Temperature);
                        parm2.Add("@PULSE", Pulse);
                        parm2.Add("@BREATH", Breath);
                        parm2.Add("@ASSISBREATH", assisbreath);
                        parm2.Add("@OPERATORID", entity.Operatorid);
                        parm2.Add("@TENDDATE", entity.Tendtime);
                        parm2.Add("@INHOSID", entity.Inhosid);
                        parm2.Add("@TENDTIME", hour);
                        parm2.Add("@BLOODPRESSURE", entity.Bloodpressure);
                        parm2.Add("@TENDDETAILID", tenddetailid);
                        int s = data.ExecuteNonQuery(WORKSTR, parm2);
                    }
                    else
                    {
                        string WORKSTR = "INSERT INTO C_TENDDETAIL (INHOSID,CURRENTINHOSMARK,TENDTIME,HEAT,PULSE,BREATH,OPERATORID,TENDDATE,ASSISBREATH,NOTE,TENDDETAILID,BLOODPRESSURE)  values (@INHOSID,@CURRENTINHOSMARK,@TENDTIME,@HEAT,@PULSE,@BREATH,@OPERATORID,@TENDDATE,@ASSISBREATH,@NOTE,@TENDDETAILID,@BLOODPRESSURE)";
                        QueryParameterCollection parm2 = new QueryParameterCollection();
                        parm2.Add("@INHOSID", entity.Inhosid);
                        parm2.Add("@CURRENTINHOSMARK", entity.Inhostimes);
                        parm2.Add("@TENDTIME", hour);
                        parm2.Add("@HEAT", Temperature);
                        parm2.Add("@PULSE", Pulse);
                        parm2.Add("@BREATH", Breath);
                        parm2.Add("@OPERATORID", entity.Operatorid);
                        parm2.Add("@TENDDATE", entity.Tendtime);
                        parm2.Add("@ASSISBREATH", assisbreath);
                        parm2.Add("@NOTE", "正常");
                        string timeid = "";
                        // Same ten-character zero-padded key as in Insert.
                        timeid = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("C_TENDDETAIL").PadLeft(10, '0');
                        parm2.Add("@TENDDETAILID", timeid);
                        parm2.Add("@BLOODPRESSURE", entity.Bloodpressure);
                        int i = data.ExecuteNonQuery(WORKSTR, parm2);
                    }
                }

                #endregion

                // Rows are matched on INHOSID and TENDTIME, and neither column appears in the SET
                // list, so this statement cannot move a record to another patient or time.
                string sqlText = @"UPDATE M_TEND_RECORD SET AWARENESS=@AWARENESS,BLOODPRESSURE=@BLOODPRESSURE,BLOODSATURATION=@BLOODSATURATION,BREATH=@BREATH,EATORDRINKAMOUNT=@EATORDRINKAMOUNT,EATORDRINKNAME=@EATORDRINKNAME,INFUSIONAMOUNT=@INFUSIONAMOUNT,INFUSIONNAME=@INFUSIONNAME,INHALEFOG=@INHALEFOG,INHALEOXYGEN=@INHALEOXYGEN,INHALESPUTUM=@INHALESPUTUM,INHOSTIMES=@INHOSTIMES,LEFTEYERAYL=@LEFTEYERAYL,LEFTEYERAYR=@LEFTEYERAYR,LINENAME=@LINENAME,NOTE=@NOTE,OPERATORID=@OPERATORID,OPERATORTIME=@OPERATORTIME,OUTAMOUNT=@OUTAMOUNT,OUTAMOUNTR=@OUTAMOUNTR,OUTNAME=@OUTNAME,PIPELINENAME=@PIPELINENAME,PULSE=@PULSE,PUPILSIZEL=@PUPILSIZEL,PUPILSIZER=@PUPILSIZER,SKINSTATUS=@SKINSTATUS,TEMPERATURE=@TEMPERATURE,TENDNOTE=@TENDNOTE,TENDTYPE=@TENDTYPE,TENDDAY=@TENDDAY,ISSUM=@ISSUM,ASSISBREATH=@ASSISBREATH,BCOUNT=@BCOUNT WHERE INHOSID=@INHOSID AND TENDTIME=@TENDTIME";

                QueryParameterCollection parm = new QueryParameterCollection();
                parm.Add("@AWARENESS", entity.Awareness);
                parm.Add("@BLOODPRESSURE", entity.Bloodpressure);
                parm.Add("@BLOODSATURATION", entity.Bloodsaturation);
                parm.Add("@BREATH", entity.Breath);
                parm.Add("@EATORDRINKAMOUNT", entity.Eatordrinkamount);
                parm.Add("@EATORDRINKNAME", entity.Eatordrinkname);
                parm.Add("@INFUSIONAMOUNT", entity.Infusionamount);
                parm.Add("@INFUSIONNAME", entity.Infusionname);
                parm.Add("@INHALEFOG", entity.Inhalefog);
                parm.Add("@INHALEOXYGEN", entity.Inhaleoxygen);
                parm.Add("@INHALESPUTUM", entity.Inhalesputum);
                parm.Add("@INHOSTIMES", entity.Inhostimes);
                parm.Add("@LEFTEYERAYL", entity.Lefteyerayl);
                parm.Add("@LEFTEYERAYR", entity.Lefteyerayr);
                parm.Add("@LINENAME", entity.Linename);
                parm.Add("@NOTE", entity.Note);
                parm.Add("@OPERATORID", entity.Operatorid);
                parm.Add("@OPERATORTIME", entity.Operatortime);
                parm.Add("@OUTAMOUNT", entity.Outamount);
                parm.Add("@OUTAMOUNTR", entity.Outamountr);
                parm.Add("@OUTNAME", entity.Outname);
                parm.Add("@PIPELINENAME", entity.Pipelinename);
                parm.Add("@PULSE", entity.Pulse);
                parm.Add("@PUPILSIZEL", entity.Pupilsizel);
                parm.Add("@PUPILSIZER", entity.Pupilsizer);
                parm.Add("@SKINSTATUS", entity.Skinstatus);
                parm.Add("@TEMPERATURE", entity.Temperature);
                parm.Add("@TENDNOTE", entity.Tendnote);
                parm.Add("@TENDTYPE", entity.Tendtype);
                parm.Add("@TENDDAY", entity.Tendday);

                // These two values only feed the WHERE clause.
                parm.Add("@INHOSID", entity.Inhosid);
                parm.Add("@TENDTIME", entity.Tendtime);

                parm.Add("@ISSUM", entity.Issum);
                parm.Add("@ASSISBREATH", entity.Assisbreath);
                parm.Add("@BCOUNT", entity.Bcount);
                // Zero means no record matched this patient and time, even though the chart sync
                // above may already have written rows.
                return data.ExecuteNonQuery(sqlText, parm);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        #endregion

        #region 删除数据方法
        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="inhosid">INHOSID</param>
        /// <param name="tendtime">TENDTIME</param>
        /// <returns>-1:删除失败,没有当前条数据 大于等于0:成功,返回当前删除数据所影响到的行号</returns>
        public int Delete(string inhosid,DateTime tendtime)
        {
            // Removes only the M_TEND_RECORD row. Rows that Insert or Update wrote to C_TENDRECORD
            // and C_TENDDETAIL stay in place.
            try
            {
                string sqlText = @"DELETE FROM M_TEND_RECORD WHERE INHOSID=@INHOSID AND TENDTIME=@TENDTIME";
                QueryParameterCollection parm = new QueryParameterCollection();
                parm.Add("@INHOSID",inhosid);
                parm.Add("@TENDTIME",tendtime);
                // Returns the affected-row count: 0 when nothing matched, and more than 1 if
                // several rows share the patient and time.
                return data.ExecuteNonQuery(sqlText,parm);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        #endregion

        #region 查询实体集合
        /// <summary>
        /// 获取所有数据集合
        /// </summary>
        /// <returns>MTendRecord实体集</returns>
        public EntityList<MTendRecordData> GetAll()
        {
            // With both arguments null, the string overload runs the default column list with no
            // ordering.
            return GetAll(null, null);
        }

        /// <summary>
        /// 获取所有数据集合
        /// </summary>
        /// <param name="isOrderBy">IsOrderBy=true排序：context参数为排序的内容； IsOrderBy=false根据条件查询：context参数为SQL语句</param>
        /// <param name="context">参数含义跟据 IsOrderBy参数而定</param>
        /// <returns>MTendRecord实体集</returns>
        public EntityList<MTendRecordData> GetAll(bool isOrderBy, string context)
        {
            // The flag chooses which argument of the string overload receives context: true treats
            // it as ORDER BY text, false as a full replacement query.
            if (isOrderBy)
            {
                return GetAll(context, null);
            }
            else
            {
                return GetAll(null, context);
            }
        }

        /// <summary>
        /// 获取所有数据集合
        /// </summary>
        /// <param name="orderBy">可为空，排序</param>
        /// <param name="sqlText">可为空，SQL语句</param>
        /// <returns>MTendRecord实体集</returns>
        public EntityList<MTendRecordData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<MTendRecordData> dataList = new EntityList<MTendRecordData>();
                // For example, orderBy "TENDTIME DESC" becomes " ORDER BY TENDTIME DESC", while
                // null or empty adds nothing. The text is joined into the SQL as it is, not passed
                // as a parameter.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A supplied query replaces the default SELECT entirely but still has the ORDER BY
                // appended. It must return every column GetData reads.
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT AWARENESS,BLOODPRESSURE,BLOODSATURATION,BREATH,EATORDRINKAMOUNT,EATORDRINKNAME,INFUSIONAMOUNT,INFUSIONNAME,INHALEFOG,INHALEOXYGEN,INHALESPUTUM,INHOSID,INHOSTIMES,LEFTEYERAYL,LEFTEYERAYR,LINENAME,NOTE,OPERATORID,OPERATORTIME,OUTAMOUNT,OUTAMOUNTR,OUTNAME,PIPELINENAME,PULSE,PUPILSIZEL,PUPILSIZER,SKINSTATUS,TEMPERATURE,TENDNOTE,TENDTIME,TENDDAY,TENDTYPE,ISSUM,ASSISBREATH,BCOUNT FROM M_TEND_RECORD" + orderBy : sqlText + orderBy;
                // The using block disposes of the reader even when GetData throws partway through
                // the rows.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        // Each row becomes a separate entity. An empty result gives an empty list,
                        // not null.
                        MTendRecordData entity = GetData(reader);
                        dataList.Add(entity);
                    }
                }
                return dataList;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        #endregion

        #region 按给定条件查询实体集合
        /// <summary>
        /// 按给定条件查询数据集合
        /// </summary>
        /// <param name="whereClause">除Where部份的SQL语句</param>
        /// <returns>MTendRecord实体集</returns>
        public EntityList<MTendRecordData> Get(string whereClause)
        {
            // No ordering and no custom query, so only the WHERE text changes the default SELECT.
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// 按给定条件查询数据集合
        /// </summary>
        /// <param name="whereClause">除Where部份的SQL语句</param>
        /// <param name="isOrderBy">IsOrderBy=true排序：context参数为排序的内容； IsOrderBy=false根据条件查询：context参数为SQL语句</param>
        /// <param name="context">参数含义跟据 IsOrderBy参数而定</param>
        /// <returns>MTendRecord实体集</returns>
        public EntityList<MTendRecordData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same routing as the GetAll flag overload; whereClause is passed on unchanged either
            // way.
            if (isOrderBy)
            {
                return Get(whereClause, context, null);
            }
            else
            {
                return Get(whereClause, null, context);
            }
        }

        /// <summary>
        /// 按给定条件查询数据集合
        /// </summary>
        /// <param name="whereClause">除Where部份的SQL语句</param>
        /// <param name="orderBy">可为空，排序</param>
        /// <param name="sqlText">可为空，SQL语句</param>
        /// <returns>MTendRecord实体集</returns>
        public EntityList<MTendRecordData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<MTendRecordData> dataList = new EntityList<MTendRecordData>();
                // The WHERE keyword is added here, so the caller's text must leave it out. For
                // example, "INHOSID='A1'" becomes " WHERE INHOSID='A1'".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // whereClause and orderBy are appended to a custom query as well, so such a query
                // must accept a trailing WHERE and ORDER BY.
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT AWARENESS,BLOODPRESSURE,BLOODSATURATION,BREATH,EATORDRINKAMOUNT,EATORDRINKNAME,INFUSIONAMOUNT,INFUSIONNAME,INHALEFOG,INHALEOXYGEN,INHALESPUTUM,INHOSID,INHOSTIMES,LEFTEYERAYL,LEFTEYERAYR,LINENAME,NOTE,OPERATORID,OPERATORTIME,OUTAMOUNT,OUTAMOUNTR,OUTNAME,PIPELINENAME,PULSE,PUPILSIZEL,PUPILSIZER,SKINSTATUS,TEMPERATURE,TENDNOTE,TENDTIME,TENDDAY,TENDTYPE,ISSUM,ASSISBREATH,BCOUNT FROM M_TEND_RECORD" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        MTendRecordData entity = GetData(reader);
                        dataList.Add(entity);
                    }
                }
                return dataList;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        #endregion

        #region 按主键查询实体
        /// <summary>
        /// 按主键查询数据
        /// </summary>
		/// <param name="inhosid">INHOSID</param>
		/// <param name="tendtime">TENDTIME</param>
        /// <returns>MTendRecord实体</returns>
        public MTendRecordData GetByPrimaryKey(string inhosid,DateTime tendtime)
        {
            // Passes a null query, which selects the default statement keyed on INHOSID and
            // TENDTIME.
            return GetByPrimaryKey(inhosid,tendtime, null);
        }

        /// <summary>
        /// 按主键查询数据
        /// </summary>
		/// <param name="inhosid">INHOSID</param>
		/// <param name="tendtime">TENDTIME</param>
        /// <param name="sqlText">可为空，SQL语句</param>
        /// <returns>MTendRecord实体</returns>
        public MTendRecordData GetByPrimaryKey(string inhosid,DateTime tendtime,string sqlText)
        {
            try
            {
                MTendRecordData data = null;
                // A custom query still receives the @INHOSID and @TENDTIME parameters.
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT AWARENESS,BLOODPRESSURE,BLOODSATURATION,BREATH,EATORDRINKAMOUNT,EATORDRINKNAME,INFUSIONAMOUNT,INFUSIONNAME,INHALEFOG,INHALEOXYGEN,INHALESPUTUM,INHOSID,INHOSTIMES,LEFTEYERAYL,LEFTEYERAYR,LINENAME,NOTE,OPERATORID,OPERATORTIME,OUTAMOUNT,OUTAMOUNTR,OUTNAME,PIPELINENAME,PULSE,PUPILSIZEL,PUPILSIZER,SKINSTATUS,TEMPERATURE,TENDNOTE,TENDTIME,TENDDAY,TENDTYPE,ISSUM,ASSISBREATH,BCOUNT FROM M_TEND_RECORD WHERE INHOSID=@INHOSID AND TENDTIME=@TENDTIME" : sqlText;
                QueryParameterCollection m_Params = new QueryParameterCollection();
				m_Params.Add("@INHOSID",inhosid);
				m_Params.Add("@TENDTIME",tendtime);
                // this.data is needed here because the local variable data hides the field.
                using (IDataReader reader = this.data.ExecuteReader(sqlText,m_Params))
                {
                    // Each row overwrites the previous one, so when several rows match, the last
                    // one read wins. With no match, null is returned.
                    while (reader.Read())
                    {
                        data = GetData(reader);
                    }
                }
                return data;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        #endregion

        #region 查询自由数据集
        /// <summary>
        /// 获取体温单信息
        /// </summary>
        /// <param name="INHOSID">INHOSID,入院号</param>
        /// <param name="INHOSTIMES">INHOSTIMES,入院次数</param>
        /// <param name="TENDTIME">TENDTIME,记录时间</param>
        /// <param name="TENDTYPE">0：体温 1：血压 2：心率 3：呼吸 4：血氧，NIBP</param>
        /// <returns></returns>
        public DataSet GetDataSet(string INHOSID,int INHOSTIMES,DateTime TENDTIME,int TENDTYPE)
        {
            try
            {
                DataSet ds = new DataSet();
                string strSql = string.Empty;
                QueryParameterCollection parm = new QueryParameterCollection();
                // The time window is half-open, from TENDTIME up to but not including TENDTIME
                // plus one day. With TENDTIME at midnight it covers that calendar day; with 08:00
                // it runs to 08:00 the next day. The left join adds the operator's CODENO and
                // OPERATORNAME, which are null when the operator ID has no match, and rows with a
                // DELOPERATORID are left out.
                strSql = "SELECT AWARENESS,BLOODPRESSURE,BLOODSATURATION,BREATH,EATORDRINKAMOUNT,EATORDRINKNAME,INFUSIONAMOUNT,INFUSIONNAME,INHALEFOG,INHALEOXYGEN,INHALESPUTUM,INHOSID,INHOSTIMES,LEFTEYERAYL,LEFTEYERAYR,LINENAME,NOTE,M_TEND_RECORD.OPERATORID,OPERATORTIME,OUTAMOUNT,OUTAMOUNTR,OUTNAME,PIPELINENAME,PULSE,PUPILSIZEL,PUPILSIZER,SKINSTATUS,TEMPERATURE,TENDNOTE,TENDTIME,TENDDAY,TENDTYPE,ISSUM,ASSISBREATH,BCOUNT,T_OPERATOR.CODENO,T_OPERATOR.OPERATORNAME  FROM M_TEND_RECORD  left join T_OPERATOR on  M_TEND_RECORD.OPERATORID=T_OPERATOR.OPERATORID WHERE INHOSID=:INHOSID AND INHOSTIMES=:INHOSTIMES AND  TENDDAY>=:STATENDTIME AND  TENDDAY<:ENDTENDTIME AND TENDTYPE=:TENDTYPE  AND DELOPERATORID IS NULL  ORDER BY TENDDAY ";
                parm.Add("@INHOSID", INHOSID);
                parm.Add("@INHOSTIMES", INHOSTIMES);
                parm.Add("@STATENDTIME", TENDTIME);
                // The upper bound is exclusive, so a record stamped exactly one day after TENDTIME
                // falls into the next day's query.
                parm.Add("@ENDTENDTIME", TENDTIME.AddDays(1));
                parm.Add("@TENDTYPE", TENDTYPE);
                return data.ExecuteDataset(strSql, parm, ds);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取体温单信息
        /// </summary>
        /// <param name="INHOSID">INHOSID,入院号</param>
        /// <param name="INHOSTIMES">INHOSTIMES,入院次数</param>
        /// <param name="TENDTYPE">0：体温 1：血压 2：心率 3：呼吸 4：血氧，NIBP</param>
        /// <returns></returns>
        public DataSet GetDataSet(string INHOSID, int INHOSTIMES,int TENDTYPE)
        {
            try
            {
                DataSet ds = new DataSet();
                string strSql = string.Empty;
                QueryParameterCollection parm = new QueryParameterCollection();
                // Same columns, join and deleted-row filter as the dated overload but without any
                // TENDDAY bounds. Every record of this type for the admission comes back in
                // ascending TENDDAY order.
                strSql = "SELECT AWARENESS,BLOODPRESSURE,BLOODSATURATION,BREATH,EATORDRINKAMOUNT,EATORDRINKNAME,INFUSIONAMOUNT,INFUSIONNAME,INHALEFOG,INHALEOXYGEN,INHALESPUTUM,INHOSID,INHOSTIMES,LEFTEYERAYL,LEFTEYERAYR,LINENAME,NOTE,M_TEND_RECORD.OPERATORID,OPERATORTIME,OUTAMOUNT,OUTAMOUNTR,OUTNAME,PIPELINENAME,PULSE,PUPILSIZEL,PUPILSIZER,SKINSTATUS,TEMPERATURE,TENDNOTE,TENDTIME,TENDDAY,TENDTYPE,ISSUM,ASSISBREATH,BCOUNT,T_OPERATOR.CODENO,T_OPERATOR.OPERATORNAME  FROM M_TEND_RECORD  left join T_OPERATOR on  M_TEND_RECORD.OPERATORID=T_OPERATOR.OPERATORID WHERE INHOSID=:INHOSID AND INHOSTIMES=:INHOSTIMES  AND TENDTYPE=:TENDTYPE  AND DELOPERATORID IS NULL  ORDER BY TENDDAY  ";
                parm.Add("@INHOSID", INHOSID);
                parm.Add("@INHOSTIMES", INHOSTIMES);
                parm.Add("@TENDTYPE", TENDTYPE);
                return data.ExecuteDataset(strSql, parm, ds);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 获取体温单信息（不受查询时间限制）
        /// </summary>
        /// <param name="INHOSID">INHOSID,入院号</param>
        /// <param name="INHOSTIMES">INHOSTIMES,入院次数</param>
        /// <returns></returns>
        public DataSet GetDataSetYCTW(string INHOSID, int INHOSTIMES)
        {
            try
            {
                DataSet ds = new DataSet();
                string strSql = string.Empty;
                QueryParameterCollection parm = new QueryParameterCollection();
          
                // Returns at most the ten newest records by TENDDAY across all TENDTYPE values,
                // without the operator join and without OUTAMOUNTR. The row limit applies after
                // the descending sort.
                strSql = @" SELECT AWARENESS,BLOODPRESSURE,BLOODSATURATION,BREATH,EATORDRINKAMOUNT,EATORDRINKNAME,INFUSIONAMOUNT,INFUSIONNAME,INHALEFOG,INHALEOXYGEN,INHALESPUTUM,INHOSID,INHOSTIMES,LEFTEYERAYL,LEFTEYERAYR,LINENAME,NOTE,M_TEND_RECORD.OPERATORID,OPERATORTIME,OUTAMOUNT,OUTNAME,PIPELINENAME,PULSE,PUPILSIZEL,PUPILSIZER,SKINSTATUS,TEMPERATURE,TENDNOTE,TENDTIME,TENDDAY,TENDTYPE,ISSUM,ASSISBREATH,BCOUNT  FROM  M_TEND_RECORD WHERE  INHOSID=:INHOSID AND INHOSTIMES=@INHOSTIMES  AND DELOPERATORID IS NULL  ORDER BY TENDDAY DESC FETCH FIRST 10 ROWS ONLY ";
                parm.Add("@INHOSID", INHOSID);
                parm.Add("@INHOSTIMES", INHOSTIMES);
         
                return data.ExecuteDataset(strSql, parm, ds);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        #endregion
    }
}
