/*
 * Persists YB_EXAMINE_INFO rows held in a DataSet and reads them back into DataSets, through an
 * IDataAccess given to the constructor. Write methods describe each statement with a SqlStruct,
 * whose ParamFields pair each SQL parameter with the DataRow column of the same name. Each row is
 * then passed with that struct to ExecuteNonQuery. AKA090 is the only column used to locate a row
 * for update, delete and lookup. updateEntity picks insert, update or delete for each row from its
 * RowState, whereas insertEntity and deleteEntity apply one statement to every row. Any failure is
 * rethrown as a LogonException wrapping the original.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Medicare;

namespace EntityDAO.His.Medicare
{
    public class YBExamineInfoDAO : IEntityDAO
    {
        /// <summary>
        /// Left null by the parameterless constructor. Every method dereferences it, so an instance
        /// meant to reach the database must be built with the IDataAccess constructor.
        /// </summary>
        private IDataAccess data;
        #region 构造函数
        public YBExamineInfoDAO() { }
        public YBExamineInfoDAO(IDataAccess data)
        {
            this.data = data;
        }
        #endregion

        #region 实体层方法
        /// <summary>
        ///插入YBExamineInfo
        /// </summary>
        /// <param name="entityData">DataSet数据集合</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "INSERT INTO YB_EXAMINE_INFO (AAA104,AAE011,AAE013,AAE030,AAE031,AAE035,AAE036,AAE101,AKA021,AKA031,AKA032,AKA063,AKA064,AKA065,AKA066,AKA068,AKA070,AKA071,AKA072,AKA073,AKA074,AKA075,AKA080,AKA082,AKA090,AKA091,AKA101,AKC069,ZKA001,ZKA004) values (@AAA104,@AAE011,@AAE013,@AAE030,@AAE031,@AAE035,@AAE036,@AAE101,@AKA021,@AKA031,@AKA032,@AKA063,@AKA064,@AKA065,@AKA066,@AKA068,@AKA070,@AKA071,@AKA072,@AKA073,@AKA074,@AKA075,@AKA080,@AKA082,@AKA090,@AKA091,@AKA101,@AKC069,@ZKA001,@ZKA004)";
                // Each of the 30 columns in the INSERT has a matching ParamField in the same
                // order, so adding a column means extending both the statement and this array.
                sqlStruct.ParamFields = new ParamField[] { new ParamField("@AAA104", "AAA104"),new ParamField("@AAE011", "AAE011"),new ParamField("@AAE013", "AAE013"),new ParamField("@AAE030", "AAE030"),new ParamField("@AAE031", "AAE031"),new ParamField("@AAE035", "AAE035"),new ParamField("@AAE036", "AAE036"),new ParamField("@AAE101", "AAE101"),new ParamField("@AKA021", "AKA021"),new ParamField("@AKA031", "AKA031"),new ParamField("@AKA032", "AKA032"),new ParamField("@AKA063", "AKA063"),new ParamField("@AKA064", "AKA064"),new ParamField("@AKA065", "AKA065"),new ParamField("@AKA066", "AKA066"),new ParamField("@AKA068", "AKA068"),new ParamField("@AKA070", "AKA070"),new ParamField("@AKA071", "AKA071"),new ParamField("@AKA072", "AKA072"),new ParamField("@AKA073", "AKA073"),new ParamField("@AKA074", "AKA074"),new ParamField("@AKA075", "AKA075"),new ParamField("@AKA080", "AKA080"),new ParamField("@AKA082", "AKA082"),new ParamField("@AKA090", "AKA090"),new ParamField("@AKA091", "AKA091"),new ParamField("@AKA101", "AKA101"),new ParamField("@AKC069", "AKC069"),new ParamField("@ZKA001", "ZKA001"),new ParamField("@ZKA004", "ZKA004") };
                // Every row of the named table is inserted whatever its RowState, so the table
                // should hold only new rows. If the DataSet has no table named YB_EXAMINE_INFO,
                // the indexer returns null and the loop throws, and that error is rewrapped below.
                foreach (System.Data.DataRow dataRow in entityData.Tables["YB_EXAMINE_INFO"].Rows)
                {
                    this.data.ExecuteNonQuery(dataRow, sqlStruct);
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 更新YBExamineInfo
        /// </summary>
        /// <param name="entityData">DataSet数据集合</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct is shared by all rows. Each case below sets both SqlString and
                // ParamFields before executing, so nothing carries over from the previous row's
                // statement.
                SqlStruct sqlStruct = new SqlStruct();
                //遍历数据行，并提交到数据库
                DataSet changes = entityData.GetChanges();
                // GetChanges returns null when no row was added, modified or deleted, so an
                // unchanged DataSet causes no database work.
                if (changes == null)
                {
                    return;
                }
                // Only changed rows are in this copy, and any state not listed in the switch is
                // skipped. The caller's entityData keeps its row states, because nothing here
                // calls AcceptChanges on it.
                foreach (System.Data.DataRow dataRow in changes.Tables["YB_EXAMINE_INFO"].Rows)
                {
                    //判断修改类型
                    switch (dataRow.RowState)
                    {
                        // Added rows get the same 30-column INSERT that insertEntity uses.
                        case DataRowState.Added:
                            //插入数据行
                            sqlStruct.SqlString = "INSERT INTO YB_EXAMINE_INFO (AAA104,AAE011,AAE013,AAE030,AAE031,AAE035,AAE036,AAE101,AKA021,AKA031,AKA032,AKA063,AKA064,AKA065,AKA066,AKA068,AKA070,AKA071,AKA072,AKA073,AKA074,AKA075,AKA080,AKA082,AKA090,AKA091,AKA101,AKC069,ZKA001,ZKA004) values (@AAA104,@AAE011,@AAE013,@AAE030,@AAE031,@AAE035,@AAE036,@AAE101,@AKA021,@AKA031,@AKA032,@AKA063,@AKA064,@AKA065,@AKA066,@AKA068,@AKA070,@AKA071,@AKA072,@AKA073,@AKA074,@AKA075,@AKA080,@AKA082,@AKA090,@AKA091,@AKA101,@AKC069,@ZKA001,@ZKA004)"; sqlStruct.ParamFields = new ParamField[] { new ParamField("@AAA104", "AAA104"),new ParamField("@AAE011", "AAE011"),new ParamField("@AAE013", "AAE013"),new ParamField("@AAE030", "AAE030"),new ParamField("@AAE031", "AAE031"),new ParamField("@AAE035", "AAE035"),new ParamField("@AAE036", "AAE036"),new ParamField("@AAE101", "AAE101"),new ParamField("@AKA021", "AKA021"),new ParamField("@AKA031", "AKA031"),new ParamField("@AKA032", "AKA032"),new ParamField("@AKA063", "AKA063"),new ParamField("@AKA064", "AKA064"),new ParamField("@AKA065", "AKA065"),new ParamField("@AKA066", "AKA066"),new ParamField("@AKA068", "AKA068"),new ParamField("@AKA070", "AKA070"),new ParamField("@AKA071", "AKA071"),new ParamField("@AKA072", "AKA072"),new ParamField("@AKA073", "AKA073"),new ParamField("@AKA074", "AKA074"),new ParamField("@AKA075", "AKA075"),new ParamField("@AKA080", "AKA080"),new ParamField("@AKA082", "AKA082"),new ParamField("@AKA090", "AKA090"),new ParamField("@AKA091", "AKA091"),new ParamField("@AKA101", "AKA101"),new ParamField("@AKC069", "AKC069"),new ParamField("@ZKA001", "ZKA001"),new ParamField("@ZKA004", "ZKA004") };
                            this.data.ExecuteNonQuery(dataRow, sqlStruct);
                            break;
                        case DataRowState.Deleted:
                            sqlStruct.SqlString = "DELETE YB_EXAMINE_INFO WHERE AKA090=@AKA090";
                            sqlStruct.ParamFields = new ParamField[] { new ParamField("@AKA090", "AKA090") };
                            // A Deleted row's values cannot be read, so RejectChanges restores
                            // this row in the changes copy to its original values. The AKA090
                            // parameter can then pick up the key the row had when it was loaded.
                            dataRow.RejectChanges();
                            this.data.ExecuteNonQuery(dataRow, sqlStruct);
                            break;
                        case DataRowState.Modified:
                            // Every column except AKA090 is overwritten from the row. AKA090 is
                            // left out of SET and used only in WHERE, which is why its ParamField
                            // is listed last.
                            sqlStruct.SqlString = "UPDATE YB_EXAMINE_INFO SET AAA104=@AAA104,AAE011=@AAE011,AAE013=@AAE013,AAE030=@AAE030,AAE031=@AAE031,AAE035=@AAE035,AAE036=@AAE036,AAE101=@AAE101,AKA021=@AKA021,AKA031=@AKA031,AKA032=@AKA032,AKA063=@AKA063,AKA064=@AKA064,AKA065=@AKA065,AKA066=@AKA066,AKA068=@AKA068,AKA070=@AKA070,AKA071=@AKA071,AKA072=@AKA072,AKA073=@AKA073,AKA074=@AKA074,AKA075=@AKA075,AKA080=@AKA080,AKA082=@AKA082,AKA091=@AKA091,AKA101=@AKA101,AKC069=@AKC069,ZKA001=@ZKA001,ZKA004=@ZKA004 WHERE AKA090=@AKA090"; sqlStruct.ParamFields = new ParamField[] { new ParamField("@AAA104", "AAA104"),new ParamField("@AAE011", "AAE011"),new ParamField("@AAE013", "AAE013"),new ParamField("@AAE030", "AAE030"),new ParamField("@AAE031", "AAE031"),new ParamField("@AAE035", "AAE035"),new ParamField("@AAE036", "AAE036"),new ParamField("@AAE101", "AAE101"),new ParamField("@AKA021", "AKA021"),new ParamField("@AKA031", "AKA031"),new ParamField("@AKA032", "AKA032"),new ParamField("@AKA063", "AKA063"),new ParamField("@AKA064", "AKA064"),new ParamField("@AKA065", "AKA065"),new ParamField("@AKA066", "AKA066"),new ParamField("@AKA068", "AKA068"),new ParamField("@AKA070", "AKA070"),new ParamField("@AKA071", "AKA071"),new ParamField("@AKA072", "AKA072"),new ParamField("@AKA073", "AKA073"),new ParamField("@AKA074", "AKA074"),new ParamField("@AKA075", "AKA075"),new ParamField("@AKA080", "AKA080"),new ParamField("@AKA082", "AKA082"),new ParamField("@AKA091", "AKA091"),new ParamField("@AKA101", "AKA101"),new ParamField("@AKC069", "AKC069"),new ParamField("@ZKA001", "ZKA001"),new ParamField("@ZKA004", "ZKA004"),new ParamField("@AKA090", "AKA090") };
                            this.data.ExecuteNonQuery(dataRow, sqlStruct);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 删除YBExamineInfo
        /// </summary>
        /// <param name="entityData">DataSet数据集合</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                //执行数据删除
                sqlStruct.SqlString = "DELETE FROM YB_EXAMINE_INFO WHERE AKA090=@AKA090";
                // Each row of the table is deleted by its AKA090 whatever its RowState. Rows that
                // share an AKA090 value simply repeat the same delete.
                sqlStruct.ParamFields = new ParamField[] { new ParamField("@AKA090", "AKA090") };
                //遍历数据行，并提交到数据库
                foreach (System.Data.DataRow dataRow in entityData.Tables["YB_EXAMINE_INFO"].Rows)
                {
                    this.data.ExecuteNonQuery(dataRow, sqlStruct);
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询YBExamineInfo单个实体
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlText = "";
                // The filled YBExamineInfoData is returned as a DataSet, and the query fills its
                // YB_EXAMINE_INFO table.
                EntityData.His.Medicare.YBExamineInfoData theEntityData = new EntityData.His.Medicare.YBExamineInfoData();
                sqlText = "SELECT * from YB_EXAMINE_INFO WHERE AKA090=@AKA090";
                QueryParameterCollection queryParams = new QueryParameterCollection(1);
                // The key is taken as object, so any value the provider can bind to AKA090 is
                // accepted. When nothing matches, the returned data set holds an empty table
                // rather than being null.
                queryParams.Add("@AKA090", strKeyValue);
                this.data.ExecuteDataset(sqlText, queryParams, theEntityData, "YB_EXAMINE_INFO");
                return theEntityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询YBExamineInfo单个实体
        /// </summary>
        /// <param name="KeyValue">主键值数组</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlText = "";
                EntityData.His.Medicare.YBExamineInfoData theEntityData = new EntityData.His.Medicare.YBExamineInfoData();
                sqlText = "SELECT * from YB_EXAMINE_INFO WHERE AKA090=@AKA090";
                QueryParameterCollection queryParams = new QueryParameterCollection(1);
                // Only the first element is used. An empty list makes the ArrayList indexer throw
                // ArgumentOutOfRangeException, which surfaces as a LogonException.
                queryParams.Add("@AKA090", KeyValue[0]);
                this.data.ExecuteDataset(sqlText, queryParams, theEntityData, "YB_EXAMINE_INFO");
                return theEntityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询一个病人检查记录
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public DataRow FindByItemId(string itemId)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlText = "";
                EntityData.His.Medicare.YBExamineInfoData theEntityData = new EntityData.His.Medicare.YBExamineInfoData();
                sqlText = "SELECT * from YB_EXAMINE_INFO WHERE AKA090=@AKA090";
                QueryParameterCollection queryParams = new QueryParameterCollection(1);
                queryParams.Add("@AKA090", itemId);
                this.data.ExecuteDataset(sqlText, queryParams, theEntityData, "YB_EXAMINE_INFO");
                // Reads Tables[0] rather than the named table, and hands back the first matching
                // row, or null when the key is absent.
                if (theEntityData.Tables[0].Rows.Count > 0)
                {
                    return theEntityData.Tables[0].Rows[0];
                }

                return null;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询YBExamineInfo全部数据
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            try
            {
                // The result goes into a plain DataSet rather than YBExamineInfoData, so its table
                // name is whatever ExecuteDataset assigns and not necessarily YB_EXAMINE_INFO.
                string sqlText = "SELECT YB_EXAMINE_INFO.* FROM YB_EXAMINE_INFO ";
                DataSet retDs = new DataSet();
                this.data.ExecuteDataset(sqlText, retDs);
                return retDs;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Empties the whole YB_EXAMINE_INFO table with no condition. Unlike the DataSet overload,
        /// it needs no rows from the caller.
        /// </summary>
        public void deleteEntity()
        {
            try
            {
                string sqlText = "DELETE FROM　YB_EXAMINE_INFO ";
                this.data.ExecuteNonQuery(sqlText);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
    }
}
