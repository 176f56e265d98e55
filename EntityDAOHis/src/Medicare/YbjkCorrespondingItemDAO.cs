/*
 * Reads and writes rows of the YBJK_CORRESPONDINGITEM table, which are keyed by ITEMTYPE plus
 * ITEMNOHIS. The write methods take a DataSet whose table of the same name holds the rows. Each
 * row is passed, with a SqlStruct of SQL text and parameter-to-column pairs, to
 * IDataAccess.ExecuteNonQuery. Lookups bind their values through a QueryParameterCollection and
 * fill a new DataSet with ExecuteDataset. Every query goes through the IDataAccess given to the
 * constructor, and most methods rethrow any failure as a LogonException that keeps the original
 * message and inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using EntityData.His.Medicare;
using Sylatro.ExceptionManagement;
using Sylatro.LoggingService;

namespace EntityDAO.His.Medicare
{
    /// <summary>
    /// 城镇医保接口对应表 的摘要说明
    /// </summary>
    public class YbjkCorrespondingItemDAO : IEntityDAO
    {
        /// <summary>
        /// Created only by the constructor that takes data; FindByItemType writes its query and any
        /// error message through it.
        /// </summary>
        private LogService logService;
        private IDataAccess data;
        /// <summary>
        /// Leaves both data and logService null, so an instance built this way has no data access
        /// for the methods below.
        /// </summary>
        public YbjkCorrespondingItemDAO()
        {
        }
        public YbjkCorrespondingItemDAO(IDataAccess data)
        {
            this.data = data;
            logService = LogService.Createinstance("HisServer");
        }

        #region IEntityDao 成员

        /// <summary>
        /// Inserts every row of the DataSet's YBJK_CORRESPONDINGITEM table, whatever its RowState,
        /// with one INSERT per row; updateEntity is the method that writes only pending changes.
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                ss.SqlString = @"INSERT INTO YBJK_CORRESPONDINGITEM (FLAG,ITEMDATAHIS,ITEMDATAYB,ITEMMEMO,ITEMNAMEHIS,ITEMNAMEYB,ITEMNOHIS,
                            ITEMNOYB,ITEMTYPE,REIMBURSEID,SCALESELF,RETAILPRICE,SPECS) values 
                            (@FLAG,@ITEMDATAHIS,@ITEMDATAYB,@ITEMMEMO,@ITEMNAMEHIS,@ITEMNAMEYB,@ITEMNOHIS,@ITEMNOYB,@ITEMTYPE,@REIMBURSEID,@SCALESELF,
                            @RETAILPRICE,
                            @SPECS)";

                // Each ParamField pairs a SQL parameter with the name of the DataRow column its
                // value is read from.
                ss.ParamFields = new ParamField[] 
							{   new ParamField("@FLAG","FLAG"),
                                new ParamField("@ITEMDATAHIS","ITEMDATAHIS"),
                                new ParamField("@ITEMDATAYB","ITEMDATAYB"),
                                new ParamField("@ITEMMEMO","ITEMMEMO"),
                                new ParamField("@ITEMNAMEHIS","ITEMNAMEHIS"),
                                new ParamField("@ITEMNAMEYB","ITEMNAMEYB"),
                                new ParamField("@ITEMNOHIS","ITEMNOHIS"),
                                new ParamField("@ITEMNOYB","ITEMNOYB"),
                                new ParamField("@ITEMTYPE","ITEMTYPE"),
                                new ParamField("@REIMBURSEID","REIMBURSEID"),
                                new ParamField("@SCALESELF","SCALESELF"),
                                new ParamField("@RETAILPRICE","RETAILPRICE"),
                                new ParamField("@SPECS","SPECS")};
                // If the DataSet has no table of this name, the indexer yields null and the loop
                // throws, which reaches the caller as a LogonException.
                foreach (DataRow dr in entityData.Tables["YBJK_CORRESPONDINGITEM"].Rows)
                    data.ExecuteNonQuery(dr, ss);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Writes only pending changes, choosing INSERT, DELETE or UPDATE for each row from its
        /// RowState; Unchanged rows match no case and are skipped. A single SqlStruct is reused,
        /// and each case replaces both its SQL text and its parameter list before executing.
        /// </summary>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                // GetChanges returns a copy that holds only the changed rows, so the RejectChanges
                // below acts on that copy and not on the caller's DataSet. With no pending changes
                // GetChanges returns null, and the call ends in a LogonException. The caller's
                // rows keep their RowState after a successful save.
                foreach (DataRow dr in entityData.GetChanges().Tables["YBJK_CORRESPONDINGITEM"].Rows)
                {
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            ss.SqlString = @"INSERT INTO YBJK_CORRESPONDINGITEM (FLAG,ITEMDATAHIS,ITEMDATAYB,
                                        ITEMMEMO,ITEMNAMEHIS,ITEMNAMEYB,ITEMNOHIS,
                                    ITEMNOYB,ITEMTYPE,REIMBURSEID,SCALESELF,RETAILPRICE,SPECS) values 
                                    (@FLAG,@ITEMDATAHIS,@ITEMDATAYB,@ITEMMEMO,@ITEMNAMEHIS,@ITEMNAMEYB,@ITEMNOHIS,
                                    @ITEMNOYB,@ITEMTYPE,@REIMBURSEID,@SCALESELF,
                                    @RETAILPRICE,
                            @SPECS)";

                            ss.ParamFields = new ParamField[] 
							{   new ParamField("@FLAG","FLAG"),
                                new ParamField("@ITEMDATAHIS","ITEMDATAHIS"),
                                new ParamField("@ITEMDATAYB","ITEMDATAYB"),
                                new ParamField("@ITEMMEMO","ITEMMEMO"),
                                new ParamField("@ITEMNAMEHIS","ITEMNAMEHIS"),
                                new ParamField("@ITEMNAMEYB","ITEMNAMEYB"),
                                new ParamField("@ITEMNOHIS","ITEMNOHIS"),
                                new ParamField("@ITEMNOYB","ITEMNOYB"),
                                new ParamField("@ITEMTYPE","ITEMTYPE"),
                                new ParamField("@REIMBURSEID","REIMBURSEID"),
                                new ParamField("@SCALESELF","SCALESELF"),
                                new ParamField("@RETAILPRICE","RETAILPRICE"),
                                new ParamField("@SPECS","SPECS")};
                            data.ExecuteNonQuery(dr, ss);

                            break;
                        case DataRowState.Deleted:
                            ss.SqlString = @"DELETE YBJK_CORRESPONDINGITEM WHERE ITEMTYPE=@ITEMTYPE AND ITEMNOHIS=@ITEMNOHIS";
                            ss.ParamFields = new ParamField[] {  
                                    new ParamField("@ITEMTYPE","ITEMTYPE"),  
                                    new ParamField("@ITEMNOHIS","ITEMNOHIS")};
                            // The current values of a Deleted row cannot be read, so RejectChanges
                            // restores its original values, giving ExecuteNonQuery the ITEMTYPE
                            // and ITEMNOHIS that identify the database row.
                            dr.RejectChanges();
                            data.ExecuteNonQuery(dr, ss);

                            break;
                        case DataRowState.Modified:
                            // Matches the database row on ITEMTYPE and ITEMNOHIS. Besides the
                            // insert columns it also sets FPXMBH, FPXMMCYB and YBXMYB, filled from
                            // the row's columns of the same names.
                            ss.SqlString = @"UPDATE YBJK_CORRESPONDINGITEM SET FPXMBH=@FPXMBH,FPXMMCYB=@FPXMMCYB,YBXMYB=@YBXMYB,FLAG=@FLAG,RETAILPRICE=@RETAILPRICE,
                                             SPECS=@SPECS,ITEMDATAHIS=@ITEMDATAHIS,
                                            ITEMDATAYB=@ITEMDATAYB,ITEMMEMO=@ITEMMEMO,ITEMNAMEHIS=@ITEMNAMEHIS,ITEMNAMEYB=@ITEMNAMEYB,ITEMNOYB=@ITEMNOYB,REIMBURSEID=@REIMBURSEID,
                                            SCALESELF=@SCALESELF WHERE ITEMTYPE=@ITEMTYPE AND ITEMNOHIS=@ITEMNOHIS";

                            ss.ParamFields = new ParamField[] {  
                                    new ParamField("@FLAG","FLAG"),
                                    new ParamField("@ITEMDATAHIS","ITEMDATAHIS"),
                                    new ParamField("@ITEMDATAYB","ITEMDATAYB"),
                                    new ParamField("@ITEMMEMO","ITEMMEMO"),
                                    new ParamField("@ITEMNAMEHIS","ITEMNAMEHIS"),
                                    new ParamField("@ITEMNAMEYB","ITEMNAMEYB"),
                                    new ParamField("@ITEMNOYB","ITEMNOYB"),
                                    new ParamField("@ITEMTYPE","ITEMTYPE"),
                                    new ParamField("@ITEMNOHIS","ITEMNOHIS"),
                                    new ParamField("@REIMBURSEID","REIMBURSEID"),
                                    new ParamField("@SCALESELF","SCALESELF"),
                                    new ParamField("@RETAILPRICE","RETAILPRICE"),
                                    new ParamField("@SPECS","SPECS"),
                                    new ParamField("@FPXMMCYB","FPXMMCYB"),
                                    new ParamField("@YBXMYB","YBXMYB"),
                                    new ParamField("@FPXMBH","FPXMBH")};
                            data.ExecuteNonQuery(dr, ss);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// For every row in the table, whatever its RowState, deletes the database row with the
        /// same ITEMTYPE and ITEMNOHIS. A key that matches nothing deletes nothing, and the count
        /// that ExecuteNonQuery returns is not checked.
        /// </summary>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                ss.SqlString = @"DELETE YBJK_CORRESPONDINGITEM WHERE ITEMTYPE=@ITEMTYPE AND ITEMNOHIS=@ITEMNOHIS";
                ss.ParamFields = new ParamField[] {  
                                    new ParamField("@ITEMTYPE","ITEMTYPE"),  
                                    new ParamField("@ITEMNOHIS","ITEMNOHIS")};
                foreach (DataRow dr in entityData.Tables["YBJK_CORRESPONDINGITEM"].Rows)
                    data.ExecuteNonQuery(dr, ss);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Accepts either a list whose first two items are ITEMTYPE and ITEMNOHIS, in that order,
        /// or a single value that is bound to both parameters. For example, a list of "A" and
        /// "0000000007" finds ITEMTYPE A with ITEMNOHIS 0000000007, while the plain value "A"
        /// matches only rows where both columns equal A. A list with fewer than two items throws,
        /// and the caller gets a LogonException.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                string strSql = "";
                QueryParameterCollection pc;
                YbjkCorrespondingItemData myDataSet = new YbjkCorrespondingItemData();

                strSql = @"SELECT * from YBJK_CORRESPONDINGITEM WHERE ITEMTYPE=@ITEMTYPE AND ITEMNOHIS=@ITEMNOHIS";
                pc = new QueryParameterCollection(2);
                System.Collections.IList keys = strKeyValue as System.Collections.IList;
                pc.Add("@ITEMTYPE", keys != null ? keys[0] : strKeyValue);
                pc.Add("@ITEMNOHIS", keys != null ? keys[1] : strKeyValue);
                data.ExecuteDataset(strSql, pc, myDataSet, "YBJK_CORRESPONDINGITEM");
                return myDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Runs the same query as the object overload but always reads the key from the first two
        /// ArrayList items; a null or shorter list ends in a LogonException.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                string strSql = "";
                QueryParameterCollection pc;
                YbjkCorrespondingItemData myDataSet = new YbjkCorrespondingItemData();

                strSql = @"SELECT * from YBJK_CORRESPONDINGITEM WHERE ITEMTYPE=@ITEMTYPE AND ITEMNOHIS=@ITEMNOHIS";
                pc = new QueryParameterCollection(2);
                pc.Add("@ITEMTYPE", KeyValue[0]);
                pc.Add("@ITEMNOHIS", KeyValue[1]);
                data.ExecuteDataset(strSql, pc, myDataSet, "YBJK_CORRESPONDINGITEM");
                return myDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// Returns every row of the given ITEMTYPE in a plain DataSet rather than the typed one. It
        /// logs the query text with its value before running and logs the error message on failure.
        /// A type with no rows gives an empty table, not an error.
        /// </summary>
        public System.Data.DataSet FindByItemType(string ItemType)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                string strSql = "";
                QueryParameterCollection pc;
                DataSet dst=new DataSet();

                strSql = @"SELECT * from YBJK_CORRESPONDINGITEM WHERE ITEMTYPE=@ITEMTYPE ";
                pc = new QueryParameterCollection(1);
                pc.Add("@ITEMTYPE", ItemType);
                logService.Info(strSql+" @ITEMTYPE="+ItemType);
                data.ExecuteDataset(strSql, pc, dst, "YBJK_CORRESPONDINGITEM");
                return dst;
            }
            catch (Exception ex)
            {
                logService.Info(ex.Message);
                throw new LogonException(ex.Message, ex);
            }
        }

        public System.Data.DataSet FindByItemType2(string ItemType)
        {
            try
            {
                return null;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Unlike FindByPrimaryKey, this treats an empty result as an error. The throw inside the
        /// try is caught below, so the caller receives a LogonException whose message ends with the
        /// missing Itemnohis.
        /// </summary>
        public System.Data.DataSet FindYbItemByItemnohis(string ItemType, string Itemnohis)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                string strSql = "";
                QueryParameterCollection pc;
                YbjkCorrespondingItemData myDataSet = new YbjkCorrespondingItemData();

                strSql = @"SELECT * from YBJK_CORRESPONDINGITEM WHERE ITEMTYPE=@ITEMTYPE and Itemnohis=@Itemnohis";
                pc = new QueryParameterCollection(2);
                pc.Add("@ITEMTYPE", ItemType);
                pc.Add("@Itemnohis", Itemnohis);
               
                    data.ExecuteDataset(strSql, pc, myDataSet, "YBJK_CORRESPONDINGITEM");
                    if (myDataSet.Tables[0].Rows.Count < 1) throw new Exception("医保接口未检测到此收费项目,请对应后再用!" + Itemnohis);
                    return myDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Uses the same filter and the same empty-result error as the two-argument overload, with
        /// the query text assigned when hospitalName is "XM".
        /// </summary>
        public System.Data.DataSet FindYbItemByItemnohis(string ItemType, string Itemnohis,string hospitalName)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                string strSql = "";
                QueryParameterCollection pc;
                YbjkCorrespondingItemData myDataSet = new YbjkCorrespondingItemData();
                
                if (hospitalName == "XM")
                {
                    strSql = @"SELECT * from YBJK_CORRESPONDINGITEM WHERE ITEMTYPE=@ITEMTYPE and Itemnohis=@Itemnohis";
                }

                pc = new QueryParameterCollection(2);
                pc.Add("@ITEMTYPE", ItemType);
                pc.Add("@Itemnohis", Itemnohis);

                data.ExecuteDataset(strSql, pc, myDataSet, "YBJK_CORRESPONDINGITEM");
                if (myDataSet.Tables[0].Rows.Count < 1) throw new Exception("医保接口未检测到此收费项目,请对应后再用!" + Itemnohis);
                return myDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Narrows the lookup further by ITEMDATAHIS and flag. Its empty-result message names
        /// Itemnohis as an operator whose business-cycle number is not found.
        /// </summary>
        public System.Data.DataSet FindYbItemByItemnohis(string ItemType, string Itemnohis,int Itemdatahis,string flag)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                string strSql = "";
                QueryParameterCollection pc;
                YbjkCorrespondingItemData myDataSet = new YbjkCorrespondingItemData();

                strSql = @"SELECT * from YBJK_CORRESPONDINGITEM WHERE ITEMTYPE=@ITEMTYPE and Itemnohis=@Itemnohis and ITEMDATAHIS=@ITEMDATAHIS and flag=@flag";
                pc = new QueryParameterCollection(4);
                pc.Add("@ITEMTYPE", ItemType);
                pc.Add("@ITEMDATAHIS", Itemdatahis);
                pc.Add("@Itemnohis", Itemnohis);
                pc.Add("@flag",flag );
                data.ExecuteDataset(strSql, pc, myDataSet, "YBJK_CORRESPONDINGITEM");
                if (myDataSet.Tables[0].Rows.Count < 1) throw new Exception("医保接口未检测到此操作员(" + Itemnohis + ")的业务周期号,请中心分配后再用!");
                return myDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Matches on ITEMNAMEHIS instead of the item number and raises the same error when nothing
        /// is found; all rows sharing the name are returned.
        /// </summary>
        public System.Data.DataSet FindYbItemByItemnamehis(string ItemType, string Itemnamehis)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                string strSql = "";
                QueryParameterCollection pc;
                YbjkCorrespondingItemData myDataSet = new YbjkCorrespondingItemData();

                strSql = @"SELECT * from YBJK_CORRESPONDINGITEM WHERE ITEMTYPE=@ITEMTYPE and Itemnamehis=@Itemnamehis";
                pc = new QueryParameterCollection(2);
                pc.Add("@ITEMTYPE", ItemType);
                pc.Add("@Itemnamehis", Itemnamehis);
                data.ExecuteDataset(strSql, pc, myDataSet, "YBJK_CORRESPONDINGITEM");
                if (myDataSet.Tables[0].Rows.Count < 1) throw new Exception("医保接口未检测到此收费项目,请对应后再用!" + Itemnamehis);
                return myDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 系统初始化处理表里的数据
        /// </summary>
        public void DealSysInitial()
        {
            QueryParameterCollection pc = new QueryParameterCollection(0);
            // Runs the YbjkImportItem stored procedure with no parameters. This method has no try
            // block, so its failures reach the caller as thrown rather than as a LogonException.
            data.ExecuteNonQuery(CommandType.StoredProcedure, "YbjkImportItem", pc);
        }


        /// <summary>
        /// Proposes the next ITEMNOHIS for an ITEMTYPE: the column's MAX plus one, as a zero-padded
        /// string of ten digits.
        /// </summary>
        public string FindByMaxItemNoHis(string ItemType)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                string strSql = "";
                QueryParameterCollection pc;
                DataSet dst = new DataSet();

                strSql = @"SELECT MAX(YBJK_CORRESPONDINGITEM.ITEMNOHIS) as ITEMNOHIS from YBJK_CORRESPONDINGITEM WHERE ITEMTYPE=@ITEMTYPE ";
                pc = new QueryParameterCollection(1);
                pc.Add("@ITEMTYPE", ItemType);
                data.ExecuteDataset(strSql, pc, dst, "YBJK_CORRESPONDINGITEM");

                // MAX over no rows yields NULL, which ToString turns into an empty string, so the
                // first number for a new ITEMTYPE is 0000000001.
                if (dst.Tables[0].Rows[0]["ITEMNOHIS"].ToString().Trim() == "")
                {
                    return "0000000001";
                }
                else
                {
                    // For example, a MAX of "0000000041" parses to 41, becomes 42 and pads back to
                    // "0000000042". A MAX that is not an integer makes Convert.ToInt64 throw,
                    // which surfaces as a LogonException. PadLeft never shortens, so a result
                    // beyond ten digits comes back longer.
                    return Convert.ToString((Convert.ToInt64(dst.Tables[0].Rows[0]["ITEMNOHIS"].ToString())) + 1).PadLeft(10, '0');
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Lists table rows whose stored RETAILPRICE differs from the current price in another
        /// table and adds that price as the UNITPRICE column.
        /// </summary>
        public DataSet GetDiffenentPrihisForHis(string itemType)
        {
            try
             {
                     SqlStruct ss = new SqlStruct();
                     string strSql = "";
                     DataSet dst = new DataSet();

                     // "0" compares ITEMTYPE AKZZXX01 rows with D_SUMMARY_INFO by ITEMID. "1"
                     // compares ITEMTYPE AKYPXX01 rows with T_CODEX_DETAIL by LEECHDOMDETAILNO,
                     // aliasing its RETAILPRICE to UNITPRICE so both cases return the same column
                     // name. Rows where either price is NULL are left out, since != with NULL is
                     // never true in SQL.
                     switch (itemType)
                     {
                         case "0":
                             strSql = @" SELECT A.* ,B.UNITPRICE FROM YBJK_CORRESPONDINGITEM A,D_SUMMARY_INFO B  WHERE A.ITEMNOHIS=B.ITEMID AND B.UNITPRICE!=A.RETAILPRICE AND A.ITEMTYPE='AKZZXX01' ";
                             break;
                         case "1":
                             strSql = @" SELECT A.* , B.RETAILPRICE as UNITPRICE FROM YBJK_CORRESPONDINGITEM A,T_CODEX_DETAIL B  WHERE A.ITEMNOHIS=B.LEECHDOMDETAILNO AND B.RETAILPRICE!=A.RETAILPRICE AND A.ITEMTYPE='AKYPXX01' ";                            
                             break;
                     }                                              
                    // No parameter collection is passed because the ITEMTYPE values are literals
                    // in the SQL text.
                    data.ExecuteDataset(strSql, dst, "YBJK_CORRESPONDINGITEM");                     
                    return dst;
                }
                catch (Exception ex)
                {
                    throw new LogonException(ex.Message, ex);
                }
         }   

    }
}
