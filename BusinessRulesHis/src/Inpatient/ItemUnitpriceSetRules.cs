/*
 * Acts as a business layer over ItemUnitpriceSetDAO for item unit-price settings and fee-detail
 * reports. Every public method opens its own IDataAccess from DataAccessFactory, creates a DAO on
 * it, makes its calls, and closes the connection in finally. None of the methods starts a
 * transaction, and any error is rethrown as LogonException with the original as InnerException.
 * InhosDetailReporte and OuthosDetailReporte both call GetReporteInfo and flatten two of its
 * tables into one eight-column DataTable named mytable, with charges first and medicines after;
 * they differ only in which pair of source tables they read. The remaining methods pass their
 * arguments straight to the DAO and return its result.
 */
using System;
using System.Data;
using Sylatro.LoggingService;
namespace BusinessRules.His.Inpatient
{
    /// <summary>
    /// 考核项目设置
    /// </summary>
    public class ItemUnitpriceSetRules
    {
        private LogService log;

        /// <summary>
        /// The constructor calls LogService.Createinstance with the name HisServer, so a failure
        /// there surfaces when the object is built rather than in any data method.
        /// </summary>
        public ItemUnitpriceSetRules()
        {
            log = LogService.Createinstance("HisServer");
        }

        #region  添加实体InsertEntity
        /// <summary>
        /// 用entityData在数据库中添加相应的记录
        /// </summary>
        /// <param name="entityData">添加数据需要的数据集</param>

        public void InsertEntity(DataSet entityData)
        {
            // No SingleTransaction is begun here, unlike the write methods of
            // DoctorGroupMgrDetailRules, so this class issues no Commit or Rollback. The DAO's
            // InsertEntity runs on the open connection as is.
            Sylatro.Data.IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Inpatient.ItemUnitpriceSetDAO daos = new EntityDAO.His.Inpatient.ItemUnitpriceSetDAO(dataAccess);
                daos.InsertEntity(entityData);
            }
            catch (System.Exception ex)
            {
               
              // The error is wrapped as LogonException with the original kept as InnerException;
              // Close still runs in finally.
              throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }

        #endregion

        #region  更新实体UpdateEntity
        /// <summary>
        /// 用entityData更新数据库中相应的记录
        /// </summary>
        /// <param name="entityData">更新数据需要的数据集</param>

        public void UpdateEntity(DataSet entityData)
        {
            // Follows the same pattern as InsertEntity, calling the DAO's UpdateEntity, again
            // without a transaction.
            Sylatro.Data.IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Inpatient.ItemUnitpriceSetDAO daos = new EntityDAO.His.Inpatient.ItemUnitpriceSetDAO(dataAccess);
                daos.UpdateEntity(entityData);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }

        #endregion

        //查找数据表
        public DataSet FindItemInfo()
        {
            // Takes no filter and returns the DataSet exactly as the DAO builds it.
            Sylatro.Data.IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Inpatient.ItemUnitpriceSetDAO daos = new EntityDAO.His.Inpatient.ItemUnitpriceSetDAO(dataAccess);
                return daos.FindItemInfo();
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }


        //获得重报价数据
        public DataSet GetReporteInfo(string INHOSID, int INHOSTIMES, DateTime startetime, DateTime endtime, string CHARGEKINDID)
        {
            // Returns the raw DAO result. The two report methods below reshape this same call:
            // InhosDetailReporte reads its tables Chargeinfo and Medicineinfo, and
            // OuthosDetailReporte reads Chargeinfo1 and Medicineinfo1.
            Sylatro.Data.IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Inpatient.ItemUnitpriceSetDAO daos = new EntityDAO.His.Inpatient.ItemUnitpriceSetDAO(dataAccess);
                return daos.GetReporteInfo(INHOSID, INHOSTIMES, startetime, endtime, CHARGEKINDID);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }

        public DataSet FindDataByIhosID(string INHOSID, int INHOSTIMES)
        {
            // INHOSID and INHOSTIMES are forwarded unchanged, without validation.
            Sylatro.Data.IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Inpatient.ItemUnitpriceSetDAO daos = new EntityDAO.His.Inpatient.ItemUnitpriceSetDAO(dataAccess);
                return daos.FindDataByIhosID(INHOSID, INHOSTIMES);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }

        /// <summary>
        /// Only INHOSID is passed; the DAO's result is returned unchanged.
        /// </summary>
        public DataSet FindTimesByInhosID(string INHOSID)
        {
            Sylatro.Data.IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Inpatient.ItemUnitpriceSetDAO daos = new EntityDAO.His.Inpatient.ItemUnitpriceSetDAO(dataAccess);
                return daos.FindTimesByInhosID(INHOSID);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }

