/*
 * Maps rows of the YB_CODE_INFO table to YBCodeInfoData entities and back, through an injected
 * IDataAccess. Writes bind entity properties as named parameters. Every read builds its SQL, runs
 * it through a data reader and passes each row to GetData, which fills one entity. MEDICARETYPE,
 * CLASSCODE and CODE together act as the row key in Update, Delete and GetByPrimaryKey. The short
 * and bool-flag overloads only route their arguments to the full GetAll, Get and GetByPrimaryKey
 * overloads, and each public method rethrows any failure as a LogonException that wraps the
 * original exception and message.
 */
using System;
using System.Data;
using EntityData.His.Medicare;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

namespace EntityDAO.His.Medicare
{
    public class YBCodeInfoDAO
    {
        /// <summary>
        /// Set once by the constructor and never reassigned, so every statement this class runs
        /// goes through the same data access object.
        /// </summary>
        IDataAccess data;
        public YBCodeInfoDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Shorthand for GetData with no callback; it is the form every reader loop in this class
        /// uses.
        /// </summary>
        private EntityData.His.Medicare.YBCodeInfoData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// Builds one entity from the reader's current row, so the caller must already have called
        /// Read. Each of the five columns is copied only when it is not DBNull, so a null column
        /// leaves that property at the new entity's default. The reader must expose all five column
        /// names, otherwise the indexer throws. The optional callback runs after the standard
        /// columns, so it can read extra columns or overwrite values already set.
        /// </summary>
        private EntityData.His.Medicare.YBCodeInfoData GetData(IDataReader reader, Action<IDataReader, EntityData.His.Medicare.YBCodeInfoData> action)
        {
            EntityData.His.Medicare.YBCodeInfoData entity = new EntityData.His.Medicare.YBCodeInfoData();
            if (reader["MEDICARETYPE"] != System.DBNull.Value)
            {
                //医保类型1:湖南基本医疗(省统筹市)2:湖南农保(省统筹市)3:门特(省统筹市)4:工伤(省统筹市)5:生育(省统筹市)6:地方补充医疗(省统筹市)7:异地安置人员医疗保险结算8:异地安置人员医疗保险结算-生育9:湖南省职工大病(18种)10:湖南省城乡大病(15种)
                entity.Medicaretype = Convert.ToInt32(reader["MEDICARETYPE"]);
            }
            if (reader["CLASSCODE"] != System.DBNull.Value)
            {
                //类别代码
                entity.Classcode = reader["CLASSCODE"].ToString();
            }
            if (reader["CLASSNAME"] != System.DBNull.Value)
            {
                //类别名称
                entity.Classname = reader["CLASSNAME"].ToString();
            }
            if (reader["CODE"] != System.DBNull.Value)
            {
                //代码
                entity.Code = reader["CODE"].ToString();
            }
            if (reader["CODENAME"] != System.DBNull.Value)
            {
                entity.Codename = reader["CODENAME"].ToString();
            }
            if (action != null)
            {
                action(reader, entity);
            }
            // Called last, after the callback too, so the entity accepts the fully populated
            // values as its starting state.
            entity.AcceptChange();
            return entity;
        }

