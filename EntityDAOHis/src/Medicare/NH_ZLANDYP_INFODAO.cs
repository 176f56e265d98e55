/*
 * Reads and writes the NH_ZLANDYP_INFO table, which is keyed by insureId. It also reads HIS drug
 * and treatment items together with their medicare mappings, and updates the I_ITEMRELATIONYP and
 * I_ITEMRELATIONZL mapping tables. The DataSet-based write methods, both FindByPrimaryKey
 * overloads and DeleteByPrimaryKey replace the shared data field with a new access object from
 * DataAccessFactory. They open it, run their SQL and close it in finally. The DataRow overloads,
 * FindAll, FindHISAll, updateYPEntity and updateZLEntity use whatever object data holds at that
 * moment and never open or close it, so the caller must have it ready. After a self-managing call,
 * data refers to the object that call just closed, not the one given to the constructor.
 */
using System;
using System.Data;
using System.Collections;
using EntityData.His.Medicare;
using Sylatro.Data;
using Sylatro.Framework;
namespace EntityDAO.His.Medicare
{
	/// <summary>
	/// NH_ZLANDYP_INFODAO 医保ETL医疗收费项目信息数据访问对象。
	/// </summary>
    public class NH_ZLANDYP_INFODAO : IEntityDAO
    {
        /// <summary>
        /// 数据库访问接口
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// 构造方法
        /// </summary>
        public NH_ZLANDYP_INFODAO()
		{
		}

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="data">数据库访问接口</param>
        public NH_ZLANDYP_INFODAO(IDataAccess data)
        {
            // The object stored here is only used by the methods that do not create their own
            // access object. The first self-managing method called overwrites it.
            this.data = data;
        }

        #region 增删改方法
        #region insertEntity 新增方法

        /// <summary>
        /// 新增方法
        /// </summary>
        /// <param name="entityData">医保ETL医疗收费项目信息实体数据集</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // This replaces the shared field. From here on, this instance keeps the new object
                // after the method returns, even though finally has closed it.
                data = DataAccessFactory.instance.CreateDataAccess();
                data.Open();
                SqlStruct SqlStruct = new SqlStruct();
                // Columns and parameters are listed in matching order. There are 17 of each, one
                // per NH_ZLANDYP_INFO column.
                SqlStruct.SqlString = @"INSERT INTO NH_ZLANDYP_INFO(insureId, classNo, grade, name, spec, conf, unit, price, everyMoney, ratio, adminLevel, isClinic, remark, inputPyCode, UPDATE_TIME, inputWbCode, approveMaxPrice ) values ( @insureId, @classNo, @grade, @name, @spec, @conf, @unit, @price, @everyMoney, @ratio, @adminLevel, @isClinic, @remark, @inputPyCode, @UPDATE_TIME, @inputWbCode, @approveMaxPrice)";
                // Each pair names an SQL parameter and the DataRow column whose value fills it.
                // Here the column names equal the table's column names, so the incoming rows must
                // use the same column names as NH_ZLANDYP_INFO.
                SqlStruct.ParamFields = new ParamField[] { 
                    new ParamField("@insureId", "insureId"), 
                    new ParamField("@classNo", "classNo"), 
                    new ParamField("@grade", "grade"), 
                    new ParamField("@name", "name"), 
                    new ParamField("@spec", "spec"), 
                    new ParamField("@conf", "conf"), 
                    new ParamField("@unit", "unit"), 
                    new ParamField("@price", "price"), 
                    new ParamField("@everyMoney", "everyMoney"), 
                    new ParamField("@ratio", "ratio"), 
                    new ParamField("@adminLevel", "adminLevel"), 
                    new ParamField("@isClinic", "isClinic"), 
                    new ParamField("@remark", "remark"),
                    new ParamField("@inputPyCode", "inputPyCode"),
                    new ParamField("@UPDATE_TIME", "UPDATE_TIME"),  
                    new ParamField("@inputWbCode", "inputWbCode"),
                    new ParamField("@approveMaxPrice", "approveMaxPrice")
                };
                // The table is looked up by the name NH_ZLANDYP_INFO. If the DataSet has no table
                // of that name, the indexer returns null and the loop throws, which still reaches
                // finally. An empty table runs no statements.
                foreach (DataRow row in entityData.Tables["NH_ZLANDYP_INFO"].Rows)
                {
                    // Each row is executed as its own statement, in table order. An exception on
                    // one row stops the loop, so later rows are not attempted.
                    data.ExecuteNonQuery(row, SqlStruct);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // This runs on success and on failure alike, so the connection opened above is
                // closed before the method returns or the exception leaves.
                data.Close();
            }
        }
        #endregion

