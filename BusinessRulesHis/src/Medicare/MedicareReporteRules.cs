//========================================================================
// $File    : MedicareReporteRules.cs
// $Description:
//     MedicareReporteRules.cs类功能描述:医保年度报表
//========================================================================


using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System;
using System.Data;

namespace BusinessRules.His.Medicare
{
    /// <summary>
    /// Business-layer entry points for the yearly medicare report. Every public method follows the
    /// same pattern: it gets a fresh IDataAccess from the factory, opens it, builds a
    /// MedicareReporteDAO over that connection and closes the connection in a finally block. Any
    /// exception is rethrown as a LogonException. No state is kept between calls, so each call is
    /// independent and uses its own connection.
    /// </summary>
    public class MedicareReporteRules
    {
        /// <summary>
        /// Passes the person-type filter and the two dates straight to the DAO and returns its
        /// DataSet unchanged; how the filter and the date range are applied is decided inside the
        /// DAO.
        /// </summary>
        public DataSet GetPatienInfo(string PERSONTYPE,DateTime StarteTime,DateTime EndTime)
        {
            // Open is called before the try block, so if opening fails the exception reaches the
            // caller unwrapped and the finally block with Close never runs.
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            try
            {
                // The DAO is handed the already opened connection and runs its queries on it, so
                // it must be created after Open and used before the finally block closes the
                // connection.
                EntityDAO.His.Medicare.MedicareReporteDAO myDao = new EntityDAO.His.Medicare.MedicareReporteDAO(oda);
                // The return value is computed before the finally block runs, so the caller
                // receives the DataSet after the connection has already been closed.
                return myDao.GetPatienInfo(PERSONTYPE,StarteTime,EndTime);
            }
            catch (Exception theException)
            {
                // Every failure, including DAO and data errors, is rethrown as LogonException with
                // the original message and the original exception as the inner exception. A caller
                // that catches a more specific exception type will never see it here.
                throw new LogonException(theException.Message, theException);
            }
            finally
            {
                // Runs on both the success and the failure path, so the connection opened above is
                // released either way.
                oda.Close();
            }
        }

        #region FindPersontype
        /// <summary>
        /// 查找人员类别
        /// </summary>
        /// <returns></returns>
        public DataSet FindPersontype()
        {
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            try
            {
                EntityDAO.His.Medicare.MedicareReporteDAO myDao = new EntityDAO.His.Medicare.MedicareReporteDAO(oda);
                return myDao.FindPersontype();
            }
            catch (Exception theException)
            {
                throw new LogonException(theException.Message, theException);
            }
            finally
            {
                oda.Close();
            }
        }
        #endregion

