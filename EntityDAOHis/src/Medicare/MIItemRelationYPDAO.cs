/*
 * Reads and writes I_ITEMRELATIONYP, which pairs a HIS drug code (ITEMIDHIS) with a provincial
 * drug code (ITEMIDMED) under a MEDICARETYPE, and sends all SQL through the IDataAccess given to
 * the constructor. Writes take a DataSet table named I_ITEMRELATIONYP: insertEntity and
 * deleteEntity send every row, while updateEntity chooses INSERT, DELETE or UPDATE for each
 * changed row from its RowState. Reads bind @ parameters, fill a table named I_ITEMRELATIONYP in a
 * MIItemRelationYPData or plain DataSet, and most of them inner-join the catalog tables
 * T_CODEX_DETAIL, T_CODEX, YB_YP_INFO or T_MEDICARE_CLASS for names, specs and prices. The
 * ImportNew* methods add mapping rows for catalog items that have none, setting only the keys and
 * IMPORTDT, so ITEMIDMED stays unset until a later update. Every method except the constructor
 * catches any exception and rethrows it as a LogonException with the same message and the original
 * as inner exception.
 */
using System;
using System.Collections;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
namespace EntityDAO.His.Medicare
{
    /// <summary>
    /// MIItemRelationYPDAO 是一个用于操作I_ITEMRELATIONYP表的数据访问对象,这个对象提供了增、删、改和查的方法来处理对此表的访问请求(医院药品和全省药品对照目录表)。
    /// </summary>
    public class MIItemRelationYPDAO : IEntityDAO
    {
        /// <summary>
        /// Set once by the constructor; every query and statement in the class runs through this
        /// object.
        /// </summary>
        private IDataAccess data;
        public MIItemRelationYPDAO(IDataAccess data)
        {
            this.data = data;
        }
        /// <summary>
        /// Inserts every row of the table whatever its RowState, so rows that were already saved
        /// are sent again; the one SqlStruct is built before the loop and reused for each row.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // 新增数据
            try
            {
                SqlStruct insSql = new SqlStruct();

                insSql.SqlString =
                    "INSERT INTO I_ITEMRELATIONYP (" +
                    "MEDICARETYPE," +
                    "ITEMIDHIS," +
                    "ITEMIDMED," +
                    "OPID," +
                    "IMPORTDT," +
                    "TRANDT," +
                    "PRE1," +
                    "PRE2," +
                    "PRE3) " +
                    "values (" +
                    "@MEDICARETYPE," +
                    "@ITEMIDHIS," +
                    "@ITEMIDMED," +
                    "@OPID," +
                    "@IMPORTDT," +
                    "@TRANDT," +
                    "@PRE1," +
                    "@PRE2," +
                    "@PRE3)";

                // Each ParamField pairs an @ parameter with the row column of the same name, so
                // the table passed in must carry all nine columns for every row.
                insSql.ParamFields = new ParamField[] {
	    new ParamField("@MEDICARETYPE","MEDICARETYPE"),
		new ParamField("@ITEMIDHIS","ITEMIDHIS"),
		new ParamField("@ITEMIDMED","ITEMIDMED"),
		new ParamField("@OPID","OPID"),
		new ParamField("@IMPORTDT","IMPORTDT"),
		new ParamField("@TRANDT","TRANDT"),
		new ParamField("@PRE1","PRE1"),
		new ParamField("@PRE2","PRE2"),
		new ParamField("@PRE3","PRE3")
		 };
                // The table must be named I_ITEMRELATIONYP: the DataTableCollection string indexer
                // returns null for an unknown name, and the foreach then throws, which ends up as
                // a LogonException; rows sent before a failure are not undone by this method.
                foreach (DataRow dr in entityData.Tables["I_ITEMRELATIONYP"].Rows)
                {
                    //增加
                    this.data.ExecuteNonQuery(dr, insSql);
                }
            }
            catch (Exception ex)
            {
                // Only the exception type changes; the message and inner exception are kept for
                // the caller.
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Works on the copy returned by GetChanges and never calls AcceptChanges on entityData, so
        /// the caller's rows keep their states after a successful run.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // GetChanges returns null when nothing in the DataSet changed, so an unedited
                // DataSet returns here without any database call.
                if (entityData.GetChanges() == null)
                {
                    return;
                }

                // One SqlStruct is shared by all rows; each case below overwrites both SqlString
                // and ParamFields, so no row runs with the statement of the row before it.
                SqlStruct updSql = new SqlStruct();

                // 更新数据
                foreach (DataRow dr in entityData.GetChanges().Tables["I_ITEMRELATIONYP"].Rows)
                {
                    // States other than Added, Deleted and Modified have no case and send no
                    // statement.
                    switch (dr.RowState)
                    {
                        // Added rows get the same nine-column INSERT as insertEntity.
                        case System.Data.DataRowState.Added:
                            // 增加
                            updSql.SqlString =
                                "INSERT INTO I_ITEMRELATIONYP (" +
                                "MEDICARETYPE," +
                                "ITEMIDHIS," +
                                "ITEMIDMED," +
                                "OPID," +
                                "IMPORTDT," +
                                "TRANDT," +
                                "PRE1," +
                                "PRE2," +
                                "PRE3) " +
                                "values (" +
                                "@MEDICARETYPE," +
                                "@ITEMIDHIS," +
                                "@ITEMIDMED," +
                                "@OPID," +
                                "@IMPORTDT," +
                                "@TRANDT," +
                                "@PRE1," +
                                "@PRE2," +
                                "@PRE3)";

                            updSql.ParamFields = new ParamField[] {
	    new ParamField("@MEDICARETYPE","MEDICARETYPE"),
		new ParamField("@ITEMIDHIS","ITEMIDHIS"),
		new ParamField("@ITEMIDMED","ITEMIDMED"),
		new ParamField("@OPID","OPID"),
		new ParamField("@IMPORTDT","IMPORTDT"),
		new ParamField("@TRANDT","TRANDT"),
		new ParamField("@PRE1","PRE1"),
		new ParamField("@PRE2","PRE2"),
		new ParamField("@PRE3","PRE3")
		 };
                            this.data.ExecuteNonQuery(dr, updSql);
                            break;
                        // Deleted rows are removed by MEDICARETYPE and ITEMIDHIS alone, the two
                        // columns this class treats as the row key.
                        case System.Data.DataRowState.Deleted:
                            updSql.SqlString =
                                "DELETE FROM I_ITEMRELATIONYP WHERE  MEDICARETYPE=@MEDICARETYPE AND ITEMIDHIS=@ITEMIDHIS";
                            updSql.ParamFields = new ParamField[] {
	    new ParamField("@MEDICARETYPE","MEDICARETYPE"),
		new ParamField("@ITEMIDHIS","ITEMIDHIS")
		 };

                            // A Deleted DataRow throws when its current values are read;
                            // RejectChanges returns it to its original values and Unchanged state
                            // so the key columns can fill the parameters, so it must stay before
                            // ExecuteNonQuery. It touches only the row in the GetChanges copy, not
                            // the caller's row.
                            dr.RejectChanges();
                            // 删除
                            this.data.ExecuteNonQuery(dr, updSql);
                            break;
                        case System.Data.DataRowState.Modified:
                            // TRANDT comes from the database clock, so a TRANDT value in the row
                            // is ignored; MEDICARETYPE and ITEMIDHIS appear only in the WHERE
                            // clause, so this statement never changes a key.
                            updSql.SqlString =
                                "UPDATE " +
                                "I_ITEMRELATIONYP" +
                                " " +
                                "SET " +
                                "ITEMIDMED=@ITEMIDMED" +
                                "," +
                                "OPID=@OPID" +
                                "," +
                                "IMPORTDT=@IMPORTDT" +
                                "," +
                                "TRANDT=CURRENT TIMESTAMP" +
                                "," +
                                "PRE1=@PRE1" +
                                "," +
                                "PRE2=@PRE2" +
                                "," +
                                "PRE3=@PRE3" +
                                " " +
                                "WHERE " +
                                "MEDICARETYPE=@MEDICARETYPE" +
                                " AND " +
                                "ITEMIDHIS=@ITEMIDHIS";
                            // Eight parameters, with no @TRANDT because the UPDATE text does not
                            // use one.
                            updSql.ParamFields = new ParamField[] {
	    new ParamField("@ITEMIDMED","ITEMIDMED"),
		new ParamField("@OPID","OPID"),
		new ParamField("@IMPORTDT","IMPORTDT"),
		new ParamField("@PRE1","PRE1"),
		new ParamField("@PRE2","PRE2"),
		new ParamField("@PRE3","PRE3"),
		new ParamField("@MEDICARETYPE","MEDICARETYPE"),
		new ParamField("@ITEMIDHIS","ITEMIDHIS")
		 };
                            // 更新
                            this.data.ExecuteNonQuery(dr, updSql);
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
        /// Deletes by MEDICARETYPE and ITEMIDHIS for every row of the table, whatever its RowState;
        /// a key with no matching record deletes nothing and raises no error.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            // 删除数据
            try
            {
                SqlStruct updSql = new SqlStruct();

                updSql.SqlString =
                    "DELETE FROM " +
                    "I_ITEMRELATIONYP" +
                    " WHERE " +
                    "MEDICARETYPE=@MEDICARETYPE" +
                    " AND " +
                    "ITEMIDHIS=@ITEMIDHIS";

                updSql.ParamFields = new ParamField[] {
	    new ParamField("@MEDICARETYPE","MEDICARETYPE"),
		new ParamField("@ITEMIDHIS","ITEMIDHIS")
		 };

                foreach (DataRow dr in entityData.Tables["I_ITEMRELATIONYP"].Rows)
                {
                    // 删除
                    this.data.ExecuteNonQuery(dr, updSql);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Filters on ITEMIDHIS only and neither selects nor filters MEDICARETYPE, so an item
        /// mapped under two medicare types returns two rows with no column to tell them apart.
        /// </summary>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                SqlStruct selSql = new SqlStruct();
                string strSql = "";
                QueryParameterCollection inParams;
                // The typed MIItemRelationYPData is filled into its I_ITEMRELATIONYP table and
                // returned as a DataSet.
                EntityData.His.Medicare.MIItemRelationYPData dsOrgData = new EntityData.His.Medicare.MIItemRelationYPData();
                strSql = "SELECT I_ITEMRELATIONYP.ITEMIDHIS,I_ITEMRELATIONYP.ITEMIDMED,I_ITEMRELATIONYP.OPID,I_ITEMRELATIONYP.IMPORTDT,I_ITEMRELATIONYP.TRANDT,I_ITEMRELATIONYP.PRE1,I_ITEMRELATIONYP.PRE2,I_ITEMRELATIONYP.PRE3 from I_ITEMRELATIONYP"
                            + " WHERE ITEMIDHIS=@ITEMIDHIS";
                inParams = new QueryParameterCollection(1);
                inParams.Add("@ITEMIDHIS", strKeyValue);
                this.data.ExecuteDataset(strSql, inParams, dsOrgData, "I_ITEMRELATIONYP");
                return dsOrgData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Only KeyValue[0] is used and any later elements are ignored; an empty list throws
        /// ArgumentOutOfRangeException, which reaches the caller as a LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct selSql = new SqlStruct();
                string strSql = "";
                QueryParameterCollection inParams;
                EntityData.His.Medicare.MIItemRelationYPData dsOrgData = new EntityData.His.Medicare.MIItemRelationYPData();
                strSql = "SELECT I_ITEMRELATIONYP.ITEMIDHIS,I_ITEMRELATIONYP.ITEMIDMED,I_ITEMRELATIONYP.OPID,I_ITEMRELATIONYP.IMPORTDT,I_ITEMRELATIONYP.TRANDT,I_ITEMRELATIONYP.PRE1,I_ITEMRELATIONYP.PRE2,I_ITEMRELATIONYP.PRE3 from I_ITEMRELATIONYP"
                            + " WHERE ITEMIDHIS=@ITEMIDHIS";
                inParams = new QueryParameterCollection(1);
                inParams.Add("@ITEMIDHIS", KeyValue[0]);
                this.data.ExecuteDataset(strSql, inParams, dsOrgData, "I_ITEMRELATIONYP");
                return dsOrgData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// The comma join with the WHERE equality is an inner join, so mapping rows whose ITEMIDHIS
        /// has no T_CODEX_DETAIL row with that LEECHDOMDETAILNO are left out; all mapping columns
        /// come back plus the drug detail columns, sorted by ITEMIDHIS.
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                string strSql;
                EntityData.His.Medicare.MIItemRelationYPData dsOrgData = new EntityData.His.Medicare.MIItemRelationYPData();

                strSql = "SELECT I_ITEMRELATIONYP.* ";
                strSql += " ,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.DOSAGEUNIT,T_CODEX_DETAIL.RetailPrice,T_CODEX_DETAIL.ProductArea,T_CODEX_DETAIL.SpellNo";
                strSql += "	from I_ITEMRELATIONYP,T_CODEX_DETAIL " ;
                strSql += " WHERE I_ITEMRELATIONYP.ITEMIDHIS=T_CODEX_DETAIL.LEECHDOMDETAILNO";
                strSql += " ORDER BY I_ITEMRELATIONYP.ITEMIDHIS";

                this.data.ExecuteDataset(strSql, dsOrgData, "I_ITEMRELATIONYP");
                return dsOrgData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <param name="clinicType">门诊0、住院1</param>
        public DataSet FindAll(int clinicType)
        {
            try
            {
                string strSql;
                QueryParameterCollection inparams;
                EntityData.His.Medicare.MIItemRelationYPData dsOrgData = new EntityData.His.Medicare.MIItemRelationYPData();


                strSql = "SELECT I_ITEMRELATIONYP.ITEMIDHIS,I_ITEMRELATIONYP.ITEMIDMED,I_ITEMRELATIONYP.OPID,I_ITEMRELATIONYP.IMPORTDT,I_ITEMRELATIONYP.TRANDT,I_ITEMRELATIONYP.PRE1,I_ITEMRELATIONYP.PRE2,I_ITEMRELATIONYP.PRE3 ";
                strSql += " ,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.DOSAGEUNIT,T_CODEX_DETAIL.RetailPrice,T_CODEX_DETAIL.ProductArea,T_CODEX_DETAIL.SpellNo";
                strSql += "	from I_ITEMRELATIONYP,T_CODEX_DETAIL ";
                // Adds a CLINICTYPE filter to the same join; none of the inserts in this class
                // write CLINICTYPE, so only rows whose CLINICTYPE was set some other way match.
                strSql += " WHERE I_ITEMRELATIONYP.ITEMIDHIS=T_CODEX_DETAIL.LEECHDOMDETAILNO AND I_ITEMRELATIONYP.CLINICTYPE=@CLINICTYPE";
                strSql += " ORDER BY I_ITEMRELATIONYP.ITEMIDHIS";

                inparams = new QueryParameterCollection(1);
                inparams.Add("@CLINICTYPE", clinicType);

                this.data.ExecuteDataset(strSql, inparams, dsOrgData, "I_ITEMRELATIONYP");
                return dsOrgData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Looks the item up across every medicare type and returns the ITEMIDMED of the first row
        /// returned.
        /// </summary>
        public string GetItemIDMed(string itemid)
        {
            try
            {
                string strSql;
                SqlStruct selSql = new SqlStruct();
                QueryParameterCollection inparams;
                DataSet Ds = new DataSet();

                strSql = "SELECT ITEMIDMED FROM I_ITEMRELATIONYP WHERE ItemIDhis=@ITEMIDHIS";
                inparams = new QueryParameterCollection(1);
                inparams.Add("@ITEMIDHIS", itemid);

                data.ExecuteDataset(strSql, inparams, Ds, "I_ITEMRELATIONYP");

                // This exception is caught by the method's own catch and rethrown, so the caller
                // gets a LogonException whose message is this text followed by the item code.
                if (Ds.Tables[0].Rows.Count < 1) throw new Exception("未检测到药品项目对应关系信息:" + itemid);

                // There is no ORDER BY, so with several matching rows the first is whatever the
                // database returns first; a null ITEMIDMED becomes an empty string, because
                // DBNull.ToString returns String.Empty, not an exception.
                return Ds.Tables[0].Rows[0]["ITEMIDMED"].ToString();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same lookup narrowed by CLINICTYPE, with the same not-found exception and empty-string
        /// result for a null ITEMIDMED.
        /// </summary>
        public string GetItemIDMed(string itemid , int clinicType)
        {
            try
            {
                string strSql;
                SqlStruct selSql = new SqlStruct();
                QueryParameterCollection inparams;
                DataSet Ds = new DataSet();

                strSql = "SELECT ITEMIDMED FROM I_ITEMRELATIONYP WHERE ItemIDhis=@ITEMIDHIS AND CLINICTYPE=@CLINICTYPE";
                inparams = new QueryParameterCollection(2);
                inparams.Add("@ITEMIDHIS", itemid);
                inparams.Add("@CLINICTYPE", clinicType);

                data.ExecuteDataset(strSql, inparams, Ds, "I_ITEMRELATIONYP");

                if (Ds.Tables[0].Rows.Count < 1) throw new Exception("未检测到药品项目对应关系信息:" + itemid);

                return Ds.Tables[0].Rows[0]["ITEMIDMED"].ToString();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// One set-based statement: each T_CODEX_DETAIL row whose LEECHDOMDETAILNO has no mapping
        /// row under any medicare type gets a new row with only ITEMIDHIS and IMPORTDT set, so a
        /// second run straight after adds nothing.
        /// </summary>
        public void ImportNewData()
        {
            try
            {
                string strSql;
                SqlStruct selSql = new SqlStruct();

                strSql = "INSERT INTO I_ITEMRELATIONYP (ItemIDhis,ImportDT) ";
                strSql += " SELECT LEECHDOMDETAILNO,CURRENT TIMESTAMP FROM T_CODEX_DETAIL ";
                strSql += " WHERE  NOT EXISTS(";
                strSql += "SELECT ITEMIDHIS FROM I_ITEMRELATIONYP WHERE I_ITEMRELATIONYP.ITEMIDHIS=T_CODEX_DETAIL.LEECHDOMDETAILNO ";
                strSql += ")";
                this.data.ExecuteNonQuery(strSql);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 药品与二级目录对照表
        /// </summary>
        /// <param name="medicareType">医保类别编码</param>
        /// <param name="itemidHis">HIS药品编码</param>
        public DataSet FindByItemIDMed(int medicareType, string itemidHis)
        {
            try
            {
                SqlStruct selSql = new SqlStruct();
                string strSql = "";
                QueryParameterCollection inParams;
                EntityData.His.Medicare.MIItemRelationYPData dsOrgData = new EntityData.His.Medicare.MIItemRelationYPData();


                // Despite the name, it filters on MEDICARETYPE and ITEMIDHIS, the same pair
                // updateEntity uses as the key, and returns every column of the matching mapping
                // rows with no catalog join.
                strSql = " SELECT * FROM I_ITEMRELATIONYP A";
                strSql += " WHERE A.MEDICARETYPE=@MEDICARETYPE ";
                strSql += " AND A.ITEMIDHIS=@ITEMIDHIS ";


                inParams = new QueryParameterCollection(2);
                inParams.Add("@MEDICARETYPE", medicareType);
                inParams.Add("@ITEMIDHIS", itemidHis);

                this.data.ExecuteDataset(strSql, inParams, dsOrgData, "I_ITEMRELATIONYP");
                return dsOrgData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 药品与二级目录对照表 需要显示全省药品信息
        /// </summary>
        /// <param name="medicareType">医保类别编码</param>
        /// <param name="itemidHis">HIS药品编码</param>
        public DataSet FindByItemIDMedAllInfo(int medicareType, string itemidHis)
        {
            try
            {
                SqlStruct selSql = new SqlStruct();
                string strSql = "";
                QueryParameterCollection inParams;
                EntityData.His.Medicare.MIItemRelationYPData dsOrgData = new EntityData.His.Medicare.MIItemRelationYPData();


                // Inner join to YB_YP_INFO on ITEMIDMED = YPBM within the same medicare type, so a
                // mapping whose ITEMIDMED is unset or absent from YB_YP_INFO returns no row.
                strSql = " SELECT * FROM I_ITEMRELATIONYP A,YB_YP_INFO B";
                strSql += " WHERE A.ITEMIDMED=B.YPBM ";
                strSql += " AND A.MEDICARETYPE=B.MEDICARETYPE ";
                strSql += " AND A.MEDICARETYPE=@MEDICARETYPE ";
                strSql += " AND A.ITEMIDHIS=@ITEMIDHIS ";

                inParams = new QueryParameterCollection(2);
                inParams.Add("@MEDICARETYPE", medicareType);
                inParams.Add("@ITEMIDHIS", itemidHis);

                this.data.ExecuteDataset(strSql, inParams, dsOrgData, "I_ITEMRELATIONYP");
                return dsOrgData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 药品与二级目录对照表
        /// </summary>
        /// <param name="medicareType">医保类别编码</param>
        public DataSet FindMedInfoByType(int medicareType)
        {
            try
            {
                string strSql;
                EntityData.His.Medicare.MIItemRelationYPData dsOrgData = new EntityData.His.Medicare.MIItemRelationYPData();
                // Joins four tables, keeps only detail rows with STOPFLAG = 0, and renames SPELLNO
                // to PYZJM and LEECHDOMNO to ITEMIDHISMAIN; a mapping row for a stopped item, or
                // one whose detail MEDICARETYPE has no T_MEDICARE_CLASS row, drops out.
                strSql = " SELECT I_ITEMRELATIONYP.MEDICARETYPE,I_ITEMRELATIONYP.ITEMIDHIS,I_ITEMRELATIONYP.ITEMIDMED,I_ITEMRELATIONYP.OPID " +
                        " ,I_ITEMRELATIONYP.IMPORTDT,I_ITEMRELATIONYP.TRANDT,I_ITEMRELATIONYP.PRE1,I_ITEMRELATIONYP.PRE2 " +
                        " ,I_ITEMRELATIONYP.PRE3,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.PACK " +
                        " ,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.DOSAGEUNIT,T_CODEX_DETAIL.RETAILPRICE,T_CODEX_DETAIL.PRODUCTAREA " +
                        " ,T_CODEX_DETAIL.SPELLNO AS PYZJM,T_MEDICARE_CLASS.MEDICARECLASS,T_CODEX.DOSAGETYPE,T_CODEX_DETAIL.LEECHDOMNO ITEMIDHISMAIN  " +
                        "	FROM I_ITEMRELATIONYP,T_CODEX_DETAIL,T_MEDICARE_CLASS,T_CODEX" +
                        " WHERE I_ITEMRELATIONYP.MEDICARETYPE=@MEDICARETYPE" +
                        " AND I_ITEMRELATIONYP.ITEMIDHIS=T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                        " AND T_CODEX_DETAIL.MEDICARETYPE=T_MEDICARE_CLASS.MEDICAREID" +
                        " AND T_CODEX_DETAIL.STOPFLAG = 0 and T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO " +
                        " ORDER BY I_ITEMRELATIONYP.ITEMIDHIS ";


                QueryParameterCollection inParams = new QueryParameterCollection(1);
                inParams.Add("@MEDICARETYPE", medicareType);

                this.data.ExecuteDataset(strSql, inParams, dsOrgData, "I_ITEMRELATIONYP");
                return dsOrgData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Matches ITEMIDHIS against T_CODEX.LEECHDOMNO instead of detail numbers and aliases
        /// CURRENCYNAME to TRADENAME and LEECHDOMCLASS to MEDICARECLASS, so its column names match
        /// FindMedInfoByType; there is no STOPFLAG filter here.
        /// </summary>
        public DataSet FindMedInfoCodexByType(int medicareType)
        {
            try
            {
                string strSql;
                EntityData.His.Medicare.MIItemRelationYPData dsOrgData = new EntityData.His.Medicare.MIItemRelationYPData();
                strSql = @"select I_ITEMRELATIONYP.MEDICARETYPE,I_ITEMRELATIONYP.ITEMIDHIS,I_ITEMRELATIONYP.ITEMIDMED,I_ITEMRELATIONYP.OPID    
                        ,I_ITEMRELATIONYP.IMPORTDT,I_ITEMRELATIONYP.TRANDT,I_ITEMRELATIONYP.PRE1,I_ITEMRELATIONYP.PRE2    ,I_ITEMRELATIONYP.PRE3
                        ,T_CODEX.CURRENCYNAME as TRADENAME,T_CODEX.SPELLNO as PYZJM,T_CODEX.LEECHDOMCLASS as MEDICARECLASS,T_CODEX.DOSAGETYPE
                        from I_ITEMRELATIONYP,T_CODEX  
                        where 
                        I_ITEMRELATIONYP.MEDICARETYPE=@MEDICARETYPE AND 
                        I_ITEMRELATIONYP.ITEMIDHIS= T_CODEX.LEECHDOMNO  
                        order by I_ITEMRELATIONYP.ITEMIDHIS  ";

                QueryParameterCollection inParams = new QueryParameterCollection(1);
                inParams.Add("@MEDICARETYPE", medicareType);

                this.data.ExecuteDataset(strSql, inParams, dsOrgData, "I_ITEMRELATIONYP");
                return dsOrgData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <param name="medicareType">医保类型</param>
        public void ImportNewData(int medicareType)
        {
            try
            {
                string strSql;
                SqlStruct selSql = new SqlStruct();

                // Seeds mappings for one medicare type from T_CODEX_DETAIL, setting MEDICARETYPE,
                // ITEMIDHIS and IMPORTDT only.
                strSql = " INSERT INTO I_ITEMRELATIONYP (MEDICARETYPE,ITEMIDHIS,IMPORTDT)";
                // The int is placed in the SQL text as a number literal, both as the inserted
                // value and in the NOT EXISTS test.
                strSql += " SELECT " + medicareType + ",LEECHDOMDETAILNO,CURRENT TIMESTAMP ";
                strSql += " FROM T_CODEX_DETAIL ";
                strSql += " WHERE NOT EXISTS(SELECT ITEMIDHIS ";
                strSql += " FROM I_ITEMRELATIONYP ";
                // The NOT EXISTS test is scoped to this type: with type 2 and detail item X
                // already mapped only under type 1, the statement still inserts (2, X, current
                // time).
                strSql += " WHERE MEDICARETYPE=" + medicareType + " AND I_ITEMRELATIONYP.ITEMIDHIS=T_CODEX_DETAIL.LEECHDOMDETAILNO)  ";

                this.data.ExecuteNonQuery(strSql);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Codex-level counterpart of ImportNewData(int): it seeds rows keyed by
        /// T_CODEX.LEECHDOMNO, the key FindMedInfoCodexByType and FinAllCodexRelation join on, with
        /// the same per-type NOT EXISTS test.
        /// </summary>
        public void ImportNewCodexData(int medicareType)
        {
            try
            {
                string strSql = @"INSERT INTO I_ITEMRELATIONYP (MEDICARETYPE,ITEMIDHIS,IMPORTDT) 	 
                            select " + medicareType + @",LEECHDOMNO,CURRENT TIMESTAMP 
                            from T_CODEX 			  
                            where NOT EXISTS(				 
                            select ITEMIDHIS 
                            from I_ITEMRELATIONYP 
                            where MEDICARETYPE=" + medicareType + " and I_ITEMRELATIONYP.ITEMIDHIS=T_CODEX.LEECHDOMNO )";
                this.data.ExecuteNonQuery(strSql);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取全部药品对照信息
        /// </summary>
        public DataSet FinAllRelation(int medicareType)
        {
            try
            {
                SqlStruct selSql = new SqlStruct();
                DataSet Ds = new DataSet();
                // Keeps only mappings with a matching detail row, class row and YB_YP_INFO row of
                // the same medicare type, so unmapped items are absent; rows are sorted by
                // ITEMIDHIS and then by REMARK descending. The result is a plain DataSet, not the
                // typed one.
                string strSql = " SELECT TRADENAME,YPMC,YPBM,YB_YP_INFO.REMARK,I_ITEMRELATIONYP.MEDICARETYPE,I_ITEMRELATIONYP.ITEMIDHIS,I_ITEMRELATIONYP.ITEMIDMED,I_ITEMRELATIONYP.OPID " +
                                " ,I_ITEMRELATIONYP.IMPORTDT,I_ITEMRELATIONYP.TRANDT,I_ITEMRELATIONYP.PRE1,I_ITEMRELATIONYP.PRE2 " +
                                " ,I_ITEMRELATIONYP.PRE3,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.PACK " +
                                " ,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.DOSAGEUNIT,T_CODEX_DETAIL.RETAILPRICE,T_CODEX_DETAIL.PRODUCTAREA " +
                                " ,T_CODEX_DETAIL.SPELLNO AS PYZJM,T_MEDICARE_CLASS.MEDICARECLASS" +
                                "	FROM I_ITEMRELATIONYP,T_CODEX_DETAIL,T_MEDICARE_CLASS,YB_YP_INFO" +
                                " WHERE I_ITEMRELATIONYP.MEDICARETYPE=@MEDICARETYPE" +
                                " AND I_ITEMRELATIONYP.ITEMIDHIS=T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                                " AND T_CODEX_DETAIL.MEDICARETYPE=T_MEDICARE_CLASS.MEDICAREID" +
                                " and I_ITEMRELATIONYP.ITEMIDMED = YB_YP_INFO.YPBM and I_ITEMRELATIONYP.MEDICARETYPE=YB_YP_INFO.MEDICARETYPE" +
                                " ORDER BY I_ITEMRELATIONYP.ITEMIDHIS,YB_YP_INFO.REMARK desc ";

                QueryParameterCollection inParams = new QueryParameterCollection(1);
                inParams.Add("@MEDICARETYPE", medicareType);

                this.data.ExecuteDataset(strSql, inParams, Ds, "I_ITEMRELATIONYP");

                return Ds;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Codex-level counterpart of FinAllRelation: it joins T_CODEX on LEECHDOMNO and uses the
        /// same YB_YP_INFO match and sort order.
        /// </summary>
        public DataSet FinAllCodexRelation(int medicareType)
        {
            try
            {
                SqlStruct selSql = new SqlStruct();
                DataSet Ds = new DataSet();
                string strSql = @" select YPMC,YPBM,YB_YP_INFO.REMARK,I_ITEMRELATIONYP.MEDICARETYPE,I_ITEMRELATIONYP.ITEMIDHIS
                            ,I_ITEMRELATIONYP.ITEMIDMED,I_ITEMRELATIONYP.OPID    ,I_ITEMRELATIONYP.IMPORTDT,I_ITEMRELATIONYP.TRANDT,I_ITEMRELATIONYP.PRE1
                            ,I_ITEMRELATIONYP.PRE2    ,I_ITEMRELATIONYP.PRE3,T_CODEX.CURRENCYNAME  as TRADENAME
                            ,T_CODEX.SPELLNO AS PYZJM,T_CODEX.LEECHDOMCLASS as MEDICARECLASS 
                            from I_ITEMRELATIONYP,T_CODEX,YB_YP_INFO    
                            where 
                            I_ITEMRELATIONYP.MEDICARETYPE=@MEDICARETYPE AND 
                            I_ITEMRELATIONYP.ITEMIDHIS=T_CODEX.LEECHDOMNO    AND
                              I_ITEMRELATIONYP.ITEMIDMED = YB_YP_INFO.YPBM and
                             I_ITEMRELATIONYP.MEDICARETYPE=YB_YP_INFO.MEDICARETYPE    
                            order by I_ITEMRELATIONYP.ITEMIDHIS,YB_YP_INFO.REMARK desc ";

                QueryParameterCollection inParams = new QueryParameterCollection(1);
                inParams.Add("@MEDICARETYPE", medicareType);

                this.data.ExecuteDataset(strSql, inParams, Ds, "I_ITEMRELATIONYP");

                return Ds;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改报审受理状态
        /// </summary>
        public void UpdateAuditingState(string medicareType, string hisNo, string nhNo, string auditingState)
        {
            try
            {
                string strSql = "";
                QueryParameterCollection inParams = new QueryParameterCollection();

                // Sets only PRE3, and only on rows that match all three values; medicareType
                // arrives here as a string and is bound as given.
                strSql = "UPDATE I_ITEMRELATIONYP SET PRE3 = @PRE3 WHERE ITEMIDHIS = @ITEMIDHIS AND ITEMIDMED = @ITEMIDMED AND MEDICARETYPE = @MEDICARETYPE";

                inParams.Add("@PRE3", auditingState);
                inParams.Add("@ITEMIDHIS", hisNo);
                inParams.Add("@ITEMIDMED", nhNo);
                inParams.Add("@MEDICARETYPE", medicareType);

                // The affected-row count is not checked, so a key that matches no row changes
                // nothing and raises no error.
                int i = this.data.ExecuteNonQuery(strSql, inParams);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