        #region updateEntity 修改方法

        /// <summary>
        /// 修改方法
        /// </summary>
        /// <param name="entityData">医保ETL医疗收费项目信息实体数据集</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // This swaps the shared field to a new access object, the same as insertEntity
                // does.
                data = DataAccessFactory.instance.CreateDataAccess();
                data.Open();
                SqlStruct SqlStruct = new SqlStruct();
                // insureId is both set and used in WHERE from the same parameter, so the key
                // itself never changes. For example, a row whose insureId has no match in the
                // table updates nothing and raises no error here.
                SqlStruct.SqlString = @"UPDATE NH_ZLANDYP_INFO SET insureId=@insureId,classNo=@classNo,grade=@grade,name=@name,spec=@spec,conf=@conf,unit=@unit,price=@price,everyMoney=@everyMoney,ratio=@ratio,adminLevel=@adminLevel,isClinic=@isClinic,remark=@remark,inputPyCode=@inputPyCode,UPDATE_TIME=@UPDATE_TIME,inputWbCode=@inputWbCode,approveMaxPrice=@approveMaxPrice where  insureId=@insureId ";
                // This has the same 17 pairs as the insert, so every column of the matched record
                // is overwritten with the row's values, including nulls.
                SqlStruct.ParamFields = new ParamField[] { 
                    new ParamField("@insureId", "insureId"), 
                    new ParamField("@classNo", "classNo"), 
                    new ParamField("@grade", "grade"), 
                    new ParamField("@name", "name"), 
                    new ParamField("@spec", "spec"), 
                    new ParamField("@conf", "conf"), 
                    new ParamField("@unit", "unit"), 
                    new ParamField("@price", "price"), 
                    new ParamField("@everyMoney", "everyMoney"), 
                    new ParamField("@ratio", "ratio"), 
                    new ParamField("@adminLevel", "adminLevel"), 
                    new ParamField("@isClinic", "isClinic"), 
                    new ParamField("@remark", "remark"),
                    new ParamField("@inputPyCode", "inputPyCode"), 
                    new ParamField("@UPDATE_TIME", "UPDATE_TIME"), 
                    new ParamField("@inputWbCode", "inputWbCode"),
                    new ParamField("@approveMaxPrice", "approveMaxPrice")
                };
                // It reads from the table named NH_ZLANDYP_INFO, the same as the insert. Each row
                // becomes one UPDATE.
                foreach (DataRow row in entityData.Tables["NH_ZLANDYP_INFO"].Rows)
                {
                    data.ExecuteNonQuery(row, SqlStruct);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region deleteEntity 删除方法

        /// <summary>
        /// 删除方法
        /// </summary>
        /// <param name="entityData">医保ETL医疗收费项目信息实体数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                // This method also replaces the shared data field with a new opened object.
                data = DataAccessFactory.instance.CreateDataAccess();
                data.Open();
                SqlStruct SqlStruct = new SqlStruct();

                // Deletion goes only by insureId. For example, if two DataSet rows carry the same
                // insureId, the second DELETE simply affects no records.
                SqlStruct.SqlString = @"DELETE FROM NH_ZLANDYP_INFO  where insureId=@insureId  ";
                // Only the key is bound, so every other column of the incoming rows is ignored.
                SqlStruct.ParamFields = new ParamField[] { 
                    new ParamField("@insureId", "insureId")
                };
                // It iterates the NH_ZLANDYP_INFO table of the supplied DataSet. Rows are passed
                // as they stand, with no check of their RowState.
                foreach (DataRow row in entityData.Tables["NH_ZLANDYP_INFO"].Rows)
                {
                    data.ExecuteNonQuery(row, SqlStruct);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                data.Close();
            }
        }
        #endregion
        #endregion

