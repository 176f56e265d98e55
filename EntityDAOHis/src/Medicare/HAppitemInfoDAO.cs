using System;
using System.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Medicare;
using Sylatro.Data;
using SystemFramework.NewCommon;

namespace EntityDAO.His.Medicare
{
    /// <summary>
    /// Get data to or from database table H_APPITEM_INFO 
    /// </summary>
    public class HAppitemInfoDAO
    {
        /// <summary>
        /// Set only by the constructor. Every query in this class runs through it, so the caller
        /// controls its connection and transaction.
        /// </summary>
        private IDataAccess data = null;

        /// <summary>
        /// Initialize the Sylatro.Data.IDataAccess object from EntityDAO.His.Medicare.HAppitemInfoDAO
        /// <param name="data">Input parameter. The Sylatro.Data.IDataAccess object. This object can be created by Sylatro.Data.DataFactory.
        /// <example>This example shows hot to create the Sylatro.Data.IDataAccess object
        /// <code>Sylatro.Data.IDataAccess dataAccess = Sylatro.Data.DataFactory.CreateDataAccess();</code>
        /// </example>
        /// </param>
        /// </summary>
        public HAppitemInfoDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Set data to a EntityData.His.Medicare.HAppitemInfoData object from System.Data.IDataReader
        /// </summary>
        /// <param name="reader">Input parameter. Data reader.
        /// <example>This example shows how to use the function GetData.
        /// <code>
        /// EntityData.His.Medicare.HAppitemInfoData dataObj = null;
        /// using(System.Data.IDataReader reader = data.ExecuteReader(sqlText))
        /// {
        ///     while (reader.Read())
        ///     {
        ///     dataObj = GetData(reader);
        ///     }
        /// }
        /// </code>
        /// </example>
        /// </param>
        private EntityData.His.Medicare.HAppitemInfoData GetData(IDataReader reader)
        {
            // No extra mapping, so only the ten standard columns are filled.
            return GetData(reader, null);
        }

        /// <summary>
        /// Set data to a EntityData.His.Medicare.HAppitemInfoData object from System.Data.IDataReader
        /// </summary>
        /// <param name="reader">Input parameter. Data reader.
        /// <example>This example shows how to use the function GetData.
        /// <code>
        /// EntityData.His.Medicare.HAppitemInfoData dataObj = null;
        /// using(System.Data.IDataReader reader = data.ExecuteReader(sqlText))
        /// {
        ///     while (reader.Read())
        ///     {
        ///     dataObj = GetData(reader);
        ///     }
        /// }
        /// </code>
        /// </example>
        /// </param>
        /// <param name="action">Input parameter. 
        /// <example>This example shows how to use the function GetData.
        /// <code>
        /// System.Action<System.Data.IDataReader, EntityData.His.Medicare.HAppitemInfoData> action = (re, obj) =>
        /// {
        ///     if (re["OPERATORID"] != System.DBNull.Value)
        ///         obj.Operatorid = re["OPERATORID"].ToString();
        /// };
        /// EntityData.His.Medicare.HAppitemInfoData dataObj = null;
        /// using(System.Data.IDataReader reader = data.ExecuteReader(sqlText))
        /// {
        ///     while (reader.Read())
        ///     {
        ///     dataObj = GetData(reader, action);
        ///     }
        /// }
        /// </code>
        /// </example>
        /// </param>
        private EntityData.His.Medicare.HAppitemInfoData GetData(IDataReader reader, Action<System.Data.IDataReader, EntityData.His.Medicare.HAppitemInfoData> action)
        {
            EntityData.His.Medicare.HAppitemInfoData obj = new EntityData.His.Medicare.HAppitemInfoData();

            // Each column is copied only when it is not DBNull, so a NULL column leaves the
            // property at whatever a new HAppitemInfoData holds. The reader must expose all ten
            // columns by these names, so any custom SELECT passed to GetAll, Get or
            // GetByPrimaryKey has to return every one of them.
            if (reader["CURRENTINHOSMARK"] != DBNull.Value)
                obj.Currentinhosmark = Convert.ToInt32(reader["CURRENTINHOSMARK"]);
            if (reader["DETAILACCOUNTID"] != DBNull.Value)
                obj.Detailaccountid = reader["DETAILACCOUNTID"].ToString();
            if (reader["INHOSID"] != DBNull.Value)
                obj.Inhosid = reader["INHOSID"].ToString();
            if (reader["ITEMID"] != DBNull.Value)
                obj.Itemid = reader["ITEMID"].ToString();
            if (reader["OPERATEDATE"] != DBNull.Value)
                obj.Operatedate = Convert.ToDateTime(reader["OPERATEDATE"]);
            if (reader["OPERATORID"] != DBNull.Value)
                obj.Operatorid = reader["OPERATORID"].ToString();
            if (reader["PRE1"] != DBNull.Value)
                obj.Pre1 = reader["PRE1"].ToString();
            if (reader["PRE2"] != DBNull.Value)
                obj.Pre2 = reader["PRE2"].ToString();
            if (reader["TOPPERCENT"] != DBNull.Value)
                obj.Toppercent = Convert.ToDecimal(reader["TOPPERCENT"]);
            if (reader["TOPPRICE"] != DBNull.Value)
                obj.Topprice = Convert.ToDecimal(reader["TOPPRICE"]);

            // The action runs after the ten standard columns are mapped, so it can overwrite them
            // or read extra columns that a custom SELECT adds.
            if (action != null)
                action(reader, obj);

            // This runs after every assignment, including those made by the action, so whatever it
            // records covers the complete loaded object.
            obj.AcceptChange();

            return obj;
        }
        
