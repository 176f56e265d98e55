/*
 * Maps rows of the HIS_INSPECTION_RESULT table to HISInspectionResultData entities and back,
 * through an injected IDataAccess. Insert, Update and Delete build parameterized statements keyed
 * on the INSPECTION_ID plus TEST_ITEM_ID pair. The Get and GetAll families build SELECT text from
 * optional WHERE, ORDER BY and replacement-SQL fragments before reading rows. Every read goes
 * through the private GetData, which copies non-null columns into a new entity. GetLisData reuses
 * GetData on a join with HIS_INSPECTION_SAMPLE to pick up three extra sample columns. Each public
 * method rethrows any failure as a LogonException carrying the original message and inner
 * exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

namespace EntityDAO.His.Common
{
    using Entity = EntityData.His.Common.HISInspectionResultData;

    public class HISInspectionResultDAO
    {
        /// <summary>
        /// Executes every statement and query in this class; it is assigned only by the
        /// constructor.
        /// </summary>
        private IDataAccess data;

        public HISInspectionResultDAO(IDataAccess data)
        {
            this.data = data;
        }



        /// <summary>
        ///  从IDataReader中取出数据,然后构建成一 Entity实例
        /// </summary>
        private Entity GetData(IDataReader reader)
        {
            // Shortcut with no extra mapping hook; every reading method in this class goes through
            // this overload.
            return GetData(reader, null);
        }

        /// <summary>
        /// 从IDataReader中取出数据,然后构建成一 Entity实例
        /// 并提供 action ,可在该方法内进行其他的属性赋值
        /// </summary>
        private Entity GetData(IDataReader reader, Action<IDataReader,Entity> action)
        {
            // Columns whose value is DBNull are skipped, so the matching property keeps whatever
            // default the entity type gives it. Every other column is read with ToString, so
            // numeric or date columns in this block arrive as text.
            EntityData.His.Common.HISInspectionResultData entity=new EntityData.His.Common.HISInspectionResultData();
            if (reader["CHINESE_NAME"] != DBNull.Value)
            {
                entity.Chinese_name = reader["CHINESE_NAME"].ToString();
            }
            if (reader["ENGLISH_NAME"] != DBNull.Value)
            {
                entity.English_name = reader["ENGLISH_NAME"].ToString();
            }
            if (reader["INSPECTION_ID"] != DBNull.Value)
            {
                entity.Inspection_id = reader["INSPECTION_ID"].ToString();
            }
            if (reader["ORIGINAL_RESULT"] != DBNull.Value)
            {
                entity.Original_result = reader["ORIGINAL_RESULT"].ToString();
            }
            if (reader["QUALITATIVE_RESULT"] != DBNull.Value)
            {
                entity.Qualitative_result = reader["QUALITATIVE_RESULT"].ToString();
            }
            if (reader["QUANTITATIVE_RESULT"] != DBNull.Value)
            {
                entity.Quantitative_result = reader["QUANTITATIVE_RESULT"].ToString();
            }
            if (reader["REMARK"] != DBNull.Value)
            {
                entity.Remark = reader["REMARK"].ToString();
            }
            if (reader["TEST_ITEM_ID"] != DBNull.Value)
            {
                entity.Test_item_id = reader["TEST_ITEM_ID"].ToString();
            }
            if (reader["TEST_ITEM_REFERENCE"] != DBNull.Value)
            {
                entity.Test_item_reference = reader["TEST_ITEM_REFERENCE"].ToString();
            }
            if (reader["TEST_ITEM_SORT"] != DBNull.Value)
            {
                entity.Test_item_sort = reader["TEST_ITEM_SORT"].ToString();
            }
            if (reader["TEST_ITEM_UNIT"] != DBNull.Value)
            {
                entity.Test_item_unit = reader["TEST_ITEM_UNIT"].ToString();
            }

            // The standard SELECTs in this class list exactly 11 columns, so their rows skip this
            // block. The GetLisData join returns three sample columns in addition to B.*, which
            // pushes the count above 11 and makes TEST_ORDER_NAME, OUTPATIENT_ID and CHECK_TIME
            // readable. A custom sqlText returning more than 11 columns must also include these
            // three names, or the lookup by name fails.
            if (reader.FieldCount > 11)
            {
                if (reader["TEST_ORDER_NAME"] != DBNull.Value)
                {
                    entity.Test_order_name = reader["TEST_ORDER_NAME"].ToString();
                }
                if (reader["OUTPATIENT_ID"] != DBNull.Value)
                {
                    entity.Outpatient_id = reader["OUTPATIENT_ID"].ToString();
                }
                if (reader["CHECK_TIME"] != DBNull.Value)
                {
                    // Convert.ToDateTime takes a DateTime value as is and parses a string. A value
                    // it cannot convert throws, and the calling method rethrows that as
                    // LogonException.
                    entity.Check_time = Convert.ToDateTime(reader["CHECK_TIME"]);
                }
            }

            // The hook runs after the built-in columns, so it can overwrite any of them or read
            // columns that the mapping above ignores.
            if (action != null)
            {
                action(reader,entity);
            }
            // Called only after every property has been assigned, including any set by the hook.
            entity.AcceptChange();
            return entity;
        }

        

        /// <summary>
        ///  往HIS_INSPECTION_RESULT插入一笔记录
        /// </summary>
        /// <param name="entity">HISInspectionResultData实例</param>
        /// <returns>int，插入的记录数</returns>
        public int Insert(Entity entity)
        {
            try
            {
                // Writes only the eleven result columns. Test_order_name, Outpatient_id and
                // Check_time, which GetData fills from joined sample rows, are not stored by this
                // statement.
                string strSql = "INSERT INTO HIS_INSPECTION_RESULT (CHINESE_NAME,ENGLISH_NAME,INSPECTION_ID,ORIGINAL_RESULT,QUALITATIVE_RESULT,QUANTITATIVE_RESULT,REMARK,TEST_ITEM_ID,TEST_ITEM_REFERENCE,TEST_ITEM_SORT,TEST_ITEM_UNIT) VALUES (@CHINESE_NAME,@ENGLISH_NAME,@INSPECTION_ID,@ORIGINAL_RESULT,@QUALITATIVE_RESULT,@QUANTITATIVE_RESULT,@REMARK,@TEST_ITEM_ID,@TEST_ITEM_REFERENCE,@TEST_ITEM_SORT,@TEST_ITEM_UNIT)";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@CHINESE_NAME", entity.Chinese_name);
                parameters.Add("@ENGLISH_NAME", entity.English_name);
                parameters.Add("@INSPECTION_ID", entity.Inspection_id);
                parameters.Add("@ORIGINAL_RESULT", entity.Original_result);
                parameters.Add("@QUALITATIVE_RESULT", entity.Qualitative_result);
                parameters.Add("@QUANTITATIVE_RESULT", entity.Quantitative_result);
                parameters.Add("@REMARK", entity.Remark);
                parameters.Add("@TEST_ITEM_ID", entity.Test_item_id);
                parameters.Add("@TEST_ITEM_REFERENCE", entity.Test_item_reference);
                parameters.Add("@TEST_ITEM_SORT", entity.Test_item_sort);
                parameters.Add("@TEST_ITEM_UNIT", entity.Test_item_unit);
                // Returns the affected-row count as is; a result of 0 is passed back to the
                // caller, not raised as an error.
                int result = data.ExecuteNonQuery(strSql, parameters);
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新HIS_INSPECTION_RESULT的记录
        /// </summary>
        /// <param name="entity">HISInspectionResultData实例</param>
        /// <returns>int，更新的记录数</returns>
        public int Update(Entity entity)
        {
            try
            {
                // INSPECTION_ID and TEST_ITEM_ID identify the row and appear only in the WHERE
                // clause, so Update never changes a record's key. If no row matches the pair,
                // nothing is updated and the method returns 0.
                string strSql = "UPDATE HIS_INSPECTION_RESULT SET CHINESE_NAME=@CHINESE_NAME,ENGLISH_NAME=@ENGLISH_NAME,ORIGINAL_RESULT=@ORIGINAL_RESULT,QUALITATIVE_RESULT=@QUALITATIVE_RESULT,QUANTITATIVE_RESULT=@QUANTITATIVE_RESULT,REMARK=@REMARK,TEST_ITEM_REFERENCE=@TEST_ITEM_REFERENCE,TEST_ITEM_SORT=@TEST_ITEM_SORT,TEST_ITEM_UNIT=@TEST_ITEM_UNIT WHERE INSPECTION_ID=@INSPECTION_ID AND TEST_ITEM_ID=@TEST_ITEM_ID";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@CHINESE_NAME", entity.Chinese_name);
                parameters.Add("@ENGLISH_NAME", entity.English_name);
                parameters.Add("@ORIGINAL_RESULT", entity.Original_result);
                parameters.Add("@QUALITATIVE_RESULT", entity.Qualitative_result);
                parameters.Add("@QUANTITATIVE_RESULT", entity.Quantitative_result);
                parameters.Add("@REMARK", entity.Remark);
                parameters.Add("@TEST_ITEM_REFERENCE", entity.Test_item_reference);
                parameters.Add("@TEST_ITEM_SORT", entity.Test_item_sort);
                parameters.Add("@TEST_ITEM_UNIT", entity.Test_item_unit);
                parameters.Add("@INSPECTION_ID", entity.Inspection_id);
                parameters.Add("@TEST_ITEM_ID", entity.Test_item_id);
                int result = data.ExecuteNonQuery(strSql, parameters);
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除HIS_INSPECTION_RESULT的记录
        /// </summary>
        /// <returns>int，被删除的记录数</returns>
        public int Delete(string inspection_id, string test_item_id)
        {
            try
            {
                // Removes only rows matching both keys; an unmatched pair returns 0 rather than
                // throwing.
                string strSql = "DELETE FROM HIS_INSPECTION_RESULT WHERE INSPECTION_ID=@INSPECTION_ID AND TEST_ITEM_ID=@TEST_ITEM_ID";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@INSPECTION_ID", inspection_id);
                parameters.Add("@TEST_ITEM_ID", test_item_id);
                int result = data.ExecuteNonQuery(strSql, parameters);
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }



        /// <summary>
        /// 从HIS_INSPECTION_RESULT取得所有的记录
        /// </summary>
        /// <returns>EntityList<Entity></returns>
        public EntityList<Entity> GetAll()
        {
            return GetAll(null, null);
        }

        /// <summary>
        /// Routes the single context string: with isOrderBy true it becomes the ORDER BY
        /// expression, otherwise it replaces the whole SELECT text. For example, GetAll(true,
        /// "TEST_ITEM_SORT") reads the default columns followed by " ORDER BY TEST_ITEM_SORT".
        /// </summary>
        public EntityList<Entity> GetAll(bool isOrderBy, string context)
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

        public EntityList<Entity> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<Entity> entityList = new EntityList<Entity>();

                // A null or empty orderBy adds nothing. Any other value is appended verbatim after
                // " ORDER BY ", so it must be valid SQL for the rows being selected.
                orderBy = String.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A supplied sqlText replaces the default SELECT entirely but still receives the
                // ORDER BY suffix. Its rows must contain every column GetData reads by name.
                sqlText = String.IsNullOrEmpty(sqlText) ? "SELECT CHINESE_NAME,ENGLISH_NAME,INSPECTION_ID,ORIGINAL_RESULT,QUALITATIVE_RESULT,QUANTITATIVE_RESULT,REMARK,TEST_ITEM_ID,TEST_ITEM_REFERENCE,TEST_ITEM_SORT,TEST_ITEM_UNIT FROM HIS_INSPECTION_RESULT" + orderBy : sqlText + orderBy;

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        Entity entity = GetData(reader);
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
        /// 根据查询条件，从HIS_INSPECTION_RESULT中取出记录
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <returns>EntityList<Entity></returns>
        public EntityList<Entity> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// Same routing as the matching GetAll overload, with whereClause passed through unchanged
        /// in both branches.
        /// </summary>
        public EntityList<Entity> Get(string whereClause, bool isOrderBy, string context)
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

        public EntityList<Entity> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<Entity> entityList = new EntityList<Entity>();

                // The WHERE fragment and then the ORDER BY fragment are appended, in that order,
                // to either the default SELECT or a supplied sqlText. A supplied sqlText therefore
                // must not end in its own WHERE or ORDER BY when these are given. For example,
                // Get("INSPECTION_ID='1'") yields the default SELECT followed by " WHERE
                // INSPECTION_ID='1'".
                whereClause = String.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = String.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = String.IsNullOrEmpty(sqlText) ? "SELECT CHINESE_NAME,ENGLISH_NAME,INSPECTION_ID,ORIGINAL_RESULT,QUALITATIVE_RESULT,QUANTITATIVE_RESULT,REMARK,TEST_ITEM_ID,TEST_ITEM_REFERENCE,TEST_ITEM_SORT,TEST_ITEM_UNIT FROM HIS_INSPECTION_RESULT" + whereClause + orderBy : sqlText + whereClause + orderBy;

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        Entity entity = GetData(reader);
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

        public Entity GetByPrimaryKey(string inspection_id, string test_item_id)
        {
            return GetByPrimaryKey(inspection_id, test_item_id, null);
        }



        /// <summary>
        /// 根据指定的inspection_id、和test_item_id，从HIS_INSPECTION_RESULT中取出相应的一条记录
        /// <para>根据指定的inspection_id、和test_item_id，在数据库中，产生SQL语句，取得记录</para>
        /// </summary>
        /// <returns>HISInspectionResultData</returns>
        public Entity GetByPrimaryKey(string inspection_id, string test_item_id, string sqlText)
        {
            try
            {
                Entity entity = null;
                // A supplied sqlText replaces the default query but is still bound to
                // @INSPECTION_ID and @TEST_ITEM_ID, so it has to use those placeholder names.
                sqlText = String.IsNullOrEmpty(sqlText) ? "SELECT CHINESE_NAME,ENGLISH_NAME,INSPECTION_ID,ORIGINAL_RESULT,QUALITATIVE_RESULT,QUANTITATIVE_RESULT,REMARK,TEST_ITEM_ID,TEST_ITEM_REFERENCE,TEST_ITEM_SORT,TEST_ITEM_UNIT FROM HIS_INSPECTION_RESULT WHERE INSPECTION_ID=@INSPECTION_ID AND TEST_ITEM_ID=@TEST_ITEM_ID" : sqlText;
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@INSPECTION_ID", inspection_id);
                parameters.Add("@TEST_ITEM_ID", test_item_id);
                using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
                {
                    // If several rows match, each one overwrites entity and the last row read is
                    // returned. With no match the method returns null.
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


        /// <summary>
        /// 取所有Lis检查数据
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.HISInspectionResultData> GetLisData(string pid,int type)
        {
            try
            {
                EntityList<Entity> entityList = new EntityList<Entity>();
                // The LEFT JOIN keeps sample rows that have no matching result; those give
                // entities whose result fields stay unset while the three sample fields are
                // filled. The type parameter is sent as the int's string form.
                string sqlText = @" SELECT A.CHECK_TIME,A.OUTPATIENT_ID,A.TEST_ORDER_NAME,B.* FROM  HIS_INSPECTION_SAMPLE A LEFT JOIN HIS_INSPECTION_RESULT B ON A.INSPECTION_ID=B.INSPECTION_ID  WHERE A.OUTPATIENT_ID=@OUTPATIENT_ID AND A.PATIENT_TYPE=@PATIENT_TYPE";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@OUTPATIENT_ID", pid);
                parameters.Add("@PATIENT_TYPE", type.ToString());

                using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
                {
                    while (reader.Read())
                    {
                        Entity entity = GetData(reader);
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



    }
}