        #region 查询方法
        #region FindByPrimaryKey 根据主键查找

        /// <summary>
        /// 根据主键查找
        /// </summary>
        /// <param name="KeyValue">主键集合</param>
        /// <returns>医保ETL医疗收费项目信息实体数据集</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                // The lookup opens its own access object and stores it in the shared field, like
                // the write methods do.
                data = DataAccessFactory.instance.CreateDataAccess();
                data.Open();
                string sql = "";
                QueryParameterCollection p;
                DataSet ds = new DataSet();

                sql = "SELECT insureId,classNo,grade,name,spec,conf,unit,price,everyMoney,ratio,adminLevel,isClinic,remark,inputPyCode,UPDATE_TIME,inputWbCode,approveMaxPrice from NH_ZLANDYP_INFO WHERE insureId=@insureId";
                // The capacity is 1 because only one parameter is added.
                p = new QueryParameterCollection(1);
                // Only the first element of the list is used as the key. An empty ArrayList makes
                // this indexer throw ArgumentOutOfRangeException, and any extra elements are
                // ignored.
                p.Add("@insureId", KeyValue[0]);
                // Results are filled into a table named NH_ZLANDYP_INFO inside a new untyped
                // DataSet, which is returned after finally closes the connection.
                data.ExecuteDataset(sql, p, ds, "NH_ZLANDYP_INFO");
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region FindByPrimaryKey 根据主键查找

