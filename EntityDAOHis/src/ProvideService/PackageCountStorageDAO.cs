/*
 * Keeps per-office package stock counts in PRS_PACKAGECOUNTSTORAGE, where each row is identified
 * by OFFICEID plus PACKAGEID. The row-based methods take a DataSet and run one statement per row,
 * with SqlStruct and ParamField pairing each SQL parameter with a column of that row. The other
 * methods build a QueryParameterCollection from plain key values. All methods share the data
 * field: it is set by the constructor, but updateEntity and FindAll replace it with a newly
 * created, opened connection that later calls on the same instance keep using.
 * UpdateOrInsertEntity adds incoming amounts and creates missing rows, while
 * UpdateCountStorageAmout checks stock before a decrease.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.ProvideService
{
    public class PackageCountStorageDAO : IEntityDAO
    {
        /// <summary>
        /// This is the connection every query runs on. Other methods depend on it being set before
        /// they are called.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// This constructor leaves data null, so every method except updateEntity and FindAll would
        /// dereference null unless one of those two has already run on this instance.
        /// </summary>
        public PackageCountStorageDAO() { }
        public PackageCountStorageDAO(IDataAccess data)
        {
            this.data = data;
        }
        #region IEntityDAO 成员

        /// <summary>
        /// 插入一行或者多行
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "INSERT INTO PRS_PACKAGECOUNTSTORAGE(AMOUNT, OFFICEID, PACKAGEID, PUTPLACE, STORAGELOWERLIMIT, STORAGEUPERLIMIT ) values ( @AMOUNT, @OFFICEID, @PACKAGEID, @PUTPLACE, @STORAGELOWERLIMIT, @STORAGEUPERLIMIT)";
                // Each ParamField pairs a parameter name with the column of the row handed to
                // ExecuteNonQuery that supplies its value.
                sqlStruct.ParamFields = new ParamField[]{
		                        new ParamField("@AMOUNT","AMOUNT"), 
		                        new ParamField("@OFFICEID","OFFICEID"), 
		                        new ParamField("@PACKAGEID","PACKAGEID"), 
		                        new ParamField("@PUTPLACE","PUTPLACE"), 
		                        new ParamField("@STORAGELOWERLIMIT","STORAGELOWERLIMIT"), 
		                        new ParamField("@STORAGEUPERLIMIT","STORAGEUPERLIMIT")
		    };

                // The table is looked up by the name PRS_PACKAGECOUNTSTORAGE, so a DataSet that
                // lacks it fails on null. An empty table inserts nothing. Each row is a separate
                // statement and no transaction is opened here, so rows before a failing one stay
                // executed.
                for (int i = 0; i < entityData.Tables["PRS_PACKAGECOUNTSTORAGE"].Rows.Count; i++)
                {
                    data.ExecuteNonQuery(entityData.Tables["PRS_PACKAGECOUNTSTORAGE"].Rows[i], sqlStruct);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 按照入库单录入到消毒包库存表，如果该消毒包存在库存表中则进行修改，
        /// 如果不存在则进行插入操作
        /// </summary>
        /// <param name="entityData">DataSet</param>
        public void UpdateOrInsertEntity(DataSet entityData)
        {
            SqlStruct sqlStruct = null;
            int count = 0;
            int inserted = 0;
            try
            {
                QueryParameterCollection qc = new QueryParameterCollection();
                // The incoming amount is added to the stored AMOUNT rather than replacing it. For
                // example, stock 10 plus a row with AMOUNT 3 gives 13.
                string str = "UPDATE PRS_PACKAGECOUNTSTORAGE SET AMOUNT = AMOUNT + @AMOUNT WHERE " +
                            " OFFICEID=@OFFICEID AND PACKAGEID=@PACKAGEID ";

                // Unlike the other row-based methods, this loop reads the first table of the
                // DataSet whatever its name.
                for (int i = 0; i < entityData.Tables[0].Rows.Count; i++)
                {
                    // One collection is reused for every row, so it is cleared first; otherwise
                    // parameters from the previous row would pile up.
                    qc.Clear();
                    qc.Add("@AMOUNT", entityData.Tables[0].Rows[i]["AMOUNT"]);
                    qc.Add("@OFFICEID", entityData.Tables[0].Rows[i]["OFFICEID"]);
                    qc.Add("@PACKAGEID", entityData.Tables[0].Rows[i]["PACKAGEID"]);

                    count = data.ExecuteNonQuery(str, qc);
                    // No matching office and package row exists yet, so the whole row is inserted
                    // and its AMOUNT becomes the starting stock. For example, a missing row with
                    // AMOUNT 3 is inserted with 3.
                    if (count == 0)
                    {
                        sqlStruct = InsertPrepare();
                        inserted = data.ExecuteNonQuery(entityData.Tables[0].Rows[i], sqlStruct);
                        // An insert that affects no rows is treated as failure. The exception is
                        // caught below and rethrown as LogonException with the same message.
                        if (inserted == 0)
                        {
                            throw new Exception("插入失败！");
                        }
                    }

                }
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 用于修改库存表所需要的sqlStruct
        /// </summary>
        /// <returns>SqlStruct</returns>
        private SqlStruct InsertPrepare()
        {

            // This builds the same six-column insert as insertEntity, each parameter bound to the
            // same-named column of the row.
            SqlStruct sqlStruct = new SqlStruct();
            sqlStruct.SqlString = "INSERT INTO PRS_PACKAGECOUNTSTORAGE(AMOUNT, OFFICEID, PACKAGEID, PUTPLACE, " +
                                "STORAGELOWERLIMIT,STORAGEUPERLIMIT ) VALUES ( @AMOUNT, @OFFICEID, @PACKAGEID, @PUTPLACE, @STORAGELOWERLIMIT, @STORAGEUPERLIMIT)";
            sqlStruct.ParamFields = new ParamField[]{
		                        new ParamField("@AMOUNT","AMOUNT"), 
		                        new ParamField("@OFFICEID","OFFICEID"), 
		                        new ParamField("@PACKAGEID","PACKAGEID"), 
		                        new ParamField("@PUTPLACE","PUTPLACE"), 
		                        new ParamField("@STORAGELOWERLIMIT","STORAGELOWERLIMIT"), 
		                        new ParamField("@STORAGEUPERLIMIT","STORAGEUPERLIMIT")
		    };
            return sqlStruct;
        }

        /// <summary>
        /// 修改一行或多行
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // The shared field is overwritten with a fresh, opened connection that is not
                // closed here. Later calls on this instance therefore run on it instead of the one
                // passed to the constructor.
                data = DataAccessFactory.instance.CreateDataAccess();
                data.Open();
                SqlStruct sqlStruct = new SqlStruct();
                // AMOUNT is set to the row's value outright, unlike the additive update in
                // UpdateOrInsertEntity. Rows whose keys match nothing update nothing and raise no
                // error.
                sqlStruct.SqlString = "UPDATE PRS_PACKAGECOUNTSTORAGE SET AMOUNT=@AMOUNT,PUTPLACE=@PUTPLACE,STORAGELOWERLIMIT=@STORAGELOWERLIMIT,STORAGEUPERLIMIT=@STORAGEUPERLIMIT where  OFFICEID=@OFFICEID and PACKAGEID=@PACKAGEID ";
                sqlStruct.ParamFields = new ParamField[]{
		                        new ParamField( "@AMOUNT","AMOUNT"), 
		                        new ParamField( "@PUTPLACE","PUTPLACE"), 
		                        new ParamField( "@STORAGELOWERLIMIT","STORAGELOWERLIMIT"), 
		                        new ParamField( "@STORAGEUPERLIMIT","STORAGEUPERLIMIT"), 
		                        new ParamField( "@OFFICEID","OFFICEID"), 
		                        new ParamField( "@PACKAGEID","PACKAGEID")};

                for (int i = 0; i < entityData.Tables["PRS_PACKAGECOUNTSTORAGE"].Rows.Count; i++)
                {
                    data.ExecuteNonQuery(entityData.Tables["PRS_PACKAGECOUNTSTORAGE"].Rows[i], sqlStruct);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 删除一行或者多行
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // Deletes by the pair of keys, so only the stock of one package in one office is
                // removed per row.
                sqlStruct.SqlString = "DELETE FROM PRS_PACKAGECOUNTSTORAGE  where OFFICEID=@OFFICEID and PACKAGEID=@PACKAGEID  ";
                sqlStruct.ParamFields = new ParamField[]{
		                        new ParamField("@OFFICEID","OFFICEID"), 
		                        new ParamField("@PACKAGEID","PACKAGEID")};

                for (int i = 0; i < entityData.Tables["PRS_PACKAGECOUNTSTORAGE"].Rows.Count; i++)
                {
                    data.ExecuteNonQuery(entityData.Tables["PRS_PACKAGECOUNTSTORAGE"].Rows[i], sqlStruct);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 根据主关键字查找记录
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                string sqlString = "";
                QueryParameterCollection qc;
                DataSet dsResult = new DataSet();
                sqlString = "SELECT AMOUNT,OFFICEID,PACKAGEID,PUTPLACE,STORAGELOWERLIMIT,STORAGEUPERLIMIT from PRS_PACKAGECOUNTSTORAGE WHERE OFFICEID=@OFFICEID AND PACKAGEID=@PACKAGEID";
                // KeyValue[0] is taken as the office id and KeyValue[1] as the package id. A list
                // with fewer than two elements makes ArrayList throw ArgumentOutOfRangeException.
                qc = new QueryParameterCollection(2);
                qc.Add("@OFFICEID", KeyValue[0]);
                qc.Add("@PACKAGEID", KeyValue[1]);
                // The result table is named PRS_PACKAGECOUNTSTORAGE, the name updateEntity and
                // deleteEntity look up, so a fetched DataSet can be edited and passed back to
                // them.
                data.ExecuteDataset(sqlString, qc, dsResult, "PRS_PACKAGECOUNTSTORAGE");
                return dsResult;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 根据主关键字查找记录
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                string sqlString = "SELECT AMOUNT,OFFICEID,PACKAGEID,PUTPLACE,STORAGELOWERLIMIT,STORAGEUPERLIMIT FROM PRS_PACKAGECOUNTSTORAGE  WHERE  OFFICEID=@OFFICEID" +
                    " and PACKAGEID=@PACKAGEID";
                QueryParameterCollection qc = new QueryParameterCollection(2);
                qc.Add("@OFFICEID", strKeyValue);
                qc.Add("@PACKAGEID", strKeyValue);
                DataSet ds = new DataSet();
                data.ExecuteDataset(sqlString, qc, ds, "PRS_PACKAGECOUNTSTORAGE");

                return ds;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 查询所有记录
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            try
            {
                // As in updateEntity, the shared connection is replaced by a newly opened one that
                // stays assigned to this instance.
                data = DataAccessFactory.instance.CreateDataAccess();
                data.Open();
                string sqlString = "";
                DataSet dsResult = new DataSet();
                sqlString = "SELECT AMOUNT,OFFICEID,PACKAGEID,PUTPLACE,STORAGELOWERLIMIT,STORAGEUPERLIMIT from PRS_PACKAGECOUNTSTORAGE";
                data.ExecuteDataset(sqlString, dsResult, "PRS_PACKAGECOUNTSTORAGE");

                return dsResult;

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 根据主关键字删除记录
        /// </summary>
        /// <param name="strKeyValue"></param>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            try
            {
                string sqlString = "Delete FROM PRS_PACKAGECOUNTSTORAGE  WHERE  OFFICEID=@OFFICEID,PACKAGEID=@PACKAGEID";
                QueryParameterCollection qc = new QueryParameterCollection(2);
                qc.Add("@OFFICEID", strKeyValue);
                qc.Add("@PACKAGEID", strKeyValue);
                data.ExecuteNonQuery(sqlString, qc);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion

        /// <summary>
        /// 更改消毒包库存记录
        /// </summary>
        /// <param name="officeId">科室ID</param>
        /// <param name="packageId">消毒包编号</param>
        /// <param name="amount">变更数量，增加为正数，减少为负数</param>
        public void UpdateCountStorageAmout(string officeId, int packageId, int amount)
        {
            string sqlstr = "";
            try
            {
                QueryParameterCollection qc = new QueryParameterCollection();
                DataSet ds;
                // Only a negative amount, meaning stock leaves the office, is checked against
                // stock. Zero and positive amounts go straight to the update.
                if (Convert.ToInt32(amount) < 0)
                {
                    //如果是出库，核对库存
                    ds = new DataSet();
                    // The join with PRS_PACKAGEDICTIONARY_RECORD supplies PACKAGENAME for the
                    // error message. A stock row whose package has no dictionary entry returns no
                    // rows and takes the "no such package" path.
                    sqlstr = "SELECT A.AMOUNT,B.PACKAGENAME FROM  PRS_PACKAGECOUNTSTORAGE A,PRS_PACKAGEDICTIONARY_RECORD " +
                        " B WHERE A.OFFICEID=:OFFICEID AND A.PACKAGEID = :PACKAGEID AND A.PACKAGEID = B.PACKAGEID";
                    qc.Add(":OFFICEID", officeId);
                    qc.Add(":PACKAGEID", packageId);
                    data.ExecuteDataset(sqlstr, qc, ds);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The amount is negated to compare it with stock. Stock 4 with amount -5
                        // gives 4 < 5, which throws. Stock 4 with amount -4 passes, and the update
                        // leaves 0.
                        if (Convert.ToInt32(ds.Tables[0].Rows[0]["AMOUNT"]) < (-1 * amount))
                        {
                            throw new Exception("<" + ds.Tables[0].Rows[0]["PACKAGENAME"].ToString() + ">库存不足，不能完成此操作!");
                        }
                    }
                    else
                    {
                        throw new Exception("没有编号为：" + packageId + "的消毒包！");
                    }
                }

                //库存表的更改
                sqlstr = "UPDATE PRS_PACKAGECOUNTSTORAGE SET AMOUNT=AMOUNT + :AMOUNT WHERE PACKAGEID=:PACKAGEID AND OFFICEID=:OFFICEID ";
                // The check query's parameters must be cleared before the update's parameters are
                // added to the same collection.
                qc.Clear();
                qc.Add(":AMOUNT", amount);
                qc.Add(":PACKAGEID", packageId);
                qc.Add(":OFFICEID", officeId);
                int updated = data.ExecuteNonQuery(sqlstr, qc);
                // A missing stock row is not created here, even for an increase; zero rows updated
                // raises an error instead. Every error in this method reaches the caller as
                // LogonException.
                if (0 == updated)
                {
                    throw new Exception("更新没有成功！");
                }
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找消毒包库存信息
        /// </summary>
        /// <param name="officeID">科室id</param>
        /// <returns></returns>
        public DataSet FindByOfficeID(string officeID)
        {
            string strSql = string.Empty;
            try
            {
                QueryParameterCollection qc = new QueryParameterCollection();
                DataSet Ds = new DataSet();
                // This joins PRS_PACKAGELISTSTORAGE with the package dictionary, whereas
                // FindCountStorageInfo reads PRS_PACKAGECOUNTSTORAGE. The two methods therefore
                // return different stock tables for the same office.
                strSql = " SELECT A.*,B.PACKAGENAME,B.SPELLNO,B.STROKENO,B.CUSTOMNO,SPECS,UNIT,CODENO,COMMENTARY " +
                " FROM PRS_PACKAGELISTSTORAGE A,PRS_PACKAGEDICTIONARY_RECORD B " +
                " WHERE A.PACKAGEID=B.PACKAGEID AND OFFICEID = @OFFICEID";

                qc.Add("@OFFICEID", officeID);
                Ds = data.ExecuteDataset(strSql, qc, Ds);

                return Ds;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查找消毒包库存信息
        /// </summary>
        /// <param name="officeID">科室id</param>
        /// <param name="packageID">消毒包id</param>
        /// <returns></returns>
        public DataSet FindCountStorageInfo(string officeID, string packageID)
        {
            string strSql = string.Empty;
            try
            {
                DataSet Ds = new DataSet();
                QueryParameterCollection qc = new QueryParameterCollection();

                // Narrows the office's stock to one package. The package id is passed as a string
                // here, while UpdateCountStorageAmout takes it as an int.
                strSql = " SELECT A.*,B.PACKAGENAME,B.SPELLNO,B.STROKENO,B.CUSTOMNO,B.SPECS " +
                " FROM PRS_PACKAGECOUNTSTORAGE A,PRS_PACKAGEDICTIONARY_RECORD B " +
                " WHERE A.PACKAGEID=B.PACKAGEID AND OFFICEID = @OFFICEID AND A.PACKAGEID = @PACKAGEID";

                qc.Add("@OFFICEID", officeID);
                qc.Add("@PACKAGEID", packageID);
                Ds = data.ExecuteDataset(strSql, qc, Ds);

                return Ds;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查找消毒包库存信息
        /// </summary>
        /// <param name="officeID">科室id</param>
        /// <returns></returns>
        public DataSet FindCountStorageInfo(string officeID)
        {
            string strSql = string.Empty;
            try
            {
                DataSet Ds = new DataSet();
                QueryParameterCollection qc = new QueryParameterCollection();

                // Returns the same columns as the two-key overload but for every package the
                // office holds that has a dictionary entry, because the inner join drops the
                // others.
                strSql = " SELECT A.*,B.PACKAGENAME,B.SPELLNO,B.STROKENO,B.CUSTOMNO,B.SPECS  FROM PRS_PACKAGECOUNTSTORAGE A,PRS_PACKAGEDICTIONARY_RECORD B " +
                    " WHERE A.PACKAGEID=B.PACKAGEID AND OFFICEID = @OFFICEID";

                qc.Add("@OFFICEID", officeID);
                Ds = data.ExecuteDataset(strSql, qc, Ds);

                return Ds;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

    }
}