        public DataSet InhosDetailReporte(string INHOSID, int INHOSTIMES, DateTime startetime, DateTime endtime, string CHARGEKINDID)
        {
            Sylatro.Data.IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                // ds3R is the returned container and tableR its only table, named mytable. The
                // caller gets just this flattened table, not the source tables from
                // GetReporteInfo.
                DataSet ds3R = new DataSet();
                DataTable tableR = new DataTable("mytable");
                DataColumn Column;
                EntityDAO.His.Inpatient.ItemUnitpriceSetDAO daos = new EntityDAO.His.Inpatient.ItemUnitpriceSetDAO(dataAccess);

                // One DAO call supplies both source tables, using one set of arguments identical
                // to a direct GetReporteInfo call.
                DataSet dsR = daos.GetReporteInfo(INHOSID, INHOSTIMES, startetime, endtime, CHARGEKINDID);

                // The columns are added in the order the caller sees: 费用类别, 收费项目, 数量, 单价, 金额, 单位,
                // 医保单价, 自付金额. 数量 and 单价 are typed String, while 金额, 医保单价 and 自付金额 are Decimal, so
                // assigned values are converted to those types when set.
                Column = new DataColumn();
                Column.DataType = System.Type.GetType("System.String");
                Column.ColumnName = "费用类别";
                tableR.Columns.Add(Column);

                Column = new DataColumn();
                Column.DataType = System.Type.GetType("System.String");
                Column.ColumnName = "收费项目";
                tableR.Columns.Add(Column);

                Column = new DataColumn();
                Column.DataType = System.Type.GetType("System.String");
                Column.ColumnName = "数量";
                tableR.Columns.Add(Column);

                Column = new DataColumn();
                Column.DataType = System.Type.GetType("System.String");
                Column.ColumnName = "单价";
                tableR.Columns.Add(Column);

                // Because 金额 is Decimal, a MONEY value that cannot convert to decimal makes the
                // row assignment throw. That ends the report with a LogonException.
                Column = new DataColumn();
                Column.DataType = System.Type.GetType("System.Decimal");
                Column.ColumnName = "金额";
                tableR.Columns.Add(Column);

                Column = new DataColumn();
                Column.DataType = System.Type.GetType("System.String");
                Column.ColumnName = "单位";
                tableR.Columns.Add(Column);

                Column = new DataColumn();
                Column.DataType = System.Type.GetType("System.Decimal");
                Column.ColumnName = "医保单价";
                tableR.Columns.Add(Column);

                Column = new DataColumn();
                Column.DataType = System.Type.GetType("System.Decimal");
                Column.ColumnName = "自付金额";
                tableR.Columns.Add(Column);


                // DataSet.Tables returns null for an unknown name, so if the DAO result has no
                // Chargeinfo table this loop throws a NullReferenceException, which is rethrown as
                // LogonException. Charge rows are copied first, so they come before medicine rows
                // in the output.
                foreach (DataRow dr in dsR.Tables["Chargeinfo"].Rows)
                {
                    DataRow addnew = tableR.NewRow();
                    // Source columns are read by name. If the source table lacks SUMMARY,
                    // CHARGEITEM, AMOUNT, UNITPRICE, MONEY, UNIT or MEDICAREUNITPRICE, the indexer
                    // throws an ArgumentException.
                    addnew["费用类别"] = dr["SUMMARY"];
                    addnew["收费项目"] = dr["CHARGEITEM"];
                    addnew["数量"] = dr["AMOUNT"];
                    addnew["单价"] = dr["UNITPRICE"];
                    addnew["金额"] = dr["MONEY"];
                    addnew["单位"] = dr["UNIT"];
                    addnew["医保单价"] = dr["MEDICAREUNITPRICE"];


                    // NewRow only creates a detached row with the table's schema; the row becomes
                    // part of tableR only once Add is called.
                    tableR.Rows.Add(addnew);
                }

                // Medicine rows map LEECHDOMCLASS to 费用类别 and TRADENAME to 收费项目; the other five
                // source columns have the same names as in the charge rows. For example, 3
                // Chargeinfo rows and 2 Medicineinfo rows give a 5-row table, with charges in rows
                // 0 to 2 and medicines in rows 3 and 4.
                foreach (DataRow dr in dsR.Tables["Medicineinfo"].Rows)
                {
                    DataRow addnew = tableR.NewRow();
                    addnew["费用类别"] = dr["LEECHDOMCLASS"];
                    addnew["收费项目"] = dr["TRADENAME"];
                    addnew["数量"] = dr["AMOUNT"];
                    addnew["单价"] = dr["UNITPRICE"];
                    addnew["金额"] = dr["MONEY"];
                    addnew["单位"] = dr["UNIT"];
                    addnew["医保单价"] = dr["MEDICAREUNITPRICE"];
                    tableR.Rows.Add(addnew);
                }

                // If both source tables exist but are empty, the result is a DataSet holding an
                // eight-column mytable with no rows, not null.
                ds3R.Tables.Add(tableR);
                return ds3R;
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }

