/*
 * Reads and writes rows of the T_ANTIBIOTICAPPLY table through the IDataAccess object passed to
 * the constructor, turning each returned row into a TAntibioticapplyData entity. Every query
 * method builds SQL text, runs it through that object and hands each row to GetData, which copies
 * the non-null columns into a new entity; list queries gather these in an EntityList. Single rows
 * are addressed by the pair APPLYID and REGISTERID, while UpdateExamine, Verify and the
 * one-argument Delete touch every row sharing a REGISTERID. Shorter or bool-based overloads
 * forward to the string-based versions, passing null for the parts they leave out. Every public
 * method that reaches the database catches any exception and rethrows it as LogonException, with
 * the original as the inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.Storeroom;

namespace EntityDAO.His.Storeroom
{
    ///<summary>
    ///药剂消耗申请单数据访问类
    ///</summary>
    public class TAntibioticapplyDAO
    {
        /// <summary>
        /// Set once by the constructor and used by every query and command below, so all calls on
        /// one instance go through the same data access object.
        /// </summary>
        private IDataAccess data;
        ///<summary>
        ///构造函数
        ///</summary>
        ///<param name="data">数据库操作</param>
        public TAntibioticapplyDAO(IDataAccess data)
        {
            // The argument is stored as given, with no null check, so a null here only surfaces as
            // an exception on the first database call.
            this.data = data;
        }

        ///<summary>
        ///实体转换类
        ///</summary>
        ///<param name="reader">数据库集</param>
        ///<returns>药剂消耗申请单数据实体</returns>
        private TAntibioticapplyData GetData(IDataReader reader)
        {
            // Maps the current row with no extra callback; every list and key lookup in this class
            // goes through this overload.
            return this.GetData(reader, null);
        }
        
        ///<summary>
       ///实体转换类
       ///</summary>
       ///<param name="reader">数据库集</param>
       ///<returns>药剂消耗申请单数据实体</returns>
        private TAntibioticapplyData GetData(IDataReader reader, Action<IDataReader, TAntibioticapplyData> action)
        {
            // A column that is DBNull is skipped, so the matching property keeps whatever default
            // the new entity has instead of being set to an empty value.
            TAntibioticapplyData entity = new TAntibioticapplyData();
            // Every column read here must be in the result set, because the reader is indexed by
            // column name; a custom SQL text passed to GetAll, Get or GetByPrimaryKey therefore
            // has to select all of these columns.
            if (reader["ANTIBACTERIALLEVEL"] != DBNull.Value)
            {
                entity.Antibacteriallevel = reader["ANTIBACTERIALLEVEL"].ToString();
            }
            if (reader["APPLYID"] != DBNull.Value)
            {
                // Numeric columns go through Convert rather than a cast, so any type the provider
                // returns that converts to the target (for example a decimal 12 becoming the int
                // 12) is accepted.
                entity.Applyid = Convert.ToInt32(reader["APPLYID"]);
            }
            if (reader["APPLYOFFICEAUDITDATE"] != DBNull.Value)
            {
                entity.Applyofficeauditdate = Convert.ToDateTime(reader["APPLYOFFICEAUDITDATE"]);
            }
            if (reader["APPLYOFFICEAUDITMAN"] != DBNull.Value)
            {
                entity.Applyofficeauditman = reader["APPLYOFFICEAUDITMAN"].ToString();
            }
            if (reader["APPLYOFFICEOPINION"] != DBNull.Value)
            {
                entity.Applyofficeopinion = reader["APPLYOFFICEOPINION"].ToString();
            }
            if (reader["APPLYTIMES"] != DBNull.Value)
            {
                entity.Applytimes = Convert.ToInt32(reader["APPLYTIMES"]);
            }
            if (reader["COMMISSIONDATE"] != DBNull.Value)
            {
                entity.Commissiondate = Convert.ToDateTime(reader["COMMISSIONDATE"]);
            }
            if (reader["COMMISSIONHEAD"] != DBNull.Value)
            {
                entity.Commissionhead = reader["COMMISSIONHEAD"].ToString();
            }
            if (reader["COMMISSIONOPINION"] != DBNull.Value)
            {
                entity.Commissionopinion = reader["COMMISSIONOPINION"].ToString();
            }
            if (reader["CORPORATION"] != DBNull.Value)
            {
                entity.Corporation = reader["CORPORATION"].ToString();
            }
            if (reader["CORPORATIONDATE"] != DBNull.Value)
            {
                entity.Corporationdate = Convert.ToDateTime(reader["CORPORATIONDATE"]);
            }
            if (reader["CORPORATIONOPINION"] != DBNull.Value)
            {
                entity.Corporationopinion = reader["CORPORATIONOPINION"].ToString();
            }
            if (reader["DOSAGETYPE"] != DBNull.Value)
            {
                entity.Dosagetype = reader["DOSAGETYPE"].ToString();
            }
            if (reader["DRUGNAME"] != DBNull.Value)
            {
                entity.Drugname = reader["DRUGNAME"].ToString();
            }
            if (reader["EXAMINETYPE"] != DBNull.Value)
            {
                entity.Examinetype = Convert.ToInt32(reader["EXAMINETYPE"]);
            }
            if (reader["EXAMINETYPEDATE"] != DBNull.Value)
            {
                entity.Examinetypedate = Convert.ToDateTime(reader["EXAMINETYPEDATE"]);
            }
            if (reader["EXAMINETYPEID"] != DBNull.Value)
            {
                entity.Examinetypeid = reader["EXAMINETYPEID"].ToString();
            }
            if (reader["FACTORY"] != DBNull.Value)
            {
                entity.Factory = reader["FACTORY"].ToString();
            }
            if (reader["MEDICALEVIDENCE"] != DBNull.Value)
            {
                entity.Medicalevidence = reader["MEDICALEVIDENCE"].ToString();
            }
            if (reader["ORGAUDITDATE"] != DBNull.Value)
            {
                entity.Orgauditdate = Convert.ToDateTime(reader["ORGAUDITDATE"]);
            }
            if (reader["ORGAUDITMAN"] != DBNull.Value)
            {
                entity.Orgauditman = reader["ORGAUDITMAN"].ToString();
            }
            if (reader["ORGAUDITOPINION"] != DBNull.Value)
            {
                entity.Orgauditopinion = reader["ORGAUDITOPINION"].ToString();
            }
            if (reader["PHARDEPTAUDITDATE"] != DBNull.Value)
            {
                entity.Phardeptauditdate = Convert.ToDateTime(reader["PHARDEPTAUDITDATE"]);
            }
            if (reader["PHARDEPTAUDITMAN"] != DBNull.Value)
            {
                entity.Phardeptauditman = reader["PHARDEPTAUDITMAN"].ToString();
            }
            if (reader["PHARDEPTBUYCONDITION"] != DBNull.Value)
            {
                entity.Phardeptbuycondition = reader["PHARDEPTBUYCONDITION"].ToString();
            }
            if (reader["QUANTITY"] != DBNull.Value)
            {
                entity.Quantity = Convert.ToInt32(reader["QUANTITY"]);
            }
            if (reader["REGISTERDATE"] != DBNull.Value)
            {
                entity.Registerdate = Convert.ToDateTime(reader["REGISTERDATE"]);
            }
            if (reader["REGISTERID"] != DBNull.Value)
            {
                entity.Registerid = reader["REGISTERID"].ToString();
            }
            if (reader["REGISTERNAMEID"] != DBNull.Value)
            {
                entity.Registernameid = reader["REGISTERNAMEID"].ToString();
            }
            if (reader["SPEC"] != DBNull.Value)
            {
                entity.Spec = reader["SPEC"].ToString();
            }
            if (reader["STOREROOMID"] != DBNull.Value)
            {
                entity.Storeroomid = reader["STOREROOMID"].ToString();
            }
            if (reader["UNITPRICE"] != DBNull.Value)
            {
                // UNITPRICE is the only column mapped to decimal; the other numeric columns become
                // int.
                entity.Unitprice = Convert.ToDecimal(reader["UNITPRICE"]);
            }
            if (reader["USAGE"] != DBNull.Value)
            {
                entity.Usage = reader["USAGE"].ToString();
            }
            if (reader["USEOBJECT"] != DBNull.Value)
            {
                entity.Useobject = reader["USEOBJECT"].ToString();
            }
            if (reader["USEREASON"] != DBNull.Value)
            {
                entity.Usereason = reader["USEREASON"].ToString();
            }

            // The optional callback runs after the standard columns are copied, so it can read
            // extra columns from the same row or overwrite values already set.
            if(action != null)
                action.Invoke(reader, entity);

            // AcceptChange comes after the callback, so the values the callback writes are already
            // on the entity when it is called.
            entity.AcceptChange();

            return entity;
        }

        ///<summary>
        ///增加药剂消耗申请单数据
        ///</summary>
       ///<param name="entity">药剂消耗申请单数据实体</param>
       ///<returns>数据库受影响的行数</returns>
        public int Insert(TAntibioticapplyData entity)
        {
            try
            {
                // Only these thirteen columns are written on insert; the audit, opinion, approval,
                // price, usage and level columns are left out and can be set afterwards through
                // Update, Verify or UpdateExamine.
                string strSql = "INSERT INTO T_ANTIBIOTICAPPLY (APPLYID,DOSAGETYPE,DRUGNAME,EXAMINETYPE,QUANTITY,REGISTERDATE,REGISTERID,REGISTERNAMEID,SPEC,STOREROOMID,USEOBJECT,USEREASON,APPLYTIMES) VALUES (@APPLYID,@DOSAGETYPE,@DRUGNAME,@EXAMINETYPE,@QUANTITY,@REGISTERDATE,@REGISTERID,@REGISTERNAMEID,@SPEC,@STOREROOMID,@USEOBJECT,@USEREASON,@APPLYTIMES)";
                  
                QueryParameterCollection paramCollection = new QueryParameterCollection();
                // APPLYID is inserted from the entity and not generated here, so the caller must
                // supply a key pair that does not already exist.
                paramCollection.Add("@APPLYID", entity.Applyid);  
                paramCollection.Add("@DOSAGETYPE", entity.Dosagetype);  
                paramCollection.Add("@DRUGNAME", entity.Drugname);  
                paramCollection.Add("@EXAMINETYPE", entity.Examinetype);  
                paramCollection.Add("@QUANTITY", entity.Quantity);  
                paramCollection.Add("@REGISTERDATE", entity.Registerdate);  
                paramCollection.Add("@REGISTERID", entity.Registerid);  
                paramCollection.Add("@REGISTERNAMEID", entity.Registernameid);  
                paramCollection.Add("@SPEC", entity.Spec);  
                paramCollection.Add("@STOREROOMID", entity.Storeroomid);  
                paramCollection.Add("@USEOBJECT", entity.Useobject);  
                paramCollection.Add("@USEREASON", entity.Usereason);
                // APPLYTIMES is taken from the entity as it stands; GetApplyTime can give a count
                // to store here, but it returns a string that the caller must convert.
                paramCollection.Add("@APPLYTIMES", entity.Applytimes);

                // The returned value is the affected-row count reported by ExecuteNonQuery,
                // normally 1 for a successful insert.
                return data.ExecuteNonQuery(strSql, paramCollection);
            }
            catch (Exception exp)
            {
                // Any failure, whether from the database or from building parameters, leaves as
                // LogonException carrying the original message and exception.
                throw new LogonException(exp.Message, exp);
            }
        }

        ///<summary>
        ///修改药剂消耗申请单数据
        ///</summary>
       ///<param name="entity">药剂消耗申请单数据实体</param>
       ///<returns>数据库受影响的行数</returns>
        public int Update(TAntibioticapplyData entity)
        {
            try
            {
                // Every column except the two keys is overwritten, including those left as entity
                // defaults, so the entity should first be loaded with GetByPrimaryKey when only
                // some fields are to change.
                string strSql = "UPDATE T_ANTIBIOTICAPPLY SET ANTIBACTERIALLEVEL=@ANTIBACTERIALLEVEL,APPLYOFFICEAUDITDATE=@APPLYOFFICEAUDITDATE,APPLYOFFICEAUDITMAN=@APPLYOFFICEAUDITMAN,APPLYOFFICEOPINION=@APPLYOFFICEOPINION,APPLYTIMES=@APPLYTIMES,COMMISSIONDATE=@COMMISSIONDATE,COMMISSIONHEAD=@COMMISSIONHEAD,COMMISSIONOPINION=@COMMISSIONOPINION,CORPORATION=@CORPORATION,CORPORATIONDATE=@CORPORATIONDATE,CORPORATIONOPINION=@CORPORATIONOPINION,DOSAGETYPE=@DOSAGETYPE,DRUGNAME=@DRUGNAME,EXAMINETYPE=@EXAMINETYPE,EXAMINETYPEDATE=@EXAMINETYPEDATE,EXAMINETYPEID=@EXAMINETYPEID,FACTORY=@FACTORY,MEDICALEVIDENCE=@MEDICALEVIDENCE,ORGAUDITDATE=@ORGAUDITDATE,ORGAUDITMAN=@ORGAUDITMAN,ORGAUDITOPINION=@ORGAUDITOPINION,PHARDEPTAUDITDATE=@PHARDEPTAUDITDATE,PHARDEPTAUDITMAN=@PHARDEPTAUDITMAN,PHARDEPTBUYCONDITION=@PHARDEPTBUYCONDITION,QUANTITY=@QUANTITY,REGISTERDATE=@REGISTERDATE,REGISTERNAMEID=@REGISTERNAMEID,SPEC=@SPEC,STOREROOMID=@STOREROOMID,UNITPRICE=@UNITPRICE,USAGE=@USAGE,USEOBJECT=@USEOBJECT,USEREASON=@USEREASON WHERE APPLYID=@APPLYID AND REGISTERID=@REGISTERID";
            
                QueryParameterCollection paramCollection = new QueryParameterCollection();
                paramCollection.Add("@ANTIBACTERIALLEVEL", entity.Antibacteriallevel);  
                paramCollection.Add("@APPLYOFFICEAUDITDATE", entity.Applyofficeauditdate);  
                paramCollection.Add("@APPLYOFFICEAUDITMAN", entity.Applyofficeauditman);  
                paramCollection.Add("@APPLYOFFICEOPINION", entity.Applyofficeopinion);  
                paramCollection.Add("@APPLYTIMES", entity.Applytimes);  
                paramCollection.Add("@COMMISSIONDATE", entity.Commissiondate);  
                paramCollection.Add("@COMMISSIONHEAD", entity.Commissionhead);  
                paramCollection.Add("@COMMISSIONOPINION", entity.Commissionopinion);  
                paramCollection.Add("@CORPORATION", entity.Corporation);  
                paramCollection.Add("@CORPORATIONDATE", entity.Corporationdate);  
                paramCollection.Add("@CORPORATIONOPINION", entity.Corporationopinion);  
                paramCollection.Add("@DOSAGETYPE", entity.Dosagetype);  
                paramCollection.Add("@DRUGNAME", entity.Drugname);  
                paramCollection.Add("@EXAMINETYPE", entity.Examinetype);  
                paramCollection.Add("@EXAMINETYPEDATE", entity.Examinetypedate);  
                paramCollection.Add("@EXAMINETYPEID", entity.Examinetypeid);  
                paramCollection.Add("@FACTORY", entity.Factory);  
                paramCollection.Add("@MEDICALEVIDENCE", entity.Medicalevidence);  
                paramCollection.Add("@ORGAUDITDATE", entity.Orgauditdate);  
                paramCollection.Add("@ORGAUDITMAN", entity.Orgauditman);  
                paramCollection.Add("@ORGAUDITOPINION", entity.Orgauditopinion);  
                paramCollection.Add("@PHARDEPTAUDITDATE", entity.Phardeptauditdate);  
                paramCollection.Add("@PHARDEPTAUDITMAN", entity.Phardeptauditman);  
                paramCollection.Add("@PHARDEPTBUYCONDITION", entity.Phardeptbuycondition);  
                paramCollection.Add("@QUANTITY", entity.Quantity);  
                paramCollection.Add("@REGISTERDATE", entity.Registerdate);  
                paramCollection.Add("@REGISTERNAMEID", entity.Registernameid);  
                paramCollection.Add("@SPEC", entity.Spec);  
                paramCollection.Add("@STOREROOMID", entity.Storeroomid);  
                paramCollection.Add("@UNITPRICE", entity.Unitprice);  
                paramCollection.Add("@USAGE", entity.Usage);  
                paramCollection.Add("@USEOBJECT", entity.Useobject);  
                paramCollection.Add("@USEREASON", entity.Usereason);
                // APPLYID and REGISTERID are bound only for the WHERE clause; they cannot be
                // changed through this method.
                paramCollection.Add("@APPLYID", entity.Applyid);  
                paramCollection.Add("@REGISTERID", entity.Registerid);

                // A result of 0 means no row matched the key pair; nothing is inserted in that
                // case.
                return data.ExecuteNonQuery(strSql, paramCollection);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        ///<summary>
       ///根据主键删除药剂消耗申请单数据
       ///</summary>
      ///<param name="applyid">药品消耗申请单</param>
      ///<param name="registerid">登陆者编号</param>
      ///<returns>数据库受影响的行数</returns>
        public int Delete(int applyid,string registerid)
        {
            try
            {
            
                // Removes at most the rows matching both keys; the overload taking only a register
                // id removes more widely.
                string strSql = "DELETE FROM T_ANTIBIOTICAPPLY WHERE APPLYID=@APPLYID AND REGISTERID=@REGISTERID";
            
                QueryParameterCollection paramCollection = new QueryParameterCollection();
                paramCollection.Add("@APPLYID", applyid);  
                paramCollection.Add("@REGISTERID", registerid);  

                // Returns the number of rows deleted, which is 0 when the pair does not exist.
                return data.ExecuteNonQuery(strSql, paramCollection);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }     

        ///<summary>
        ///获取所有药剂消耗申请单数据
        ///</summary>
       ///<returns>药剂消耗申请单数据实体集</returns>
        public EntityList<TAntibioticapplyData> GetAll()
        {
            // Passing null for both parts selects every column of every row in the table's natural
            // order.
            return this.GetAll(null, null);
        }

        ///<summary>
        ///获取所有药剂消耗申请单数据
        ///</summary>
        ///<param name="isOrderBy">是否排序</param>
        ///<param name="context">context 含义：isOrderBy 为真是表示排序方式,为假时表示sql的条件语句</param>
        ///<returns>药剂消耗申请单数据实体集</returns>
        public EntityList<TAntibioticapplyData> GetAll(bool isOrderBy, string context)
        {
            // The single string means two different things: with isOrderBy true it is an ORDER BY
            // expression, and with false it replaces the whole SELECT text.
            if (isOrderBy)
            {
                // For example GetAll(true, "APPLYID DESC") runs the default SELECT followed by "
                // ORDER BY APPLYID DESC".
                return GetAll(context,null);
            }
            else
            {
                // The string becomes the complete SQL text and no ORDER BY is added, so it must be
                // a full SELECT that returns every column GetData reads.
                return GetAll(null, context);
            }
        }
        
        ///<summary>
        ///获取所有药剂消耗申请单数据
        ///</summary>
       ///<param name="orderBy">排序方式</param>
       ///<param name="sqlText">自定义sql</param>
       ///<returns>药剂消耗申请单数据实体集</returns>
        public EntityList<TAntibioticapplyData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                 EntityList<TAntibioticapplyData> elist = new EntityList<TAntibioticapplyData>();
                 // An empty or null order yields no ORDER BY at all; otherwise the keyword is
                 // prefixed, so callers pass only the expression, such as "REGISTERDATE".
                 orderBy = (string.IsNullOrEmpty(orderBy)) ? string.Empty : " ORDER BY " + orderBy;  
                 // With a custom SQL text, the ORDER BY suffix is appended directly to it, so that
                 // text must end where an ORDER BY can follow.
                 sqlText = (string.IsNullOrEmpty(sqlText)) ? "SELECT ANTIBACTERIALLEVEL,APPLYID,APPLYOFFICEAUDITDATE,APPLYOFFICEAUDITMAN,APPLYOFFICEOPINION,APPLYTIMES,COMMISSIONDATE,COMMISSIONHEAD,COMMISSIONOPINION,CORPORATION,CORPORATIONDATE,CORPORATIONOPINION,DOSAGETYPE,DRUGNAME,EXAMINETYPE,EXAMINETYPEDATE,EXAMINETYPEID,FACTORY,MEDICALEVIDENCE,ORGAUDITDATE,ORGAUDITMAN,ORGAUDITOPINION,PHARDEPTAUDITDATE,PHARDEPTAUDITMAN,PHARDEPTBUYCONDITION,QUANTITY,REGISTERDATE,REGISTERID,REGISTERNAMEID,SPEC,STOREROOMID,UNITPRICE,USAGE,USEOBJECT,USEREASON FROM T_ANTIBIOTICAPPLY"+orderBy : sqlText + orderBy;
                 // The statement runs with no parameter collection, so a custom text here cannot
                 // refer to @-parameters.
                 using (IDataReader reader = data.ExecuteReader(sqlText))
                 {
                     // Each row becomes one entity in read order; no rows gives an empty list,
                     // never null.
                     while (reader.Read())
                     {
                        TAntibioticapplyData entity = GetData(reader);
                        elist.Add(entity);
                     }
                 }
                 // The reader is disposed by the using block before the list is returned, so the
                 // entities hold copied values and no open reader.
                 return elist;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        ///<summary>
       ///根据查询条件获取药剂消耗申请单数据
       ///</summary>
       ///<param name="whereClause">sql查询条件</param>
       ///<returns>药剂消耗申请单数据实体集</returns>
        public EntityList<TAntibioticapplyData> Get(string whereClause)
        {
            // With null order and null SQL text this becomes the default SELECT plus " WHERE " and
            // the given condition.
            return this.Get(whereClause,null,null);
        }

        ///<summary>
        ///根据查询条件获取药剂消耗申请单数据
        ///</summary>
        ///<param name="whereClause">sql查询条件</param>
       ///<param name="isOrderBy">是否排序</param>
       ///<param name="context">context 含义：isOrderBy 为真是表示排序方式,为假时表示sql的条件语句</param>
       ///<returns>药剂消耗申请单数据实体集</returns>
        public EntityList<TAntibioticapplyData> Get(string whereClause, bool isOrderBy, string context)
        {
            // The same flag switches the meaning of the string as in GetAll(bool, string): an
            // ORDER BY expression when true, a full replacement SELECT when false.
            if (isOrderBy)
            {
                return Get(whereClause, context, null);
            }
            else
            {
                return Get(whereClause, null, context);
            }
        }
        
        ///<summary>
        ///根据查询条件获取药剂消耗申请单数据
        ///</summary>
        ///<param name="whereClause">sql查询条件</param>
       ///<param name="orderBy">排序方式</param>
       ///<param name="sqlText">自定义sql</param>
       ///<returns>药剂消耗申请单数据实体集</returns>
        public EntityList<TAntibioticapplyData> Get(string whereClause,string orderBy, string sqlText)
        {
            try
            {
               EntityList<TAntibioticapplyData> elist = new EntityList<TAntibioticapplyData>();
               // The caller passes only the condition, without the WHERE keyword; an empty or null
               // condition adds no filter.
               whereClause = (string.IsNullOrEmpty(whereClause)) ? string.Empty : " WHERE " + whereClause;
               orderBy = (string.IsNullOrEmpty(orderBy))?string.Empty:" ORDER BY "+orderBy;  
               // Parts are joined as SQL text, WHERE part, ORDER BY part; for example
               // Get("EXAMINETYPE=0", "APPLYID", null) runs the default SELECT followed by " WHERE
               // EXAMINETYPE=0 ORDER BY APPLYID".
               sqlText = (string.IsNullOrEmpty(sqlText)) ? "SELECT ANTIBACTERIALLEVEL,APPLYID,APPLYOFFICEAUDITDATE,APPLYOFFICEAUDITMAN,APPLYOFFICEOPINION,APPLYTIMES,COMMISSIONDATE,COMMISSIONHEAD,COMMISSIONOPINION,CORPORATION,CORPORATIONDATE,CORPORATIONOPINION,DOSAGETYPE,DRUGNAME,EXAMINETYPE,EXAMINETYPEDATE,EXAMINETYPEID,FACTORY,MEDICALEVIDENCE,ORGAUDITDATE,ORGAUDITMAN,ORGAUDITOPINION,PHARDEPTAUDITDATE,PHARDEPTAUDITMAN,PHARDEPTBUYCONDITION,QUANTITY,REGISTERDATE,REGISTERID,REGISTERNAMEID,SPEC,STOREROOMID,UNITPRICE,USAGE,USEOBJECT,USEREASON FROM T_ANTIBIOTICAPPLY" + whereClause + orderBy : sqlText + whereClause + orderBy;  
               // The condition is placed into the text itself and no parameters are passed, so any
               // values in it must already be written out as SQL literals.
               using (IDataReader reader = data.ExecuteReader(sqlText))
               {
                   while (reader.Read())
                   {
                       TAntibioticapplyData entity = GetData(reader);
                       elist.Add(entity);
                   }
               }
               return elist;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        ///<summary>
       ///根据主键查询数据
       ///</summary>
      ///<param name="applyid">药品消耗申请单</param>
      ///<param name="registerid">登陆者编号</param>
      ///<returns>药剂消耗申请单数据实体</returns>
        public TAntibioticapplyData GetByPrimaryKey(int applyid,string registerid)
        {
            // Uses the built-in SELECT filtered on both key columns.
            return this.GetByPrimaryKey(applyid, registerid, null);
        }

        ///<summary>
        ///根据主键查询数据
        ///</summary>
       ///<param name="applyid">药品消耗申请单</param>
       ///<param name="registerid">登陆者编号</param>
       ///<param name="sqlText">自定义sql</param>
       ///<returns>药剂消耗申请单数据实体</returns>
        public TAntibioticapplyData GetByPrimaryKey(int applyid,string registerid, string sqlText)
        {
            try
            {
                // Stays null if no row matches, so callers must check for null before using the
                // result.
                TAntibioticapplyData entity = null; 
			    // A custom SQL text replaces the default whole, but @APPLYID and @REGISTERID are
			    // still bound below, so it can refer to those two parameters.
			    sqlText = (string.IsNullOrEmpty(sqlText)) ? "SELECT ANTIBACTERIALLEVEL,APPLYID,APPLYOFFICEAUDITDATE,APPLYOFFICEAUDITMAN,APPLYOFFICEOPINION,APPLYTIMES,COMMISSIONDATE,COMMISSIONHEAD,COMMISSIONOPINION,CORPORATION,CORPORATIONDATE,CORPORATIONOPINION,DOSAGETYPE,DRUGNAME,EXAMINETYPE,EXAMINETYPEDATE,EXAMINETYPEID,FACTORY,MEDICALEVIDENCE,ORGAUDITDATE,ORGAUDITMAN,ORGAUDITOPINION,PHARDEPTAUDITDATE,PHARDEPTAUDITMAN,PHARDEPTBUYCONDITION,QUANTITY,REGISTERDATE,REGISTERID,REGISTERNAMEID,SPEC,STOREROOMID,UNITPRICE,USAGE,USEOBJECT,USEREASON FROM T_ANTIBIOTICAPPLY WHERE APPLYID=@APPLYID AND REGISTERID=@REGISTERID" : sqlText; 
                // Both key values are bound as parameters for the default and custom text alike.
                QueryParameterCollection paramCollection = new QueryParameterCollection();
                paramCollection.Add("@APPLYID", applyid);  
                paramCollection.Add("@REGISTERID", registerid);  
                using (IDataReader reader = data.ExecuteReader(sqlText,paramCollection))
                {
                   // Each matching row overwrites the previous result, so if a custom text returns
                   // several rows the last one read is returned.
                   while (reader.Read())
                   {
                        entity = GetData(reader);
                   }
                }
                // Returns the mapped entity, or null when the reader produced no rows.
                return entity;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 根据登录者ID查询相关药剂申请单信息
        /// </summary>
        /// <param name="registerid">登录者ID</param>
        /// <returns>药剂申请单集合</returns>
        public EntityList<TAntibioticapplyData> GetByRegisterID(string registerid)
        {
            try
            {
                EntityList<TAntibioticapplyData> elist = new EntityList<TAntibioticapplyData>();

                // Returns every application row for the given REGISTERID regardless of APPLYID or
                // approval state; no match gives an empty list.
                string sqlText = "SELECT ANTIBACTERIALLEVEL,APPLYID,APPLYOFFICEAUDITDATE,APPLYOFFICEAUDITMAN,APPLYOFFICEOPINION,APPLYTIMES,COMMISSIONDATE,COMMISSIONHEAD,COMMISSIONOPINION,CORPORATION,CORPORATIONDATE,CORPORATIONOPINION,DOSAGETYPE,DRUGNAME,EXAMINETYPE,EXAMINETYPEDATE,EXAMINETYPEID,FACTORY,MEDICALEVIDENCE,ORGAUDITDATE,ORGAUDITMAN,ORGAUDITOPINION,PHARDEPTAUDITDATE,PHARDEPTAUDITMAN,PHARDEPTBUYCONDITION,QUANTITY,REGISTERDATE,REGISTERID,REGISTERNAMEID,SPEC,STOREROOMID,UNITPRICE,USAGE,USEOBJECT,USEREASON FROM T_ANTIBIOTICAPPLY WHERE REGISTERID=@REGISTERID";

                QueryParameterCollection paramCollection = new QueryParameterCollection();
                paramCollection.Add("@REGISTERID", registerid);
                using (IDataReader reader = data.ExecuteReader(sqlText, paramCollection))
                {
                    while (reader.Read())
                    {
                        TAntibioticapplyData entity = GetData(reader);
                        elist.Add(entity);
                    }
                }
                return elist;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        ///<summary>
        ///根据审批状态查询药剂申请明细
        ///</summary>
       ///<param name="examineType">审批状态</param>
       ///<returns>药剂消耗申请单数据实体集</returns>
        public EntityList<TAntibioticapplyData> GetAllRegisterID(int examineType)
        {
            try
            {
                EntityList<TAntibioticapplyData> elist = new EntityList<TAntibioticapplyData>();

                // Despite the method's name, the only filter is EXAMINETYPE equal to the argument;
                // for example passing 1 returns the rows that UpdateExamine or Verify have set.
                string sqlText = "SELECT ANTIBACTERIALLEVEL,APPLYID,APPLYOFFICEAUDITDATE,APPLYOFFICEAUDITMAN,APPLYOFFICEOPINION,APPLYTIMES,COMMISSIONDATE,COMMISSIONHEAD,COMMISSIONOPINION,CORPORATION,CORPORATIONDATE,CORPORATIONOPINION,DOSAGETYPE,DRUGNAME,EXAMINETYPE,EXAMINETYPEDATE,EXAMINETYPEID,FACTORY,MEDICALEVIDENCE,ORGAUDITDATE,ORGAUDITMAN,ORGAUDITOPINION,PHARDEPTAUDITDATE,PHARDEPTAUDITMAN,PHARDEPTBUYCONDITION,QUANTITY,REGISTERDATE,REGISTERID,REGISTERNAMEID,SPEC,STOREROOMID,UNITPRICE,USAGE,USEOBJECT,USEREASON " +
                    " FROM T_ANTIBIOTICAPPLY WHERE EXAMINETYPE=@EXAMINETYPE";

                QueryParameterCollection paramCollection = new QueryParameterCollection();
                paramCollection.Add("@EXAMINETYPE", examineType);

                using (IDataReader reader = data.ExecuteReader(sqlText, paramCollection))
                {
                    while (reader.Read())
                    {
                        TAntibioticapplyData entity = GetData(reader);
                        elist.Add(entity);
                    }
                }
                // Rows come back in the table's natural order because no ORDER BY is used.
                return elist;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 更新药品申请明细审批状态
        /// </summary>
        /// <param name="registerID">登录者ID</param>
        /// <param name="examineTypeDate">审批日期</param>
        /// <param name="operateID">审批人编号</param>
        /// <returns>数据库受影响的行数</returns>
        public int UpdateExamine(string registerID, DateTime examineTypeDate, string operateID)
        {
            try
            {
                // EXAMINETYPE is written as the literal 1 for every row with this REGISTERID,
                // along with the given date and operator id; the other audit columns are left
                // untouched.
                string strSql = "UPDATE T_ANTIBIOTICAPPLY SET EXAMINETYPE=1,EXAMINETYPEDATE=@EXAMINETYPEDATE,EXAMINETYPEID=@EXAMINETYPEID WHERE REGISTERID=@REGISTERID";

                QueryParameterCollection paramCollection = new QueryParameterCollection();
                paramCollection.Add("@REGISTERID", registerID);
                paramCollection.Add("@EXAMINETYPEDATE", examineTypeDate);
                paramCollection.Add("@EXAMINETYPEID", operateID);

                // The result can exceed 1, since all rows sharing the register id are updated
                // together.
                return data.ExecuteNonQuery(strSql, paramCollection);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        ///<summary>
        ///获取该药剂的申请次数
        ///</summary>
       ///<returns>本次申请的次数</returns>
        public string GetApplyTime(string drugName,string dosageType,string spec)
        {
            try
            {
                // Starts at "1", the value returned when no count is available.
                string apllyTimes="1";

                // Counts existing rows with the same drug name, dosage type and spec, so the
                // result is the number of the next application for that exact drug form.
                string sqlText = "SELECT COUNT(*) FROM T_ANTIBIOTICAPPLY WHERE DRUGNAME=@DRUGNAME AND DOSAGETYPE=@DOSAGETYPE AND SPEC=@SPEC";

                QueryParameterCollection paramCollection = new QueryParameterCollection();
                paramCollection.Add("@DRUGNAME", drugName);
                paramCollection.Add("@DOSAGETYPE", dosageType);
                paramCollection.Add("@SPEC", spec);

                object obj = data.ExecuteScalar(sqlText, paramCollection);

                // A null scalar is treated as zero earlier applications and gives "1".
                if (obj == null)
                {
                    apllyTimes = "1";
                }
                else
                {
                    // The count is parsed from its text form and increased by one; for example 2
                    // matching rows give "3", and no matching rows give "1".
                    apllyTimes = (int.Parse(obj.ToString()) + 1).ToString();
                }

                return apllyTimes;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        ///<summary>
        ///更新药剂消耗申请单的内部审批信息
        ///</summary>
       ///<param name="applyData">药剂消耗申请单数据实体</param>
       ///<returns>数据库受影响的行数</returns>
        public int Verify(TAntibioticapplyData applyData)
        {
            try
            {
                // Writes the three audit groups and usage and sets EXAMINETYPE to 1, matching on
                // REGISTERID alone, so every row of that register id receives the same audit
                // values.
                string strSql = "UPDATE T_ANTIBIOTICAPPLY SET APPLYOFFICEOPINION=@APPLYOFFICEOPINION,APPLYOFFICEAUDITMAN=@APPLYOFFICEAUDITMAN,APPLYOFFICEAUDITDATE=@APPLYOFFICEAUDITDATE,ORGAUDITOPINION=@ORGAUDITOPINION,ORGAUDITMAN=@ORGAUDITMAN,ORGAUDITDATE=@ORGAUDITDATE,PHARDEPTBUYCONDITION=@PHARDEPTBUYCONDITION,PHARDEPTAUDITMAN=@PHARDEPTAUDITMAN,PHARDEPTAUDITDATE=@PHARDEPTAUDITDATE,USAGE=@USAGE,EXAMINETYPE=1,EXAMINETYPEID=@EXAMINETYPEID,EXAMINETYPEDATE=@EXAMINETYPEDATE WHERE REGISTERID=@REGISTERID";

                QueryParameterCollection paramCollection = new QueryParameterCollection();
                paramCollection.Add("@APPLYOFFICEOPINION", applyData.Applyofficeopinion);
                paramCollection.Add("@APPLYOFFICEAUDITMAN", applyData.Applyofficeauditman);
                paramCollection.Add("@APPLYOFFICEAUDITDATE", applyData.Applyofficeauditdate);
                paramCollection.Add("@ORGAUDITOPINION", applyData.Orgauditopinion);
                paramCollection.Add("@ORGAUDITMAN", applyData.Orgauditman);
                paramCollection.Add("@ORGAUDITDATE", applyData.Orgauditdate);
                paramCollection.Add("@PHARDEPTBUYCONDITION", applyData.Phardeptbuycondition);
                paramCollection.Add("@PHARDEPTAUDITMAN", applyData.Phardeptauditman);
                paramCollection.Add("@PHARDEPTAUDITDATE", applyData.Phardeptauditdate);
                paramCollection.Add("@USAGE", applyData.Usage);
                // Applyid is not bound, so the entity's APPLYID has no effect on which rows are
                // updated.
                paramCollection.Add("@REGISTERID", applyData.Registerid);
                paramCollection.Add("@EXAMINETYPEID", applyData.Examinetypeid);
                paramCollection.Add("@EXAMINETYPEDATE", applyData.Examinetypedate);

                return data.ExecuteNonQuery(strSql, paramCollection);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        ///<summary>
        ///根据登录者ID删除药剂申请单数据
        ///</summary>
       ///<param name="registerid">登录者ID</param>
       ///<returns>数据库受影响的行数</returns>
        public int Delete(string registerid)
        {
            try
            {

                // Deletes every row with this REGISTERID, whatever its APPLYID.
                string strSql = "DELETE FROM T_ANTIBIOTICAPPLY WHERE REGISTERID=@REGISTERID";

                QueryParameterCollection paramCollection = new QueryParameterCollection();
                paramCollection.Add("@REGISTERID", registerid);

                // Returns how many rows were removed, which may be 0 or several.
                return data.ExecuteNonQuery(strSql, paramCollection);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }     
    }
}