        /// <summary>
        /// Builds the report table rather than returning raw query rows. A new table with 21 typed
        /// columns is defined. Each row of the DAO's GetPatienInfo result is copied into it field
        /// by field, and the personal share is computed per row. The caller gets a new DataSet
        /// holding only that table, with the columns in the order they are added below, not the
        /// order they are filled.
        /// </summary>
        public DataSet MedicareReporte(string PERSONTYPE,DateTime StarteTime,DateTime EndTime)
        {
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            try
            {
                EntityDAO.His.Medicare.MedicareReporteDAO myDao = new EntityDAO.His.Medicare.MedicareReporteDAO(oda);
                // The DataSet returned to the caller; it ends up holding exactly one table,
                // dtHead.
                DataSet dsHead = new DataSet();
                #region 数据资源表
                DataTable dtHead = new DataTable("mytable");	//此数据表格的名称，可以任取，用于DATASET查询，这里的意义不大
                DataColumn myDataColumn;

                myDataColumn = new DataColumn();
                // Each column gets a fixed type from Type.GetType. When a source value is assigned
                // to a typed column, DataRow converts it to that type and throws if it cannot, and
                // that error surfaces as a LogonException.
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "单位";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "人员类别";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                // Decimal money column; its value is read back later with Convert.ToDecimal to
                // compute the personal share.
                myDataColumn.DataType = System.Type.GetType("System.Decimal");
                myDataColumn.ColumnName = "统筹金额";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.Decimal");
                myDataColumn.ColumnName = "优惠金额";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "姓名";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "病种";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "性别";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                // Int32 column, so the source AGE value must be convertible to an integer. Text
                // such as "abc" makes the row assignment throw and aborts the whole report.
                myDataColumn.DataType = System.Type.GetType("System.Int32");
                myDataColumn.ColumnName = "年龄";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.Int32");
                myDataColumn.ColumnName = "本年度住院次数";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.Int32");
                myDataColumn.ColumnName = "住院天数";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "社区编号";
                dtHead.Columns.Add(myDataColumn);
                
                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "社区名称";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "家庭住址";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "身份证号";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "医保编号";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.Decimal");
                myDataColumn.ColumnName = "总花费";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.Decimal");
                myDataColumn.ColumnName = "本年度统筹累计";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.Decimal");
                myDataColumn.ColumnName = "个人自付金额";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "出院诊断";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                // DateTime columns receive ENTERHOSDATE and LEAVEHOSDATE, and those values must be
                // convertible to DateTime in the same way.
                myDataColumn.DataType = System.Type.GetType("System.DateTime");
                myDataColumn.ColumnName = "住院时间";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.DateTime");
                myDataColumn.ColumnName = "出院时间";
                dtHead.Columns.Add(myDataColumn);


                #endregion
                // Only the first table of the DAO result is read. If the DAO returns no table,
                // Tables[0] throws. Zero rows give an empty table that still has all 21 columns.
                DataSet dsData = myDao.GetPatienInfo(PERSONTYPE,StarteTime,EndTime);
                foreach (DataRow pp in dsData.Tables[0].Rows)
                {
                    DataRow newRow;
                    newRow = dtHead.NewRow();
                    // Each source column name must exist in the DAO result. A missing name makes
                    // the indexer throw, so renaming a column in the query breaks this mapping.
                    newRow["姓名"] = pp["PATIENTNAME"];
                    newRow["性别"] = pp["SEX"];
                    newRow["年龄"] = pp["AGE"];
                    newRow["单位"] = pp["WORKUNIT"];
                    newRow["社区编号"] = pp["C_COMMUNITYNUM"];
                    newRow["社区名称"] = pp["C_COMMUNITYNAME"];
                    newRow["病种"] = pp["SICKNESSNAME"];
                    // In this report the discharge diagnosis is filled from LEAVEHOSDIAGNOSEID,
                    // while the clinic report below fills it from OUTHOSDIAGNOSE.
                    newRow["出院诊断"] = pp["LEAVEHOSDIAGNOSEID"];
                    newRow["住院时间"] = pp["ENTERHOSDATE"];
                    newRow["出院时间"] = pp["LEAVEHOSDATE"];
                    newRow["总花费"] =pp["TOTALCONSUMEMONEY"];
                    newRow["统筹金额"] =pp["DISCOUNTPAY"];
                    // Derived from values already stored in this row, so it must stay after the
                    // two assignments above. For example, total 1200.50 minus pooled 800.00 gives
                    // 400.50. If either source is null, the cell holds DBNull and
                    // Convert.ToDecimal throws InvalidCastException, which ends the whole report.
                    newRow["个人自付金额"] = Convert.ToDecimal(newRow["总花费"]) - Convert.ToDecimal(newRow["统筹金额"]);
                    newRow["优惠金额"] = pp["PREPAY5"];
                    newRow["人员类别"] = pp["PERSONTYPE"];
                    newRow["本年度统筹累计"] = pp["MEDICARETOTAL"];
                    newRow["本年度住院次数"] = pp["MEDICAREINHOSNUMBER"];
                    newRow["身份证号"] = pp["IDENTITYCARD"];
                    newRow["医保编号"] = pp["MEDICARESAFETYID"];
                    newRow["家庭住址"] = pp["ADDRESS"];
                    newRow["住院天数"] = pp["INHOSDAYS"];
                    // NewRow only creates a detached row with the table's schema, so it becomes
                    // part of the table only when it is added here.
                    dtHead.Rows.Add(newRow);
                }
                // The table is attached after all rows are filled, and the DataSet holds only this
                // table.
                dsHead.Tables.Add(dtHead);
                return dsHead;
            }
            catch (Exception theException)
            {
                // Conversion, missing-column and DAO errors from anywhere above all arrive here
                // and are wrapped the same way as in the simpler methods.
                throw new LogonException(theException.Message, theException);
            }
            finally
            {
                oda.Close();
            }
        }

