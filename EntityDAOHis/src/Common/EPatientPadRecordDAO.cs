/*
 * Reads and writes rows of the E_PATIENTPADRECORD table and a few related tables, and every
 * database call goes through the IDataAccess held in the data field. The DataSet-based insert,
 * update and delete methods walk the rows of a table named E_PATIENTPADRECORD and pair a
 * SqlStruct's statement with ParamField entries naming each placeholder and its column. The other
 * methods build SQL text, fill a QueryParameterCollection and call ExecuteNonQuery, ExecuteScalar
 * or ExecuteDataset. Several list queries carry a ~@~ marker that a switch on a type string fills
 * either with fixed text or, through ReplaceWithParameters, with one numbered parameter per
 * marker. Most methods rethrow any failure as a LogonException that keeps the original message and
 * the cause as inner exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// EPatientPadRecordDAO	 的摘要说明。
    /// </summary>
    public class EPatientPadRecordDAO : IEntityDAO
    {
        #region 变量

        /// <summary>
        /// The one data-access object behind every database call in the class; FindAllNoSubmit,
        /// FindNoSubmitByPatient and FindPatientPadRecordForPadControl also hand it to a
        /// SystemConfigDAO, and its DatabaseType decides which date syntax some queries write. Only
        /// the one-argument constructor sets it, so after the parameterless constructor it stays
        /// null and the first database call throws NullReferenceException.
        /// </summary>
        private IDataAccess data;

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public EPatientPadRecordDAO()
        {
        }

        /// <summary>
        /// 带参数的构造函数
        /// </summary>
        public EPatientPadRecordDAO(IDataAccess data)
        {
            // Stores the caller's object without a null check; a null argument only shows up at
            // the first query, as a NullReferenceException that methods with a try block rewrap in
            // LogonException.
            this.data = data;
        }

        /// <summary>
        /// 将SQL中的~@~占位符依次替换为带参数的条件,并添加对应参数
        /// </summary>
        private static string ReplaceWithParameters(string sql, string condition, string paramName, object value, QueryParameterCollection parameters)
        {
            // Scans for each ~@~ from the left, replaces it with condition formatted so that {0}
            // becomes paramName plus a counter, and adds that name with the same value to
            // parameters. Each marker needs its own name because the callers' SQL repeats the same
            // test in several UNION branches. Example: sql 'X ~@~ UNION Y ~@~', condition
            // 'B.INHOSID = {0} ', paramName '@ITEMID' gives 'X B.INHOSID = @ITEMID0  UNION Y
            // B.INHOSID = @ITEMID1 ', with @ITEMID0 and @ITEMID1 both set to value. With no marker
            // the SQL comes back unchanged and nothing is added.
            int index = 0;
            int pos;
            // The search restarts from the beginning each time because the marker just found has
            // already been replaced; ordinal comparison keeps the match exact and independent of
            // culture.
            while ((pos = sql.IndexOf("~@~", StringComparison.Ordinal)) >= 0)
            {
                // The post-increment yields 0 for the first marker, then 1, 2 and so on, in the
                // order the markers appear in the text.
                string name = paramName + index++;
                // The 3 skipped characters are the length of the ~@~ marker itself.
                sql = sql.Substring(0, pos) + string.Format(condition, name) + sql.Substring(pos + 3);
                // A parameter is added in step with each replacement, so the collection ends with
                // one entry per replaced marker, on top of whatever the caller had already put in
                // it.
                parameters.Add(name, value);
            }
            return sql;
        }

        /// <summary>
        /// 插入EPatientPadRecord表记录
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct serves every row: its statement and ParamFields stay fixed, and
                // only the DataRow passed to ExecuteNonQuery changes from row to row.
                SqlStruct ss = new SqlStruct();
                // All 35 columns are written. Adding or renaming a column means changing the
                // column list, the VALUES list and the ParamField array below together, with the
                // same spelling in all three.
                ss.SqlString = "INSERT INTO E_PATIENTPADRECORD "
                            + "(PADRECORDNO,CASEID,CURRENTINHOSMARK,DIRECTORAUDITINGID, "
                            + "DIRECTORAUDITINGDATE,ENDOPERATEDATE,ENDOPERATORID,ENTERHOSDATE,FILENAME,INHOSID,INHOSTIMES,ISOUTHOS,ISPIGEONHOLE, "
                            + "OUTHOSDATE,FILEPATH,PADNAME,PADSTATE,PADTYPE,PIGEONHOLEDATE,PIGEONHOLEOPERATORID,REGISTERDATE,REGISTERDOCTORID,REMARK, "
                            + "SUPERIORAUDITINGID,SUPERIORAUDITINGDATE,ISLOCK,LOCKDOCTORID,LOCKDATE,PADNAMEID,APPLYNO,ENDOPERATORCOMPUTERIP, "
                            + "STARTLINEINDEX,ENDLINEINDEX,PADTIME,PADTITLE) "
                            + "values (@PADRECORDNO,@CASEID,@CURRENTINHOSMARK,@DIRECTORAUDITINGID,@DIRECTORAUDITINGDATE, "
                            + "@ENDOPERATEDATE,@ENDOPERATORID,@ENTERHOSDATE,@FILENAME,@INHOSID,@INHOSTIMES,@ISOUTHOS,@ISPIGEONHOLE,@OUTHOSDATE, "
                            + "@FILEPATH,@PADNAME,@PADSTATE,@PADTYPE,@PIGEONHOLEDATE,@PIGEONHOLEOPERATORID,@REGISTERDATE,@REGISTERDOCTORID,@REMARK, "
                            + "@SUPERIORAUDITINGID,@SUPERIORAUDITINGDATE,@ISLOCK,@LOCKDOCTORID,@LOCKDATE,@PADNAMEID,@APPLYNO,@ENDOPERATORCOMPUTERIP, "
                            + "@STARTLINEINDEX,@ENDLINEINDEX,@PADTIME,@PADTITLE)";

                // Each ParamField pairs a placeholder in the statement with the column name of the
                // same spelling.
                ss.ParamFields = new ParamField[] { new ParamField("@PADRECORDNO", "PADRECORDNO"),
                 new ParamField("@CASEID", "CASEID"),
                 new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),
                 new ParamField("@DIRECTORAUDITINGID", "DIRECTORAUDITINGID"),
                 new ParamField("@DIRECTORAUDITINGDATE", "DIRECTORAUDITINGDATE"),
                 new ParamField("@ENDOPERATEDATE", "ENDOPERATEDATE"),
                 new ParamField("@ENDOPERATORID", "ENDOPERATORID"),
                 new ParamField("@ENTERHOSDATE", "ENTERHOSDATE"),
                 new ParamField("@FILENAME", "FILENAME"),
                 new ParamField("@INHOSID", "INHOSID"),
                 new ParamField("@INHOSTIMES", "INHOSTIMES"),
                 new ParamField("@ISOUTHOS", "ISOUTHOS"),
                 new ParamField("@ISPIGEONHOLE", "ISPIGEONHOLE"),
                 new ParamField("@OUTHOSDATE", "OUTHOSDATE"),
                 new ParamField("@FILEPATH", "FILEPATH"),
                 new ParamField("@PADNAME", "PADNAME"),
                 new ParamField("@PADSTATE", "PADSTATE"),
                 new ParamField("@PADTYPE", "PADTYPE"),
                 new ParamField("@PIGEONHOLEDATE", "PIGEONHOLEDATE"),
                 new ParamField("@PIGEONHOLEOPERATORID", "PIGEONHOLEOPERATORID"),
                 new ParamField("@REGISTERDATE", "REGISTERDATE"),
                 new ParamField("@REGISTERDOCTORID", "REGISTERDOCTORID"),
                 new ParamField("@REMARK", "REMARK"),
                 new ParamField("@SUPERIORAUDITINGID", "SUPERIORAUDITINGID"),
                 new ParamField("@SUPERIORAUDITINGDATE", "SUPERIORAUDITINGDATE"),
                 new ParamField("@ISLOCK", "ISLOCK"),
                 new ParamField("@LOCKDOCTORID", "LOCKDOCTORID"),
                 new ParamField("@LOCKDATE", "LOCKDATE"),
                 new ParamField("@PADNAMEID", "PADNAMEID"),
                 new ParamField("@APPLYNO", "APPLYNO"),
                 new ParamField("@ENDOPERATORCOMPUTERIP", "ENDOPERATORCOMPUTERIP"),
                 new ParamField("@STARTLINEINDEX", "STARTLINEINDEX"),
                 new ParamField("@ENDLINEINDEX", "ENDLINEINDEX"),
                 new ParamField("@PADTIME", "PADTIME"),
                 new ParamField("@PADTITLE", "PADTITLE") };

                // Every row of the table is inserted whatever its RowState, unlike updateEntity,
                // which dispatches on RowState. Tables[...] returns null when the DataSet has no
                // table of that name, and the foreach then throws NullReferenceException, which is
                // rewrapped below.
                foreach (DataRow dr in entityData.Tables["E_PATIENTPADRECORD"].Rows)
                {
                    int rtn = this.data.ExecuteNonQuery(dr, ss);
                    // A count of 0 means the statement ran but stored nothing, and it is turned
                    // into an exception so it cannot pass as success. No transaction is opened
                    // here, so rows inserted before a failing row stay unless the caller's data
                    // access wraps the loop in one.
                    if (rtn == 0)
                    {
                        throw new LogonException("记录没有新增成功！");
                    }
                }
            }
            catch (Exception e)
            {
                // Every exception, including the LogonException thrown just above, is wrapped
                // again in a new LogonException with the same message, so callers always receive
                // LogonException with the cause as InnerException.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新EPatientPadRecord表记录
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // Shared across rows; each case below assigns both SqlString and ParamFields
                // before it executes, so a row never runs with the previous row's statement.
                SqlStruct ss = new SqlStruct();
                foreach (DataRow dr in entityData.Tables["E_PATIENTPADRECORD"].Rows)
                {
                    // Only Added, Deleted and Modified rows produce a statement; Unchanged and
                    // Detached rows match no case and are skipped. Apart from RejectChanges on
                    // deleted rows, nothing here changes row states, so the DataSet still shows
                    // its pending changes after a successful run.
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            // Same statement and column mapping as insertEntity, applied only to
                            // rows added since the DataSet's last AcceptChanges.
                            ss.SqlString = "INSERT INTO E_PATIENTPADRECORD "
                                            + "(PADRECORDNO,CASEID,CURRENTINHOSMARK,DIRECTORAUDITINGID, "
                                            + "DIRECTORAUDITINGDATE,ENDOPERATEDATE,ENDOPERATORID,ENTERHOSDATE,FILENAME,INHOSID,INHOSTIMES,ISOUTHOS, "
                                            + "ISPIGEONHOLE,OUTHOSDATE,FILEPATH,PADNAME,PADSTATE,PADTYPE,PIGEONHOLEDATE,PIGEONHOLEOPERATORID,REGISTERDATE, "
                                            + "REGISTERDOCTORID,REMARK,SUPERIORAUDITINGID,SUPERIORAUDITINGDATE,ISLOCK,LOCKDOCTORID,LOCKDATE,PADNAMEID, "
                                            + "APPLYNO,ENDOPERATORCOMPUTERIP,STARTLINEINDEX,ENDLINEINDEX,PADTIME,PADTITLE) "
                                            + "values (@PADRECORDNO,@CASEID,@CURRENTINHOSMARK, "
                                            + "@DIRECTORAUDITINGID,@DIRECTORAUDITINGDATE,@ENDOPERATEDATE,@ENDOPERATORID,@ENTERHOSDATE,@FILENAME,@INHOSID, "
                                            + "@INHOSTIMES,@ISOUTHOS,@ISPIGEONHOLE,@OUTHOSDATE,@FILEPATH,@PADNAME,@PADSTATE,@PADTYPE,@PIGEONHOLEDATE, "
                                            + "@PIGEONHOLEOPERATORID,@REGISTERDATE,@REGISTERDOCTORID,@REMARK,@SUPERIORAUDITINGID,@SUPERIORAUDITINGDATE, "
                                            + "@ISLOCK,@LOCKDOCTORID,@LOCKDATE,@PADNAMEID,@APPLYNO,@ENDOPERATORCOMPUTERIP,@STARTLINEINDEX,@ENDLINEINDEX,@PADTIME,@PADTITLE)";

                            // Rebuilt for each Added row, because the Deleted and Modified cases
                            // put their own, shorter lists into the shared SqlStruct.
                            ss.ParamFields = new ParamField[] { new ParamField("@PADRECORDNO", "PADRECORDNO"),
                             new ParamField("@CASEID", "CASEID"),
                             new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),
                             new ParamField("@DIRECTORAUDITINGID", "DIRECTORAUDITINGID"),
                             new ParamField("@DIRECTORAUDITINGDATE", "DIRECTORAUDITINGDATE"),
                             new ParamField("@ENDOPERATEDATE", "ENDOPERATEDATE"),
                             new ParamField("@ENDOPERATORID", "ENDOPERATORID"),
                             new ParamField("@ENTERHOSDATE", "ENTERHOSDATE"),
                             new ParamField("@FILENAME", "FILENAME"),
                             new ParamField("@INHOSID", "INHOSID"),
                             new ParamField("@INHOSTIMES", "INHOSTIMES"),
                             new ParamField("@ISOUTHOS", "ISOUTHOS"),
                             new ParamField("@ISPIGEONHOLE", "ISPIGEONHOLE"),
                             new ParamField("@OUTHOSDATE", "OUTHOSDATE"),
                             new ParamField("@FILEPATH", "FILEPATH"),
                             new ParamField("@PADNAME", "PADNAME"),
                             new ParamField("@PADSTATE", "PADSTATE"),
                             new ParamField("@PADTYPE", "PADTYPE"),
                             new ParamField("@PIGEONHOLEDATE", "PIGEONHOLEDATE"),
                             new ParamField("@PIGEONHOLEOPERATORID", "PIGEONHOLEOPERATORID"),
                             new ParamField("@REGISTERDATE", "REGISTERDATE"),
                             new ParamField("@REGISTERDOCTORID", "REGISTERDOCTORID"),
                             new ParamField("@REMARK", "REMARK"),
                             new ParamField("@SUPERIORAUDITINGID", "SUPERIORAUDITINGID"),
                             new ParamField("@SUPERIORAUDITINGDATE", "SUPERIORAUDITINGDATE"),
                             new ParamField("@ISLOCK", "ISLOCK"),
                             new ParamField("@LOCKDOCTORID", "LOCKDOCTORID"),
                             new ParamField("@LOCKDATE", "LOCKDATE"),
                             new ParamField("@PADNAMEID", "PADNAMEID"),
                             new ParamField("@APPLYNO", "APPLYNO"),
                             new ParamField("@ENDOPERATORCOMPUTERIP", "ENDOPERATORCOMPUTERIP"),
                             new ParamField("@STARTLINEINDEX", "STARTLINEINDEX"),
                             new ParamField("@ENDLINEINDEX", "ENDLINEINDEX"),
                             new ParamField("@PADTIME", "PADTIME"),
                             new ParamField("@PADTITLE", "PADTITLE") };
                            // A count of zero aborts the whole loop; rows handled earlier in this
                            // call have already been written.
                            if (this.data.ExecuteNonQuery(dr, ss) == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }
                            break;
                        case DataRowState.Deleted:
                            // A deleted row is matched against the database by PADRECORDNO alone.
                            ss.SqlString = "DELETE FROM E_PATIENTPADRECORD WHERE PADRECORDNO=@PADRECORDNO ";
                            ss.ParamFields = new ParamField[] { new ParamField("@PADRECORDNO", "PADRECORDNO") };
                            // A row in Deleted state has no current values, and reading them
                            // throws DeletedRowInaccessibleException. RejectChanges restores the
                            // row's values and its Unchanged state so its PADRECORDNO can be read
                            // for the DELETE. The row then stays in the DataTable as Unchanged
                            // after its database record is gone.
                            dr.RejectChanges();
                            if (this.data.ExecuteNonQuery(dr, ss) == 0)
                            {
                                throw new LogonException("记录没有删除成功！");
                            }

                            break;
                        case DataRowState.Modified:
                            // The SET list holds every column except PADRECORDNO, which only
                            // identifies the record in the WHERE clause.
                            ss.SqlString = "UPDATE E_PATIENTPADRECORD SET "
                                            + " INHOSID=@INHOSID,CURRENTINHOSMARK=@CURRENTINHOSMARK "
                                            + ", PADNAMEID=@PADNAMEID,CASEID=@CASEID,DIRECTORAUDITINGID=@DIRECTORAUDITINGID "
                                            + ", DIRECTORAUDITINGDATE=@DIRECTORAUDITINGDATE,ENDOPERATEDATE=@ENDOPERATEDATE,ENDOPERATORID=@ENDOPERATORID "
                                            + ", ENTERHOSDATE=@ENTERHOSDATE,FILENAME=@FILENAME,INHOSTIMES=@INHOSTIMES,ISOUTHOS=@ISOUTHOS "
                                            + ", ISPIGEONHOLE=@ISPIGEONHOLE,OUTHOSDATE=@OUTHOSDATE,FILEPATH=@FILEPATH,PADNAME=@PADNAME,PADSTATE=@PADSTATE "
                                            + ", PADTYPE=@PADTYPE,PIGEONHOLEDATE=@PIGEONHOLEDATE,PIGEONHOLEOPERATORID=@PIGEONHOLEOPERATORID "
                                            + ", REGISTERDATE=@REGISTERDATE,REGISTERDOCTORID=@REGISTERDOCTORID,REMARK=@REMARK "
                                            + ", SUPERIORAUDITINGID=@SUPERIORAUDITINGID,SUPERIORAUDITINGDATE=@SUPERIORAUDITINGDATE,ISLOCK=@ISLOCK "
                                            + ", LOCKDOCTORID=@LOCKDOCTORID,LOCKDATE=@LOCKDATE,APPLYNO=@APPLYNO,ENDOPERATORCOMPUTERIP=@ENDOPERATORCOMPUTERIP "
                                            + ", STARTLINEINDEX=@STARTLINEINDEX,ENDLINEINDEX=@ENDLINEINDEX,PADTIME=@PADTIME,PADTITLE=@PADTITLE WHERE PADRECORDNO=@PADRECORDNO";

                            // Lists the SET placeholders first and then @PADRECORDNO for the WHERE
                            // clause; a column added to the SET list needs its entry here as well.
                            ss.ParamFields = new ParamField[] { new ParamField("@INHOSID", "INHOSID"),
                             new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),
                             new ParamField("@PADNAMEID", "PADNAMEID"),
                             new ParamField("@CASEID", "CASEID"),
                             new ParamField("@DIRECTORAUDITINGID", "DIRECTORAUDITINGID"),
                             new ParamField("@DIRECTORAUDITINGDATE", "DIRECTORAUDITINGDATE"),
                             new ParamField("@ENDOPERATEDATE", "ENDOPERATEDATE"),
                             new ParamField("@ENDOPERATORID", "ENDOPERATORID"),
                             new ParamField("@ENTERHOSDATE", "ENTERHOSDATE"),
                             new ParamField("@FILENAME", "FILENAME"),
                             new ParamField("@INHOSTIMES", "INHOSTIMES"),
                             new ParamField("@ISOUTHOS", "ISOUTHOS"),
                             new ParamField("@ISPIGEONHOLE", "ISPIGEONHOLE"),
                             new ParamField("@OUTHOSDATE", "OUTHOSDATE"),
                             new ParamField("@FILEPATH", "FILEPATH"),
                             new ParamField("@PADNAME", "PADNAME"),
                             new ParamField("@PADSTATE", "PADSTATE"),
                             new ParamField("@PADTYPE", "PADTYPE"),
                             new ParamField("@PIGEONHOLEDATE", "PIGEONHOLEDATE"),
                             new ParamField("@PIGEONHOLEOPERATORID", "PIGEONHOLEOPERATORID"),
                             new ParamField("@REGISTERDATE", "REGISTERDATE"),
                             new ParamField("@REGISTERDOCTORID", "REGISTERDOCTORID"),
                             new ParamField("@REMARK", "REMARK"),
                             new ParamField("@SUPERIORAUDITINGID", "SUPERIORAUDITINGID"),
                             new ParamField("@SUPERIORAUDITINGDATE", "SUPERIORAUDITINGDATE"),
                             new ParamField("@ISLOCK", "ISLOCK"),
                             new ParamField("@LOCKDOCTORID", "LOCKDOCTORID"),
                             new ParamField("@LOCKDATE", "LOCKDATE"),
                             new ParamField("@APPLYNO", "APPLYNO"),
                             new ParamField("@ENDOPERATORCOMPUTERIP", "ENDOPERATORCOMPUTERIP"),
                             new ParamField("@STARTLINEINDEX", "STARTLINEINDEX"),
                             new ParamField("@ENDLINEINDEX", "ENDLINEINDEX"),
                             new ParamField("@PADTIME", "PADTIME"),
                             new ParamField("@PADTITLE", "PADTITLE"),
                             new ParamField("@PADRECORDNO", "PADRECORDNO") };
                            // Zero affected rows means no record carries that PADRECORDNO; this is
                            // raised as an error and stops the remaining rows.
                            if (this.data.ExecuteNonQuery(dr, ss) == 0)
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
        /// 删除EPatientPadRecord表记录
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                // Deletes by PADRECORDNO for every row of the table, whatever its RowState,
                // reusing one statement for all rows.
                ss.SqlString = "DELETE FROM E_PATIENTPADRECORD "
                + " WHERE PADRECORDNO=@PADRECORDNO";
                ss.ParamFields = new ParamField[] { new ParamField("@PADRECORDNO", "PADRECORDNO") };

                foreach (DataRow dr in entityData.Tables["E_PATIENTPADRECORD"].Rows)
                {
                    int rtn = this.data.ExecuteNonQuery(dr, ss);
                    // A row with no matching record stops the loop with a LogonException; records
                    // deleted for earlier rows stay deleted.
                    if (rtn == 0)
                    {
                        throw new LogonException("记录没有新增成功！");
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据PadRecordNo删除数据
        /// </summary>
        /// <param name="padrecordno"></param>
        public void deleteEntity(string padrecordno)
        {
            try
            {
                string strSql = "DELETE FROM E_PATIENTPADRECORD "
                + " WHERE PADRECORDNO=@PADRECORDNO";
                // Capacity 1 matches the single bound key.
                QueryParameterCollection pc = new QueryParameterCollection(1);
                pc.Add("@PADRECORDNO", padrecordno);

                // Unlike the DataSet overload, a count of zero raises nothing here, so a
                // PADRECORDNO with no record passes without an error.
                int rtn = this.data.ExecuteNonQuery(strSql, pc);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #region IEntityDAO 成员


        /// <summary>
        /// 通过主键取得EPatientPadRecordData实体类(不关联数据装载)
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                string strSql = "";
                QueryParameterCollection pc;
                // The typed EPatientPadRecordData is filled under the table name
                // E_PATIENTPADRECORD, the same name insertEntity, updateEntity and deleteEntity
                // read from, so the result can be edited and handed back to them.
                EPatientPadRecordData edsEPatientPadRecord = new EPatientPadRecordData();
                
                strSql = "SELECT * "
                       + "from E_PATIENTPADRECORD WHERE PADRECORDNO=@PADRECORDNO";

                pc = new QueryParameterCollection(1);
                pc.Add("@PADRECORDNO", strKeyValue);

                this.data.ExecuteDataset(strSql, pc, edsEPatientPadRecord, "E_PATIENTPADRECORD");

                return edsEPatientPadRecord;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 通过主键取得EPatientPadRecordData实体类(不关联数据装载)
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(string strKeyValue)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                string strSql = "";
                QueryParameterCollection pc;
                // Same query as the object overload; C# picks this overload at compile time
                // whenever the argument's static type is string.
                EPatientPadRecordData edsEPatientPadRecord = new EPatientPadRecordData();

                strSql = "SELECT * from E_PATIENTPADRECORD"
                       + " WHERE PADRECORDNO=@PADRECORDNO";

                pc = new QueryParameterCollection(1);
                pc.Add("@PADRECORDNO", strKeyValue);

                data.ExecuteDataset(strSql, pc, edsEPatientPadRecord, "E_PATIENTPADRECORD");

                return edsEPatientPadRecord;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 通过主键取得EPatientPadRecordData实体类(不关联数据装载)
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                string strSql = "";
                QueryParameterCollection pc;
                EPatientPadRecordData edsEPatientPadRecord = new EPatientPadRecordData();

                strSql = "SELECT * "
                       + "from E_PATIENTPADRECORD WHERE PADRECORDNO=@PADRECORDNO";

                pc = new QueryParameterCollection(1);
                // Only the first element is used; an empty ArrayList throws
                // ArgumentOutOfRangeException, rewrapped below, and any further elements are
                // ignored.
                pc.Add("@PADRECORDNO", KeyValue[0]);

                data.ExecuteDataset(strSql, pc, edsEPatientPadRecord, "E_PATIENTPADRECORD");

                return edsEPatientPadRecord;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查找当前病人的病历
        /// </summary>
        /// <param name="InHosId">住院号</param>
        /// <param name="Inhostimes">住院次数</param>
        /// <returns></returns>
        public DataSet FindPatientPadRecord(string InHosId, string Inhostimes)
        {
            try
            {
                string sql = string.Empty;
                EPatientPadRecordData ds = new EPatientPadRecordData();
                // The inner join with E_PADTYPE drops records whose PADNAMEID has no type row.
                // Records with PADTYPE '过度病程记录' are left out here and fetched by
                // FindUpgradePadRecord instead, and results come in PADTIME order. ISLOCK,
                // LOCKDOCTORID and LOCKDATE are unqualified, so they resolve only while E_PADTYPE
                // has no columns of those names.
                sql = " SELECT E_PATIENTPADRECORD.PADRECORDNO,E_PATIENTPADRECORD.CASEID,E_PATIENTPADRECORD.CURRENTINHOSMARK "
                    + "  ,E_PATIENTPADRECORD.DIRECTORAUDITINGID,E_PATIENTPADRECORD.DIRECTORAUDITINGDATE,E_PATIENTPADRECORD.ENDOPERATEDATE "
                    + "  ,E_PATIENTPADRECORD.ENDOPERATORID,E_PATIENTPADRECORD.ENTERHOSDATE,E_PATIENTPADRECORD.FILENAME "
                    + "  ,E_PATIENTPADRECORD.INHOSID,E_PATIENTPADRECORD.INHOSTIMES,E_PATIENTPADRECORD.ISOUTHOS "
                    + "  ,E_PATIENTPADRECORD.ISPIGEONHOLE,E_PATIENTPADRECORD.OUTHOSDATE,E_PATIENTPADRECORD.FILEPATH "
                    + "  ,E_PATIENTPADRECORD.PADNAME,E_PATIENTPADRECORD.PADSTATE,E_PATIENTPADRECORD.PADTYPE "
                    + "  ,E_PATIENTPADRECORD.PIGEONHOLEDATE,E_PATIENTPADRECORD.PIGEONHOLEOPERATORID,E_PATIENTPADRECORD.REGISTERDATE "
                    + "  ,E_PATIENTPADRECORD.REGISTERDOCTORID,E_PATIENTPADRECORD.REMARK,E_PATIENTPADRECORD.SUPERIORAUDITINGID "
                    + "  ,E_PATIENTPADRECORD.SUPERIORAUDITINGDATE,ISLOCK,LOCKDOCTORID,LOCKDATE,E_PATIENTPADRECORD.PADNAMEID "
                    + "  ,E_PATIENTPADRECORD.APPLYNO,E_PATIENTPADRECORD.STARTLINEINDEX,E_PATIENTPADRECORD.ENDLINEINDEX,E_PATIENTPADRECORD.PADTIME,E_PATIENTPADRECORD.PADTITLE "
                    + "  FROM E_PATIENTPADRECORD,E_PADTYPE "
                    + "  WHERE E_PATIENTPADRECORD.PADNAMEID=E_PADTYPE.PADNAMEID "
                    + "  AND INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES AND E_PATIENTPADRECORD.PADTYPE<>'过度病程记录' "
                    + "  ORDER BY  E_PATIENTPADRECORD.PADTIME ";

                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add("@INHOSID", InHosId);
                // The stay number arrives as text and is converted before binding: '2' becomes 2,
                // non-numeric text throws FormatException (rewrapped below), and a null string
                // converts to 0.
                parameters.Add("@INHOSTIMES", Convert.ToInt32(Inhostimes));

                this.data.ExecuteDataset(sql, parameters, ds, "E_PATIENTPADRECORD");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查找当前病人的病历
        /// </summary>
        /// <param name="InHosId">住院号</param>
        /// <param name="Inhostimes">住院次数</param>
        /// <param name="PadNameID">病历号</param>
        /// <returns></returns>
        public DataSet FindPatientPadRecord(string InHosId, string Inhostimes,string PadNameID)
        {
            try
            {
                string sql = string.Empty;
                QueryParameterCollection parameters;
                DataSet ds = new DataSet();

                // The PadNameID argument is compared with PADRECORDNO, not PADNAMEID, so callers
                // pass a record number here; FindPatientPadRecordByPadNameID is the method that
                // filters on PADNAMEID.
                sql = "SELECT *  "
                    + "from E_PATIENTPADRECORD WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES AND PADRECORDNO=@PADNAMEID";
                parameters = new QueryParameterCollection(3);
                parameters.Add("@INHOSID", InHosId);
                parameters.Add("@INHOSTIMES", Convert.ToInt32(Inhostimes));
                parameters.Add("@PADNAMEID", PadNameID);

                this.data.ExecuteDataset(sql, parameters, ds, "E_PATIENTPADRECORD");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查找医生的病历
        /// </summary>
        /// <param name="DoctorID">医生</param>
        /// <returns></returns>
        public DataSet FindPatientPadRecord(string DoctorID)
        {
            try
            {
                string sql = string.Empty;
                QueryParameterCollection parameters;
                DataSet ds = new DataSet();

                // Returns only A's columns. Records are joined to E_PATHOLOGICALFIRSTPAGE on
                // INHOSID and CURRENTINHOSMARK, and only stays whose first page has ISPIGEONHOLE 0
                // and the given CHARGEDOCTORID are kept.
                sql = @"SELECT A.* FROM E_PATIENTPADRECORD A,E_PATHOLOGICALFIRSTPAGE B WHERE A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK AND B.ISPIGEONHOLE=0 AND B.CHARGEDOCTORID = @CHARGEDOCTORID ";
                parameters = new QueryParameterCollection(1);
                parameters.Add("@CHARGEDOCTORID", DoctorID);

                this.data.ExecuteDataset(sql, parameters, ds, "E_PATIENTPADRECORD");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查找当前的病历
        /// </summary>
        /// <returns></returns>
        public DataSet FindPatientPadRecord()
        {
            try
            {
                string sql = string.Empty;
                DataSet ds = new DataSet();

                // Takes no filter from the caller and returns a reduced column set for records
                // whose INHOSTIMES equals the first page's CURRENTINHOSMARK and whose first page
                // has ISPIGEONHOLE 0, 14, 15 or 1. This join uses A.INHOSTIMES, where the DoctorID
                // overload uses A.CURRENTINHOSMARK.
                sql = @" SELECT PADRECORDNO,A.INHOSID,A.CURRENTINHOSMARK,A.INHOSTIMES
						,PADTYPE,PADNAME,PADNAMEID,PADSTATE,REGISTERDOCTORID
						FROM E_PATIENTPADRECORD A,E_PATHOLOGICALFIRSTPAGE B
						WHERE A.INHOSID=B.INHOSID AND A.INHOSTIMES=B.CURRENTINHOSMARK
						AND B.ISPIGEONHOLE IN (0,14,15,1) ";

                this.data.ExecuteDataset(sql, ds, "E_PATIENTPADRECORD");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询病历
        /// </summary>
        /// <param name="type"></param>
        /// <param name="inputid"></param>
        /// <returns></returns>
        public DataSet SupperFindPadRecord(string type, string inputid)
        {
            string sql = string.Empty;
            DataSet ds = new DataSet();

            // ~@~ marks where the type-specific condition goes; it is filled by a plain Replace
            // because the condition text is a constant.
            sql = @" SELECT A.* 
                    FROM E_PATIENTPADRECORD A,E_PATHOLOGICALFIRSTPAGE B
                    WHERE A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK AND  ~@~ ";

            // Each recognized type (医师, 科室, 质控, 管理, 个人) substitutes the ISPIGEONHOLE list and runs
            // the query; any other type, null included, returns the new DataSet without a query.
            // There is no try block here, so data-access errors reach the caller unwrapped.
            if (type == "医师")
            {
                string cd = " B.ISPIGEONHOLE IN (0 , 14,15,1)";
                sql = sql.Replace("~@~", cd);
                this.data.ExecuteDataset(sql, ds, "E_PATIENTPADRECORD");
            }
            else if (type == "科室")
            {
                string cd = " B.ISPIGEONHOLE IN (0 , 14,15,1)";
                sql = sql.Replace("~@~", cd);
                this.data.ExecuteDataset(sql, ds, "E_PATIENTPADRECORD");
            }
            else if (type == "质控")
            {
                string cd = " B.ISPIGEONHOLE IN (0 , 14,15,1)";
                sql = sql.Replace("~@~", cd);
                this.data.ExecuteDataset(sql, ds, "E_PATIENTPADRECORD");
            }
            else if (type == "管理")
            {
                string cd = " B.ISPIGEONHOLE IN (0 , 14,15,1)";
                sql = sql.Replace("~@~", cd);
                this.data.ExecuteDataset(sql, ds, "E_PATIENTPADRECORD");
            }
            else if (type == "个人")
            {
                string cd = " B.ISPIGEONHOLE IN (0 , 14,15,1)";
                sql = sql.Replace("~@~", cd);
                this.data.ExecuteDataset(sql, ds, "E_PATIENTPADRECORD");
            }
            return ds;
        }

        /// <summary>
        /// 根据归档状态查找病历
        /// </summary>
        /// <param name="states"></param>
        /// <returns></returns>
        public DataSet FindPatientPadRecordByState(string[] states)
        {
            try
            {
                // Each state string goes through Convert.ToInt32 before joining, so only integer
                // text reaches the inline IN list: {'0', '14'} gives '0,14'. A non-numeric entry
                // throws FormatException, a null entry becomes 0, and a null array throws
                // ArgumentNullException, all rewrapped below.
                string st = string.Join(",", Array.ConvertAll(states, s => Convert.ToInt32(s).ToString()));

                string sql = string.Empty;
                DataSet ds = new DataSet();

                // Joins each record to its first page on INHOSID and CURRENTINHOSMARK and keeps
                // those whose first-page ISPIGEONHOLE is in the list.
                sql = @" SELECT A.* 
                        FROM E_PATIENTPADRECORD A,E_PATHOLOGICALFIRSTPAGE B
                        WHERE A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK 
                        AND B.ISPIGEONHOLE  IN (" + st + ")";

                this.data.ExecuteDataset(sql, ds, "E_PATIENTPADRECORD");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查找病人病历
        /// </summary>
        /// <param name="InHosId">住院号</param>
        /// <param name="CurrentInHosMark">住院次数</param>
        /// <returns></returns>
        public DataSet FindPadName(string InHosId, string CurrentInHosMark)
        {
            try
            {
                string sql = string.Empty;
                QueryParameterCollection parameters;
                DataSet ds = new DataSet();

                // The two LEFT JOINs to T_OPERATOR attach the names of the operators in
                // REGISTERDOCTORID and ENDOPERATORID as REGISTERDOCTOR and ENDOPERATOR; a record
                // whose id has no operator row is still returned, with a null name.
                sql = @" SELECT E.*,O1.OPERATORNAME AS REGISTERDOCTOR,O2.OPERATORNAME AS ENDOPERATOR
						FROM E_PATIENTPADRECORD  E
						LEFT JOIN T_OPERATOR  O1 ON E.REGISTERDOCTORID = O1.OPERATORID
						LEFT JOIN T_OPERATOR  O2 ON E.ENDOPERATORID = O2.OPERATORID
						WHERE INHOSID=@INHOSID AND INHOSTIMES=@CURRENTINHOSMARK ";
                parameters = new QueryParameterCollection(2);
                parameters.Add("@INHOSID", InHosId);
                // The stay number is bound against INHOSTIMES, not CURRENTINHOSMARK, despite the
                // parameter's name; the text-to-int rules are the same as in FindPatientPadRecord.
                parameters.Add("@CURRENTINHOSMARK", Convert.ToInt32(CurrentInHosMark));

                // No table name is passed, so the name of the filled table is left to
                // ExecuteDataset; callers cannot count on it being E_PATIENTPADRECORD.
                this.data.ExecuteDataset(sql, parameters, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查找登记医师的病历
        /// </summary>
        /// <param name="RegisterDoctorID">登记医师</param>
        /// <returns></returns>
        public DataSet FindPadName(string RegisterDoctorID)
        {
            try
            {
                string sql = string.Empty;
                QueryParameterCollection parameters;
                DataSet ds = new DataSet();

                // Filters on the record's own ISPIGEONHOLE = 0, not the first page's, and returns
                // a fixed column list without FILEPATH, ENDOPERATORCOMPUTERIP, STARTLINEINDEX,
                // ENDLINEINDEX, PADTIME or PADTITLE.
                sql = @"SELECT E_PATIENTPADRECORD.PADRECORDNO,E_PATIENTPADRECORD.CASEID,E_PATIENTPADRECORD.CURRENTINHOSMARK,E_PATIENTPADRECORD.DIRECTORAUDITINGID,E_PATIENTPADRECORD.DIRECTORAUDITINGDATE,E_PATIENTPADRECORD.ENDOPERATEDATE,E_PATIENTPADRECORD.ENDOPERATORID,E_PATIENTPADRECORD.ENTERHOSDATE,E_PATIENTPADRECORD.FILENAME,E_PATIENTPADRECORD.INHOSID,E_PATIENTPADRECORD.INHOSTIMES,E_PATIENTPADRECORD.ISOUTHOS,E_PATIENTPADRECORD.ISPIGEONHOLE,E_PATIENTPADRECORD.OUTHOSDATE,E_PATIENTPADRECORD.PADNAME,E_PATIENTPADRECORD.PADSTATE,E_PATIENTPADRECORD.PADTYPE,E_PATIENTPADRECORD.PIGEONHOLEDATE,E_PATIENTPADRECORD.PIGEONHOLEOPERATORID,E_PATIENTPADRECORD.REGISTERDATE,E_PATIENTPADRECORD.REGISTERDOCTORID,E_PATIENTPADRECORD.REMARK,E_PATIENTPADRECORD.SUPERIORAUDITINGID,E_PATIENTPADRECORD.SUPERIORAUDITINGDATE,ISLOCK,LOCKDOCTORID,LOCKDATE,PADNAMEID,APPLYNO  from E_PATIENTPADRECORD WHERE ISPIGEONHOLE = 0 AND REGISTERDOCTORID=@REGISTERDOCTORID";
                parameters = new QueryParameterCollection(1);
                parameters.Add("@REGISTERDOCTORID", RegisterDoctorID);

                this.data.ExecuteDataset(sql, parameters, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据科室查找病历
        /// </summary>
        /// <param name="inHosOfficeID"></param>
        /// <returns></returns>
        public DataSet FindPadNameByOffice(string inHosOfficeID)
        {
            try
            {
                string sql = string.Empty;
                DataSet ds = new DataSet();

                // Joins H_INHOS_RECORD on INHOSID and CURRENTINHOSMARK to pick the office, puts
                // INHOSOFFICEID first, keeps records with ISPIGEONHOLE = 0, and otherwise returns
                // the same reduced column list as FindPadName(string).
                sql = @"SELECT H_INHOS_RECORD.INHOSOFFICEID,E_PATIENTPADRECORD.PADRECORDNO,E_PATIENTPADRECORD.CASEID,E_PATIENTPADRECORD.CURRENTINHOSMARK,E_PATIENTPADRECORD.DIRECTORAUDITINGID,E_PATIENTPADRECORD.DIRECTORAUDITINGDATE,E_PATIENTPADRECORD.ENDOPERATEDATE,E_PATIENTPADRECORD.ENDOPERATORID,E_PATIENTPADRECORD.ENTERHOSDATE,E_PATIENTPADRECORD.FILENAME,E_PATIENTPADRECORD.INHOSID,E_PATIENTPADRECORD.INHOSTIMES,E_PATIENTPADRECORD.ISOUTHOS,E_PATIENTPADRECORD.ISPIGEONHOLE,E_PATIENTPADRECORD.OUTHOSDATE,E_PATIENTPADRECORD.PADNAME,E_PATIENTPADRECORD.PADSTATE,E_PATIENTPADRECORD.PADTYPE,E_PATIENTPADRECORD.PIGEONHOLEDATE,E_PATIENTPADRECORD.PIGEONHOLEOPERATORID,E_PATIENTPADRECORD.REGISTERDATE,E_PATIENTPADRECORD.REGISTERDOCTORID,E_PATIENTPADRECORD.REMARK,E_PATIENTPADRECORD.SUPERIORAUDITINGID,E_PATIENTPADRECORD.SUPERIORAUDITINGDATE,ISLOCK,LOCKDOCTORID,LOCKDATE,PADNAMEID,APPLYNO from E_PATIENTPADRECORD,H_INHOS_RECORD WHERE E_PATIENTPADRECORD.INHOSID=H_INHOS_RECORD.INHOSID and E_PATIENTPADRECORD.CURRENTINHOSMARK=H_INHOS_RECORD.CURRENTINHOSMARK AND ISPIGEONHOLE = 0 AND H_INHOS_RECORD.INHOSOFFICEID=@INHOSOFFICEID";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add("@INHOSOFFICEID", inHosOfficeID);

                this.data.ExecuteDataset(sql, parameters, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 修改病历的锁定状态
        /// </summary>
        /// <param name="InHosId"></param>
        /// <param name="CurrentInHosMark"></param>
        /// <param name="PadNameID"></param>
        /// <param name="IsLock"></param>
        /// <param name="OperateID"></param>
        /// <returns></returns>
        public int UpdateIsLock(string InHosId, string CurrentInHosMark, string PadNameID, int IsLock, string OperateID)
        {
            try
            {
                string sql = string.Empty;
                // Matches on INHOSID, CURRENTINHOSMARK and PADNAMEID, so every record of that type
                // in the stay is locked or unlocked together; the returned count tells how many
                // records changed.
                sql = "update E_PATIENTPADRECORD set ISLOCK=@ISLOCK,LOCKDOCTORID=@LOCKDOCTORID,LOCKDATE=@LOCKDATE WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND PADNAMEID=@PADNAMEID ";
                QueryParameterCollection parameters = new QueryParameterCollection(6);
                parameters.Add("@ISLOCK", IsLock);
                parameters.Add("@LOCKDOCTORID", OperateID);
                // LOCKDATE comes from this process's clock at the moment of the call, not from the
                // database server.
                parameters.Add("@LOCKDATE", DateTime.Now);
                parameters.Add("@INHOSID", InHosId);
                // CurrentInHosMark must be integer text; the conversion rules match
                // FindPatientPadRecord.
                parameters.Add("@CURRENTINHOSMARK", Convert.ToInt32(CurrentInHosMark));
                parameters.Add("@PADNAMEID", PadNameID);
                // Returns the affected-row count; zero raises no error.
                int result = this.data.ExecuteNonQuery(sql, parameters);
                return result;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 修改病历状态
        /// </summary>
        /// <param name="PadState"></param>
        /// <param name="PadRecordNo"></param>
        /// <param name="OperateID"></param>
        /// <returns></returns>
        public int UpdatePadStat(int PadState, string PadRecordNo, string OperateID)
        {
            try
            {
                string sql = string.Empty;
                // Created without a capacity and cleared in each branch, so it holds only the
                // parameters of the statement that branch chose.
                QueryParameterCollection parameters = new QueryParameterCollection();
                // PadState picks one of three fixed PADSTATE texts: 0 writes '本人审签' and records no
                // operator; 1 writes '上级审签' and puts OperateID and the current time in the
                // SUPERIORAUDITING columns; 2 writes '主任审签' and fills the DIRECTORAUDITING columns
                // the same way.
                if (PadState == 0)
                {
                    sql = "UPDATE E_PATIENTPADRECORD SET PADSTATE=@PADSTATE WHERE PADRECORDNO=@PADRECORDNO ";
                    parameters.Clear();
                    parameters.Add("@PADSTATE", "本人审签");
                    parameters.Add("@PADRECORDNO", PadRecordNo);
                }
                else if (PadState == 1)
                {
                    sql = "UPDATE E_PATIENTPADRECORD SET PADSTATE=@PADSTATE,SUPERIORAUDITINGID=@SUPERIORAUDITINGID,SUPERIORAUDITINGDATE=@SUPERIORAUDITINGDATE WHERE PADRECORDNO=@PADRECORDNO";
                    parameters.Clear();
                    parameters.Add("@PADSTATE", "上级审签");
                    parameters.Add("@SUPERIORAUDITINGID", OperateID);
                    parameters.Add("@SUPERIORAUDITINGDATE", DateTime.Now);
                    parameters.Add("@PADRECORDNO", PadRecordNo);
                }
                else if (PadState == 2)
                {
                    sql = @"UPDATE E_PATIENTPADRECORD SET PADSTATE=@PADSTATE,DIRECTORAUDITINGID=@DIRECTORAUDITINGID,DIRECTORAUDITINGDATE=@DIRECTORAUDITINGDATE WHERE PADRECORDNO=@PADRECORDNO ";
                    parameters.Clear();
                    parameters.Add("@PADSTATE", "主任审签");
                    parameters.Add("@DIRECTORAUDITINGID", OperateID);
                    parameters.Add("@DIRECTORAUDITINGDATE", DateTime.Now);
                    parameters.Add("@PADRECORDNO", PadRecordNo);
                }
                else 
                {
                    // Any other value throws before the database is touched; the catch below wraps
                    // it again, so the caller receives a LogonException whose inner exception is
                    // this one.
                    throw new LogonException("病历状态参数错误！");
                }

                // The count is 0 when PadRecordNo matches no record, and no exception is raised
                // for that.
                int result = this.data.ExecuteNonQuery(sql, parameters);
                return result;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        ///  更新病历登记医师
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="mainDocotrUserID"></param>
        public void UpdateMainDoctor(string inHosID, string mainDocotrUserID)
        {
            try
            {
                string sql = string.Empty;
                // This local named data hides the data field, which is why the call below must
                // write this.data.
                PatientInfoData data = new PatientInfoData();
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                // The operator id is looked up from t_operator by userid inside the statement, and
                // every record of the INHOSID changes across all its stays. If no operator
                // matches, the subquery yields null and REGISTERDOCTORID becomes null; if several
                // match, the database rejects the statement.
                sql = "update E_PATIENTPADRECORD  set  REGISTERDOCTORID = (select operatorid from t_operator where userid=:MAINDOCOTRUSERID ) where INHOSID=:INHOSID";

                parameters.Add(":MAINDOCOTRUSERID", mainDocotrUserID);
                parameters.Add(":INHOSID", inHosID);
                int result = this.data.ExecuteNonQuery(sql, parameters);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);

            }
        }

        /// <summary>
        ///  按住院次数更新病历登记医师
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="inHosTimes"></param>
        /// <param name="mainDocotrOpsID"></param>
        public void UpdateMainDoctor(string inHosID,string inHosTimes, string mainDocotrOpsID)
        {
            try
            {
                string sql = string.Empty;
                PatientInfoData data = new PatientInfoData();
                QueryParameterCollection parameters = new QueryParameterCollection(3);
                // Unlike the two-argument overload, the caller passes the operator id directly,
                // and only the records of the one stay given by INHOSTIMES change.
                sql = @" UPDATE E_PATIENTPADRECORD  
                         SET  REGISTERDOCTORID=:REGISTERDOCTORID  
                         WHERE INHOSID=:INHOSID AND INHOSTIMES=:INHOSTIMES ";

                parameters.Add(":REGISTERDOCTORID", mainDocotrOpsID);
                parameters.Add(":INHOSID", inHosID);
                // The stay number must be integer text; non-numeric text throws FormatException
                // and null becomes 0.
                parameters.Add(":INHOSTIMES", Convert.ToInt32(inHosTimes));
                int result = this.data.ExecuteNonQuery(sql, parameters);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);

            }
        }

        /// <summary>
        /// 病历交档
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="inHosTimes"></param>
        /// <param name="State"></param>
        /// <returns></returns>
        public int SubmitEPadFirstPage(string inHosID, string inHosTimes, int State)
        {
            try
            {
                string sql = string.Empty;
                PatientInfoData data = new PatientInfoData();
                QueryParameterCollection parameters = new QueryParameterCollection(3);
				// Writes State into ISPIGEONHOLE of the stay's E_PATHOLOGICALFIRSTPAGE row, not
				// into E_PATIENTPADRECORD. That column is what the list queries filter on, for
				// example FindAllNoSubmit with 0 and 14 and FindAllHasSubmit with 15 and 18. The
				// return value is the number of first-page rows changed.
				sql = "UPDATE E_PATHOLOGICALFIRSTPAGE SET ISPIGEONHOLE = :STATE WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:INHOSTIMES";
				parameters.Add(":STATE", State);
                parameters.Add(":INHOSID", inHosID);
                parameters.Add(":INHOSTIMES", Convert.ToInt32(inHosTimes));
                int result = this.data.ExecuteNonQuery(sql, parameters);
                return result;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 批量提交病历交档
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="inHosTimes"></param>
        /// <returns></returns>
        public int SubmitAllEPad(string inHosID, string inHosTimes)
        {
            try
            {
                string sql = string.Empty;
                PatientInfoData data = new PatientInfoData();
                QueryParameterCollection parameters = new QueryParameterCollection(3);
                // Sets the fixed PADSTATE '审签' on every record of the stay at once; the return
                // value is the number of records changed, 0 when the stay has none.
                sql = @" UPDATE E_PATIENTPADRECORD SET PADSTATE = '审签' 
						WHERE INHOSID=:INHOSID AND INHOSTIMES=:INHOSTIMES ";
					
				parameters.Add(":INHOSID", inHosID);
                parameters.Add(":INHOSTIMES", Convert.ToInt32(inHosTimes));
                int result = this.data.ExecuteNonQuery(sql, parameters);
                return result;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 批量审签1 未通过 2 通过
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="inHosTimes"></param>
        /// <param name="padstate"></param>
        /// <returns></returns>
        public int SubmitAllEPad(string inHosID, string inHosTimes,string padstate)
        {
            try
            {
                string sql = string.Empty;
                PatientInfoData data = new PatientInfoData();
                QueryParameterCollection parameters = new QueryParameterCollection(3);

                // Same scope as the two-argument overload, but the caller chooses the PADSTATE
                // text.
                sql = @" UPDATE E_PATIENTPADRECORD SET PADSTATE = :PADSTATE 
						WHERE INHOSID=:INHOSID AND INHOSTIMES=:INHOSTIMES ";
                parameters.Add(":PADSTATE", padstate);
                parameters.Add(":INHOSID", inHosID);
                parameters.Add(":INHOSTIMES", Convert.ToInt32(inHosTimes));
                int result = this.data.ExecuteNonQuery(sql, parameters);
                return result;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 找出出院后显示有效期内未提交病历的记录
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllNoSubmit(string type, string itemid)
        {
            try
            {
                string sql = string.Empty;
                DataSet ds = new DataSet();
                string months = string.Empty;
                // Reads the window length in days from the system setting '出院未提交病历的显示有效期'; the
                // value is pasted into the SQL text as it comes back, so it has to be a plain
                // number.
                SystemConfigDAO sd = new SystemConfigDAO(this.data);
                months = sd.GetDefaultValue("出院未提交病历的显示有效期");
                string ti = "";
                string ti2 = "";
                // Both branches give the same cutoffs in their own dialect: with a setting of
                // '30', Oracle gets 'sysdate - 30' and the other branch a DB2-style 'CURRENT
                // TIMESTAMP - 30 DAYS'. ti2 is one day before now and is tested in the outer WHERE
                // against LEAVEHOSDATE; the branches for current stays supply the fixed early
                // value '1900-01-01-00.00.00' there, so they fall before that cutoff.
                if (data.DatabaseType == DatabaseType.Oracle)
                {
                    ti = "sysdate - " + months;
                    ti2 = "sysdate-1 ";
                }
                else
                {
                    ti = "CURRENT TIMESTAMP - " + months + " DAYS";
                    ti2 = "CURRENT TIMESTAMP-1 DAY";
                }
                // The inner query C unions four sources, each ending in a ~@~ filter: discharged
                // stays (H_LEAVEHOS_RECORD) whose first page has ISPIGEONHOLE 0 or 14 and whose
                // discharge transaction is inside the window; current stays (H_INHOS_RECORD,
                // INHOSSTATE = 1) with such a first page; and discharged and current stays with no
                // first page, which report ISPIGEONHOLE -1 and empty INHOSDIAGNOSE and CASEID. All
                // four exclude MARK '中途结转' and keep a null MARK. T_USERS is a LEFT JOIN, so a stay
                // without a matching charge doctor still appears.
                sql = @" SELECT '出院' AS HOSSTATE,0 AS COLOR,C.*,D.PATIENTNAME,D.SEX,D.HOMEPLACE,D.REGISTEREDADDRESS,D.ADDRESS 
						,D.BIRTHDAY,D.MARRIAGESTATUS,D.NATION,D.IDENTITYCARD,D.EMPLOYMENT 
						,D.TELEPHONE,D.MOBILE,D.WORKUNIT,E.USERNAME,F.OFFICE,F.OFFICEID,G.CHARGEKIND 
						,D.NATIONALITY,D.IDENTITYNAME,D.COUNTYSANJAK,D.UNITPOSTCODE,D.POSTALCODE 
						FROM ( 
						SELECT B.RELATIONTELEPHONE,B.INHOSID,B.CURRENTINHOSMARK,A.INHOSDIAGNOSE,A.CASEID,A.ISPIGEONHOLE 
						,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID 
						,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION 
						,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL 
						,B.INHOSTIMES,B.BALANCEMONEY 
						,B.ADVANCEMONEY,B.ENTEROFFICEDATE 
						,B.LEAVEHOSDATE 
						FROM E_PATHOLOGICALFIRSTPAGE  A 
						, H_LEAVEHOS_RECORD  B 
						WHERE 
						A.ISPIGEONHOLE IN (0,14) 
						AND 
						B.LEAVEHOSTRANSACTDATE > " + ti + @" AND (B.MARK != '中途结转' or B.MARK is null) 
						AND A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES 
						AND  ~@~ 

						UNION ALL 

						SELECT B.RELATIONTELEPHONE,B.INHOSID,B.CURRENTINHOSMARK,A.INHOSDIAGNOSE,A.CASEID,A.ISPIGEONHOLE 
						,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID 
						,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION 
						,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL 
						,B.INHOSTIMES,B.BALANCEMONEY 
						,B.ADVANCEMONEY,B.ENTEROFFICEDATE 
						,'1900-01-01-00.00.00' as LEAVEHOSDATE 
						FROM E_PATHOLOGICALFIRSTPAGE  A 
						, H_INHOS_RECORD  B 
						WHERE 
						A.ISPIGEONHOLE IN (0,14)
        AND B.INHOSSTATE = 1 
        AND (B.MARK != '中途结转' or B.MARK is null) 
						AND A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES 
						AND  ~@~ 

						 UNION ALL

                        SELECT B.RELATIONTELEPHONE,B.INHOSID,B.CURRENTINHOSMARK,'' AS INHOSDIAGNOSE,'' AS CASEID,-1 AS ISPIGEONHOLE 
						,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID 
						,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION 
						,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL 
						,B.INHOSTIMES,B.BALANCEMONEY 
						,B.ADVANCEMONEY,B.ENTEROFFICEDATE 
						,B.LEAVEHOSDATE 
						FROM H_LEAVEHOS_RECORD B 
						WHERE NOT EXISTS  
						(SELECT * FROM E_PATHOLOGICALFIRSTPAGE A 
						WHERE  A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES  
						)
						AND 
						B.LEAVEHOSTRANSACTDATE > " + ti + @" AND (B.MARK != '中途结转' or B.MARK is null) 
						AND  ~@~ 

						 UNION ALL

                        SELECT B.RELATIONTELEPHONE,B.INHOSID,B.CURRENTINHOSMARK,'' AS INHOSDIAGNOSE,'' AS CASEID,-1 AS ISPIGEONHOLE 
						,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID 
						,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION 
						,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL 
						,B.INHOSTIMES,B.BALANCEMONEY 
						,B.ADVANCEMONEY,B.ENTEROFFICEDATE 
						,'1900-01-01-00.00.00' as LEAVEHOSDATE 
						FROM H_INHOS_RECORD B 
						WHERE NOT EXISTS  
						(SELECT * FROM E_PATHOLOGICALFIRSTPAGE A 
						WHERE  A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES  
						)
						AND  (B.MARK != '中途结转' or B.MARK is null)
        AND B.INHOSSTATE = 1 
						AND  ~@~ 

						)  C 

						LEFT JOIN T_USERS E ON C.CHARGEDOCTORID = E.USERID 
						,T_PATIENT_INFO  D 
						,T_OFFICE  F 
						,S_CHARGE_KIND  G 

						WHERE C.DIAGNOSEID = D.DIAGNOSEID 
						AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID 
						AND 
						LEAVEHOSDATE<" + ti2 + @" ";

                string rt = "";
                QueryParameterCollection parameters = new QueryParameterCollection();

                // The type string decides how every ~@~ is filled, and the same choice applies to
                // all four branches. '-1', '全部' and any type not listed turn the filter off with
                // 1=1.
                switch (type)
                {
                    case "-1":
                    case "全部":
                        rt = "1=1";
                        sql = sql.Replace("~@~", rt);
                        break;
                    case "个人":
                        // '个人' and '科室' bind itemid through ReplaceWithParameters, producing
                        // @ITEMID0 to @ITEMID3, one per branch, all carrying the same value.
                        rt = "B.INHOSID = {0} ";
                        sql = ReplaceWithParameters(sql, rt, "@ITEMID", itemid, parameters);
                        break;
                    case "科室":
                        rt = " B.INHOSOFFICEID={0}";
                        sql = ReplaceWithParameters(sql, rt, "@ITEMID", itemid, parameters);
                        break;
                    case "状态":
                        // '状态' writes the number into the text; Convert.ToInt32 makes sure it is
                        // an integer, so '14' gives ' B.ISPIGEONHOLE=14', while non-numeric itemid
                        // throws FormatException, rewrapped below.
                        rt = " B.ISPIGEONHOLE=" + Convert.ToInt32(itemid);
                        sql = sql.Replace("~@~", rt);
                        break;
                    default:
                        rt = "1=1";
                        sql = sql.Replace("~@~", rt);
                        break;
                }

                // parameters stays empty for the 1=1 and '状态' cases, and the query then runs with
                // no bound values.
                this.data.ExecuteDataset(sql, parameters, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据姓名查找病历
        /// </summary>
        /// <param name="patientname"></param>
        /// <returns></returns>
		public DataSet FindNoSubmitByPatient(string patientname)
		{
			// Builds the same four-branch query as FindAllNoSubmit without any ~@~ filter, then
			// narrows it by an exact match on T_PATIENT_INFO.PATIENTNAME. There is no try block,
			// so failures, including those from SystemConfigDAO, reach the caller unwrapped.
			string sql = string.Empty;
			DataSet ds = new DataSet();
			string months = string.Empty;
			SystemConfigDAO sd = new SystemConfigDAO(this.data);
			months = sd.GetDefaultValue("出院未提交病历的显示有效期");
			string ti = "";
			string ti2 = "";
			// Same setting and dialect switch as FindAllNoSubmit; the two methods must change
			// together to keep their windows alike.
			if (data.DatabaseType == DatabaseType.Oracle)
			{
				ti = "sysdate - " + months;
				ti2 = "sysdate-1 ";
			}
			else
			{
				ti = "CURRENT TIMESTAMP - " + months + " DAYS";
				ti2 = "CURRENT TIMESTAMP-1 DAY";
			}
			sql = @" SELECT '出院' AS HOSSTATE,0 AS COLOR,C.*,D.PATIENTNAME,D.SEX,D.HOMEPLACE,D.REGISTEREDADDRESS,D.ADDRESS 
						,D.BIRTHDAY,D.MARRIAGESTATUS,D.NATION,D.IDENTITYCARD,D.EMPLOYMENT 
						,D.TELEPHONE,D.MOBILE,D.WORKUNIT,E.USERNAME,F.OFFICE,F.OFFICEID,G.CHARGEKIND 
						,D.NATIONALITY,D.IDENTITYNAME,D.COUNTYSANJAK,D.UNITPOSTCODE,D.POSTALCODE 
						FROM ( 
						SELECT B.RELATIONTELEPHONE,B.INHOSID,B.CURRENTINHOSMARK,A.INHOSDIAGNOSE,A.CASEID,A.ISPIGEONHOLE 
						,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID 
						,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION 
						,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL 
						,B.INHOSTIMES,B.BALANCEMONEY 
						,B.ADVANCEMONEY,B.ENTEROFFICEDATE 
						,B.LEAVEHOSDATE 
						FROM E_PATHOLOGICALFIRSTPAGE  A 
						, H_LEAVEHOS_RECORD  B 
						WHERE 
						A.ISPIGEONHOLE IN (0,14) 
						AND 
						B.LEAVEHOSTRANSACTDATE > " + ti + @" AND (B.MARK != '中途结转' or B.MARK is null) 
						AND A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES 
						

						UNION ALL 

						SELECT B.RELATIONTELEPHONE,B.INHOSID,B.CURRENTINHOSMARK,A.INHOSDIAGNOSE,A.CASEID,A.ISPIGEONHOLE 
						,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID 
						,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION 
						,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL 
						,B.INHOSTIMES,B.BALANCEMONEY 
						,B.ADVANCEMONEY,B.ENTEROFFICEDATE 
						,'1900-01-01-00.00.00' as LEAVEHOSDATE 
						FROM E_PATHOLOGICALFIRSTPAGE  A 
						, H_INHOS_RECORD  B 
						WHERE 
						A.ISPIGEONHOLE IN (0,14)
        AND B.INHOSSTATE = 1 
        AND (B.MARK != '中途结转' or B.MARK is null) 
						AND A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES 
						

						 UNION ALL

                        SELECT B.RELATIONTELEPHONE,B.INHOSID,B.CURRENTINHOSMARK,'' AS INHOSDIAGNOSE,'' AS CASEID,-1 AS ISPIGEONHOLE 
						,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID 
						,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION 
						,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL 
						,B.INHOSTIMES,B.BALANCEMONEY 
						,B.ADVANCEMONEY,B.ENTEROFFICEDATE 
						,B.LEAVEHOSDATE 
						FROM H_LEAVEHOS_RECORD B 
						WHERE NOT EXISTS  
						(SELECT * FROM E_PATHOLOGICALFIRSTPAGE A 
						WHERE  A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES  
						)
						AND 
						B.LEAVEHOSTRANSACTDATE > " + ti + @" AND (B.MARK != '中途结转' or B.MARK is null) 
						

						 UNION ALL

                        SELECT B.RELATIONTELEPHONE,B.INHOSID,B.CURRENTINHOSMARK,'' AS INHOSDIAGNOSE,'' AS CASEID,-1 AS ISPIGEONHOLE 
						,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID 
						,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION 
						,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL 
						,B.INHOSTIMES,B.BALANCEMONEY 
						,B.ADVANCEMONEY,B.ENTEROFFICEDATE 
						,'1900-01-01-00.00.00' as LEAVEHOSDATE 
						FROM H_INHOS_RECORD B 
						WHERE NOT EXISTS  
						(SELECT * FROM E_PATHOLOGICALFIRSTPAGE A 
						WHERE  A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES  
						)
						AND  (B.MARK != '中途结转' or B.MARK is null)
        AND B.INHOSSTATE = 1 
						

						)  C 

						LEFT JOIN T_USERS E ON C.CHARGEDOCTORID = E.USERID 
						,T_PATIENT_INFO  D 
						,T_OFFICE  F 
						,S_CHARGE_KIND  G 

						WHERE C.DIAGNOSEID = D.DIAGNOSEID 
						AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID 
						AND 
						LEAVEHOSDATE<" + ti2 + @" AND D.PATIENTNAME=@PATIENTNAME ";

				QueryParameterCollection pc = new QueryParameterCollection(1);
				// The name is bound as a parameter and compared with =, so a partial name matches
				// nothing.
				pc.Add("@PATIENTNAME", patientname);

				this.data.ExecuteDataset(sql, pc, ds);

			return ds;
		}

        /// <summary>
        /// 找出出院记录病历
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllHasSubmit(string type, string itemid)
        {
            try
            {
                string sql = string.Empty;
                DataSet ds = new DataSet();

                string tia = "";

                // The window is fixed at 360 days here rather than read from the settings:
                // 'sysdate- 360' on Oracle, 'CURRENT TIMESTAMP - 360 DAYS' otherwise.
                if (data.DatabaseType == DatabaseType.Oracle)
                {
                    tia = "sysdate- 360";
                }
                else
                {
                    tia = "CURRENT TIMESTAMP - 360 DAYS";
                }

                // Only two branches: discharged stays inside the window and current stays
                // (INHOSSTATE = 1), both with a first page whose ISPIGEONHOLE is 15 or 18. T_USERS
                // is an inner join here, unlike the LEFT JOIN in FindAllNoSubmit, so a stay whose
                // CHARGEDOCTORID has no T_USERS row is dropped.
                sql = @" SELECT '出院' AS HOSSTATE,0 AS COLOR,C.*,D.PATIENTNAME,D.SEX,D.HOMEPLACE,D.REGISTEREDADDRESS,D.ADDRESS 
						,D.BIRTHDAY,D.MARRIAGESTATUS,D.NATION,D.IDENTITYCARD,D.EMPLOYMENT 
						,D.TELEPHONE,D.MOBILE,D.WORKUNIT,E.USERNAME,F.OFFICE,F.OFFICEID,G.CHARGEKIND 
						,D.NATIONALITY,D.IDENTITYNAME,D.COUNTYSANJAK,D.UNITPOSTCODE,D.POSTALCODE
						FROM (SELECT B.RELATIONTELEPHONE,B.INHOSID,B.CURRENTINHOSMARK,A.INHOSDIAGNOSE,A.CASEID,A.ISPIGEONHOLE 
						,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID 
						,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION 
						,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL 
						,B.INHOSTIMES,B.BALANCEMONEY 
						,B.ADVANCEMONEY,B.ENTEROFFICEDATE 
						,B.LEAVEHOSDATE 
						FROM E_PATHOLOGICALFIRSTPAGE  A 
						,H_LEAVEHOS_RECORD  B 
						WHERE 
						A.ISPIGEONHOLE IN (15,18) 
						AND 
						B.LEAVEHOSTRANSACTDATE > " + tia + @" AND (B.MARK != '中途结转' or B.MARK is null) 
						AND A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES 
						AND ~@~ 

						UNION ALL 

						SELECT B.RELATIONTELEPHONE,B.INHOSID,B.CURRENTINHOSMARK,A.INHOSDIAGNOSE,A.CASEID,A.ISPIGEONHOLE 
						,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID 
						,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION 
						,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL 
						,B.INHOSTIMES,B.BALANCEMONEY 
						,B.ADVANCEMONEY,B.ENTEROFFICEDATE 
						,'1900-01-01-00.00.00' as LEAVEHOSDATE 
						FROM E_PATHOLOGICALFIRSTPAGE  A 
						,H_INHOS_RECORD  B 
						WHERE 
						A.ISPIGEONHOLE IN (15,18)
        AND B.INHOSSTATE = 1 
        AND (B.MARK != '中途结转' or B.MARK is null) 
						AND A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES 
						AND ~@~ 
						)  C 
						,T_PATIENT_INFO  D 
						,T_USERS  E 
						,T_OFFICE  F 
						,S_CHARGE_KIND  G 

						WHERE C.DIAGNOSEID = D.DIAGNOSEID 
						AND C.CHARGEDOCTORID = E.USERID 
						AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID ";

                string rt = "";
                QueryParameterCollection parameters = new QueryParameterCollection();

                // Same type handling as FindAllNoSubmit without the '状态' case; with two markers,
                // '个人' and '科室' bind @ITEMID0 and @ITEMID1.
                switch (type)
                {
                    case "-1":
                    case "全部":
                        rt = "1=1";
                        sql = sql.Replace("~@~", rt);
                        break;
                    case "个人":
                        rt = "B.INHOSID = {0} ";
                        sql = ReplaceWithParameters(sql, rt, "@ITEMID", itemid, parameters);
                        break;
                    case "科室":
                        rt = " B.INHOSOFFICEID={0}";
                        sql = ReplaceWithParameters(sql, rt, "@ITEMID", itemid, parameters);
                        break;
                    default:
                        rt = "1=1";
                        sql = sql.Replace("~@~", rt);
                        break;
                }
                this.data.ExecuteDataset(sql, parameters, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据姓名查找记录病历
        /// </summary>
        /// <param name="patientname"></param>
        /// <returns></returns>
		public DataSet FindHasSubmitByPatientName(string patientname)
		{
			try
			{
				string sql = string.Empty;
				DataSet ds = new DataSet();

				string tia = "";

				if (data.DatabaseType == DatabaseType.Oracle)
				{
					tia = "sysdate- 360";
				}
				else
				{
					tia = "CURRENT TIMESTAMP - 360 DAYS";
				}

				// Same two-branch query, state list and 360-day window as FindAllHasSubmit, with
				// no ~@~ filter and an exact PATIENTNAME match in its place.
				sql = @" SELECT '出院' AS HOSSTATE,0 AS COLOR,C.*,D.PATIENTNAME,D.SEX,D.HOMEPLACE,D.REGISTEREDADDRESS,D.ADDRESS 
						,D.BIRTHDAY,D.MARRIAGESTATUS,D.NATION,D.IDENTITYCARD,D.EMPLOYMENT 
						,D.TELEPHONE,D.MOBILE,D.WORKUNIT,E.USERNAME,F.OFFICE,F.OFFICEID,G.CHARGEKIND 
						,D.NATIONALITY,D.IDENTITYNAME,D.COUNTYSANJAK,D.UNITPOSTCODE,D.POSTALCODE
						FROM (SELECT B.RELATIONTELEPHONE,B.INHOSID,B.CURRENTINHOSMARK,A.INHOSDIAGNOSE,A.CASEID,A.ISPIGEONHOLE 
						,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID 
						,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION 
						,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL 
						,B.INHOSTIMES,B.BALANCEMONEY 
						,B.ADVANCEMONEY,B.ENTEROFFICEDATE 
						,B.LEAVEHOSDATE 
						FROM E_PATHOLOGICALFIRSTPAGE  A 
						,H_LEAVEHOS_RECORD  B 
						WHERE 
						A.ISPIGEONHOLE IN (15,18) 
						AND 
						B.LEAVEHOSTRANSACTDATE > " + tia + @" AND (B.MARK != '中途结转' or B.MARK is null) 
						AND A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES 

						UNION ALL 

						SELECT B.RELATIONTELEPHONE,B.INHOSID,B.CURRENTINHOSMARK,A.INHOSDIAGNOSE,A.CASEID,A.ISPIGEONHOLE 
						,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID 
						,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION 
						,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL 
						,B.INHOSTIMES,B.BALANCEMONEY 
						,B.ADVANCEMONEY,B.ENTEROFFICEDATE 
						,'1900-01-01-00.00.00' as LEAVEHOSDATE 
						FROM E_PATHOLOGICALFIRSTPAGE  A 
						,H_INHOS_RECORD  B 
						WHERE 
						A.ISPIGEONHOLE IN (15,18)
        AND B.INHOSSTATE = 1 
        AND (B.MARK != '中途结转' or B.MARK is null) 
						AND A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES 
						 
						)  C 
						,T_PATIENT_INFO  D 
						,T_USERS  E 
						,T_OFFICE  F 
						,S_CHARGE_KIND  G 

						WHERE C.DIAGNOSEID = D.DIAGNOSEID 
						AND C.CHARGEDOCTORID = E.USERID 
						AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID AND D.PATIENTNAME=@PATIENTNAME";

				QueryParameterCollection pc = new QueryParameterCollection(1);
				pc.Add("@PATIENTNAME", patientname);

				this.data.ExecuteDataset(sql, pc, ds);
				return ds;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

        /// <summary>
        /// 找出出院记录病历
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllHasSubmit(string type, string itemid, DateTime start, DateTime end, string[] state)
        {
            try
            {
                // Each state is forced through Convert.ToInt32 before it enters the inline IN
                // list: {'15', '18'} becomes '15,18', and a non-numeric entry throws
                // FormatException, rewrapped below.
                string states = string.Join(",", Array.ConvertAll(state, s => Convert.ToInt32(s).ToString()));

                string sql = string.Empty;
                DataSet ds = new DataSet();


                // Only the discharged branch is used, and the window is the caller's range:
                // LEAVEHOSTRANSACTDATE from start inclusive to end exclusive. To cover whole days
                // through a last day, pass end as midnight of the following day.
                sql = @" SELECT '出院' AS HOSSTATE,0 AS COLOR,C.*,D.PATIENTNAME,D.SEX,D.HOMEPLACE,D.REGISTEREDADDRESS,D.ADDRESS 
						,D.BIRTHDAY,D.MARRIAGESTATUS,D.NATION,D.IDENTITYCARD,D.EMPLOYMENT 
						,D.TELEPHONE,D.MOBILE,D.WORKUNIT,E.USERNAME,F.OFFICE,F.OFFICEID,G.CHARGEKIND 
						,D.NATIONALITY,D.IDENTITYNAME,D.COUNTYSANJAK,D.UNITPOSTCODE,D.POSTALCODE
						FROM (SELECT B.RELATIONTELEPHONE,B.INHOSID,B.CURRENTINHOSMARK,A.INHOSDIAGNOSE,A.CASEID,A.ISPIGEONHOLE 
						,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID 
						,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION 
						,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL 
						,B.INHOSTIMES,B.BALANCEMONEY 
						,B.ADVANCEMONEY,B.ENTEROFFICEDATE 
						,B.LEAVEHOSDATE 
						FROM E_PATHOLOGICALFIRSTPAGE  A 
						,H_LEAVEHOS_RECORD  B 
						WHERE 
						A.ISPIGEONHOLE IN (" + states + @")  
						AND 
						B.LEAVEHOSTRANSACTDATE >= @STARTDATE and  B.LEAVEHOSTRANSACTDATE < @ENDDATE AND (B.MARK != '中途结转' or B.MARK is null) 
						AND A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES 
						AND ~@~ 
						)  C 
						,T_PATIENT_INFO  D 
						,T_USERS  E 
						,T_OFFICE  F 
						,S_CHARGE_KIND  G 

						WHERE C.DIAGNOSEID = D.DIAGNOSEID 
						AND C.CHARGEDOCTORID = E.USERID 
						AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID ";

                string rt = "";
                QueryParameterCollection parameters = new QueryParameterCollection();
                // With a single marker, '个人' and '科室' bind only @ITEMID0.
                switch (type)
                {
                    case "-1":
                    case "全部":
                        rt = "1=1";
                        sql = sql.Replace("~@~", rt);
                        break;
                    case "个人":
                        rt = "B.INHOSID = {0} ";
                        sql = ReplaceWithParameters(sql, rt, "@ITEMID", itemid, parameters);
                        break;
                    case "科室":
                        rt = " B.INHOSOFFICEID={0}";
                        sql = ReplaceWithParameters(sql, rt, "@ITEMID", itemid, parameters);
                        break;
                    default:
                        rt = "1=1";
                        sql = sql.Replace("~@~", rt);
                        break;
                }

                // The date parameters are added after the switch; their names cannot clash with
                // the @ITEMIDn names ReplaceWithParameters creates.
                parameters.Add("@STARTDATE",  start);
                parameters.Add("@ENDDATE", end);
                this.data.ExecuteDataset(sql, parameters, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 通过条件 入院或出院查询
        /// </summary>
        /// <param name="inhosstat"></param>
        /// <param name="padtype"></param>
        /// <param name="times"></param>
        /// <param name="officeid"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindOverTime(string inhosstat, string padtype, int times, string officeid, DateTime startTime, DateTime endTime)
        {
            try
            {
                string sql = "";
                string sql2 = "";
                // This local DataSet named data hides the field, so the call below must write
                // this.data and passes the local as the DataSet to fill.
                DataSet data = new DataSet();
                // The first statement lists current stays whose TRANSACTDATE lies between
                // startTime and endTime, both ends included by BETWEEN, and which have no record
                // whose PADNAME contains the pad type.
                sql = @" SELECT A.INHOSID,A.INHOSTIMES,D.PATIENTNAME,F.OFFICE AS ENTEROFFICE 
                                             ,G.OFFICE AS INHOSOFFICE 
                                              ,E.USERNAME,A.ENTERHOSDATE,'1900-1-1-00.00.00' as LEAVEHOSTRANSACTDATE 
                                              ,A.TRANSACTDATE 
                                               FROM H_INHOS_RECORD A LEFT JOIN T_USERS E 
                                              ON A.CHARGEDOCTORID = E.USERID 
                                              ,T_PATIENT_INFO  D 
                                              ,T_OFFICE  F 
                                              ,T_OFFICE  G 
                                              WHERE 
                                               A.DIAGNOSEID = D.DIAGNOSEID 
                                               AND A.ENTERHOSOFFICEID=F.OFFICEID 
                                               AND A.INHOSOFFICEID = G.OFFICEID 
                                               AND A.TRANSACTDATE BETWEEN @STARTTIME AND @ENDTIME
                                              AND NOT EXISTS (SELECT INHOSID FROM E_PATIENTPADRECORD Z 
                                               WHERE Z.INHOSID=A.INHOSID AND  Z.INHOSTIMES = A.INHOSTIMES AND PADNAME like '%[PADNAME]%') ";

                // Swaps the quoted pattern for @PADNAME so the LIKE pattern comes from a bound
                // value; the matching parameter is added near the end as '%' + padtype + '%'.
                sql = sql.Replace("'%[PADNAME]%'", "@PADNAME");
                // A positive times adds an age test on ENTERHOSDATE, bound to now minus times
                // hours, so times = 24 keeps stays entered more than a day ago. Zero or a negative
                // value adds nothing.
                if (times > 0) sql += " AND A.ENTERHOSDATE <@ENTERHOSDATE";
                // Empty, '0' and '-1' all mean every office. The same three tests guard the
                // parameter added near the end, and both checks have to stay identical for the SQL
                // and the parameters to match.
                if (officeid != string.Empty && officeid != "0" && officeid != "-1")
                {
                    sql += " AND A.INHOSOFFICEID =@INHOSOFFICEID";
                }


                // The second statement covers discharged stays from h_leavehos_record whose
                // discharge transaction lies in the same range, whose leave date falls in the last
                // 700 days, and which have no record whose PADNAME contains the pad type.
                sql2 = @" SELECT A.INHOSID,A.INHOSTIMES,D.PATIENTNAME,F.OFFICE AS ENTEROFFICE 
                                             ,G.OFFICE AS INHOSOFFICE 
                                             ,E.USERNAME,A.ENTERHOSDATE,A.LEAVEHOSTRANSACTDATE
											 ,A.ENTERHOSTRANSACTDATE AS TRANSACTDATE 
                                            FROM h_leavehos_record A LEFT JOIN T_USERS E 
                                              ON A.CHARGEDOCTORID = E.USERID 
                                              ,T_PATIENT_INFO  D 
                                              ,T_OFFICE  F 
                                              ,T_OFFICE  G 
                                              WHERE 
												 A.leavehosdate >@LEAVEHOSDATE and 
                                                 A.DIAGNOSEID = D.DIAGNOSEID 
                                                 AND A.ENTERHOSOFFICEID=F.OFFICEID 
                                                 AND A.INHOSOFFICEID = G.OFFICEID 
                                                 AND A.LEAVEHOSTRANSACTDATE BETWEEN @STARTTIME AND @ENDTIME
                                              AND NOT EXISTS (SELECT INHOSID FROM E_PATIENTPADRECORD Z 
                                               WHERE Z.INHOSID=A.INHOSID AND  Z.INHOSTIMES = A.INHOSTIMES AND PADNAME like '%[PADNAME]%') ";

                sql2 = sql2.Replace("'%[PADNAME]%'", "@PADNAME");
                if (times > 0)
                {
                    // For the '出院记录' type the age test is measured from the discharge transaction
                    // instead of the entry date.
                    if (padtype.Trim() == "出院记录")
                    {
                        sql2 += " AND A.LEAVEHOSTRANSACTDATE <@LEAVEHOSTRANSACTDATE";
                    }
                    else
                    {
                        sql2 += " AND A.ENTERHOSDATE <@ENTERHOSDATE";
                    }
                }
                
                // Always added to the discharge statement; its value, nine months before today, is
                // bound only in the two branches that choose sql2.
                sql2 += " AND LEAVEHOSTRANSACTDATE>@LEAVEHOSTRANSACTDATE1";
                if (officeid != string.Empty && officeid != "0" && officeid != "-1")
                {
                    sql2 += " AND A.INHOSOFFICEID =@INHOSOFFICEID";
                }

                QueryParameterCollection parameters;
                // Also excludes MARK values '中途结转' and '删除住院'. Because of SQL null semantics, <>
                // also drops a row whose MARK is null, unlike the 'is null' handling in
                // FindAllNoSubmit.
                sql2 += " AND A.MARK <> '中途结转' AND A.MARK <> '删除住院'";
                // padtype '出院记录' always uses the discharge statement. Otherwise inhosstat '出院'
                // picks the discharge statement with the entry-date age test, and anything else
                // picks the current-stay statement. Each branch binds exactly the names its chosen
                // SQL contains.
                if (padtype.Trim() == "出院记录")
                {
                    parameters = new QueryParameterCollection();
                    parameters.Add("@LEAVEHOSDATE", DateTime.Now.Date.AddDays(-700));
                    parameters.Add("@STARTTIME", startTime);
                    parameters.Add("@ENDTIME", endTime);
                    // Bound only when times > 0, matching the clause added above.
                    if (times > 0) parameters.Add("@LEAVEHOSTRANSACTDATE", DateTime.Now.AddHours(-times));
                    parameters.Add("@LEAVEHOSTRANSACTDATE1", DateTime.Today.AddMonths(-9));
                    sql = sql2;
                }
                else
                {
                    if (inhosstat == "出院")
                    {
                        parameters = new QueryParameterCollection();
                        parameters.Add("@LEAVEHOSDATE", DateTime.Now.Date.AddDays(-700));
                        parameters.Add("@STARTTIME", startTime);
                        parameters.Add("@ENDTIME", endTime);
                        if (times > 0) parameters.Add("@ENTERHOSDATE", DateTime.Now.AddHours(-times));
                        parameters.Add("@LEAVEHOSTRANSACTDATE1", DateTime.Today.AddMonths(-9));
                        sql = sql2;
                    }
                    else
                    {
                        // The current-stay statement has no LEAVEHOSDATE or LEAVEHOSTRANSACTDATE1
                        // test, so those values are not bound here.
                        parameters = new QueryParameterCollection();
                        parameters.Add("@STARTTIME", startTime);
                        parameters.Add("@ENDTIME", endTime);
                        if (times > 0) parameters.Add("@ENTERHOSDATE", DateTime.Now.AddHours(-times));
                    }
                }
                // padtype is wrapped in '%' for a contains match: '出院记录' becomes '%出院记录%'.
                parameters.Add("@PADNAME", "%" + padtype + "%");
                if (officeid != string.Empty && officeid != "0" && officeid != "-1")
                {
                    parameters.Add("@INHOSOFFICEID", officeid);
                }
                this.data.ExecuteDataset(sql, parameters, data);
                return data;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

		/// <summary>
        /// 医生首页超期病历并且没有住院病程记录
		/// </summary>
		/// <param name="docotrid"></param>
		/// <returns></returns>
		public DataSet FindOverTimebyDoctor(string docotrid)
		{
			try
			{
				string sql = "";
				// As in FindOverTime, this local named data hides the field. The six-month cutoff
				// in the second branch goes into the SQL text as a quoted yyyy-MM-dd-HH.mm.ss
				// value taken from midnight of today's local date, not as a bound parameter.
				DataSet data = new DataSet();

                // Unions two lists for one charge doctor. The first holds current stays with
                // neither a '病程记录' nor a '完整入院记录' record, labeled '病程记录', with STARTTIME taken
                // from ENTEROFFICEDATE. The second holds discharged stays from the last six months
                // with no '出院记录' record, labeled '出院记录', with STARTTIME taken from
                // LEAVEHOSTRANSACTDATE.
                sql = " SELECT '病程记录'as PADNAME, A.INHOSID,A.INHOSTIMES,D.PATIENTNAME,F.OFFICE AS ENTEROFFICE " +
                        " ,G.OFFICE AS INHOSOFFICE " +
                        "  ,E.USERNAME,A.ENTEROFFICEDATE,'1900-1-1-00.00.00' as LEAVEHOSTRANSACTDATE " +
                        "  ,A.ENTEROFFICEDATE as STARTTIME " +
                        "   FROM H_INHOS_RECORD A LEFT JOIN T_USERS E " +
                        "  ON A.CHARGEDOCTORID = E.USERID " +
                        "  ,T_PATIENT_INFO  D " +
                        "  ,T_OFFICE  F " +
                        "  ,T_OFFICE  G " +
                        "  WHERE " +
                        "   A.DIAGNOSEID = D.DIAGNOSEID " +
                        "   AND A.ENTERHOSOFFICEID=F.OFFICEID " +
                        "   AND A.INHOSOFFICEID = G.OFFICEID " +
                        "  AND NOT EXISTS (SELECT INHOSID FROM E_PATIENTPADRECORD Z " +
                        "   WHERE Z.INHOSID=A.INHOSID AND  Z.INHOSTIMES = A.INHOSTIMES AND ( PADNAME='病程记录' or PADNAME='完整入院记录') ) " +

                        " AND A.CHARGEDOCTORID =@CHARGEDOCTORID1 " +
                        " UNION ALL " +
                        " SELECT '出院记录'as PADNAME,A.INHOSID,A.INHOSTIMES,D.PATIENTNAME,F.OFFICE AS ENTEROFFICE " +
                        " ,G.OFFICE AS INHOSOFFICE " +
                        "  ,E.USERNAME,A.ENTEROFFICEDATE,A.LEAVEHOSTRANSACTDATE " +
                        "  ,A.LEAVEHOSTRANSACTDATE as STARTTIME" +
                        "   FROM h_leavehos_record A LEFT JOIN T_USERS E " +
                        "  ON A.CHARGEDOCTORID = E.USERID " +
                        "  ,T_PATIENT_INFO  D " +
                        "  ,T_OFFICE  F " +
                        "  ,T_OFFICE  G " +
                        "  WHERE " +
                        "   A.DIAGNOSEID = D.DIAGNOSEID " +
                        "   AND A.ENTERHOSOFFICEID=F.OFFICEID " +
                        "   AND A.INHOSOFFICEID = G.OFFICEID " +
                        "  AND NOT EXISTS (SELECT INHOSID FROM E_PATIENTPADRECORD Z " +
                        "   WHERE Z.INHOSID=A.INHOSID AND  Z.INHOSTIMES = A.INHOSTIMES AND PADNAME='出院记录')" +
                        " AND LEAVEHOSTRANSACTDATE>'" + DateTime.Today.AddMonths(-6).ToString("yyyy-MM-dd-HH.mm.ss") + "'" +
                        " AND A.CHARGEDOCTORID =@CHARGEDOCTORID2";

				// The doctor id is bound twice under distinct names, one per UNION branch, because
				// each placeholder needs its own parameter.
				QueryParameterCollection parameters = new QueryParameterCollection(2);
				parameters.Add("@CHARGEDOCTORID1", docotrid);
				parameters.Add("@CHARGEDOCTORID2", docotrid);
				this.data.ExecuteDataset(sql, parameters, data);
				return data;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
        }

        ///<summary>
        /// 根据病历号获取上锁状态
        ///</summary>
        ///<param name="padRecordNo"></param>
        ///<returns></returns>
        public int GetIsLockByPadRecordNo(string padRecordNo)
        {
            try
            {
                string sql = " SELECT ISLOCK FROM E_PATIENTPADRECORD WHERE PADRECORDNO = :PADRECORDNO ";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add(":PADRECORDNO", padRecordNo);
                // Convert.ToInt32 turns a null scalar into 0, so if ExecuteScalar returns null for
                // an unknown record number the result reads as 0; a DBNull ISLOCK throws
                // InvalidCastException, rewrapped below.
                return Convert.ToInt32(this.data.ExecuteScalar(sql, parameters));
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        ///<summary>
        /// 根据病历号改变上锁状态
        ///</summary>
        ///<param name="padRecordNo"></param>
        ///<param name="isLock"></param>
        ///<param name="lockDoctor"></param>
        ///<param name="lockDate"></param>
        ///<returns></returns>
        public int ChangeIsLockStatusByPadRecordNo(string padRecordNo, int isLock , string lockDoctor , DateTime lockDate)
        {
            try
            {
                // Unlike UpdateIsLock, targets one record by PADRECORDNO and takes the lock date
                // from the caller instead of the clock; returns the number of rows changed, 0 for
                // an unknown record number.
                string sql = " UPDATE E_PATIENTPADRECORD SET ISLOCK = :ISLOCK,LOCKDOCTORID = :LOCKDOCTORID,LOCKDATE = :LOCKDATE "
                             +" WHERE PADRECORDNO = :PADRECORDNO ";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add(":ISLOCK", isLock);
                parameters.Add(":LOCKDOCTORID", lockDoctor);
                parameters.Add(":LOCKDATE", lockDate);
                parameters.Add(":PADRECORDNO", padRecordNo);
                return this.data.ExecuteNonQuery(sql, parameters);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 通过住院号和住院次数查询病程记录
        /// </summary>
        /// <param name="inHosID">住院号</param>
        /// <param name="inHosTimes">住院次数</param>
        /// <returns></returns>
        public DataSet FindPadRecordByInHosIDAndCurrentInHosMark(string inHosID, int inHosTimes)
        {
            try
            {
                string sql = string.Empty;
                DataSet ds = new DataSet();

                // Keeps only records whose E_PADTYPE.TYPE is '病程记录' and whose PADTYPE is not
                // '过度病程记录', in PADTIME order. SELECT * returns the columns of both tables, so
                // names they share, such as PADNAMEID, appear twice in the result.
                sql = " SELECT * "
                      + " FROM E_PATIENTPADRECORD,E_PADTYPE "
                      + " WHERE E_PATIENTPADRECORD.PADNAMEID = E_PADTYPE.PADNAMEID "
                      + " AND E_PATIENTPADRECORD.INHOSID = @INHOSID AND E_PATIENTPADRECORD.INHOSTIMES = @INHOSTIMES "
                      + " AND E_PADTYPE.TYPE= '病程记录'AND E_PATIENTPADRECORD.PADTYPE<>'过度病程记录' "
                      + " ORDER BY E_PATIENTPADRECORD.PADTIME ";

                QueryParameterCollection parameters = new QueryParameterCollection();

                parameters.Add("@INHOSID", inHosID);
                parameters.Add("@INHOSTIMES", inHosTimes);
                return this.data.ExecuteDataset(sql, parameters, ds);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 修改起始位置
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="inHosTimes"></param>
        /// <param name="startLineIndex"></param>
        /// <param name="addLine"></param>
        /// <returns></returns>
        public int UpdateStarAndEndLineIndex(string inHosID, int inHosTimes,int startLineIndex , int addLine)
        {
            try
            {
                string sql = string.Empty;
                DataSet ds = new DataSet();

                // Shifts the line range of every '病程记录' entry of the stay that starts after
                // startLineIndex by addLine, moving both ends together. Example: startLineIndex
                // 10, addLine 3: an entry spanning 12 to 15 becomes 15 to 18, while one starting
                // at 10 stays put because the test is strictly greater. A negative addLine moves
                // entries up in the same way.
                sql = " UPDATE E_PATIENTPADRECORD SET STARTLINEINDEX = STARTLINEINDEX + @ADDLINE1,ENDLINEINDEX = ENDLINEINDEX + @ADDLINE2 "
                      + " WHERE PADRECORDNO IN "
                      + " ( SELECT PADRECORDNO FROM E_PATIENTPADRECORD,E_PADTYPE "
                      + " WHERE E_PATIENTPADRECORD.PADNAMEID = E_PADTYPE.PADNAMEID "
                      + " AND INHOSID = @INHOSID AND INHOSTIMES = @INHOSTIMES AND TYPE = '病程记录' "
                      + " AND STARTLINEINDEX > @STARTLINEINDEX "
                      + " ) ";

                QueryParameterCollection parameters = new QueryParameterCollection();

                // The same amount is bound twice under separate names, one for each placeholder.
                parameters.Add("@ADDLINE1", addLine);
                parameters.Add("@ADDLINE2", addLine);
                parameters.Add("@INHOSID", inHosID);
                parameters.Add("@INHOSTIMES", inHosTimes);
                parameters.Add("@STARTLINEINDEX", startLineIndex);
                return this.data.ExecuteNonQuery(sql, parameters);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查找当前病人的病历
        /// </summary>
        /// <param name="InHosId">住院号</param>
        /// <param name="Inhostimes">住院次数</param>
        /// <param name="PadNameID">病历类型</param>
        /// <returns></returns>
        public DataSet FindPatientPadRecordByPadNameID(string InHosId, int Inhostimes, string PadNameID)
        {
            try
            {
                string sql = string.Empty;
                QueryParameterCollection parameters;
                DataSet ds = new DataSet();

                // Exact match on PADNAMEID within the stay; the four-argument overload widens this
                // to a list of related ids.
                sql = "SELECT *  "
                    + "from E_PATIENTPADRECORD WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES AND PADNAMEID=@PADNAMEID";
                parameters = new QueryParameterCollection(3);
                parameters.Add("@INHOSID", InHosId);
                parameters.Add("@INHOSTIMES", Inhostimes);
                parameters.Add("@PADNAMEID", PadNameID);

                this.data.ExecuteDataset(sql, parameters, ds, "E_PATIENTPADRECORD");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查找病人病历信息(供管床医生,科室医生查询)
        /// </summary>
        /// <param name="para"></param>
        /// <param name="paratype"></param>
        /// <returns></returns>
        public DataSet FindPatientPadRecordForPadControl(string para, string paratype)
        {
            try
            {
                string sql = string.Empty;
                string ti;
                DataSet ds = new DataSet();

                SystemConfigDAO config = new SystemConfigDAO(this.data);
                // The variable sql holds the display-window setting in days, not a statement; it
                // only feeds ti, and the query text is built in str.
                sql = config.GetDefaultValue("出院未提交病历的显示有效期");
                string where = "";
                // paratype '管床' filters by charge doctor and any other value by office; in both
                // cases para is bound through ReplaceWithParameters.
                if (paratype == "管床")
                {
                    where = " AND B.CHARGEDOCTORID=~@~ ";
                }
                else
                {
                    where = " AND B.INHOSOFFICEID=~@~ ";
                }

                // With a setting of '30' this gives 'CURRENT TIMESTAMP - 30 DAYS', so the second
                // branch keeps stays whose LEAVEHOSDATE is later than 30 days ago.
                ti = "CURRENT TIMESTAMP - " + sql + " DAYS";

                string str = string.Empty;
                // Unions the records of current stays (H_INHOS_RECORD) with those of stays
                // discharged inside the window (H_LEAVEHOS_RECORD), matched on INHOSID and
                // INHOSTIMES; the same where clause is appended to each branch, so the text holds
                // two ~@~ markers.
                str = @" SELECT A.INHOSID,A.INHOSTIMES,A.PADNAMEID,A.PADRECORDNO FROM E_PATIENTPADRECORD A, 
						H_INHOS_RECORD B 
						where 
						A.INHOSID=B.INHOSID AND A.INHOSTIMES=B.INHOSTIMES" + where + @" 

						UNION ALL 

						SELECT A.INHOSID,A.INHOSTIMES,A.PADNAMEID,A.PADRECORDNO FROM E_PATIENTPADRECORD A , 
						H_LEAVEHOS_RECORD B 
						where 
						B.LEAVEHOSDATE>" + ti + @" AND 
						A.INHOSID=B.INHOSID AND A.INHOSTIMES=B.INHOSTIMES" + where;

                QueryParameterCollection parameters = new QueryParameterCollection();
                // The format '{0}' makes the parameter name the whole replacement, so the two
                // markers become @PARA0 and @PARA1, both bound to para.
                str = ReplaceWithParameters(str, "{0}", "@PARA", para, parameters);

                this.data.ExecuteDataset(str, parameters, ds, "E_PATIENTPADRECORD");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查找当前病人的病历
        /// </summary>
        /// <param name="InHosId">住院号</param>
        /// <param name="Inhostimes">住院次数</param>
        /// <param name="MedrecID">病历分类</param>
        /// <returns></returns>
        public DataSet FindPatientPadRecordByMedrecID(string InHosId, int Inhostimes, string MedrecID)
        {
            try
            {
                string sql = string.Empty;
                QueryParameterCollection parameters;
                DataSet ds = new DataSet();

                // Chains each record to E_PADTYPE on PADNAMEID, to C_MEDRECTYPE through PADTYPEID
                // = MEDRECID, and to T_OPERATOR through ENDOPERATORID. All are inner joins, so a
                // record missing any link is left out; each row also carries PADWRITER, TYPE and
                // the finishing operator's OPERATORNAME.
                sql = " SELECT E_PATIENTPADRECORD.*,E_PADTYPE.PADWRITER,E_PADTYPE.TYPE,T_OPERATOR.OPERATORNAME "
						+ " FROM E_PATIENTPADRECORD,E_PADTYPE,C_MEDRECTYPE,T_OPERATOR "
						+ " WHERE E_PATIENTPADRECORD.PADNAMEID = E_PADTYPE.PADNAMEID "
						+ " AND E_PADTYPE.PADTYPEID = C_MEDRECTYPE.MEDRECID "
						+ " AND T_OPERATOR.OPERATORID = E_PATIENTPADRECORD.ENDOPERATORID "
						+ " AND INHOSID = :INHOSID AND INHOSTIMES = :INHOSTIMES AND C_MEDRECTYPE.MEDRECID = :MEDRECID ";
				parameters = new QueryParameterCollection(3);
				parameters.Add("@INHOSID", InHosId);
				parameters.Add("@INHOSTIMES", Inhostimes);
				parameters.Add("@MEDRECID", MedrecID);

                this.data.ExecuteDataset(sql, parameters, ds, "E_PATIENTPADRECORD");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据病历号修改起止位置
        /// </summary>
        /// <param name="startLineIndex"></param>
        /// <param name="endLineIndex"></param>
        /// <param name="padRecordNo"></param>
        /// <returns></returns>
        public int UpdateStarAndEndLineIndexByPadRecordNo(int startLineIndex,int endLineIndex,string padRecordNo)
        {
            try
            {
                string sql = string.Empty;
                DataSet ds = new DataSet();

                // Sets both ends of one record's line range to the given values, in contrast to
                // UpdateStarAndEndLineIndex, which shifts many records by an offset.
                sql = " UPDATE E_PATIENTPADRECORD SET STARTLINEINDEX = :STARTLINEINDEX,ENDLINEINDEX = :ENDLINEINDEX "
                      + " WHERE PADRECORDNO = :PADRECORDNO ";

                QueryParameterCollection parameters = new QueryParameterCollection();

                parameters.Add("@STARTLINEINDEX", startLineIndex);
                parameters.Add("@ENDLINEINDEX", endLineIndex );
                parameters.Add("@PADRECORDNO", padRecordNo);
                return this.data.ExecuteNonQuery(sql, parameters);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        ///<summary>
        /// 根据住院号和padNameID查询个人笔记
        ///</summary>
        ///<param name="inHosID">住院号</param>
        ///<param name="inHosTimes">住院次数</param>
        ///<param name="padNameID">病历ID</param>
        public DataSet GetIdiographPad(string inHosID, int inHosTimes, string padNameID)
        {
            try
            {
                string sql = string.Empty;
                QueryParameterCollection parameters = new QueryParameterCollection();
                DataSet ds = new DataSet();

                // The inner join with E_IDIOGRAPHRECORD on PADRECORDNO keeps only records that
                // have an entry there, and a record with several entries comes back once per
                // entry.
                sql = " SELECT EP.* FROM E_PATIENTPADRECORD  EP,E_IDIOGRAPHRECORD  EI "
                     +" WHERE EP.PADRECORDNO = EI.PADRECORDNO "
                     +" AND EP.INHOSID = @INHOSID AND EP.INHOSTIMES = @INHOSTIMES AND PADNAMEID = @PADNAMEID";
                parameters.Add("@INHOSID", inHosID);
                parameters.Add("@INHOSTIMES", inHosTimes);
                parameters.Add("@PADNAMEID", padNameID);

                this.data.ExecuteDataset(sql, parameters, ds, "E_PATIENTPADRECORD");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查找当前病人的病历(根据padNameID和其相关文书ID)
        /// </summary>
        /// <param name="InHosId">住院号</param>
        /// <param name="Inhostimes">住院次数</param>
        /// <param name="PadNameID">病历类型</param>
        /// <param name="RelationShipPadID">相关文书ID</param>
        /// <returns></returns>
        public DataSet FindPatientPadRecordByPadNameID(string InHosId, int Inhostimes, string PadNameID,string RelationShipPadID)
        {
            try
            {
                string sql = string.Empty;
                QueryParameterCollection parameters;
                DataSet ds = new DataSet();

                // The OR list starts with the main PADNAMEID and is closed after the loop; the
                // parentheses keep the ORs from escaping the AND tests on INHOSID and INHOSTIMES.
                string subSql = " (PADNAMEID=@PADNAMEID ";
                string[] strIDs = null;
                // Null, empty and '1' mean no related ids. Otherwise each comma-separated id adds
                // one OR: '7,9' appends ' OR PADNAMEID=@PADNAMEID0 ' and ' OR
                // PADNAMEID=@PADNAMEID1 '.
                if (!string.IsNullOrEmpty(RelationShipPadID) && RelationShipPadID !="1")
                {
                    if (RelationShipPadID.IndexOf(",") != -1)
                    {
                        strIDs = RelationShipPadID.Split(',');
                    }
                    else
                    {
                        strIDs = new string[] { RelationShipPadID };
                    }

                    for(int i=0;i<strIDs.Length;i++)
                    {
                        subSql += " OR PADNAMEID=@PADNAMEID"+i+" ";
                    }
                }

                subSql += ") ";



                sql = "SELECT *  "
                    + "from E_PATIENTPADRECORD WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES AND "+subSql;
                parameters = new QueryParameterCollection(3);
                parameters.Add("@INHOSID", InHosId);
                parameters.Add("@INHOSTIMES", Inhostimes);
                parameters.Add("@PADNAMEID", PadNameID);

                // This test repeats the one above, and that is what keeps strIDs non-null inside
                // the loop; both tests must change together.
                if (!string.IsNullOrEmpty(RelationShipPadID) && RelationShipPadID != "1")
                {
                    for (int i = 0; i < strIDs.Length; i++)
                    {
                        // Ids are bound exactly as Split returns them, spaces included, so 'A, B'
                        // binds ' B' for the second id.
                        parameters.Add("@PADNAMEID"+i.ToString(), strIDs[i]);
                    }
                }

                this.data.ExecuteDataset(sql, parameters, ds, "E_PATIENTPADRECORD");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据住院号和padNameID查询个人笔记(有相关个人笔记的情况)
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="inHosTimes"></param>
        /// <param name="padNameID"></param>
        /// <returns></returns>
        public DataSet GetIdiographPad(string inHosID, int inHosTimes, string padNameID, string RelationShipPadID)
        {
            try
            {
                string sql = string.Empty;
                QueryParameterCollection parameters = new QueryParameterCollection();
                DataSet ds = new DataSet();

                string subSql = " (PADNAMEID=@PADNAMEID ";
                string[] strIDs = null;
                // Same null, empty and '1' rule as FindPatientPadRecordByPadNameID; the second
                // test before the parameter loop must stay identical to this one.
                if (!string.IsNullOrEmpty(RelationShipPadID)&&RelationShipPadID!="1")
                {
                    if (RelationShipPadID.IndexOf(",")!=-1)
                    {
                        strIDs = RelationShipPadID.Split(',');
                    }
                    else
                    {
                        strIDs = new string[] { RelationShipPadID };
                    }

                    for (int i = 0; i < strIDs.Length; i++)
                    {
                        subSql += " OR PADNAMEID=@PADNAMEID" + i.ToString() + " ";
                    }
                }

                subSql += ") ";

                // Builds the same OR list as FindPatientPadRecordByPadNameID and additionally
                // requires EI.ISEFFECTIVE = 1, so only E_IDIOGRAPHRECORD rows with that value take
                // part in the join.
                sql = " SELECT EP.* FROM E_PATIENTPADRECORD  EP,E_IDIOGRAPHRECORD  EI "
                     + " WHERE EP.PADRECORDNO = EI.PADRECORDNO "
                     + " AND EP.INHOSID = @INHOSID AND EP.INHOSTIMES = @INHOSTIMES AND  EI.ISEFFECTIVE=1 AND " + subSql;
                parameters.Add("@INHOSID", inHosID);
                parameters.Add("@INHOSTIMES", inHosTimes);
                parameters.Add("@PADNAMEID", padNameID);

                if (!string.IsNullOrEmpty(RelationShipPadID)&&RelationShipPadID!="1")
                {
                    for (int i = 0; i < strIDs.Length; i++)
                    {
                        parameters.Add("@PADNAMEID" + i.ToString(), strIDs[i]);
                    }
                }

                this.data.ExecuteDataset(sql, parameters, ds, "E_PATIENTPADRECORD");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查找当前病人的病历类型有效的病历
        /// </summary>
        /// <param name="InHosId">住院号</param>
        /// <param name="Inhostimes">住院次数</param>
        /// <param name="PadControlType">病历控制类型</param>
        /// <returns></returns>
        public DataSet FindPatientPadRecordByPadControlType(string InHosId, int Inhostimes, string PadControlType)
        {
            try
            {
                string sql = string.Empty;
                QueryParameterCollection parameters;
                DataSet ds = new DataSet();

                // Although written as a LEFT JOIN, the WHERE test on B.PADCONTROLTYPE drops
                // records without a matching E_PADTYPE row, just as an inner join would; only A's
                // columns are returned.
                sql = @" SELECT A.* FROM E_PATIENTPADRECORD A LEFT JOIN E_PADTYPE B ON A.PADNAMEID=B.PADNAMEID WHERE A.INHOSID=@INHOSID AND B.PADCONTROLTYPE=@PADCONTROLTYPE AND A.INHOSTIMES=@INHOSTIMES; ";
                parameters = new QueryParameterCollection(3);
                parameters.Add("@INHOSID", InHosId);
                parameters.Add("@PADCONTROLTYPE", PadControlType);
                parameters.Add("@INHOSTIMES", Inhostimes);
                this.data.ExecuteDataset(sql, parameters, ds, "E_PATIENTPADRECORD");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查找过度病程记录文书
        /// </summary>
        /// <param name="InHosId">住院号</param>
        /// <param name="Inhostimes">住院次数</param>
        /// <returns></returns>
        public DataSet FindUpgradePadRecord(string InHosId, string Inhostimes)
        {
            try
            {
                string sql = string.Empty;
                QueryParameterCollection parameters;
                // Typed EPatientPadRecordData filled under E_PATIENTPADRECORD, like the
                // FindByPrimaryKey results.
                EPatientPadRecordData ds = new EPatientPadRecordData();

                // Mirrors the two-argument FindPatientPadRecord, with the same columns and join,
                // but keeps only PADTYPE '过度病程记录' and puts the newest REGISTERDATE first.
                sql = @" SELECT E_PATIENTPADRECORD.PADRECORDNO,E_PATIENTPADRECORD.CASEID,E_PATIENTPADRECORD.CURRENTINHOSMARK 
						,E_PATIENTPADRECORD.DIRECTORAUDITINGID,E_PATIENTPADRECORD.DIRECTORAUDITINGDATE,E_PATIENTPADRECORD.ENDOPERATEDATE 
						,E_PATIENTPADRECORD.ENDOPERATORID,E_PATIENTPADRECORD.ENTERHOSDATE,E_PATIENTPADRECORD.FILENAME 
						,E_PATIENTPADRECORD.INHOSID,E_PATIENTPADRECORD.INHOSTIMES,E_PATIENTPADRECORD.ISOUTHOS 
						,E_PATIENTPADRECORD.ISPIGEONHOLE,E_PATIENTPADRECORD.OUTHOSDATE,E_PATIENTPADRECORD.FILEPATH 
						,E_PATIENTPADRECORD.PADNAME,E_PATIENTPADRECORD.PADSTATE,E_PATIENTPADRECORD.PADTYPE 
						,E_PATIENTPADRECORD.PIGEONHOLEDATE,E_PATIENTPADRECORD.PIGEONHOLEOPERATORID,E_PATIENTPADRECORD.REGISTERDATE 
						,E_PATIENTPADRECORD.REGISTERDOCTORID,E_PATIENTPADRECORD.REMARK,E_PATIENTPADRECORD.SUPERIORAUDITINGID 
						,E_PATIENTPADRECORD.SUPERIORAUDITINGDATE,ISLOCK,LOCKDOCTORID,LOCKDATE,E_PATIENTPADRECORD.PADNAMEID 
						,E_PATIENTPADRECORD.APPLYNO,E_PATIENTPADRECORD.STARTLINEINDEX,E_PATIENTPADRECORD.ENDLINEINDEX,E_PATIENTPADRECORD.PADTIME,E_PATIENTPADRECORD.PADTITLE 
						FROM E_PATIENTPADRECORD,E_PADTYPE 
						WHERE E_PATIENTPADRECORD.PADNAMEID=E_PADTYPE.PADNAMEID 
						AND INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES AND E_PATIENTPADRECORD.PADTYPE='过度病程记录' 
						ORDER BY  E_PATIENTPADRECORD.REGISTERDATE DESC ";

                parameters = new QueryParameterCollection(2);
                parameters.Add("@INHOSID", InHosId);
                parameters.Add("@INHOSTIMES", Convert.ToInt32(Inhostimes));

                this.data.ExecuteDataset(sql, parameters, ds, "E_PATIENTPADRECORD");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 通过住院号和住院次数查询过度病程记录
        /// </summary>
        /// <param name="inHosID">住院号</param>
        /// <param name="inHosTimes">住院次数</param>
        /// <returns></returns>
        public DataSet FindUpgradePadRecordByInHosIDAndCurrentInHosMark(string inHosID, int inHosTimes)
        {
            string sql = string.Empty;
            DataSet ds = new DataSet();
            // Counterpart of FindPadRecordByInHosIDAndCurrentInHosMark for PADTYPE '过度病程记录',
            // newest REGISTERDATE first; this method has no try block, so errors reach the caller
            // unwrapped.
            sql = " SELECT * "
                  + " FROM E_PATIENTPADRECORD,E_PADTYPE "
                  + " WHERE E_PATIENTPADRECORD.PADNAMEID = E_PADTYPE.PADNAMEID "
                  + " AND E_PATIENTPADRECORD.INHOSID = @INHOSID AND E_PATIENTPADRECORD.INHOSTIMES = @INHOSTIMES "
                  + " AND E_PADTYPE.TYPE= '病程记录'AND E_PATIENTPADRECORD.PADTYPE='过度病程记录' "
                  + " ORDER BY E_PATIENTPADRECORD.REGISTERDATE DESC ";

            QueryParameterCollection parameters = new QueryParameterCollection();

            parameters.Add("@INHOSID", inHosID);
            parameters.Add("@INHOSTIMES", inHosTimes);
            return this.data.ExecuteDataset(sql, parameters, ds);
        }
        #endregion
    }
}
