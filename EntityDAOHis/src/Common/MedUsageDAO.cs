/*
 * Reads and writes rows of the C_MEDUSAGE table through an injected IDataAccess. Write methods
 * turn DataRows into parameterised INSERT, UPDATE and DELETE statements, and lookups fill
 * MedUsageData sets from SELECT queries. Each write binds every SQL placeholder to the same-named
 * column of the current DataRow through ParamField pairs, runs one statement per row, and treats a
 * zero row count as failure. Lookups build a QueryParameterCollection by hand and return either a
 * filled DataSet or one column read with ExecuteScalar. Most methods rethrow any exception as a
 * LogonException carrying the original message and inner exception, but GetMedUsageType and
 * GetMedUsage let exceptions pass unchanged.
 */
using System;
using System.Data;
using System.Collections;

using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    #region 实体DAO文件:MedUsageDAO.cs
    /// <summary>
    /// MedUsage(药物用法表) 实体DAO
    /// 功能摘要:
    /// </summary>
    public class MedUsageDAO : IEntityDAO
    {
        /// <summary>
        /// Shared by every method and set only by the one-argument constructor, so an instance
        /// built with the parameterless constructor has no data access and each query or write
        /// fails with a NullReferenceException.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Leaves data null; only the IDataAccess overload produces an instance that can run
        /// statements.
        /// </summary>
        public MedUsageDAO()
        {
        }

        public MedUsageDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="DataSet">待转换数据</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct with a fixed INSERT and nine ParamFields is reused for every row;
                // only the DataRow passed to ExecuteNonQuery changes between iterations.
                SqlStruct st = new SqlStruct();

                st.SqlString =
                    @"INSERT INTO C_MEDUSAGE (USAGEID,CODENO,SPELLNO,STROKENO,CUSTOMNO,MEDUSAGE,TYPE,HERBSSELF,STOPFLAG) values (:USAGEID,:CODENO,:SPELLNO,:STROKENO,:CUSTOMNO,:MEDUSAGE,:TYPE,:HERBSSELF,:STOPFLAG)";
                st.ParamFields = new ParamField[]
                                    {
                                        new ParamField(":USAGEID", "USAGEID"),
                                        new ParamField(":CODENO", "CODENO"),
                                        new ParamField(":SPELLNO", "SPELLNO"),
                                        new ParamField(":STROKENO", "STROKENO"),
                                        new ParamField(":CUSTOMNO", "CUSTOMNO"),
                                        new ParamField(":MEDUSAGE", "MEDUSAGE"),
                                        new ParamField(":TYPE", "TYPE"),
                                        new ParamField(":HERBSSELF", "HERBSSELF"),
                                        new ParamField(":STOPFLAG", "STOPFLAG")
                                    };
                // Unlike updateEntity, every row of the table is sent regardless of its RowState;
                // if the DataSet lacks this table, Tables returns null and the loop ends in a
                // LogonException.
                foreach (DataRow dr in entityData.Tables[clsMedUsageDES.TABLE_NAME].Rows)
                {
                    int iResult = data.ExecuteNonQuery(dr, st);
                    // A count of zero means the statement ran but wrote nothing; the
                    // LogonException thrown here is caught below and wrapped once more, so callers
                    // see the same message with this exception as inner.
                    if (iResult == 0)
                    {
                        throw new LogonException("记录没有新增成功！");
                    }
                }
            }
            catch (Exception e)
            {
                // Every failure, including the zero-count checks, reaches the caller as a
                // LogonException whose Message equals the original one.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 修改数据.
        /// </summary>
        /// <param name="DataSet">待修改数据</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct st = new SqlStruct();

                // GetChanges returns a copy holding only Added, Deleted and Modified rows, so
                // Unchanged rows are never sent and the switch needs no other cases; when nothing
                // has changed it returns null and the method ends in a LogonException.
                foreach (DataRow dr in entityData.GetChanges().Tables[clsMedUsageDES.TABLE_NAME].Rows)
                {
                    // Each row chooses its own SQL and parameter list, so st is overwritten on
                    // every pass before ExecuteNonQuery reads it.
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            st.SqlString =
                                @"INSERT INTO C_MEDUSAGE (USAGEID,CODENO,SPELLNO,STROKENO,CUSTOMNO,MEDUSAGE,TYPE,HERBSSELF,STOPFLAG) values (:USAGEID,:CODENO,:SPELLNO,:STROKENO,:CUSTOMNO,:MEDUSAGE,:TYPE,:HERBSSELF,:STOPFLAG)";
                            st.ParamFields = new ParamField[]
                                                {
                                                    new ParamField(":USAGEID", "USAGEID"),
                                                    new ParamField(":CODENO", "CODENO"),
                                                    new ParamField(":SPELLNO", "SPELLNO"),
                                                    new ParamField(":STROKENO", "STROKENO"),
                                                    new ParamField(":CUSTOMNO", "CUSTOMNO"),
                                                    new ParamField(":MEDUSAGE", "MEDUSAGE"),
                                                    new ParamField(":TYPE", "TYPE"),
                                                    new ParamField(":HERBSSELF", "HERBSSELF"),
                                                    new ParamField(":STOPFLAG", "STOPFLAG")
                                                };
                            int iadd = data.ExecuteNonQuery(dr, st);
                            if (iadd == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }
                            break;

                        case DataRowState.Deleted:
                            st.SqlString = "DELETE FROM C_MEDUSAGE WHERE USAGEID=:USAGEID";
                            st.ParamFields = new ParamField[]
                                                {
                                                    new ParamField(":USAGEID", "USAGEID")
                                                };
                            // The values of a Deleted row cannot be read in ADO.NET; RejectChanges
                            // restores its original values so USAGEID can be bound. This touches
                            // only the copy from GetChanges, not the row in entityData.
                            dr.RejectChanges();
                            int idelete = data.ExecuteNonQuery(dr, st);
                            if (idelete == 0)
                            {
                                throw new LogonException("记录没有删除成功！");
                            }
                            break;

                        case DataRowState.Modified:

                            // USAGEID is the key in WHERE and is never changed; its ParamField
                            // comes last, in the same order the placeholders appear in the
                            // statement.
                            st.SqlString =
                                @"UPDATE C_MEDUSAGE SET CODENO=:CODENO,SPELLNO=:SPELLNO,STROKENO=:STROKENO,CUSTOMNO=:CUSTOMNO,MEDUSAGE=:MEDUSAGE,TYPE=:TYPE,HERBSSELF=:HERBSSELF,STOPFLAG=:STOPFLAG WHERE USAGEID=:USAGEID";
                            st.ParamFields = new ParamField[]
                                                {
                                                    new ParamField(":CODENO", "CODENO"),
                                                    new ParamField(":SPELLNO", "SPELLNO"),
                                                    new ParamField(":STROKENO", "STROKENO"),
                                                    new ParamField(":CUSTOMNO", "CUSTOMNO"),
                                                    new ParamField(":MEDUSAGE", "MEDUSAGE"),
                                                    new ParamField(":TYPE", "TYPE"),
                                                    new ParamField(":HERBSSELF", "HERBSSELF"),
                                                    new ParamField(":STOPFLAG", "STOPFLAG"),
                                                    new ParamField(":USAGEID", "USAGEID")
                                                };
                            int imodify = data.ExecuteNonQuery(dr, st);
                            // A Modified row whose USAGEID no longer exists in the table affects
                            // zero rows and stops the loop here.
                            if (imodify == 0)
                            {
                                throw new LogonException("记录没有更新成功！");
                            }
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
        /// 依主键删除数据.
        /// </summary>
        /// <param name="DataSet">待删除数据</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct st = new SqlStruct();


                // Only USAGEID is bound, so each row needs just that column filled; rows are
                // deleted by key whatever their RowState.
                st.SqlString = "DELETE FROM C_MEDUSAGE WHERE USAGEID=:USAGEID";
                st.ParamFields = new ParamField[]
                                    {
                                        new ParamField(":USAGEID", "USAGEID")
                                    };
                foreach (DataRow dr in entityData.Tables[clsMedUsageDES.TABLE_NAME].Rows)
                {
                    int iResult = data.ExecuteNonQuery(dr, st);
                    // A key that matches no row counts as a failure and stops the loop with a
                    // LogonException.
                    if (iResult == 0)
                    {
                        throw new LogonException("记录没有删除成功！");
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 依主键查找数据
        /// </summary>
        /// <param name="strKeyValue">主键</param>
        /// <returns>返回查找的数据</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct st = new SqlStruct();
                string strSql = "";
                QueryParameterCollection pc;
                MedUsageData ds = new MedUsageData();

                // The column list leaves STOPFLAG out, and the WHERE has no stop filter, so
                // stopped and active entries are both found by key.
                strSql =
                    "SELECT C_MEDUSAGE.USAGEID,C_MEDUSAGE.CODENO,C_MEDUSAGE.SPELLNO,C_MEDUSAGE.STROKENO,C_MEDUSAGE.CUSTOMNO,C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_MEDUSAGE.HERBSSELF from C_MEDUSAGE WHERE USAGEID=:USAGEID";
                pc = new QueryParameterCollection(1);
                pc.Add(":USAGEID", strKeyValue);
                // Rows land in the table named clsMedUsageDES.TABLE_NAME inside the typed
                // MedUsageData, the same table the write methods read from.
                this.data.ExecuteDataset(strSql, pc, ds, clsMedUsageDES.TABLE_NAME);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 多条件查找数据
        /// </summary>
        /// <param name="strKeyValue">主键织合(key1,key2,key3)</param>
        /// <returns>返回查找的数据</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct st = new SqlStruct();
                string strSql = "";
                QueryParameterCollection pc;
                MedUsageData ds = new MedUsageData();


                strSql =
                    "SELECT C_MEDUSAGE.USAGEID,C_MEDUSAGE.CODENO,C_MEDUSAGE.SPELLNO,C_MEDUSAGE.STROKENO,C_MEDUSAGE.CUSTOMNO,C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_MEDUSAGE.HERBSSELF from C_MEDUSAGE WHERE USAGEID=:USAGEID";
                pc = new QueryParameterCollection(1);
                // Only the first element is used as USAGEID and any further ones are ignored; an
                // empty list throws ArgumentOutOfRangeException, rethrown as LogonException.
                pc.Add(":USAGEID", KeyValue[0]);
                data.ExecuteDataset(strSql, pc, ds, clsMedUsageDES.TABLE_NAME);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询所有的药物用法
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            try
            {
                string strSql = "";
                MedUsageData ds = new MedUsageData();
                // STOPFLAG<>1 keeps any flag other than 1, so a row with STOPFLAG 2 is returned
                // here but not by FindAllNotStop, which tests STOPFLAG = 0; a NULL flag fails both
                // SQL comparisons and is left out of both.
                strSql = "SELECT C.USAGEID,C.CODENO,C.SPELLNO,C.STROKENO,C.CUSTOMNO,C.MEDUSAGE,C.TYPE,C.HERBSSELF,C.STOPFLAG from C_MEDUSAGE C WHERE C.STOPFLAG<>1 order by C.USAGEID";
                // type<>'' drops empty and NULL TYPE values, leaving one row per distinct
                // non-empty type among entries not flagged 1.
                string strmeduartype = "SELECT distinct(type) from C_MEDUSAGE where type<>'' AND STOPFLAG<>1";

                this.data.ExecuteDataset(strSql, ds, clsMedUsageDES.TABLE_NAME);
                // The second query fills a sibling table named TABLE_NAME plus "_TYPE" in the same
                // DataSet, so callers get the entries and their type list from one result object.
                this.data.ExecuteDataset(strmeduartype, ds, clsMedUsageDES.TABLE_NAME + "_TYPE");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据用法字查询
        /// </summary>
        /// <param name="MedUsage"></param>
        /// <returns></returns>
        public DataSet FindByMedUsage(string MedUsage)
        {
            try
            {
                SqlStruct st = new SqlStruct();
                string strSql = "";
                QueryParameterCollection pc;
                MedUsageData ds = new MedUsageData();

                // Exact match on MEDUSAGE with no stop filter; STOPFLAG is not selected.
                strSql = "SELECT C_MEDUSAGE.USAGEID,C_MEDUSAGE.CODENO,C_MEDUSAGE.SPELLNO,C_MEDUSAGE.STROKENO,C_MEDUSAGE.CUSTOMNO,C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_MEDUSAGE.HERBSSELF from C_MEDUSAGE WHERE MEDUSAGE=:MEDUSAGE";
                pc = new QueryParameterCollection(1);
                pc.Add(":MEDUSAGE", MedUsage);
                this.data.ExecuteDataset(strSql, pc, ds, clsMedUsageDES.TABLE_NAME);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 获取查询用药途径
        /// </summary>
        /// <param name="UsageID"></param>
        /// <returns></returns>
        public string GetMedUsageType(string UsageID)
        {
            string strSql = "";
            strSql = "SELECT TYPE FROM C_MEDUSAGE WHERE USAGEID=:USAGEID";
            QueryParameterCollection pc = new QueryParameterCollection(1);
            pc.Add(":USAGEID", UsageID);
            // Convert.ToString turns a null or DBNull result into an empty string, so an unknown
            // UsageID and a NULL TYPE both give "".
            return Convert.ToString(data.ExecuteScalar(strSql, pc));
        }
        /// <summary>
        /// 根据用法ID获取用法名称
        /// </summary>
        /// <param name="UsageID"></param>
        /// <returns></returns>
        public string GetMedUsage(string UsageID)
        {
            string strSql = "";
            strSql = "SELECT MEDUSAGE FROM C_MEDUSAGE WHERE USAGEID=:USAGEID";
            QueryParameterCollection pc = new QueryParameterCollection(1);
            pc.Add(":USAGEID", UsageID);
            // Same conversion as GetMedUsageType: no match or a NULL name yields an empty string,
            // and exceptions are not wrapped.
            return Convert.ToString(data.ExecuteScalar(strSql, pc));
        }
        /// <summary>
        /// 根据特殊<编码，五笔，拼音，输入码>字符查询药品用法
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DataSet FindByCustom(string condition)
        {
            string strSql = "";
            try
            {
                // Only rows with STOPFLAG = 0 are searched, and a prefix match on any of the five
                // text columns is enough.
                strSql = @"SELECT * FROM C_MEDUSAGE WHERE STOPFLAG = 0 and (MEDUSAGE LIKE @CONDITIONLower OR MEDUSAGE LIKE @CONDITIONUpper
                            OR CODENO LIKE @CONDITIONLower OR CODENO LIKE @CONDITIONUpper
                            OR SPELLNO LIKE @CONDITIONLower OR SPELLNO LIKE @CONDITIONUpper
                            OR CUSTOMNO LIKE @CONDITIONLower OR CUSTOMNO LIKE @CONDITIONUpper 
                            OR STROKENO LIKE @CONDITIONLower OR STROKENO LIKE @CONDITIONUpper) ";

                // A plain DataSet is filled here rather than MedUsageData, so the result has only
                // the columns the query returns.
                DataSet ds = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                // The input is tried lower- and upper-cased: for "ab" the patterns are "ab%" and
                // "AB%", so a value starting "Ab" matches only if the database collation ignores
                // case. A null condition throws on ToLower before the query and surfaces as a
                // LogonException.
                parameters.Add("@CONDITIONLower", condition.ToLower() + "%");
                parameters.Add("@CONDITIONUpper", condition.ToUpper() + "%");
                data.ExecuteDataset(strSql, parameters, ds, clsMedUsageDES.TABLE_NAME);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据OEM标识查询模糊查询MedUsage表
        /// </summary>
        /// <param name="HERBSSELF">OEM标识</param>
        /// <param name="condition">模糊查询字符</param>
        /// <returns></returns>
        public DataSet FindAllByHERBSSELF(int HERBSSELF, string condition)
        {
            string strSql = "";
            try
            {
                // Restricts to one HERBSSELF value and prefix-matches the same five columns as
                // FindByCustom, but has no STOPFLAG filter, so stopped entries are returned too.
                strSql = "select * from C_MEDUSAGE where HERBSSELF=@HERBSSELF AND (MEDUSAGE LIKE @CONDITIONLower OR MEDUSAGE LIKE @CONDITIONUpper OR CODENO LIKE @CONDITIONLower OR CODENO LIKE @CONDITIONUpper OR SPELLNO LIKE @CONDITIONLower OR SPELLNO LIKE @CONDITIONUpper OR CUSTOMNO LIKE @CONDITIONLower OR CUSTOMNO LIKE @CONDITIONUpper OR STROKENO LIKE @CONDITIONLower OR STROKENO LIKE @CONDITIONUpper) ";
                QueryParameterCollection parameters;
                MedUsageData ds = new MedUsageData();
                parameters = new QueryParameterCollection();
                parameters.Add("@HERBSSELF", HERBSSELF);
                parameters.Add("@CONDITIONLower", condition.ToLower() + "%");
                parameters.Add("@CONDITIONUpper", condition.ToUpper() + "%");
                this.data.ExecuteDataset(strSql, parameters, ds, clsMedUsageDES.TABLE_NAME);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #region 门诊用药过滤停用用法
        /// <summary>
        /// 根据OEM标识查询模糊查询MedUsage表
        /// </summary>
        /// <param name="HERBSSELF">OEM标识</param>
        /// <param name="condition">模糊查询字符</param>
        /// <returns></returns>
        public DataSet FindAllByHERBSSELF(int HERBSSELF, string condition,int stopflag)
        {
            string strSql = "";
            try
            {
                // Same search as the two-argument overload with STOPFLAG=0 fixed in the SQL text,
                // so only entries with flag 0 come back.
                strSql = "select * from C_MEDUSAGE where HERBSSELF=@HERBSSELF AND (MEDUSAGE LIKE @CONDITIONLower OR MEDUSAGE LIKE @CONDITIONUpper OR CODENO LIKE @CONDITIONLower OR CODENO LIKE @CONDITIONUpper OR SPELLNO LIKE @CONDITIONLower OR SPELLNO LIKE @CONDITIONUpper OR CUSTOMNO LIKE @CONDITIONLower OR CUSTOMNO LIKE @CONDITIONUpper OR STROKENO LIKE @CONDITIONLower OR STROKENO LIKE @CONDITIONUpper) AND STOPFLAG=0";
                QueryParameterCollection parameters;
                MedUsageData ds = new MedUsageData();
                parameters = new QueryParameterCollection();
                parameters.Add("@CONDITIONLower", condition.ToLower() + "%");
                parameters.Add("@CONDITIONUpper", condition.ToUpper() + "%");
                parameters.Add("@HERBSSELF", HERBSSELF);
                this.data.ExecuteDataset(strSql, parameters, ds, clsMedUsageDES.TABLE_NAME);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        public DataSet FindAllNotStop()
        {
            try
            {
                string strSql = "";
                MedUsageData ds = new MedUsageData();
                // Same two-table result as FindAll, but both queries keep only STOPFLAG = 0; see
                // FindAll for the rows on which the two filters differ.
                strSql = "SELECT C.USAGEID,C.CODENO,C.SPELLNO,C.STROKENO,C.CUSTOMNO,C.MEDUSAGE,C.TYPE,C.HERBSSELF,C.STOPFLAG from C_MEDUSAGE C where STOPFLAG = 0 order by C.USAGEID";
                string strmeduartype = "SELECT distinct(type) from C_MEDUSAGE where type<>'' and STOPFLAG = 0";

                this.data.ExecuteDataset(strSql, ds, clsMedUsageDES.TABLE_NAME);
                this.data.ExecuteDataset(strmeduartype, ds, clsMedUsageDES.TABLE_NAME + "_TYPE");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
    #endregion
}