        /// <summary>
        /// Insert a record into table H_APPITEM_INFO 
        /// </summary>
        /// <param name="entity">Input parameter. A EntityData.His.Medicare.HAppitemInfoData object that contains data to be inserted into table H_APPITEM_INFO. 
        /// <example>This example shows how to use the function Insert.
        /// <code>
        /// EntityData.His.Medicare.HAppitemInfoData entityObj = new EntityData.His.Medicare.HAppitemInfoData();
        /// entityObj.Currentinhosmark = //Value for field CURRENTINHOSMARK;
        /// entityObj.Detailaccountid = //Value for field DETAILACCOUNTID;
        /// entityObj.Inhosid = //Value for field INHOSID;
        /// entityObj.Itemid = //Value for field ITEMID;
        /// entityObj.Operatedate = //Value for field OPERATEDATE;
        /// entityObj.Operatorid = //Value for field OPERATORID;
        /// entityObj.Pre1 = //Value for field PRE1;
        /// entityObj.Pre2 = //Value for field PRE2;
        /// entityObj.Toppercent = //Value for field TOPPERCENT;
        /// entityObj.Topprice = //Value for field TOPPRICE;
        /// EntityDAO.His.Medicare.HAppitemInfoDAO dao = new EntityDAO.His.Medicare.HAppitemInfoDAO(data);
        /// int i = dao.Insert(entityObj);
        /// // Insert a record into table H_APPITEM_INFO.
        /// </code>
        /// </example>
        /// </param>
        public int Insert(EntityData.His.Medicare.HAppitemInfoData entity)
        {
            try
            {
                // Every column is written, including properties left at their defaults. Each
                // placeholder needs a matching name in the parameters below.
                string sqlText = "INSERT INTO H_APPITEM_INFO (CURRENTINHOSMARK,DETAILACCOUNTID,INHOSID,ITEMID,OPERATEDATE,OPERATORID,PRE1,PRE2,TOPPERCENT,TOPPRICE) VALUES (@CURRENTINHOSMARK,@DETAILACCOUNTID,@INHOSID,@ITEMID,@OPERATEDATE,@OPERATORID,@PRE1,@PRE2,@TOPPERCENT,@TOPPRICE)";

                QueryParameterCollection parameters = new QueryParameterCollection();

                parameters.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
                parameters.Add("@DETAILACCOUNTID", entity.Detailaccountid);
                parameters.Add("@INHOSID", entity.Inhosid);
                parameters.Add("@ITEMID", entity.Itemid);
                parameters.Add("@OPERATEDATE", entity.Operatedate);
                parameters.Add("@OPERATORID", entity.Operatorid);
                parameters.Add("@PRE1", entity.Pre1);
                parameters.Add("@PRE2", entity.Pre2);
                parameters.Add("@TOPPERCENT", entity.Toppercent);
                parameters.Add("@TOPPRICE", entity.Topprice);
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception ex)
            {
                // Any failure, whether from the database or from a null entity, reaches callers as
                // LogonException with the same message and the original as its inner exception.
                // Callers catch that type rather than provider exceptions. The same wrapping is
                // used in every method here.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Update a record with condition of CURRENTINHOSMARK = @CURRENTINHOSMARK AND DETAILACCOUNTID = @DETAILACCOUNTID AND INHOSID = @INHOSID AND ITEMID = @ITEMID
        /// </summary>
        /// <param name="entity">Input parameter. A EntityData.His.Medicare.HAppitemInfoData object that contains data to be updated into table H_APPITEM_INFO. 
        /// <example>This example shows how to use the function Update.
        /// <code>
        /// EntityData.His.Medicare.HAppitemInfoData entityObj = new EntityData.His.Medicare.HAppitemInfoData();
        /// entityObj.Currentinhosmark = //Value for field CURRENTINHOSMARK;
        /// entityObj.Detailaccountid = //Value for field DETAILACCOUNTID;
        /// entityObj.Inhosid = //Value for field INHOSID;
        /// entityObj.Itemid = //Value for field ITEMID;
        /// entityObj.Operatedate = //Value for field OPERATEDATE;
        /// entityObj.Operatorid = //Value for field OPERATORID;
        /// entityObj.Pre1 = //Value for field PRE1;
        /// entityObj.Pre2 = //Value for field PRE2;
        /// entityObj.Toppercent = //Value for field TOPPERCENT;
        /// entityObj.Topprice = //Value for field TOPPRICE;
        /// EntityDAO.His.Medicare.HAppitemInfoDAO dao = new EntityDAO.His.Medicare.HAppitemInfoDAO(data);
        /// int i = dao.Update(entityObj);
        /// // Update a record into table H_APPITEM_INFO.
        /// </code>
        /// </example>
        /// </param>
        public int Update(EntityData.His.Medicare.HAppitemInfoData entity)
        {
            try
            {
                // The four key columns appear only in the WHERE clause, so Update never changes a
                // key. Changing one takes a Delete followed by an Insert.
                string sqlText = "UPDATE H_APPITEM_INFO SET OPERATEDATE=@OPERATEDATE,OPERATORID=@OPERATORID,PRE1=@PRE1,PRE2=@PRE2,TOPPERCENT=@TOPPERCENT,TOPPRICE=@TOPPRICE WHERE CURRENTINHOSMARK=@CURRENTINHOSMARK AND DETAILACCOUNTID=@DETAILACCOUNTID AND INHOSID=@INHOSID AND ITEMID=@ITEMID";

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@OPERATEDATE", entity.Operatedate);
                parameters.Add("@OPERATORID", entity.Operatorid);
                parameters.Add("@PRE1", entity.Pre1);
                parameters.Add("@PRE2", entity.Pre2);
                parameters.Add("@TOPPERCENT", entity.Toppercent);
                parameters.Add("@TOPPRICE", entity.Topprice);
                parameters.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
                parameters.Add("@DETAILACCOUNTID", entity.Detailaccountid);
                parameters.Add("@INHOSID", entity.Inhosid);
                parameters.Add("@ITEMID", entity.Itemid);
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Delete a record in table H_APPITEM_INFO.
        /// </summary>    
        /// <param name="currentinhosmark">Primary Key Parameter.</param>
        /// <param name="detailaccountid">Primary Key Parameter.</param>
        /// <param name="inhosid">Primary Key Parameter.</param>
        /// <param name="itemid">Primary Key Parameter.</param>
        /// <example>This example shows how to use the function Delete.
        /// <code>EntityDAO.His.Medicare.HAppitemInfoDAO dao = new EntityDAO.His.Medicare.HAppitemInfoDAO(data);
        ///int i = dao.Delete(//Value for field CURRENTINHOSMARK, //Value for field DETAILACCOUNTID, //Value for field INHOSID, //Value for field ITEMID
        /// </code>
        /// </example>
        public int Delete(int currentinhosmark, string detailaccountid, string inhosid, string itemid)
        {
            try
            {
                // The four values form the full key, so this removes at most the row with that
                // exact combination.
                string sqlText = "DELETE FROM H_APPITEM_INFO WHERE CURRENTINHOSMARK=@CURRENTINHOSMARK AND DETAILACCOUNTID=@DETAILACCOUNTID AND INHOSID=@INHOSID AND ITEMID=@ITEMID";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@CURRENTINHOSMARK", currentinhosmark);
                parameters.Add("@DETAILACCOUNTID", detailaccountid);
                parameters.Add("@INHOSID", inhosid);
                parameters.Add("@ITEMID", itemid);
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Return all records in table H_APPITEM_INFO.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.HAppitemInfoData> GetAll()
        {
            return GetAll(null, null);
        }

        /// <summary>
        /// Return all records with an order by clause in table H_APPITEM_INFO.
        /// <example>This example shows how to use the function GetAll with a order by clause.
        /// <code>
        /// EntityDAO.His.Medicare.HAppitemInfoDAO dao = new EntityDAO.His.Medicare.HAppitemInfoDAO(data);
        /// EntityList<EntityData.His.Medicare.HAppitemInfoData> objs = dao.GetAll(true, " ORDER BY FIELD1 DESC ");
        /// </code>
        /// </example>
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.HAppitemInfoData> GetAll(bool isOrderBy, string context)
        {
            // When true, context is the ordering applied to the default SELECT. When false,
            // context is the whole SQL text, run with no ordering.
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
        /// Return all records with an order by caluse and a SQL text in table H_APPITEM_INFO.
        /// <example>This example shows how to use the function GetAll with a order by clause and a SQL text.
        /// <code>
        /// EntityDAO.His.Medicare.HAppitemInfoDAO dao = new EntityDAO.His.Medicare.HAppitemInfoDAO(data);
        /// string sqlText = "SELECT FIELD1, FIELD2, FIELD3 FROM H_APPITEM_INFO";
        /// EntityList<EntityData.His.Medicare.HAppitemInfoData> objs = dao.GetAll(" ORDER BY FIELD1 DESC ", sqlText);
        /// </code>
        /// </example>
        /// </summary>
        /// <param name="orderBy">Input parameter. The order by field.
        /// </param>
        /// <param name="sqlText">Input parameter. The SQL text.
        /// </param>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.HAppitemInfoData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<EntityData.His.Medicare.HAppitemInfoData> entities = new EntityList<EntityData.His.Medicare.HAppitemInfoData>();
                // orderBy is passed without the keyword, for example "OPERATEDATE DESC". Null or
                // empty means no ordering. The text is inserted as SQL, not as a parameter.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // With no sqlText, the default ten-column SELECT is used. Otherwise the caller's
                // text is used as given, with only the ORDER BY part appended.
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT CURRENTINHOSMARK,DETAILACCOUNTID,INHOSID,ITEMID,OPERATEDATE,OPERATORID,PRE1,PRE2,TOPPERCENT,TOPPRICE FROM H_APPITEM_INFO" + orderBy : sqlText + orderBy;

                // The using block closes the reader even when a row fails to map. The exception is
                // then wrapped by the catch below.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EntityData.His.Medicare.HAppitemInfoData obj = GetData(reader);
                        // Rows are added in the order the reader returns them, so without ORDER BY
                        // the order is whatever the database gives.
                        entities.Add(obj);
                    }
                }

                return entities;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Return some records by a condition in table H_APPITEM_INFO.
        /// <example>This example shows how to use the function Get with a condition.
        /// <code>
        /// EntityDAO.His.Medicare.HAppitemInfoDAO dao = new EntityDAO.His.Medicare.HAppitemInfoDAO(data);
        /// EntityList<EntityData.His.Medicare.HAppitemInfoData> objs = dao.Get(" H_APPITEM_INFO.FIELD1 = 'value' ");
        /// </code>
        /// </example>
        /// </summary>
        /// <param name="whereClause">Input parameter. The condition of the query.
        /// </param>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.HAppitemInfoData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// Return some records by a condition with an order by clause in table H_APPITEM_INFO.
        /// <example>This example shows how to use the function Get with a condition and an order by clause.
        /// <code>
        /// EntityDAO.His.Medicare.HAppitemInfoDAO dao = new EntityDAO.His.Medicare.HAppitemInfoDAO(data);
        /// EntityList<EntityData.His.Medicare.HAppitemInfoData> objs = dao.Get("H_APPITEM_INFO.FIELD1 = 'value' ", true, " ORDER BY FIELD1 DESC ");
        /// </code>
        /// </example>
        /// </summary>
        /// <param name="whereClause">Input parameter. The condition of the query.
        /// </param>
        /// <param name="isOrderBy">Input parameter. 
        /// <example>This example shows how to use the function Get with a condition and an order by clause.
        /// <code>
        /// EntityDAO.His.Medicare.HAppitemInfoDAO dao = new EntityDAO.His.Medicare.HAppitemInfoDAO(data);
        /// EntityList<EntityData.His.Medicare.HAppitemInfoData> objs = dao.Get("H_APPITEM_INFO.FIELD1 = 'value' ", true, " ORDER BY FIELD1 DESC ");
        /// </code>
        /// </example>
        /// <param name="context">Input parameter. 
        /// <example>This example shows how to use the function Get with a condition and an order by clause.
        /// <code>
        /// EntityDAO.His.Medicare.HAppitemInfoDAO dao = new EntityDAO.His.Medicare.HAppitemInfoDAO(data);
        /// EntityList<EntityData.His.Medicare.HAppitemInfoData> objs = dao.Get("H_APPITEM_INFO.FIELD1 = 'value' ", true, " ORDER BY FIELD1 DESC ");
        /// </code>
        /// </example>
        /// </param>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.HAppitemInfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            // When true, context is the ordering for the default SELECT. When false, context is
            // the SQL text to which the WHERE part is appended.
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
        /// Return some records by a condition , order by clause and the SQL text in table H_APPITEM_INFO.
        /// <example>This example shows how to use the function Get with a condition, an order by clause and a SQL text.
        /// <code>
        /// EntityDAO.His.Medicare.HAppitemInfoDAO dao = new EntityDAO.His.Medicare.HAppitemInfoDAO(data);
        /// string sqlText = "SELECT FIELD1, FIELD2, FIELD3 FROM H_APPITEM_INFO";
        /// EntityList<EntityData.His.Medicare.HAppitemInfoData> objs = dao.Get("H_APPITEM_INFO.FIELD1 = 'value' ", " ORDER BY FIELD1 DESC ", sqlText);
        /// </code>
        /// </example>
        /// </summary>
        /// <param name="whereClause">Input parameter. The condition of the query.
        /// </param>
        /// <param name="orderBy">Input parameter. The order by field.
        /// </param>
        /// <param name="sqlText">Input parameter. The SQL text.
        /// </param>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.HAppitemInfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<EntityData.His.Medicare.HAppitemInfoData> entities = new EntityList<EntityData.His.Medicare.HAppitemInfoData>();
                // whereClause is passed without the WHERE keyword. Null or empty means no filter.
                // It is inserted as SQL text, not as a parameter, so it must be a complete
                // condition.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // The WHERE fragment is placed before ORDER BY, and both follow sqlText directly.
                // A custom sqlText therefore must not end in its own WHERE or ORDER BY. Example:
                // whereClause "TOPPRICE > 0" and orderBy "ITEMID" give "SELECT ... FROM
                // H_APPITEM_INFO WHERE TOPPRICE > 0 ORDER BY ITEMID".
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT CURRENTINHOSMARK,DETAILACCOUNTID,INHOSID,ITEMID,OPERATEDATE,OPERATORID,PRE1,PRE2,TOPPERCENT,TOPPRICE FROM H_APPITEM_INFO" + whereClause + orderBy : sqlText + whereClause + orderBy;

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EntityData.His.Medicare.HAppitemInfoData obj = GetData(reader);
                        entities.Add(obj);
                    }
                }

                return entities;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Return one record by primary key in table H_APPITEM_INFO.
        /// </summary>   
        /// <param name="currentinhosmark">Primary Key Parameter..</param>
        /// <param name="detailaccountid">Primary Key Parameter..</param>
        /// <param name="inhosid">Primary Key Parameter..</param>
        /// <param name="itemid">Primary Key Parameter..</param>
        /// <example>This example shows how to use the function GetByPrimaryKey.
        /// <code>EntityDAO.His.Medicare.HAppitemInfoDAO dao = new EntityDAO.His.Medicare.HAppitemInfoDAO(data);
        ///EntityData.His.Medicare.HAppitemInfoData objs = dao.GetByPrimaryKey(//Value for field CURRENTINHOSMARK, //Value for field DETAILACCOUNTID, //Value for field INHOSID, //Value for field ITEMID);
        ///</code>
        /// </example>
        public EntityData.His.Medicare.HAppitemInfoData GetByPrimaryKey(int currentinhosmark, string detailaccountid, string inhosid, string itemid)
        {
            return GetByPrimaryKey(currentinhosmark, detailaccountid, inhosid, itemid, null);
        }

        /// <summary>
        /// Return one record by primary key in table H_APPITEM_INFO.
        /// </summary>        
        /// <param name="currentinhosmark">Primary Key Parameter..</param>
        /// <param name="detailaccountid">Primary Key Parameter..</param>
        /// <param name="inhosid">Primary Key Parameter..</param>
        /// <param name="itemid">Primary Key Parameter..</param>
        /// <param name="sqlText">SQL text</param>
        /// <example>This example shows how to use the function GetByPrimaryKey.
        /// <code>EntityDAO.His.Medicare.HAppitemInfoDAO dao = new EntityDAO.His.Medicare.HAppitemInfoDAO(data);
        ///EntityData.His.Medicare.HAppitemInfoData objs = dao.GetByPrimaryKey(//Value for field CURRENTINHOSMARK, //Value for field DETAILACCOUNTID, //Value for field INHOSID, //Value for field ITEMID, sqlText);
        ///</code>
        /// </example>
        public EntityData.His.Medicare.HAppitemInfoData GetByPrimaryKey(int currentinhosmark, string detailaccountid, string inhosid, string itemid, string sqlText)
        {
            try
            {
                // Stays null when no row matches, so callers must check for null.
                EntityData.His.Medicare.HAppitemInfoData obj = null;
                // A custom sqlText must use the parameter names @CURRENTINHOSMARK,
                // @DETAILACCOUNTID, @INHOSID and @ITEMID, because those four are always bound. It
                // must also select all ten columns for GetData.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CURRENTINHOSMARK,DETAILACCOUNTID,INHOSID,ITEMID,OPERATEDATE,OPERATORID,PRE1,PRE2,TOPPERCENT,TOPPRICE FROM H_APPITEM_INFO WHERE CURRENTINHOSMARK=@CURRENTINHOSMARK AND DETAILACCOUNTID=@DETAILACCOUNTID AND INHOSID=@INHOSID AND ITEMID=@ITEMID" : sqlText;
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@CURRENTINHOSMARK", currentinhosmark);
                parameters.Add("@DETAILACCOUNTID", detailaccountid);
                parameters.Add("@INHOSID", inhosid);
                parameters.Add("@ITEMID", itemid);
                using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
                {
                    // If the SQL returns more than one row, each one replaces the last and the
                    // final row read is returned.
                    while (reader.Read())
                    {
                        obj = GetData(reader);
                    }
                }
                return obj;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>  
        /// 通过住院号获取住院病人的收费明细及药品记录  
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="PYM">拼音码</param>
        /// <param name="WBM">五笔码</param>
        public DataSet FindByInHosID(string InHosID, string PYM, string WBM)
        {
            try
            {
                string sqlText = "";
                QueryParameterCollection Queryparam;
                DataSet reader = new DataSet();

                // Both UNION ALL arms must return the same sixteen columns in the same order. That
                // is why the drug arm aliases LEECHDOMNO as ITEMID and ALIASNO as STROKENO. UNION
                // ALL keeps duplicate rows from the two sources. H_APPITEM_INFO is left-joined, so
                // lines with no entry there come back with NULL TOPPERCENT and TOPPRICE. Because
                // the LIKE filters are on b's columns in WHERE, rows with no match in the b table
                // are not returned. IsCheckFlag is always 0 here.
                sqlText = @"select a.INHOSID,a.CURRENTINHOSMARK,a.DETAILACCOUNTID,a.ITEMID,a.UNITPRICE,a.AMOUNT,a.MONEY,a.OPERATEDATE,
                                b.CHARGEITEM as ItemName,c.OFFICE,c.OFFICEID,d.TOPPERCENT,d.TOPPRICE,b.STROKENO,b.SPELLNO,0 as IsCheckFlag
                        from H_INHOSCHARGE_DETAIL as a 
                            left join D_SUMMARY_INFO B on b.ITEMID=a.ITEMID
                            left join T_OFFICE as c on c.OFFICEID=a.EXECOFFICEID
                            left join H_APPITEM_INFO D on d.INHOSID=a.INHOSID and a.CURRENTINHOSMARK=d.CURRENTINHOSMARK
                                  and a.DETAILACCOUNTID=d.DETAILACCOUNTID and a.ITEMID=d.ITEMID 
                        where a.INHOSID=@ID AND A.ITEMID not in ('01','02','03','04') AND b.STROKENO LIKE @WBM
                             AND b.SPELLNO LIKE @PYM
                        union all 
                        select a.INHOSID,a.CURRENTINHOSMARK,a.DETAILACCOUNTID,a.LEECHDOMNO as ITEMID,a.UNITPRICE,a.AMOUNT,a.MONEY,a.OPERATEDATE,
                                b.TRADENAME as ItemName,c.OFFICE,c.OFFICEID,d.TOPPERCENT,d.TOPPRICE,b.ALIASNO as STROKENO,b.SPELLNO,0 as IsCheckFlag
                        from H_INHOSLEECHDOM_RECORD as a
                            left join T_CODEX_DETAIL B on a.LEECHDOMNO=b.LEECHDOMDETAILNO
                            left join T_OFFICE as c on c.OFFICEID=a.STOREROOMID 
                            left join H_APPITEM_INFO D on d.INHOSID=a.INHOSID and a.CURRENTINHOSMARK=d.CURRENTINHOSMARK
                                  and a.DETAILACCOUNTID=d.DETAILACCOUNTID and a.LEECHDOMNO=d.ITEMID 
                        where a.INHOSID=@ID AND b.ALIASNO LIKE @WBM
                             AND b.SPELLNO LIKE @PYM";

                Queryparam = new QueryParameterCollection(3);
                Queryparam.Add("@ID", InHosID);
                // The search codes are wrapped in % for a contains-match: PYM "ab" becomes "%ab%".
                // An empty or null code gives "%%", which matches any non-NULL value.
                Queryparam.Add("@PYM", "%" + PYM + "%");
                Queryparam.Add("@WBM", "%" + WBM + "%");
                // The result is filled into a new DataSet each call, so one call's result never
                // mixes with another's.
                data.ExecuteDataset(sqlText, Queryparam, reader);
                return reader;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindPatientInfoByInHosID(string InHosID)
        {
            try
            {
                string sqlText = "";
                QueryParameterCollection Queryparam;
                DataSet reader = new DataSet();

                // The two joins are left joins, so a stay whose patient or office is missing still
                // returns a row, with NULL in those columns.
                sqlText = @"select a.INHOSID,b.PATIENTNAME,b.DIAGNOSEID,b.SEX ,b.BIRTHDAY,c.OFFICE,c.OFFICEID
                        from H_INHOS_RECORD as a 
                        left join T_PATIENT_INFO B on a.DIAGNOSEID=b.DIAGNOSEID
                        left join T_OFFICE as c ON c.OFFICEID=a.INHOSOFFICEID
                        where a.INHOSID=@ID";

                Queryparam = new QueryParameterCollection(3);
                // Only @ID is bound, and it must match the placeholder in the SQL above.
                Queryparam.Add("@ID", InHosID);
                data.ExecuteDataset(sqlText, Queryparam, reader);
                return reader;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
