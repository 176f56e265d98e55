/*
 * Reads and writes rows of the C_EMRTemplate table through an injected IDataAccess, converting
 * between table rows and CEmrTemplateData objects. Insert, Update and Delete build parameterised
 * SQL and return the value that ExecuteNonQuery gives back. Each query method chooses its SQL text
 * from its arguments, runs it through ExecuteReader, and turns every row into an object with the
 * shared GetData mapper. Every SELECT left-joins T_OFFICE and T_USERS so that GetData can fill in
 * the office and doctor names. Each data method catches any exception and throws a LogonException
 * with the same message and the original as its inner exception.
 */
using System;
using System.Linq;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using SystemFramework.NewCommon;
using EntityData.His.Common;
using System.Data;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// 病历模板表
    /// </summary>
    public class CEmrTemplateDAO
    {
        /// <summary>
        /// The one connection object that every method here uses. This class never creates, opens
        /// or disposes it.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// The argument is not checked for null. A null value only fails at the first query, inside
        /// that method's try block, so it comes out as a LogonException.
        /// </summary>
        public CEmrTemplateDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// 新增病历模板表数据
        /// </summary>
        /// <param name="entity"></param>
        public int Insert(CEmrTemplateData entity)
        {
            // The try covers both the parameter binding and the execution. A null entity or a
            // database error is therefore reported the same way, as a LogonException.
            try
            {
                // All fourteen columns are written, including TemplateID. The caller has to supply
                // the key, because this code neither generates nor checks it.
                string strSql = "INSERT INTO C_EMRTemplate (TemplateID,TemplateType,TemplateName,CaseinChief,EMRContent,OwnerOffice,OwnerDoctor,SpellNo,CodeNo,WuBi,Physical,Notice,Operator,OperateTime) "
                        + "VALUES (@TemplateID,@TemplateType,@TemplateName,@CaseinChief,@EMRContent,@OwnerOffice,@OwnerDoctor,@SpellNo,@CodeNo,@WuBi,@Physical,@Notice,@Operator,@OperateTime)";

                // Every column value goes in as a named parameter and is never concatenated into
                // the SQL text. Each @name here must match a placeholder in the statement above
                // exactly.
                QueryParameterCollection p = new QueryParameterCollection();
                p.Add("@TemplateID", entity.TemplateID);
                p.Add("@TemplateType", entity.TemplateType);
                p.Add("@TemplateName", entity.TemplateName);
                p.Add("@CaseinChief", entity.CaseinChief);
                p.Add("@EMRContent", entity.EMRContent);
                p.Add("@OwnerOffice", entity.OwnerOffice);
                p.Add("@OwnerDoctor", entity.OwnerDoctor);
                p.Add("@SpellNo", entity.SpellNo);
                p.Add("@CodeNo", entity.CodeNo);
                p.Add("@WuBi", entity.WuBi);
                p.Add("@Physical", entity.Physical);
                p.Add("@Notice", entity.Notice);
                p.Add("@Operator", entity.Operator);
                p.Add("@OperateTime", entity.OperateTime);

                // The result is whatever ExecuteNonQuery reports. No check is made here, so a zero
                // return is passed to the caller unchanged.
                return this.data.ExecuteNonQuery(strSql, p);
           }
            catch(Exception error) {
                // Only the message and the inner exception are carried over. Callers catch
                // LogonException and read InnerException to find the database error.
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 修改病历模板表数据
        /// </summary>
        /// <param name="entity"></param>
        public int Update(CEmrTemplateData entity)
        {
            try{
                // Every column except TemplateID is overwritten from the entity. TemplateID only
                // chooses the row, so an entity with properties left unset replaces those columns
                // with the unset values.
                string strSql = "UPDATE C_EMRTemplate SET TemplateType=@TemplateType,TemplateName=@TemplateName,CaseinChief=@CaseinChief,EMRContent=@EMRContent," +
                    "OwnerOffice=@OwnerOffice,OwnerDoctor=@OwnerDoctor,SpellNo=@SpellNo,CodeNo=@CodeNo,WuBi=@WuBi,Physical = @Physical" +
                    ",Notice=@Notice,Operator=@Operator,OperateTime=@OperateTime WHERE TemplateID=@TemplateID";

                QueryParameterCollection p = new QueryParameterCollection();
                p.Add("@TemplateType", entity.TemplateType);
                p.Add("@TemplateName", entity.TemplateName);
                p.Add("@CaseinChief", entity.CaseinChief);
                p.Add("@EMRContent", entity.EMRContent);
                p.Add("@OwnerOffice", entity.OwnerOffice);
                p.Add("@OwnerDoctor", entity.OwnerDoctor);
                p.Add("@SpellNo", entity.SpellNo);
                p.Add("@CodeNo", entity.CodeNo);
                p.Add("@WuBi", entity.WuBi);
                p.Add("@Physical", entity.Physical);
                p.Add("@Notice", entity.Notice);
                p.Add("@Operator", entity.Operator);
                p.Add("@OperateTime", entity.OperateTime);
                // The key parameter is added last, matching its place in the WHERE clause. If no
                // row has this TemplateID, nothing changes and no exception is raised here.
                p.Add("@TemplateID", entity.TemplateID);

                return this.data.ExecuteNonQuery(strSql, p);
           }
            catch(Exception error) {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 删除病历模板表数据
        /// </summary>
        /// <param name="id"></param>
        public int Delete(string id)
        {
            try{
                // The row is removed by its key alone, with no check of template type or owner. An
                // id that matches nothing deletes nothing and simply returns what ExecuteNonQuery
                // reports.
                string strSql = "DELETE FROM C_EMRTemplate WHERE TemplateID=@TemplateID";

                QueryParameterCollection p = new QueryParameterCollection();
                p.Add("@TemplateID", id);

                return this.data.ExecuteNonQuery(strSql, p);
           }
            catch(Exception error) {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 得到所有模板（公用，个人，科室）
        /// </summary>
        /// <param name="operatorid">操作员</param>
        /// <param name="strname">公用 科室 个人</param>
        /// <param name="userid">登录ID</param>
        /// <returns></returns>
        public EntityList<CEmrTemplateData> GetAll(string operatorid,string strname,string userid)
        {
            // Three access modes share one reader loop. The trimmed strname picks the SQL, and any
            // value other than the two tested strings falls through to the personal-only query.
            try
            {
                EntityList<CEmrTemplateData> result = new EntityList<CEmrTemplateData>();
                string strSql;
                // The parameter collection fills in step with the chosen SQL. @USERID is bound in
                // every branch, and the operator id is bound only in the two branches whose text
                // uses it.
                QueryParameterCollection p = new QueryParameterCollection();

                // Trim is called on strname without a null check. A null strname throws inside the
                // try and reaches the caller as a LogonException.
                if (strname.Trim() == "公用")
                {
                    // Public mode joins three UNION ALL parts: every public template, the caller's
                    // own personal templates, and every template of any type whose owning office
                    // is linked to operatorid in T_OFFICEATTACH. UNION ALL does not remove
                    // duplicates: a personal template owned by userid in a linked office, or a
                    // public template in a linked office, comes back twice and is listed once below.
                    strSql = " SELECT A.TEMPLATEID,A.TEMPLATETYPE,A.TEMPLATENAME,A.CASEINCHIEF, "
                           + " A.EMRCONTENT,A.OWNEROFFICE,A.OWNERDOCTOR,A.SPELLNO,A.CODENO,A.WUBI, "
                           + " A.PHYSICAL,A.NOTICE,A.OPERATOR,A.OPERATETIME,B.OFFICE,C.USERNAME "                         
                           + " FROM C_EMRTEMPLATE A "
                           + " LEFT JOIN T_OFFICE B ON A.OWNEROFFICE = B.OFFICEID "
                           + " LEFT JOIN T_USERS C ON A.OWNERDOCTOR = C.USERID "
                           + " WHERE A.TEMPLATETYPE='公用模板' "
                           +" UNION ALL "
                           + " SELECT A.TEMPLATEID,A.TEMPLATETYPE,A.TEMPLATENAME,A.CASEINCHIEF, "
                           + " A.EMRCONTENT,A.OWNEROFFICE,A.OWNERDOCTOR,A.SPELLNO,A.CODENO,A.WUBI, "
                           + " A.PHYSICAL,A.NOTICE,A.OPERATOR,A.OPERATETIME,B.OFFICE,C.USERNAME "                         
                           + " FROM C_EMRTEMPLATE A "
                           + " LEFT JOIN T_OFFICE B ON A.OWNEROFFICE = B.OFFICEID "
                           + " LEFT JOIN T_USERS C ON A.OWNERDOCTOR = C.USERID "
                           + " WHERE A.TEMPLATETYPE='个人模板' AND A.OWNERDOCTOR=@USERID "
                           + " UNION ALL "
                           + " SELECT A.TEMPLATEID,A.TEMPLATETYPE,A.TEMPLATENAME,A.CASEINCHIEF, "
                           + " A.EMRCONTENT,A.OWNEROFFICE,A.OWNERDOCTOR,A.SPELLNO,A.CODENO,A.WUBI, "
                           + " A.PHYSICAL,A.NOTICE,A.OPERATOR,A.OPERATETIME,B.OFFICE,C.USERNAME "                         
                           + " FROM C_EMRTEMPLATE A "
                           + " LEFT JOIN T_OFFICE B ON A.OWNEROFFICE = B.OFFICEID "
                           + " LEFT JOIN T_USERS C ON A.OWNERDOCTOR = C.USERID "
                           + " LEFT JOIN T_OFFICEATTACH D ON D.OFFICEID=A.OWNEROFFICE "
                           + " WHERE D.OPERATORID=@OPETATORID ";
                    // The third UNION ALL part left-joins T_OFFICEATTACH, but its WHERE test on
                    // D.OPERATORID discards rows that have no attach match. In effect, only
                    // offices linked to the operator contribute rows.
                    p.Add("@USERID", userid);
                    p.Add("@Opetatorid",operatorid);                    
                }
                else if (strname.Trim() == "科室")
                {
                    // Department mode is the public query without its first part. It returns the
                    // caller's personal templates plus everything owned by offices linked to
                    // operatorid. The same duplicate rows can appear here and are listed once below.
                    strSql = " SELECT A.TEMPLATEID,A.TEMPLATETYPE,A.TEMPLATENAME,A.CASEINCHIEF, "
                           + " A.EMRCONTENT,A.OWNEROFFICE,A.OWNERDOCTOR,A.SPELLNO,A.CODENO,A.WUBI, "
                           + " A.PHYSICAL,A.NOTICE,A.OPERATOR,A.OPERATETIME,B.OFFICE,C.USERNAME "                         
                           + " FROM C_EMRTEMPLATE A "
                           + " LEFT JOIN T_OFFICE B ON A.OWNEROFFICE = B.OFFICEID "
                           + " LEFT JOIN T_USERS C ON A.OWNERDOCTOR = C.USERID "
                           + " WHERE A.TEMPLATETYPE='个人模板' AND A.OWNERDOCTOR=@USERID "
                           + " UNION ALL "
                           + " SELECT A.TEMPLATEID,A.TEMPLATETYPE,A.TEMPLATENAME,A.CASEINCHIEF, "
                           + " A.EMRCONTENT,A.OWNEROFFICE,A.OWNERDOCTOR,A.SPELLNO,A.CODENO,A.WUBI, "
                           + " A.PHYSICAL,A.NOTICE,A.OPERATOR,A.OPERATETIME,B.OFFICE,C.USERNAME "                         
                           + " FROM C_EMRTEMPLATE A "
                           + " LEFT JOIN T_OFFICE B ON A.OWNEROFFICE = B.OFFICEID "
                           + " LEFT JOIN T_USERS C ON A.OWNERDOCTOR = C.USERID "
                           + " LEFT JOIN T_OFFICEATTACH D ON D.OFFICEID=A.OWNEROFFICE "
                           + " WHERE D.OPERATORID=@OPETATORID ";

                    p.Add("@USERID", userid);
                    p.Add("@Opetatorid", operatorid);     
                }
                else
                {
                    // Personal mode returns only the templates typed as personal and owned by
                    // userid. Templates of that user's offices and public templates are left out.
                    strSql = " SELECT A.TEMPLATEID,A.TEMPLATETYPE,A.TEMPLATENAME,A.CASEINCHIEF, "
                           + " A.EMRCONTENT,A.OWNEROFFICE,A.OWNERDOCTOR,A.SPELLNO,A.CODENO,A.WUBI, "
                           + " A.PHYSICAL,A.NOTICE,A.OPERATOR,A.OPERATETIME,B.OFFICE,C.USERNAME "                         
                           + " FROM C_EMRTEMPLATE A "
                           + " LEFT JOIN T_OFFICE B ON A.OWNEROFFICE = B.OFFICEID "
                           + " LEFT JOIN T_USERS C ON A.OWNERDOCTOR = C.USERID "
                           + " WHERE A.TEMPLATETYPE='个人模板' AND A.OWNERDOCTOR=@USERID ";
                    p.Add("@USERID", userid);
                }

                // The using block disposes the reader when the loop ends or when GetData throws
                // part way through the rows.
                using (IDataReader reader = this.data.ExecuteReader(strSql, p))
                {
                    while (reader.Read())
                    {

                        CEmrTemplateData obj = GetData(reader);
                        // A template that more than one UNION ALL part returns is added only once.
                        if (!result.Exists(t => t.TemplateID == obj.TemplateID))
                            result.Add(obj);

                    }
                }
                // When nothing matches, the list comes back empty, never null.
                return result; 
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 按类型查询，相同类型查询出全部
        /// </summary>
        /// <param name="tempType"></param>
        /// <returns></returns>
        public EntityList<CEmrTemplateData> GetByType(string tempType)
        {
            // Returns every template of the given type, whoever owns it, with no filtering by
            // office or user.
            try
            {
                EntityList<CEmrTemplateData> result = new EntityList<CEmrTemplateData>();
                // The left joins keep templates whose office or doctor row is missing. For those
                // templates GetData leaves OfficeName or DoctorName unset.
                string strSql = "select a.TemplateID,a.TemplateType,a.TemplateName,a.CaseinChief,a.EMRContent,a.OwnerOffice,a.OwnerDoctor,a.SpellNo,a.CodeNo,a.WuBi,a.Physical,a.Notice,a.Operator,a.OperateTime" +
                    ",b.Office," +
                    "c.Username from C_EMRTemplate a " +
                    "left join T_office b on a.OwnerOffice = b.Officeid " +
                    "left join T_users c on a.OwnerDoctor = c.Userid where a.TemplateType=@TemplateType";

                QueryParameterCollection p = new QueryParameterCollection();
                p.Add("@TemplateType", tempType);

                using (IDataReader reader = this.data.ExecuteReader(strSql, p))
                {
                    while (reader.Read())
                    {

                        CEmrTemplateData obj = GetData(reader);
                        // Every row is added as read, with no duplicate check. Each template
                        // appears once, because no join here can multiply rows.
                        result.Add(obj);

                    }
                }
                return result; 
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 按模板类型查询相同权限下的模板
        /// </summary>
        /// <param name="tempType"></param>
        /// <param name="operatorid"></param>
        /// <returns></returns>
        public EntityList<CEmrTemplateData> GetByType(string tempType, string operatorid)
        {
            // Limits the templates of one type to those whose owning office is linked to
            // operatorid in T_OFFICEATTACH.
            try
            {
                EntityList<CEmrTemplateData> result = new EntityList<CEmrTemplateData>();
                // T_OFFICEATTACH is joined with the old comma syntax, and the WHERE clause sets
                // the join condition. A template whose OwnerOffice has no attach row for this
                // operator is dropped. A template in an office linked twice to the same operator
                // comes back twice.
                string strSql = " SELECT A.TEMPLATEID,A.TEMPLATETYPE,A.TEMPLATENAME,A.CASEINCHIEF,A.EMRCONTENT,A.OWNEROFFICE,A.OWNERDOCTOR,A.SPELLNO,A.CODENO,A.WUBI,A.PHYSICAL,A.NOTICE,A.Operator,A.OperateTime,B.OFFICE,C.USERNAME "
                              + " FROM C_EMRTEMPLATE A " 
                              + " LEFT JOIN T_OFFICE B ON A.OWNEROFFICE = B.OFFICEID"
                              + " LEFT JOIN T_USERS C ON A.OWNERDOCTOR = C.USERID "
                              + " , T_OFFICEATTACH D "
                              + " WHERE A.TEMPLATETYPE=@TemplateType AND D.OFFICEID=A.OWNEROFFICE AND D.OPERATORID=@Opetatorid ";
                QueryParameterCollection p = new QueryParameterCollection();
                p.Add("@TemplateType", tempType);
                p.Add("@Opetatorid", operatorid);


                using (IDataReader reader = this.data.ExecuteReader(strSql, p))
                {
                    while (reader.Read())
                    {

                        CEmrTemplateData obj = GetData(reader);
                        // Unlike GetAll, this method adds rows without a TemplateID check, so a
                        // row that the attach table repeats also repeats in the result.
                        result.Add(obj);

                    }
                }
                return result;
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        /// <summary>
        /// 医生查询病历模板
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="officeid"></param>
        /// <param name="filters"></param>
        /// <returns></returns>
        public EntityList<CEmrTemplateData> GetForDoctor(string userid, string officeid, string filters)
        {
            // Returns public templates together with those of the given office or user. When
            // filters is not empty, the list is narrowed further by the search code columns.
            try
            {
                EntityList<CEmrTemplateData> result = new EntityList<CEmrTemplateData>();
                string strSql = string.Empty;
                QueryParameterCollection p = new QueryParameterCollection();
                // A null or empty filters value selects the unfiltered SQL. Even a single space
                // counts as a filter and takes the LIKE branch.
                if (string.IsNullOrEmpty(filters))
                {
                    // A single SELECT with OR is used here, not UNION, so each template is listed
                    // at most once. For example, a personal template owned by userid in office
                    // officeid matches both conditions and still yields one row.
                    strSql = "select a.TemplateID,a.TemplateType,a.TemplateName,a.CaseinChief,a.EMRContent,a.OwnerOffice,a.OwnerDoctor,a.SpellNo,a.CodeNo,a.WuBi,a.Physical,a.Notice,a.Operator,a.OperateTime" +
                    ",b.Office," +
                    "c.Username from C_EMRTemplate a " +
                    "left join T_office b on a.OwnerOffice = b.Officeid " +
                    "left join T_users c on a.OwnerDoctor = c.Userid where a.TemplateType='公用模板' or b.OFFICEID=@OFFICEID or c.USERID=@USERID";
                    p.Add("@OFFICEID", officeid);
                    p.Add("@USERID", userid);
                }
                else
                {
                    strSql = "select a.TemplateID,a.TemplateType,a.TemplateName,a.CaseinChief,a.EMRContent,a.OwnerOffice,a.OwnerDoctor,a.SpellNo,a.CodeNo,a.WuBi,a.Physical,a.Notice,a.Operator,a.OperateTime" +
                              ",b.Office," +
                              "c.Username from C_EMRTemplate a " +
                              "left join T_office b on a.OwnerOffice = b.Officeid " +
                              "left join T_users c on a.OwnerDoctor = c.Userid where (a.TemplateType='公用模板' or b.OFFICEID=@OFFICEID or c.USERID=@USERID) and (lower(a.CodeNo) like @filters or lower(a.SpellNo) like @filters or lower(a.WuBi) like @filters)";
                    p.Add("@OFFICEID", officeid);
                    p.Add("@USERID", userid);
                    p.Add("@filters", filters);
                }

                // Each row read is mapped by GetData and appended in the order the database
                // returns it. This SQL has no ORDER BY.
                using (IDataReader reader = this.data.ExecuteReader(strSql,p))
                {
                    while (reader.Read())
                    {

                        CEmrTemplateData obj = GetData(reader);
                        result.Add(obj);

                    }
                }
                return result; 
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }  

        #region 嵌入函数

        /// <summary>
        /// 根据查询数据库返回IDataReader
        /// </summary>
        /// <param name="reader">包含查询的所有字段的IDataReader</param>
        /// <returns>实体类</returns>
        private CEmrTemplateData GetData(IDataReader reader)
        {
            // The shared mapper is used with no extra action, so only the columns read inside
            // GetData are filled.
            return GetData(reader, null);
        }
        /// <summary>
        /// 根据查询数据库返回IDataReader
        /// </summary>
        /// <param name="reader">包含查询的所有字段的IDataReader</param>
        /// <param name="action">InitializeFromIDataReader的扩充函数</param>
        /// <returns></returns>
        private CEmrTemplateData GetData(IDataReader reader, Action<IDataReader, CEmrTemplateData> action)
        {
            // Each column is copied only when it is not DBNull. Otherwise the property keeps
            // whatever value a new CEmrTemplateData gives it.
            CEmrTemplateData result = new CEmrTemplateData();
            // Columns are looked up by name. The reader must therefore expose all sixteen selected
            // names, including Office and Username, which every query in this class selects
            // through its joins.
            if (reader["TemplateID"] != System.DBNull.Value)
            {
                result.TemplateID = reader["TemplateID"].ToString();
            }
            if (reader["TemplateType"] != System.DBNull.Value)
            {
                result.TemplateType = reader["TemplateType"].ToString();
            }
            if (reader["TemplateName"] != System.DBNull.Value)
            {
                result.TemplateName = reader["TemplateName"].ToString();
            }
            if (reader["CaseinChief"] != System.DBNull.Value)
            {
                result.CaseinChief = reader["CaseinChief"].ToString();
            }
            if (reader["EMRContent"] != System.DBNull.Value)
            {
                result.EMRContent = reader["EMRContent"].ToString();
            }
            if (reader["OwnerDoctor"] != System.DBNull.Value)
            {
                result.OwnerDoctor = reader["OwnerDoctor"].ToString();
            }
            if (reader["OwnerOffice"] != System.DBNull.Value)
            {
                result.OwnerOffice = reader["OwnerOffice"].ToString();
            }
            // Office and Username come from the joined T_OFFICE and T_USERS tables, not from
            // C_EMRTemplate. They fill the display properties OfficeName and DoctorName.
            if (reader["Office"] != System.DBNull.Value)
            {
                result.OfficeName = reader["Office"].ToString();
            }
            if (reader["Username"] != System.DBNull.Value)
            {
                result.DoctorName = reader["Username"].ToString();
            }
            if (reader["SpellNo"] != System.DBNull.Value)
            {
                result.SpellNo = reader["SpellNo"].ToString();
            }
            if (reader["CodeNo"] != System.DBNull.Value)
            {
                result.CodeNo = reader["CodeNo"].ToString();
            }
            if (reader["WuBi"] != System.DBNull.Value)
            {
                result.WuBi = reader["WuBi"].ToString();
            }
            if (reader["Physical"] != System.DBNull.Value)
            {
                result.Physical = reader["Physical"].ToString();
            }
            if (reader["Notice"] != System.DBNull.Value)
            {
                result.Notice = reader["Notice"].ToString();
            }
            if (reader["Operator"] != System.DBNull.Value)
            {
                result.Operator = reader["Operator"].ToString();
            }
            // OperateTime is the only column not read as text. Convert.ToDateTime accepts a
            // database date value, and it parses a string value with the current culture.
            if (reader["OperateTime"] != System.DBNull.Value)
            {
                result.OperateTime = Convert.ToDateTime(reader["OperateTime"]);
            }

            // The optional action runs after the standard fields are set. It can read extra reader
            // columns or overwrite any field already filled.
            if (action != null)
            {
                action(reader, result);
            }
            // AcceptChange is called last, after every column and the optional action have been
            // applied to the new object.
            result.AcceptChange();
            return result;
        }
        #endregion

    }
}