        /// <summary>
        /// 根据主键查找
        /// </summary>
        /// <param name="strKeyValue">主键</param>
        /// <returns>医保ETL医疗收费项目信息实体数据集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                data = DataAccessFactory.instance.CreateDataAccess();
                data.Open();
                // This is the same column list and filter as the ArrayList overload, but the key
                // is passed directly instead of being taken from a list.
                string strSql = @"SELECT insureId,classNo,grade,name,spec,conf,unit,price,everyMoney,ratio,adminLevel,isClinic,remark,inputPyCode,UPDATE_TIME,inputWbCode,approveMaxPrice FROM NH_ZLANDYP_INFO " +
                 " WHERE " +
                 "  insureId=@insureId";
                QueryParameterCollection p = new QueryParameterCollection(1);
                // The key object goes into the parameter unconverted, so its type must suit the
                // insureId column.
                p.Add("@insureId", strKeyValue);
                DataSet ds = new DataSet();
                data.ExecuteDataset(strSql, p, ds, "NH_ZLANDYP_INFO");
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                data.Close();
            }
        }
        #endregion


        #region DeleteByPrimaryKey 根据主键删除

        /// <summary>
        /// 根据主键删除
        /// </summary>
        /// <param name="strKeyValue">主键</param>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            try
            {
                data = DataAccessFactory.instance.CreateDataAccess();
                data.Open();
                // This deletes by key without needing a DataRow. It is the single-value
                // counterpart of deleteEntity.
                string strSql = @"Delete FROM NH_ZLANDYP_INFO " +
                 " WHERE " +
                 "  insureId=@insureId";

                QueryParameterCollection p = new QueryParameterCollection(1);
                p.Add("@insureId", strKeyValue);

                // This uses the SQL-plus-parameters form of ExecuteNonQuery rather than the
                // row-mapping form used by the DataSet methods.
                data.ExecuteNonQuery(strSql, p);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                data.Close();
            }
        }
        #endregion



        #region FindAll 查找所有数据

        /// <summary>
        /// 查找所有数据
        /// </summary>
        /// <returns>医保ETL医疗收费项目信息实体数据集</returns>
        public DataSet FindAll()
        {
            try
            {
                string sql = "";
                // The result container is the typed NH_ZLANDYP_INFOData, which this method returns
                // as a DataSet.
                NH_ZLANDYP_INFOData entityData = new NH_ZLANDYP_INFOData();

                sql = "SELECT insureId,classNo,grade,name,spec,conf,unit,price,everyMoney,ratio,adminLevel,isClinic,remark,inputPyCode,UPDATE_TIME,inputWbCode,approveMaxPrice from NH_ZLANDYP_INFO";
                // This query runs on the current data object without opening it and has no finally
                // block, so the caller must supply an open connection, either through the
                // constructor or a prior arrangement.
                data.ExecuteDataset(sql, entityData, "NH_ZLANDYP_INFO");
                return entityData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region FindHISAll 查询his数据库药品和诊疗

        /// <summary>
        /// 查询his数据库药品和诊疗
        /// </summary>
        /// <returns></returns>
        public DataSet FindHISAll()
        {
            try
            {
                string sql = "";
                // An untyped DataSet is used here because the result combines columns from two
                // source joins rather than one entity table.
                DataSet entityData = new DataSet();

                // Two branches are joined by UNION ALL. The first lists drugs from T_CODEX_DETAIL
                // matched to I_ITEMRELATIONYP on LEECHDOMDETAILNO, tagged '药品'. The second lists
                // treatment items from D_SUMMARY_INFO matched to I_ITEMRELATIONZL on ITEMID,
                // tagged '诊疗', with SPECS fixed to '无'. Both branches must keep the same column
                // count and order. INNER JOIN drops HIS items that have no mapping row. Every row
                // gets isSaved 0, and PRE2 and PRE3 are exposed as XMLB and XMMC.
                sql = @" SELECT '药品' AS MEDTYPE,I.ITEMIDHIS,  T.TRADENAME AS ITEMNAMEHIS,T.SPECS AS SPECS,  I.ITEMIDMED AS ITEMIDMED,I.PRE2 AS XMLB,I.PRE3 AS XMMC,  T.SPELLNO,I.TRANDT,0 as isSaved,I.MEDICARETYPE,  T.UNIT, T.RETAILPRICE AS PRICE, I.PRE1,I.IMPORTDT  FROM T_CODEX_DETAIL T INNER JOIN I_ITEMRELATIONYP I  ON T.LEECHDOMDETAILNO=I.ITEMIDHIS  UNION ALL  SELECT '诊疗' AS MEDTYPE,I.ITEMIDHIS,  D.CHARGEITEM AS ITEMNAMEHIS,'无' AS SPECS,  I.ITEMIDMED AS ITEMIDMED,I.PRE2 AS XMLB,I.PRE3 AS XMMC,  D.SPELLNO,I.TRANDT,0 as isSaved,I.MEDICARETYPE,  D.UNIT, D.UNITPRICE AS PRICE, I.PRE1,I.IMPORTDT  FROM D_SUMMARY_INFO D INNER JOIN I_ITEMRELATIONZL I  ON D.ITEMID=I.ITEMIDHIS ";
                // The combined rows land in one table named HIS_ZLANDYP_INFO. MEDTYPE is the only
                // column that tells drug rows from treatment rows.
                data.ExecuteDataset(sql, entityData, "HIS_ZLANDYP_INFO");

                return entityData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion



        /// <summary>
        /// 修改方法
        /// </summary>
        /// <param name="row">医保ETL医疗收费项目信息实体行</param>
        public void updateEntity(DataRow row)
        {
            try
            {
                
                // This single-row update neither creates nor opens an access object. It is meant
                // to run on a connection the caller already holds, for example inside a loop of
                // its own.
                SqlStruct SqlStruct = new SqlStruct();
                // This has the same SQL and key rule as the DataSet updateEntity: the record is
                // found by the row's insureId, and all 17 columns are overwritten.
                SqlStruct.SqlString = @"UPDATE NH_ZLANDYP_INFO SET insureId=@insureId,classNo=@classNo,grade=@grade,name=@name,spec=@spec,conf=@conf,unit=@unit,price=@price,everyMoney=@everyMoney,ratio=@ratio,adminLevel=@adminLevel,isClinic=@isClinic,remark=@remark,inputPyCode=@inputPyCode,UPDATE_TIME=@UPDATE_TIME,inputWbCode=@inputWbCode,approveMaxPrice=@approveMaxPrice where  insureId=@insureId ";
                SqlStruct.ParamFields = new ParamField[] { 
                    new ParamField("@insureId", "insureId"), 
                    new ParamField("@classNo", "classNo"), 
                    new ParamField("@grade", "grade"), 
                    new ParamField("@name", "name"), 
                    new ParamField("@spec", "spec"), 
                    new ParamField("@conf", "conf"), 
                    new ParamField("@unit", "unit"), 
                    new ParamField("@price", "price"), 
                    new ParamField("@everyMoney", "everyMoney"), 
                    new ParamField("@ratio", "ratio"), 
                    new ParamField("@adminLevel", "adminLevel"), 
                    new ParamField("@isClinic", "isClinic"), 
                    new ParamField("@remark", "remark"),
                    new ParamField("@inputPyCode", "inputPyCode"),  
                    new ParamField("@UPDATE_TIME", "UPDATE_TIME"),  
                    new ParamField("@inputWbCode", "inputWbCode"),
                    new ParamField("@approveMaxPrice", "approveMaxPrice")
                };
                // One statement runs for the given row only. Exceptions propagate, and nothing is
                // closed here.
                data.ExecuteNonQuery(row, SqlStruct);
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 新增方法
        /// </summary>
        /// <param name="row">医保ETL医疗收费项目信息实体行</param>
        public void insertEntity(DataRow row)
        {
            try
            {
    
                // This is the single-row insert. Like the DataRow update, it relies on the current
                // data object already being open.
                SqlStruct SqlStruct = new SqlStruct();
                SqlStruct.SqlString = @"INSERT INTO NH_ZLANDYP_INFO(insureId, classNo, grade, name, spec, conf, unit, price, everyMoney, ratio, adminLevel, isClinic, remark, inputPyCode, UPDATE_TIME, inputWbCode, approveMaxPrice ) values ( @insureId, @classNo, @grade, @name, @spec, @conf, @unit, @price, @everyMoney, @ratio, @adminLevel, @isClinic, @remark, @inputPyCode, @UPDATE_TIME, @inputWbCode, @approveMaxPrice)";
                SqlStruct.ParamFields = new ParamField[] { 
                    new ParamField("@insureId", "insureId"), 
                    new ParamField("@classNo", "classNo"), 
                    new ParamField("@grade", "grade"), 
                    new ParamField("@name", "name"), 
                    new ParamField("@spec", "spec"), 
                    new ParamField("@conf", "conf"), 
                    new ParamField("@unit", "unit"), 
                    new ParamField("@price", "price"), 
                    new ParamField("@everyMoney", "everyMoney"), 
                    new ParamField("@ratio", "ratio"), 
                    new ParamField("@adminLevel", "adminLevel"), 
                    new ParamField("@isClinic", "isClinic"), 
                    new ParamField("@remark", "remark"),
                    new ParamField("@inputPyCode", "inputPyCode"),
                    new ParamField("@UPDATE_TIME", "UPDATE_TIME"),  
                    new ParamField("@inputWbCode", "inputWbCode"),
                    new ParamField("@approveMaxPrice", "approveMaxPrice")
                };
                // Exactly one INSERT is issued for the given row, so the caller controls how many
                // rows are inserted and on which connection.
                data.ExecuteNonQuery(row, SqlStruct);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        #region updateYPEntity 修改药品方法

        /// <summary>
        /// 修改药品方法
        /// </summary>
        /// <param name="entityData">药品实体数据集实体数据集</param>
        public void updateYPEntity(DataSet entityData)
        {
            try
            {
                // There is no factory call or Open here, so the drug-mapping update uses the
                // current data object as the caller left it.
                SqlStruct SqlStruct = new SqlStruct();
                // The mapping record is identified by the pair MEDICARETYPE and ITEMIDHIS. Those
                // two columns are only matched, never changed. The other seven columns are
                // overwritten from the row.
                SqlStruct.SqlString = @"UPDATE I_ITEMRELATIONYP SET ITEMIDMED=@ITEMIDMED,OPID=@OPID,IMPORTDT=@IMPORTDT,TRANDT=@TRANDT,PRE1=@PRE1,PRE2=@PRE2,PRE3=@PRE3 WHERE MEDICARETYPE=@MEDICARETYPE AND ITEMIDHIS=@ITEMIDHIS";
                SqlStruct.ParamFields = new ParamField[] { 
                    new ParamField("@ITEMIDMED", "ITEMIDMED"), 
                    new ParamField("@OPID", "OPID"), 
                    new ParamField("@IMPORTDT", "IMPORTDT"), 
                    new ParamField("@TRANDT", "TRANDT"), 
                    new ParamField("@PRE1", "PRE1"), 
                    new ParamField("@PRE2", "PRE2"), 
                    new ParamField("@PRE3", "PRE3"), 
                    new ParamField("@MEDICARETYPE", "MEDICARETYPE"), 
                    new ParamField("@ITEMIDHIS", "ITEMIDHIS")
                };
                // Rows are read from a table named I_ITEMRELATIONYP, not NH_ZLANDYP_INFO. A
                // DataSet without that table makes the loop throw.
                foreach (DataRow row in entityData.Tables["I_ITEMRELATIONYP"].Rows)
                {
                    // Each mapping row is one UPDATE. A row whose MEDICARETYPE and ITEMIDHIS pair
                    // has no match changes nothing.
                    data.ExecuteNonQuery(row, SqlStruct);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region updateZLEntity 修改诊疗方法

        /// <summary>
        /// 修改诊疗方法
        /// </summary>
        /// <param name="entityData">诊疗实体数据集实体数据集</param>
        public void updateZLEntity(DataSet entityData)
        {
            try
            {
                // Like updateYPEntity, this relies on an already-open data object and does no
                // connection handling.
                SqlStruct SqlStruct = new SqlStruct();
                // This is the same statement shape as the drug version, aimed at I_ITEMRELATIONZL,
                // with the same two-column match on MEDICARETYPE and ITEMIDHIS.
                SqlStruct.SqlString = @"UPDATE I_ITEMRELATIONZL SET ITEMIDMED=@ITEMIDMED,OPID=@OPID,IMPORTDT=@IMPORTDT,TRANDT=@TRANDT,PRE1=@PRE1,PRE2=@PRE2,PRE3=@PRE3 WHERE MEDICARETYPE=@MEDICARETYPE AND ITEMIDHIS=@ITEMIDHIS";
                // It carries the same nine parameters as updateYPEntity, listed in a different
                // order. Each pair still names its own parameter and column.
                SqlStruct.ParamFields = new ParamField[] { 
                    new ParamField("@ITEMIDMED", "ITEMIDMED"), 
                    new ParamField("@OPID", "OPID"), 
                    new ParamField("@IMPORTDT", "IMPORTDT"), 
                    new ParamField("@PRE1", "PRE1"), 
                    new ParamField("@PRE2", "PRE2"), 
                    new ParamField("@PRE3", "PRE3"), 
                    new ParamField("@MEDICARETYPE", "MEDICARETYPE"), 
                    new ParamField("@ITEMIDHIS", "ITEMIDHIS"), 
                    new ParamField("@TRANDT", "TRANDT")
                };
                // Rows come from a table named I_ITEMRELATIONZL. A DataSet holding both mapping
                // tables can therefore be passed to both update methods.
                foreach (DataRow row in entityData.Tables["I_ITEMRELATIONZL"].Rows)
                {
                    data.ExecuteNonQuery(row, SqlStruct);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion 

        #endregion
    }
}
