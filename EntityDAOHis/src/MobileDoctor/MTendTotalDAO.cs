/*
 * Reads and writes rows of the M_TEND_TOTAL table through an injected IDataAccess, and every
 * method rethrows any failure as a LogonException that carries the original message and inner
 * exception. Insert and Update bind each entity property to a named parameter, and Insert first
 * takes a new TENDDETAILID from EMaxValueDAO. The row readers build a SELECT, append
 * caller-supplied WHERE or ORDER BY text or use a whole replacement query, and map each reader row
 * to an MTendTotalData through GetData. The GetDataSet overloads pick one of three detail tables
 * by the TENDTYPE value and join it to M_TEND_TOTAL for one INHOSID and CURRENTINHOSMARK pair.
 * GetTENDTIME alone opens and closes its own data access object.
 */
namespace EntityDAO.His.MobileDoctor
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using SystemFramework.NewCommon;
    using EntityData.His.MobileDoctor;
    using EntityDAO.His.Common;

    /// <summary>
    /// Maps M_TEND_TOTAL rows to and from MTendTotalData entities. The DataSet queries also join
    /// detail, operator, patient, office and diagnosis tables. Instances hold no state besides the
    /// access object, so one instance can serve many calls in turn.
    /// </summary>
    public class MTendTotalDAO
    {       
        /// <summary>
        /// Shared by every method except GetTENDTIME. No method here opens or closes it, so the
        /// caller must open it before use and owns its lifetime.
        /// </summary>
        IDataAccess data;
        /// <summary>
        /// Stores the access object as given. There is no null check, so a null here only fails
        /// later, at the first query, where the catch wraps it in a LogonException.
        /// </summary>
        public MTendTotalDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region private method
        /// <summary>
        /// 根据IDataReader构造数据对象
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private MTendTotalData GetData(IDataReader reader)
        {
            // Plain mapping with no extension hook. This is the overload every reader loop in this
            // class uses.
            return GetData(reader, null);
        }

        /// <summary>
        /// 根据IDataReader构造数据对象，并传入一个扩展获取函数可以使外部代码可以获取IDataReader中更多的数据
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="action">获取数据的方法</param>
        /// <returns></returns>
        private MTendTotalData GetData(IDataReader reader, Action<IDataReader, MTendTotalData> action)
        {
            // Each column is copied only when it is not DBNull, so a NULL column leaves that
            // property at whatever default MTendTotalData gives it. Every column is looked up by
            // name, so any query handed to the readers must return all of these columns; a lookup
            // of an absent column throws.
            MTendTotalData entity = new MTendTotalData();
            //INHOSID
            if (reader["INHOSID"] != DBNull.Value)
            {
                // Text columns go through ToString, so a numeric or date column stored here would
                // arrive as its string form rather than failing.
                entity.Inhosid = reader["INHOSID"].ToString();
            }
            //CURRENTINHOSMARK
            if (reader["CURRENTINHOSMARK"] != DBNull.Value)
            {
                // Convert.ToInt32 accepts any numeric or numeric-string value, so a database
                // NUMBER comes back as a decimal and converts here. A fractional value is rounded,
                // for example 2.5 becomes 2 by banker's rounding, and a value outside the Int32
                // range throws.
                entity.Currentinhosmark = Convert.ToInt32(reader["CURRENTINHOSMARK"]);
            }
            //TENDDATE
            if (reader["TENDDATE"] != DBNull.Value)
            {
                // Both TENDDATE and OPERATORTIME are converted to DateTime, while TENDTIME is kept
                // as text, so the time of day of a record lives in a string column separate from
                // the date.
                entity.Tenddate = Convert.ToDateTime(reader["TENDDATE"]);
            }
            //TENDTIME
            if (reader["TENDTIME"] != DBNull.Value)
            {
                entity.Tendtime = reader["TENDTIME"].ToString();
            }
            //TENDDETAILID
            if (reader["TENDDETAILID"] != DBNull.Value)
            {
                entity.Tenddetailid = reader["TENDDETAILID"].ToString();
            }
            //TENDTYPE
            if (reader["TENDTYPE"] != DBNull.Value)
            {
                entity.Tendtype = reader["TENDTYPE"].ToString();
            }
            //HEAT
            if (reader["HEAT"] != DBNull.Value)
            {
                // HEAT, PULSE and BREATH are read as decimals, whereas BLOODPRESSURE and
                // SATURATION stay strings, so a blood-pressure value such as 120/80 is stored as
                // text.
                entity.Heat = Convert.ToDecimal(reader["HEAT"]);
            }
            //PULSE
            if (reader["PULSE"] != DBNull.Value)
            {
                entity.Pulse = Convert.ToDecimal(reader["PULSE"]);
            }
            //BREATH
            if (reader["BREATH"] != DBNull.Value)
            {
                entity.Breath = Convert.ToDecimal(reader["BREATH"]);
            }
            //BLOODPRESSURE
            if (reader["BLOODPRESSURE"] != DBNull.Value)
            {
                entity.Bloodpressure = reader["BLOODPRESSURE"].ToString();
            }
            //SATURATION
            if (reader["SATURATION"] != DBNull.Value)
            {
                entity.Saturation = reader["SATURATION"].ToString();
            }
            //STOOLCONSISTENCY
            if (reader["STOOLCONSISTENCY"] != DBNull.Value)
            {
                entity.Stoolconsistency = reader["STOOLCONSISTENCY"].ToString();
            }
            //STOOLFREQUENCY
            if (reader["STOOLFREQUENCY"] != DBNull.Value)
            {
                entity.Stoolfrequency = reader["STOOLFREQUENCY"].ToString();
            }
            //URINATE
            if (reader["URINATE"] != DBNull.Value)
            {
                entity.Urinate = reader["URINATE"].ToString();
            }
            //INMEASURE
            if (reader["INMEASURE"] != DBNull.Value)
            {
                entity.Inmeasure = reader["INMEASURE"].ToString();
            }
            //INNAME
            if (reader["INNAME"] != DBNull.Value)
            {
                entity.Inname = reader["INNAME"].ToString();
            }
            //INNAME2
            if (reader["INNAME2"] != DBNull.Value)
            {
                entity.Inname2 = reader["INNAME2"].ToString();
            }
            //INMEASURE2
            if (reader["INMEASURE2"] != DBNull.Value)
            {
                entity.Inmeasure2 = reader["INMEASURE2"].ToString();
            }
            //INNAME3
            if (reader["INNAME3"] != DBNull.Value)
            {
                entity.Inname3 = reader["INNAME3"].ToString();
            }
            //INMEASURE3
            if (reader["INMEASURE3"] != DBNull.Value)
            {
                entity.Inmeasure3 = reader["INMEASURE3"].ToString();
            }
            //OUTNAME
            if (reader["OUTNAME"] != DBNull.Value)
            {
                entity.Outname = reader["OUTNAME"].ToString();
            }
            //OUTMEASURE
            if (reader["OUTMEASURE"] != DBNull.Value)
            {
                entity.Outmeasure = reader["OUTMEASURE"].ToString();
            }
            //OUTNAME1
            if (reader["OUTNAME1"] != DBNull.Value)
            {
                entity.Outname1 = reader["OUTNAME1"].ToString();
            }
            //OUTMEASURE1
            if (reader["OUTMEASURE1"] != DBNull.Value)
            {
                entity.Outmeasure1 = reader["OUTMEASURE1"].ToString();
            }
            //OUTNAME2
            if (reader["OUTNAME2"] != DBNull.Value)
            {
                entity.Outname2 = reader["OUTNAME2"].ToString();
            }
            //OUTMEASURE2
            if (reader["OUTMEASURE2"] != DBNull.Value)
            {
                entity.Outmeasure2 = reader["OUTMEASURE2"].ToString();
            }
            //ILLNESSOBEVERANDNURSEEFFECT
            if (reader["ILLNESSOBEVERANDNURSEEFFECT"] != DBNull.Value)
            {
                entity.Illnessobeverandnurseeffect = reader["ILLNESSOBEVERANDNURSEEFFECT"].ToString();
            }
            //OPERATORID
            if (reader["OPERATORID"] != DBNull.Value)
            {
                entity.Operatorid = reader["OPERATORID"].ToString();
            }
            //OPERATORTIME
            if (reader["OPERATORTIME"] != DBNull.Value)
            {
                entity.Operatortime = Convert.ToDateTime(reader["OPERATORTIME"]);
            }
            // The hook runs after all standard columns are set, so it can read extra columns from
            // the same row and overwrite any property the standard mapping filled.
            if (action != null)
            {
                action(reader, entity);
            }
            // This is called last, after the hook, so it sees every value set on the entity,
            // including those written by the hook.
            entity.AcceptChange();
            return entity;
        }
        #endregion

        /// <summary>
        /// Insert新增
        /// </summary>
        /// <param name="entity">M_TEND_TOTAL实体</param>
        /// <returns>插入数据的主键ID：M_TEND_TOTAL</returns>
        public int Insert(MTendTotalData entity) 
        {
            try
            {
                // Lists all 29 columns, including TENDDETAILID, so the key is supplied by this
                // code rather than by the database.
                string sqlText = "INSERT INTO M_TEND_TOTAL (INHOSID,CURRENTINHOSMARK,TENDDATE,TENDTIME,TENDDETAILID,"
                                          + "TENDTYPE,HEAT,PULSE,BREATH,BLOODPRESSURE,SATURATION,STOOLCONSISTENCY,STOOLFREQUENCY,URINATE,INMEASURE,INNAME,INNAME2,INMEASURE2,INNAME3,INMEASURE3,OUTNAME,OUTMEASURE,OUTNAME1,OUTMEASURE1,OUTNAME2,OUTMEASURE2,ILLNESSOBEVERANDNURSEEFFECT,OPERATORID,OPERATORTIME) VALUES (@INHOSID,@CURRENTINHOSMARK,@TENDDATE,@TENDTIME,@TENDDETAILID,"
                                          + "@TENDTYPE,@HEAT,@PULSE,@BREATH,@BLOODPRESSURE,@SATURATION,@STOOLCONSISTENCY,@STOOLFREQUENCY,@URINATE,@INMEASURE,@INNAME,@INNAME2,@INMEASURE2,@INNAME3,@INMEASURE3,@OUTNAME,@OUTMEASURE,@OUTNAME1,@OUTMEASURE1,@OUTNAME2,@OUTMEASURE2,@ILLNESSOBEVERANDNURSEEFFECT,@OPERATORID,@OPERATORTIME)";

                // Every @NAME placeholder in the INSERT text has a matching parameter added below.
                // A placeholder added to the SQL without a parameter, or the reverse, makes the
                // statement fail and surface as a LogonException.
                QueryParameterCollection paramCollection = new QueryParameterCollection();
                // This overwrites any TENDDETAILID the caller set on the entity. The caller's
                // object is changed even if the INSERT later fails, because the assignment happens
                // before execution.
                entity.Tenddetailid = EMaxValueDAO.GetMaxNo("M_TEND_TOTAL");

                paramCollection.Add("@INHOSID", entity.Inhosid);
                paramCollection.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
                paramCollection.Add("@TENDDATE", entity.Tenddate);
                paramCollection.Add("@TENDTIME", entity.Tendtime);
                paramCollection.Add("@TENDDETAILID", entity.Tenddetailid);
                paramCollection.Add("@TENDTYPE", entity.Tendtype);

                paramCollection.Add("@HEAT", entity.Heat); //体温
                paramCollection.Add("@PULSE", entity.Pulse); //脉搏
                paramCollection.Add("@BREATH", entity.Breath);// 呼吸
                paramCollection.Add("@BLOODPRESSURE", entity.Bloodpressure); // 血压

                paramCollection.Add("@SATURATION", entity.Saturation); // 血氧饱和度

                paramCollection.Add("@STOOLCONSISTENCY", entity.Stoolconsistency); // 大便性状
                paramCollection.Add("@STOOLFREQUENCY", entity.Stoolfrequency);// 次数
                paramCollection.Add("@URINATE", entity.Urinate); // 尿量
                paramCollection.Add("@INMEASURE", entity.Inmeasure); // 入量
                paramCollection.Add("@INNAME", entity.Inname); // 入量名称

                paramCollection.Add("@INNAME2", entity.Inname2); // 入量名称（第二项）

                paramCollection.Add("@INMEASURE2", entity.Inmeasure2); // 入量（第二项）

                paramCollection.Add("@INNAME3", entity.Inname3); // 入量名称（第三项）

                paramCollection.Add("@INMEASURE3", entity.Inmeasure3); // 入量（第三项）

                paramCollection.Add("@OUTNAME", entity.Outname); // 排出量名称

                paramCollection.Add("@OUTMEASURE", entity.Outmeasure); // 排出量

                paramCollection.Add("@OUTNAME1", entity.Outname1); // 排出量名称（第二项）

                paramCollection.Add("@OUTMEASURE1", entity.Outmeasure1); // 排出量（第二项）

                paramCollection.Add("@OUTNAME2", entity.Outname2); // 排出量名称（第三项）

                paramCollection.Add("@OUTMEASURE2", entity.Outmeasure2); // 排出量（第三项）
                paramCollection.Add("@ILLNESSOBEVERANDNURSEEFFECT",entity.Illnessobeverandnurseeffect);//病情观察及护理效果
                paramCollection.Add("@OPERATORID", entity.Operatorid);
                paramCollection.Add("@OPERATORTIME", entity.Operatortime); 

                // The row count from ExecuteNonQuery decides the return value below. The key is
                // never read back from the database.
                int row = data.ExecuteNonQuery(sqlText, paramCollection);

                // On success, the returned id is the generated TENDDETAILID parsed as an int; for
                // example, a generated "1057" returns 1057. A result of 0 means no row was
                // written. Converting an id that is not numeric, or is too large for an int,
                // throws inside the try and is wrapped below.
                if (row > 0)
                {
                    return Convert.ToInt32(entity.Tenddetailid);
                }
                else
                {                    
                    return 0;
                }
            }
            catch (Exception ae)
            {                
                // The same wrapping is used by every public method, so callers catch
                // LogonException for any database or conversion failure, and the original
                // exception is kept as InnerException.
                throw new LogonException(ae.Message, ae);
            }
        }

        /// <summary>
        /// Update修改
        /// </summary>
        /// <param name="entity">M_TEND_TOTAL实体</param>
        /// <returns>影响的记录数</returns>
        public int Update(MTendTotalData entity)
        {
            try
            {
                // TENDDETAILID appears only in the WHERE clause, so Update cannot change a
                // record's key; it rewrites all other 28 columns from the entity, including
                // columns the caller left at their defaults.
                string sqlText = "UPDATE M_TEND_TOTAL SET INHOSID=@INHOSID,CURRENTINHOSMARK=@CURRENTINHOSMARK,TENDDATE=@TENDDATE,"
                      + "TENDTIME=@TENDTIME,TENDTYPE=@TENDTYPE,HEAT=@HEAT,PULSE=@PULSE,BREATH=@BREATH,BLOODPRESSURE=@BLOODPRESSURE,SATURATION=@SATURATION,STOOLCONSISTENCY=@STOOLCONSISTENCY,STOOLFREQUENCY=@STOOLFREQUENCY,URINATE=@URINATE,INMEASURE=@INMEASURE,INNAME=@INNAME,INNAME2=@INNAME2,INMEASURE2=@INMEASURE2,INNAME3=@INNAME3,INMEASURE3=@INMEASURE3,OUTNAME=@OUTNAME,OUTMEASURE=@OUTMEASURE,OUTNAME1=@OUTNAME1,OUTMEASURE1=@OUTMEASURE1,OUTNAME2=@OUTNAME2,OUTMEASURE2=@OUTMEASURE2,ILLNESSOBEVERANDNURSEEFFECT=@ILLNESSOBEVERANDNURSEEFFECT,OPERATORID=@OPERATORID,OPERATORTIME=@OPERATORTIME WHERE TENDDETAILID=@TENDDETAILID";

                QueryParameterCollection paramCollection = new QueryParameterCollection();
                paramCollection.Add("@INHOSID", entity.Inhosid);
                paramCollection.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
                paramCollection.Add("@TENDDATE", entity.Tenddate);
                paramCollection.Add("@TENDTIME", entity.Tendtime);
                paramCollection.Add("@TENDTYPE", entity.Tendtype);

                paramCollection.Add("@HEAT", entity.Heat); //体温
                paramCollection.Add("@PULSE", entity.Pulse); //脉搏
                paramCollection.Add("@BREATH", entity.Breath);// 呼吸
                paramCollection.Add("@BLOODPRESSURE", entity.Bloodpressure); // 血压

                paramCollection.Add("@SATURATION", entity.Saturation); // 血氧饱和度

                paramCollection.Add("@STOOLCONSISTENCY", entity.Stoolconsistency); // 大便性状
                paramCollection.Add("@STOOLFREQUENCY", entity.Stoolfrequency);// 次数
                paramCollection.Add("@URINATE", entity.Urinate); // 尿量
                paramCollection.Add("@INMEASURE", entity.Inmeasure); // 入量
                paramCollection.Add("@INNAME", entity.Inname); // 入量名称

                paramCollection.Add("@INNAME2", entity.Inname2); // 入量名称（第二项）

                paramCollection.Add("@INMEASURE2", entity.Inmeasure2); // 入量（第二项）

                paramCollection.Add("@INNAME3", entity.Inname3); // 入量名称（第三项）

                paramCollection.Add("@INMEASURE3", entity.Inmeasure3); // 入量（第三项）

                paramCollection.Add("@OUTNAME", entity.Outname); // 排出量名称

                paramCollection.Add("@OUTMEASURE", entity.Outmeasure); // 排出量

                paramCollection.Add("@OUTNAME1", entity.Outname1); // 排出量名称（第二项）

                paramCollection.Add("@OUTMEASURE1", entity.Outmeasure1); // 排出量（第二项）

                paramCollection.Add("@OUTNAME2", entity.Outname2); // 排出量名称（第三项）

                paramCollection.Add("@OUTMEASURE2", entity.Outmeasure2); // 排出量（第三项）

                paramCollection.Add("@ILLNESSOBEVERANDNURSEEFFECT", entity.Illnessobeverandnurseeffect);//病情观察及护理效果
           
                paramCollection.Add("@OPERATORID", entity.Operatorid);
                paramCollection.Add("@OPERATORTIME", entity.Operatortime);
                // The key parameter is added last, but binding is by name, so its position in the
                // collection does not tie it to the WHERE clause.
                paramCollection.Add("@TENDDETAILID", entity.Tenddetailid);

                // Returns the affected-row count: 0 when no row has this TENDDETAILID, and more
                // than 1 only if the key is duplicated in the table.
                return data.ExecuteNonQuery(sqlText, paramCollection);
            }
            catch (Exception ae)
            {                
                throw new LogonException(ae.Message, ae);
            }
        }

        /// <summary>
        /// Delete删除
        /// </summary>
        /// <param name="tenddetailid"></param>
        /// <returns>影响的记录数</returns>
        public int Delete(string tenddetailid)
        {
            try
            {
                // Deletes by key only, from M_TEND_TOTAL. Rows in the detail tables that join on
                // the same TENDDETAILID are not touched here.
                string sqlText = "DELETE FROM M_TEND_TOTAL WHERE TENDDETAILID=@TENDDETAILID";

                QueryParameterCollection paramCollection = new QueryParameterCollection();
                paramCollection.Add("@TENDDETAILID", tenddetailid);

                // Returns the number of rows removed, so 0 signals that no row had this key.
                return data.ExecuteNonQuery(sqlText, paramCollection);
            }
            catch (Exception ae)
            {               
                throw new LogonException(ae.Message, ae);
            }
        }

        /// <summary>
        /// 获取全部
        /// </summary>
        /// <returns>M_TEND_TOTALEntityList</returns>
        public EntityList<MTendTotalData> GetAll()
        {
            // Passing null for both arguments makes the three-argument overload use its built-in
            // SELECT with no ORDER BY.
            return GetAll(null, null);
        }

        /// <summary>
        /// 获取符合条件的M_TEND_TOTAL
        /// </summary>
        /// <param name="isOrderBy">context是否为排序字符串</param>
        /// <param name="context">排序字符串或sqlText</param>
        /// <returns>M_TEND_TOTALEntityList</returns>
        public EntityList<MTendTotalData> GetAll(bool isOrderBy, string context)
        {
            // The single string is routed by the flag. For example, GetAll(true, "TENDDATE DESC")
            // becomes an ORDER BY on the default query, while GetAll(false, text) runs text as the
            // whole query.
            if (isOrderBy)
                return GetAll(context, null);
            else
                return GetAll(null, context);
        }

        /// <summary>
        /// 获取符合条件的M_TEND_TOTAL
        /// </summary>
        /// <param name="orderBy">排序字符串，使用SQL语法的描述方式</param>
        /// <param name="sqlText">sqlText</param>
        /// <returns>M_TEND_TOTALEntityList</returns>
        public EntityList<MTendTotalData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<MTendTotalData> eList = new EntityList<MTendTotalData>();
                // An empty or null orderBy adds nothing; otherwise the fragment is prefixed with "
                // ORDER BY " and spliced in as written, so it must be valid SQL for the target
                // database.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // The ORDER BY is appended to a caller-supplied query too, so that query must not
                // end with its own ORDER BY or with anything that cannot be followed by one. A
                // replacement query must also return every column GetData reads.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT INHOSID,CURRENTINHOSMARK,TENDDATE,TENDTIME,TENDDETAILID,"
                        + "TENDTYPE,HEAT,PULSE,BREATH,BLOODPRESSURE,SATURATION,STOOLCONSISTENCY,STOOLFREQUENCY,URINATE,INMEASURE,INNAME,INNAME2,INMEASURE2,INNAME3,INMEASURE3,OUTNAME,OUTMEASURE,OUTNAME1,OUTMEASURE1,OUTNAME2,OUTMEASURE2,ILLNESSOBEVERANDNURSEEFFECT,OPERATORID,OPERATORTIME FROM M_TEND_TOTAL" + orderBy
                        : sqlText + orderBy;
                // The reader is disposed by the using block even when GetData throws partway
                // through. Any rows already mapped are then discarded, because the exception
                // leaves before eList is returned.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    // Rows are added in the order the reader returns them. An empty result gives
                    // an empty list rather than null.
                    while (reader.Read())
                    {
                        MTendTotalData entity = GetData(reader);
                        eList.Add(entity);
                    }
                }
                return eList;
            }
            catch (Exception ae)
            {                
                throw new LogonException(ae.Message, ae);
            }
        }

        /// <summary>
        /// 获取符合条件的M_TEND_TOTAL
        /// </summary>
        /// <param name="whereClause">条件字符串，使用SQL语法的描述方式</param>
        /// <returns>M_TEND_TOTALEntityList</returns>
        public EntityList<MTendTotalData> Get(string whereClause)
        {
            // Passing nulls means only the WHERE fragment is applied, to the default SELECT, with
            // no ordering.
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// 获取符合条件的M_TEND_TOTAL
        /// </summary>
        /// <param name="whereClause">条件字符串，使用SQL语法的描述方式</param>
        /// <returns>M_TEND_TOTALEntityList</returns>
        public EntityList<MTendTotalData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Works like the GetAll routing: a true flag treats context as ORDER BY text, and a
            // false flag treats it as a replacement query that the WHERE fragment is then appended
            // to.
            if (isOrderBy)
                return Get(whereClause, context, null);
            else
                return Get(whereClause, null, context);
        }

        /// <summary>
        /// 获取符合条件的M_TEND_TOTAL
        /// </summary>
        /// <param name="whereClause">条件字符串，使用SQL语法的描述方式</param>
        /// <param name="orderBy">排序字符串，使用SQL语法的描述方式</param>
        /// <param name="sqlText">sqlText</param>
        /// <returns>M_TEND_TOTALEntityList</returns>
        public EntityList<MTendTotalData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<MTendTotalData> eList = new EntityList<MTendTotalData>();
                // The condition is prefixed with " WHERE " and spliced in as text, not bound as a
                // parameter. For example, Get("INHOSID='A1'") runs the default SELECT followed by
                // WHERE INHOSID='A1'.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // The pieces are always joined as query, then WHERE, then ORDER BY. A replacement
                // query given together with a whereClause must therefore end where a WHERE can
                // begin, and must not already contain one of its own.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT INHOSID,CURRENTINHOSMARK,TENDDATE,TENDTIME,TENDDETAILID,"
                        + "TENDTYPE,HEAT,PULSE,BREATH,BLOODPRESSURE,SATURATION,STOOLCONSISTENCY,STOOLFREQUENCY,URINATE,INMEASURE,INNAME,INNAME2,INMEASURE2,INNAME3,INMEASURE3,OUTNAME,OUTMEASURE,OUTNAME1,OUTMEASURE1,OUTNAME2,OUTMEASURE2,ILLNESSOBEVERANDNURSEEFFECT,OPERATORID,OPERATORTIME FROM M_TEND_TOTAL" + whereClause + orderBy
                        : sqlText + whereClause + orderBy;

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        MTendTotalData entity = GetData(reader);
                        eList.Add(entity);
                    }
                }
                return eList;
            }
            catch (Exception ae)
            {                
                throw new LogonException(ae.Message, ae);
            }
        }

        /// <summary>
        /// 通过主键获得数据实体
        /// </summary>
        /// <param name="tenddetailid"></param>
        /// <returns>M_TEND_TOTALEntity</returns>
        public MTendTotalData GetByPrimaryKey(string tenddetailid)
        {
            // Uses the default SELECT filtered on TENDDETAILID.
            return GetByPrimaryKey(tenddetailid, null);
        }

        /// <summary>
        /// 通过主键获得数据实体
        /// </summary>
        /// <param name="tenddetailid"></param>
        /// <param name="sqlText">sqlText</param>
        /// <returns>M_TEND_TOTALEntity</returns>
        public MTendTotalData GetByPrimaryKey(string tenddetailid, string sqlText)
        {
            try
            {
                MTendTotalData entity = null;
                // A replacement query is used as given, but @TENDDETAILID is still bound below, so
                // the replacement should use that placeholder. It must also return every column
                // GetData reads.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT INHOSID,CURRENTINHOSMARK,TENDDATE,TENDTIME,TENDDETAILID,"
                        + "TENDTYPE,HEAT,PULSE,BREATH,BLOODPRESSURE,SATURATION,STOOLCONSISTENCY,STOOLFREQUENCY,URINATE,INMEASURE,INNAME,INNAME2,INMEASURE2,INNAME3,INMEASURE3,OUTNAME,OUTMEASURE,OUTNAME1,OUTMEASURE1,OUTNAME2,OUTMEASURE2,ILLNESSOBEVERANDNURSEEFFECT,OPERATORID,OPERATORTIME FROM M_TEND_TOTAL WHERE TENDDETAILID=@TENDDETAILID"
                        : sqlText;

                QueryParameterCollection paramCollection = new QueryParameterCollection();
                // The key is bound as a parameter here, unlike the spliced WHERE text used by Get.
                paramCollection.Add("@TENDDETAILID", tenddetailid);

                using (IDataReader reader = data.ExecuteReader(sqlText, paramCollection))
                {
                    // Each row overwrites entity, so if several rows match, the last row read is
                    // returned.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }
                // Returns null when no row matches, so callers must check for null before use.
                return entity;
            }
            catch (Exception ae)
            {                
                throw new LogonException(ae.Message, ae);
            }
        }

        /// <summary>
        /// 获取住院生命体征记录
        /// </summary>
        /// <param name="INHOSID">住院号</param>
        /// <param name="CURRENTINHOSMARK">出入转院标志</param>
        /// <param name="TENDTYPE">生命体征类型</param>
        /// <returns>住院生命体征数据集</returns>
        public DataSet GetDataSet(string INHOSID, int CURRENTINHOSMARK, string TENDTYPE)
        {
            try
            {
                DataSet dsSet = new DataSet();
                string sqlText = string.Empty;
                QueryParameterCollection paramCollection = new QueryParameterCollection();

                // The detail table is chosen by exact, case-sensitive string comparison. The three
                // gynecology values select M_TEND_WOMAN, the three obstetric values select
                // M_TEND_OBSTETRICS, and the infant value selects M_TEND_BABY.
                if (TENDTYPE == "妇科" || TENDTYPE == "妇科手术后" || TENDTYPE == "妇科化疗")
                {
                    // The comma join with M.TENDDETAILID=T.TENDDETAILID keeps only records present
                    // in both tables. TENDTYPE is matched on the detail table, not on
                    // M_TEND_TOTAL.
                    sqlText = "SELECT * FROM M_TEND_WOMAN M,M_TEND_TOTAL T WHERE M.TENDDETAILID=T.TENDDETAILID AND T.INHOSID=:INHOSID "
                        + "AND T.CURRENTINHOSMARK=:CURRENTINHOSMARK AND M.TENDTYPE=:TENDTYPE ORDER BY TENDDATE  ";
                }
                else if (TENDTYPE == "剖宫产术后" || TENDTYPE == "阴道产后" || TENDTYPE == "产前")
                {
                    sqlText = "SELECT * FROM M_TEND_OBSTETRICS M,M_TEND_TOTAL T WHERE M.TENDDETAILID=T.TENDDETAILID AND T.INHOSID=:INHOSID "
                        + "AND T.CURRENTINHOSMARK=:CURRENTINHOSMARK AND M.TENDTYPE=:TENDTYPE  ORDER BY TENDDATE  ";
                }
                else if (TENDTYPE == "婴儿")
                {
                    sqlText = "SELECT * FROM M_TEND_BABY M,M_TEND_TOTAL T WHERE M.TENDDETAILID=T.TENDDETAILID AND T.INHOSID=:INHOSID "
                        + "AND T.CURRENTINHOSMARK=:CURRENTINHOSMARK AND M.TENDTYPE=:TENDTYPE ORDER BY TENDDATE  ";
                }

                // These placeholders use the colon prefix to match the SQL text above, unlike the
                // @ prefix used in Insert and Update. All three parameters are added whichever
                // branch was taken.
                paramCollection.Add(":INHOSID", INHOSID);
                paramCollection.Add(":CURRENTINHOSMARK", CURRENTINHOSMARK);
                paramCollection.Add(":TENDTYPE", TENDTYPE);

                // ExecuteDataset fills the new DataSet, and its return value is handed straight
                // back to the caller.
                return data.ExecuteDataset(sqlText, paramCollection, dsSet);
            }
            catch (Exception ae)
            {                
                throw new LogonException(ae.Message, ae);
            }
        }

        /// <summary>
        /// 获取指定日期的住院生命体征记录
        /// </summary>
        /// <param name="INHOSID">住院号</param>
        /// <param name="CURRENTINHOSMARK">出入转院标志</param>
        /// <param name="TENDTIME">护理日期</param>
        /// <param name="TENDTYPE">生命体征类型</param>
        /// <returns>住院生命体征数据集</returns>
        public DataSet GetDataSet(string INHOSID, int CURRENTINHOSMARK,DateTime TENDTIME, string TENDTYPE)
        {
            try
            {
                DataSet dsSet = new DataSet();
                string sqlText = string.Empty;
                QueryParameterCollection paramCollection = new QueryParameterCollection();

                // Same table choice by TENDTYPE as the three-argument overload. This one also
                // joins T_OPERATOR and limits TENDDATE to a one-day window.
                if (TENDTYPE == "妇科" || TENDTYPE == "妇科手术后" || TENDTYPE == "妇科化疗")
                {
                    // T_OPERATOR is joined with a plain equality in WHERE, so a record whose
                    // OPERATORID has no row in T_OPERATOR is left out of the result.
                    sqlText = "SELECT * FROM M_TEND_WOMAN M,M_TEND_TOTAL T ,T_OPERATOR O  WHERE M.TENDDETAILID=T.TENDDETAILID  AND T.OPERATORID = O.OPERATORID "
                        + "AND T.INHOSID=:INHOSID AND T.CURRENTINHOSMARK=:CURRENTINHOSMARK AND M.TENDTYPE=:TENDTYPE AND TENDDATE>=:STARTTIME AND TENDDATE<:ENDTIME "
                        + " ORDER BY TENDDATE  ";
                }
                else if (TENDTYPE == "剖宫产术后" || TENDTYPE == "阴道产后" || TENDTYPE == "产前")
                {
                    sqlText = "SELECT * FROM M_TEND_OBSTETRICS M,M_TEND_TOTAL T,T_OPERATOR O   WHERE M.TENDDETAILID=T.TENDDETAILID  AND T.OPERATORID = O.OPERATORID "
                        + "AND T.INHOSID=:INHOSID AND T.CURRENTINHOSMARK=:CURRENTINHOSMARK AND M.TENDTYPE=:TENDTYPE  AND TENDDATE>=:STARTTIME AND TENDDATE<:ENDTIME "
                        + " ORDER BY TENDDATE  ";
                }
                else if (TENDTYPE == "婴儿")
                {
                    sqlText = "SELECT * FROM M_TEND_BABY M,M_TEND_TOTAL T,T_OPERATOR O   WHERE M.TENDDETAILID=T.TENDDETAILID  AND T.OPERATORID = O.OPERATORID "
                        + "AND T.INHOSID=:INHOSID AND T.CURRENTINHOSMARK=:CURRENTINHOSMARK AND M.TENDTYPE=:TENDTYPE AND TENDDATE>=:STARTTIME AND TENDDATE<:ENDTIME "
                        + " ORDER BY TENDDATE  ";
                }

                paramCollection.Add(":INHOSID", INHOSID);
                paramCollection.Add(":CURRENTINHOSMARK", CURRENTINHOSMARK);
                paramCollection.Add(":TENDTYPE", TENDTYPE);
                // The window is half-open, from TENDTIME inclusive to exactly one day later
                // exclusive. If TENDTIME carries a time such as 08:00, the window runs from 08:00
                // to 08:00 the next day, not over a calendar day; passing a value at midnight
                // gives the whole day.
                paramCollection.Add(":STARTTIME", TENDTIME);
                paramCollection.Add(":ENDTIME", TENDTIME.AddDays(1));

                return data.ExecuteDataset(sqlText, paramCollection, dsSet);
            }
            catch (Exception ae)
            {
                throw new LogonException(ae.Message, ae);
            }
        }

        /// <summary>
        /// 查询生命体征列头信息 2014.05.06
        /// </summary>
        /// <returns></returns>
        public DataSet GetTENDTIME()
        {            
            // This local variable hides the injected field. The method builds, opens and closes
            // its own access object from the factory, so it does not depend on the state of the
            // field.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                // No parameters are added to the collection, so the query is the fixed text. Rows
                // come back in ascending MARK order.
                string sqlText = "SELECT TENDTIME FROM H_TENDTIME order by MARK asc";
                QueryParameterCollection paramCollection = new QueryParameterCollection(6);
                DataSet dsSet = new DataSet();
                // The return value of ExecuteDataset is ignored here; the method returns the
                // DataSet it passed in.
                data.ExecuteDataset(sqlText, paramCollection, dsSet);
                return dsSet;
            }
            catch (Exception ae)
            {
                throw new LogonException(ae.Message, ae);
            }
            finally
            {
                // Runs on success and on failure, so the locally opened access object is always
                // closed. It is closed after the DataSet has been filled.
                data.Close();
            }
        }

        /// <summary>
        /// 获取指定时间范围的住院生命体征记录
        /// </summary>
        /// <param name="INHOSID">住院号</param>
        /// <param name="CURRENTINHOSMARK">出入转院标志</param>
        /// <param name="STATIME">开始时间</param>
        /// <param name="ENDTIME">结束时间</param>
        /// <param name="iscy">是否在院</param>
        /// <param name="TENDTYPE">生命体征类型</param>
        /// <returns>住院生命体征数据集</returns>
        public DataSet GetDataSet(string INHOSID, int CURRENTINHOSMARK, DateTime STATIME, DateTime ENDTIME, bool iscy, string TENDTYPE)
        {
            try
            {
                DataSet dsSet = new DataSet();
                string sqlText = string.Empty;
                QueryParameterCollection paramCollection = new QueryParameterCollection();

                // The table choice follows the same TENDTYPE groups as the other GetDataSet
                // overloads. Inside each group, iscy decides which hospital record table supplies
                // bed, admission date, age and diagnosis.
                if (TENDTYPE == "妇科" || TENDTYPE == "妇科手术后" || TENDTYPE == "妇科化疗")
                {
                    if (iscy)
                    {
                        // When iscy is true, the query reads H_INHOS_RECORD. The LEFT JOINs to
                        // T_OPERATOR and S_SICKNESSCODE keep a record with no matching operator or
                        // diagnosis, returning NULL names instead. The WHERE conditions on T
                        // columns still drop detail rows with no M_TEND_TOTAL row.
                        sqlText = " SELECT C.*,T.*,TF.OFFICETYPE,H.OFFICEBEDID,H.ENTEROFFICEDATE,H.AGE,H.AGEUNIT,TP.PATIENTNAME,TP.SEX,S.SICKNESSNAME,O.OPERATORNAME,TF.OFFICE "
                         + " FROM M_TEND_WOMAN C LEFT JOIN M_TEND_TOTAL T ON C.TENDDETAILID=T.TENDDETAILID "
                         + " LEFT JOIN T_OPERATOR O ON T.OPERATORID = O.OPERATORID,H_INHOS_RECORD H "
                         + " LEFT JOIN S_SICKNESSCODE S ON H.ENTERHOSDIAGNOSEID = S.SICKNESSID "
                         + " ,T_PATIENT_INFO TP,T_OFFICE TF "
                         + " WHERE T.INHOSID = H.INHOSID AND T.CURRENTINHOSMARK = H.CURRENTINHOSMARK "
                         + " AND H.DIAGNOSEID = TP.DIAGNOSEID AND H.INHOSOFFICEID = TF.OFFICEID "
                         + " AND T.INHOSID =:INHOSID "
                         + " AND C.TENDTYPE=:TENDTYPE "
                         + " AND T.TENDDATE>=:STARTTIME AND T.TENDDATE<:ENDTIME AND T.CURRENTINHOSMARK=:CURRENTINHOSMARK ORDER BY T.TENDDATE ";
                     }
                    else
                    {
                        // When iscy is false, the query reads H_LEAVEHOS_RECORD instead. It also
                        // excludes record rows whose MARK is '删除住院'; the iscy branch applies no
                        // such filter.
                        sqlText = " SELECT C.*,T.*,TF.OFFICETYPE,H.OFFICEBEDID,H.ENTEROFFICEDATE,H.AGE,H.AGEUNIT,TP.PATIENTNAME,TP.SEX,S.SICKNESSNAME,O.OPERATORNAME,TF.OFFICE "
                         + " FROM M_TEND_WOMAN C LEFT JOIN M_TEND_TOTAL T ON C.TENDDETAILID=T.TENDDETAILID "
                         + " LEFT JOIN T_OPERATOR O ON T.OPERATORID = O.OPERATORID "
                         + " ,H_LEAVEHOS_RECORD H LEFT JOIN S_SICKNESSCODE S ON H.ENTERHOSDIAGNOSEID = S.SICKNESSID "
                         + " ,T_PATIENT_INFO TP,T_OFFICE TF "
                         + " WHERE T.INHOSID = H.INHOSID AND T.CURRENTINHOSMARK = H.CURRENTINHOSMARK "
                         + " AND H.DIAGNOSEID = TP.DIAGNOSEID AND H.INHOSOFFICEID = TF.OFFICEID "
                         + " AND T.INHOSID =:INHOSID "
                         + " AND C.TENDTYPE=:TENDTYPE "
                         + " AND T.TENDDATE>=:STARTTIME AND T.TENDDATE<:ENDTIME AND T.CURRENTINHOSMARK = :CURRENTINHOSMARK AND H.MARK <> '删除住院' ORDER BY T.TENDDATE ";
                    }
                    
                }
                else if (TENDTYPE == "剖宫产术后" || TENDTYPE == "阴道产后" || TENDTYPE == "产前")
                {
                   
                    // Same pair of queries as the gynecology branch, but built on
                    // M_TEND_OBSTETRICS.
                    if (iscy)
                    {
                        sqlText = " SELECT C.*,T.*,TF.OFFICETYPE,H.OFFICEBEDID,H.ENTEROFFICEDATE,H.AGE,H.AGEUNIT,TP.PATIENTNAME,TP.SEX,S.SICKNESSNAME,O.OPERATORNAME,TF.OFFICE "
                         + " FROM M_TEND_OBSTETRICS C LEFT JOIN M_TEND_TOTAL T ON C.TENDDETAILID=T.TENDDETAILID "
                         + " LEFT JOIN T_OPERATOR O ON T.OPERATORID = O.OPERATORID,H_INHOS_RECORD H "
                         + " LEFT JOIN S_SICKNESSCODE S ON H.ENTERHOSDIAGNOSEID = S.SICKNESSID "
                         + " ,T_PATIENT_INFO TP,T_OFFICE TF "
                         + " WHERE T.INHOSID = H.INHOSID AND T.CURRENTINHOSMARK = H.CURRENTINHOSMARK "
                         + " AND H.DIAGNOSEID = TP.DIAGNOSEID AND H.INHOSOFFICEID = TF.OFFICEID "
                         + " AND T.INHOSID =:INHOSID "
                         + " AND C.TENDTYPE=:TENDTYPE "
                         + " AND T.TENDDATE>=:STARTTIME AND T.TENDDATE<:ENDTIME AND T.CURRENTINHOSMARK=:CURRENTINHOSMARK ORDER BY T.TENDDATE ";
                    }
                    else
                    {
                            sqlText = " SELECT C.*,T.*,TF.OFFICETYPE,H.OFFICEBEDID,H.ENTEROFFICEDATE,H.AGE,H.AGEUNIT,TP.PATIENTNAME,TP.SEX,S.SICKNESSNAME,O.OPERATORNAME,TF.OFFICE "
                             + " FROM M_TEND_OBSTETRICS C LEFT JOIN M_TEND_TOTAL T ON C.TENDDETAILID=T.TENDDETAILID "
                             + " LEFT JOIN T_OPERATOR O ON T.OPERATORID = O.OPERATORID "
                             + " ,H_LEAVEHOS_RECORD H LEFT JOIN S_SICKNESSCODE S ON H.ENTERHOSDIAGNOSEID = S.SICKNESSID "
                             + " ,T_PATIENT_INFO TP,T_OFFICE TF "
                             + " WHERE T.INHOSID = H.INHOSID AND T.CURRENTINHOSMARK = H.CURRENTINHOSMARK "
                             + " AND H.DIAGNOSEID = TP.DIAGNOSEID AND H.INHOSOFFICEID = TF.OFFICEID "
                             + " AND T.INHOSID =:INHOSID "
                             + " AND C.TENDTYPE=:TENDTYPE "
                             + " AND T.TENDDATE>=:STARTTIME AND T.TENDDATE<:ENDTIME AND T.CURRENTINHOSMARK = :CURRENTINHOSMARK AND H.MARK <> '删除住院' ORDER BY T.TENDDATE ";
                    }
                }
                else if (TENDTYPE == "婴儿")
                {
                    // Same pair of queries again, but built on M_TEND_BABY.
                    if (iscy)
                    {
                        sqlText = " SELECT C.*,T.*,TF.OFFICETYPE,H.OFFICEBEDID,H.ENTEROFFICEDATE,H.AGE,H.AGEUNIT,TP.PATIENTNAME,TP.SEX,S.SICKNESSNAME,O.OPERATORNAME,TF.OFFICE "
                         + " FROM M_TEND_BABY C LEFT JOIN M_TEND_TOTAL T ON C.TENDDETAILID=T.TENDDETAILID "
                         + " LEFT JOIN T_OPERATOR O ON T.OPERATORID = O.OPERATORID,H_INHOS_RECORD H "
                         + " LEFT JOIN S_SICKNESSCODE S ON H.ENTERHOSDIAGNOSEID = S.SICKNESSID "
                         + " ,T_PATIENT_INFO TP,T_OFFICE TF "
                         + " WHERE T.INHOSID = H.INHOSID AND T.CURRENTINHOSMARK = H.CURRENTINHOSMARK "
                         + " AND H.DIAGNOSEID = TP.DIAGNOSEID AND H.INHOSOFFICEID = TF.OFFICEID "
                         + " AND T.INHOSID =:INHOSID "
                         + " AND C.TENDTYPE=:TENDTYPE "
                         + " AND T.TENDDATE>=:STARTTIME AND T.TENDDATE<:ENDTIME AND T.CURRENTINHOSMARK=:CURRENTINHOSMARK ORDER BY T.TENDDATE ";
                    }
                    else
                    {
                        sqlText = " SELECT C.*,T.*,TF.OFFICETYPE,H.OFFICEBEDID,H.ENTEROFFICEDATE,H.AGE,H.AGEUNIT,TP.PATIENTNAME,TP.SEX,S.SICKNESSNAME,O.OPERATORNAME,TF.OFFICE "
                            + " FROM M_TEND_BABY C LEFT JOIN M_TEND_TOTAL T ON C.TENDDETAILID=T.TENDDETAILID "
                            + " LEFT JOIN T_OPERATOR O ON T.OPERATORID = O.OPERATORID "
                            + " ,H_LEAVEHOS_RECORD H LEFT JOIN S_SICKNESSCODE S ON H.ENTERHOSDIAGNOSEID = S.SICKNESSID "
                            + " ,T_PATIENT_INFO TP,T_OFFICE TF "
                            + " WHERE T.INHOSID = H.INHOSID AND T.CURRENTINHOSMARK = H.CURRENTINHOSMARK "
                            + " AND H.DIAGNOSEID = TP.DIAGNOSEID AND H.INHOSOFFICEID = TF.OFFICEID "
                            + " AND T.INHOSID =:INHOSID "
                            + " AND C.TENDTYPE=:TENDTYPE "
                            + " AND T.TENDDATE>=:STARTTIME AND T.TENDDATE<:ENDTIME AND T.CURRENTINHOSMARK = :CURRENTINHOSMARK AND H.MARK <> '删除住院' ORDER BY T.TENDDATE ";
                    }
                    
                }

                // The same five parameters are bound whichever of the six queries was chosen.
                paramCollection.Add(":INHOSID", INHOSID);
                paramCollection.Add(":CURRENTINHOSMARK", CURRENTINHOSMARK);
                // The range is half-open: STATIME is included and ENDTIME is excluded. For
                // example, STATIME at 00:00 and ENDTIME at 00:00 three days later covers exactly
                // three whole days.
                paramCollection.Add(":STARTTIME", STATIME);
                paramCollection.Add(":ENDTIME", ENDTIME);
                paramCollection.Add(":TENDTYPE", TENDTYPE);

                // Returns whatever ExecuteDataset gives back after filling dsSet. Results are
                // ordered by T.TENDDATE, and each row carries both the detail columns and the
                // M_TEND_TOTAL columns.
                return data.ExecuteDataset(sqlText, paramCollection, dsSet);
            }
            catch (Exception ae)
            {
                // Wraps failures the same way as the other methods, so a failure in building the
                // parameters or in the query reaches the caller only as a LogonException.
                throw new LogonException(ae.Message, ae);
            }
        }
    }
}
