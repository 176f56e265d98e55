/*
 * Maps rows of the C_CHECKLISTS table, the electronic application records, to and from
 * CChecklistsData entities through one IDataAccess instance that every method shares. Reads run
 * SQL through ExecuteReader and turn each row into an entity with GetData, while a few lookups
 * return a raw DataSet instead. Writes run parameterised INSERT, UPDATE and DELETE statements
 * through ExecuteNonQuery and return the number of affected rows. Most methods catch any exception
 * and rethrow it as a LogonException that keeps the original message and inner exception;
 * UpdateRegisterID and GetPRECEDENCE rethrow the caught exception unwrapped.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using System.Data;

namespace EntityDAO.His.ClinicDoctor
{
    public class CChecklistsDAO
    {
        /// <summary>
        /// Data access object used by every query and command in this class; the constructor stores
        /// it as given, so a null here only fails on the first call.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data">IDataAccess</param>

        public CChecklistsDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// 从DataReader中读取出一个CCHECKLISTSData对象
        /// </summary>
        /// <param name="reader">当前的DataReader</param>
        /// <returns>查询结果</returns>
        private EntityData.His.ClinicDoctor.CChecklistsData GetData(IDataReader reader)
        {
            // Plain mapping with no extra columns; used by GetAll, Get and GetByPrimaryKey.
            return GetData(reader, null);
        }

        /// <summary>
        /// Reads each expected column by name and copies it to the entity only when it is not
        /// DBNull, so a NULL column leaves that property at the entity's own initial value. The
        /// reader must expose every column named below, because indexing an IDataReader by a
        /// missing column name throws; any custom SQL passed to GetAll, Get or GetByPrimaryKey must
        /// therefore select all of them, including the looked-up names such as Checkname and
        /// APPLYPERSONNAME.
        /// </summary>
        private EntityData.His.ClinicDoctor.CChecklistsData GetData(IDataReader reader, Action<IDataReader, EntityData.His.ClinicDoctor.CChecklistsData> action)
        {
            EntityData.His.ClinicDoctor.CChecklistsData data = new EntityData.His.ClinicDoctor.CChecklistsData();

            if (reader["APPLYOFFICE"] != DBNull.Value)
            {
                data.Applyoffice = reader["APPLYOFFICE"].ToString();
            }

            if (reader["APPLYPERSON"] != DBNull.Value)
            {
                data.Applyperson = reader["APPLYPERSON"].ToString();
            }

            // Applyuser is filled from the APPLYPERSON column here; GetByChecklistno and
            // GetByRegisterID(string) overwrite it through the callback with USERID when that
            // column is not DBNull.
            if (reader["APPLYPERSON"] != DBNull.Value)
            {
                data.Applyuser = reader["APPLYPERSON"].ToString();
            }

            if (reader["APPLYREMARK"] != DBNull.Value)
            {
                data.Applyremark = reader["APPLYREMARK"].ToString();
            }

            if (reader["APPLYTIME"] != DBNull.Value)
            {
                data.Applytime = Convert.ToDateTime(reader["APPLYTIME"]);
            }

            if (reader["CHECKITEM"] != DBNull.Value)
            {
                data.Checkitem = reader["CHECKITEM"].ToString();
            }

            // Checkname, Checkunit and Officename come from joined or sub-selected tables in the
            // read queries; Insert and Update never write them back.
            if (reader["Checkname"] != DBNull.Value)
            {
                data.Checkname = reader["Checkname"].ToString();
            }

            if (reader["Checkunit"] != DBNull.Value)
            {
                data.Checkunit = reader["Checkunit"].ToString();
            }

            if (reader["CHECKLISTNO"] != DBNull.Value)
            {
                data.Checklistno = reader["CHECKLISTNO"].ToString();
            }

            if (reader["CHECKOFFICE"] != DBNull.Value)
            {
                data.Checkoffice = reader["CHECKOFFICE"].ToString();
            }

            if (reader["Officename"] != DBNull.Value)
            {
                data.Officename = reader["Officename"].ToString();
            }

            if (reader["DIAGNOSEID"] != DBNull.Value)
            {
                data.Diagnoseid = reader["DIAGNOSEID"].ToString();
            }

            if (reader["Registerid"] != DBNull.Value)
            {
                data.Registerid = reader["Registerid"].ToString();
            }

            if (reader["DOCSTATE"] != DBNull.Value)
            {
                // DOCSTATE, Amount and PRECEDENCE are converted with Convert.ToInt32, and
                // Unitprice and Totalmoney with Convert.ToDecimal, so a stored value that cannot
                // be converted throws and is wrapped by the calling method.
                data.Docstate = Convert.ToInt32(reader["DOCSTATE"]);
            }
            if (reader["Amount"] != DBNull.Value)
            {
                data.Amount = Convert.ToInt32(reader["Amount"]);

            }
            if (reader["Unitprice"] != DBNull.Value)
            {
                data.Unitprice = Convert.ToDecimal(reader["Unitprice"]);

            }
            if (reader["Totalmoney"] != DBNull.Value)
            {
                data.Totalmoney = Convert.ToDecimal(reader["Totalmoney"]);
            }
            if (reader["ID"] != DBNull.Value)
            {
                data.Id = reader["ID"].ToString();
            }

            if (reader["PRECEDENCE"] != DBNull.Value)
            {
                data.Precedence = Convert.ToInt32(reader["PRECEDENCE"]);
            }

            if (reader["REPORTTIME"] != DBNull.Value)
            {
                data.Reporttime =Convert.ToDateTime(reader["REPORTTIME"]);
            }

            if (reader["REPORTER"] != DBNull.Value)
            {
                data.Reporter = Convert.ToString(reader["REPORTER"]);
            }
            if (reader["CHECKFIND"] != DBNull.Value)
            {
                data.Checkfind = Convert.ToString(reader["CHECKFIND"]);
            }
            if (reader["CHECKRESULT"] != DBNull.Value)
            {
                data.Checkresult = Convert.ToString(reader["CHECKRESULT"]);
            }
            if (reader["CHECKADVICE"] != DBNull.Value)
            {
                data.Checkadvice = Convert.ToString(reader["CHECKADVICE"]);
            };
            // APPLYOFFICENAME and APPLYPERSONNAME are display names resolved from T_Office and
            // T_OPERATOR by the read queries, not stored columns of C_CHECKLISTS.
            if (reader["APPLYOFFICENAME"] != DBNull.Value)
            {
                data.Applyofficename = Convert.ToString(reader["APPLYOFFICENAME"]);
            };
            if (reader["APPLYPERSONNAME"] != DBNull.Value)
            {
                data.Applypersonname = Convert.ToString(reader["APPLYPERSONNAME"]);
            };
            // The optional callback runs after all standard columns are mapped and before
            // AcceptChange, so a caller can add or override fields on the same entity.
            if (action != null)
                action(reader, data);
            data.AcceptChange();
            return data;
        }

        /// <summary>
        /// 插入一条电子申请单记录
        /// </summary>
        /// <param name="entity">CCHECKLISTSData对象</param>
        /// <returns>影响的行数</returns>
        public int Insert(EntityData.His.ClinicDoctor.CChecklistsData entity)
        {
            try
            {
                // Writes twenty stored columns; the ID comes from the entity as the caller set it
                // and is not generated here. Lookup names such as Checkname or Officename are not
                // part of the insert.
                string sqlText = @"INSERT INTO C_CHECKLISTS (APPLYOFFICE,APPLYPERSON,APPLYREMARK,APPLYTIME,CHECKITEM,CHECKLISTNO,CHECKOFFICE,DIAGNOSEID,REGISTERID,DOCSTATE,ID,Unitprice,Amount,Totalmoney,PRECEDENCE,REPORTTIME,REPORTER,CHECKFIND,CHECKRESULT,CHECKADVICE) VALUES (@APPLYOFFICE,@APPLYPERSON,@APPLYREMARK,@APPLYTIME,@CHECKITEM,@CHECKLISTNO,@CHECKOFFICE,@DIAGNOSEID,@REGISTERID,@DOCSTATE,@ID,@Unitprice,@Amount,@Totalmoney,@PRECEDENCE,@REPORTTIME,@REPORTER,@CHECKFIND,@CHECKRESULT,@CHECKADVICE)";

                QueryParameterCollection c = new QueryParameterCollection();
                c.Add("@APPLYOFFICE", entity.Applyoffice);
                c.Add("@APPLYPERSON", entity.Applyperson);
                c.Add("@APPLYREMARK", entity.Applyremark);
                c.Add("@APPLYTIME", entity.Applytime);
                c.Add("@CHECKITEM", entity.Checkitem);
                c.Add("@CHECKLISTNO", entity.Checklistno);
                c.Add("@CHECKOFFICE", entity.Checkoffice);
                c.Add("@DIAGNOSEID", entity.Diagnoseid);
                c.Add("@REGISTERID", entity.Registerid);
                c.Add("@DOCSTATE", entity.Docstate);
                c.Add("@ID", entity.Id);
                c.Add("@Unitprice", entity.Unitprice);
                c.Add("@Amount", entity.Amount);
                c.Add("@Totalmoney", entity.Totalmoney);

                c.Add("@PRECEDENCE", entity.Precedence);
                c.Add("@REPORTTIME", entity.Reporttime);
                c.Add("@REPORTER", entity.Reporter);
                c.Add("@CHECKFIND", entity.Checkfind);
                c.Add("@CHECKRESULT", entity.Checkresult);
                c.Add("@CHECKADVICE", entity.Checkadvice);

                // Returns the provider's affected-row count, normally 1 for a successful insert.
                return data.ExecuteNonQuery(sqlText, c);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新一条电子申请单记录
        /// </summary>
        /// <param name="entity">CCHECKLISTSData对象</param>
        /// <returns>影响的行数</returns>
        public int Update(EntityData.His.ClinicDoctor.CChecklistsData entity)
        {
            try
            {
                // Overwrites every stored column except ID with the entity's current values,
                // matching on ID. A partially filled entity therefore replaces existing column
                // values, so callers usually start from an entity loaded through GetByPrimaryKey.
                string sqlText = @"UPDATE C_CHECKLISTS SET APPLYOFFICE=@APPLYOFFICE,APPLYPERSON=@APPLYPERSON,APPLYREMARK=@APPLYREMARK,APPLYTIME=@APPLYTIME,CHECKITEM=@CHECKITEM,CHECKLISTNO=@CHECKLISTNO,CHECKOFFICE=@CHECKOFFICE,DIAGNOSEID=@DIAGNOSEID,REGISTERID=@REGISTERID,DOCSTATE=@DOCSTATE,Unitprice=@Unitprice,Amount=@Amount,Totalmoney=@Totalmoney,PRECEDENCE=@PRECEDENCE,REPORTTIME=@REPORTTIME,REPORTER=@REPORTER,CHECKFIND=@CHECKFIND,CHECKRESULT=@CHECKRESULT,CHECKADVICE=@CHECKADVICE WHERE ID=@ID";
                QueryParameterCollection c = new QueryParameterCollection();
                c.Add("@APPLYOFFICE", entity.Applyoffice);
                c.Add("@APPLYPERSON", entity.Applyperson);
                c.Add("@APPLYREMARK", entity.Applyremark);
                c.Add("@APPLYTIME", entity.Applytime);
                c.Add("@CHECKITEM", entity.Checkitem);
                c.Add("@CHECKLISTNO", entity.Checklistno);
                c.Add("@CHECKOFFICE", entity.Checkoffice);
                c.Add("@DIAGNOSEID", entity.Diagnoseid);
                c.Add("@REGISTERID", entity.Registerid);
                c.Add("@DOCSTATE", entity.Docstate);
                c.Add("@Unitprice", entity.Unitprice);
                c.Add("@Amount", entity.Amount);
                c.Add("@Totalmoney", entity.Totalmoney);
                c.Add("@PRECEDENCE", entity.Precedence);

                c.Add("@REPORTTIME", entity.Reporttime);
                c.Add("@REPORTER", entity.Reporter);
                c.Add("@CHECKFIND", entity.Checkfind);
                c.Add("@CHECKRESULT", entity.Checkresult);
                c.Add("@CHECKADVICE", entity.Checkadvice);

                c.Add("@ID", entity.Id);

                // Returns 0 when no row has the given ID, so a caller can tell a missing record
                // from a successful update.
                return data.ExecuteNonQuery(sqlText, c);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Removes the single record with the given ID and returns the number of rows deleted, 0
        /// when the ID does not exist.
        /// </summary>
        public int Delete(string id)
        {
            try
            {
                string sqlText = @"DELETE FROM C_CHECKLISTS WHERE ID=@ID";
                QueryParameterCollection c = new QueryParameterCollection();
                c.Add("@ID", id);
                return data.ExecuteNonQuery(sqlText, c);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #region GetAll
        /// <summary>
        /// 取出所有的电子申请单记录
        /// </summary>
        /// <returns>查询结果</returns>
        public EntityList<EntityData.His.ClinicDoctor.CChecklistsData> GetAll()
        {
            // Passing null for both arguments selects the built-in joined query with no ORDER BY.
            return this.GetAll(null, null);
        }

        /// <summary>
        /// 取出所有的电子申请单记录
        /// </summary>
        /// <param name="isOrderBy">排序标识（isOrderBy = true按SQL语句排序[context必须为排序Sql语句]; isOrderBy = false为自定义Sql语句[context必须为自定义Sql语句]）</param>
        /// <param name="context">排序Sql语句或自定义Sql语句</param>
        /// <returns>查询结果</returns>
        public EntityList<EntityData.His.ClinicDoctor.CChecklistsData> GetAll(bool isOrderBy, string context)
        {
            // The flag decides which slot context fills: true treats it as the ORDER BY expression
            // for the default query, false as a complete replacement SELECT without ordering.
            if (isOrderBy)
            {
                return this.GetAll(context, null);
            }
            else
            {
                return this.GetAll(null, context);
            }
        }

        /// <summary>
        ///  取出所有的电子申请单记录
        /// </summary>
        /// <param name="orderBy">排序</param>
        /// <param name="sqlText">自定义Sql</param>
        /// <returns>结果集</returns>

        public EntityList<EntityData.His.ClinicDoctor.CChecklistsData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<EntityData.His.ClinicDoctor.CChecklistsData> list = new EntityList<EntityData.His.ClinicDoctor.CChecklistsData>();

                // An empty or null orderBy adds nothing; otherwise the text is appended after "
                // ORDER BY ", e.g. orderBy "APPLYTIME DESC" gives "... and a.CHECKITEM=c.Medordid
                // ORDER BY APPLYTIME DESC".
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // The default query inner-joins T_Office and S_MEDORD_MAIN, so a record whose
                // CHECKOFFICE or CHECKITEM has no matching row is left out of the result, unlike
                // Get, which uses sub-selects and keeps it. A custom sqlText is used as given with
                // orderBy appended, so it must produce every column GetData reads.
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT a.APPLYOFFICE,a.APPLYPERSON,a.APPLYREMARK,a.APPLYTIME,a.CHECKITEM,c.Medordname as Checkname,c.Unit as Checkunit,a.CHECKLISTNO,a.CHECKOFFICE,b.Office as Officename,a.DIAGNOSEID,a.REGISTERID,
                                  a.DOCSTATE,a.ID,a.Unitprice,a.Amount,a.Totalmoney,PRECEDENCE,a.REPORTTIME,a.REPORTER,a.CHECKFIND,a.CHECKRESULT,a.CHECKADVICE,
                                  (SELECT d.Office FROM T_Office d WHERE d.Officeid=a.APPLYOFFICE) as APPLYOFFICENAME,(SELECT e.OPERATORNAME FROM T_OPERATOR e WHERE e.OPERATORID=a.APPLYPERSON) as APPLYPERSONNAME FROM C_CHECKLISTS a,T_Office b,S_MEDORD_MAIN c where a.CHECKOFFICE=b.Officeid
                                  and a.CHECKITEM=c.Medordid " + orderBy : sqlText + orderBy;
                // The reader is disposed by the using block even when mapping a row throws.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EntityData.His.ClinicDoctor.CChecklistsData entity = this.GetData(reader);
                        list.Add(entity);
                    }
                }

                return list;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region Get

        /// <summary>
        /// Filters the default query with the given condition and applies no ordering.
        /// </summary>
        public EntityList<EntityData.His.ClinicDoctor.CChecklistsData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// 根据获取电子申请单记录
        /// </summary>
        /// <param name="whereClause">WHERE语句</param>
        /// <param name="isOrderBy">排序标识（isOrderBy = true按SQL语句排序[context必须为排序Sql语句]; isOrderBy = false为自定义Sql语句[context必须为自定义Sql语句]）</param>
        /// <param name="context">排序Sql语句或自定义Sql语句</param>
        /// <returns>查询结果</returns>

        public EntityList<EntityData.His.ClinicDoctor.CChecklistsData> Get(string whereClause, bool isOrderBy, string context)
        {
            // As in GetAll(bool, string): true passes context as the ORDER BY text, false as a
            // replacement SELECT, with whereClause applied in both cases.
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null);
            }
            else
            {
                return this.Get(whereClause, null, context);
            }
        }

        public EntityList<EntityData.His.ClinicDoctor.CChecklistsData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<EntityData.His.ClinicDoctor.CChecklistsData> list = new EntityList<EntityData.His.ClinicDoctor.CChecklistsData>();

                // whereClause and orderBy are inserted into the SQL as raw text, not as
                // parameters, so they must be valid SQL fragments; e.g. whereClause "DOCSTATE=1"
                // becomes " WHERE DOCSTATE=1".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // The default query reads only C_CHECKLISTS and resolves every display name with a
                // scalar sub-select, so every record that matches the WHERE condition is returned
                // and any unmatched name comes back as DBNull and stays unset. A custom sqlText
                // gets " WHERE ..." and " ORDER BY ..." appended directly, so it must end at a
                // point where a WHERE clause can follow.
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT APPLYOFFICE,APPLYPERSON,APPLYREMARK,APPLYTIME,CHECKITEM,CHECKLISTNO,CHECKOFFICE,DIAGNOSEID,REGISTERID,DOCSTATE,ID,Unitprice,Amount,Totalmoney,PRECEDENCE,REPORTTIME,REPORTER,CHECKFIND,CHECKRESULT,CHECKADVICE,
                                  (SELECT m.Medordname FROM S_MEDORD_MAIN m WHERE m.Medordid=C_CHECKLISTS.CHECKITEM) as Checkname,(SELECT m.Unit FROM S_MEDORD_MAIN m WHERE m.Medordid=C_CHECKLISTS.CHECKITEM) as Checkunit,
                                  (SELECT o.Office FROM T_Office o WHERE o.Officeid=C_CHECKLISTS.CHECKOFFICE) as Officename,(SELECT d.Office FROM T_Office d WHERE d.Officeid=C_CHECKLISTS.APPLYOFFICE) as APPLYOFFICENAME,
                                  (SELECT e.OPERATORNAME FROM T_OPERATOR e WHERE e.OPERATORID=C_CHECKLISTS.APPLYPERSON) as APPLYPERSONNAME FROM C_CHECKLISTS" + whereClause + orderBy : sqlText + whereClause + orderBy;

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        // Each row produces a new entity; an empty result yields an empty list,
                        // never null.
                        EntityData.His.ClinicDoctor.CChecklistsData entity = this.GetData(reader);

                        list.Add(entity);
                    }
                }

                return list;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region GetByPrimaryKey

        /// <summary>
        /// Uses the default joined query for the given ID.
        /// </summary>
        public EntityData.His.ClinicDoctor.CChecklistsData GetByPrimaryKey(string id)
        {
            return GetByPrimaryKey(id, null);
        }

        /// <summary>
        /// 根据获取电子申请单记录
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="sqlText">自定义Sql语句</param>
        /// <returns>查询结果</returns>

        public EntityData.His.ClinicDoctor.CChecklistsData GetByPrimaryKey(string id, string sqlText)
        {
            try
            {
                // Stays null when no row matches, so callers must check for null.
                EntityData.His.ClinicDoctor.CChecklistsData entity = null;

                // The default query has the same inner joins as GetAll, so a record whose check
                // office or check item has no match is not found even if the ID exists. A custom
                // sqlText replaces the whole statement and must contain the @ID placeholder,
                // because that parameter is always added.
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT a.APPLYOFFICE,a.APPLYPERSON,a.APPLYREMARK,a.APPLYTIME,a.CHECKITEM,c.Medordname as Checkname,c.Unit as Checkunit,a.CHECKLISTNO,a.CHECKOFFICE,b.Office as Officename,a.DIAGNOSEID,a.REGISTERID,
                                  a.DOCSTATE,a.ID,a.Unitprice,a.Amount,a.Totalmoney,PRECEDENCE,a.REPORTTIME,a.REPORTER,a.CHECKFIND,a.CHECKRESULT,a.CHECKADVICE,
                                  (SELECT d.Office FROM T_Office d WHERE d.Officeid=a.APPLYOFFICE) as APPLYOFFICENAME,(SELECT e.OPERATORNAME FROM T_OPERATOR e WHERE e.OPERATORID=a.APPLYPERSON) as APPLYPERSONNAME FROM C_CHECKLISTS a,T_Office b,S_MEDORD_MAIN c where a.CHECKOFFICE=b.Officeid
                                  and a.CHECKITEM=c.Medordid and ID=@ID " : sqlText;
                QueryParameterCollection c = new QueryParameterCollection();
                c.Add("@ID", id);

                using (IDataReader reader = data.ExecuteReader(sqlText, c))
                {
                    // If the SQL returns several rows, each overwrites the previous entity and
                    // only the last one is returned.
                    while (reader.Read())
                    {
                        entity = this.GetData(reader);
                    }
                }

                return entity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 更新单据状态
        /// <summary>
        /// 更新单据状态
        /// </summary>
        public void UpdateDocstate(string checklistNo, string docState)
        {
            try
            {
                // Changes the state of every row sharing the checklist number, so all items of one
                // application move to the new state together; the affected-row count is not
                // returned.
                string sqlText = @"UPDATE C_CHECKLISTS SET DOCSTATE = @DOCSTATE WHERE CHECKLISTNO = @CHECKLISTNO";
                QueryParameterCollection c = new QueryParameterCollection();
                c.Add("@DOCSTATE", docState);
                c.Add("@CHECKLISTNO", checklistNo);

                data.ExecuteNonQuery(sqlText, c);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 获取指标申请单
        /// <summary>
        /// 获取指标申请单
        /// </summary>
        public DataSet GetByDiagnoseid(string diagnoseid, string applyPerson, int state)
        {
            try
            {
                // Returns one row per distinct pair of checklist number and check-office name for
                // the given diagnose ID, state and applicant; several items of the same checklist
                // collapse into one row.
                string sqlText = @"select distinct a.Checklistno,b.Office as Officename FROM C_CHECKLISTS a,T_Office b where a.CHECKOFFICE=b.Officeid and
                                  DIAGNOSEID=@DIAGNOSEID and DOCSTATE=@DOCSTATE
                                  and APPLYPERSON=@APPLYPERSON ";
                QueryParameterCollection c = new QueryParameterCollection();
                c.Add("@DIAGNOSEID", diagnoseid);
                c.Add("@DOCSTATE", state);
                c.Add("@APPLYPERSON", applyPerson);

                DataSet ds = data.ExecuteDataset(sqlText, c);

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 获取指标申请单
        /// <summary>
        /// 获取指标申请单
        /// </summary>
        public DataSet GetByRegisterID(string registerID, string applyPerson, int state)
        {
            try
            {
                // Same distinct checklist-and-office listing as GetByDiagnoseid, but filtered by
                // registration ID instead of diagnose ID.
                string sqlText = @"select distinct a.Checklistno,b.Office as Officename FROM C_CHECKLISTS a,T_Office b where a.CHECKOFFICE=b.Officeid and
                                  REGISTERID=@REGISTERID and DOCSTATE=@DOCSTATE
                                  and APPLYPERSON=@APPLYPERSON ";
                QueryParameterCollection c = new QueryParameterCollection();
                c.Add("@REGISTERID", registerID);
                c.Add("@DOCSTATE", state);
                c.Add("@APPLYPERSON", applyPerson);

                DataSet ds = data.ExecuteDataset(sqlText, c);

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// Returns every item of one checklist number with its category names and the applicant's
        /// user ID. The joins to the applicant office, operator and user tables are inner joins, so
        /// an item whose applicant has no operator or user row is left out; the category joins are
        /// left joins, so a missing category only leaves those fields unset.
        /// </summary>
        public EntityList<EntityData.His.ClinicDoctor.CChecklistsData> GetByChecklistno(string Checklistno)
        {
            try
            {
                EntityList<EntityData.His.ClinicDoctor.CChecklistsData> list = new EntityList<EntityData.His.ClinicDoctor.CChecklistsData>();
                string sqlText = @" SELECT A.APPLYOFFICE,D.OFFICE APPLYOFFICENAME,A.APPLYPERSON,E.OPERATORNAME AS APPLYPERSONNAME  ,A.APPLYREMARK,A.APPLYTIME,A.CHECKITEM,C.MEDORDNAME AS CHECKNAME,C.UNIT AS CHECKUNIT,  A.CHECKLISTNO,A.CHECKOFFICE,B.OFFICE AS OFFICENAME,A.DIAGNOSEID,A.REGISTERID,A.DOCSTATE  ,A.ID,A.UNITPRICE,A.AMOUNT,A.TOTALMONEY,PRECEDENCE,A.REPORTTIME,A.REPORTER,A.CHECKFIND  ,A.CHECKRESULT,A.CHECKADVICE,SUB.SUBCATEGORY,CIN.INSPECTCATEGORY,U.USERID  FROM C_CHECKLISTS A,T_OFFICE B,  S_MEDORD_MAIN C LEFT JOIN C_INSPECTCATEGORY CIN ON C.INSPECTCATEGORY=CIN.ID  LEFT JOIN C_SUBCATEGORY SUB ON C.SUBCATEGORY=SUB.ID,T_OFFICE D,T_OPERATOR E,T_USERS U   WHERE A.CHECKOFFICE=B.OFFICEID AND A.APPLYOFFICE=D.OFFICEID AND A.APPLYPERSON=E.OPERATORID AND E.USERID=U.USERID  AND A.CHECKITEM=C.MEDORDID AND A.CHECKLISTNO=@CHECKLISTNO ";
                QueryParameterCollection c = new QueryParameterCollection();
                c.Add("@CHECKLISTNO", Checklistno);
                using (IDataReader reader = data.ExecuteReader(sqlText, c))
                {
                    while (reader.Read())
                    {
                        // The callback adds the columns that only this query selects: subcategory,
                        // inspection category and USERID, the last replacing the Applyuser value
                        // GetData took from APPLYPERSON.
                        EntityData.His.ClinicDoctor.CChecklistsData entity = this.GetData(reader, (iDataReader, entityEx) =>
                        {
                            if (reader["SUBCATEGORY"] != DBNull.Value)
                            {
                                entityEx.Subcategory = reader["SUBCATEGORY"].ToString();
                            }
                            if (reader["INSPECTCATEGORY"] != DBNull.Value)
                            {
                                entityEx.Inspectcategory = reader["INSPECTCATEGORY"].ToString();
                            }
                            if (reader["USERID"] != DBNull.Value)
                            {
                                entityEx.Applyuser = reader["USERID"].ToString();
                            }

                        });
                        list.Add(entity);
                    }
                }

                return list;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

       /// <summary>
       /// Returns every item registered under the given registration ID, with applicant, office and
       /// item names resolved by inner joins, so items lacking any of those matches are not
       /// returned.
       /// </summary>
       public EntityList<EntityData.His.ClinicDoctor.CChecklistsData> GetByRegisterID(string RegisterID)
        {
            try
            {
                EntityList<EntityData.His.ClinicDoctor.CChecklistsData> list = new EntityList<EntityData.His.ClinicDoctor.CChecklistsData>();
                string sqlText = @"SELECT  A.APPLYOFFICE,D.OFFICE APPLYOFFICENAME,A.APPLYPERSON,E.OPERATORNAME AS APPLYPERSONNAME,A.APPLYREMARK,A.APPLYTIME,A.CHECKITEM,
                                    C.MEDORDNAME AS CHECKNAME,C.UNIT AS CHECKUNIT,A.CHECKLISTNO,A.CHECKOFFICE,B.OFFICE AS OFFICENAME,A.DIAGNOSEID,A.REGISTERID,
                                    A.DOCSTATE,A.ID,A.UNITPRICE,A.AMOUNT,A.TOTALMONEY,PRECEDENCE,A.REPORTTIME,A.REPORTER,A.CHECKFIND,A.CHECKRESULT,A.CHECKADVICE,U.USERID 
                                FROM C_CHECKLISTS A,T_OFFICE B,S_MEDORD_MAIN C,T_OFFICE D,T_OPERATOR E,T_USERS U 
                                WHERE A.CHECKOFFICE=B.OFFICEID AND A.APPLYOFFICE = D.OFFICEID AND A.APPLYPERSON = E.OPERATORID AND E.USERID=U.USERID 
                                  AND A.CHECKITEM=C.MEDORDID AND A.REGISTERID=@REGISTERID";

                QueryParameterCollection c = new QueryParameterCollection();
                c.Add("@REGISTERID", RegisterID);
                using (IDataReader reader = data.ExecuteReader(sqlText, c))
                {
                    while (reader.Read())
                    {
                        // Only USERID is extra in this query; when it is not DBNull it replaces
                        // Applyuser, otherwise the APPLYPERSON value set by GetData stays.
                        EntityData.His.ClinicDoctor.CChecklistsData entity = this.GetData(reader, (iDataReader, entityEx) =>
                        {
                            if (reader["USERID"] != DBNull.Value)
                            {
                                entityEx.Applyuser = reader["USERID"].ToString();
                            }

                        });
                        list.Add(entity);
                    }
                }

                return list;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据原RegisterID更新相关数据的Registerid            
        /// </summary>
        /// <param name="oldRegisterID">原RegisterID</param>
        /// <param name="newRegisterID">新RegisterID</param>
        public void UpdateRegisterID(string oldRegisterID, string newRegisterID)
        {
            try
            {
                // Moves every record from the old registration ID to the new one in a single
                // statement; when no row has the old ID nothing changes and no error is raised.
                string sqlText = @"UPDATE C_CHECKLISTS SET REGISTERID = @NEWREGISTERID  WHERE  REGISTERID=@OLDREGISTERID";
                QueryParameterCollection c = new QueryParameterCollection(2);
                c.Add("@OLDREGISTERID", oldRegisterID);
                c.Add("@NEWREGISTERID", newRegisterID);

                data.ExecuteNonQuery(sqlText, c);
            }
            catch (Exception ex)
            {
                // Rethrows the caught exception as it is, so callers see the original exception
                // type rather than a LogonException.
                throw ex;
            }
        }
      #region 检验中心
        /// <summary>
        /// Returns a DataSet with a single PRECEDENCE column for the given diagnose ID, taken from
        /// one of two tables.
        /// </summary>
        public DataSet GetPRECEDENCE(string DIAGNOSEID)
        {
            try
            {
                // First looks in C_LABORATORYREPORT only for rows whose PRECEDENCE is 1; these
                // statements use a colon prefix for the parameter, and the parameter name matches
                // it.
                string strSql1 = @"select PRECEDENCE from C_LABORATORYREPORT where DIAGNOSEID=:DIAGNOSEID and PRECEDENCE=1";
                QueryParameterCollection parameters1 = new QueryParameterCollection();
                parameters1.Add(":DIAGNOSEID", DIAGNOSEID);
                DataSet ds = data.ExecuteDataset(strSql1, parameters1);
                // Assumes the first table of the DataSet exists; when it has no rows, the lookup
                // falls back to C_CHECKLISTS.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    // The same collection is cleared and refilled so the second query gets exactly
                    // one parameter.
                    parameters1.Clear();
                    // The fallback returns the PRECEDENCE of every checklist row for the diagnose
                    // ID with no filter on its value; e.g. if the laboratory table has no row with
                    // PRECEDENCE 1 and C_CHECKLISTS has three rows, three values come back.
                    strSql1 = @"select PRECEDENCE from C_CHECKLISTS where DIAGNOSEID=:DIAGNOSEID";
                    parameters1.Add(":DIAGNOSEID", DIAGNOSEID);
                    return data.ExecuteDataset(strSql1, parameters1);
                }
                else
                {
                    // A non-empty first result is returned as it is, so every value in it is 1.
                    return ds;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

    }
}
