/*
 * Maps rows of the CP_CLINICALPATH table to CPClinicalpathData entities and back, through an
 * IDataAccess handed in at construction. Writes (Insert, Update, Delete) bind every value as a
 * named parameter and return what ExecuteNonQuery reports. Reads build a SELECT over the same 22
 * columns, can add caller-supplied WHERE and ORDER BY text, and turn each row into an entity with
 * GetData. The overloads that take a bool and a context string only route that string into either
 * the orderBy or the sqlText slot of the three-argument versions. Every query and write ends in a
 * try block that rethrows any exception as a LogonException carrying the original message and
 * inner exception.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.ClinicalPathway;

namespace EntityDAO.His.ClinicalPathway
{
     /// <summary>
     /// Keeps no cache of entities; each call builds its SQL text and reads from the database
     /// again.
     /// </summary>
     public class CPClinicalpathDAO {
         
        /// <summary>
        /// The only state the class holds, and every query and write runs through it. No method
        /// here opens, closes or disposes it, so whoever built it owns the connection's lifetime.
        /// </summary>
        private IDataAccess data;

        ///<summary>
        ///构造
        ///<summary>
        ///<param name="data">IDataAccess</param>
        public CPClinicalpathDAO(IDataAccess data)
        {
            // Stored without a null check; a null here only surfaces at the first query or write,
            // where it is wrapped in a LogonException like any other failure.
            this.data = data;
        }
        
        ///<summary>
        ///GetData
        ///<summary>
        ///<param name="reader">IDataReader</param>
        private CPClinicalpathData GetData(IDataReader reader){
            // Passes no extra action, so the entity carries only the column values when
            // AcceptChange runs.
            return GetData(reader, null);
        }
		///<summary>
        ///GetData
        ///<summary>
        ///<param name="reader">IDataReader</param>
        ///<param name="action">得到对象属性后，再执行的附加委托方法</param>
        private CPClinicalpathData GetData(IDataReader reader, Action<IDataReader, CPClinicalpathData> action)
        {
            // Each column is read by name, so any reader passed in must expose all 22 columns
            // below, including one produced from caller-supplied sqlText. A database NULL skips
            // the assignment and leaves the property at whatever default CPClinicalpathData gives
            // it.
            CPClinicalpathData entity = new CPClinicalpathData();
            if (reader["APPROVALTIME"] != DBNull.Value)
            {
                // Date columns go through Convert.ToDateTime, so the provider value must be
                // convertible to DateTime.
                entity.Approvaltime = Convert.ToDateTime(reader["APPROVALTIME"]);
            }
            if (reader["APPROVALUSER"] != DBNull.Value)
            {
                entity.Approvaluser = reader["APPROVALUSER"].ToString();
            }
            if (reader["CLINICALPATHID"] != DBNull.Value)
            {
                entity.Clinicalpathid = reader["CLINICALPATHID"].ToString();
            }
            if (reader["CLINICALPATHNAME"] != DBNull.Value)
            {
                entity.Clinicalpathname = reader["CLINICALPATHNAME"].ToString();
            }
            if (reader["CREATETIME"] != DBNull.Value)
            {
                entity.Createtime = Convert.ToDateTime(reader["CREATETIME"]);
            }
            if (reader["CREATEUSER"] != DBNull.Value)
            {
                entity.Createuser = reader["CREATEUSER"].ToString();
            }
            if (reader["CUSTOMCODE"] != DBNull.Value)
            {
                entity.Customcode = reader["CUSTOMCODE"].ToString();
            }
            if (reader["DATEOFADMISSION"] != DBNull.Value)
            {
                // DATEOFADMISSION and DATEOFADMISSIONCOUNT are read as decimal, for example a
                // stored 7 becomes 7m.
                entity.Dateofadmission = Convert.ToDecimal(reader["DATEOFADMISSION"]);
            }
            if (reader["DATEOFADMISSIONCOUNT"] != DBNull.Value)
            {
                entity.Dateofadmissioncount = Convert.ToDecimal(reader["DATEOFADMISSIONCOUNT"]);
            }
            if (reader["DESCRIPTION"] != DBNull.Value)
            {
                entity.Description = reader["DESCRIPTION"].ToString();
            }
            if (reader["DIAGNOSISBASIS"] != DBNull.Value)
            {
                entity.Diagnosisbasis = reader["DIAGNOSISBASIS"].ToString();
            }
            if (reader["DRUGCHOICE"] != DBNull.Value)
            {
                entity.Drugchoice = reader["DRUGCHOICE"].ToString();
            }
            if (reader["INSPECTIONITEMS"] != DBNull.Value)
            {
                entity.Inspectionitems = reader["INSPECTIONITEMS"].ToString();
            }
            if (reader["ISAPPROVAL"] != DBNull.Value)
            {
                // The three IS* flags are converted to int, so a stored 1 becomes 1, and a value
                // outside the Int32 range makes Convert throw.
                entity.Isapproval = Convert.ToInt32(reader["ISAPPROVAL"]);
            }
            if (reader["ISENABLE"] != DBNull.Value)
            {
                entity.Isenable = Convert.ToInt32(reader["ISENABLE"]);
            }
            if (reader["ISFORCEDPATH"] != DBNull.Value)
            {
                entity.Isforcedpath = Convert.ToInt32(reader["ISFORCEDPATH"]);
            }
            if (reader["OFFICEID"] != DBNull.Value)
            {
                entity.Officeid = reader["OFFICEID"].ToString();
            }
            if (reader["OFFICENAME"] != DBNull.Value)
            {
                entity.Officename = reader["OFFICENAME"].ToString();
            }
            if (reader["PATHTYPE"] != DBNull.Value)
            {
                entity.Pathtype = reader["PATHTYPE"].ToString();
            }
            if (reader["SPELLNO"] != DBNull.Value)
            {
                entity.Spellno = reader["SPELLNO"].ToString();
            }
            if (reader["TREATMENT"] != DBNull.Value)
            {
                entity.Treatment = reader["TREATMENT"].ToString();
            }
            if (reader["VARIATIONOFANALYSIS"] != DBNull.Value)
            {
                entity.Variationofanalysis = reader["VARIATIONOFANALYSIS"].ToString();
            }
            // The optional action sees the reader still positioned on the current row, together
            // with the filled entity, so it can read extra columns that a custom query returns.
            if (action != null)
            {
                action(reader, entity);
            }
            // Called last, after the action, so any assignments the action makes come before it.
            entity.AcceptChange();
            return entity;
        }
         
         ///<summary>
         ///增加
         ///<summary>
         ///<param name="entity">CPClinicalpath</param>
         public int Insert(CPClinicalpathData entity){
              // CLINICALPATHID is taken from the entity like every other column, so the stored key
              // is whatever the caller set. Parameters are added in the same order as the column
              // list.
              try {
                  const string commandText = "INSERT INTO CP_CLINICALPATH (APPROVALTIME,APPROVALUSER,CLINICALPATHID,CLINICALPATHNAME,CREATETIME,CREATEUSER,CUSTOMCODE,DATEOFADMISSION,DATEOFADMISSIONCOUNT,DESCRIPTION,DIAGNOSISBASIS,DRUGCHOICE,INSPECTIONITEMS,ISAPPROVAL,ISENABLE,ISFORCEDPATH,OFFICEID,OFFICENAME,PATHTYPE,SPELLNO,TREATMENT,VARIATIONOFANALYSIS) VALUES (@APPROVALTIME,@APPROVALUSER,@CLINICALPATHID,@CLINICALPATHNAME,@CREATETIME,@CREATEUSER,@CUSTOMCODE,@DATEOFADMISSION,@DATEOFADMISSIONCOUNT,@DESCRIPTION,@DIAGNOSISBASIS,@DRUGCHOICE,@INSPECTIONITEMS,@ISAPPROVAL,@ISENABLE,@ISFORCEDPATH,@OFFICEID,@OFFICENAME,@PATHTYPE,@SPELLNO,@TREATMENT,@VARIATIONOFANALYSIS)";
                  QueryParameterCollection parameters = new QueryParameterCollection();
                  parameters.Add("@APPROVALTIME", entity.Approvaltime);
                  parameters.Add("@APPROVALUSER", entity.Approvaluser);
                  parameters.Add("@CLINICALPATHID", entity.Clinicalpathid);
                  parameters.Add("@CLINICALPATHNAME", entity.Clinicalpathname);
                  parameters.Add("@CREATETIME", entity.Createtime);
                  parameters.Add("@CREATEUSER", entity.Createuser);
                  parameters.Add("@CUSTOMCODE", entity.Customcode);
                  parameters.Add("@DATEOFADMISSION", entity.Dateofadmission);
                  parameters.Add("@DATEOFADMISSIONCOUNT", entity.Dateofadmissioncount);
                  parameters.Add("@DESCRIPTION", entity.Description);
                  parameters.Add("@DIAGNOSISBASIS", entity.Diagnosisbasis);
                  parameters.Add("@DRUGCHOICE", entity.Drugchoice);
                  parameters.Add("@INSPECTIONITEMS", entity.Inspectionitems);
                  parameters.Add("@ISAPPROVAL", entity.Isapproval);
                  parameters.Add("@ISENABLE", entity.Isenable);
                  parameters.Add("@ISFORCEDPATH", entity.Isforcedpath);
                  parameters.Add("@OFFICEID", entity.Officeid);
                  parameters.Add("@OFFICENAME", entity.Officename);
                  parameters.Add("@PATHTYPE", entity.Pathtype);
                  parameters.Add("@SPELLNO", entity.Spellno);
                  parameters.Add("@TREATMENT", entity.Treatment);
                  parameters.Add("@VARIATIONOFANALYSIS", entity.Variationofanalysis);
                  // Returns the value ExecuteNonQuery reports for the statement unchanged.
                  return data.ExecuteNonQuery(commandText, parameters);
            }catch(Exception ex){
               // Any failure, whether in binding or in execution, is rethrown as LogonException
               // with the original message and the original exception as its inner exception.
               throw new LogonException(ex.Message, ex);
            }
         }
         ///<summary>
         ///修改
         ///<summary>
         ///<param name="entity">CPClinicalpath</param>
         public int Update(CPClinicalpathData entity){
              try {
                  // CLINICALPATHID appears only in the WHERE clause, so Update rewrites the other
                  // 21 columns of the matching row but never changes the key. An id that matches
                  // no row updates nothing.
                  const string commandText = "UPDATE CP_CLINICALPATH SET APPROVALTIME=@APPROVALTIME,APPROVALUSER=@APPROVALUSER,CLINICALPATHNAME=@CLINICALPATHNAME,CREATETIME=@CREATETIME,CREATEUSER=@CREATEUSER,CUSTOMCODE=@CUSTOMCODE,DATEOFADMISSION=@DATEOFADMISSION,DATEOFADMISSIONCOUNT=@DATEOFADMISSIONCOUNT,DESCRIPTION=@DESCRIPTION,DIAGNOSISBASIS=@DIAGNOSISBASIS,DRUGCHOICE=@DRUGCHOICE,INSPECTIONITEMS=@INSPECTIONITEMS,ISAPPROVAL=@ISAPPROVAL,ISENABLE=@ISENABLE,ISFORCEDPATH=@ISFORCEDPATH,OFFICEID=@OFFICEID,OFFICENAME=@OFFICENAME,PATHTYPE=@PATHTYPE,SPELLNO=@SPELLNO,TREATMENT=@TREATMENT,VARIATIONOFANALYSIS=@VARIATIONOFANALYSIS WHERE CLINICALPATHID=@CLINICALPATHID";
                  QueryParameterCollection parameters = new QueryParameterCollection();
                  parameters.Add("@APPROVALTIME", entity.Approvaltime);
                  parameters.Add("@APPROVALUSER", entity.Approvaluser);
                  parameters.Add("@CLINICALPATHNAME", entity.Clinicalpathname);
                  parameters.Add("@CREATETIME", entity.Createtime);
                  parameters.Add("@CREATEUSER", entity.Createuser);
                  parameters.Add("@CUSTOMCODE", entity.Customcode);
                  parameters.Add("@DATEOFADMISSION", entity.Dateofadmission);
                  parameters.Add("@DATEOFADMISSIONCOUNT", entity.Dateofadmissioncount);
                  parameters.Add("@DESCRIPTION", entity.Description);
                  parameters.Add("@DIAGNOSISBASIS", entity.Diagnosisbasis);
                  parameters.Add("@DRUGCHOICE", entity.Drugchoice);
                  parameters.Add("@INSPECTIONITEMS", entity.Inspectionitems);
                  parameters.Add("@ISAPPROVAL", entity.Isapproval);
                  parameters.Add("@ISENABLE", entity.Isenable);
                  parameters.Add("@ISFORCEDPATH", entity.Isforcedpath);
                  parameters.Add("@OFFICEID", entity.Officeid);
                  parameters.Add("@OFFICENAME", entity.Officename);
                  parameters.Add("@PATHTYPE", entity.Pathtype);
                  parameters.Add("@SPELLNO", entity.Spellno);
                  parameters.Add("@TREATMENT", entity.Treatment);
                  parameters.Add("@VARIATIONOFANALYSIS", entity.Variationofanalysis);
                  // The key parameter is added last, matching its place in the WHERE clause.
                  parameters.Add("@CLINICALPATHID", entity.Clinicalpathid);
                  return data.ExecuteNonQuery(commandText, parameters);
            }catch(Exception ex){
               throw new LogonException(ex.Message, ex);
            }
         }
         ///<summary>
         ///删除
         ///<summary>
         ///<param name="clinicalpathid">clinicalpathid</param>
         public int Delete(string clinicalpathid){
              try {
                  // Deletes by key alone; the value returned from ExecuteNonQuery lets callers
                  // check whether a row was affected.
                  const string commandText = "DELETE FROM CP_CLINICALPATH WHERE CLINICALPATHID=@CLINICALPATHID";
                  QueryParameterCollection parameters = new QueryParameterCollection();
                  parameters.Add("@CLINICALPATHID", clinicalpathid);
                  return data.ExecuteNonQuery(commandText, parameters);
            }catch(Exception ex){
               throw new LogonException(ex.Message, ex);
            }
         }
		 
         ///<summary>
         ///数据查询
         ///<summary>
         ///<return>clinicalpath</return>
         public EntityList<CPClinicalpathData> GetAll(){
             // Passes null for both strings, so the query is the default SELECT of all columns
             // with no ORDER BY.
             return GetAll(null, null);
        }
		
		///<summary>
        ///GetAll
        ///<summary>
        ///<param name="isOrderBy">是否定制排序</param>
        ///<param name="context">如果isOrderBy为T,:context定义为 OrderBy条件;如果isOrderBy为false,sqlText=context;</param>
        /// <returns></returns>
        public EntityList<CPClinicalpathData> GetAll(bool isOrderBy, string context)
        {
            // Routes context into one slot. GetAll(true, "CREATETIME DESC") sorts the default
            // SELECT, while GetAll(false, text) runs text as the whole statement with nothing
            // appended.
            return isOrderBy ? GetAll(context, null) : GetAll(null, context);
        }

		///<summary>
        ///GetAll
        ///<summary>
        ///<param name="orderBy">定制排序SQL语句</param>
        ///<param name="sqlText">完整SQL语句</param>
        public EntityList<CPClinicalpathData> GetAll(string orderBy, string sqlText)
        {
            try {
                EntityList<CPClinicalpathData> alslist = new EntityList<CPClinicalpathData>();
                // A non-empty orderBy gets an ORDER BY prefix, for example "SPELLNO" becomes "
                // ORDER BY SPELLNO". Null or empty appends nothing.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;

                // A non-empty sqlText replaces the default SELECT and has the ORDER BY fragment
                // appended to its end. The custom text must therefore accept a trailing ORDER BY
                // and return every column GetData reads.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT APPROVALTIME,APPROVALUSER,CLINICALPATHID,CLINICALPATHNAME,CREATETIME,CREATEUSER,CUSTOMCODE,DATEOFADMISSION,DATEOFADMISSIONCOUNT,DESCRIPTION,DIAGNOSISBASIS,DRUGCHOICE,INSPECTIONITEMS,ISAPPROVAL,ISENABLE,ISFORCEDPATH,OFFICEID,OFFICENAME,PATHTYPE,SPELLNO,TREATMENT,VARIATIONOFANALYSIS FROM CP_CLINICALPATH" + orderBy : sqlText + orderBy; 
                
                // The using block disposes the reader after the loop, including when GetData
                // throws partway.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    // Builds one entity per row, in reader order; a query with no rows gives an
                    // empty list rather than null.
                    while (reader.Read())
                    {
                        CPClinicalpathData oCPClinicalpathData = GetData(reader);
                        alslist.Add(oCPClinicalpathData);
                    }
                }
                return alslist;
            }
            catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            }
        }                

		
		///<summary>
         ///数据查询
         ///<summary>
         ///<param name="whereClause">条件表达式，值直接写在条件中(不绑定参数),不包含 标识符 WHERE</param>
         ///<return>clinicalpath</return>
         public EntityList<CPClinicalpathData> Get(string whereClause){
             // Delegates with null orderBy and sqlText, so only the WHERE text changes the default
             // SELECT.
             return Get(whereClause, null, null);
        }
		
		///<summary>
        ///Get
        ///<summary>
        ///<param name="whereClause">条件表达式，值直接写在条件中(不绑定参数),不包含 标识符：WHERE(eg:CLINICALPATHID='CP001')</param>
        ///<param name="isOrderBy">是否定制排序</param>
        ///<param name="context">如果isOrderBy为T,:context定义为 OrderBy条件;如果isOrderBy为false,sqlText=context;</param>
        /// <returns></returns>
        public EntityList<CPClinicalpathData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same routing as the matching GetAll overload: whereClause always applies, and
            // context becomes either the ORDER BY text or the base statement.
            return isOrderBy ? Get(whereClause, context, null) : Get(whereClause, null, context);
        }

		///<summary>
        ///Get
        ///<summary>
        ///<param name="whereClause">条件表达式，值直接写在条件中(不绑定参数),不包含 标识符：WHERE(eg:CLINICALPATHID='CP001')</param>
        ///<param name="orderBy">定制排序SQL语句</param>
        ///<param name="sqlText">完整SQL语句</param> 
        ///<return>clinicalpath</return>
        public EntityList<CPClinicalpathData> Get(string whereClause,string orderBy,string sqlText)
        {
            try {
                EntityList<CPClinicalpathData> alslist = new EntityList<CPClinicalpathData>();
                // whereClause is concatenated as written after a WHERE keyword, without parameter
                // binding, so it must not contain WHERE itself. For example "ISENABLE=1" yields "
                // WHERE ISENABLE=1".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;

                // Fragments join in the order base, WHERE, ORDER BY. Get("ISENABLE=1", "SPELLNO",
                // null) runs the default SELECT ... FROM CP_CLINICALPATH WHERE ISENABLE=1 ORDER BY
                // SPELLNO. A custom sqlText gets the same suffixes, so it must end where a WHERE
                // clause can follow.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT APPROVALTIME,APPROVALUSER,CLINICALPATHID,CLINICALPATHNAME,CREATETIME,CREATEUSER,CUSTOMCODE,DATEOFADMISSION,DATEOFADMISSIONCOUNT,DESCRIPTION,DIAGNOSISBASIS,DRUGCHOICE,INSPECTIONITEMS,ISAPPROVAL,ISENABLE,ISFORCEDPATH,OFFICEID,OFFICENAME,PATHTYPE,SPELLNO,TREATMENT,VARIATIONOFANALYSIS FROM CP_CLINICALPATH" + whereClause + orderBy : sqlText + whereClause + orderBy; 
                
                // This query carries no bound parameters; all values come in through the
                // concatenated text.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    // Same row-to-entity loop as GetAll; no matching rows gives an empty list.
                    while (reader.Read())
                    {
                        CPClinicalpathData oCPClinicalpathData = GetData(reader);
                        alslist.Add(oCPClinicalpathData);
                    }
                }
                return alslist;
            }
            catch (Exception ex) {
                // Failures while building, running or reading the query are rethrown as
                // LogonException with the inner exception kept.
                throw new LogonException(ex.Message, ex);
            }
        }                
         ///<summary>
         ///通过主键查询数据
         ///<summary>
         ///<param name="clinicalpathid">clinicalpathid</param>
         ///<return>clinicalpath</return>
         public CPClinicalpathData GetByPrimaryKey(string clinicalpathid){
              // Uses the default keyed SELECT, which binds the id as a parameter rather than
              // concatenating it.
              return GetByPrimaryKey(clinicalpathid, null);
        }
        
		
		///<summary>
        ///通过主键获取某行数据实体
        ///<summary>
        ///<param name="clinicalpathid">clinicalpathid</param>
        ///<param name="sqlText">完整SQL语句</param>
        /// <returns></returns>
        public CPClinicalpathData GetByPrimaryKey(string clinicalpathid, string sqlText)
        {
            try {
                // Stays null when no row matches, so a null result is how callers see a missing
                // key.
                CPClinicalpathData oCPClinicalpathData = null;
                
                // A custom sqlText replaces the default statement entirely; unlike Get, no WHERE
                // or ORDER BY is appended here.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT APPROVALTIME,APPROVALUSER,CLINICALPATHID,CLINICALPATHNAME,CREATETIME,CREATEUSER,CUSTOMCODE,DATEOFADMISSION,DATEOFADMISSIONCOUNT,DESCRIPTION,DIAGNOSISBASIS,DRUGCHOICE,INSPECTIONITEMS,ISAPPROVAL,ISENABLE,ISFORCEDPATH,OFFICEID,OFFICENAME,PATHTYPE,SPELLNO,TREATMENT,VARIATIONOFANALYSIS FROM CP_CLINICALPATH WHERE CLINICALPATHID=@CLINICALPATHID" : sqlText;
                
                QueryParameterCollection parameters = new QueryParameterCollection();
                // The key is bound as @CLINICALPATHID for custom sqlText as well, so such text can
                // filter on that name.
                parameters.Add("@CLINICALPATHID", clinicalpathid);
                using (IDataReader reader = data.ExecuteReader(sqlText, parameters)){
                    // Each row overwrites the previous result, so if the statement returns several
                    // rows, the last one read is returned.
                    while (reader.Read())
                    {
                        oCPClinicalpathData = GetData(reader);
                    }
                }
                return oCPClinicalpathData;
            }
            catch (Exception ex) {
                // Rethrown as LogonException with the original message, like the other methods.
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
