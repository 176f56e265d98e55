/*
 * Business rules for the codex detail tables and for medical material entries, sitting between
 * callers and CodexChildDAO and CodexMainDAO. Every public method follows one pattern: create a
 * data access from DataAccessFactory, open it, make DAO calls, wrap any exception in
 * LogonException and close the connection in a finally block; most writes also run inside a
 * SingleTransaction that commits on success and rolls back in the catch. Insert paths first assign
 * numbers from MaxSerialNo, then pass each row through SetLeechdomPrice, which rounds prices to a
 * configured precision and raises non-positive results to a minimum step. The material paths also
 * build a matching main-table row for each detail row and write both tables on the same
 * connection. The class holds no fields, so calls share nothing but the database.
 */
#region

using System;
using System.Collections;
using System.Data;
using EntityDAO.His.Common;
using IBusinessRules.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework.Common;
using EntityData.His.Common;

#endregion

namespace BusinessRules.His.Common
{
    /// <summary>
    /// Stateless rules class: each call creates, opens and closes its own data access, so no method
    /// depends on an earlier call made on the same instance.
    /// </summary>
    public class CodexChildRules
    {
        /// <summary>
        /// 新增方剂
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            // Each call gets its own connection from the factory; every DAO built below is given
            // this same instance, so all of them share the transaction begun next.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction Tran = new SingleTransaction(dataAccess);

            Tran.Begin();

            try
            {
                // The detail DAO uses the already opened connection and does not open one of its
                // own.
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);
                string serialNo = "";
                string classId = "";
                string leechdomNo;
                // Only rows of the first table are examined; rows that are not Added are left
                // alone here but still reach the DAO insert below.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    // Only newly added rows get a generated detail number and price adjustment, so
                    // a DataSet with no Added rows reaches the DAO changed only by AcceptChanges.
                    if (row.RowState == DataRowState.Added)
                    {
                        // The parent number is trimmed, so surrounding whitespace does not end up
                        // inside the generated detail number.
                        leechdomNo = row["LEECHDOMNO"].ToString().Trim();

                        // The next serial is requested per parent number, on the same connection
                        // and so inside the open transaction; two Added rows with the same parent
                        // number each make their own call.
                        serialNo = MaxSerialNo.GetLeechdomMaxValue(leechdomNo, dataAccess);

                        // Serials are left-padded to at least two characters, e.g. "3" becomes
                        // "03", giving parent "0101" the detail number "010103"; PadLeft never
                        // shortens, so "123" stays three characters and the detail number grows by
                        // one.
                        serialNo = serialNo.PadLeft(2, '0');

                        // BeginEdit holds the field changes below as proposed values until EndEdit
                        // makes them current.
                        row.BeginEdit();

                        //方剂明细编码
                        row["LEECHDOMDETAILNO"] = leechdomNo + serialNo;

                        #region 计算药品的价格(批发、零售、采购、医保控制、医保支付等)

                        //定价

                        classId = new CodexMainDAO(dataAccess).FindAllByLeechdomNo(row["LEECHDOMNO"].ToString()).Tables[0].Rows[0]["LEECHDOMCLASS"].ToString();
                        // The parent class passed here was just read from the main table by this
                        // row's parent number and decides which precision setting SetLeechdomPrice
                        // reads; if no main row exists, Rows[0] throws, the transaction rolls back
                        // and the caller receives LogonException.
                        SetLeechdomPrice(row, classId, dataAccess);

                        // EndEdit makes the new detail number and prices the row's current values.
                        row.EndEdit();

                        #endregion
                    }
                }

                // AcceptChanges marks every row of the DataSet Unchanged after the loop, so the
                // DataSet handed to the DAO carries the generated numbers and adjusted prices as
                // both current and original values.
                entityData.AcceptChanges();
                //添加

                codexChildDAO.insertEntity(entityData);

