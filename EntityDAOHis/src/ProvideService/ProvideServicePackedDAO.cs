/*
 * Reads and writes the disinfection-package dictionary: a record table keyed by PACKAGEID, and a
 * detail table joined to T_CODEX_DETAIL to pick up each item's trade name. Every database call
 * goes through the IDataAccess object passed to the constructor, so that constructor must be used
 * before any method runs. Lookups fill either a PackageDictionayData or a plain DataSet.
 * insertEntity and updateEntity walk the rows of the record table and run one statement per row,
 * treating zero affected rows as failure. Most methods wrap any exception in a LogonException that
 * carries the original message; deleteEntity and updateStopFlag let theirs escape unwrapped.
 */
using System;
using System.Data;
using EntityData.His.ProvideService;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using System.Data.OracleClient;

namespace EntityDAO.His.ProvideService
{
    /// <summary>
    /// Implements IEntityDAO over the package tables; apart from the data-access object it keeps no
    /// state between calls.
    /// </summary>
    public class ProvideServicePackedDAO : IEntityDAO
    {

        #region constructor
        /// <summary>
        /// Shared by every query and update. It stays null when the parameterless constructor is
        /// used, and any call then fails with a NullReferenceException, wrapped in LogonException
        /// where the method catches.
        /// </summary>
        private IDataAccess data = null;
        #endregion

        #region constructor

        public ProvideServicePackedDAO()
        {

        }

        /// <summary>
        /// The constructor that makes the object usable; this class never opens, closes or disposes
        /// data itself.
        /// </summary>
        public ProvideServicePackedDAO(IDataAccess data)
        {
            this.data = data;
        }
        #endregion

        #region IPackageDictionaryDAO成员


        /// <summary>
        /// 根据主键值查询包的基本数据集
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>主键值数据集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                //包记录
                string strRecordSql = "SELECT PACKAGEID,PACKAGENAME,SPECS,UNIT,SPELLNO,CODENO,CUSTOMNO,STROKENO,PROVIDEPRICE,DESINFECTIONPRICE,COMMENTARY" 
                    + " FROM PRS_PACKAGEDICTIONARY_RECORD WHERE PACKAGEID=@PACKAGEID";
        

                // Capacity of one: the same collection holding @PACKAGEID is reused for both the
                // record query and the detail query.
                QueryParameterCollection colKeys = new QueryParameterCollection(1);
                PackageDictionayData PackageDictionaryData = new PackageDictionayData();

                colKeys.Add("@PACKAGEID", strKeyValue);
                // Fills the record table of the typed DataSet; the detail query below adds its
                // rows to the same DataSet, so the caller gets header and items together.
                data.ExecuteDataset(strRecordSql, colKeys, PackageDictionaryData, PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.TableName);

                //包明细
                string strDetailSql = "SELECT PRS.PACKAGEID,PRS.PACKAGEDETAILID,PRS.LEECHDOMNO,MTL.TRADENAME,PRS.MATERIALTYPE,PRS.SPECS,PRS.UNIT,PRS.PROVIDEPRICE,PRS.APPENDPRICE,PRS.AMOUNT" +
                                " FROM PRS_PACKAGEDICTIONARY_DETAIL PRS,T_CODEX_DETAIL MTL WHERE PRS.LEECHDOMNO=MTL.LEECHDOMDETAILNO AND PRS.PACKAGEID=@PACKAGEID";
                // Inner join: a detail row whose LEECHDOMNO has no matching LEECHDOMDETAILNO in
                // T_CODEX_DETAIL is left out of the result.
                data.ExecuteDataset(strDetailSql, colKeys, PackageDictionaryData, 
                    PackageDictionayData.PRS_PACKAGEDICTIONARY_DETAIL.TableName);

                return PackageDictionaryData;


            }
            catch (Exception e)
            {
                // Any failure, including one from the data layer, surfaces as LogonException with
                // the original exception kept as the inner one.
                throw new LogonException(e.Message, e);
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            // There is no try block here, so the NotSupportedException reaches the caller as is;
            // rows can be removed through updateEntity by marking them Deleted.
            throw new NotSupportedException();
        }

