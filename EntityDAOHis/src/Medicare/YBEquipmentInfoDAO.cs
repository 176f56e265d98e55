/*
 * Stores and reads YB_EQUIPMENT_INFO records, one DataSet row per record, through the IDataAccess
 * given to the constructor. Records are keyed by AKA100. insertEntity writes all 18 columns per
 * row, deleteEntity(DataSet) removes records by each row's AKA100, and updateEntity replays only
 * the DataSet's pending changes as INSERT, DELETE or UPDATE, chosen by RowState. Both
 * FindByPrimaryKey overloads select the same 18 columns by name into a typed YBEquipmentInfoData,
 * while the parameterless deleteEntity clears the whole table. Any exception is rethrown as a
 * LogonException that wraps the original.
 */
#region  using语句
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Medicare;
#endregion
namespace EntityDAO.His.Medicare
{
    /// <summary>
    /// 民政医保人体植入记录DAO
    /// </summary>
    public class YBEquipmentInfoDAO : IEntityDAO
    {
        #region  类构造函数

        /// <summary>
        /// Used by every method; it stays null after the parameterless constructor, and then every
        /// call fails with a LogonException.
        /// </summary>
        private IDataAccess data;

        public YBEquipmentInfoDAO()
        {

        }

        /// <summary>
        /// The only way to supply the data access object, so this constructor must be used before
        /// any method is called.
        /// </summary>
        public YBEquipmentInfoDAO(IDataAccess data)
        {
            this.data = data;
        }

        #endregion


        /// <summary>
        /// 插入指定的DataSet
        /// </summary>
        /// <param name="ds">被插入的DataSet</param>
        #region

        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct();

                // Writes all 18 columns, so the source table must have a column for each name
                // listed below, because each ParamField pairs a parameter with the row column of
                // the same name.
                sqlstruct.SqlString = "INSERT INTO YB_EQUIPMENT_INFO (AAE013,AAE035,AKA030,AKA032,AKA063,AKA064,AKA066,AKA068,AKA070,AKA071,AKA072,AKA100,AKA101,AKA102,AKA103,AKA104,AKA105,AKA106) values (@AAE013,@AAE035,@AKA030,@AKA032,@AKA063,@AKA064,@AKA066,@AKA068,@AKA070,@AKA071,@AKA072,@AKA100,@AKA101,@AKA102,@AKA103,@AKA104,@AKA105,@AKA106)";

                sqlstruct.ParamFields = new ParamField[] 
                { 
                	new ParamField("@AAE013","AAE013"),
                	new ParamField("@AAE035","AAE035"),
                	new ParamField("@AKA030","AKA030"),
                	new ParamField("@AKA032","AKA032"),
                	new ParamField("@AKA063","AKA063"),
                	new ParamField("@AKA064","AKA064"),
                	new ParamField("@AKA066","AKA066"),
                	new ParamField("@AKA068","AKA068"),
                	new ParamField("@AKA070","AKA070"),
                	new ParamField("@AKA071","AKA071"),
                	new ParamField("@AKA072","AKA072"),
                	new ParamField("@AKA100","AKA100"),
                	new ParamField("@AKA101","AKA101"),
                	new ParamField("@AKA102","AKA102"),
                	new ParamField("@AKA103","AKA103"),
                	new ParamField("@AKA104","AKA104"),
                	new ParamField("@AKA105","AKA105"),
                	new ParamField("@AKA106","AKA106")
                 };

