/*
 * Maps the DR_CHILDBIRTHBABYCHECKLIST table to DRChildbirthbabychecklistData objects through an
 * injected IDataAccess. It offers single and list inserts and updates, deletes by CHECKID or by
 * CHILDBIRTHID, and several reads. Writes build fixed parameterized SQL from the entity's eleven
 * properties, with CHECKID as the key. Reads run either the built-in SELECT of all eleven columns
 * or caller-supplied SQL, then turn each reader row into an entity through GetData, so any custom
 * SQL has to return those column names. The shorter and bool-taking overloads funnel into one
 * worker each, and every database call rethrows failures as LogonException with the original as
 * inner exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using System.Data;
using EntityData.His.DeliveryRoom;

namespace EntityDAO.His.DeliveryRoom
{
    /// <summary>
    /// DRChildbirthbabychecklistDAO:数据访问类
    /// </summary>
    public class DRChildbirthbabychecklistDAO
    {
        /// <summary>
        /// 数据库访问对象
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// 初始化数据库访问对象
        /// </summary>
        public DRChildbirthbabychecklistDAO(IDataAccess data)
        {
            // The only constructor; data is stored as given, and every query and command below
            // goes through it.
            this.data = data;
        }             

        /// <summary>
        /// 取数据table List
        /// </summary>
        private EntityData.His.DeliveryRoom.DRChildbirthbabychecklistData GetData(IDataReader reader)
        {
            // Used by every read in this class, so the action hook is never passed from within
            // this class.
            return GetData(reader, null);
        }
        
        /// <summary>
        /// 取数据table List
        /// </summary>
        private EntityData.His.DeliveryRoom.DRChildbirthbabychecklistData GetData(IDataReader reader, Action<IDataReader, EntityData.His.DeliveryRoom.DRChildbirthbabychecklistData> action)
        {
            // Each column is copied only when it is not DBNull, so a NULL leaves the property at
            // whatever the new model starts with; numeric columns go through Convert.ToInt32, so a
            // value that cannot convert throws and the caller's try rethrows it.
            EntityData.His.DeliveryRoom.DRChildbirthbabychecklistData model = new EntityData.His.DeliveryRoom.DRChildbirthbabychecklistData();
                    // Reading by name means the reader has to expose each of these eleven columns,
                    // which matters for the custom SQL the GetAll and Get methods accept.
                    if (reader["CHECKID"] != System.DBNull.Value)
                    {
                        model.Checkid = reader["CHECKID"].ToString();
                    }                                                                                    if (reader["CHECKMINUTES"] != System.DBNull.Value)
                    {
                        model.Checkminutes = Convert.ToInt32(reader["CHECKMINUTES"]);
                    }                                                                                    if (reader["HEARTRATE"] != System.DBNull.Value)
                    {
                        model.Heartrate = Convert.ToInt32(reader["HEARTRATE"]);
                    }                                                                                    if (reader["ANNALDATE"] != System.DBNull.Value)
                    {
                        model.Annaldate = Convert.ToDateTime(reader["ANNALDATE"]);
                    }                                                                                    if (reader["ANNALMAN"] != System.DBNull.Value)
                    {
                        model.Annalman = reader["ANNALMAN"].ToString();
                    }                                                                                    if (reader["BREATHING"] != System.DBNull.Value)
                    {
                        model.Breathing = Convert.ToInt32(reader["BREATHING"]);
                    }                                                                                    if (reader["MUSCLETENSION"] != System.DBNull.Value)
                    {
                        model.Muscletension = Convert.ToInt32(reader["MUSCLETENSION"]);
                    }                                                                                    if (reader["STIMULATIONREACTIONS"] != System.DBNull.Value)
                    {
                        model.Stimulationreactions = Convert.ToInt32(reader["STIMULATIONREACTIONS"]);
                    }                                                                                    if (reader["SKINCOLOR"] != System.DBNull.Value)
                    {
                        model.Skincolor = Convert.ToInt32(reader["SKINCOLOR"]);
                    }                                                                                    if (reader["TOTALSCORE"] != System.DBNull.Value)
                    {
                        model.Totalscore = Convert.ToInt32(reader["TOTALSCORE"]);
                    }                                                                                    if (reader["CHILDBIRTHID"] != System.DBNull.Value)
                    {
                        model.Childbirthid = reader["CHILDBIRTHID"].ToString();
                    }                                                                                                                       
            // The optional hook sees the reader and the already filled model, so it can read extra
            // columns into the model.
            if (action != null)
            {
                action(reader, model);
            }

            // Runs last, after the hook, so it also applies to anything the hook set on the model.
            model.AcceptChange();
            return model;
        }
        /// <summary>
        /// 根据传入集合循环保存实体MODEL
        /// </summary>
        public void Insert(EntityList<EntityData.His.DeliveryRoom.DRChildbirthbabychecklistData> list)
        {
            // A null list is ignored; otherwise each model is inserted by its own statement and
            // the per-row return values are discarded. An exception on one model stops the loop,
            // and rows already inserted are not rolled back by this method.
            if (list != null)
            {
                foreach (EntityData.His.DeliveryRoom.DRChildbirthbabychecklistData model in list)
                {
                    Insert(model);
                }
            }
        }
        /// <summary>
        /// 保存实体MODEL
        /// </summary>
        /// <returns>int型的操作状态</returns> 
        public int Insert(EntityData.His.DeliveryRoom.DRChildbirthbabychecklistData entity)
        {
            try
            {
                // CHECKID is taken from the entity rather than generated in this method.
                string sqlString = "INSERT INTO "
                    + "DR_CHILDBIRTHBABYCHECKLIST (" 
                        + "CHECKID," 
                        + "CHECKMINUTES," 
                        + "HEARTRATE," 
                        + "ANNALDATE," 
                        + "ANNALMAN," 
                        + "BREATHING," 
                        + "MUSCLETENSION," 
                        + "STIMULATIONREACTIONS," 
                        + "SKINCOLOR," 
                        + "TOTALSCORE," 
                        + "CHILDBIRTHID"
                    + ") VALUES (" 
                        + "@CHECKID," 
                        + "@CHECKMINUTES," 
                        + "@HEARTRATE," 
                        + "@ANNALDATE," 
                        + "@ANNALMAN," 
                        + "@BREATHING," 
                        + "@MUSCLETENSION," 
                        + "@STIMULATIONREACTIONS," 
                        + "@SKINCOLOR," 
                        + "@TOTALSCORE," 
                        + "@CHILDBIRTHID"
                    + ")";

            // Parameters are added in the same order as the placeholders above; all eleven are
            // always added, so whatever each property holds, set or not, is written.
            QueryParameterCollection parms = new QueryParameterCollection();

                               parms.Add("@CHECKID", entity.Checkid);

                        parms.Add("@CHECKMINUTES", entity.Checkminutes);

                        parms.Add("@HEARTRATE", entity.Heartrate);

                        parms.Add("@ANNALDATE", entity.Annaldate);

                                   parms.Add("@ANNALMAN", entity.Annalman);

                        parms.Add("@BREATHING", entity.Breathing);

                        parms.Add("@MUSCLETENSION", entity.Muscletension);

                        parms.Add("@STIMULATIONREACTIONS", entity.Stimulationreactions);

                        parms.Add("@SKINCOLOR", entity.Skincolor);

                        parms.Add("@TOTALSCORE", entity.Totalscore);

                                   parms.Add("@CHILDBIRTHID", entity.Childbirthid);

                                                                                               // Returns the value ExecuteNonQuery reports for this
                                                                                               // single INSERT.
                                                                                               return data.ExecuteNonQuery(sqlString, parms);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 根据传入集合循环修改实体MODEL
        /// </summary>
        public void Update(EntityList<EntityData.His.DeliveryRoom.DRChildbirthbabychecklistData> list)
        {
            // Same pattern as the list Insert: null does nothing, each model gets its own UPDATE,
            // and the return values are dropped.
            if (list != null)
            {
                foreach (EntityData.His.DeliveryRoom.DRChildbirthbabychecklistData model in list)
                {
                    Update(model);
                }
            }
        }
        
        /// <summary>
        /// 修改实体MODEL
        /// </summary>
        /// <returns>int型的操作状态</returns> 
        public int Update(EntityData.His.DeliveryRoom.DRChildbirthbabychecklistData entity)
        {
            try
            {
                // Every column except CHECKID is overwritten, so any property left unset on the
                // entity replaces the stored value with what the property holds.
                string sqlString = "UPDATE "
                    + "DR_CHILDBIRTHBABYCHECKLIST SET " 
                        + "CHECKMINUTES=@CHECKMINUTES," 
                        + "HEARTRATE=@HEARTRATE," 
                        + "ANNALDATE=@ANNALDATE," 
                        + "ANNALMAN=@ANNALMAN," 
                        + "BREATHING=@BREATHING," 
                        + "MUSCLETENSION=@MUSCLETENSION," 
                        + "STIMULATIONREACTIONS=@STIMULATIONREACTIONS," 
                        + "SKINCOLOR=@SKINCOLOR," 
                        + "TOTALSCORE=@TOTALSCORE," 
                        + "CHILDBIRTHID=@CHILDBIRTHID" 
                    + " WHERE "
                        + "CHECKID=@CHECKID"
                    ;
            QueryParameterCollection parms = new QueryParameterCollection();
                        parms.Add("@CHECKMINUTES", entity.Checkminutes);

                        parms.Add("@HEARTRATE", entity.Heartrate);

                        parms.Add("@ANNALDATE", entity.Annaldate);

                                   parms.Add("@ANNALMAN", entity.Annalman);

                        parms.Add("@BREATHING", entity.Breathing);

                        parms.Add("@MUSCLETENSION", entity.Muscletension);

                        parms.Add("@STIMULATIONREACTIONS", entity.Stimulationreactions);

                        parms.Add("@SKINCOLOR", entity.Skincolor);

                        parms.Add("@TOTALSCORE", entity.Totalscore);

                                   parms.Add("@CHILDBIRTHID", entity.Childbirthid);

                                                           // CHECKID is only used in the WHERE clause to pick
                                                           // the row; it is never changed, and a CHECKID with
                                                           // no matching row updates nothing.
                                                           parms.Add("@CHECKID", entity.Checkid);

                                                            // Returns what ExecuteNonQuery reports for this
                                                            // UPDATE; the entity object itself is not changed
                                                            // here.
                                                            return data.ExecuteNonQuery(sqlString, parms);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除实体MODEL
        /// </summary>
        /// <returns>int型的操作状态</returns> 
        public int Delete(string checkid)
        {
            try
            {
                // Removes only rows whose CHECKID equals the argument, which is passed as a
                // parameter.
                string sqlString = "DELETE FROM DR_CHILDBIRTHBABYCHECKLIST WHERE CHECKID=@CHECKID";
                QueryParameterCollection parms = new QueryParameterCollection();
                            parms.Add("@CHECKID", checkid);

                return data.ExecuteNonQuery(sqlString, parms);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除实体MODEL
        /// </summary>
        /// <returns>int型的操作状态</returns> 
        public int DeleteByChildbirthId(string childbirthId)
        {
            try
            {
                // Removes every check row that belongs to one childbirth, however many there are,
                // in a single statement.
                string sqlString = "DELETE FROM DR_CHILDBIRTHBABYCHECKLIST WHERE CHILDBIRTHID =@CHILDBIRTHID";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@CHILDBIRTHID", childbirthId);

                return data.ExecuteNonQuery(sqlString, parms);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <returns>数据集</returns>
        public EntityList<EntityData.His.DeliveryRoom.DRChildbirthbabychecklistData> GetAll()
        {
            // Both nulls mean the default SELECT with no ordering.
            return this.GetAll(null, null);
        }



        /// <returns>数据集</returns>
        public EntityList<EntityData.His.DeliveryRoom.DRChildbirthbabychecklistData> GetAll(bool isOrderBy, string context)
        {
            // The bool decides how context is read: true treats it as ORDER BY text for the
            // default SELECT, false as a complete SQL statement with no ordering added.
            if (isOrderBy)
            {
                return this.GetAll(context, null);
            }
            else
            {
                return this.GetAll(null, context);
            }
        }

        /// <returns>数据集</returns>
        public EntityList<EntityData.His.DeliveryRoom.DRChildbirthbabychecklistData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<EntityData.His.DeliveryRoom.DRChildbirthbabychecklistData> list = new EntityList<EntityData.His.DeliveryRoom.DRChildbirthbabychecklistData>();

                // Empty orderBy adds nothing; otherwise the text follows " ORDER BY ", e.g.
                // "ANNALDATE DESC" gives "... FROM DR_CHILDBIRTHBABYCHECKLIST ORDER BY ANNALDATE
                // DESC".
                orderBy = string.IsNullOrEmpty(orderBy) == true ? string.Empty : " ORDER BY " + orderBy;
                // A supplied sqlText replaces the default SELECT but still gets the ORDER BY
                // suffix; both strings enter the SQL as text, not as parameters, and the result
                // has to return all eleven columns GetData reads.
                sqlText = string.IsNullOrEmpty(sqlText) == true ? "SELECT CHECKID,CHECKMINUTES,HEARTRATE,ANNALDATE,ANNALMAN,BREATHING,MUSCLETENSION,STIMULATIONREACTIONS,SKINCOLOR,TOTALSCORE,CHILDBIRTHID FROM DR_CHILDBIRTHBABYCHECKLIST" + orderBy : sqlText + orderBy;
                // The using block disposes the reader even when GetData throws part way, and rows
                // already added to list are then lost with the exception.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        // Rows are mapped one at a time as the reader advances, so the list keeps
                        // the query's row order.
                        EntityData.His.DeliveryRoom.DRChildbirthbabychecklistData item = this.GetData(reader);
                        list.Add(item);
                    }
                }

                return list;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <returns>数据集</returns>
        public EntityList<EntityData.His.DeliveryRoom.DRChildbirthbabychecklistData> Get(string whereClause)
        {
            // Uses the default SELECT with no ordering, filtered only by whereClause.
            return this.Get(whereClause, null, null);
        }

        /// <returns>数据集</returns>
        public EntityList<EntityData.His.DeliveryRoom.DRChildbirthbabychecklistData> Get(string whereClause, bool isOrderBy, string context)
        {
            // As with GetAll, true sends context as ORDER BY text and false as the full SQL
            // statement, to which whereClause is still appended.
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null);
            }
            else
            {
                return this.Get(whereClause, null, context);
            }
        }

        /// <returns>数据集</returns>
        public EntityList<EntityData.His.DeliveryRoom.DRChildbirthbabychecklistData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<EntityData.His.DeliveryRoom.DRChildbirthbabychecklistData> list = new EntityList<EntityData.His.DeliveryRoom.DRChildbirthbabychecklistData>();

                // The caller gives the condition without the keyword; e.g. "CHILDBIRTHID='B1'"
                // becomes " WHERE CHILDBIRTHID='B1'", and empty or null means no filter.
                whereClause = string.IsNullOrEmpty(whereClause) == true ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) == true ? string.Empty : " ORDER BY " + orderBy;
                // Pieces are joined as SELECT, WHERE, ORDER BY; with custom sqlText the same two
                // suffixes are appended to it, so that text has to accept a WHERE directly after
                // it.
                sqlText = string.IsNullOrEmpty(sqlText) == true ? "SELECT CHECKID,CHECKMINUTES,HEARTRATE,ANNALDATE,ANNALMAN,BREATHING,MUSCLETENSION,STIMULATIONREACTIONS,SKINCOLOR,TOTALSCORE,CHILDBIRTHID FROM DR_CHILDBIRTHBABYCHECKLIST" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {                        
                        EntityData.His.DeliveryRoom.DRChildbirthbabychecklistData item = this.GetData(reader);
                        list.Add(item);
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
        /// 主键获取数据
        /// </summary>
        /// <returns>数据集</returns>
        public EntityData.His.DeliveryRoom.DRChildbirthbabychecklistData GetByPrimaryKey(string checkid)
        {
            // Uses the built-in SELECT filtered on the key.
            return this.GetByPrimaryKey(checkid, null);
        }

        /// <summary>
        /// 主键获取数据
        /// </summary>
        /// <returns>数据集</returns>
        public EntityData.His.DeliveryRoom.DRChildbirthbabychecklistData GetByPrimaryKey(string checkid, string sqlText)
        {
            try
            {
                EntityData.His.DeliveryRoom.DRChildbirthbabychecklistData item = null;

                // Custom sqlText receives the same @CHECKID parameter, so it may refer to @CHECKID
                // to filter by the key.
                sqlText = string.IsNullOrEmpty(sqlText) == true ? "SELECT CHECKID,CHECKMINUTES,HEARTRATE,ANNALDATE,ANNALMAN,BREATHING,MUSCLETENSION,STIMULATIONREACTIONS,SKINCOLOR,TOTALSCORE,CHILDBIRTHID FROM DR_CHILDBIRTHBABYCHECKLIST WHERE CHECKID=@CHECKID" : sqlText;

                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@CHECKID", checkid);

                using (IDataReader reader = data.ExecuteReader(sqlText, parms))
                {
                    // Each row read overwrites item, so if the SQL returns several rows the last
                    // one wins; with none the method returns null.
                    while (reader.Read())
                    {                      
                        item = this.GetData(reader);
                    }
                }

                return item;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 取数据table DataTable
        /// </summary>
        /// <param name="where">where条件   where子语句格式为 and type='手术医生' and CODE ='TSSYS001'</param>        
        /// <returns>数据集</returns>
        public DataTable GetDataTable(string where)
        {
            // Created before the try so there is a value to return when the query yields no
            // DataSet.
            DataTable dt = new DataTable();

            try
            {
                // where is appended after "where 1=1 " with no keyword of its own, so it has to
                // begin with AND, as in "and CHILDBIRTHID='B1'"; an empty string returns every row
                // with all table columns.
                string strSql = "select * from DR_CHILDBIRTHBABYCHECKLIST where 1=1 " + where;
                DataSet ds = this.data.ExecuteDataset(strSql);
                // If ExecuteDataset returns null, the empty DataTable created above is returned
                // instead of null.
                if (ds != null && ds.Tables[0] != null)
                {
                    dt = ds.Tables[0];
                }
                return dt;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

    }
}