                // Commit runs only after the DAO insert returns, so serial numbers, prices and
                // stored rows are kept or discarded together.
                Tran.Commit();
            }
            catch (Exception eLog)
            {
                //如果发生异常，则事务回滚
                Tran.Rollback();

                // The original exception becomes the inner exception and its message is reused, so
                // callers see LogonException for any failure, data errors included.
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                // Closing in finally runs on success and on failure; on success it follows Commit.
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 修改方剂
        /// </summary>
        /// <param name="entityData">方剂数据</param>
        public void updateEntity(DataSet entityData)
        {
            // Same connection and transaction pattern as insertEntity, but no numbers are
            // generated on update.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction Tran = new SingleTransaction(dataAccess);

            Tran.Begin();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);

                string classId = "";

                // Unlike insertEntity, every row of the first table is repriced whatever its
                // RowState.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {

                    // Holds the price changes as proposed values until EndEdit below.
                    row.BeginEdit();

                    #region 计算药品的价格(批发、零售、采购、医保控制、医保支付等)

                    //定价

                    classId = new CodexMainDAO(dataAccess).FindAllByLeechdomNo(row["LEECHDOMNO"].ToString()).Tables[0].Rows[0]["LEECHDOMCLASS"].ToString();
                    // The parent class is looked up per row from the main table, as on insert; the
                    // detail number is never changed here.
                    SetLeechdomPrice(row, classId, dataAccess);

                    // No AcceptChanges on this path, so the row states set by the caller are still
                    // in place when the DataSet reaches the DAO update.
                    row.EndEdit();

                    #endregion
                }
                //修改
                codexChildDAO.updateEntity(entityData);

                Tran.Commit();
            }
            catch (Exception eLog)
            {
                //如果发生异常，则事务回滚
                Tran.Rollback();

                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 删除方剂
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            // Deletion is left wholly to the DAO inside the transaction; no rows are checked or
            // changed here.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction Tran = new SingleTransaction(dataAccess);

            Tran.Begin();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);

                //删除

                codexChildDAO.deleteEntity(entityData);

                // Commit follows the DAO call directly; a failure there goes to the rollback in
                // the catch.
                Tran.Commit();
            }
            catch (Exception eLog)
            {
                //如果发生异常，则事务回滚
                Tran.Rollback();

                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 通过主键查询
        /// </summary>
        /// <param name="strKeyValue">主键ID</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Read-only, so no transaction is opened; the connection is still closed in finally.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);

                // The DataSet is obtained before the finally block closes the connection.
                return codexChildDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 通过主键查询
        /// </summary>
        /// <param name="KeyValue">主键ID</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // Overload taking a list of key values; the list is passed to the DAO unchanged, with
            // the same read pattern as the single-key form.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);

                // As with the single key, the result is obtained before the connection closes.
                return codexChildDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        /// 根据方剂明细表Id删除一条方剂
        /// </summary>
        /// <param name="LEECHDOMDETAILNO">方剂明细表Id</param>
        public void deleteEntity(string LEECHDOMDETAILNO)
        {
            // Removes one detail row by its number in its own transaction; unlike
            // DeleteMaterialEntity it does not touch the main table.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction Tran = new SingleTransaction(dataAccess);

            Tran.Begin();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);
                //删除方剂
                codexChildDAO.deleteEntity(LEECHDOMDETAILNO);

                // Commits the single delete; a failure rolls back and is rethrown as
                // LogonException.
                Tran.Commit();
            }
            catch (Exception eLog)
            {
                //如果发生异常，则事务回滚
                Tran.Rollback();

                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获取所有方剂信息
        /// </summary>
        /// <returns>方剂列表</returns>
        public DataSet FindAll()
        {
            // Read-only listing with the shared open, delegate and close pattern.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);

                return codexChildDAO.FindAll();
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 更新指定药物的医保类型。
        /// </summary>
        /// <param name="leechdomNo">药物编号。</param>
        /// <param name="medicareType">医保类型。</param>
        public void UpdateMedicare(string leechdomNo, string medicareType)
        {
            // This write has no SingleTransaction: the single DAO update is neither begun nor
            // committed here, and the catch only wraps the error.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);

                codexChildDAO.UpdateMedicare(leechdomNo, medicareType);
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// DataSet GetLeechdomSourceName()
        /// </summary>
        /// <returns></returns>
        public DataSet GetLeechdomSourceName()
        {
            // Lookup read with no transaction; the DAO result is returned as is.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                return new CodexChildDAO(dataAccess).GetLeechdomSourceName();
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// DataSet GetLeechdomToxicityType()
        /// </summary>
        /// <returns></returns>
        public DataSet GetLeechdomToxicityType()
        {
            // Same read pattern as GetLeechdomSourceName, delegating to a different DAO query.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                return new CodexChildDAO(dataAccess).GetLeechdomToxicityType();
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查找中药信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindSyyAllCodex()
        {
            // Read with no transaction; errors are wrapped in LogonException like every other
            // method.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                return new CodexChildDAO(dataAccess).FindSyyAllCodex();
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Material listing, read with no transaction on a connection that is closed in finally.
        /// </summary>
        public DataSet FindAllMaterialCodex()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                return new CodexChildDAO(dataAccess).FindAllMaterialCodex();
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 新增医材
        /// </summary>
        /// <param name="ds"></param>
        public void InsertMaterialEntity(DataSet ds)
        {
            // Public entry for adding materials: numbering, pricing and the two-table insert all
            // happen in BuildMaterialEntity inside the transaction begun here.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction Tran = new SingleTransaction(dataAccess);

            Tran.Begin();

            try
            {
                // The open data access is passed in, so BuildMaterialEntity's DAO calls share this
                // transaction.
                BuildMaterialEntity(dataAccess, ds);

                // Commits the detail and main inserts together; any failure in BuildMaterialEntity
                // rolls both back.
                Tran.Commit();
            }
            catch (Exception eLog)
            {
                //如果发生异常，则事务回滚
                Tran.Rollback();

                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Does the work for InsertMaterialEntity on a connection the caller owns: it neither
        /// begins, commits nor closes anything, so a caller using it directly must supply the
        /// transaction and close the connection.
        /// </summary>
        public void BuildMaterialEntity(IDataAccess data, DataSet ds)
        {
            // Both this DAO and the main DAO created at the end use the caller's data access.
            CodexChildDAO codexChildDAO = new CodexChildDAO(data);
            // Collects one main-table row per detail row; it is written only after the loop.
            CodexMainData codexMainData = new CodexMainData();
            DataRow dr;

            string leechdomNo;
            string serialNO;
            string materialCode;
            string materialClass;

            // Every row of the first table is treated as new; RowState is not checked on this
            // path.
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // The class number comes from MedicineClassRules, looked up by the row's
                // RECIPROCITY text, and is padded to two characters on the next line.
                materialClass = new MedicineClassRules().GetClassIdByMedicineclass(row["RECIPROCITY"].ToString());
                materialClass = materialClass.PadLeft(2, '0');
                // The parent number joins "04", the padded class, LeechdomUseID without its first
                // character, and DosageTypeID; class "3", use "A12" and dosage "5" give "0403125".
                // An empty LeechdomUseID makes Substring(1) throw, which rolls back the caller's
                // transaction.
                leechdomNo = "04" + materialClass + row["LeechdomUseID"].ToString().Substring(1) + row["DosageTypeID"].ToString();

                row.BeginEdit();

                // Serial for the newly built parent number, taken on the caller's connection.
                serialNO = MaxSerialNo.GetLeechdomMaxValue(leechdomNo, data);

                // Padded to at least two characters, as in insertEntity.
                serialNO = serialNO.PadLeft(2, '0');

                // With serial "1", parent "0403125" becomes LEECHDOMNO "040312501".
                row["LEECHDOMNO"] = leechdomNo + serialNO;
                // A second serial is drawn for the full LEECHDOMNO just built, so detail numbering
                // is counted under that parent; with serial "1" the detail number becomes
                // "04031250101".
                serialNO = MaxSerialNo.GetLeechdomMaxValue(row["LEECHDOMNO"].ToString(), data);

                serialNO = serialNO.PadLeft(2, '0');
                // row["LEECHDOMNO"] is typed object, and + with a string concatenates its string
                // form.
                row["LEECHDOMDETAILNO"] = row["LEECHDOMNO"] + serialNO;

                #region 计算药品的价格(批发、零售、采购、医保控制、医保支付等)
                // The literal passed here matches the first branch of SetLeechdomPrice, so
                // materials always use the material precision setting, whatever LeechdomClass the
                // row holds.
                SetLeechdomPrice(row, "医材", data);
                #endregion

                //如果是材料库的特殊低值医疗耗材
                if (row["RECIPROCITY"].ToString().IndexOf("特殊") > -1)
                {
                    // Runs only when RECIPROCITY contains the marker text tested above; the row's
                    // existing BARCODE becomes the prefix of the new one.
                    materialCode = row["BARCODE"].ToString();
                    // Serial counted per barcode prefix, taken on the caller's connection.
                    serialNO = EntityDAO.His.Storeroom.MaterialMaxIdDAO.GetMaxSerialNo(data, materialCode);
                    // Prefix, a dot and the serial padded to four characters: prefix "M12" with
                    // serial "7" gives "M12.0007".
                    serialNO = materialCode + "." + serialNO.PadLeft(4, '0');
                    // The generated value replaces the prefix, so the stored barcode no longer
                    // equals what the caller supplied.
                    row["BARCODE"] = serialNO;
                }


                // Ends the edit begun before numbering, making number, prices and barcode current
                // together.
                row.EndEdit();


                // The main row copies the detail row's generated LEECHDOMNO and descriptive
                // fields, so both tables share the new number.
                dr = codexMainData.Tables[0].NewRow();
                dr["LEECHDOMNO"] = row["LEECHDOMNO"].ToString();
                dr["LEECHDOMCHEMNAME"] = row["LEECHDOMCHEMNAME"];
                dr["CURRENCYNAME"] = row["CURRENCYNAME"];
                dr["LEECHDOMALIAS"] = row["LEECHDOMALIAS"];
                dr["SpellNo"] = row["SpellNo"];
                dr["CUSTOMNO"] = row["CUSTOMNO"];
                dr["LeechdomClass"] = row["LeechdomClass"];
                dr["LeechdomUse"] = row["LeechdomUse"];
                dr["DosageType"] = row["DosageType"];
                // STOPTIME is set to today's date with no time part, not copied from the detail
                // row.
                dr["STOPTIME"] = DateTime.Now.Date;
                dr["TOXICITY"] = row["TOXICITY"];
                dr["STORAGE"] = row["STORAGE"];
                dr["MANAGETYPE"] = row["MANAGETYPE"];
                dr["RECIPROCITY"] = row["RECIPROCITY"];
                // Added to the main DataSet, so its RowState is Added when the main DAO receives
                // it.
                codexMainData.Tables[0].Rows.Add(dr);

            }

            // 保存医材明细
            codexChildDAO.insertEntity(ds);

            // 保存医材总
            CodexMainDAO codexMainDAO = new CodexMainDAO(data);
            // Main rows are written after the detail rows, on the same connection; if either
            // insert throws, the caller's transaction rolls back both.
            codexMainDAO.insertEntity(codexMainData);
        }



        /// <summary>
        /// 修改医材
        /// </summary>
        /// <param name="ds"></param>
        public void UpdateMaterialEntity(DataSet ds)
        {
            // Transactional update of material detail and main rows; numbers are taken as given,
            // and only prices and the main row's STOPTIME are recomputed.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction Tran = new SingleTransaction(dataAccess);

            Tran.Begin();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);
                CodexMainData codexMainData = new CodexMainData();
                DataRow dr;

                // Every row of the first table is handled, whatever its RowState.
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    row.BeginEdit();

                    #region 计算药品的价格(批发、零售、采购、医保控制、医保支付等)

                    // Prices use the material precision, as on insert.
                    SetLeechdomPrice(row, "医材", dataAccess);

                    row.EndEdit();

                    #endregion


                    // Each main row is rebuilt from the detail row into a fresh DataSet with state
                    // Added; the main DAO's UpdateMaterialEntity receives these rather than rows
                    // loaded from the database.
                    dr = codexMainData.Tables[0].NewRow();
                    dr["LEECHDOMNO"] = row["LEECHDOMNO"].ToString();
                    dr["LEECHDOMCHEMNAME"] = row["LEECHDOMCHEMNAME"];
                    dr["CURRENCYNAME"] = row["CURRENCYNAME"];
                    dr["LEECHDOMALIAS"] = row["LEECHDOMALIAS"];
                    dr["SpellNo"] = row["SpellNo"];
                    dr["CUSTOMNO"] = row["CUSTOMNO"];
                    dr["LeechdomClass"] = row["LeechdomClass"];
                    dr["LeechdomUse"] = row["LeechdomUse"];
                    dr["DosageType"] = row["DosageType"];
                    // STOPTIME is reset to today's date on every update.
                    dr["STOPTIME"] = DateTime.Now.Date;
                    dr["TOXICITY"] = row["TOXICITY"];
                    dr["STORAGE"] = row["STORAGE"];
                    dr["MANAGETYPE"] = row["MANAGETYPE"];
                    dr["RECIPROCITY"] = row["RECIPROCITY"];
                    codexMainData.Tables[0].Rows.Add(dr);
                }

                // 更新医材明细
                codexChildDAO.UpdateMaterialEntity(ds);

                // 更新医材总
                CodexMainDAO codexMainDAO = new CodexMainDAO(dataAccess);
                // Detail rows are updated first, then main rows, both inside the same transaction.
                codexMainDAO.UpdateMaterialEntity(codexMainData);

                // Both updates are committed together; a failure in either rolls back both.
                Tran.Commit();
            }
            catch (Exception eLog)
            {
                //如果发生异常，则事务回滚
                Tran.Rollback();

                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        /// 设置药品的价格(批发、零售、采购、医保控制、医保支付等)
        /// </summary>
        /// <param name="row">药品行</param>
        /// <param name="leechdomclass">药品类型</param>
        private void SetLeechdomPrice(DataRow row, string leechdomclass, IDataAccess data)
        {
            // Number of decimal places for this row's prices, read from system configuration
            // below.
            int leechdomFloatAcount = 0;

            // Exact string comparison: only the material literal and the herbal literal pick their
            // own setting; any other class, including an empty one, falls through to the general
            // setting.
            if (leechdomclass == "医材")
            {
                // int.Parse throws if the configured value is missing or not an integer; the
                // exception propagates to the caller's catch, which rolls back.
                leechdomFloatAcount = int.Parse(new SystemConfigDAO(data).FindValueByTypeAndContext("药库系统", "医材价格保留几位小数"));
            }
            else if (leechdomclass == "中草药")
            {
                leechdomFloatAcount = int.Parse(new SystemConfigDAO(data).FindValueByTypeAndContext("药库系统", "中草药价格保留几位小数"));
            }
            else
            {
                // Default branch, used for every class other than the two literals above.
                leechdomFloatAcount = int.Parse(new SystemConfigDAO(data).FindValueByTypeAndContext("药库系统", "药品价格保留几位小数"));
            }

            // A null price becomes 0.01 before rounding; the test compares against DBNull.Value,
            // the single shared DBNull instance.
            row["RETAILPRICE"] = (row["RETAILPRICE"] == DBNull.Value) ? (decimal)0.01m : row["RETAILPRICE"];
            row["WHOLESALEPRICE"] = (row["WHOLESALEPRICE"] == DBNull.Value) ? (decimal)0.01m : row["WHOLESALEPRICE"];
            row["BUYPRICE"] = (row["BUYPRICE"] == DBNull.Value) ? (decimal)0.01m : row["BUYPRICE"];
            // The pack retail price gets the same null default but, unlike the other three, no
            // minimum below.
            row["PACKRETAILPRICE"] = (row["PACKRETAILPRICE"] == DBNull.Value) ? (decimal)0.01m : row["PACKRETAILPRICE"];

            // Each price is converted to decimal and rounded by DecimalRound.MyDecimalRound to the
            // configured number of places.
            decimal retailprice = DecimalRound.MyDecimalRound(Convert.ToDecimal(row["RETAILPRICE"]), leechdomFloatAcount);//零售价
            decimal wholesaleprice = DecimalRound.MyDecimalRound(Convert.ToDecimal(row["WHOLESALEPRICE"]), leechdomFloatAcount);//批发价
            decimal buyprice = DecimalRound.MyDecimalRound(Convert.ToDecimal(row["BUYPRICE"]), leechdomFloatAcount);//采购价
            decimal packretailprice = DecimalRound.MyDecimalRound(Convert.ToDecimal(row["PACKRETAILPRICE"]), leechdomFloatAcount);//拆零零售价

            // A price that is zero or negative after rounding, including one small enough to round
            // to zero, is replaced by the smallest positive step at that precision, e.g. 0.01 for
            // two places.
            if (retailprice <= 0.00m)
            {
                retailprice = createMinValue(leechdomFloatAcount);
            }

            // Same minimum rule for the wholesale price.
            if (wholesaleprice <= 0.00m)
            {
                wholesaleprice = createMinValue(leechdomFloatAcount);
            }

            // Same minimum rule for the buy price.
            if (buyprice <= 0.00m)
            {
                buyprice = createMinValue(leechdomFloatAcount);
            }

            // Writes back the rounded values; every caller in this class has the row inside
            // BeginEdit, so they stay proposed until EndEdit.
            row["RETAILPRICE"] = retailprice;
            row["WHOLESALEPRICE"] = wholesaleprice;
            row["BUYPRICE"] = buyprice;
            // The pack retail price is written rounded but may remain zero or negative.
            row["PACKRETAILPRICE"] = packretailprice;
        }

        /// <summary>
        /// Builds the smallest positive decimal with the given number of places as text and parses
        /// it: 2 gives "0.01", 4 gives "0.0001".
        /// </summary>
        private decimal createMinValue(int leechdomFloatAcount)
        {
            string value = "0.";
            // The loop adds places minus one zeros, so for 1 it adds none and returns 0.1; for 0
            // or a negative count it also returns 0.1.
            for (int i = 0; i < leechdomFloatAcount - 1; i++)
            {
                value += "0";
            }

            value += "1";
            return Convert.ToDecimal(value);
        }

        /// <summary>
        /// 删除医材
        /// </summary>
        /// <param name="leechdomDetallNO"></param>
        public void DeleteMaterialEntity(string leechdomDetallNO)
        {
            // Deletes one material: the detail row by its number, then the main row by the parent
            // number found from it, in one transaction.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction Tran = new SingleTransaction(dataAccess);

            Tran.Begin();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);

                //查询当前要删除的医材明细对象的医材id
                DataSet ds = codexChildDAO.FindAllByLEECHDOMDETAILNO(leechdomDetallNO);
                // The parent number comes from the first row of table "T_CODEX_DETAIL"; if the
                // detail number is unknown, Rows[0] throws, nothing is deleted and the caller gets
                // LogonException.
                string leechdomid = ds.Tables["T_CODEX_DETAIL"].Rows[0]["LEECHDOMNO"].ToString();

                //删除医材明细(先删除明细表的数据才不会违反约束性原则)
                codexChildDAO.deleteEntity(leechdomDetallNO);

                //删除医材总
                CodexMainDAO codexMainDAO = new CodexMainDAO(dataAccess);
                // The main row is deleted by the parent number read before the detail delete.
                codexMainDAO.deleteEntity(leechdomid);//删除医材总

                // Both deletes commit together or neither does.
                Tran.Commit();
            }
            catch (Exception eLog)
            {
                //如果发生异常，则事务回滚
                Tran.Rollback();

                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获取方剂列表
        /// </summary>
        /// <returns>方剂列表</returns>
        public DataSet FindAllCodex()
        {
            // Read-only listing; the no-argument form of FindAllCodex.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);

                return codexChildDAO.FindAllCodex();
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获取方剂列表
        /// </summary>
        /// <returns>方剂列表</returns>
        public DataSet FindAllCodexByZC()
        {
            // Separate DAO query from FindAllCodex, with the same read pattern.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);

                return codexChildDAO.FindAllCodexByZC();
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获取方剂列表
        /// </summary>
        /// <param name="condition">约束</param>
        /// <returns>方剂列表</returns>
        public DataSet FindAllCodex(string condition)
        {
            // The condition string is passed to the DAO unchanged; no checking or escaping happens
            // here.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);

                return codexChildDAO.FindAllCodex(condition);
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获取方剂列表
        /// </summary>
        /// <param name="LEECHDOMDETAILNO">方剂明细编码</param>
        /// <returns>方剂列表</returns>
        public DataSet FindAllByLEECHDOMDETAILNO(string LEECHDOMDETAILNO)
        {
            // Read by detail number; DeleteMaterialEntity and UpdateByKey use the same DAO query
            // to find a detail row's parent number.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);

                return codexChildDAO.FindAllByLEECHDOMDETAILNO(LEECHDOMDETAILNO);
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获取根据条码查询方剂列表
        /// </summary>
        /// <param name="barcode">条码</param>
        /// <returns>方剂列表</returns>
        public DataSet FindCodexByBarcode(string barcode)
        {
            // The barcode is passed through unchanged; material barcodes can carry the dotted
            // serial added by BuildMaterialEntity.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);

                return codexChildDAO.FindCodexByBarcode(barcode);
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获取医保ID
        /// </summary>
        /// <param name="LeechdomNo">药物编号</param>
        /// <returns>医保ID</returns>
        public string GetMedicareID(string LeechdomNo)
        {
            // Returns the DAO's string directly; the connection closes after the value is
            // obtained.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);

                return codexChildDAO.GetMedicareID(LeechdomNo);
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据方剂Id获取方剂列表
        /// </summary>
        /// <param name="LeechdomID">方剂ID</param>
        /// <returns></returns>
        public DataSet FindAllByLeechdomID(string LeechdomID)
        {
            // Read by id, no transaction.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);

                return codexChildDAO.FindAllByLeechdomID(LeechdomID);
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获取方剂列表
        /// </summary>
        /// <param name="LeechdomClass">药品类型</param>
        /// <returns>方剂列表</returns>
        public DataSet FindAllByLeechdomClass(string LeechdomClass)
        {
            // Filtered by class, the same kind of class value that SetLeechdomPrice matches
            // against its literals.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);

                return codexChildDAO.FindAllByLeechdomClass(LeechdomClass);
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获取方剂列表
        /// </summary>
        /// <param name="condition">约束</param>
        /// <returns>方剂列表</returns>
        public DataSet FindAllByLeechdomClass(string LeechdomClass, string condition)
        {
            // Class and condition both go to the DAO as given.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);

                return codexChildDAO.FindAllByLeechdomClass(LeechdomClass, condition);
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获取方剂列表
        /// </summary>
        /// <returns>方剂列表</returns>
        public DataSet FindCodexInfo()
        {
            // Read-only listing with the shared pattern.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);

                return codexChildDAO.FindCodexInfo();
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Takes a condition string; the overload further down takes a DataSet.
        /// </summary>
        public DataSet FindLeechdomInfo(string condition)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                return new CodexChildDAO(dataAccess).FindLeechdomInfo(condition);
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获取药房基药目录表
        /// </summary>
        /// <param name="PharmacyID">药房ID</param>
        /// <returns>药房基药目录表</returns>
        public DataSet FindPharmacyLeechdom(string PharmacyID, string LeechdomNo)
        {
            // Both ids are passed to the DAO unchanged.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);

                return codexChildDAO.FindPharmacyLeechdom(PharmacyID, LeechdomNo);
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获取成药基药
        /// </summary>
        /// <returns>方剂列表</returns>
        public DataSet FindAllYCCodex()
        {
            // No-argument form; the overload below adds a condition.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);

                return codexChildDAO.FindAllYCCodex();
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 获取成药基药
        /// </summary>
        /// <param name="condition">约束</param>
        /// <returns>方剂列表</returns>
        public DataSet FindAllYCCodex(string condition)
        {
            // Condition passed through unchanged.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);

                return codexChildDAO.FindAllYCCodex(condition);
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获取方剂明细表里最大的条码
        /// </summary>
        /// <returns></returns>
        public string GetBarcodeMaxno()
        {
            // Reads the current maximum serial for the detail table inside its own transaction,
            // committed before the value is returned.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction Tran = new SingleTransaction(dataAccess);
            Tran.Begin();
            try
            {
                // Serial left-padded to ten characters, so "123" becomes "0000000123"; longer
                // values come back unchanged.
                string maxno = MaxSerialNo.GetMaxSerialNo(dataAccess, "T_CODEX_DETAIL").PadLeft(10, '0');
                Tran.Commit();
                // Commit has already run, and finally closes the connection after this return
                // value is taken.
                return maxno;
            }
            catch (Exception eLog)
            {
                Tran.Rollback();
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 创建药剂名称和药剂是否核算科室的列表
        /// </summary>
        /// <returns></returns>
        public DataSet SelectCodexLeechdomclassAndIsaccount()
        {
            // Read-only, no transaction.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);

                return codexChildDAO.SelectCodexLeechdomclassAndIsaccount();
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Overload of FindLeechdomInfo taking a DataSet rather than a condition string; the
        /// DataSet goes to the DAO as is.
        /// </summary>
        public DataSet FindLeechdomInfo(DataSet dsGlassesInfo)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                return new CodexChildDAO(dataAccess).FindLeechdomInfo(dsGlassesInfo);
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 判断药品是是否使用过
        /// </summary>
        /// <param name="leechdomNo"></param>
        /// <returns></returns>
        public bool ExistsBuinessRecord(string leechdomNo)
        {
            // Read-only check with no transaction; the DAO's bool is returned directly.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                return new CodexChildDAO(dataAccess).ExistsBuinessRecord(leechdomNo);
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 判断药品是是否使用过
        /// </summary>
        /// <param name="leechdomNo"></param>
        /// <returns></returns>
        public bool ExistsBuinessRecordbByCodexLeechdom(string leechdomNo)
        {
            // Same pattern as ExistsBuinessRecord, calling a different DAO check.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                return new CodexChildDAO(dataAccess).ExistsBuinessRecordbByCodexLeechdom(leechdomNo);
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Material query filtered by storeroom id and condition string, both passed through
        /// unchanged.
        /// </summary>
        public DataSet FindMaterailCodexAllInfo(string storeroomId, string condition)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                CodexChildDAO daoMaterailCodex = new CodexChildDAO(dataAccess);
                return daoMaterailCodex.FindMaterailCodexAllInfo(storeroomId, condition);
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获取方剂列表
        /// </summary>
        /// <returns>方剂列表</returns>
        public DataSet FindAllCodex(string leechdomClass, string dosageType)
        {
            // Two-argument form of FindAllCodex, filtering by class and dosage type in the DAO.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);

                return codexChildDAO.FindAllCodex(leechdomClass, dosageType);
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询所有医材信息
        /// </summary>
        /// <returns>查询出所有的医材</returns>
        public DataSet FindAllMaterialInfo()
        {
            // Read-only listing of materials.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                return new CodexChildDAO(dataAccess).FindAllMaterialInfo();
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询商品名称
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllTradeName()
        {
            // Read-only listing, no transaction.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                return new CodexChildDAO(dataAccess).FindAllTradeName();
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 更新指定药物的医保定价。
        /// </summary>
        /// <param name="leechdomNo">药物编号。</param>
        /// <param name="medicareFixingPrice">医保定价。</param>
        public void UpdateMedicareFixingPrice(string leechdomNo, double medicareFixingPrice)
        {
            // Like UpdateMedicare, a single write with no transaction; the price is passed on as a
            // double.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);

                codexChildDAO.UpdateMedicareFixingPrice(leechdomNo, medicareFixingPrice);
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Condition passed through unchanged, read with no transaction.
        /// </summary>
        public DataSet FindAllPharmacyAllLeechdomInfo(string condition)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                CodexChildDAO daoMaterailCodex = new CodexChildDAO(dataAccess);
                return daoMaterailCodex.FindAllPharmacyAllLeechdomInfo(condition);
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 更新非医保类型。
        /// </summary>
        /// <param name="leechdomNo">药物编号。</param>
        /// <param name="nMedicareType">非医保类型。</param>
        public void UpdateNMedicare(string leechdomNo, string nMedicareType)
        {
            // Single write with no transaction, like the other medicare update methods.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);

                codexChildDAO.UpdateNMedicare(leechdomNo, nMedicareType);
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获取非医保类型列表。
        /// </summary>
        /// <returns>非医保类型列表。</returns>
        public DataSet FindAllCodexNbMedicareType()
        {
            // Read-only listing with the shared pattern.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);

                return codexChildDAO.FindAllCodexNbMedicareType();
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据科室ID获取成药基药
        /// </summary>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet FindAllYCCodexByOfficeID(string officeID, string keyValue)
        {
            // Office id and key value are passed to the DAO unchanged.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);

                return codexChildDAO.FindAllYCCodexByOfficeID(officeID, keyValue);
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查找药品明细
        /// </summary>
        /// <param name="LEECHDOMDETAILNO"></param>
        /// <returns></returns>
        public DataSet FindAllByLeechdomdetailID(string LEECHDOMDETAILNO)
        {
            // Read by detail number through a DAO method separate from FindAllByLEECHDOMDETAILNO.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);
                return codexChildDAO.FindAllByLeechdomdetailID(LEECHDOMDETAILNO);
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据leechdomdetailID修改药品 药剂明细
        /// </summary>
        /// <param name="keyValue">leechdomdetailID</param>
        /// <param name="values"></param>
        public void UpdateByKey(string keyValue, Hashtable values)
        {
            // Updates one detail row by its number with the caller's column values, then stamps
            // STOPTIME on its parent main row, in one transaction.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction Tran = new SingleTransaction(dataAccess);

            Tran.Begin();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);
                // The parent number is read before the detail update, so it is the stored value
                // from before any change that values might make.
                DataSet ds = codexChildDAO.FindAllByLEECHDOMDETAILNO(keyValue);
                // Rows[0] throws if no detail row matches keyValue, and the transaction rolls back
                // before anything is written.
                string leechdomno = ds.Tables["T_CODEX_DETAIL"].Rows[0]["LEECHDOMNO"].ToString();

                // DictionaryEntry is a struct, so the copy passed to the first UpdatebyKey is
                // unaffected when Key and Value are overwritten for the second call.
                DictionaryEntry de;
                de = new DictionaryEntry();
                de.Key = "LEECHDOMDETAILNO";
                de.Value = keyValue;
                // The caller's values are applied to the detail table, keyed by LEECHDOMDETAILNO.
                codexChildDAO.UpdatebyKey(de, values, "T_CODEX_DETAIL");

                // Reassigning the parameter replaces only the local reference; the caller's
                // Hashtable is not cleared or changed.
                values = new Hashtable();
                // STOPTIME is sent as text in the pattern year-month-day-hour.minute.second from
                // local time, unlike the material methods, which store a DateTime date.
                values.Add("STOPTIME", DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss"));

                // The same entry is reused with the parent key, read before the first update.
                de.Key = "LEECHDOMNO";
                de.Value = leechdomno;

                // Same DAO method, pointed at the main table and keyed by the parent number.
                codexChildDAO.UpdatebyKey(de, values, "T_CODEX");

                // Both updates commit together; a failure in either rolls back both.
                Tran.Commit();
            }
            catch (Exception eLog)
            {
                //如果发生异常，则事务回滚
                Tran.Rollback();

                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查找材料信息
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public DataSet FindMaterialInfo(string barCode)
        {
            // Read by barcode, no transaction.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);

                return codexChildDAO.FindMaterialInfo(barCode);
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获取方剂列表
        /// </summary>
        /// <param name="LEECHDOMNO">药物编号</param>
        /// <returns>方剂列表</returns>
        public DataSet FindAllByLEECHDOMNO(string LEECHDOMNO)
        {
            // Read by parent number; the connection closes after the DataSet is obtained.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                CodexChildDAO codexChildDAO = new CodexChildDAO(dataAccess);

                return codexChildDAO.FindAllByLEECHDOMNO(LEECHDOMNO);
            }
            catch (Exception eLog)
            {
                throw new LogonException(eLog.Message, eLog);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