                // Runs one INSERT per row of the table named YB_EQUIPMENT_INFO, whatever the row's
                // state; an empty table inserts nothing.
                foreach (DataRow row in entityData.Tables["YB_EQUIPMENT_INFO"].Rows)
                {
                    data.ExecuteNonQuery(row, sqlstruct);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// 批量更新指定的DataSet
        /// </summary>
        /// <param name="ds">待更新的DataSet</param>
        #region

        public void updateEntity(DataSet entityData)
        {
            try
            {
                // Returns at once when the DataSet holds no added, deleted or modified rows, so no
                // SQL runs.
                if (entityData.GetChanges() == null)
                    return;

                SqlStruct sqlstruct = new SqlStruct();

                // Loops over the GetChanges copy, which holds changed rows only; the caller's
                // DataSet is not marked as accepted here.
                foreach (DataRow row in entityData.GetChanges().Tables["YB_EQUIPMENT_INFO"].Rows)
                {
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            // Same statement as insertEntity; it is set again on every Added row
                            // because the Deleted and Modified cases overwrite the shared
                            // SqlStruct.
                            sqlstruct.SqlString = "INSERT INTO YB_EQUIPMENT_INFO (AAE013,AAE035,AKA030,AKA032,AKA063,AKA064,AKA066,AKA068,AKA070,AKA071,AKA072,AKA100,AKA101,AKA102,AKA103,AKA104,AKA105,AKA106) values (@AAE013,@AAE035,@AKA030,@AKA032,@AKA063,@AKA064,@AKA066,@AKA068,@AKA070,@AKA071,@AKA072,@AKA100,@AKA101,@AKA102,@AKA103,@AKA104,@AKA105,@AKA106)";

                            sqlstruct.ParamFields = new ParamField[] 
                            { 
                            	new

 ParamField("@AAE013","AAE013"),
                            	new ParamField("@AAE035","AAE035"),
                            	new ParamField("@AKA030","AKA030"),
                            	new ParamField("@AKA032","AKA032"),
                            	new ParamField("@AKA063","AKA063"),
                            	new ParamField("@AKA064","AKA064"),
                            	new ParamField("@AKA066","AKA066"),
                            	new ParamField("@AKA068","AKA068"),
                            	new ParamField("@AKA070","AKA070"),
                            	new ParamField("@AKA071","AKA071"),
                            	new ParamField("@AKA072","AKA072"),
                            	new ParamField("@AKA100","AKA100"),
                            	new ParamField("@AKA101","AKA101"),
                            	new ParamField("@AKA102","AKA102"),
                            	new ParamField("@AKA103","AKA103"),
                            	new ParamField("@AKA104","AKA104"),
                            	new ParamField("@AKA105","AKA105"),
                            	new ParamField("@AKA106","AKA106")
                             };

                            data.ExecuteNonQuery(row, sqlstruct);

                            break;

                        case DataRowState.Deleted:
                            sqlstruct.SqlString = "DELETE FROM YB_EQUIPMENT_INFO WHERE AKA100=@AKA100";

                            sqlstruct.ParamFields = new ParamField[] { new ParamField("@AKA100", "AKA100") };

                            // A Deleted row has no current values, so AKA100 could not be read;
                            // rejecting the deletion on the copy brings back its original values
                            // first, and only then can the DELETE bind the key.
                            row.RejectChanges();//把行的状态还原为unchanged
                            data.ExecuteNonQuery(row, sqlstruct);
                         

                            break;

                        case DataRowState.Modified:
                            // Sets 17 columns, every one except AKA100, which appears only in the
                            // WHERE clause, so an update never rewrites the key.
                            sqlstruct.SqlString = "UPDATE YB_EQUIPMENT_INFO SET AAE013=@AAE013,AAE035=@AAE035,AKA030=@AKA030,AKA032=@AKA032,AKA063=@AKA063,AKA064=@AKA064,AKA066=@AKA066,AKA068=@AKA068,AKA070=@AKA070,AKA071=@AKA071,AKA072=@AKA072,AKA101=@AKA101,AKA102=@AKA102,AKA103=@AKA103,AKA104=@AKA104,AKA105=@AKA105,AKA106=@AKA106 WHERE AKA100=@AKA100";

                            sqlstruct.ParamFields = new ParamField[]
                             { 
                             new ParamField("@AAE013","AAE013"),
                             new ParamField("@AAE035","AAE035"),
                             new ParamField("@AKA030","AKA030"),
                             new ParamField("@AKA032","AKA032"),
                             new ParamField("@AKA063","AKA063"),
                             new ParamField("@AKA064","AKA064"),
                             new ParamField("@AKA066","AKA066"),
                             new ParamField("@AKA068","AKA068"),
                             new ParamField("@AKA070","AKA070"),
                             new ParamField("@AKA071","AKA071"),
                             new ParamField("@AKA072","AKA072"),
                             new ParamField("@AKA101","AKA101"),
                             new ParamField("@AKA102","AKA102"),
                             new ParamField("@AKA103","AKA103"),
                             new ParamField("@AKA104","AKA104"),
                             new ParamField("@AKA105","AKA105"),
                             new ParamField("@AKA106","AKA106"),
                            new ParamField("@AKA100","AKA100") 
                             };

                            data.ExecuteNonQuery(row, sqlstruct);

                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// 批量删除指定的DataSet
        /// </summary>
        /// <param name="ds">待删除的DataSet</param>
        #region

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct();

                // Deletes by AKA100 alone; a value that matches no record deletes nothing.
                sqlstruct.SqlString = "DELETE FROM YB_EQUIPMENT_INFO WHERE AKA100=@AKA100";

                sqlstruct.ParamFields = new ParamField[] { new ParamField("@AKA100", "AKA100") };

                // Every row in the table issues a DELETE, whatever its RowState, and an empty
                // table issues none.
                foreach (DataRow row in entityData.Tables["YB_EQUIPMENT_INFO"].Rows)
                {
                    data.ExecuteNonQuery(row, sqlstruct);
                    
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// 通过主键返回DataSet
        /// </summary>
        /// <param name="strKeyValue">主键索引</param>
        /// <returns>指定主键的DataSet</returns>
        #region
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct();

                string strsql = "";

                // The leading space separates the clause from the "WHERE" it is joined onto.
                string vWhereClause = " AKA100=@AKA100";

                // Lists the same 18 columns that the insert writes, so the typed dataset gets
                // exactly those columns.
                strsql = "SELECT YB_EQUIPMENT_INFO.AAE013,YB_EQUIPMENT_INFO.AAE035,YB_EQUIPMENT_INFO.AKA030,YB_EQUIPMENT_INFO.AKA032,YB_EQUIPMENT_INFO.AKA063,YB_EQUIPMENT_INFO.AKA064,YB_EQUIPMENT_INFO.AKA066,YB_EQUIPMENT_INFO.AKA068,YB_EQUIPMENT_INFO.AKA070,YB_EQUIPMENT_INFO.AKA071,YB_EQUIPMENT_INFO.AKA072,YB_EQUIPMENT_INFO.AKA100,YB_EQUIPMENT_INFO.AKA101,YB_EQUIPMENT_INFO.AKA102,YB_EQUIPMENT_INFO.AKA103,YB_EQUIPMENT_INFO.AKA104,YB_EQUIPMENT_INFO.AKA105,YB_EQUIPMENT_INFO.AKA106 from YB_EQUIPMENT_INFO WHERE"
                               + vWhereClause;

                QueryParameterCollection paramCol = new QueryParameterCollection(1);
                // The key is bound as the given object, without conversion.
                paramCol.Add("@AKA100", strKeyValue);
                   
                
                YBEquipmentInfoData dataset = new YBEquipmentInfoData();
                // The typed dataset is returned even if no record has this AKA100.
                data.ExecuteDataset(strsql, paramCol, dataset, "YB_EQUIPMENT_INFO");

                return dataset;
                
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion


        #region  方法覆写



        /// <summary>
        /// 通过主键返回DataSet
        /// </summary>
        /// <param name="KeyValue">索引值</param>
        /// <returns>指定索引指向的DataSet</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct();

                string strsql = "";

                string vWhereClause = " AKA100=@AKA100";

                strsql = "SELECT YB_EQUIPMENT_INFO.AAE013,YB_EQUIPMENT_INFO.AAE035,YB_EQUIPMENT_INFO.AKA030,YB_EQUIPMENT_INFO.AKA032,YB_EQUIPMENT_INFO.AKA063,YB_EQUIPMENT_INFO.AKA064,YB_EQUIPMENT_INFO.AKA066,YB_EQUIPMENT_INFO.AKA068,YB_EQUIPMENT_INFO.AKA070,YB_EQUIPMENT_INFO.AKA071,YB_EQUIPMENT_INFO.AKA072,YB_EQUIPMENT_INFO.AKA100,YB_EQUIPMENT_INFO.AKA101,YB_EQUIPMENT_INFO.AKA102,YB_EQUIPMENT_INFO.AKA103,YB_EQUIPMENT_INFO.AKA104,YB_EQUIPMENT_INFO.AKA105,YB_EQUIPMENT_INFO.AKA106 from YB_EQUIPMENT_INFO WHERE"
                               + vWhereClause;

                 QueryParameterCollection paramCol = new QueryParameterCollection(1);
                // Only the first element is used as the AKA100 key and any others are ignored; an
                // empty list throws, and the error comes back as a LogonException.
                paramCol.Add("@AKA100", KeyValue[0]);
                
                
                YBEquipmentInfoData dataset = new YBEquipmentInfoData();
                data.ExecuteDataset(strsql, paramCol, dataset,"YB_EQUIPMENT_INFO");

                return dataset;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region   删除全部记录
        /// <summary>
        /// Unlike the overload that takes a DataSet, this one has no WHERE clause and removes every
        /// record in the table.
        /// </summary>
        public void deleteEntity()
        {
            try
            {
                string strsql = "DELETE FROM　YB_EQUIPMENT_INFO ";

                 // Uses the ExecuteNonQuery overload that takes only SQL text, since there is no
                 // row or parameter to bind.
                 data.ExecuteNonQuery(strsql);
            }

            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

    }
}
