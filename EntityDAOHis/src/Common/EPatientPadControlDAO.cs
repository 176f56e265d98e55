/*
 * Reads and writes rows of the E_PATIENTPADCONTROL table, keyed by INHOSID, CURRENTINHOSMARK and
 * PADNAMEID, for callers that pass DataSets. Each write method builds a SqlStruct holding SQL text
 * and ParamField pairs that link each placeholder to a column name. It then hands each row of the
 * DataSet's E_PATIENTPADCONTROL table, with that SqlStruct, to the shared IDataAccess. Each query
 * builds a QueryParameterCollection and fills a new EPatientPadControlData. The IDataAccess must
 * come from the constructor before any call, and every method rethrows any exception as a
 * LogonException carrying the original message and inner exception.
 */
using Sylatro.ExceptionManagement;
using System;
using Sylatro.Data;
using Sylatro.Framework;
using System.Data;
using System.Collections;
using EntityData.His.Common;
namespace EntityDAO.His.Common
{
	/// <summary>
	/// EPatientPadControlDAO 的摘要说明
	/// </summary>
	public class EPatientPadControlDAO: IEntityDAO
	{
        /// <summary>
        /// 对象数据库操作助手
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// EPatientPadControlDAO 类构造函数
        /// </summary>		
        public EPatientPadControlDAO()
        {
        }

        /// <summary>
        /// Stores the helper that all methods use. With the parameterless constructor the field
        /// stays null, so every method fails with a NullReferenceException, which its catch block
        /// rewraps as a LogonException.
        /// </summary>
        public EPatientPadControlDAO(IDataAccess data)
        {
            this.data = data;
        }

		#region 接口实现

        #region IEntityDAO 成员