        /// <summary>
        /// 插入记录
        /// </summary>
        /// <param name="entity">The entity.</param>
        public int Insert(EntityData.His.Medicare.YBCodeInfoData entity)
        {
            try
            {

                string strSql = "INSERT INTO YB_CODE_INFO (MEDICARETYPE,CLASSCODE,CLASSNAME,CODE,CODENAME) VALUES (@MEDICARETYPE,@CLASSCODE,@CLASSNAME,@CODE,@CODENAME)";
                QueryParameterCollection queryParams = new QueryParameterCollection();
                //医保类型1:湖南基本医疗(省统筹市)2:湖南农保(省统筹市)3:门特(省统筹市)4:工伤(省统筹市)5:生育(省统筹市)6:地方补充医疗(省统筹市)7:异地安置人员医疗保险结算8:异地安置人员医疗保险结算-生育9:湖南省职工大病(18种)10:湖南省城乡大病(15种)
                queryParams.Add("@MEDICARETYPE", entity.Medicaretype);
                //类别代码
                queryParams.Add("@CLASSCODE", entity.Classcode);
                //类别名称
                queryParams.Add("@CLASSNAME", entity.Classname);
                //代码
                queryParams.Add("@CODE", entity.Code);
                queryParams.Add("@CODENAME", entity.Codename);

                // The result of ExecuteNonQuery is passed back unchanged. A duplicate key or any
                // other database error reaches the caller as a LogonException through the catch
                // below.
                return this.data.ExecuteNonQuery(strSql, queryParams);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="entity">The entity.</param>
        public int Update(EntityData.His.Medicare.YBCodeInfoData entity)
        {
            try
            {

                // Only CLASSNAME and CODENAME are changed, and the three key columns serve only to
                // find the row. Changing a key value therefore means a Delete followed by an
                // Insert. If no row matches, the statement affects nothing and no error is raised
                // here.
                string strSql = "UPDATE YB_CODE_INFO SET CLASSNAME=@CLASSNAME,CODENAME=@CODENAME WHERE MEDICARETYPE=@MEDICARETYPE AND CLASSCODE=@CLASSCODE AND CODE=@CODE";
                QueryParameterCollection queryParams = new QueryParameterCollection();
                //类别名称
                queryParams.Add("@CLASSNAME", entity.Classname);
                queryParams.Add("@CODENAME", entity.Codename);
                //医保类型1:湖南基本医疗(省统筹市)2:湖南农保(省统筹市)3:门特(省统筹市)4:工伤(省统筹市)5:生育(省统筹市)6:地方补充医疗(省统筹市)7:异地安置人员医疗保险结算8:异地安置人员医疗保险结算-生育9:湖南省职工大病(18种)10:湖南省城乡大病(15种)
                queryParams.Add("@MEDICARETYPE", entity.Medicaretype);
                //类别代码
                queryParams.Add("@CLASSCODE", entity.Classcode);
                //代码
                queryParams.Add("@CODE", entity.Code);

                return this.data.ExecuteNonQuery(strSql, queryParams);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="medicaretype">The medicaretype.</param>
        /// <param name="classcode">The classcode.</param>
        /// <param name="code">The code.</param>
        public int Delete(int medicaretype, string classcode, string code)
        {
            try
            {

                // Only rows matching all three key values are removed; if any one value differs,
                // the table is left unchanged.
                string strSql = "DELETE FROM YB_CODE_INFO WHERE MEDICARETYPE=@MEDICARETYPE AND CLASSCODE=@CLASSCODE AND CODE=@CODE";
                QueryParameterCollection queryParams = new QueryParameterCollection();

                //医保类型1:湖南基本医疗(省统筹市)2:湖南农保(省统筹市)3:门特(省统筹市)4:工伤(省统筹市)5:生育(省统筹市)6:地方补充医疗(省统筹市)7:异地安置人员医疗保险结算8:异地安置人员医疗保险结算-生育9:湖南省职工大病(18种)10:湖南省城乡大病(15种)
                queryParams.Add("@MEDICARETYPE", medicaretype);
                //类别代码
                queryParams.Add("@CLASSCODE", classcode);
                //代码
                queryParams.Add("@CODE", code);

                return this.data.ExecuteNonQuery(strSql, queryParams);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 取得所有数据
        /// </summary>
        public EntityList<EntityData.His.Medicare.YBCodeInfoData> GetAll()
        {
            return GetAll(null, null);
        }

        /// <summary>
        /// context is an ORDER BY expression when isOrderBy is true and a full replacement SELECT
        /// otherwise. For example, GetAll(true, "CODE") runs the default SELECT followed by " ORDER
        /// BY CODE", while GetAll(false, someSql) runs someSql with no ordering.
        /// </summary>
        public EntityList<EntityData.His.Medicare.YBCodeInfoData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return GetAll(context, null);
            }
            else
            {
                return GetAll(null, context);
            }
        }

        public EntityList<EntityData.His.Medicare.YBCodeInfoData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<EntityData.His.Medicare.YBCodeInfoData> retAllList = new EntityList<EntityData.His.Medicare.YBCodeInfoData>();

                // Null and empty are treated the same and add no ordering. The keyword is added
                // here, so orderBy holds only the column list, such as "CLASSCODE, CODE".
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A custom sqlText replaces the default SELECT but still gets the ordering suffix.
                // It must return all five columns that GetData reads.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT MEDICARETYPE,CLASSCODE,CLASSNAME,CODE,CODENAME FROM YB_CODE_INFO" + orderBy : sqlText + orderBy;

                // The using block closes the reader even when GetData throws part way through the
                // rows.
                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EntityData.His.Medicare.YBCodeInfoData Reportdata = GetData(reader);
                        retAllList.Add(Reportdata);
                    }
                }
                return retAllList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        ///取得所有按条件查询的数据
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        public EntityList<EntityData.His.Medicare.YBCodeInfoData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// Routes its arguments the same way as the bool overload of GetAll, with whereClause
        /// passed through unchanged in both branches.
        /// </summary>
        public EntityList<EntityData.His.Medicare.YBCodeInfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null);
            }
            else
            {
                return Get(whereClause, null, context);
            }
        }