        public void insertEntity(DataSet entityData)
        {
            try
            {
                //包记录
                SqlStruct recordStruct = new SqlStruct();
                recordStruct.SqlString = "INSERT INTO PRS_PACKAGEDICTIONARY_RECORD(PACKAGEID,PACKAGENAME,SPECS,UNIT,SPELLNO,CODENO,CUSTOMNO,STROKENO,PROVIDEPRICE,DESINFECTIONPRICE,COMMENTARY,STOPFLAG,STOPOPERATORID,STOPDATE)  VALUES(@PACKAGEID,@PACKAGENAME,@SPECS,@UNIT,@SPELLNO,@CODENO,@CUSTOMNO,@STROKENO,@PROVIDEPRICE,@DESINFECTIONPRICE,@COMMENTARY,@STOPFLAG,@STOPOPERATORID,@STOPDATE)";

                // Each ParamField pairs a SQL parameter with a column name of the record table;
                // ExecuteNonQuery receives the row together with these pairs for each statement.
                recordStruct.ParamFields = new ParamField[] {
                new ParamField("@PACKAGEID",  PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.PACKAGEID_FIELD),
                new ParamField("@PACKAGENAME", PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.PACKAGENAME_FIELD),
                new ParamField("@SPECS", PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.SPECS_FIELD),
                new ParamField("@UNIT", PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.UNIT_FIELD),
                new ParamField("@SPELLNO", PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.SPELLNO_FIELD),
                new ParamField("@CODENO", PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.CODENO_FIELD),
                new ParamField("@CUSTOMNO", PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.CUSTOMNO_FIELD),
                new ParamField("@STROKENO", PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.STROKENO_FIELD),
                new ParamField("@PROVIDEPRICE", PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.PROVIDEPRICE_FIELD),
                new ParamField("@DESINFECTIONPRICE", PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.DESINFECTIONPRICE_FIELD),
                new ParamField("@COMMENTARY",PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.COMMENTARY_FIELD),
                new ParamField("@STOPFLAG",PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.STOPFLAG_FIELD),
                new ParamField("@STOPOPERATORID",PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.STOPOPERATORID_FIELD),
                new ParamField("@STOPDATE",PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.STOPDATE_FIELD)};
                
        

                // Every row in the record table is inserted, whatever its RowState. Only this
                // table is written, so detail rows in entityData are not saved by this method.
                foreach (DataRow row in entityData.Tables[PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.TableName].Rows)
                {
                    int result=data.ExecuteNonQuery(row, recordStruct);
                    // Zero affected rows counts as failure. The LogonException thrown here is
                    // caught below and wrapped again, so the caller sees the same message with
                    // this exception as the inner one. Rows inserted before the failing one are
                    // not undone by this method.
                    if (result == 0)
                    {
                        throw new LogonException("消毒包记录信息没有插入成功");
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
           
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                //包记录
                SqlStruct recordStruct = new SqlStruct();
                recordStruct.SqlString = @"UPDATE PRS_PACKAGEDICTIONARY_RECORD SET PACKAGENAME=@PACKAGENAME,SPECS=@SPECS,UNIT=@UNIT,SPELLNO=@SPELLNO,
                    CODENO=@CODENO,CUSTOMNO=@CUSTOMNO,STROKENO=@STROKENO,PROVIDEPRICE=@PROVIDEPRICE,DESINFECTIONPRICE=@DESINFECTIONPRICE,COMMENTARY=@COMMENTARY,
                    STOPFLAG = @STOPFLAG,STOPOPERATORID =@STOPOPERATORID,STOPDATE = @STOPDATE 
                    WHERE PACKAGEID=@PACKAGEID";

                // The same parameter-to-column pairs as the insert, with @PACKAGEID bound in the
                // WHERE clause; the Added branch below reuses this array for its own insert.
                recordStruct.ParamFields = new ParamField[] {
                new ParamField("@PACKAGENAME", PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.PACKAGENAME_FIELD),
                new ParamField("@SPECS", PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.SPECS_FIELD),
                new ParamField("@UNIT", PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.UNIT_FIELD),
                new ParamField("@SPELLNO", PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.SPELLNO_FIELD),
                new ParamField("@CODENO", PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.CODENO_FIELD),
                new ParamField("@CUSTOMNO", PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.CUSTOMNO_FIELD),
                new ParamField("@STROKENO", PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.STROKENO_FIELD),
                new ParamField("@PROVIDEPRICE", PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.PROVIDEPRICE_FIELD),
                new ParamField("@DESINFECTIONPRICE", PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.DESINFECTIONPRICE_FIELD),
                new ParamField("@COMMENTARY",PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.COMMENTARY_FIELD),
                new ParamField("@PACKAGEID",  PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.PACKAGEID_FIELD),
                new ParamField("@STOPFLAG",PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.STOPFLAG_FIELD),
                new ParamField("@STOPOPERATORID",PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.STOPOPERATORID_FIELD),
                new ParamField("@STOPDATE",PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.STOPDATE_FIELD)
                };


                // Picks a statement from each row's RowState: Modified runs the update, Added an
                // insert, and Deleted a delete, while Unchanged and Detached rows are skipped. The
                // three checks are separate ifs, but a row has one state at a time, so at most one
                // of them runs per row.
                foreach (DataRow row in entityData.Tables[PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.TableName].Rows)
                {
                    //包记录的修改
                    if (row.RowState == DataRowState.Modified)
                    {
                        int result = data.ExecuteNonQuery(row, recordStruct);
                        if (result == 0)
                        {
                            throw new LogonException("消毒包记录信息没有更新成功");
                        }
                    }

                    //包记录的新增
                    if (row.RowState == DataRowState.Added)
                    {
                        //包记录
                        SqlStruct addRecordStruct = new SqlStruct();
                        // Inserts a row that was added to the DataSet after loading, using the
                        // same parameter pairs as the update.
                        addRecordStruct.SqlString = "INSERT INTO PRS_PACKAGEDICTIONARY_RECORD(PACKAGENAME,SPECS,UNIT,SPELLNO,CODENO,CUSTOMNO,STROKENO,PROVIDEPRICE,DESINFECTIONPRICE,COMMENTARY,PACKAGEID,STOPFLAG,STOPOPERATORID,STOPDATE)  VALUES(@PACKAGENAME,@SPECS,@UNIT,@SPELLNO,@CODENO,@CUSTOMNO,@STROKENO,@PROVIDEPRICE,@DESINFECTIONPRICE,@COMMENTARY,@PACKAGEID,@STOPFLAG,@STOPOPERATORID,@STOPDATE)";

                        addRecordStruct.ParamFields = recordStruct.ParamFields;


                        //添加。。
                        int result = data.ExecuteNonQuery(row, addRecordStruct);
                        if (result == 0)
                        {
                            throw new LogonException("消毒包记录信息没有插入成功");
                        }
                    }


                    //删除
                    if (row.RowState == DataRowState.Deleted)
                    {
                        SqlStruct deleteStruct = new SqlStruct();
                        // The row is located by PACKAGEID alone.
                        deleteStruct.SqlString = "DELETE FROM PRS_PACKAGEDICTIONARY_RECORD WHERE PACKAGEID=@PACKAGEID;";
                        deleteStruct.ParamFields = new ParamField[] {
                            new ParamField("@PACKAGEID",  PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.PACKAGEID_FIELD)};


                        // A Deleted row's current values cannot be read, so RejectChanges returns
                        // it to Unchanged with its original values and the delete can bind
                        // PACKAGEID. The row stays in the table as Unchanged afterwards.
                        row.RejectChanges();
                        int result = data.ExecuteNonQuery(row, deleteStruct);
                        // Zero rows deleted, for example when the package ID no longer exists,
                        // stops the loop with LogonException; statements already run earlier in
                        // the loop are not undone here.
                        if (result == 0)
                        {
                            throw new LogonException("消毒包记录信息没有删除成功");
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // Rewraps every failure, including the row-count LogonExceptions above, keeping
                // the message.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询所有住院包信息
        /// </summary>
        /// <returns>住院包信息集</returns>
        public DataSet FindAllInfo()
        {
            try
            {
                //包记录
                PackageDictionayData PackageDictionaryData = new PackageDictionayData();

                // Unlike FindPackageInfo there is no STOPFLAG filter, so stopped packages are
                // included.
                string strRecordSql = "SELECT * FROM PRS_PACKAGEDICTIONARY_RECORD";

                data.ExecuteDataset(strRecordSql,PackageDictionaryData, PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.TableName);

                //包明细
                string strDetailSql = "SELECT PRS.*,MTL.TRADENAME FROM PRS_PACKAGEDICTIONARY_DETAIL PRS,T_CODEX_DETAIL MTL WHERE PRS.LEECHDOMNO=MTL.LEECHDOMDETAILNO";
                // The same inner join as FindByPrimaryKey, but over all packages; PRS.* plus
                // TRADENAME fills the detail table.
                data.ExecuteDataset(strDetailSql, PackageDictionaryData, PackageDictionayData.PRS_PACKAGEDICTIONARY_DETAIL.TableName);

                return PackageDictionaryData;


            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询住院包信息
        /// </summary>
        /// <param name="value">输入值</param>
        /// <returns>住院包信息集</returns>
        public DataSet FindPackageInfo(string value)
        {
            try
            {
                
                string strRecordSql = "";
                
                //助记码、自定义码、拼音码、笔画码不区分大小写
                if("" == value)
                {
                    // An empty string returns every package with STOPFLAG 0, unordered. A null
                    // value is not treated as empty: it fails at Replace below and reaches the
                    // caller as a LogonException.
                    strRecordSql = "SELECT * FROM PRS_PACKAGEDICTIONARY_RECORD WHERE STOPFLAG =0";
                }
                else
                {
                    // Doubles single quotes so the value stays inside the SQL literal; % and _ are
                    // not escaped and act as LIKE wildcards.
                    string safeValue = value.Replace("'", "''");
                    // Prefix match on four code columns, once upper-cased and once lower-cased.
                    // For the value "Ab", each column is tested with LIKE 'AB%' and LIKE 'ab%', so
                    // under a case-sensitive comparison a stored "Ab1" matches neither. Matches
                    // are sorted by name.
                    strRecordSql = "SELECT * FROM PRS_PACKAGEDICTIONARY_RECORD "
                    + "WHERE ("
                    + " CODENO LIKE '" + safeValue.ToUpper() + "%'"
                    + " OR CODENO LIKE '" + safeValue.ToLower() + "%'"
                    + " OR SPELLNO LIKE '" + safeValue.ToUpper() + "%'"
                    + " OR SPELLNO LIKE '" + safeValue.ToLower() + "%'"
                    + " OR CUSTOMNO LIKE '" + safeValue.ToUpper() + "%'"
                    + " OR CUSTOMNO LIKE '" + safeValue.ToLower() + "%'"
                    + " OR STROKENO LIKE '" + safeValue.ToUpper() + "%'"
                    + " OR STROKENO LIKE '" + safeValue.ToLower() + "%'"
                    + ") AND STOPFLAG =0  "
                    + "ORDER BY PACKAGENAME ";
                }

                // Only record columns are returned; no detail rows are queried.
                DataSet dsRecord = new DataSet();
                data.ExecuteDataset(strRecordSql, dsRecord);

                return dsRecord;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
        #region 停用
        /// <summary>
        /// 更新停用状态
        /// </summary>
        /// <param name="packageID"></param>
        /// <param name="stopFlag"></param>
        public void updateStopFlag(string packageID, int stopFlag)
        {
            
            // Column names come from the typed DataSet's field constants, and values are passed as
            // parameters.
            string strSql = "UPDATE  PRS_PACKAGEDICTIONARY_RECORD SET "
                        + PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.STOPFLAG_FIELD + "=@STOPFLAG"
                        + " WHERE " + PackageDictionayData.PRS_PACKAGEDICTIONARY_RECORD.PACKAGEID_FIELD + "=@PACKAGEID";
            QueryParameterCollection cols = new QueryParameterCollection();
            cols.Add("@STOPFLAG", stopFlag);
            cols.Add("@PACKAGEID", packageID);
            
            int intResult = 0;
            // There is no try block, so data-layer exceptions reach the caller unwrapped.
            intResult = data.ExecuteNonQuery(strSql, cols);
            
            // Zero rows updated means no package has this ID.
            if (intResult == 0) throw new LogonException("消毒包停用状态更新失败！");
        }
        #endregion
    }
}