        /// <summary>
        /// 数据新增功能
        /// </summary>
        ///<param name="entityData">传入的DataSet数据集</param>
        ///<returns>无</returns>
        public void insertEntity(DataSet entityData)
        {
            // Rows are sent one statement at a time. Nothing in this method groups them into a
            // transaction, so when a later row fails, rows sent before it are not undone here.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "INSERT INTO E_PATIENTPADCONTROL (INHOSID,CURRENTINHOSMARK," +
                 "PADNAME,PADNAMEID,STARTTIME,ENDTIME,SPARETIME," +
                 "HINT,ISCOMPLETE,COMPLETETIME,CONTROLDOCTORID,ISCONTROL) " +
                  "values (@INHOSID,@CURRENTINHOSMARK,@PADNAME,@PADNAMEID," +
                   "@STARTTIME,@ENDTIME,@SPARETIME,@HINT,@ISCOMPLETE," +
                   "@COMPLETETIME,@CONTROLDOCTORID,@ISCONTROL)";

                // Each pair links a placeholder in the SQL to the DataRow column of the same name.
                // The array size, 12, matches the twelve placeholders in the VALUES list.
                ParamField[] fields = new ParamField[12];
                fields[0] = new ParamField("@INHOSID", "INHOSID");
                fields[1] = new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK");
                fields[2] = new ParamField("@PADNAME", "PADNAME");
                fields[3] = new ParamField("@PADNAMEID", "PADNAMEID");
                fields[4] = new ParamField("@STARTTIME", "STARTTIME");
                fields[5] = new ParamField("@ENDTIME", "ENDTIME");
                fields[6] = new ParamField("@SPARETIME", "SPARETIME");
                fields[7] = new ParamField("@HINT", "HINT");
                fields[8] = new ParamField("@ISCOMPLETE", "ISCOMPLETE");
                fields[9] = new ParamField("@COMPLETETIME", "COMPLETETIME");
                fields[10] = new ParamField("@CONTROLDOCTORID", "CONTROLDOCTORID");
                fields[11] = new ParamField("@ISCONTROL", "ISCONTROL");

                sqlStruct.ParamFields = fields;

                int i;
                // The string indexer returns null when the DataSet has no table of that name,
                // which surfaces as a NullReferenceException rewrapped below. An empty table
                // inserts nothing and returns normally.
                foreach (DataRow dr in entityData.Tables["E_PATIENTPADCONTROL"].Rows)
                {
                    i = this.data.ExecuteNonQuery(dr, sqlStruct);
                    // A zero affected count counts as failure. This exception is caught by the
                    // block below and rewrapped, so callers see a LogonException whose inner
                    // exception is another LogonException.
                    if (i == 0)
                        throw (new LogonException("记录没有新增成功！"));
                }
            }
            catch (Exception e)
            {
                throw (new LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 数据更新功能
        /// </summary>
        ///<param name="entityData">传入的DataSet数据集</param>
        ///<returns>无</returns>   
        public void updateEntity(DataSet entityData)
        {
            //GetChanges 返回DataRow的拷贝，后续修改不会影响原纪录
            try
            {
                // With no pending changes, GetChanges returns null and the method returns without
                // touching the database. Otherwise the changes are fetched again on the next lines
                // as a fresh copy.
                if (entityData.GetChanges() == null)
                    return;

                // One SqlStruct is reused for all rows. Every case sets both SqlString and
                // ParamFields before executing, so added, deleted and modified rows can follow
                // each other in any order.
                SqlStruct sqlStruct = new SqlStruct();
                ParamField[] fields;

                // Only Added, Deleted and Modified rows do any work; other states fall through the
                // switch. Because only the copy is touched, the caller's DataSet keeps its row
                // states after this method returns.
                foreach (DataRow dr in entityData.GetChanges().Tables["E_PATIENTPADCONTROL"].Rows)
                {
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            sqlStruct.SqlString = "INSERT INTO E_PATIENTPADCONTROL (INHOSID,CURRENTINHOSMARK," +
                              "PADNAME,PADNAMEID,STARTTIME,ENDTIME,SPARETIME," +
                              "HINT,ISCOMPLETE,COMPLETETIME,CONTROLDOCTORID,ISCONTROL) " +
                               "values (@INHOSID,@CURRENTINHOSMARK,@PADNAME,@PADNAMEID,@STARTTIME,@ENDTIME,@SPARETIME,@HINT,@ISCOMPLETE," +
                                "@COMPLETETIME,@CONTROLDOCTORID,@ISCONTROL)";
                            fields = new ParamField[12];
                            fields[0] = new ParamField("@INHOSID", "INHOSID");
                            fields[1] = new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK");
                            fields[2] = new ParamField("@PADNAME", "PADNAME");
                            fields[3] = new ParamField("@PADNAMEID", "PADNAMEID");
                            fields[4] = new ParamField("@STARTTIME", "STARTTIME");
                            fields[5] = new ParamField("@ENDTIME", "ENDTIME");
                            fields[6] = new ParamField("@SPARETIME", "SPARETIME");
                            fields[7] = new ParamField("@HINT", "HINT");
                            fields[8] = new ParamField("@ISCOMPLETE", "ISCOMPLETE");
                            fields[9] = new ParamField("@COMPLETETIME", "COMPLETETIME");
                            fields[10] = new ParamField("@CONTROLDOCTORID", "CONTROLDOCTORID");
                            fields[11] = new ParamField("@ISCONTROL", "ISCONTROL");
                            sqlStruct.ParamFields = fields;

                            // Runs the same INSERT as insertEntity. A zero count throws, which
                            // ends the loop and leaves the remaining changes unsent.
                            int i = this.data.ExecuteNonQuery(dr, sqlStruct);
                            if (i == 0)
                                throw (new LogonException("记录没有新增成功！"));
                            break;

                        case DataRowState.Deleted:
                            sqlStruct.SqlString = "DELETE E_PATIENTPADCONTROL WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND PADNAMEID=@PADNAMEID";
                            fields = new ParamField[3];
                            fields[0] = new ParamField("@INHOSID", "INHOSID");
                            fields[1] = new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK");
                            fields[2] = new ParamField("@PADNAMEID", "PADNAMEID");
                            sqlStruct.ParamFields = fields;

                            // A deleted row has no current values, so reading its columns in the
                            // default version would throw. RejectChanges on this copy restores the
                            // row's original values so the three key columns can be bound, while
                            // the caller's row stays deleted. It must run before ExecuteNonQuery.
                            dr.RejectChanges();
                            int j = this.data.ExecuteNonQuery(dr, sqlStruct);
                            if (j == 0)
                                throw (new LogonException("记录没有删除成功！"));
                            break;

                        case DataRowState.Modified:
                            // Rewrites the nine non-key columns and finds the row by the three key
                            // columns. If no stored row has the bound key values, the count is
                            // zero and the exception below is thrown.
                            sqlStruct.SqlString = "UPDATE E_PATIENTPADCONTROL SET STARTTIME=@STARTTIME,ENDTIME=@ENDTIME,SPARETIME=@SPARETIME," +
                                "HINT=@HINT,ISCOMPLETE=@ISCOMPLETE,COMPLETETIME=@COMPLETETIME "+
                                ",CONTROLDOCTORID=@CONTROLDOCTORID,ISCONTROL=@ISCONTROL,PADNAME=@PADNAME"+
                                " WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND PADNAMEID=@PADNAMEID";

                            // Lists all twelve columns, covering the nine SET placeholders and the
                            // three key placeholders in WHERE.
                            fields = new ParamField[12];
                            fields[0] = new ParamField("@INHOSID", "INHOSID");
                            fields[1] = new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK");
                            fields[2] = new ParamField("@PADNAME", "PADNAME");
                            fields[3] = new ParamField("@PADNAMEID", "PADNAMEID");
                            fields[4] = new ParamField("@STARTTIME", "STARTTIME");
                            fields[5] = new ParamField("@ENDTIME", "ENDTIME");
                            fields[6] = new ParamField("@SPARETIME", "SPARETIME");
                            fields[7] = new ParamField("@HINT", "HINT");
                            fields[8] = new ParamField("@ISCOMPLETE", "ISCOMPLETE");
                            fields[9] = new ParamField("@COMPLETETIME", "COMPLETETIME");
                            fields[10] = new ParamField("@CONTROLDOCTORID", "CONTROLDOCTORID");
                            fields[11] = new ParamField("@ISCONTROL", "ISCONTROL");
                            sqlStruct.ParamFields = fields;

                            int k = this.data.ExecuteNonQuery(dr, sqlStruct);
                            if (k == 0)
                                throw (new LogonException("记录没有更新成功！"));
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                throw (new LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 数据删除功能
        /// </summary>
        /// <param name="entityData">传入的DataSet数据集</param>
        /// <returns>无</returns>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                // Unlike updateEntity, this ignores RowState and deletes by the key values each
                // row currently holds. It therefore expects rows that are not already in the
                // Deleted state.
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "DELETE from E_PATIENTPADCONTROL WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND PADNAMEID=@PADNAMEID";
                ParamField[] fields = new ParamField[3];
                fields[0] = new ParamField("@INHOSID", "INHOSID");
                fields[1] = new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK");
                fields[2] = new ParamField("@PADNAMEID", "PADNAMEID");
                sqlStruct.ParamFields = fields;

                int i;
                foreach (DataRow dr in entityData.Tables["E_PATIENTPADCONTROL"].Rows)
                {
                    // The affected count is not checked. A key that matches nothing still lets the
                    // method return normally, unlike insertEntity and updateEntity.
                    i = this.data.ExecuteNonQuery(dr, sqlStruct);
                }
            }
            catch (Exception e)
            {
                throw (new LogonException(e.Message, e));
            }
        }

        #endregion


        #region IEntityDAO 成员

        /// <summary>
        /// The single key value is bound to all three parameters, so a row is returned only when
        /// INHOSID, CURRENTINHOSMARK and PADNAMEID all equal that one value.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                String sqlStr = "";
                // The column list stops at COMPLETETIME, so CONTROLDOCTORID and ISCONTROL are not
                // loaded. FindByPadNameID, with the same WHERE clause, selects every column.
                sqlStr = "SELECT E_PATIENTPADCONTROL.INHOSID,E_PATIENTPADCONTROL.CURRENTINHOSMARK,E_PATIENTPADCONTROL.PADNAME,E_PATIENTPADCONTROL.PADNAMEID,E_PATIENTPADCONTROL.STARTTIME,E_PATIENTPADCONTROL.ENDTIME,E_PATIENTPADCONTROL.SPARETIME,E_PATIENTPADCONTROL.HINT,E_PATIENTPADCONTROL.ISCOMPLETE,E_PATIENTPADCONTROL.COMPLETETIME from E_PATIENTPADCONTROL WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND PADNAMEID=@PADNAMEID";
                QueryParameterCollection param = new QueryParameterCollection(3);
                param.Add("@INHOSID", strKeyValue);
                param.Add("@CURRENTINHOSMARK", strKeyValue);
                param.Add("@PADNAMEID", strKeyValue);


                //Oracle数据库操作
                EPatientPadControlData ObjetData = new EPatientPadControlData();
                // Results go into the E_PATIENTPADCONTROL table of a new EPatientPadControlData,
                // which is returned whether or not a row matched.
                this.data.ExecuteDataset(sqlStr, param, ObjetData, "E_PATIENTPADCONTROL");
                return (ObjetData);

            }
            catch (Exception e)
            {
                throw (new LogonException(e.Message, e));
            }
        }
        #endregion

        #region IEntityDAO 成员


        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                String sqlStr = "";
                sqlStr = "SELECT E_PATIENTPADCONTROL.INHOSID,E_PATIENTPADCONTROL.CURRENTINHOSMARK,E_PATIENTPADCONTROL.PADNAME,E_PATIENTPADCONTROL.PADNAMEID,E_PATIENTPADCONTROL.STARTTIME,E_PATIENTPADCONTROL.ENDTIME,E_PATIENTPADCONTROL.SPARETIME,E_PATIENTPADCONTROL.HINT,E_PATIENTPADCONTROL.ISCOMPLETE,E_PATIENTPADCONTROL.COMPLETETIME from E_PATIENTPADCONTROL WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND PADNAMEID=@PADNAMEID";
                QueryParameterCollection param = new QueryParameterCollection(3);
                // The list must hold at least three items in key order. For example, ["Z01", 2,
                // "P05"] binds INHOSID=Z01, CURRENTINHOSMARK=2 and PADNAMEID=P05; a shorter list
                // throws ArgumentOutOfRangeException, rewrapped below.
                param.Add("@INHOSID", KeyValue[0]);
                param.Add("@CURRENTINHOSMARK", KeyValue[1]);
                param.Add("@PADNAMEID", KeyValue[2]);


                //Oracle数据库操作
                EPatientPadControlData ObjetData = new EPatientPadControlData();
                this.data.ExecuteDataset(sqlStr, param, ObjetData, "E_PATIENTPADCONTROL");
                return (ObjetData);
            }
            catch (Exception e)
            {
                throw (new LogonException(e.Message, e));
            }
        }