        //门诊
        public DataSet OuthosDetailReporte(string INHOSID, int INHOSTIMES, DateTime startetime, DateTime endtime, string CHARGEKINDID)
        {
            // Builds the table exactly as InhosDetailReporte does, including the same
            // GetReporteInfo call; only the source table names differ.
            Sylatro.Data.IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DataSet ds3R = new DataSet();
                DataTable tableR = new DataTable("mytable");
                DataColumn Column;
                EntityDAO.His.Inpatient.ItemUnitpriceSetDAO daos = new EntityDAO.His.Inpatient.ItemUnitpriceSetDAO(dataAccess);

                DataSet dsR = daos.GetReporteInfo(INHOSID, INHOSTIMES, startetime, endtime, CHARGEKINDID);

                Column = new DataColumn();
                Column.DataType = System.Type.GetType("System.String");
                Column.ColumnName = "费用类别";
                tableR.Columns.Add(Column);

                Column = new DataColumn();
                Column.DataType = System.Type.GetType("System.String");
                Column.ColumnName = "收费项目";
                tableR.Columns.Add(Column);

                Column = new DataColumn();
                Column.DataType = System.Type.GetType("System.String");
                Column.ColumnName = "数量";
                tableR.Columns.Add(Column);

                Column = new DataColumn();
                Column.DataType = System.Type.GetType("System.String");
                Column.ColumnName = "单价";
                tableR.Columns.Add(Column);

                Column = new DataColumn();
                Column.DataType = System.Type.GetType("System.Decimal");
                Column.ColumnName = "金额";
                tableR.Columns.Add(Column);

                Column = new DataColumn();
                Column.DataType = System.Type.GetType("System.String");
                Column.ColumnName = "单位";
                tableR.Columns.Add(Column);

                Column = new DataColumn();
                Column.DataType = System.Type.GetType("System.Decimal");
                Column.ColumnName = "医保单价";
                tableR.Columns.Add(Column);

                Column = new DataColumn();
                Column.DataType = System.Type.GetType("System.Decimal");
                Column.ColumnName = "自付金额";
                tableR.Columns.Add(Column);


                // This reads Chargeinfo1 instead of Chargeinfo. If the DAO result has no table by
                // that name, Tables returns null and the loop throws, which surfaces as
                // LogonException.
                foreach (DataRow dr in dsR.Tables["Chargeinfo1"].Rows)
                {
                    DataRow addnew = tableR.NewRow();
                    addnew["费用类别"] = dr["SUMMARY"];
                    addnew["收费项目"] = dr["CHARGEITEM"];
                    addnew["数量"] = dr["AMOUNT"];
                    addnew["单价"] = dr["UNITPRICE"];
                    addnew["金额"] = dr["MONEY"];
                    addnew["单位"] = dr["UNIT"];
                    addnew["医保单价"] = dr["MEDICAREUNITPRICE"];


                    tableR.Rows.Add(addnew);
                }

                // Medicineinfo1 rows follow the Chargeinfo1 rows, with the same LEECHDOMCLASS and
                // TRADENAME mapping as in InhosDetailReporte.
                foreach (DataRow dr in dsR.Tables["Medicineinfo1"].Rows)
                {
                    DataRow addnew = tableR.NewRow();
                    addnew["费用类别"] = dr["LEECHDOMCLASS"];
                    addnew["收费项目"] = dr["TRADENAME"];
                    addnew["数量"] = dr["AMOUNT"];
                    addnew["单价"] = dr["UNITPRICE"];
                    addnew["金额"] = dr["MONEY"];
                    addnew["单位"] = dr["UNIT"];
                    addnew["医保单价"] = dr["MEDICAREUNITPRICE"];
                    tableR.Rows.Add(addnew);
                }

                ds3R.Tables.Add(tableR);
                return ds3R;
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }

        /// <summary>
        /// FEETYPEID is the only input, and the DAO does all the work with no transaction started
        /// here. There is no return value, so success is signalled only by the absence of an
        /// exception.
        /// </summary>
        public void InsertAll(string FEETYPEID)
        {
            Sylatro.Data.IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                
                EntityDAO.His.Inpatient.ItemUnitpriceSetDAO daos = new EntityDAO.His.Inpatient.ItemUnitpriceSetDAO(dataAccess);
                daos.InsertAll(FEETYPEID);

            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }


        /// <summary>
        /// Passes FEETYPEID through and returns the DAO's DataSet unchanged.
        /// </summary>
        public DataSet SelectShowData(string FEETYPEID)
        {
            Sylatro.Data.IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Inpatient.ItemUnitpriceSetDAO daos = new EntityDAO.His.Inpatient.ItemUnitpriceSetDAO(dataAccess);
                return daos.SelectShowData(FEETYPEID);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }
    }
}