        public EntityList<EntityData.His.Medicare.YBCodeInfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<EntityData.His.Medicare.YBCodeInfoData> retAllList = new EntityList<EntityData.His.Medicare.YBCodeInfoData>();

                // whereClause is given without the WHERE keyword. Example: Get("CLASSCODE='01'",
                // "CODE", null) runs the default SELECT followed by " WHERE CLASSCODE='01' ORDER
                // BY CODE".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // With a custom sqlText, the WHERE and ORDER BY text is appended after it. That
                // text must therefore not already end in its own WHERE or ORDER BY clause.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT MEDICARETYPE,CLASSCODE,CLASSNAME,CODE,CODENAME FROM YB_CODE_INFO" + whereClause + orderBy : sqlText + whereClause + orderBy;

                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EntityData.His.Medicare.YBCodeInfoData Reportdata = GetData(reader);
                        retAllList.Add(Reportdata);
                    }
                }
                return retAllList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按照主键取得所记录
        /// </summary>
        /// <param name="medicaretype"></param>
        /// <param name="classcode"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public EntityData.His.Medicare.YBCodeInfoData GetByPrimaryKey(int medicaretype, string classcode, string code)
        {
            return GetByPrimaryKey(medicaretype, classcode, code, null);
        }

        public EntityData.His.Medicare.YBCodeInfoData GetByPrimaryKey(int medicaretype, string classcode, string code, string sqlText)
        {
            try
            {
                EntityData.His.Medicare.YBCodeInfoData retEntity = null;

                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT MEDICARETYPE,CLASSCODE,CLASSNAME,CODE,CODENAME FROM YB_CODE_INFO WHERE MEDICARETYPE=@MEDICARETYPE AND CLASSCODE=@CLASSCODE AND CODE=@CODE" : sqlText;
                QueryParameterCollection queryParams = new QueryParameterCollection();
                queryParams.Add("@MEDICARETYPE", medicaretype);
                queryParams.Add("@CLASSCODE", classcode);
                queryParams.Add("@CODE", code);
                using (IDataReader reader = this.data.ExecuteReader(sqlText, queryParams))
                {
                    // If several rows come back, each one overwrites the previous and only the
                    // last is returned. With no rows, retEntity stays null, so callers must check
                    // for null.
                    while (reader.Read())
                    {
                        retEntity = GetData(reader);
                    }
                }
                return retEntity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
