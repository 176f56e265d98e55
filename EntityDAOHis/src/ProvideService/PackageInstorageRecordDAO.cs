/*
 * Reads and writes sterile-package stock-in slips: a header row in PRS_PACKAGEINSTORAGE_RECORD and
 * its lines in PRS_PACKAGEINSTORAGE_DETAIL, with lookups, auditing and batch-serial updates around
 * them. When a slip is posted, BuildStoreroomStorage returns a table whose columns match what
 * InsertStoreroomStore inserts. GetPackageLeechdomInfo likewise returns the STOREROOMID,
 * LEECHDOMNO and AMOUNT columns that UpdateMedicStorage deducts from T_MEDIC_STORAGE.
 * CalcMaxPackageAbleNum reads the same material stock to show how many kits can be made. All
 * methods share the one IDataAccess held by the instance and open no transaction of their own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.ProvideService;

namespace EntityDAO.His.ProvideService {
    /// <summary>
    /// Data access for sterile-package stock-in slips (PRS_PACKAGEINSTORAGE_RECORD) and their
    /// detail rows, plus the storeroom stock and material stock they feed. Every method rethrows
    /// any failure as LogonException, with the cause kept as the inner exception.
    /// </summary>
    public class PackageInstorageRecordDAO : IEntityDAO {
        /// <summary>
        /// The single connection wrapper used by every method. The parameterless constructor leaves
        /// it null, so any call on such an instance fails with NullReferenceException, which then
        /// surfaces wrapped in LogonException.
        /// </summary>
        private IDataAccess data;
        public PackageInstorageRecordDAO() { }
        /// <summary>
        /// The usual way to build the DAO: every query and command goes through the supplied
        /// IDataAccess.
        /// </summary>
        public PackageInstorageRecordDAO(IDataAccess data) {
            this.data = data;
        }
        #region "IEntityDAO 成员"
        /// <summary>
        /// The inner join to T_OFFICE means a slip whose STOREROOMID has no office row comes back
        /// empty, just as if the slip number did not exist.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue) {
            try {
                // The office name is returned under the alias STOREROOM, so callers read the
                // storeroom's name alongside its id from one row.
                string strsql = "SELECT PACKAGEINSTORAGENO,STOREROOMID,OFFICE STOREROOM,PACKAGEDATE,OPERATORID,ACCOUNTANT,AUDITINGFLAG,AUDITINGPERSONID,AUDITINGTIME,COMMENTARY FROM PRS_PACKAGEINSTORAGE_RECORD,T_OFFICE WHERE STOREROOMID=OFFICEID AND PACKAGEINSTORAGENO=@PACKAGEINSTORAGENO";
                QueryParameterCollection collection = new QueryParameterCollection();
                DataSet dataSet = new DataSet();

                // The key is passed as the object it arrives as, with no conversion, so its type
                // must suit the PACKAGEINSTORAGENO column.
                collection.Add("@PACKAGEINSTORAGENO", strKeyValue);
                data.ExecuteDataset(strsql, collection, dataSet);
                return dataSet;
            } catch (System.Exception exception) {
                // Only the message is copied to the new exception; the original type and stack are
                // kept as the inner exception.
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// The DataSet overload is not supported. Slips are deleted by number through
        /// deleteEntity(string).
        /// </summary>
        public void deleteEntity(System.Data.DataSet entityData) {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Inserts every row of the PRS_PACKAGEINSTORAGE_RECORD table whatever its RowState. The
        /// first row that inserts nothing stops the loop, so earlier rows in the same call are
        /// already written.
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData) {
            try {
                SqlStruct structSql = new SqlStruct();
                // Writes all twelve header columns including OPERATEDATE, so the caller must fill
                // that column on each row before calling.
                structSql.SqlString = "INSERT INTO PRS_PACKAGEINSTORAGE_RECORD(PACKAGEINSTORAGENO,STOREROOMID,PACKAGEDATE,OPERATORID,OPERATEDATE,ACCOUNTANT,"
                + "AUDITINGFLAG,AUDITINGPERSONID,AUDITINGTIME,COMMENTARY,INSTORAGEMODE,BELONGOFFICEID)"
                + "VALUES(@PACKAGEINSTORAGENO,@STOREROOMID,@PACKAGEDATE,@OPERATORID,@OPERATEDATE,@ACCOUNTANT,@AUDITINGFLAG,@AUDITINGPERSONID,@AUDITINGTIME,"
                + "@COMMENTARY,@INSTORAGEMODE,@BELONGOFFICEID)";
                // Each ParamField pairs a SQL parameter name with a column name of the same
                // spelling; the pairs follow the order of the VALUES list.
                structSql.ParamFields = new ParamField[12] {
                new ParamField("@PACKAGEINSTORAGENO","PACKAGEINSTORAGENO"),
                new ParamField("@STOREROOMID","STOREROOMID"),
                new ParamField("@PACKAGEDATE","PACKAGEDATE"),
                new ParamField("@OPERATORID","OPERATORID"),
                new ParamField("@OPERATEDATE","OPERATEDATE"),
                new ParamField("@ACCOUNTANT","ACCOUNTANT"),
                new ParamField("@AUDITINGFLAG","AUDITINGFLAG"),
                new ParamField("@AUDITINGPERSONID","AUDITINGPERSONID"),
                new ParamField("@AUDITINGTIME","AUDITINGTIME"),
                new ParamField("@COMMENTARY","COMMENTARY"),
                new ParamField("@INSTORAGEMODE","INSTORAGEMODE"),
                new ParamField("@BELONGOFFICEID","BELONGOFFICEID")};

                int iRowAffected;
                // DataSet's string indexer returns null for a missing table name, so a DataSet
                // without this table fails with NullReferenceException before anything is
                // inserted.
                foreach (DataRow row in entityData.Tables["PRS_PACKAGEINSTORAGE_RECORD"].Rows) {
                    iRowAffected = data.ExecuteNonQuery(row, structSql);
                    if (iRowAffected == 0) {
                        // Raised inside the try, so the catch below wraps it once more: the caller
                        // gets a LogonException with the same message whose inner exception is
                        // this one.
                        throw new LogonException("消毒包入库记录信息没有插入成功！");
                    }
                }
            } catch (Exception exception) {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Saves rows by RowState: Modified rows become an UPDATE keyed on PACKAGEINSTORAGENO and
        /// Added rows an INSERT. This INSERT does not write OPERATEDATE, unlike insertEntity.
        /// </summary>
        public void updateEntity(System.Data.DataSet entityData) {
            try {
                SqlStruct structSql = new SqlStruct();
                // The key comes last here because it only feeds the WHERE clause; the ten fields
                // before it are the columns the UPDATE rewrites.
                ParamField[] paramField = new ParamField[11]{                
                new ParamField("@STOREROOMID","STOREROOMID"),
                new ParamField("@PACKAGEDATE","PACKAGEDATE"),
                new ParamField("@OPERATORID","OPERATORID"),
                new ParamField("@ACCOUNTANT","ACCOUNTANT"),
                new ParamField("@AUDITINGFLAG","AUDITINGFLAG"),
                new ParamField("@AUDITINGPERSONID","AUDITINGPERSONID"),
                new ParamField("@AUDITINGTIME","AUDITINGTIME"),
                new ParamField("@COMMENTARY","COMMENTARY"),
                new ParamField("@INSTORAGEMODE","INSTORAGEMODE"),
                new ParamField("@BELONGOFFICEID","BELONGOFFICEID"),
                new ParamField("@PACKAGEINSTORAGENO","PACKAGEINSTORAGENO")};
                // Unlike paramField, this list starts with the key and has no OPERATEDATE,
                // matching the INSERT below.
                ParamField[] insertParamField = new ParamField[11]{
                new ParamField("@PACKAGEINSTORAGENO","PACKAGEINSTORAGENO"),
                new ParamField("@STOREROOMID","STOREROOMID"),
                new ParamField("@PACKAGEDATE","PACKAGEDATE"),
                new ParamField("@OPERATORID","OPERATORID"),
                new ParamField("@ACCOUNTANT","ACCOUNTANT"),
                new ParamField("@AUDITINGFLAG","AUDITINGFLAG"),
                new ParamField("@AUDITINGPERSONID","AUDITINGPERSONID"),
                new ParamField("@AUDITINGTIME","AUDITINGTIME"),
                new ParamField("@COMMENTARY","COMMENTARY"),
                new ParamField("@INSTORAGEMODE","INSTORAGEMODE"),
                new ParamField("@BELONGOFFICEID","BELONGOFFICEID")};

                int iRowAffected;
                // structSql is reused across rows, so a row that is neither Added nor Modified
                // runs whatever statement the previous row set.
                foreach (DataRow row in entityData.Tables["PRS_PACKAGEINSTORAGE_RECORD"].Rows) {
                    // For a Modified row the DataRow supplies current values, so a changed
                    // PACKAGEINSTORAGENO would look for the new number in the WHERE clause.
                    if (row.RowState == DataRowState.Modified) {
                        structSql.SqlString = "UPDATE PRS_PACKAGEINSTORAGE_RECORD SET STOREROOMID=@STOREROOMID,PACKAGEDATE=@PACKAGEDATE,OPERATORID=@OPERATORID,"
                            + "ACCOUNTANT=@ACCOUNTANT,AUDITINGFLAG=@AUDITINGFLAG, AUDITINGPERSONID=@AUDITINGPERSONID,AUDITINGTIME=@AUDITINGTIME,"
                            + "COMMENTARY=@COMMENTARY,INSTORAGEMODE=@INSTORAGEMODE,BELONGOFFICEID = @BELONGOFFICEID WHERE PACKAGEINSTORAGENO=@PACKAGEINSTORAGENO";

                        structSql.ParamFields = paramField;
                    }

                    // Added rows are inserted here too, so a DataSet holding both new and edited
                    // slips can be saved in one call.
                    if (row.RowState == DataRowState.Added) {
                        structSql.SqlString = "INSERT INTO PRS_PACKAGEINSTORAGE_RECORD(PACKAGEINSTORAGENO,STOREROOMID,PACKAGEDATE,OPERATORID,ACCOUNTANT,AUDITINGFLAG,"
                        + "AUDITINGPERSONID,AUDITINGTIME,COMMENTARY,INSTORAGEMODE,BELONGOFFICEID) "
                        + " VALUES(@PACKAGEINSTORAGENO,@STOREROOMID,@PACKAGEDATE,@OPERATORID,@ACCOUNTANT,@AUDITINGFLAG,@AUDITINGPERSONID,@AUDITINGTIME,@COMMENTARY,@INSTORAGEMODE,@BELONGOFFICEID)";
                        structSql.ParamFields = insertParamField;
                    }
                    iRowAffected = data.ExecuteNonQuery(row, structSql);
                    // An UPDATE that matches no slip number also lands here, so a slip deleted
                    // meanwhile fails the whole save.
                    if (iRowAffected == 0) {
                        throw new LogonException("消毒包入库记录信息没有更新成功！");
                    }
                }
            } catch (System.Exception exception) {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 删除一条消毒入库单
        /// </summary>
        /// <param name="inStoreageNo">入库单号</param>
        public void deleteEntity(string inStoreageNo) {
            // Removes the header first, then every detail line of the same slip, reusing one
            // parameter collection for both statements.
            try {
                int iRowAffected = 0;
                string strsql = "";
                QueryParameterCollection c = new QueryParameterCollection();
                strsql = "DELETE FROM PRS_PACKAGEINSTORAGE_RECORD  WHERE PACKAGEINSTORAGENO=@PACKAGEINSTORAGENO  ";
                c.Add("@PACKAGEINSTORAGENO", inStoreageNo);
                iRowAffected = data.ExecuteNonQuery(strsql, c);
                // An unknown slip number stops here before the detail delete runs.
                if (iRowAffected == 0) {
                    throw new LogonException("删除没有成功");
                }

                strsql = "DELETE FROM PRS_PACKAGEINSTORAGE_DETAIL WHERE PACKAGEINSTORAGENO=@PACKAGEINSTORAGENO  ";
                // A slip that has a header but no detail lines reaches this check after its header
                // delete has already run, and the call still ends in an exception.
                iRowAffected = data.ExecuteNonQuery(strsql, c);
                if (iRowAffected == 0) {
                    throw new LogonException("删除没有成功");
                }
            } catch (Exception exception) {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 查找最大的入库单号
        /// </summary>
        /// <returns>入库单号</returns>
        public string FindInstoreRecordMaxNo() {
            try {
                // Reads the current counter from the PRS_MAXID row marked PACKAGEINSTORAGENO; the
                // method only reads it and never advances it.
                string strsql = "SELECT SERIALNO FROM PRS_MAXID WHERE OPERATIONMARK='PACKAGEINSTORAGENO'";
                string strMaxNo = string.Empty;
                DataSet ds = new DataSet();
                data.ExecuteDataset(strsql, ds);
                // With no matching counter row, Rows[0] throws IndexOutOfRangeException, which is
                // wrapped. A DBNull SERIALNO comes back as an empty string.
                strMaxNo = ds.Tables[0].Rows[0]["SERIALNO"].ToString();
                return strMaxNo;
            } catch (Exception exception) {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 查询所有的工作员
        /// </summary>
        public DataSet FindUserInfo() {
            try {
                // Returns only users whose office row carries the fixed office name in the WHERE
                // clause, joined on OFFICEID.
                string strSql = " SELECT T_USERS.USERID,T_USERS.CODENO,T_USERS.USERNAME,T_USERS.SPELLNO,T_USERS.CUSTOMNO,T_USERS.STROKENO ";
                       strSql += " FROM T_USERS,T_OFFICE WHERE OFFICE='供应室' AND T_USERS.OFFICEID=T_OFFICE.OFFICEID";
                DataSet dsUserInfo = new DataSet("UserInfo");
                // Both the DataSet and its single table are named UserInfo, so callers can bind to
                // Tables["UserInfo"].
                data.ExecuteDataset(strSql, dsUserInfo, "UserInfo");
                return dsUserInfo;
            } catch (Exception exception) {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 查询所有的消毒包
        /// </summary>
        public DataSet FindPackageInfo() {
            try {
                // Returns the whole package dictionary, stopped packages included, unlike
                // BuildStoreroomStorage and UpdateBatchserial, which filter on STOPFLAG=0.
                string strSql = "SELECT PACKAGEID,PACKAGENAME,SPELLNO,CODENO,CUSTOMNO,STROKENO,PROVIDEPRICE,DESINFECTIONPRICE FROM PRS_PACKAGEDICTIONARY_RECORD";
                DataSet dsPackageInfo = new DataSet("PackageInfo");
                data.ExecuteDataset(strSql, dsPackageInfo,"PackageInfo");
                return dsPackageInfo;
            } catch (Exception exception) {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 计算消毒包的最大可制作数量
        /// </summary>
        /// <param name="packageID">消毒包ID</param>
        /// <param name="pharmacyID">药房ID</param>
        /// <returns>消毒包的最大可制作数量集合</returns>
        public List<int> CalcMaxPackageAbleNum(int packageID, string pharmacyID) {
            try {
                // One entry per material line of the package, in the order the database returns
                // them. A package with no dictionary detail rows yields an empty list.
                List<int> collPackageAbleNum = new List<int>();
                string strSql = "SELECT LEECHDOMNO,AMOUNT FROM PRS_PACKAGEDICTIONARY_DETAIL WHERE PACKAGEID=@PACKAGEID";
                QueryParameterCollection c = new QueryParameterCollection(1);
                DataSet dsLeechdomInfo = new DataSet();
                c.Add("@PACKAGEID", packageID);
                data.ExecuteDataset(strSql, c, dsLeechdomInfo);
                // Each material line runs its own stock query, so the number of round trips grows
                // with the number of materials in the kit.
                foreach (DataRow row in dsLeechdomInfo.Tables[0].Rows) {
                    string strLeechdomNo = row["LEECHDOMNO"].ToString();
                    //根据物品数量和库存数量计算能制作的套数
                    QueryParameterCollection para = new QueryParameterCollection(2);
                    para.Add("@PHARMACYID", pharmacyID);
                    para.Add("@LEECHDOMNO", strLeechdomNo);
                    // Sums every batch of the material in the given pharmacy with no AMOUNT>0
                    // filter, so negative batches lower the total. Example: batches of 20 and 5
                    // with 4 needed per kit give 25 / 4 = 6.
                    string strsql = "SELECT LEECHDOMNO,SUM(AMOUNT) AMOUNT FROM T_MEDIC_STORAGE WHERE PHARMACYID=@PHARMACYID AND LEECHDOMNO=@LEECHDOMNO GROUP BY LEECHDOMNO";
                    DataSet dsLeechdomStorage = new DataSet();
                    data.ExecuteDataset(strsql, para, dsLeechdomStorage);
                    if (dsLeechdomStorage.Tables[0].Rows.Count > 0) {
                        // Integer division floors the result. A per-kit AMOUNT of 0 throws
                        // DivideByZeroException, and a negative stock sum gives a negative count.
                        collPackageAbleNum.Add(Convert.ToInt32(dsLeechdomStorage.Tables[0].Rows[0]["AMOUNT"]) / Convert.ToInt32(row["AMOUNT"]));
                    }
                    else {
                        // A material with no stock row at all in this pharmacy counts as zero
                        // kits.
                        collPackageAbleNum.Add(0);
                    }
                }

                return collPackageAbleNum;
            } catch (Exception exception) {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 查找未审核的消毒包入库单列表
        /// </summary>
        /// <returns>消毒包入库单列表</returns>
        public DataSet FindNotAuditingInstorageBill() {
            try {
                // Only unaudited slips (AUDITINGFLAG=0) whose storeroom has a T_OFFICE row are
                // listed; the office name comes back as OFFICE.
                string strsql = "SELECT PACKAGEINSTORAGENO,PACKAGEDATE,OFFICE FROM PRS_PACKAGEINSTORAGE_RECORD,T_OFFICE WHERE AUDITINGFLAG=0 AND STOREROOMID=OFFICEID";
                DataSet instorageBillDS = new DataSet();
                data.ExecuteDataset(strsql, instorageBillDS);
                return instorageBillDS;
            } catch (Exception exception) {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 打开入库单信息
        /// </summary>
        /// <param name="instoreNo">入库单编号</param>
        /// <returns>入库单实体</returns>
        public DataSet FindInstoreBillEntityByInstoreNo(string instoreNo) {
            try {
                string strsql = "";
                // PRS.* brings every header column, plus the storeroom name and operator name. A
                // slip whose OPERATORID has no T_OPERATOR row returns no header row.
                strsql = "SELECT PRS.*,T_OFFICE.OFFICE STOREROOM,T_OPERATOR.OPERATORNAME FROM PRS_PACKAGEINSTORAGE_RECORD PRS,"
                + "T_OFFICE,T_OPERATOR WHERE PRS.STOREROOMID=T_OFFICE.OFFICEID AND PRS.PACKAGEINSTORAGENO=@PACKAGEINSTORAGENO "
                + "AND PRS.OPERATORID = T_OPERATOR.OPERATORID";
                QueryParameterCollection collection = new QueryParameterCollection();
                // Both queries fill one typed PackageInstorageData, each into its own named table,
                // so the header and its lines travel together.
                PackageInstorageData dsPackageInstorageInfo = new PackageInstorageData();
                collection.Add("@PACKAGEINSTORAGENO", instoreNo);


                // Header rows go into the PRS_PACKAGEINSTORAGE_RECORD table of the typed DataSet.
                data.ExecuteDataset(strsql, collection, dsPackageInstorageInfo, "PRS_PACKAGEINSTORAGE_RECORD");

                // Detail lines are joined to the package dictionary for name, specs, unit, search
                // codes and STOPFLAG. Lines whose PACKAGEID is missing from the dictionary are
                // dropped.
                strsql = "SELECT A.*,B.PACKAGENAME,B.SPECS,B.UNIT,B.SPELLNO,B.CODENO,B.CUSTOMNO,B.STROKENO,B.STOPFLAG "
                   + "FROM PRS_PACKAGEINSTORAGE_DETAIL A,PRS_PACKAGEDICTIONARY_RECORD B "
                   + "WHERE A.PACKAGEID=B.PACKAGEID AND PACKAGEINSTORAGENO=@PACKAGEINSTORAGENO";
                // A separate parameter collection is built for the second query even though it
                // holds the same value as the first.
                QueryParameterCollection c = new QueryParameterCollection();
                c.Add("@PACKAGEINSTORAGENO", instoreNo);


                // Lines go into the PRS_PACKAGEINSTORAGE_DETAIL table, which callers can later
                // pass back to the detail save routines.
                data.ExecuteDataset(strsql, c, dsPackageInstorageInfo, "PRS_PACKAGEINSTORAGE_DETAIL");

                return dsPackageInstorageInfo;
            } catch (Exception exception) {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 查询消毒包入库单的审核标志
        /// </summary>
        /// <param name="inStorageNo">入库单的编号</param>
        public string FindAuditStateMark(string inStorageNo)
        {
            try
            {
                string auditState = string.Empty;
                string strsql;
                QueryParameterCollection collection = new QueryParameterCollection();
                // Returns only the flag column. Elsewhere in this class 0 means not audited and 1
                // means audited.
                strsql = "SELECT AUDITINGFLAG FROM PRS_PACKAGEINSTORAGE_RECORD  WHERE PACKAGEINSTORAGENO = @PACKAGEINSTORAGENO";
                collection.Add("@PACKAGEINSTORAGENO", inStorageNo);
                // If the scalar comes back null, ToString throws and the error reaches the caller
                // as LogonException rather than as an empty string.
                auditState = data.ExecuteScalar(strsql, collection).ToString();
                return auditState;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 消毒包入库单审核
        /// </summary>
        /// <param name="PackageInstorageNo">消毒包入库单编号</param>
        /// <param name="auditingPersonId">审核人编号</param>
        public void PackageInstorageAuditing(string PackageInstorageNo, string auditingPersonId) {
            try {
                // Sets the flag to 1 with no check of its current value, so auditing a slip again
                // overwrites the auditor and time.
                string strsql = "UPDATE PRS_PACKAGEINSTORAGE_RECORD SET AUDITINGFLAG=1,AUDITINGPERSONID=@AUDITINGPERSONID,AUDITINGTIME=@AUDITINGTIME WHERE PACKAGEINSTORAGENO=@PACKAGEINSTORAGENO";
                QueryParameterCollection collection = new QueryParameterCollection(3);
                collection.Add("@AUDITINGPERSONID", auditingPersonId);
                // The audit time comes from the application machine's clock, not from the database
                // server.
                collection.Add("@AUDITINGTIME", DateTime.Now);
                collection.Add("@PACKAGEINSTORAGENO", PackageInstorageNo);
                int iRowAffected = data.ExecuteNonQuery(strsql, collection);
                // Zero rows means the slip number was not found.
                if (iRowAffected == 0) {
                    throw new LogonException("消毒包入库单审核失败！");
                }
            } catch (Exception exception) {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 往库房库存表中插入数据
        /// </summary>
        /// <param name="entityData">消毒包库房库存实体</param>
        public void InsertStoreroomStore(DataSet entityData) {
            try {
                SqlStruct structSql = new SqlStruct();
                // Every row becomes a new stock row; nothing is merged with existing stock for the
                // same package and batch.
                structSql.SqlString = "INSERT INTO PRS_PACKAGESTOREROOMSTORAGE(STOREROOMID,PACKAGEID,BATCHSERIAL,AMOUNT,PROVIDEPRICE,DESINFECTIONPRICE,PUTPLACE,BELONGOFFICEID,VALIDITYDATE) "
                   + " VALUES(@STOREROOMID,@PACKAGEID,@BATCHSERIAL,@AMOUNT,@PROVIDEPRICE,@DESINFECTIONPRICE,@PUTPLACE,@BELONGOFFICEID,@VALIDITYDATE)";
                structSql.ParamFields = new ParamField[9]{ 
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

                int iRowAffected;
                // Reads the table named PRS_PACKAGESTOREROOMSTORAGE, the same name
                // BuildStoreroomStorage fills, so its result can be passed straight in.
                foreach (DataRow row in entityData.Tables["PRS_PACKAGESTOREROOMSTORAGE"].Rows) {
                    iRowAffected = data.ExecuteNonQuery(row, structSql);
                    // Rows before the failing one are already inserted when this throws.
                    if (iRowAffected == 0) {
                        throw new LogonException("消毒包库房库存表插入失败！");
                    }
                }

            } catch (Exception exception) {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 查找消毒包库房库存实体
        /// </summary>
        /// <param name="PackageInstorageNo">消毒包入库单号</param>
        /// <returns>消毒包库房库存实体</returns>
        public DataSet BuildStoreroomStorage(string PackageInstorageNo) {
            try {
                //只查询启用的消毒包
                string strsql = "SELECT A.STOREROOMID,A.BELONGOFFICEID,B.PACKAGEID,B.BATCHSERIAL,B.AMOUNT,B.PROVIDEPRICE,B.DESINFECTIONPRICE,''  PUTPLACE,INVALIDATIONDATE  VALIDITYDATE FROM PRS_PACKAGEINSTORAGE_RECORD A,PRS_PACKAGEINSTORAGE_DETAIL B,PRS_PACKAGEDICTIONARY_RECORD C "
                               + " WHERE A.PACKAGEINSTORAGENO=B.PACKAGEINSTORAGENO AND A.PACKAGEINSTORAGENO=@PACKAGEINSTORAGENO AND B.PACKAGEID = C.PACKAGEID AND C.STOPFLAG=0";
                QueryParameterCollection collection = new QueryParameterCollection();
                collection.Add("@PACKAGEINSTORAGENO", PackageInstorageNo);
                // The typed PackageStoreroomStorageData receives the rows under
                // PRS_PACKAGESTOREROOMSTORAGE, the table InsertStoreroomStore reads.
                PackageStoreroomStorageData dsPackageStoreroomStorageInfo = new PackageStoreroomStorageData();
                data.ExecuteDataset(strsql, collection, dsPackageStoreroomStorageInfo, "PRS_PACKAGESTOREROOMSTORAGE");

                return dsPackageStoreroomStorageInfo;
            } catch (Exception exception) {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 更新药品库存
        /// </summary>
        /// <param name="entityData">药品库存实体（书写格式药房+药品编号+数量）</param>
        public void UpdateMedicStorage(DataSet entityData) {
            try {
                // Reads the first table by position, so the input's table name does not matter.
                // Its STOREROOMID, LEECHDOMNO and AMOUNT columns match what GetPackageLeechdomInfo
                // returns.
                foreach (DataRow row in entityData.Tables[0].Rows) {
                    // The input's STOREROOMID is used as T_MEDIC_STORAGE's PHARMACYID.
                    string pharmacyID = Convert.ToString(row["STOREROOMID"]);
                    string leechdomNo = Convert.ToString(row["LEECHDOMNO"]);
                    int iAmount = Convert.ToInt32(row["AMOUNT"]);
                    // Only batches with positive stock are read, in ascending BATCHSERIAL order,
                    // so the lowest serial is consumed first. Each input row queries afresh, so a
                    // later row for the same material sees stock already reduced.
                    string strsql = "SELECT BATCHSERIAL,LEECHDOMNO,AMOUNT,PHARMACYID FROM T_MEDIC_STORAGE WHERE PHARMACYID=@PHARMACYID AND AMOUNT>0 AND LEECHDOMNO=@LEECHDOMNO ORDER BY BATCHSERIAL";
                    QueryParameterCollection c = new QueryParameterCollection(2);
                    c.Add("@PHARMACYID", pharmacyID);
                    c.Add("@LEECHDOMNO", leechdomNo);
                    DataSet dsMedicStorage = new DataSet();
                    data.ExecuteDataset(strsql, c, dsMedicStorage);
                    // Example: a need of 7 against batches of 5 and 4 zeroes the first batch, then
                    // takes 2 from the second and leaves 2. If total stock is below the need,
                    // every batch is zeroed and the rest is not deducted.
                    foreach (DataRow medicRow in dsMedicStorage.Tables[0].Rows) {
                        // Once the need reaches zero, the remaining batches are skipped without
                        // updates. An input AMOUNT of zero or less touches no batch.
                        if (iAmount > 0) {
                            // Strictly greater: a batch holding exactly the remaining need goes to
                            // the subtract branch and ends at 0.
                            if (iAmount > Convert.ToInt32(medicRow["AMOUNT"])) {
                                try {
                                    // The batch cannot cover the rest of the need, so it is
                                    // emptied completely.
                                    string strupdsql = "UPDATE T_MEDIC_STORAGE SET AMOUNT=0 WHERE PHARMACYID=@PHARMACYID AND BATCHSERIAL=@BATCHSERIAL AND LEECHDOMNO=@LEECHDOMNO";
                                    QueryParameterCollection paracoll = new QueryParameterCollection(3);
                                    paracoll.Add("@PHARMACYID", medicRow["PHARMACYID"].ToString());
                                    paracoll.Add("@BATCHSERIAL", medicRow["BATCHSERIAL"].ToString());
                                    paracoll.Add("@LEECHDOMNO", medicRow["LEECHDOMNO"].ToString());
                                    // Zero rows means the batch was not found by pharmacy, serial
                                    // and material between the read and this update.
                                    if (0 == data.ExecuteNonQuery(strupdsql, paracoll)) {
                                        throw new LogonException("库房物品库存更新失败！");
                                    }
                                }
                                catch (Exception exception) {
                                    // This inner catch wraps the error once and the outer catch
                                    // wraps it again, so the original cause sits two levels down
                                    // in InnerException.
                                    throw new LogonException(exception.Message, exception);
                                }

                                // Uses the quantity read before the update, so the remaining need
                                // drops by what the batch held.
                                iAmount -= Convert.ToInt32(medicRow["AMOUNT"]);
                                // Goes on to the next batch with the reduced need.
                                continue;
                            }
                            else {
                                try {
                                    // The batch holds at least the remaining need, so only that
                                    // amount is subtracted in SQL from the batch's current value.
                                    string strupdsql = "UPDATE T_MEDIC_STORAGE SET AMOUNT=AMOUNT-@AMOUNT WHERE PHARMACYID=@PHARMACYID AND BATCHSERIAL=@BATCHSERIAL AND LEECHDOMNO=@LEECHDOMNO";
                                    QueryParameterCollection paracoll = new QueryParameterCollection(4);
                                    // The parameter is the remaining need, not the batch quantity.
                                    paracoll.Add("@AMOUNT", iAmount);
                                    paracoll.Add("@PHARMACYID", medicRow["PHARMACYID"].ToString());
                                    paracoll.Add("@BATCHSERIAL", medicRow["BATCHSERIAL"].ToString());
                                    paracoll.Add("@LEECHDOMNO", medicRow["LEECHDOMNO"].ToString());
                                    if (0 == data.ExecuteNonQuery(strupdsql, paracoll)) {
                                        throw new LogonException("库房物品库存更新失败！");
                                    }
                                }
                                catch (Exception exception) {
                                    throw new LogonException(exception.Message, exception);
                                }

                                // Marks the need as met so that later batches of this material are
                                // left unchanged.
                                iAmount = 0;
                            }
                            
                        }

                    }
                }
            } catch (Exception exception) {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 查询消毒包制作的药品信息
        /// </summary>
        /// <param name="PackageInstorageno">消毒包入库单号</param>
        /// <returns>消毒包药品实体</returns>
        public DataSet GetPackageLeechdomInfo(string PackageInstorageno) {
            try
            {
                // One row per slip line and dictionary material: AMOUNT is kits on the slip times
                // the per-kit quantity. Example: 3 kits needing 4 of a material give 12. Stopped
                // packages are not filtered out here.
                string strsql = "SELECT D.STOREROOMID,A.PACKAGEID,A.AMOUNT*C.AMOUNT AMOUNT,C.LEECHDOMNO FROM PRS_PACKAGEINSTORAGE_DETAIL A,PRS_PACKAGEDICTIONARY_RECORD B,"
                + "PRS_PACKAGEDICTIONARY_DETAIL C, PRS_PACKAGEINSTORAGE_RECORD D WHERE A.PACKAGEID=B.PACKAGEID AND B.PACKAGEID=C.PACKAGEID  "
                + "AND A.PACKAGEINSTORAGENO=D.PACKAGEINSTORAGENO  AND D.PACKAGEINSTORAGENO=@PACKAGEINSTORAGENO  ";
                QueryParameterCollection collection = new QueryParameterCollection(1);
                collection.Add("@PACKAGEINSTORAGENO",PackageInstorageno);
                DataSet ds = new DataSet();
                // The single result table is unnamed, which suits UpdateMedicStorage because it
                // reads Tables[0].
                data.ExecuteDataset(strsql, collection, ds);
                return ds;
            } catch (Exception exception) {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 插入药品消毒包对照表
        /// </summary>
        /// <param name="entityData">药品消毒包实体</param>
        public void InsertPackageLeechdomEntity(DataSet entityData) {
            try {
                SqlStruct structSql = new SqlStruct();
                // Each row links a package batch to the stock batch and material it used, with the
                // amount and storeroom.
                structSql.SqlString = "INSERT INTO PRS_PACKAGEMEDICINESTORE(PACKAGEID,PACKBATCHSERIAL,STOREBATCHSERIAL,LEECHDOMNO,AMOUNT,STOREROOMID) "
                   + " VALUES(@PACKAGEID,@PACKBATCHSERIAL,@STOREBATCHSERIAL,@LEECHDOMNO,@AMOUNT,@STOREROOMID)";
                structSql.ParamFields = new ParamField[6]{ 
                    new ParamField("@PACKAGEID","PACKAGEID"),
                    new ParamField("@PACKBATCHSERIAL","PACKBATCHSERIAL"),
                    new ParamField("@STOREBATCHSERIAL","STOREBATCHSERIAL"),
                    new ParamField("@LEECHDOMNO","LEECHDOMNO"),
                    new ParamField("@AMOUNT","AMOUNT"),
                    new ParamField("@STOREROOMID","STOREROOMID")};

                int iRowAffected;
                // Reads only the table named PRS_PACKAGEMEDICINESTORE; a DataSet without it fails
                // with NullReferenceException before any insert.
                foreach (DataRow row in entityData.Tables["PRS_PACKAGEMEDICINESTORE"].Rows) {
                    iRowAffected = data.ExecuteNonQuery(row, structSql);
                    // Rows already inserted stay written when a later row fails.
                    if (iRowAffected == 0) {
                        throw new LogonException("消毒包物品对应关系记录信息没有插入成功！");
                    }
                }
            } catch (Exception exception) {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 通过登陆员工ID和入库单审核标志查询入库单
        /// </summary>
        /// <param name="operatorId">登陆员工ID</param>
        /// <param name="auditingState">入库单审核标志</param>
        /// <returns>入库单集合</returns>
        public DataSet FindInStorageInfo(string operatorId, int auditingState) {
            try {
                string strSql = "";
                QueryParameterCollection paraCollect = new QueryParameterCollection();
                // Only slips whose storeroom appears in the operator's T_OFFICEATTACH rows are
                // returned, filtered by the given audit flag. Each matching attachment row yields
                // a result row.
                strSql = "SELECT P.PACKAGEINSTORAGENO,TF.OFFICE,P.PACKAGEDATE,P.INSTORAGEMODE FROM T_OFFICEATTACH T,PRS_PACKAGEINSTORAGE_RECORD P,T_OFFICE  TF"
                    + " WHERE T.OPERATORID = @OPERATORID AND T.OFFICEID = P.STOREROOMID AND T.OFFICEID = TF.OFFICEID AND P.AUDITINGFLAG = @AUDITINGSTATE";
                paraCollect.Add("@OPERATORID", operatorId);
                paraCollect.Add("@AUDITINGSTATE", auditingState);

                DataSet ds = new DataSet();
                data.ExecuteDataset(strSql, paraCollect, ds);
                return ds;
            } catch (Exception exception) {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 更新消毒包入库单明细（将正在启用的消毒包的批次号修改正确）机读码流水号存储
        /// </summary>
        /// <param name="inStorageNo">入库单编号</param>
        /// <param name="batchserial">机读码流水号</param>
        public void UpdateBatchserial(string inStorageNo,string batchserial) {
            try {
                string strSql = "";
                QueryParameterCollection paraCollect = new QueryParameterCollection();
                // Gives every active-package line of the slip the same serial, and leaves lines of
                // stopped packages unchanged.
                strSql = "UPDATE PRS_PACKAGEINSTORAGE_DETAIL SET BATCHSERIAL = @BATCHSERIAL WHERE PACKAGEINSTORAGENO = @PACKAGEINSTORAGENO AND PACKAGEID IN (SELECT PACKAGEID FROM PRS_PACKAGEDICTIONARY_RECORD WHERE STOPFLAG =0)";
                paraCollect.Add("@BATCHSERIAL", batchserial);
                paraCollect.Add("@PACKAGEINSTORAGENO", inStorageNo);

                int iRowAffected = data.ExecuteNonQuery(strSql, paraCollect);
                // Also thrown when the slip exists but all its packages are stopped, because no
                // line matches.
                if (iRowAffected == 0) {
                    throw new LogonException("入库单更新批次失败！");
                }

            } catch (Exception exception) {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 根据入库单号和包网ID更新入库单明细中的批次号
        /// </summary>
        /// <param name="packageInstorageNo">入库单号</param>
        /// <param name="packageID">消毒包ID</param>
        /// <param name="batchserial">机读码流水号</param>
        public void UpdateBatchserialByPackageID(string packageInstorageNo, string packageID, string batchserial) {
            try {
                QueryParameterCollection c = new QueryParameterCollection();
                c.Add("@PACKAGEINSTORAGENO", packageInstorageNo);
                c.Add("@PACKAGEID", packageID);
                c.Add("BATCHSERIAL", batchserial);
                // Changes only the lines of one package within the slip, so different packages on
                // the same slip can carry different serials.
                string strsql = "UPDATE PRS_PACKAGEINSTORAGE_DETAIL SET BATCHSERIAL = @BATCHSERIAL WHERE PACKAGEINSTORAGENO = @PACKAGEINSTORAGENO AND PACKAGEID=@PACKAGEID";
                int iRowAffected = data.ExecuteNonQuery(strsql, c);
                // A slip or package id that matches no line ends here.
                if (iRowAffected == 0) throw new LogonException("入库单更新批次失败");
            }
            catch (Exception exception) {
                throw new LogonException(exception.Message, exception);
            }
        }
        #endregion
    }
}