        #endregion
        #endregion

        #region 自定义方法

        public DataSet FindAllByDoctor(string controlDoctorID)
        {
            try
            {
                EPatientPadControlData objectData = new EPatientPadControlData();

                return (objectData);
            }
            catch (Exception e)
            {
                throw (new LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// 在科的某个病人的所有路径
        /// </summary>
        /// <param name="inHosfficeID"></param>
        /// <returns></returns>
        public DataSet FindAllByInHoffice(string inHosfficeID)
        {
            try
            {
                EPatientPadControlData objectData = new EPatientPadControlData();
                // Collects control rows with ISCOMPLETE=0 and ISCONTROL=1 from two sources. One is
                // rows in H_INHOS_RECORD; the other is rows in H_LEAVEHOS_RECORD whose MARK is not
                // '中途结转'. Each source is matched on INHOSID and on CURRENTINHOSMARK equal to
                // INHOSTIMES, with INHOSOFFICEID equal to the argument. UNION ALL keeps
                // duplicates, so a control row found in both record tables appears twice. The
                // outer join on DIAGNOSEID adds PATIENTNAME and drops rows with no matching
                // T_PATIENT_INFO row.
                String sqlStr = " SELECT D.*,T.PATIENTNAME"+
                              " FROM  (SELECT C.*,H.DIAGNOSEID "+
                              " FROM E_PATIENTPADCONTROL C , H_INHOS_RECORD H "+
                              " WHERE C.INHOSID = H.INHOSID "+
                              " AND C.CURRENTINHOSMARK =  H.INHOSTIMES "+
                              " AND  C.ISCOMPLETE=0 "+
                              " AND  C.ISCONTROL=1 "+
                              " AND H.INHOSOFFICEID=@INHOSOFFICEID"+
                              " UNION ALL"+
                              " SELECT C.*,H.DIAGNOSEID "+
                              " FROM E_PATIENTPADCONTROL C , H_LEAVEHOS_RECORD H"+
                              " WHERE C.INHOSID = H.INHOSID "+
                              " AND C.CURRENTINHOSMARK =  H.INHOSTIMES "+
                              " AND H.MARK != '中途结转'"+
                              " AND  C.ISCOMPLETE=0 "+
                              " AND  C.ISCONTROL=1 "+
                              " AND H.INHOSOFFICEID=@INHOSOFFICEID"+
                              " )D" +
                              " ,T_PATIENT_INFO T"+
                              " WHERE D.DIAGNOSEID = T.DIAGNOSEID ";
                QueryParameterCollection param = new QueryParameterCollection(1);
                // The parameter is added once, although @INHOSOFFICEID appears in both halves of
                // the union.
                param.Add("@INHOSOFFICEID", inHosfficeID);
                // Result rows carry DIAGNOSEID and PATIENTNAME as well as the table's own columns,
                // all loaded under the E_PATIENTPADCONTROL table name.
                this.data.ExecuteDataset(sqlStr, param, objectData, "E_PATIENTPADCONTROL");

                return (objectData);
            }
            catch (Exception e)
            {
                throw (new LogonException(e.Message, e));
            }
        }
        //根据路径科内编码判断该病人是否在本科室
        public DataSet FindByPadNameID(String inHosID,int currentInHosMark,string PadNameID)
        {

            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                String sqlStr = "";
                sqlStr = "SELECT * from E_PATIENTPADCONTROL WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND PADNAMEID=@PADNAMEID";
                QueryParameterCollection param = new QueryParameterCollection(3);
                param.Add("@INHOSID", inHosID);
                // currentInHosMark is bound as an int, whereas both FindByPrimaryKey overloads
                // bind whatever type the caller supplies.
                param.Add("@CURRENTINHOSMARK", currentInHosMark);
                param.Add("@PADNAMEID", PadNameID);


                //Oracle数据库操作
                EPatientPadControlData ObjetData = new EPatientPadControlData();
                // A result with no rows means no control row exists for that INHOSID,
                // CURRENTINHOSMARK and PADNAMEID.
                this.data.ExecuteDataset(sqlStr, param, ObjetData, "E_PATIENTPADCONTROL");
                return (ObjetData);

            }
            catch (Exception e)
            {
                throw (new LogonException(e.Message, e));
            }
        }

        /// <summary>
        ///  若修改路径质控需求方案，则需同步修改本方法
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="inhostimes"></param>
        /// <param name="padnameid"></param>
        public void UpdateToWried(String inhosid, int inhostimes, string padnameid)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                String sqlStr = "";
                // The extra iscomplete=0 condition means a repeated call changes nothing, since a
                // row already marked complete is not rewritten. COMPLETETIME is not set by this
                // statement.
                sqlStr = "update E_PATIENTPADCONTROL set iscomplete =1 where inhosid=@INHOSID "+
                              " and currentinhosmark=@CURRENTINHOSMARK and padnameid=@PADNAMEID"+
                              " AND iscomplete=0";
                QueryParameterCollection param = new QueryParameterCollection(3);
                param.Add("@INHOSID", inhosid);
                param.Add("@CURRENTINHOSMARK", inhostimes);
                param.Add("@PADNAMEID", padnameid);

                //Oracle数据库操作
                EPatientPadControlData ObjetData = new EPatientPadControlData();
                // The affected count is discarded. The method returns normally whether it
                // completed a row, found it already complete or found no row at all.
                this.data.ExecuteNonQuery(sqlStr, param);

            }
            catch (Exception e)
            {
                throw (new LogonException(e.Message, e));
            }
        }
        #endregion
	}
}