        /// <summary>
        /// Same structure as MedicareReporte, but it reads from the DAO's GetClinicPatienInfo and
        /// builds 29 columns. The extra columns include hospital number, unit code, department and
        /// prenatal check fee, plus four civil-servant amounts computed per row from the total,
        /// pooled and subsidy values.
        /// </summary>
        public DataSet ClinicMedicareReporte(string PERSONTYPE, DateTime StarteTime, DateTime EndTime)
        {
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            try
            {
                EntityDAO.His.Medicare.MedicareReporteDAO myDao = new EntityDAO.His.Medicare.MedicareReporteDAO(oda);
                DataSet dsHead = new DataSet();
                #region 数据资源表
                // The table name is the same as in MedicareReporte. This causes no clash because
                // each method puts its table into its own new DataSet.
                DataTable dtHead = new DataTable("mytable");	//此数据表格的名称，可以任取，用于DATASET查询，这里的意义不大
                DataColumn myDataColumn;

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "单位";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "单位编码";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "住院号";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "人员类别";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.Decimal");
                myDataColumn.ColumnName = "统筹金额";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.Decimal");
                myDataColumn.ColumnName = "优惠金额";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.Decimal");
                // Decimal subsidy column filled from PREPAY4; three of the derived civil-servant
                // amounts below subtract it, so a null source value makes those conversions throw.
                myDataColumn.ColumnName = "公务员补助";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "姓名";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "病种";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "性别";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.Int32");
                myDataColumn.ColumnName = "年龄";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.Int32");
                myDataColumn.ColumnName = "本年度住院次数";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.Int32");
                myDataColumn.ColumnName = "住院天数";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "社区编号";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "社区名称";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "家庭住址";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "科室";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "身份证号";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "医保编号";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.Decimal");
                myDataColumn.ColumnName = "总花费";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.Decimal");
                myDataColumn.ColumnName = "本年度统筹累计";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.Decimal");
                myDataColumn.ColumnName = "个人自付金额";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.Decimal");
                // Filled from TOTALASSISTANCE and only copied; it does not enter any of the
                // derived amounts.
                myDataColumn.ColumnName = "产前检查费";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.Decimal");
                myDataColumn.ColumnName = "公务员自付金额";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.Decimal");
                myDataColumn.ColumnName = "公务员统筹支付金额";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.Decimal");
                myDataColumn.ColumnName = "公务员个人支付金额";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "出院诊断";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.DateTime");
                myDataColumn.ColumnName = "住院时间";
                dtHead.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.DateTime");
                myDataColumn.ColumnName = "出院时间";
                dtHead.Columns.Add(myDataColumn);


                #endregion
                // Unlike the other report methods, this one calls GetClinicPatienInfo. The same
                // rules apply: only Tables[0] is read, and every source column named below must
                // exist in it.
                DataSet dsData = myDao.GetClinicPatienInfo(PERSONTYPE,StarteTime,EndTime);
                foreach (DataRow pp in dsData.Tables[0].Rows)
                {
                    DataRow newRow;
                    newRow = dtHead.NewRow();
                    newRow["姓名"] = pp["PATIENTNAME"];
                    newRow["性别"] = pp["SEX"];
                    newRow["住院号"] = pp["INHOSID"];
                    newRow["年龄"] = pp["AGE"];
                    newRow["单位"] = pp["WORKUNIT"];
                    // The unit code comes from DEPARTEID, alongside the unit name from WORKUNIT.
                    newRow["单位编码"] = pp["DEPARTEID"];
                    newRow["社区编号"] = pp["C_COMMUNITYNUM"];
                    newRow["社区名称"] = pp["C_COMMUNITYNAME"];
                    newRow["病种"] = pp["SICKNESSNAME"];
                    newRow["科室"] = pp["OFFICE"];
                    newRow["出院诊断"] = pp["OUTHOSDIAGNOSE"];
                    newRow["住院时间"] = pp["ENTERHOSDATE"];
                    newRow["出院时间"] = pp["LEAVEHOSDATE"];
                    newRow["总花费"] = pp["TOTALCONSUMEMONEY"];
                    newRow["统筹金额"] = pp["DISCOUNTPAY"];
                    newRow["产前检查费"] = pp["TOTALASSISTANCE"];
                    // Personal share equals total minus pooled, as in the other report; it must
                    // follow the assignments of both source values.
                    newRow["个人自付金额"] = Convert.ToDecimal(newRow["总花费"]) - Convert.ToDecimal(newRow["统筹金额"]);
                    // The subsidy must be stored before the next two lines, because both read it
                    // back from the row.
                    newRow["公务员补助"] = pp["PREPAY4"];
                    // Civil-servant pooled payment equals pooled amount minus subsidy. For
                    // example, with total 1000, pooled 700 and subsidy 100 this gives 600.
                    newRow["公务员统筹支付金额"] = Convert.ToDecimal(newRow["统筹金额"]) - Convert.ToDecimal(newRow["公务员补助"]);
                    // Depends on the value computed on the previous line, so the order of these
                    // lines matters. Continuing the example, 1000 minus 600 gives 400.
                    newRow["公务员个人支付金额"] = Convert.ToDecimal(newRow["总花费"]) - Convert.ToDecimal(newRow["公务员统筹支付金额"]);
                    // Uses the personal share from above minus the subsidy. Continuing the
                    // example, 300 minus 100 gives 200.
                    newRow["公务员自付金额"] = Convert.ToDecimal(newRow["个人自付金额"]) - Convert.ToDecimal(newRow["公务员补助"]);
                    newRow["优惠金额"] = pp["PREPAY5"];
                    newRow["人员类别"] = pp["PERSONTYPE"];
                    newRow["本年度统筹累计"] = pp["MEDICARETOTAL"];
                    newRow["本年度住院次数"] = pp["MEDICAREINHOSNUMBER"];
                    newRow["身份证号"] = pp["IDENTITYCARD"];
                    newRow["医保编号"] = pp["MEDICARESAFETYID"];
                    newRow["家庭住址"] = pp["ADDRESS"];
                    newRow["住院天数"] = pp["INHOSDAYS"];
                    // Adds the filled row; rows keep the order in which the DAO returned them.
                    dtHead.Rows.Add(newRow);
                }
                dsHead.Tables.Add(dtHead);
                // Returns a DataSet that holds only this table, and the finally block then closes
                // the connection.
                return dsHead;
            }
            catch (Exception theException)
            {
                throw new LogonException(theException.Message, theException);
            }
            finally
            {
                // Releases the connection whether the report was built or an exception was
                // rethrown.
                oda.Close();
            }
        }
    }
}
