/*
 * Runs department stock-count work for the business layer by handing each request to
 * DeptInventoryDAO and, where needed, to OutStoreRoomDAO, DeptInventoryDetaillDAO and
 * AdjustStorageDAO. Each public method gets its own IDataAccess from DataAccessFactory, opens it,
 * and closes it in a finally block, so nothing is shared between calls. Methods that write wrap
 * the DAO calls in a SingleTransaction: they commit after the last call returns, and roll back
 * when anything inside the try throws. Read methods start no transaction, and several of them fill
 * package-unit and office-amount columns on the returned rows before handing them back. Any
 * exception raised inside a try is rethrown as LogonException, keeping the original message and
 * the original as its inner exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Storeroom;
using EntityData.His.Storeroom;
using Sylatro.Framework.Common;
using SystemFramework.NewCommon;
using System.Linq;
namespace BusinessRules.His.Storeroom
{
    /// <summary>
    /// The class has no fields. A caller can create an instance whenever it needs one and call its
    /// methods in any order, because each method sets up and releases its own data access.
    /// </summary>
    public class DeptInventoryRules
    {
        /// <summary>
        /// There is nothing to initialise, since all the state a call needs is built inside that
        /// call.
        /// </summary>
        public DeptInventoryRules()
        {
        }
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            // The DAO below is built on this same dataAccess object, so its SQL runs on the
            // connection that the SingleTransaction begun just after controls.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction stranInventory = new SingleTransaction(dataAccess);
            stranInventory.Begin();
            try
            {
                DeptInventoryDAO deptInventoryDAO = new DeptInventoryDAO(dataAccess);
                deptInventoryDAO.insertEntity(entityData);
                // Commit is reached only if insertEntity returned without throwing. The rows that
                // the DAO wrote through this connection are therefore committed together, or not
                // at all.
                stranInventory.Commit();
            }
            catch (Exception ex)
            {
                // Rollback runs before the rethrow, so the partial work is undone before the
                // caller sees the failure.
                stranInventory.Rollback();
                // The new exception keeps ex.Message and takes ex as its inner exception. A caller
                // can then catch one exception type for any failure in the DAO call or the commit.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // This runs on the commit path and on the rollback path alike, so the connection
                // opened above is released once the try has been entered.
                dataAccess.Close();
            }

        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            // Follows the same sequence as insertEntity: open, begin, DAO call, commit or roll
            // back, close. Only the DAO method differs.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction stranInventory = new SingleTransaction(dataAccess);
            stranInventory.Begin();
            try
            {
                DeptInventoryDAO deptInventoryDAO = new DeptInventoryDAO(dataAccess);
                deptInventoryDAO.updateEntity(entityData);
                stranInventory.Commit();
            }
            catch (Exception ex)
            {
                stranInventory.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 单行删除
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            // Follows the same transactional sequence as insertEntity and updateEntity, with the
            // DAO's deleteEntity doing the work.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction stranInventory = new SingleTransaction(dataAccess);
            stranInventory.Begin();
            try
            {
                DeptInventoryDAO deptInventoryDAO = new DeptInventoryDAO(dataAccess);
                deptInventoryDAO.deleteEntity(entityData);
                stranInventory.Commit();
            }
            catch (Exception ex)
            {
                stranInventory.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// Looks up by a single key without a transaction. The DataSet is filled before the finally
        /// block closes the connection, and a filled DataSet holds its rows in memory, so the
        /// returned data stays usable after Close.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DeptInventoryDAO deptInventoryDAO = new DeptInventoryDAO(dataAccess);
                return deptInventoryDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }

        }
        /// <summary>
        /// 复合主键查询
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // The compiler picks this overload when the argument is typed as ArrayList. The list
            // goes to the DAO unchanged, so its element order is whatever the caller built.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DeptInventoryDAO deptInventoryDAO = new DeptInventoryDAO(dataAccess);
                return deptInventoryDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }

        }
        /// <summary>
        /// 新增库存盘点
        /// </summary>
        /// <param name="InventoryDeptID">科室ID</param>
        /// <param name="OperatorID">操作员ID</param>
        public void AddNewInventory(string Type, string InventoryDeptID, string OperatorID)
        {

            // Type selects which DAO routine creates the new count for the department. All four
            // routines receive the same department and operator IDs and run inside one
            // transaction.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction stranInventory = new SingleTransaction(dataAccess);
            stranInventory.Begin();
            DeptInventoryDAO deptInventoryDAO = new DeptInventoryDAO(dataAccess);
            try
            {
                // The match is an exact, case-sensitive string comparison. A value that is not one
                // of the three literals, including null or an empty string, falls through to the
                // default branch.
                switch (Type)
                {
                    case "药库":
                        deptInventoryDAO.AddNewMedicStorageInventory(InventoryDeptID, OperatorID);
                        break;
                    case "二级库":
                        deptInventoryDAO.AddNewTwoStorageInventory(InventoryDeptID, OperatorID);
                        break;
                    case "药房":
                        deptInventoryDAO.AddNewCountStorageInventory(InventoryDeptID, OperatorID);
                        break;
                    default:
                        // Any unmatched Type ends here, so a misspelt "药房" creates a material
                        // count rather than raising an error.
                        deptInventoryDAO.AddNewMaterialCountStorageInventory(InventoryDeptID, OperatorID);
                        break;
                }

                // Only one of the four routines ran, so this commit covers just that routine's
                // writes.
                stranInventory.Commit();
            }
            catch (Exception ex)
            {
                stranInventory.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        /// <summary>
        /// 新增库存盘点全盘
        /// </summary>
        /// <param name="InventoryDeptID">科室ID</param>
        /// <param name="OperatorID">操作员ID</param>
        public void AddNewInventoryAll(string Type, string InventoryDeptID, string OperatorID)
        {

            // Uses the same dispatch as AddNewInventory, but calls the ...All routines. Unmatched
            // or null Type values again go to the material routine in the default branch.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction stranInventory = new SingleTransaction(dataAccess);
            stranInventory.Begin();
            DeptInventoryDAO deptInventoryDAO = new DeptInventoryDAO(dataAccess);
            try
            {
                switch (Type)
                {
                    case "药库":
                        deptInventoryDAO.AddNewMedicStorageInventoryAll(InventoryDeptID, OperatorID);
                        break;
                    case "二级库":
                        deptInventoryDAO.AddNewTwoStorageInventoryAll(InventoryDeptID, OperatorID);
                        break;
                    case "药房":
                        deptInventoryDAO.AddNewCountStorageInventoryAll(InventoryDeptID, OperatorID);
                        break;
                    default:
                        deptInventoryDAO.AddNewMaterialCountStorageInventoryAll(InventoryDeptID, OperatorID);
                        break;
                }
                // The commit happens after the chosen ...All routine returns, and the rollback in
                // the catch block undoes it if it threw.
                stranInventory.Commit();
            }
            catch (Exception ex)
            {
                stranInventory.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }

        }
        /// <summary>
        /// 查询未审核盘点信息表 
        /// </summary>
        /// <param name="InventoryDeptID">科室ID</param>
        /// <param name="InventoryDate">盘点日期</param>
        /// <returns></returns>
        public DataSet FindNotAuditInvertory(string InventoryDeptID, string InventoryDate)
        {
            // The empty instance is replaced by the DAO result two lines down. The cast there
            // throws InvalidCastException if the DAO returns a plain DataSet, and that failure is
            // wrapped like any other.
            DeptInventoryData info = new DeptInventoryData();
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DeptInventoryDAO deptInventoryDAO = new DeptInventoryDAO(dataAccess);
                info = (DeptInventoryData)deptInventoryDAO.FindNotAuditInvertory(InventoryDeptID, InventoryDate);
                //获取单位与包装之间的转换
                UnitToPack unit = new UnitToPack();

                // Office amounts for the whole department are fetched once, before the loop. Each
                // row then matches against this in-memory table instead of making another query
                // per item.
                OutStoreRoomDAO dao = new OutStoreRoomDAO(dataAccess);
                DataSet dsOffice = new DataSet();
                dsOffice = dao.GetOutOfficeAmount(InventoryDeptID);
                // The loop edits the DAO's first table in place and returns that same object. The
                // columns written here must already exist in that table, or the DataRow indexer
                // throws.
                foreach (DataRow row in info.Tables[0].Rows)
                {
                    // BeginEdit and EndEdit group the column writes, so the row's change events
                    // and constraint checks run once per row instead of once per column.
                    row.BeginEdit();
                    // CHANGERATIO and the stock quantity go through Convert.ToInt32. A DBNull
                    // value throws InvalidCastException. A decimal value is rounded to the nearest
                    // integer with ties to even, so 12.5 becomes 12 and 13.5 becomes 14, before
                    // GetPackAmount receives it.
                    row["PACKEXISTINGSTORAGE"] = unit.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["EXISTINGSTORAGE"]));
                    row["PACKFACTSTORAGE"] = unit.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["FACTSTORAGE"]));
                    // MINUSVALUE goes through Convert.ToDecimal instead, so a fractional
                    // difference reaches GetPackAmount without being rounded to an integer.
                    row["MINUSVALUEPACK"] = unit.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToDecimal(row["MINUSVALUE"]));
                    // Selects the office-amount rows whose LEECHDOMNO equals this row's
                    // LEECHDOMNO, using a DataTable.Select filter with the value placed between
                    // single quotes.
                    DataRow[] myrows = dsOffice.Tables[0].Select("LEECHDOMNO = '" + row["LEECHDOMNO"].ToString() + "'");
                    // When several rows match, only the first row's AMOUNT is copied.
                    if (myrows.Length > 0)
                    {
                        row["OFFICEAMOUNT"] = myrows[0]["AMOUNT"];
                    }
                    else
                    {
                        // When no row matches, OFFICEAMOUNT is set to 0, so the column always has
                        // a value after the loop.
                        row["OFFICEAMOUNT"] = 0;
                    }
                    row.EndEdit();
                }

                // The return value is computed before the finally block closes the connection. The
                // caller gets the annotated DeptInventoryData as a DataSet.
                return info;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 查询已审核盘点信息表 
        /// </summary>
        /// <param name="InventoryDeptID">科室ID</param>
        /// <param name="InventoryDate">盘点日期</param>
        /// <returns></returns>
        public DataSet FindAuditInvertory(string InventoryDeptID, string InventoryDate)
        {
            // Returns audited counts with the three package columns filled. Unlike
            // FindNotAuditInvertory and FindAuditInvertoryX, it does not look up OFFICEAMOUNT.
            DataSet ds = new DataSet();
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DeptInventoryDAO deptInventoryDAO = new DeptInventoryDAO(dataAccess);
                ds = deptInventoryDAO.FindAuditInvertory(InventoryDeptID, InventoryDate);
                //获取单位与包装之间的转换
                UnitToPack unit = new UnitToPack();
                // Applies the same per-row conversions as FindNotAuditInvertory, with the same
                // DBNull and rounding behaviour for the integer columns.
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    row.BeginEdit();
                    row["PACKEXISTINGSTORAGE"] = unit.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["EXISTINGSTORAGE"]));
                    row["PACKFACTSTORAGE"] = unit.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["FACTSTORAGE"]));
                    row["MINUSVALUEPACK"] = unit.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToDecimal(row["MINUSVALUE"]));
                    row.EndEdit();
                }
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询已审核盘点信息表 
        /// </summary>
        /// <param name="InventoryDeptID">科室ID</param>
        /// <param name="InventoryDate">盘点日期</param>
        /// <returns></returns>
        public DataSet FindAuditInvertoryX(string InventoryDeptID, string InventoryDate)
        {
            // Runs the same DAO query as FindAuditInvertory, then also fills OFFICEAMOUNT from
            // GetOutOfficeAmount, matching rows the way FindNotAuditInvertory does.
            DataSet ds = new DataSet();
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DeptInventoryDAO deptInventoryDAO = new DeptInventoryDAO(dataAccess);
                ds = deptInventoryDAO.FindAuditInvertory(InventoryDeptID, InventoryDate);
                //获取单位与包装之间的转换
                UnitToPack unit = new UnitToPack();

                OutStoreRoomDAO dao = new OutStoreRoomDAO(dataAccess);
                DataSet dsOffice = new DataSet();
                // Fetches the department's office amounts once, before the loop, and matches every
                // audited row against this one table.
                dsOffice = dao.GetOutOfficeAmount(InventoryDeptID);
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    row.BeginEdit();
                    row["PACKEXISTINGSTORAGE"] = unit.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["EXISTINGSTORAGE"]));
                    row["PACKFACTSTORAGE"] = unit.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["FACTSTORAGE"]));
                    row["MINUSVALUEPACK"] = unit.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToDecimal(row["MINUSVALUE"]));
                    // The first matching row supplies AMOUNT, and a row with no match gets 0.
                    DataRow[] myrows = dsOffice.Tables[0].Select("LEECHDOMNO = '" + row["LEECHDOMNO"].ToString() + "'");
                    if (myrows.Length > 0)
                    {
                        row["OFFICEAMOUNT"] = myrows[0]["AMOUNT"];
                    }
                    else
                    {
                        row["OFFICEAMOUNT"] = 0;
                    }
                    row.EndEdit();
                }

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询已审核盘点信息细表
        /// </summary>
        /// <param name="InventoryDeptID">科室ID</param>
        /// <param name="InventoryDate">盘点日期</param>
        /// <returns></returns>
        public DataSet FindAuditInvertoryDetail(string InventoryDeptID, string InventoryDate)
        {
            // Reads the audited detail rows through FindAuditInvertoryDetail and fills only the
            // three package columns. It leaves out the OFFICEAMOUNT lookup.
            DataSet ds = new DataSet();
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DeptInventoryDAO deptInventoryDAO = new DeptInventoryDAO(dataAccess);
                ds = deptInventoryDAO.FindAuditInvertoryDetail(InventoryDeptID, InventoryDate);
                //获取单位与包装之间的转换
                UnitToPack unit = new UnitToPack();
                // The detail table must carry CHANGERATIO, EXISTINGSTORAGE, FACTSTORAGE and
                // MINUSVALUE, plus the three target columns, for these writes to succeed.
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    row.BeginEdit();
                    row["PACKEXISTINGSTORAGE"] = unit.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["EXISTINGSTORAGE"]));
                    row["PACKFACTSTORAGE"] = unit.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["FACTSTORAGE"]));
                    row["MINUSVALUEPACK"] = unit.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToDecimal(row["MINUSVALUE"]));
                    row.EndEdit();
                }
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询已审核盘点信息细表
        /// </summary>
        /// <param name="InventoryDeptID">科室ID</param>
        /// <param name="InventoryDate">盘点日期</param>
        /// <returns></returns>
        public DataSet FindAuditInvertoryDetailX(string InventoryDeptID, string InventoryDate)
        {
            // Combines the detail query of FindAuditInvertoryDetail with the OFFICEAMOUNT fill
            // used by the other X method.
            DataSet ds = new DataSet();
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DeptInventoryDAO deptInventoryDAO = new DeptInventoryDAO(dataAccess);
                ds = deptInventoryDAO.FindAuditInvertoryDetail(InventoryDeptID, InventoryDate);
                //获取单位与包装之间的转换
                UnitToPack unit = new UnitToPack();

                OutStoreRoomDAO dao = new OutStoreRoomDAO(dataAccess);
                DataSet dsOffice = new DataSet();
                dsOffice = dao.GetOutOfficeAmount(InventoryDeptID);
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    row.BeginEdit();
                    row["PACKEXISTINGSTORAGE"] = unit.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["EXISTINGSTORAGE"]));
                    row["PACKFACTSTORAGE"] = unit.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["FACTSTORAGE"]));
                    row["MINUSVALUEPACK"] = unit.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToDecimal(row["MINUSVALUE"]));
                    // Matches on LEECHDOMNO and falls back to 0 when no office row matches,
                    // exactly as in FindAuditInvertoryX.
                    DataRow[] myrows = dsOffice.Tables[0].Select("LEECHDOMNO = '" + row["LEECHDOMNO"].ToString() + "'");
                    if (myrows.Length > 0)
                    {
                        row["OFFICEAMOUNT"] = myrows[0]["AMOUNT"];
                    }
                    else
                    {
                        row["OFFICEAMOUNT"] = 0;
                    }
                    row.EndEdit();
                }

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 需要调整存储信息数据集
        /// </summary>
        /// <param name="InventoryDeptID"></param>
        /// <param name="InventoryDate"></param>
        /// <returns></returns>
        public DataSet FindAdjustInvertory(string InventoryDeptID, string InventoryDate)
        {
            // Passes straight through to the DAO: no transaction, and no changes to the returned
            // rows.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DeptInventoryDAO deptInventoryDAO = new DeptInventoryDAO(dataAccess);
                return deptInventoryDAO.FindAdjustInvertory(InventoryDeptID, InventoryDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }



        /// <summary>
        /// 保存盘点信息
        /// </summary>
        /// <param name="entityData">盈亏库存信息集</param>
        public void UpdateInvertory(DeptInventoryData entityData)
        {
            // Saves the edited count in one transaction. This layer does no checking of entityData
            // before the DAO receives it.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction stranInventory = new SingleTransaction(dataAccess);
            stranInventory.Begin();
            try
            {
                DeptInventoryDAO deptInventoryDAO = new DeptInventoryDAO(dataAccess);
                deptInventoryDAO.UpdateInvertory(entityData);
                stranInventory.Commit();
            }
            catch (Exception ex)
            {
                stranInventory.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 审核盘点信息
        /// </summary>
        /// <param name="entityData"></param>
        public void AuditSaveInvertory(DeptInventoryData entityData)
        {
            // Saves the audit in its own transaction. Stock is not adjusted here;
            // AuditSaveInvertoryChangeStock does that.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction stranInventory = new SingleTransaction(dataAccess);
            stranInventory.Begin();
            try
            {
                DeptInventoryDAO deptInventoryDAO = new DeptInventoryDAO(dataAccess);
                deptInventoryDAO.AuditSaveInvertory(entityData);
                stranInventory.Commit();
            }
            catch (Exception ex)
            {
                stranInventory.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 直接调整库存审核盘点信息
        /// </summary>
        /// <param name="OfficeType"></param>
        /// <param name="entityData"></param>
        public void AuditSaveInvertoryChangeStock(string OfficeType, DeptInventoryData entityData)
        {
            // Runs the audit save, the detail read, the stock adjustment and the detail update on
            // one connection inside one transaction. A failure at any step therefore also rolls
            // back the audit saved first.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction stranInventory = new SingleTransaction(dataAccess);
            stranInventory.Begin();
            try
            {
                DeptInventoryDAO deptInventoryDAO = new DeptInventoryDAO(dataAccess);
                // The audit is written first, through the same DAO method that AuditSaveInvertory
                // uses.
                deptInventoryDAO.AuditSaveInvertory(entityData);

                DeptInventoryDetaillDAO d = new DeptInventoryDetaillDAO(dataAccess);
                // The empty list created here is replaced by the result of d.Get a few lines
                // below.
                EntityList<DeptInventoryDetaillData> entityDetailData = new EntityList<DeptInventoryDetaillData>();
                // The department and date come from the first row of the first table only, so
                // entityData must hold at least one row. An empty table throws
                // IndexOutOfRangeException, which rolls back the audit and is wrapped.
                String strInventoryDeptID = entityData.Tables[0].Rows[0]["INVENTORYDEPTID"].ToString();
                // The stored date text is parsed with Convert.ToDateTime under the current
                // culture, then rewritten in the fixed pattern yyyy-MM-dd-HH.mm.ss for the filter.
                // Text that cannot be parsed throws FormatException.
                String strInventoryDate = Convert.ToDateTime(entityData.Tables[0].Rows[0]["INVENTORYDATE"].ToString()).ToString("yyyy-MM-dd-HH.mm.ss");
                // Each single quote in the department ID is doubled, so an ID such as A'B becomes
                // A''B and stays one quoted literal. The date is already reduced to digits and
                // separators.
                string Selectstring = "INVENTORYDEPTID='" + strInventoryDeptID.Replace("'", "''") + "' AND INVENTORYDATE='" + strInventoryDate + "'";
                entityDetailData = d.Get(Selectstring);


                AdjustStorageDAO adjustStorageDAO = new AdjustStorageDAO(dataAccess);
                // FindAdjustMed receives the raw INVENTORYDATE text, not the reformatted string
                // used in the detail filter.
                DeptInventoryData deptInventoryData = (DeptInventoryData)adjustStorageDAO.FindAdjustMed(strInventoryDeptID, entityData.Tables[0].Rows[0]["INVENTORYDATE"].ToString());
                // The adjustment runs only when FindAdjustMed returned rows. With no rows the
                // switch is skipped, but the detail update below still runs.
                if (deptInventoryData.Tables[0].Rows.Count > 0)
                {
                    // "药库" and "二级库" each have their own handler. "药房" and every other value,
                    // including null, go to DealAdjustDrugstoreByInventory.
                    switch (OfficeType)
                    {
                        case "药库":
                            adjustStorageDAO.DealAdjustMedStorageByInventory(deptInventoryData, entityDetailData);
                            break;
                        case "二级库":
                            adjustStorageDAO.DealAdjustTwoStorageByInventory(deptInventoryData, entityDetailData);
                            break;
                        case "药房":
                            adjustStorageDAO.DealAdjustDrugstoreByInventory(deptInventoryData, entityDetailData);
                            break;
                        default:
                            adjustStorageDAO.DealAdjustDrugstoreByInventory(deptInventoryData, entityDetailData);
                            break;
                    }

                }
                // Receives the same list object that was passed to the adjust handler, and runs
                // inside the same transaction just before the commit.
                d.UpdateByInventory(entityDetailData);
                stranInventory.Commit();
            }
            catch (Exception ex)
            {
                stranInventory.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 删除盘点信息
        /// </summary>
        /// <param name="InventoryDeptID">科室ID</param>
        /// <param name="InventoryDate">盘点日期</param>
        public void DeleteInvertory(string InventoryDeptID, string InventoryDate)
        {
            // Deletes through DeptInventoryDAO only. DeleteInvertoryAll also removes the detail
            // rows.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction stranInventory = new SingleTransaction(dataAccess);
            stranInventory.Begin();
            try
            {
                DeptInventoryDAO deptInventoryDAO = new DeptInventoryDAO(dataAccess);
                deptInventoryDAO.DeleteInvertory(InventoryDeptID, InventoryDate);
                stranInventory.Commit();
            }
            catch (Exception ex)
            {
                stranInventory.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 删除盘点信息全部删除
        /// </summary>
        /// <param name="InventoryDeptID">科室ID</param>
        /// <param name="InventoryDate">盘点日期</param>
        public void DeleteInvertoryAll(string InventoryDeptID, string InventoryDate)
        {
            // Deletes the header and then the detail rows for the same department and date. Both
            // deletes share one transaction, so a failure in the detail delete also undoes the
            // header delete.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction stranInventory = new SingleTransaction(dataAccess);
            stranInventory.Begin();
            try
            {
                DeptInventoryDAO deptInventoryDAO = new DeptInventoryDAO(dataAccess);
                deptInventoryDAO.DeleteInvertory(InventoryDeptID, InventoryDate);
                DeptInventoryDetaillDAO detaildao = new DeptInventoryDetaillDAO(dataAccess);
                detaildao.DeleteInvertoryDetail(InventoryDeptID, InventoryDate);
                stranInventory.Commit();
            }
            catch (Exception ex)
            {
                stranInventory.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查找科室上次盘点日期
        /// </summary>
        /// <param name="InventoryDeptID">科室ID</param>
        public string GetEndInventoryDate(string InventoryDeptID)
        {
            // Returns the DAO's string as it is, without a transaction. Whatever the DAO yields
            // for a department with no count is passed on unchanged.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DeptInventoryDAO deptInventoryDAO = new DeptInventoryDAO(dataAccess);
                return deptInventoryDAO.GetEndInventoryDate(InventoryDeptID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 查找这次盘点日期是否和上次的一致
        /// </summary>
        /// <param name="InventoryDeptID">科室ID</param>
        /// <param name="InventoryDate">盘点日期</param>
        /// <returns></returns>
        public bool CheckEndInventory(string InventoryDeptID, string InventoryDate)
        {
            // Passes the DAO's true or false through unchanged. The comparison itself happens
            // inside DeptInventoryDAO.CheckEndInventory.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DeptInventoryDAO deptInventoryDAO = new DeptInventoryDAO(dataAccess);
                return deptInventoryDAO.CheckEndInventory(InventoryDeptID, InventoryDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 查询是否需要执行调整
        /// </summary>
        /// <param name="InventoryDeptID"></param>
        /// <param name="InventoryDate"></param>
        /// <returns></returns>
        public bool CheckInventoryAdjust(string InventoryDeptID, string InventoryDate)
        {
            // A read-only check with no transaction. Its result comes straight from the DAO.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DeptInventoryDAO deptInventoryDAO = new DeptInventoryDAO(dataAccess);
                return deptInventoryDAO.CheckInventoryAdjust(InventoryDeptID, InventoryDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 查询按科室分组的盘点信息
        /// </summary>
        /// <param name="officeID">科室ID</param>
        /// <returns></returns>
        public DataSet FindInventoryNo(string officeID)
        {
            // Returns the DAO's DataSet unchanged. Unlike the Find...Invertory methods, no columns
            // are added here.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DeptInventoryDAO deptInventoryDAO = new DeptInventoryDAO(dataAccess);
                return deptInventoryDAO.FindInventoryNo(officeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 查询药房药库盘点情况
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindInventoryInfo(string pharmacyId, string startTime, DateTime endTime)
        {
            // This overload takes endTime as a DateTime and startTime as a string. A call with a
            // string and two arguments picks one of the other overloads instead.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DeptInventoryDAO deptInventoryDAO = new DeptInventoryDAO(dataAccess);
                return deptInventoryDAO.FindInventoryInfo(pharmacyId, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 查询药房药库盘点情况
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindInventorySumInfo(string pharmacyId, string startTime, DateTime endTime)
        {
            // Has the same parameter shape as the DateTime overload of FindInventoryInfo, but
            // reads summary data through FindInventorySumInfo.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DeptInventoryDAO deptInventoryDAO = new DeptInventoryDAO(dataAccess);
                return deptInventoryDAO.FindInventorySumInfo(pharmacyId, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 查找未盘点药品
        /// </summary>
        /// <param name="pharmacyId">药房id</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">截止时间</param>
        /// <returns></returns>
        public DataSet GetUnInventory(string pharmacyId, string startTime, string endTime)
        {
            // Both times are strings here, unlike FindInventoryInfo and FindInventorySumInfo,
            // which take endTime as a DateTime.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DeptInventoryDAO deptInventoryDAO = new DeptInventoryDAO(dataAccess);
                return deptInventoryDAO.GetUnInventory(pharmacyId, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 查询药品盘点情况
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <param name="leechdomNo"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindInventoryInfo(string storeroomId, string leechdomNo, string startTime, string endTime)
        {
            // The compiler picks this overload for four string arguments. All four strings go to
            // the DAO unchanged.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DeptInventoryDAO deptInventoryDAO = new DeptInventoryDAO(dataAccess);
                return deptInventoryDAO.FindInventoryInfo(storeroomId, leechdomNo, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 查询盘点单
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <param name="adjustState"></param>
        /// <returns></returns>
        public DataSet FindInventoryInfo(string storeroomId, int adjustState)
        {
            // An int second argument selects this overload. For example, FindInventoryInfo(id, 1)
            // lands here, while FindInventoryInfo(id, "1") goes to the inventoryDate overload
            // below.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DeptInventoryDAO deptInventoryDAO = new DeptInventoryDAO(dataAccess);
                return deptInventoryDAO.FindInventoryInfo(storeroomId, adjustState);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 查询盘点单
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <param name="inventoryDate"></param>
        /// <returns></returns>
        public DataSet FindInventoryInfo(string storeroomId, string inventoryDate)
        {
            // A string second argument selects this overload, and the date text goes to the DAO
            // unparsed.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DeptInventoryDAO deptInventoryDAO = new DeptInventoryDAO(dataAccess);
                return deptInventoryDAO.FindInventoryInfo(storeroomId, inventoryDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
