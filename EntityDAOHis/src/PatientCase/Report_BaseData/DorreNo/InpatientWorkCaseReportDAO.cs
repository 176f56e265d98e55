/*
 * Reads and writes rows of R_INPATIENTWORKCASEREPORT, keyed by OFFICEID and REGISTERDATETIME.
 * insertEntity inserts every row of that table as it stands. updateEntity walks only the pending
 * changes and issues an INSERT, DELETE or UPDATE per row according to its RowState, throwing when
 * an insert or update touches no row. FindRecordByOfficeId loads one office's records for a whole
 * calendar month, with the office name joined in, under the same table name the write methods
 * read. FindByPrimaryKey returns null, deleteEntity does nothing, and all errors surface as
 * LogonException.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using Sylatro.Data;

namespace EntityDAO.His.PatientCase.Report_BaseData.DorreNo
{
    /// <summary>
    /// <p>文件名:InpatientWorkCaseReport.cs</p>
    /// <p>创建日期:2008-04-17</p>
    /// <p>备注:根据数据表InpatientWorkCaseReport自动生成</p>
    /// </summary>
	public class InpatientWorkCaseReportDAO : IEntityDAO
    {
        /// <summary>
        /// Assigned only by the second constructor; every method that touches the database needs
        /// it.
        /// </summary>
        private IDataAccess data;
        public InpatientWorkCaseReportDAO()
        { }

        public InpatientWorkCaseReportDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region IEntityDAO 成员

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Always null; FindRecordByOfficeId is the read path for this table.
            return null;
        }

        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct structData = new SqlStruct();
                // Every row of the table is inserted whatever its RowState, unlike updateEntity,
                // which sends only changed rows.
                structData.SqlString = "INSERT INTO R_INPATIENTWORKCASEREPORT(OFFICEID,REGISTERDATETIME,RUYUAN,SIWANG,SHIJIKAICHUANG,SHIJIYONGCHUANG,SHOUSHU,MAZUI,PEIRENSHU,WEIZHONG,OPERATOR)VALUES (@OFFICEID,@REGISTERDATETIME,@RUYUAN,@SIWANG,@SHIJIKAICHUANG,@SHIJIYONGCHUANG,@SHOUSHU,@MAZUI,@PEIRENSHU,@WEIZHONG,@OPERATOR)";
                // Each ParamField pairs a parameter with the same-named DataRow column it is read
                // from, so this order need not follow the column list in the statement.
                structData.ParamFields = new ParamField[]{
                                                         new ParamField("@OFFICEID","OFFICEID"),
														 new ParamField("@REGISTERDATETIME","REGISTERDATETIME"),
														 new ParamField("@OPERATOR","OPERATOR"),
                                                         new ParamField("@RUYUAN","RUYUAN"),
                                                         new ParamField("@SIWANG","SIWANG"),
                                                         new ParamField("@SHIJIKAICHUANG","SHIJIKAICHUANG"),
                                                         new ParamField("@SHIJIYONGCHUANG","SHIJIYONGCHUANG"),
                                                         new ParamField("@SHOUSHU","SHOUSHU"),
                                                         new ParamField("@MAZUI","MAZUI"),
                                                         new ParamField("@PEIRENSHU","PEIRENSHU"), 
                                                         new ParamField("@WEIZHONG","WEIZHONG")
                                                     };
                // entityData must contain this table name. Rows go one statement each, with no
                // affected-row check.
                foreach (DataRow dr in entityData.Tables["R_INPATIENTWORKCASEREPORT"].Rows)
                {
                    data.ExecuteNonQuery(dr, structData);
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
                SqlStruct structData = new SqlStruct();
                // GetChanges returns a copy holding only added, deleted and modified rows, so
                // unchanged rows are skipped and the caller's DataSet keeps its row states. It
                // returns null when nothing has changed, and the resulting error is rethrown as a
                // LogonException.
                foreach (DataRow dr in entityData.GetChanges().Tables["R_INPATIENTWORKCASEREPORT"].Rows)
                {
                    // One SqlStruct is reused for all rows; each case sets both its SQL and its
                    // parameter list before executing, so no setting carries over from the
                    // previous row.
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            structData.SqlString = "INSERT INTO R_INPATIENTWORKCASEREPORT(OFFICEID,REGISTERDATETIME,RUYUAN,SIWANG,SHIJIKAICHUANG,SHIJIYONGCHUANG,SHOUSHU,MAZUI,PEIRENSHU,WEIZHONG,OPERATOR)VALUES (@OFFICEID,@REGISTERDATETIME,@RUYUAN,@SIWANG,@SHIJIKAICHUANG,@SHIJIYONGCHUANG,@SHOUSHU,@MAZUI,@PEIRENSHU,@WEIZHONG,@OPERATOR)";
                        structData.ParamFields = new ParamField[]{
                                                         new ParamField("@OFFICEID","OFFICEID"),
														 new ParamField("@REGISTERDATETIME","REGISTERDATETIME"),
														 new ParamField("@OPERATOR","OPERATOR"),
                                                         new ParamField("@RUYUAN","RUYUAN"),
                                                         new ParamField("@SIWANG","SIWANG"),
                                                         new ParamField("@SHIJIKAICHUANG","SHIJIKAICHUANG"),
                                                         new ParamField("@SHIJIYONGCHUANG","SHIJIYONGCHUANG"),
                                                         new ParamField("@SHOUSHU","SHOUSHU"),
                                                         new ParamField("@MAZUI","MAZUI"),
                                                         new ParamField("@PEIRENSHU","PEIRENSHU"), 
                                                         new ParamField("@WEIZHONG","WEIZHONG")
                                                     };
                            int iAdd = data.ExecuteNonQuery(dr, structData);
                            // Zero affected rows counts as failure; the LogonException thrown here
                            // is caught below and wrapped again with the same message.
                            if (iAdd == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }
                            break;
                        case DataRowState.Deleted:
                            // A row is identified by OFFICEID plus REGISTERDATETIME, the same pair
                            // the UPDATE matches on.
                            structData.SqlString = "DELETE FROM R_INPATIENTWORKCASEREPORT WHERE OFFICEID=@OFFICEID AND REGISTERDATETIME=@REGISTERDATETIME";
                            structData.ParamFields = new ParamField[]{
                                                         new ParamField("@OFFICEID","OFFICEID"),
														 new ParamField("@REGISTERDATETIME","REGISTERDATETIME")};
                            // A deleted row's current values cannot be read, so the deletion is
                            // rejected on this copy to restore the original values, including the
                            // key columns the DELETE binds.
                            dr.RejectChanges();
                            // Unlike the insert and update cases, the affected count is not
                            // checked here.
                            data.ExecuteNonQuery(dr, structData);
                            break;
                        case DataRowState.Modified:
                            // The key columns appear only in the WHERE clause, so this statement
                            // never changes them.
                            structData.SqlString = "UPDATE R_INPATIENTWORKCASEREPORT SET RUYUAN = @RUYUAN,SIWANG = @SIWANG,SHIJIKAICHUANG = @SHIJIKAICHUANG,SHIJIYONGCHUANG=@SHIJIYONGCHUANG,SHOUSHU=@SHOUSHU,MAZUI=@MAZUI,PEIRENSHU=@PEIRENSHU,WEIZHONG=@WEIZHONG, OPERATOR=@OPERATOR WHERE OFFICEID=@OFFICEID AND REGISTERDATETIME=@REGISTERDATETIME ";
                            structData.ParamFields = new ParamField[]{
                                                         new ParamField("@OFFICEID","OFFICEID"),
														 new ParamField("@REGISTERDATETIME","REGISTERDATETIME"),
														 new ParamField("@OPERATOR","OPERATOR"),
                                                         new ParamField("@RUYUAN","RUYUAN"),
                                                         new ParamField("@SIWANG","SIWANG"),
                                                         new ParamField("@SHIJIKAICHUANG","SHIJIKAICHUANG"),
                                                         new ParamField("@SHIJIYONGCHUANG","SHIJIYONGCHUANG"),
                                                         new ParamField("@SHOUSHU","SHOUSHU"),
                                                         new ParamField("@MAZUI","MAZUI"),
                                                         new ParamField("@PEIRENSHU","PEIRENSHU"), 
                                                         new ParamField("@WEIZHONG","WEIZHONG")
                                                     };
                            int iUpdate = data.ExecuteNonQuery(dr, structData);
                            if (iUpdate == 0)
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

        public void deleteEntity(DataSet entityData)
        {
        }
        #endregion

        /// <summary>
        /// 根据科室编号和开始日期返回记录集
        /// 修改日期：2008-03-12
        /// </summary>
        /// <param name="officeID"></param>
        /// <param name="StartDate"></param>
        /// <returns></returns>
        public EntityData.His.PatientCase.Report_BaseData.DorreNo.InpatientWorkCaseReportData FindRecordByOfficeId(string officeID, DateTime StartDate)
        {
            // Matches the whole calendar month of StartDate for one office. A StartDate on the
            // 20th returns every row registered in that month, from its first day to its last,
            // whatever the day and time passed.
            try
            {
                string sql = string.Empty;
                QueryParameterCollection QueryParameters;
                EntityData.His.PatientCase.Report_BaseData.DorreNo.InpatientWorkCaseReportData dt = new EntityData.His.PatientCase.Report_BaseData.DorreNo.InpatientWorkCaseReportData();

                // DOCTOR is an empty literal column, so the result carries it alongside the
                // table's own columns and OFFICE from T_OFFICE.
                sql = @"SELECT RI.*,T.OFFICE,'' AS DOCTOR FROM R_INPATIENTWORKCASEREPORT AS RI,T_OFFICE T WHERE RI.OFFICEID = @OFFICEID  AND YEAR(RI.REGISTERDATETIME)= @StartYear and MONTH(RI.REGISTERDATETIME)= @StartMonth AND RI.OFFICEID = T.OFFICEID ";

                QueryParameters = new QueryParameterCollection(3);
                QueryParameters.Add("@OFFICEID", officeID);
                QueryParameters.Add("@StartYear", StartDate.Year);
                QueryParameters.Add("@StartMonth", StartDate.Month);


                // Fills the typed dataset under the table name that insertEntity and updateEntity
                // read, so a result can be edited and passed back to updateEntity.
                data.ExecuteDataset(sql, QueryParameters, dt, "R_INPATIENTWORKCASEREPORT"); 
                return dt;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
	}
}
