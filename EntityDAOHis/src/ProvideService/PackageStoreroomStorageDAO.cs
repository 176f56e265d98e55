/*
 * Reads and writes the package stock rows of PRS_PACKAGESTOREROOMSTORAGE, each keyed by storeroom,
 * package, batch and owning office, through the IDataAccess passed to the constructor. The
 * IEntityDAO members take a DataSet and run one parameterized statement for each row of its
 * PRS_PACKAGESTOREROOMSTORAGE table. The finders return the typed PackageStoreroomStorageData or
 * plain DataSets, and many of them join PRS_PACKAGEDICTIONARY_RECORD for the package name, codes,
 * specs and unit. UpdateStoreroomAmount adds a signed delta to the stock and, before any decrease,
 * checks that enough is on hand. Methods outside the IEntityDAO region rethrow every failure as
 * LogonException with the same message.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.ProvideService;

namespace EntityDAO.His.ProvideService
{
    /// <summary>
    /// DAO over PRS_PACKAGESTOREROOMSTORAGE, the package stock of the storerooms: one row per
    /// storeroom (STOREROOMID), package (PACKAGEID), batch (BATCHSERIAL) and owning office
    /// (BELONGOFFICEID).
    /// </summary>
    public class PackageStoreroomStorageDAO : IEntityDAO
    {
        /// <summary>
        /// Data-access object that every method sends its SQL through; only the IDataAccess
        /// constructor assigns it.
        /// </summary>
        private IDataAccess data;

        #region 构造函数
        /// <summary>
        /// Leaves data null, so every database method on an instance built this way fails with
        /// NullReferenceException, which the methods outside the IEntityDAO region wrap in
        /// LogonException.
        /// </summary>
        public PackageStoreroomStorageDAO() { }
        /// <summary>
        /// 构造函数
        /// </summary>
        public PackageStoreroomStorageDAO(IDataAccess data)
        {
            this.data = data;
        }
        #endregion

        #region IEntityDAO 成员
        /// <summary>
        /// 增加数据
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "INSERT INTO PRS_PACKAGESTOREROOMSTORAGE(STOREROOMID,PACKAGEID,BATCHSERIAL,AMOUNT,PROVIDEPRICE,DESINFECTIONPRICE,PUTPLACE,BELONGOFFICEID,VALIDITYDATE) "
                    + " VALUES(@STOREROOMID,@PACKAGEID,@BATCHSERIAL,@AMOUNT,@PROVIDEPRICE,@DESINFECTIONPRICE,@PUTPLACE,@BELONGOFFICEID,@VALIDITYDATE)";
                // Pairs each SQL parameter with the column of the same name in the rows bound
                // below.
                sqlStruct.ParamFields = new ParamField[] { 
                    new ParamField("@STOREROOMID","STOREROOMID"),
                    new ParamField("@PACKAGEID","PACKAGEID"),
                    new ParamField("@BATCHSERIAL","BATCHSERIAL"),
                    new ParamField("@AMOUNT","AMOUNT"),
                    new ParamField("@PROVIDEPRICE","PROVIDEPRICE"),
                    new ParamField("@DESINFECTIONPRICE","DESINFECTIONPRICE"),
                    new ParamField("@PUTPLACE","PUTPLACE"),
                    new ParamField("@BELONGOFFICEID","BELONGOFFICEID"),
                    new ParamField("@VALIDITYDATE","VALIDITYDATE")
                };

                // Only the table named PRS_PACKAGESTOREROOMSTORAGE is read. If the DataSet has no
                // such table, the name lookup returns null and the loop throws
                // NullReferenceException. An empty table inserts nothing, and otherwise the
                // statement runs once for each row, in row order.
                foreach (DataRow dr in entityData.Tables["PRS_PACKAGESTOREROOMSTORAGE"].Rows)
                {
                    data.ExecuteNonQuery(dr, sqlStruct);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // Only AMOUNT, the two prices, PUTPLACE and VALIDITYDATE are set. The four key
                // columns appear only in the WHERE clause, so a row's storeroom, package, batch or
                // owning office can't be changed here; that takes deleteEntity followed by
                // insertEntity.
                sqlStruct.SqlString = "UPDATE PRS_PACKAGESTOREROOMSTORAGE SET AMOUNT=@AMOUNT,PROVIDEPRICE=@PROVIDEPRICE,DESINFECTIONPRICE=@DESINFECTIONPRICE,PUTPLACE=@PUTPLACE,VALIDITYDATE=@VALIDITYDATE"
                    + " WHERE STOREROOMID=@STOREROOMID AND PACKAGEID=@PACKAGEID AND BATCHSERIAL=@BATCHSERIAL AND BELONGOFFICEID=@BELONGOFFICEID";
                sqlStruct.ParamFields = new ParamField[] { 
                    new ParamField("@AMOUNT","AMOUNT"),
                    new ParamField("@PROVIDEPRICE","PROVIDEPRICE"),
                    new ParamField("@DESINFECTIONPRICE","DESINFECTIONPRICE"),
                    new ParamField("@PUTPLACE","PUTPLACE"),
                    new ParamField("@VALIDITYDATE","VALIDITYDATE"),
                    new ParamField("@STOREROOMID","STOREROOMID"),
                    new ParamField("@PACKAGEID","PACKAGEID"),
                    new ParamField("@BATCHSERIAL","BATCHSERIAL"),
                    new ParamField("@BELONGOFFICEID","BELONGOFFICEID")
                };

                foreach (DataRow dr in entityData.Tables["PRS_PACKAGESTOREROOMSTORAGE"].Rows)
                {
                    data.ExecuteNonQuery(dr, sqlStruct);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // Deletes each row of the table by its full four-part key; the row's other columns
                // are not used.
                sqlStruct.SqlString = "DELETE FROM PRS_PACKAGESTOREROOMSTORAGE"
                    + " WHERE STOREROOMID=@STOREROOMID AND PACKAGEID=@PACKAGEID AND BATCHSERIAL=@BATCHSERIAL AND BELONGOFFICEID=@BELONGOFFICEID";
                sqlStruct.ParamFields = new ParamField[] { 
                    new ParamField("@STOREROOMID","STOREROOMID"),
                    new ParamField("@PACKAGEID","PACKAGEID"),
                    new ParamField("@BATCHSERIAL","BATCHSERIAL"),
                    new ParamField("@BELONGOFFICEID","BELONGOFFICEID")
                };

                foreach (DataRow dr in entityData.Tables["PRS_PACKAGESTOREROOMSTORAGE"].Rows)
                {
                    data.ExecuteNonQuery(dr, sqlStruct);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 根据主键进行查询
        /// </summary>
        /// <param name="KeyValue">库房ID、物品ID、批号、科室ID，按主键顺序</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                // The ArrayList must hold the key in the order storeroom, package, batch, owning
                // office. With fewer than four items the indexer throws
                // ArgumentOutOfRangeException.
                string sqlSelect = "SELECT * FROM PRS_PACKAGESTOREROOMSTORAGE"
                    + " WHERE STOREROOMID=@STOREROOMID AND PACKAGEID=@PACKAGEID AND BATCHSERIAL=@BATCHSERIAL AND BELONGOFFICEID=@BELONGOFFICEID";
                QueryParameterCollection Params = new QueryParameterCollection(4);
                Params.Add("@STOREROOMID", KeyValue[0]);
                // Only the package id is converted to int: a null item becomes 0 and a non-numeric
                // string throws FormatException.
                Params.Add("@PACKAGEID", Convert.ToInt32(KeyValue[1]));
                Params.Add("@BATCHSERIAL", KeyValue[2]);
                Params.Add("@BELONGOFFICEID", KeyValue[3]);
                // Filled under the table name PRS_PACKAGESTOREROOMSTORAGE, which is the name that
                // insertEntity, updateEntity and deleteEntity look up.
                PackageStoreroomStorageData dsResult = new PackageStoreroomStorageData();
                data.ExecuteDataset(sqlSelect, Params, dsResult, "PRS_PACKAGESTOREROOMSTORAGE");

                return dsResult;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 根据库房ID查询
        /// </summary>
        /// <param name="strKeyValue">库房ID</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                // Despite the overload's name, only STOREROOMID is matched, so the result holds
                // every package, batch and owning-office row of the storeroom.
                string sqlSelect = "SELECT * FROM PRS_PACKAGESTOREROOMSTORAGE WHERE STOREROOMID=@STOREROOMID";
                QueryParameterCollection Params = new QueryParameterCollection(1);
                Params.Add("@STOREROOMID", strKeyValue);
                PackageStoreroomStorageData dsResult = new PackageStoreroomStorageData();
                data.ExecuteDataset(sqlSelect, Params, dsResult, "PRS_PACKAGESTOREROOMSTORAGE");

                return dsResult;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 查询所有PRS_PACKAGESTOREROOMSTORAGE
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            try
            {
                PackageStoreroomStorageData dsResult = new PackageStoreroomStorageData();
                // No filter and no order: returns every storage row of every storeroom.
                data.ExecuteDataset("SELECT * FROM PRS_PACKAGESTOREROOMSTORAGE", dsResult, "PRS_PACKAGESTOREROOMSTORAGE");

                return dsResult;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 根据库房ID删除PRS_PACKAGESTOREROOMSTORAGE
        /// </summary>
        /// <param name="strKeyValue">库房ID</param>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            try
            {
                QueryParameterCollection Params = new QueryParameterCollection(1);
                Params.Add("@STOREROOMID", strKeyValue);
                // Removes all stock rows of the storeroom, across packages, batches and owning
                // offices, not one keyed row.
                data.ExecuteNonQuery("DELETE FROM PRS_PACKAGESTOREROOMSTORAGE WHERE STOREROOMID=@STOREROOMID", Params);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region 修改库存数量
        /// <summary>
        /// 修改库房自有库存数量（所属科室即库房）
        /// </summary>
        /// <param name="amount">变更数量，增加为正数，减少为负数</param>
        public void UpdateStoreroomAmount(string storeroomId, string packageId, string batchSerial, int amount)
        {
            // For own stock the owning office is the storeroom itself, so storeroomId fills both
            // STOREROOMID and BELONGOFFICEID.
            UpdateStoreroomAmount(storeroomId, packageId, batchSerial, amount, storeroomId);
        }

        /// <summary>
        /// 修改库房库存数量
        /// </summary>
        /// <param name="amount">变更数量，增加为正数，减少为负数</param>
        /// <param name="belongOfficeId">所属科室</param>
        public void UpdateStoreroomAmount(string storeroomId, string packageId, string batchSerial, int amount, string belongOfficeId)
        {
            string strSql = "";
            // WHERE clause shared by the stock check and the update, so both address the same
            // four-part key.
            string strWhere = " WHERE A.STOREROOMID=@STOREROOMID AND A.PACKAGEID=@PACKAGEID AND A.BATCHSERIAL=@BATCHSERIAL AND A.BELONGOFFICEID=@BELONGOFFICEID";
            try
            {
                QueryParameterCollection parameters = new QueryParameterCollection();
                //如果是出库，核对库存
                if (amount < 0)
                {
                    DataSet dsInfo = new DataSet();
                    // The dictionary join supplies the package name for the error message. Because
                    // this is an inner join, a stock row whose package has no dictionary entry
                    // also ends in the not-found error.
                    strSql = "SELECT A.AMOUNT,B.PACKAGENAME FROM PRS_PACKAGESTOREROOMSTORAGE A,PRS_PACKAGEDICTIONARY_RECORD B"
                        + strWhere + " AND A.PACKAGEID=B.PACKAGEID";
                    parameters.Add("@STOREROOMID", storeroomId);
                    parameters.Add("@PACKAGEID", Convert.ToInt32(packageId));
                    parameters.Add("@BATCHSERIAL", batchSerial);
                    parameters.Add("@BELONGOFFICEID", belongOfficeId);
                    data.ExecuteDataset(strSql, parameters, dsInfo);
                    if (dsInfo.Tables[0].Rows.Count > 0)
                    {
                        // Compares stock with the size of the decrease. With AMOUNT 5, amount -3
                        // tests 5 < 3, proceeds and leaves 2; amount -5 tests 5 < 5, proceeds and
                        // leaves 0; amount -7 tests 5 < 7 and throws, so stock is unchanged.
                        if (Convert.ToInt32(dsInfo.Tables[0].Rows[0]["AMOUNT"]) < -1 * amount)
                        {
                            throw new Exception("<" + dsInfo.Tables[0].Rows[0]["PACKAGENAME"].ToString() + ">库存不足，不能完成此操作!");
                        }
                    }
                    else
                    {
                        throw new Exception("没有编号为：" + packageId + "的消毒包！");
                    }
                }

                // The delta is added inside the database with AMOUNT = AMOUNT + @AMOUNT, rather
                // than by writing back the value read above.
                strSql = "UPDATE PRS_PACKAGESTOREROOMSTORAGE A SET AMOUNT = AMOUNT + @AMOUNT" + strWhere;
                // Clear drops the parameters of the check, so they don't carry over into the
                // update's parameter set.
                parameters.Clear();
                parameters.Add("@AMOUNT", amount);
                parameters.Add("@STOREROOMID", storeroomId);
                parameters.Add("@PACKAGEID", Convert.ToInt32(packageId));
                parameters.Add("@BATCHSERIAL", batchSerial);
                parameters.Add("@BELONGOFFICEID", belongOfficeId);
                // Zero affected rows means that no stock row has this four-part key. For increases
                // this is the only existence check, because the read above runs only for
                // decreases.
                if (0 == data.ExecuteNonQuery(strSql, parameters))
                {
                    throw new Exception("更新失败！");
                }
            }
            catch (Exception ex)
            {
                // Every failure leaves as LogonException with the same message and the original as
                // the inner exception. This includes the shortage and not-found errors thrown
                // above.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 查询库房物品信息
        /// <summary>
        /// 查询当前库房中满足查询条件的物品的信息
        /// </summary>
        /// <param name="storeroomId">当前库房</param>
        /// <param name="strValue">查询条件</param>
        /// <returns>物品的信息列表</returns>
        public DataSet FindPackageInfo(string storeroomId, string strValue)
        {
            // No office filter: stock owned by any office in the storeroom is listed.
            return FindPackageInfo(storeroomId, null, null, strValue);
        }

        /// <summary>
        /// 查询出库中心可领用包的信息
        /// </summary>
        public DataSet FindPackageInfo(string storeroomId, string belongOfficeId, string strValue)
        {
            // Same as the four-argument form with officeId null, so only belongOfficeId limits
            // BELONGOFFICEID.
            return FindPackageInfo(storeroomId, belongOfficeId, null, strValue);
        }

        /// <summary>
        /// 查询出库中心可领用包的信息，按库存所属科室
        /// </summary>
        /// <param name="belongOfficeID">库存所属科室；为null时不限</param>
        /// <param name="officeId">库存所属科室（物品字典无所属科室）；为null时不限</param>
        /// <param name="strValue">拼音码、编码、自定义码或五笔码的前缀；为空时不限</param>
        public DataSet FindPackageInfo(string storeroomId, string belongOfficeID, string officeId, string strValue)
        {
            try
            {
                DataSet dsResult = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                // Lists only positive stock of packages whose dictionary STOPFLAG is 0. Each batch
                // and owning office of a package comes back as a separate row.
                string strSql = "SELECT A.*,B.* FROM PRS_PACKAGEDICTIONARY_RECORD A,PRS_PACKAGESTOREROOMSTORAGE B"
                    + " WHERE A.PACKAGEID = B.PACKAGEID AND B.STOREROOMID = @STOREROOMID AND B.AMOUNT > 0 AND A.STOPFLAG = 0";
                parameters.Add("@STOREROOMID", storeroomId);
                if (null != belongOfficeID)
                {
                    strSql += " AND B.BELONGOFFICEID = @BELONGOFFICEID";
                    parameters.Add("@BELONGOFFICEID", belongOfficeID);
                }
                // This filter tests the same BELONGOFFICEID column as the one above. When both ids
                // are given, a row must equal both, so two different ids return no rows.
                if (null != officeId)
                {
                    strSql += " AND B.BELONGOFFICEID = @OFFICEID";
                    parameters.Add("@OFFICEID", officeId);
                }
                // A null or empty strValue adds no code filter.
                if (null != strValue && strValue != string.Empty)
                {
                    strSql += " AND (A.SPELLNO LIKE @LOWERVALUE OR A.SPELLNO LIKE @UPPERVALUE"
                        + " OR A.CODENO LIKE @LOWERVALUE OR A.CODENO LIKE @UPPERVALUE"
                        + " OR A.CUSTOMNO LIKE @LOWERVALUE OR A.CUSTOMNO LIKE @UPPERVALUE"
                        + " OR A.STROKENO LIKE @LOWERVALUE OR A.STROKENO LIKE @UPPERVALUE)";
                    // Prefix match in both cases: "ab" binds "ab%" and "AB%", and any of the four
                    // code columns may match either one. A mixed-case input such as "aB" also
                    // becomes "ab%" and "AB%", so it is never searched in the case it was typed.
                    parameters.Add("@LOWERVALUE", strValue.ToLower() + "%");
                    parameters.Add("@UPPERVALUE", strValue.ToUpper() + "%");
                }
                strSql += " ORDER BY A.PACKAGENAME";
                data.ExecuteDataset(strSql, parameters, dsResult);

                return dsResult;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 物资跟踪查询：state为"1"时查询库房中已过有效期的物品，否则查询days天内到期的物品
        /// </summary>
        public DataSet FindPackageInfo(string storeroomId, string state, double days)
        {
            try
            {
                DataSet dsResult = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                // Unlike the search overload, STOPFLAG is not checked, so stopped packages that
                // still have stock are reported.
                string strSql = "SELECT A.PACKAGENAME,A.SPECS,A.UNIT,B.* FROM PRS_PACKAGEDICTIONARY_RECORD A,PRS_PACKAGESTOREROOMSTORAGE B"
                    + " WHERE A.PACKAGEID = B.PACKAGEID AND B.STOREROOMID = @STOREROOMID AND B.AMOUNT > 0";
                parameters.Add("@STOREROOMID", storeroomId);
                // state is compared by string value; any other value, null included, takes the
                // near-expiry branch.
                if ("1" == state)
                {
                    // Expired means the validity date is strictly before now.
                    strSql += " AND B.VALIDITYDATE < @NOWDATE";
                    parameters.Add("@NOWDATE", DateTime.Now);
                }
                else
                {
                    // Near expiry runs from now through now plus days, both ends included. days =
                    // 30 covers the next 30 days, 0.5 covers 12 hours, and a negative value puts
                    // the end before the start, so nothing matches.
                    strSql += " AND B.VALIDITYDATE >= @NOWDATE AND B.VALIDITYDATE <= @ENDDATE";
                    parameters.Add("@NOWDATE", DateTime.Now);
                    parameters.Add("@ENDDATE", DateTime.Now.AddDays(days));
                }
                // Earliest validity date first, then by name.
                strSql += " ORDER BY B.VALIDITYDATE,A.PACKAGENAME";
                data.ExecuteDataset(strSql, parameters, dsResult);

                return dsResult;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据所属科室查找置包入库信息
        /// </summary>
        public DataSet FindPackageInfo(string officeID)
        {
            try
            {
                DataSet dsResult = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                // Filters by owning office across every storeroom. AMOUNT is not checked, so rows
                // with zero stock are included.
                string strSql = "SELECT A.*,B.PACKAGENAME,B.SPELLNO,B.STROKENO,B.CUSTOMNO,B.CODENO,B.SPECS,B.UNIT"
                    + " FROM PRS_PACKAGESTOREROOMSTORAGE A,PRS_PACKAGEDICTIONARY_RECORD B"
                    + " WHERE A.PACKAGEID = B.PACKAGEID AND A.BELONGOFFICEID = @BELONGOFFICEID ORDER BY B.PACKAGENAME,A.BATCHSERIAL";
                parameters.Add("@BELONGOFFICEID", officeID);
                data.ExecuteDataset(strSql, parameters, dsResult);

                return dsResult;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询该套置包是否有库存
        /// </summary>
        public bool FindStorageInfo(string packageId)
        {
            try
            {
                DataSet dsResult = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@PACKAGEID", Convert.ToInt32(packageId));
                // True when any storeroom holds positive stock of the package, in any batch and
                // for any owning office.
                data.ExecuteDataset("SELECT PACKAGEID FROM PRS_PACKAGESTOREROOMSTORAGE WHERE PACKAGEID = @PACKAGEID AND AMOUNT > 0", parameters, dsResult);

                return dsResult.Tables[0].Rows.Count > 0;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据科室号和包编码查询出相应的置包库存信息
        /// </summary>
        public DataSet FindPackageByOfficeAndID(string officeID, string PackageID)
        {
            // officeID is passed as the storeroom ID, so it is matched against STOREROOMID, not
            // BELONGOFFICEID.
            return FindStoreroomPackageInfo(officeID, PackageID, null);
        }

        /// <summary>
        /// 根据科室代码信息查询置包信息
        /// </summary>
        public DataSet FindPackageByOfficeAndID(string officeID)
        {
            return FindStoreroomPackageInfo(officeID, null, null);
        }

        /// <summary>
        /// 根据库房ID和包ID查找库存信息
        /// </summary>
        public DataSet FindStoreroomPackageInfo(string storeroomId, string PackageID)
        {
            return FindStoreroomPackageInfo(storeroomId, PackageID, null);
        }

        /// <summary>
        /// 根据库房ID、包ID和所属科室查找库存信息，每批一行，按批号排序
        /// </summary>
        /// <param name="PackageID">为null时不限</param>
        /// <param name="belongOfficeID">为null时不限</param>
        public DataSet FindStoreroomPackageInfo(string storeroomId, string PackageID, string belongOfficeID)
        {
            try
            {
                DataSet dsResult = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                // Returns rows whatever their AMOUNT, including zero.
                string strSql = "SELECT A.*,B.PACKAGENAME,B.SPELLNO,B.STROKENO,B.CUSTOMNO,B.CODENO,B.SPECS,B.UNIT"
                    + " FROM PRS_PACKAGESTOREROOMSTORAGE A,PRS_PACKAGEDICTIONARY_RECORD B"
                    + " WHERE A.PACKAGEID = B.PACKAGEID AND A.STOREROOMID = @STOREROOMID";
                parameters.Add("@STOREROOMID", storeroomId);
                if (null != PackageID)
                {
                    strSql += " AND A.PACKAGEID = @PACKAGEID";
                    parameters.Add("@PACKAGEID", Convert.ToInt32(PackageID));
                }
                if (null != belongOfficeID)
                {
                    strSql += " AND A.BELONGOFFICEID = @BELONGOFFICEID";
                    parameters.Add("@BELONGOFFICEID", belongOfficeID);
                }
                strSql += " ORDER BY B.PACKAGENAME,A.BATCHSERIAL";
                // Filled under the table name PRS_PACKAGESTOREROOMSTORAGE, the name that the
                // IEntityDAO write methods look up.
                data.ExecuteDataset(strSql, parameters, dsResult, "PRS_PACKAGESTOREROOMSTORAGE");

                return dsResult;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 无包批号：库房中该包在所属科室下各批次的合计库存
        /// </summary>
        public DataSet FindStoreroomPackageInfoNoBatchserial(string storeroomId, string PackageID, string belongOfficeID)
        {
            try
            {
                DataSet dsResult = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                // All batches collapse into one row with their summed AMOUNT: batches holding 3
                // and 4 give AMOUNT 7. When no row matches, GROUP BY returns no row at all.
                string strSql = "SELECT A.STOREROOMID,A.PACKAGEID,A.BELONGOFFICEID,SUM(A.AMOUNT) AMOUNT,B.PACKAGENAME,B.SPECS,B.UNIT"
                    + " FROM PRS_PACKAGESTOREROOMSTORAGE A,PRS_PACKAGEDICTIONARY_RECORD B"
                    + " WHERE A.PACKAGEID = B.PACKAGEID AND A.STOREROOMID = @STOREROOMID AND A.PACKAGEID = @PACKAGEID AND A.BELONGOFFICEID = @BELONGOFFICEID"
                    + " GROUP BY A.STOREROOMID,A.PACKAGEID,A.BELONGOFFICEID,B.PACKAGENAME,B.SPECS,B.UNIT";
                parameters.Add("@STOREROOMID", storeroomId);
                parameters.Add("@PACKAGEID", Convert.ToInt32(PackageID));
                parameters.Add("@BELONGOFFICEID", belongOfficeID);
                data.ExecuteDataset(strSql, parameters, dsResult, "PRS_PACKAGESTOREROOMSTORAGE");

                return dsResult;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据置包编码与医疗机构查找置包总库存
        /// </summary>
        public DataSet FindPackageStoreAmount(string packageID, string officeid)
        {
            try
            {
                DataSet dsResult = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                // Sums the package's stock for the owning office over every storeroom and batch,
                // so the result has at most one row.
                string strSql = "SELECT PACKAGEID,SUM(AMOUNT) AMOUNT FROM PRS_PACKAGESTOREROOMSTORAGE"
                    + " WHERE PACKAGEID = @PACKAGEID AND BELONGOFFICEID = @BELONGOFFICEID GROUP BY PACKAGEID";
                parameters.Add("@PACKAGEID", Convert.ToInt32(packageID));
                parameters.Add("@BELONGOFFICEID", officeid);
                data.ExecuteDataset(strSql, parameters, dsResult);

                return dsResult;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
