/*
 * Business rules for storeroom receipts (入库单): numbering, inserting, updating, deleting and
 * auditing receipts, posting receipts pending an invoice, and many read-only pass-throughs to
 * InStoreRoomDAO and MedicStorageDAO. Most public methods open their own connection through
 * DataAccessFactory, close it in finally and rewrap any exception as LogonException. The writing
 * methods also begin a SingleTransaction and commit or roll back. The insert paths number the
 * receipt with GetMaxOperationNo. The insert and update paths compare each line with its catalogue
 * entry and stage a new catalogue variant, priced by SetLeechdomPrice and createMinValue, when
 * retail price or product area differ. The pending-invoice paths write a negated reversal and a
 * renumbered receipt, both tied back through HANGINSTORAGENO, and table 0 of each receipt set is
 * used as a one-row header with table 1 as its lines.
 */
using System;
using System.Data;
using System.Collections;
using EntityDAO.His.Common;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using Sylatro.Framework.Common;
using EntityData.His.Common;
using EntityDAO.His.Storeroom;
using MaxSerialNo = EntityDAO.His.Common.MaxSerialNo;
using EntityData.His.Storeroom;

namespace BusinessRules.His.Storeroom
{
   /// <summary>
   /// Holds no fields, so an instance keeps no state between calls. Every method works only on its
   /// arguments and on the connection it opens or is given.
   /// </summary>
   public class InStoreRoomRules
   {
       public InStoreRoomRules()
	   {
	   }
       /// <summary>
       /// 业务方法1：插入入库信息
       /// 实现功能：根据传入实体生成入库单号并插入入库信息
       /// </summary>
       /// <param name="entityData">实体</param>
       public void insertInStoreRoom(DataSet entityData)
       {
           // The connection is opened before the transaction and outside try. A failed Open
           // therefore reaches the caller without rollback and without the LogonException
           // wrapping. Once the connection is open, finally closes it on every path.
           IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
           data.Open();
           SingleTransaction trans = new SingleTransaction(data);
           trans.Begin();
           try 
           {
               string strOperationNo = "";

               InStoreRoomDAO dao = new InStoreRoomDAO(data);
               // Only row 0 of table 0 is stamped and numbered, so the header table is used as a
               // single row. Any further header rows are left untouched. The time comes from the
               // local clock of the process running this code.
               entityData.Tables[0].Rows[0]["INSTORAGETIME"] = System.DateTime.Now;
               // The number is drawn inside the transaction, so a rollback also discards the
               // counter read with it.
               strOperationNo = this.GetMaxOperationNo(data, entityData.Tables[0].Rows[0]["STOREROOMID"].ToString());
               // The generated number replaces any InStorageNo the caller sent. This method writes
               // the number into the header row only, never into the detail lines.
               entityData.Tables[0].Rows[0].BeginEdit();
               entityData.Tables[0].Rows[0]["InStorageNo"] = strOperationNo;
               entityData.Tables[0].Rows[0].EndEdit();
               // Variants are only derived when there are detail lines. A header with none is
               // still numbered and inserted.
               if (entityData.Tables[1].Rows.Count > 0)
               {
                   //数据更新处理将收费项不一致的数据信息新增一条收费不信息
                   CodexChildDAO leechdomDAO = new CodexChildDAO(data);
                   // leechdomData gathers the variants staged for this receipt. Its pending
                   // changes drive both the reuse check inside the loop and the single insert
                   // after it, so it is neither accepted nor cleared while the loop runs.
                   CodexChildData leechdomData = new CodexChildData();
                   SystemConfigDAO systemConfigDAO = new SystemConfigDAO(data);
                   CodexMainDAO leechdomMainDAO = new CodexMainDAO(data);
                   string cdClassName = "";
                   foreach (DataRow row in entityData.Tables[1].Rows)
                   {
                       DataSet dsOld = new DataSet();
                       dsOld.Clear();
                       // The line's LEECHDOMNO is passed to the detail-code lookup. The returned
                       // row's own LEECHDOMNO is then used as the base code, so a line is expected
                       // to carry a full variant code.
                       dsOld = leechdomDAO.FindAllByLEECHDOMDETAILNO(row["LEECHDOMNO"].ToString().Trim());
                       // Lines whose code has no catalogue entry are inserted unchanged, with no
                       // variant.
                       if (dsOld.Tables[0].Rows.Count == 0)
                       {
                           continue;
                       }
                       // When the lookup returns more than one row, only the first is used.
                       DataRow rowOld = dsOld.Tables[0].Rows[0];
                       // Only retail price and product area trigger a variant. A change in buy or
                       // wholesale price alone keeps the existing code.
                       if (Convert.ToDecimal(row["RETAILPRICE"]) != Convert.ToDecimal(rowOld["RETAILPRICE"]) ||
                           row["PRODUCTAREA"].ToString().Trim() != rowOld["PRODUCTAREA"].ToString().Trim())
                       {
                           // The base comes from the catalogue row and not from the line. A line
                           // that already points at a variant therefore gets a new suffix on the
                           // same base, not a longer code.
                           string LeechdomNo = rowOld["LEECHDOMNO"].ToString().Trim();
                           string LeechdomDetailAmount = string.Empty;
                           // The next suffix for this base code is padded to at least two digits.
                           // Example: base "A100" and suffix "3" give the variant "A10003".
                           LeechdomDetailAmount = MaxSerialNo.GetLeechdomMaxValue(LeechdomNo, data);
                           LeechdomDetailAmount = LeechdomDetailAmount.PadLeft(2, '0');
                           rowOld.BeginEdit();
                           // rowOld still belongs to dsOld and is only edited in memory. The
                           // variant reaches the database only through the ImportRow copy and the
                           // insert after the loop.
                           rowOld["LEECHDOMDETAILNO"] = LeechdomNo + LeechdomDetailAmount;
                           // The variant takes the line's product area. Its prices are set by
                           // SetLeechdomPrice below, which also rewrites the line's own prices and
                           // MONEY with the rounded values.
                           rowOld["PRODUCTAREA"] = row["PRODUCTAREA"];
                           rowOld["NMEDICARETYPE"] = rowOld["NMEDICARETYPE"];
                           //单价处理
                           cdClassName = leechdomMainDAO.FindAllByLeechdomNo(rowOld["LEECHDOMNO"].ToString()).Tables[0].Rows[0]["LEECHDOMCLASS"].ToString();
                           this.SetLeechdomPrice(rowOld, row, cdClassName, data);
                           rowOld.EndEdit();
                           DataRow[] drs = null;
                           
                           // isAvailable starts true, so the variant is staged unless a matching
                           // staged row turns up. drs stays null when nothing has been staged yet.
                           bool isAvailable = true;
                           // Guards against two lines in the same receipt creating the same
                           // variant twice. The lookup targets a variant already staged with the
                           // previous suffix, base + (suffix − 1), padded the same way, so
                           // suffix "03" looks for "A10002". When a
                           // staged row has the same base, area and retail price, no new row is
                           // imported and the line reuses that staged variant's code.
                           if (leechdomData.GetChanges() != null)
                           {
                               DataTable dt = leechdomData.Tables[0].GetChanges();
                               string strOk = "LEECHDOMDETAILNO='" + LeechdomNo +
                                             (Convert.ToInt32(LeechdomDetailAmount) - 1).ToString().PadLeft(2, '0') + "'";
                               // Select runs on the copy returned by GetChanges, so any match
                               // belongs to that copy. Only its values are read afterwards; it is
                               // never written.
                               drs = dt.Select(strOk);

                               if (drs == null || drs.Length <= 0)
                               {
                                   isAvailable = true;
                               }
                               else if (LeechdomNo == drs[0]["LEECHDOMNO"].ToString()
                                   && row["PRODUCTAREA"].ToString() == drs[0]["PRODUCTAREA"].ToString()
                                   && Convert.ToDecimal(rowOld["RETAILPRICE"]) == Convert.ToDecimal(drs[0]["RETAILPRICE"]))
                               {
                                   // A staged row with the previous suffix but a different area or
                                   // retail price leaves isAvailable true. This line's variant is
                                   // then staged alongside it.
                                   isAvailable = false;
                               }
                           }
                           // The first changed line of a receipt finds no pending changes and is
                           // staged without any lookup.
                           if (leechdomData.GetChanges() == null || isAvailable )
                           {
                               // ImportRow keeps the row state, and rowOld has just been edited.
                               // After the first import, GetChanges on leechdomData is therefore
                               // no longer null.
                               leechdomData.Tables[0].ImportRow(rowOld);
                           }
                          

                           // The line is first pointed at the newly numbered variant. It is then
                           // redirected to the reused variant when one matched.
                           row.BeginEdit();
                           row["LEECHDOMNO"] = LeechdomNo + LeechdomDetailAmount;

                           if (!isAvailable)
                           {
                               row["LEECHDOMNO"] = drs[0]["LEECHDOMDETAILNO"];
                           }

                           row.EndEdit();
                       }
                   }
                   // All staged variants are inserted in one call before the receipt, so the
                   // detail lines point at rows that exist by the time the receipt is written.
                   if (leechdomData.GetChanges() != null)
                   {
                       leechdomDAO.insertEntity(leechdomData);
                   }
               }
               // AcceptChanges runs before insertEntity. The DAO therefore receives rows in
               // Unchanged state, and its insert must not depend on row state.
               entityData.AcceptChanges();
               // insertEntity writes the header and its lines. If it fails, the variant rows
               // inserted just above are rolled back with it.
               dao.insertEntity(entityData);
               trans.Commit();
           }
           catch (Exception e)
           {
               trans.Rollback();
               // Every failure, including those from the DAO and from the catalogue lookups, is
               // rewrapped as LogonException. The new exception keeps the original message and
               // holds the original as its inner exception.
               throw new LogonException(e.Message, e);
           }
           finally
           {
               data.Close();
           }
       }

       /// <summary>
       /// 业务方法1：插入入库信息并审核
       /// 实现功能：根据传入实体生成入库单号，插入入库信息并审核入库
       /// </summary>
       /// <param name="entityData">实体</param>
       public void insertInStoreRoomZCToGZ(DataSet entityData)
       {
           // Gives insertListAndStorage a connection and transaction of its own, so the insert and
           // the audit after it commit or roll back as one unit.
           IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
           data.Open();
           SingleTransaction trans = new SingleTransaction(data);
           trans.Begin();
           try
           {
               insertListAndStorage(data, entityData);
               trans.Commit();
           }
           catch (Exception e)
           {
               trans.Rollback();
               throw new LogonException(e.Message, e);
           }
           finally
           {
               data.Close();
           }
       }

       /// <summary>
       /// Shared body for number assignment, catalogue variant creation, insert and audit. The
       /// caller owns the open connection and the transaction, and must commit or roll back.
       /// Nothing here catches exceptions.
       /// </summary>
       internal void insertListAndStorage(IDataAccess data, DataSet entityData)
       {
           string strOperationNo = "";

           InStoreRoomDAO dao = new InStoreRoomDAO(data);
           // Header stamping and numbering match insertInStoreRoom. Because data is the caller's
           // connection, the counter read joins the caller's transaction.
           entityData.Tables[0].Rows[0]["INSTORAGETIME"] = System.DateTime.Now;
           strOperationNo = this.GetMaxOperationNo(data, entityData.Tables[0].Rows[0]["STOREROOMID"].ToString());
           entityData.Tables[0].Rows[0].BeginEdit();
           entityData.Tables[0].Rows[0]["InStorageNo"] = strOperationNo;
           entityData.Tables[0].Rows[0].EndEdit();
           if (entityData.Tables[1].Rows.Count > 0)
           {
               //数据更新处理将收费项不一致的数据信息新增一条收费不信息
               CodexChildDAO leechdomDAO = new CodexChildDAO(data);
               // As in insertInStoreRoom, this set collects the variants staged for one receipt
               // and is inserted once after the loop.
               CodexChildData leechdomData = new CodexChildData();
               SystemConfigDAO systemConfigDAO = new SystemConfigDAO(data);
               CodexMainDAO leechdomMainDAO = new CodexMainDAO(data);
               string cdClassName = "";
               foreach (DataRow row in entityData.Tables[1].Rows)
               {
                   DataSet dsOld = new DataSet();
                   dsOld.Clear();
                   dsOld = leechdomDAO.FindAllByLEECHDOMDETAILNO(row["LEECHDOMNO"].ToString().Trim());
                   // A line whose code has no catalogue entry is skipped and inserted unchanged.
                   if (dsOld.Tables[0].Rows.Count == 0)
                   {
                       continue;
                   }
                   DataRow rowOld = dsOld.Tables[0].Rows[0];
                   // Only a change in retail price or product area creates a variant, the same
                   // trigger as in insertInStoreRoom.
                   if (Convert.ToDecimal(row["RETAILPRICE"]) != Convert.ToDecimal(rowOld["RETAILPRICE"]) ||
                       row["PRODUCTAREA"].ToString().Trim() != rowOld["PRODUCTAREA"].ToString().Trim())
                   {
                       string LeechdomNo = rowOld["LEECHDOMNO"].ToString().Trim();
                       string LeechdomDetailAmount = string.Empty;
                       LeechdomDetailAmount = MaxSerialNo.GetLeechdomMaxValue(LeechdomNo, data);
                       LeechdomDetailAmount = LeechdomDetailAmount.PadLeft(2, '0');
                       rowOld.BeginEdit();
                       rowOld["LEECHDOMDETAILNO"] = LeechdomNo + LeechdomDetailAmount;
                       rowOld["PRODUCTAREA"] = row["PRODUCTAREA"];
                       rowOld["NMEDICARETYPE"] = rowOld["NMEDICARETYPE"];
                       //单价处理
                       cdClassName = leechdomMainDAO.FindAllByLeechdomNo(rowOld["LEECHDOMNO"].ToString()).Tables[0].Rows[0]["LEECHDOMCLASS"].ToString();
                       this.SetLeechdomPrice(rowOld, row, cdClassName, data);

                       rowOld.EndEdit();
                       DataRow[] drs = null;

                       bool isAvailable = true;
                       if (leechdomData.GetChanges() != null)
                       {
                           DataTable dt = leechdomData.Tables[0].GetChanges();
                           string strOk = "LEECHDOMDETAILNO='" + LeechdomNo +
                                         (Convert.ToInt32(LeechdomDetailAmount) - 1).ToString() + "'";

                           drs = leechdomData.Tables[0].GetChanges().Select("LEECHDOMDETAILNO='" + LeechdomNo +
                                         (Convert.ToInt32(LeechdomDetailAmount) - 1).ToString() + "'");

                           if (drs == null || drs.Length <= 0)
                           {
                               isAvailable = true;
                           }
                           else if (LeechdomNo == drs[0]["LEECHDOMNO"].ToString()
                               && row["PRODUCTAREA"].ToString() == drs[0]["PRODUCTAREA"].ToString()
                               && Convert.ToDecimal(rowOld["RETAILPRICE"]) == Convert.ToDecimal(drs[0]["RETAILPRICE"]))
                           {
                               isAvailable = false;
                           }
                       }
                       if (leechdomData.GetChanges() == null || isAvailable)
                       {
                           leechdomData.Tables[0].ImportRow(rowOld);
                       }


                       row.BeginEdit();
                       row["LEECHDOMNO"] = LeechdomNo + LeechdomDetailAmount;

                       // When a staged match is reused, the line takes that row's detail code
                       // instead of its own new suffix. No row is staged for that new suffix.
                       if (!isAvailable)
                       {
                           row["LEECHDOMNO"] = drs[0]["LEECHDOMDETAILNO"];
                       }

                       row.EndEdit();
                   }
               }
               if (leechdomData.GetChanges() != null)
               {
                   leechdomDAO.insertEntity(leechdomData);
               }
           }
           // AcceptChanges commits the new number and the rewritten line codes before the DAO
           // insert, as in insertInStoreRoom. The DAO again receives Unchanged rows.
           entityData.AcceptChanges();
           dao.insertEntity(entityData);
           // The audit runs on the same data right after the insert, so the receipt is never left
           // inserted but unaudited.
           dao.InStoreRoomAuditing(entityData);
       }
       /// <summary>
       /// 业务方法2：单物资单库统计查询
       /// 实现功能：获得当前入库上报汇总表
       /// </summary>
	   /// <param name="StoreRoomID">当前账号所属药库</param>
	   /// <param name="StartTime">入库时间起始</param>
	   /// <param name="EndTime">入库时间终止</param>
       /// <param name="Mode">统计方式(0为药剂科入上级单位暨药剂科，1为药剂科入库)</param>
       /// <param name="MaterialFlag">true为物资，false为药品</param>
	   /// <returns></returns>
       public DataSet GetInStoreRoomDataGather(string StoreRoomID, DateTime StartTime, DateTime EndTime, int Mode, bool MaterialFlag)
       {
           // Read-only, so no transaction is begun. Open sits inside try here, so a failure to
           // open is rewrapped as LogonException like any other failure.
           IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

           try
           {
               data.Open();
               InStoreRoomDAO dao = new InStoreRoomDAO(data);
               // The int Mode overload passes its arguments through unchanged. A DataSet holds no
               // connection, so closing in finally leaves the returned rows usable.
               return dao.GetInStoreRoomDataGather(StoreRoomID,StartTime,EndTime,Mode,MaterialFlag);
           }
           catch (Exception e)
           {
               throw new LogonException(e.Message, e);
           }
           finally
           {
               data.Close();
           }
       }

       /// <summary>
       /// 业务方法2：单物资单库统计查询
       /// 实现功能：获得当前入库上报汇总表
       /// </summary>
       /// <param name="StoreRoomID">当前账号所属药库</param>
       /// <param name="StartTime">入库时间起始</param>
       /// <param name="EndTime">入库时间终止</param>
       /// <param name="Mode">统计方式</param>
       /// <param name="MaterialFlag">true为物资，false为药品</param>
       /// <returns></returns>
       public DataSet GetInStoreRoomDataGather(string StoreRoomID, DateTime StartTime, DateTime EndTime, string Mode, bool MaterialFlag)
       {
           IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

           try
           {
               data.Open();
               InStoreRoomDAO dao = new InStoreRoomDAO(data);
               // Same as the int overload, but passes Mode as a string to the DAO's string
               // overload.
               return dao.GetInStoreRoomDataGather(StoreRoomID, StartTime, EndTime, Mode, MaterialFlag);
           }
           catch (Exception e)
           {
               throw new LogonException(e.Message, e);
           }
           finally
           {
               data.Close();
           }
       }

       /// <summary>
       /// 业务方法3：单物资汇总统计查询
       /// 实现功能：获得当前单物资汇总统计数据
       /// </summary>
	   /// <param name="StoreRoomID">当前账号所属药库</param>
	   /// <param name="StartTime">入库时间起始</param>
	   /// <param name="EndTime">入库时间终止</param>
       /// <param name="Mode">统计方式(0为药剂科入上级单位暨药剂科，1为药剂科入库)</param>
	   /// <returns></returns>
       public DataSet GetLeechdomGather(string StoreRoomID, DateTime StartTime, DateTime EndTime, int Mode)
       {
           IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

           try
           {
               data.Open();
               InStoreRoomDAO dao = new InStoreRoomDAO(data);
               // Same read-only shape as the gather queries: Open inside try, no transaction,
               // Close in finally.
               return dao.GetLeechdomGather(StoreRoomID, StartTime, EndTime, Mode);
           }
           catch (Exception e)
           {
               throw new LogonException(e.Message, e);
           }
           finally
           {
               data.Close();
           }
       }

       /// <summary>
       /// Posts a receipt pending a supplier invoice. The existing receipt is marked with its own
       /// number as HANGINSTORAGENO. A reversal copy with negated amounts and money is inserted
       /// under a fresh number. The submitted receipt is then inserted under a second fresh number,
       /// linked to the original. Finally, price adjustments are booked for stock whose prices
       /// differ from the submitted lines.
       /// </summary>
       public void insertHangInStoreRoom(DataSet entityData)
       {
           ArrayList arrList = new ArrayList();
           DataSet dsInstoreMain;
           DataSet dsOfficeMain;
           DataSet dsAdjustPrice;
           IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
           data.Open();
           SingleTransaction trans = new SingleTransaction(data);
           trans.Begin();
           try
           {
               string strOperationNo = "";

               InStoreRoomDAO dao = new InStoreRoomDAO(data);
               InStoreRoomData dsAuto = new InStoreRoomData();
               // The stored receipt is reloaded by the number the caller sent. Until the new
               // receipt is built, only that number and STOREROOMID are read from the caller's
               // header, so the reversal reflects stored lines, not submitted ones.
               dsAuto = (InStoreRoomData)dao.FindByPrimaryKey(entityData.Tables[0].Rows[0]["INSTORAGENO"].ToString());
               // Rows[0] throws when no receipt has that number, which rolls back before anything
               // is written.
               DataRow rowMainAuto = dsAuto.Tables[0].Rows[0];
               string hangInStorageNo = string.Empty;
               hangInStorageNo = rowMainAuto["INSTORAGENO"].ToString();
               rowMainAuto.BeginEdit();
               // The original keeps its number here. It is saved before its in-memory number is
               // replaced for the reversal copy.
               rowMainAuto["HANGINSTORAGENO"] = hangInStorageNo;
               rowMainAuto.EndEdit();
               // The mark is written to the stored receipt first. dsAuto is then reused in memory
               // to build the reversal, so this update must come before the renumbering below.
               dao.updateEntity(dsAuto);

               // The storeroom used for numbering comes from the submitted header, not from the
               // stored receipt.
               strOperationNo = this.GetMaxOperationNo(data, entityData.Tables[0].Rows[0]["STOREROOMID"].ToString());
               rowMainAuto.BeginEdit();
               rowMainAuto["INSTORAGENO"] = strOperationNo;
               rowMainAuto.EndEdit();

               // Each stored line is moved under the reversal number and keeps its other fields.
               foreach (DataRow row in dsAuto.Tables[1].Rows)
               {
                   row.BeginEdit();
                   row["INSTORAGENO"] = strOperationNo;
                   // Negating AMOUNT and MONEY makes the copy cancel the original. AMOUNT is read
                   // as Int32, so fractional amounts throw.
                   row["AMOUNT"] = -(Convert.ToInt32(row["AMOUNT"]));
                   row["MONEY"] = -(Convert.ToDecimal(row["MONEY"]));
                   row.EndEdit();
               }
               // AcceptChanges runs before insertEntity, as in insertInStoreRoom, so the reversal
               // reaches the DAO as Unchanged rows.
               dsAuto.AcceptChanges();
               dao.insertEntity(dsAuto);
               // Copy takes both schema and data, so dsInstoreMain stays independent of any later
               // edit to dsAuto.
               dsInstoreMain = dsAuto.Copy();
               arrList.Add(dsInstoreMain);

               // A second number is drawn in the same transaction, so the reversal and the new
               // receipt get distinct numbers if the counter advances on each call.
               strOperationNo = this.GetMaxOperationNo(data, entityData.Tables[0].Rows[0]["STOREROOMID"].ToString());
               // The caller's header and lines become the new receipt. Its submitted line values,
               // not the stored ones, are what gets inserted here.
               DataRow rowMain = entityData.Tables[0].Rows[0];
               rowMain.BeginEdit();
               rowMain["INSTORAGENO"] = strOperationNo;
               // Both the reversal and the new receipt carry the original number in
               // HANGINSTORAGENO. The reversal got it at the first update and kept it through the
               // renumbering.
               rowMain["HANGINSTORAGENO"] = hangInStorageNo;
               rowMain["INSTORAGETIME"] = System.DateTime.Now;
               rowMain.EndEdit();
               entityData.AcceptChanges();
               dao.insertEntity(entityData);

               dsOfficeMain = entityData.Copy();
               arrList.Add(entityData);
               //将入库信息配置类型中所有的药品物资生成一条调价信息
               AdjustPriceData ad = new AdjustPriceData();
               // The adjustment compares stock against entityData's lines, which now hold the new
               // receipt's prices. It also draws a TJ number inside this transaction.
               ad = (AdjustPriceData)this.FillAdjustPriceData(entityData, data);
               // Adjustments are written only when at least one stock batch differs in price. Each
               // affected catalogue variant then takes the new buy, wholesale and retail prices.
               if (ad.Tables[1].Rows.Count != 0)
               {
                   AdjustPriceDAO adDao = new AdjustPriceDAO(data);
                   // The adjustment header and lines are inserted first. UpdataStorageMidst then
                   // receives the same data set, and all of this runs inside the transaction.
                   adDao.insertEntity(ad);
                   adDao.UpdataStorageMidst(ad);
                   CodexChildDAO cdDao = new CodexChildDAO(data);
                   CodexChildData cdData = null;
                   foreach (DataRow row in ad.Tables[1].Rows)
                   {
                       string LEECHDOMNO = row["LEECHDOMNO"].ToString();
                       // Looks the price row up by the detail code. An adjustment line whose code
                       // has no catalogue row throws when row 0 is read and rolls back everything.
                       cdData = (CodexChildData)cdDao.FindAllByLEECHDOMDETAILNO(LEECHDOMNO);
                       // A code that appears on several adjustment lines is looked up and updated
                       // once per line. The prices from the last such line are the ones that
                       // remain.
                       cdData.Tables[0].Rows[0]["BUYPRICE"] = row["NBUYPRICE"].ToString();
                       cdData.Tables[0].Rows[0]["WHOLESALEPRICE"] = row["NWHOLESALEPRICE"].ToString();
                       cdData.Tables[0].Rows[0]["RETAILPRICE"] = row["NRETAILPRICE"].ToString();
                       cdDao.updateEntity(cdData);
                   }
                   dsAdjustPrice = ad.Copy();
                   arrList.Add(dsAdjustPrice);
               }
               // One commit covers the mark, the reversal, the new receipt, the adjustment and the
               // catalogue price updates.
               trans.Commit();

               
           }
           catch (Exception e)
           {
               trans.Rollback();
               throw new LogonException(e.Message, e);
           }
           finally
           {
               data.Close();
           }
       }

       /// <summary>
       /// Variant of insertHangInStoreRoom that carries over only some lines, and returns the
       /// reversal data set followed by the new receipt. Lines already listed as not settled are
       /// dropped from the reversal. Lines not marked 正式入库 are dropped from both sets by position.
       /// </summary>
       public ArrayList insertHangInStoreRoomNew(DataSet entityData)
       {
           ArrayList arrList = new ArrayList();
           DataSet dsInstoreMain;
           DataSet dsOfficeMain;
           IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
           data.Open();
           SingleTransaction trans = new SingleTransaction(data);
           trans.Begin();
           try
           {
               string strOperationNo = "";

               InStoreRoomDAO dao = new InStoreRoomDAO(data);
               InStoreRoomData dsAuto = new InStoreRoomData();
               dsAuto = (InStoreRoomData)dao.FindByPrimaryKey(entityData.Tables[0].Rows[0]["INSTORAGENO"].ToString());
               // numI is the live line count during the first pruning pass. It is decremented with
               // each removal, so the loop bound follows the shrinking table.
               int numI = (int)dsAuto.Tables[1].Rows.Count;
               int numIFalse = 0;
               dsAuto.AcceptChanges();
               //弹出已存在的物品信息
               DataSet dsTem = dao.GetNoOfficialDataAccessStorage(entityData.Tables[0].Rows[0]["INSTORAGENO"].ToString());
               if (dsTem.Tables[0].Rows.Count != 0)
               {
                   // Removes each original line whose code matches the first column of an
                   // unsettled row. After RemoveAt, i is stepped back so the line that slid into
                   // the slot is checked next. The inner loop is left after a removal, so each
                   // line is removed at most once per pass.
                   for (int i = 0; i < numI; i++)
                   {
                       string ss = dsAuto.Tables[1].Rows[i]["LEECHDOMNO"].ToString();
                       for (int j = 0; j < dsTem.Tables[0].Rows.Count; j++)
                       {
                           if (dsTem.Tables[0].Rows[j][0].ToString().Equals(ss))
                           {
                               dsAuto.Tables[1].Rows.RemoveAt(i);
                               numI--;
                               i--;
                               break;
                           }
                       }
                   }
               }
               dsAuto.Tables[1].AcceptChanges();
               dsAuto.AcceptChanges();
               //end，弹出已存在的物品信息


               //去除正式药品信息
               for (int i = 0; i < entityData.Tables[1].Rows.Count; i++)
               {
                   // Positions come from entityData. The code assumes its line order matches
                   // dsAuto, each earlier removal shifting dsAuto by one, so i − numIFalse is the
                   // matching dsAuto index.
                   if (!(entityData.Tables[1].Rows[i]["INSTORAGEMODE"].ToString().Equals("正式入库")))
                   {
                       if (numIFalse != 0)
                       {
                           dsAuto.Tables[1].Rows.RemoveAt(i - numIFalse);
                       }
                       else
                       {
                           dsAuto.Tables[1].Rows.RemoveAt(i);
                       }
                       numIFalse++;
                   }
               }
               dsAuto.Tables[1].AcceptChanges();
               // numIcount is taken after both passes, while numI reflects only the first. The two
               // therefore differ exactly when the 正式入库 pass removed lines.
               int numIcount = dsAuto.Tables[1].Rows.Count;
               //end，去除正式药品信息

               DataRow rowMainAuto = dsAuto.Tables[0].Rows[0];
               string hangInStorageNo = string.Empty;
               hangInStorageNo = rowMainAuto["INSTORAGENO"].ToString();

               rowMainAuto.BeginEdit();    //设置保存挂帐表的流水号到老的流水号对应的再入库临时表记录中
               // The original is marked as pending only when no lines were removed above, that is,
               // when every line is carried over.
               if (numI == numIcount)
               {
                   rowMainAuto["HANGINSTORAGENO"] = hangInStorageNo;
               }
              
                rowMainAuto.EndEdit();

               // Stops with "请选择数据" when nothing is left to reverse, before any write.
               if (dsAuto.Tables[1].Rows.Count == 0)
               {
                   throw new Exception("请选择数据！"); 
               }
               // updateEntity gets the pruned lines. RemoveAt leaves no rows marked Deleted, so
               // the pruned lines cannot reach the DAO through this data set.
               dao.updateEntity(dsAuto);

               strOperationNo = this.GetMaxOperationNo(data, entityData.Tables[0].Rows[0]["STOREROOMID"].ToString());
               rowMainAuto.BeginEdit(); 
               rowMainAuto["INSTORAGENO"] = strOperationNo;
               // HANGINSTORAGENO is set again here, so the reversal carries the original number
               // even when the mark above was not set.
               rowMainAuto["HANGINSTORAGENO"] = hangInStorageNo;
               rowMainAuto.EndEdit();

               foreach (DataRow row in dsAuto.Tables[1].Rows)
               {
                   row.BeginEdit();
                   row["INSTORAGENO"] = strOperationNo;
                   // Amounts and money are negated as in insertHangInStoreRoom, but only for the
                   // lines left after pruning.
                   row["AMOUNT"] = -(Convert.ToInt32(row["AMOUNT"]));
                   row["MONEY"] = -(Convert.ToDecimal(row["MONEY"]));
                   row.EndEdit();
               }
               // Unlike insertHangInStoreRoom, no AcceptChanges runs between these edits and
               // insertEntity.
               dao.insertEntity(dsAuto);
               dsInstoreMain = dsAuto.Copy();
               arrList.Add(dsInstoreMain);

               strOperationNo = this.GetMaxOperationNo(data, entityData.Tables[0].Rows[0]["STOREROOMID"].ToString());
               DataRow rowMain = entityData.Tables[0].Rows[0];
               rowMain.BeginEdit();
               // The new receipt gets a second fresh number and the original number in
               // HANGINSTORAGENO, as in insertHangInStoreRoom.
               rowMain["INSTORAGENO"] = strOperationNo;
               rowMain["HANGINSTORAGENO"] = hangInStorageNo;
               rowMain["INSTORAGETIME"] = System.DateTime.Now;
               rowMain.EndEdit();
               // AcceptChanges runs before the lines are pruned, so the header edits are committed
               // in memory first.
               entityData.AcceptChanges();
               //去除挂帐药品信息
               int numInt = entityData.Tables[1].Rows.Count;
               int numIntFalse = 0;
               // This filter only affects the DefaultView. Rows are actually removed by the loop
               // below.
               entityData.Tables[1].DefaultView.RowFilter = "INSTORAGEMODE like '正式入库'";
                

               // Removes non-正式入库 lines in place and steps back so the shifted row is checked.
               // Both branches do the same thing.
               for (int i = 0; i < numInt; i++)
               {
                   if (!(entityData.Tables[1].Rows[i]["INSTORAGEMODE"].ToString().Equals("正式入库")))
                   {
                       if (numIntFalse != 0)
                       {
                           entityData.Tables[1].Rows.RemoveAt(i);
                       }
                       else
                       {
                           entityData.Tables[1].Rows.RemoveAt(i);
                       }
                       numIntFalse++;
                       numInt--;
                       i--;
                   }
               }
               entityData.Tables[1].AcceptChanges();
               //end，去除挂帐药品信息
               dao.insertEntity(entityData);

               dsOfficeMain = entityData.Copy();
               // The second element is entityData itself, not a copy, so later changes by the
               // caller show through the returned list.
               arrList.Add(entityData);
               trans.Commit();

               return arrList;

           }
           catch (Exception e)
           {
               trans.Rollback();
               throw new LogonException(e.Message, e);
           }
           finally
           {
               data.Close();
           }
       }

       /// <summary>
       /// Builds a pre-audited price adjustment numbered "TJ" plus an eight-digit counter. Example:
       /// counter "5" gives "TJ00000005". For each office returned for type 9, the stock of every
       /// line in entityData is scanned. Any batch whose buy, wholesale or retail price differs
       /// from the line gets an adjustment line recording old and new prices and the stock on hand.
       /// SMALLADJUSTNO numbers these lines 1, 2, 3… across all offices. Reading the counter
       /// happens inside the caller's transaction.
       /// </summary>
       public DataSet FillAdjustPriceData(DataSet entityData, IDataAccess data)
       {
           try
           {
               // dsMain is a typed adjustment set: table 0 takes the single header row and table 1
               // the per-batch lines.
               AdjustPriceData dsMain = new AdjustPriceData();
               dsMain.Clear();
               string strOperationNo = "";
               strOperationNo = OperationNo.GetMaxOperationNo(data, "TJ");
               strOperationNo = strOperationNo.PadLeft(8, '0');
               strOperationNo = "TJ" + strOperationNo;
               DataRow rowMain = dsMain.Tables[0].NewRow();
               rowMain["ADJUSTNO"] = strOperationNo;
               rowMain["FILENO"] = "挂帐调价";
               rowMain["FILEDATE"] = System.DateTime.Now;
               rowMain["INFORMDATE"] = System.DateTime.Now;
               // DEPARTMENTID is the receipt's storeroom, while each line's EFFECTDEPARTMENT is
               // the office whose stock was scanned.
               rowMain["DEPARTMENTID"] = entityData.Tables[0].Rows[0]["STOREROOMID"];
               rowMain["ADJUSTDATE"] = System.DateTime.Now;
               // The current operator is recorded as adjuster, storage manager and auditor.
               // OperatorID and OperatorName are read through the SysOperatorInfo type at the
               // moment of the call.
               rowMain["ADJUSTPERSONID"] = Sylatro.Framework.Common.SysOperatorInfo.OperatorID;
               rowMain["STORAGEMANAGER"] = Sylatro.Framework.Common.SysOperatorInfo.OperatorName;
               rowMain["ADJUSTTIME"] = System.DateTime.Now;
               rowMain["COMMENTARY"] = "挂帐调价";
               rowMain["AUDITPERSONID"] = Sylatro.Framework.Common.SysOperatorInfo.OperatorID;
               rowMain["AUDITTIME"] = System.DateTime.Now;
               rowMain["AUDITMARK"] = 1;
               dsMain.Tables[0].Rows.Add(rowMain);

               DataSet officeDs;
               OfficeDAO officeDAO = new OfficeDAO(data);
               // Office type 9 is passed as given. The OFFICETYPE text of each returned row then
               // picks the stock source in the switch.
               officeDs = (DataSet)officeDAO.QueryByOfficeType(9);
               MedicStorageProxy medic = new MedicStorageProxy(data);
               TwoStorageProxy two = new TwoStorageProxy(data);
               ListDrugStorageProxy list = new ListDrugStorageProxy(data);
               DataSet ds = null;
               string officeType = string.Empty;
               string LEECHDOMNO = string.Empty;
               string officeID = string.Empty;
               int SMALLADJUSTNO = 0;
               DataRow dtsAdj = null;
               // Offices come in query order and lines in data set order, and SMALLADJUSTNO
               // follows that order. The same inputs in a different order number the lines
               // differently.
               foreach (DataRow rowOffice in officeDs.Tables[0].Rows)           //医疗机构
               {
                   officeType = rowOffice["OFFICETYPE"].ToString();
                   // Each office type is read from a different stock source. Types other than the
                   // three listed are skipped.
                   switch (officeType)
                   {
                       case "药库":
                           foreach (DataRow rowEntity in entityData.Tables[1].Rows)  //设置调价信息对应的调价物资
                           {
                               LEECHDOMNO = rowEntity["LEECHDOMNO"].ToString().Trim();
                               officeID = rowOffice["OFFICEID"].ToString();
                               // Each returned stock row is one batch of this code held by the
                               // office. An office with no stock of the code adds no lines for it.
                               ds = (DataSet)medic.FindMedicStorage(officeID, LEECHDOMNO);
                               foreach (DataRow rowMedic in ds.Tables[0].Rows)          //设置库存物资信息
                               {
                                   // A batch is left out only when all three prices already match.
                                   if (Convert.ToDecimal(rowMedic["BUYPRICE"]) == Convert.ToDecimal(rowEntity["BUYPRICE"]) &&
                                       Convert.ToDecimal(rowMedic["WHOLESALEPRICE"]) == Convert.ToDecimal(rowEntity["WHOLESALEPRICE"]) &&
                                       Convert.ToDecimal(rowMedic["RETAILPRICE"]) == Convert.ToDecimal(rowEntity["RETAILPRICE"]))
                                   {
                                       continue;
                                   }
                                   // The counter advances only for batches that are kept, so the
                                   // line numbers have no gaps.
                                   SMALLADJUSTNO++;
                                   dtsAdj = dsMain.Tables[1].NewRow();
                                   dtsAdj["ADJUSTNO"] = strOperationNo;
                                   dtsAdj["SMALLADJUSTNO"] = SMALLADJUSTNO;
                                   dtsAdj["LEECHDOMNO"] = LEECHDOMNO;
                                   dtsAdj["BATCHSERIAL"] = rowMedic["BATCHSERIAL"];
                                   dtsAdj["BATCHNO"] = rowMedic["BATCHNO"];
                                   dtsAdj["OBUYPRICE"] = rowMedic["BUYPRICE"];
                                   dtsAdj["OWHOLESALEPRICE"] = rowMedic["WHOLESALEPRICE"];
                                   dtsAdj["ORETAILPRICE"] = rowMedic["RETAILPRICE"];
                                   dtsAdj["NBUYPRICE"] = rowEntity["BUYPRICE"];
                                   dtsAdj["NWHOLESALEPRICE"] = rowEntity["WHOLESALEPRICE"];
                                   dtsAdj["NRETAILPRICE"] = rowEntity["RETAILPRICE"];
                                   // STORAGE records the batch's AMOUNT on hand, and CHANGERATIO
                                   // is copied along with it.
                                   dtsAdj["STORAGE"] = rowMedic["AMOUNT"];
                                   dtsAdj["CHANGERATIO"] = rowMedic["CHANGERATIO"];
                                   dtsAdj["EFFECTDEPARTMENT"] = officeID;
                                   dsMain.Tables[1].Rows.Add(dtsAdj);
                               }
                           } 
                           break;
                       // Same as the 药库 branch, but stock is read through TwoStorageProxy.
                       case "二级库":
                           foreach (DataRow rowEntity in entityData.Tables[1].Rows)  //设置调价信息对应的调价物资
                           {
                               LEECHDOMNO = rowEntity["LEECHDOMNO"].ToString().Trim();
                               officeID = rowOffice["OFFICEID"].ToString();
                               ds = (DataSet)two.FindTwoStorage(officeID, LEECHDOMNO);
                               foreach (DataRow rowMedic in ds.Tables[0].Rows)          //设置库存物资信息
                               {
                                   if (Convert.ToDecimal(rowMedic["BUYPRICE"]) == Convert.ToDecimal(rowEntity["BUYPRICE"]) &&
                                       Convert.ToDecimal(rowMedic["WHOLESALEPRICE"]) == Convert.ToDecimal(rowEntity["WHOLESALEPRICE"]) &&
                                       Convert.ToDecimal(rowMedic["RETAILPRICE"]) == Convert.ToDecimal(rowEntity["RETAILPRICE"]))
                                   {
                                       continue;
                                   }
                                   SMALLADJUSTNO++;
                                   dtsAdj = dsMain.Tables[1].NewRow();
                                   dtsAdj["ADJUSTNO"] = strOperationNo;
                                   dtsAdj["SMALLADJUSTNO"] = SMALLADJUSTNO;
                                   dtsAdj["LEECHDOMNO"] = LEECHDOMNO;
                                   dtsAdj["BATCHSERIAL"] = rowMedic["BATCHSERIAL"];
                                   dtsAdj["BATCHNO"] = rowMedic["BATCHNO"];
                                   dtsAdj["OBUYPRICE"] = rowMedic["BUYPRICE"];
                                   dtsAdj["OWHOLESALEPRICE"] = rowMedic["WHOLESALEPRICE"];
                                   dtsAdj["ORETAILPRICE"] = rowMedic["RETAILPRICE"];
                                   dtsAdj["NBUYPRICE"] = rowEntity["BUYPRICE"];
                                   dtsAdj["NWHOLESALEPRICE"] = rowEntity["WHOLESALEPRICE"];
                                   dtsAdj["NRETAILPRICE"] = rowEntity["RETAILPRICE"];
                                   dtsAdj["STORAGE"] = rowMedic["AMOUNT"];
                                   dtsAdj["CHANGERATIO"] = rowMedic["CHANGERATIO"];
                                   dtsAdj["EFFECTDEPARTMENT"] = officeID;
                                   dsMain.Tables[1].Rows.Add(dtsAdj);
                               }
                           } 
                           break;
                       // Same again, with stock read through ListDrugStorageProxy.
                       case "药房":
                           foreach (DataRow rowEntity in entityData.Tables[1].Rows)  //设置调价信息对应的调价物资
                           {
                               LEECHDOMNO = rowEntity["LEECHDOMNO"].ToString().Trim();
                               officeID = rowOffice["OFFICEID"].ToString();
                               ds = (DataSet)list.FindListStorage(officeID, LEECHDOMNO);
                               foreach (DataRow rowMedic in ds.Tables[0].Rows)          //设置库存物资信息
                               {
                                   if (Convert.ToDecimal(rowMedic["BUYPRICE"]) == Convert.ToDecimal(rowEntity["BUYPRICE"]) &&
                                       Convert.ToDecimal(rowMedic["WHOLESALEPRICE"]) == Convert.ToDecimal(rowEntity["WHOLESALEPRICE"]) &&
                                       Convert.ToDecimal(rowMedic["RETAILPRICE"]) == Convert.ToDecimal(rowEntity["RETAILPRICE"]))
                                   {
                                       continue;
                                   }
                                   SMALLADJUSTNO++;
                                   dtsAdj = dsMain.Tables[1].NewRow();
                                   dtsAdj["ADJUSTNO"] = strOperationNo;
                                   dtsAdj["SMALLADJUSTNO"] = SMALLADJUSTNO;
                                   dtsAdj["LEECHDOMNO"] = LEECHDOMNO;
                                   dtsAdj["BATCHSERIAL"] = rowMedic["BATCHSERIAL"];
                                   dtsAdj["BATCHNO"] = rowMedic["BATCHNO"];
                                   dtsAdj["OBUYPRICE"] = rowMedic["BUYPRICE"];
                                   dtsAdj["OWHOLESALEPRICE"] = rowMedic["WHOLESALEPRICE"];
                                   dtsAdj["ORETAILPRICE"]  = rowMedic["RETAILPRICE"];
                                   dtsAdj["NBUYPRICE"] = rowEntity["BUYPRICE"];
                                   dtsAdj["NWHOLESALEPRICE"] = rowEntity["WHOLESALEPRICE"];
                                   dtsAdj["NRETAILPRICE"] = rowEntity["RETAILPRICE"];
                                   dtsAdj["STORAGE"] = rowMedic["AMOUNT"];
                                   dtsAdj["CHANGERATIO"] = rowMedic["CHANGERATIO"];
                                   dtsAdj["EFFECTDEPARTMENT"] = officeID;
                                   dsMain.Tables[1].Rows.Add(dtsAdj);
                               }
                           } 
                           break;
                       default:break;
                   }

               }

               // When no batch differs, the header row is still returned with an empty line table,
               // and the TJ number has already been drawn. insertHangInStoreRoom checks Tables[1]
               // before writing.
               return dsMain;
               

           }
           catch (Exception ex)
          {
               // Failures are rewrapped here but not rolled back, because the connection and
               // transaction belong to the caller.
               throw new LogonException(ex.Message, ex);
          }
       }
       /// <summary>
       /// 业务方法9：装入指定实体
       /// 实现功能：根据传入主键装入指定实体
       /// </summary>
       /// <param name="strKeyValue">入库单号</param>
       /// <returns>实体集合</returns>
       public DataSet FindByPrimaryKey(string strKeyValue)
       {
           IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
           data.Open();
           try
           {
               DataSet ds = null;
               InStoreRoomDAO dao = new InStoreRoomDAO(data);
               UnitToPack utp = new UnitToPack();
               // The DAO result is cast to DataSet. Its table 1 holds the lines that are pruned
               // below.
               ds = (DataSet)dao.FindByPrimaryKey(strKeyValue);
               //获取未结算物资数量
               DataSet dsTemp = dao.GetNoOfficialDataAccessStorage(strKeyValue);
               int numI = ds.Tables[1].Rows.Count;
               // Committing the loaded state first lets RemoveAt and the final AcceptChanges leave
               // a clean data set with no pending deletions.
               ds.AcceptChanges();
               if (dsTemp.Tables[0].Rows.Count != 0)
               {
                   // Example: with lines A, B and C where B is unsettled, B is removed at i = 1. i
                   // drops to 0, the loop steps back to 1, and C, which slid into that slot, is
                   // checked next.
                   for (int i = 0; i < numI; i++)
                   {
                       string ss = ds.Tables[1].Rows[i]["LEECHDOMNO"].ToString();
                       for (int j = 0; j < dsTemp.Tables[0].Rows.Count; j++)
                       {
                           if (dsTemp.Tables[0].Rows[j][0].ToString().Equals(ss))
                           {
                               ds.Tables[1].Rows.RemoveAt(i);
                               numI--;
                               i--;
                               break;
                           }
                       }
                   }
               }
               ds.Tables[1].AcceptChanges();
               //end

               foreach (DataRow row in ds.Tables[1].Rows)
               {
                   row.BeginEdit();
                   // PACKAMOUNT is recomputed from CHANGERATIO and AMOUNT through UnitToPack. Both
                   // values go through Convert.ToInt32, so a DBNull in either throws and the whole
                   // load fails.
                   row["PACKAMOUNT"] = utp.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["AMOUNT"]));
                   // Math.Round without a mode rounds ties to even: 2.345 gives 2.34 and 2.355
                   // gives 2.36.
                   row["MONEY"] = Math.Round(Convert.ToDecimal(row["MONEY"]), 2);

                   row.EndEdit();
               }
               return ds;
           }
           catch (Exception e)
           {
               throw new LogonException(e.Message, e);
           }
           finally
           {
               data.Close();
           }
       }

       /// <summary>
       /// 业务方法9：装入指定实体
       /// 实现功能：根据传入主键装入指定实体
       /// </summary>
       /// <param name="strKeyValue">主键</param>
       /// <returns>实体集合</returns>
       public DataSet FindBySmallstorageno(object strKeyValue)
       {
           IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
           data.Open();
           try
           {
               DataSet ds = null;
               InStoreRoomDAO dao = new InStoreRoomDAO(data);
               UnitToPack utp = new UnitToPack();
               // The key is passed to the DAO as an object, unchanged. Unlike FindByPrimaryKey, no
               // unsettled lines are pruned here.
               ds = (DataSet)dao.FindBySmallstorageno(strKeyValue);
               foreach (DataRow row in ds.Tables[1].Rows)
               {
                   row.BeginEdit();
                   row["PACKAMOUNT"] = utp.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["AMOUNT"]));
                   // BUYPRICE is divided by CHANGERATIO, then multiplied by AMOUNT. Example:
                   // BUYPRICE 12, CHANGERATIO 10 and AMOUNT 25 give 1.2 × 25 = 30. The result is
                   // not rounded, and a CHANGERATIO of 0 throws DivideByZeroException.
                   row["BUYMONEY"] = (Convert.ToDecimal(row["BUYPRICE"]) / Convert.ToInt32(row["CHANGERATIO"])) * Convert.ToInt32(row["AMOUNT"]);

                   row.EndEdit();
               }
               return ds;
           }
           catch (Exception e)
           {
               throw new LogonException(e.Message, e);
           }
           finally
           {
               data.Close();
           }
       }

       /// <summary>
        /// 业务方法3：更新指定实体
        /// 实现功能：根据传入实体更新指定实体
       /// </summary>
        /// <param name="ds">实体</param>
      	public void updateInStoreRoom(DataSet ds)
      	{

            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                InStoreRoomDAO dao = new InStoreRoomDAO(data);
                // The audit mark is looked up by number rather than read from ds, so the stored
                // state decides whether the edit is allowed.
                string InStoreState = dao.FindAuditStateMark(ds.Tables[0].Rows[0]["INSTORAGENO"].ToString());
                if (InStoreState == "1")
                {
                    // This exception is caught below and wrapped in another LogonException with
                    // the same message.
                    throw new LogonException("该入库单已审核,不能修改!");
                }

                //数据更新处理将收费项不一致的数据信息新增一条收费不信息
                CodexChildDAO leechdomDAO = new CodexChildDAO(data);
                CodexChildData leechdomData = new CodexChildData();
                SystemConfigDAO systemConfigDAO = new SystemConfigDAO(data);
                CodexMainDAO leechdomMainDAO = new CodexMainDAO(data);
                string cdClassName = "";
                // Lines are checked for catalogue changes as on insert, but every changed line
                // stages its own variant. No reuse check runs between lines.
                foreach (DataRow row in ds.Tables[1].Rows)
                {
                    // Deleted rows are skipped because their field values can no longer be read.
                    if (row.RowState == DataRowState.Deleted)
                    {
                        continue;
                    }
                    DataSet dsOld = new DataSet();
                    dsOld.Clear();
                    dsOld = leechdomDAO.FindAllByLEECHDOMDETAILNO(row["LEECHDOMNO"].ToString().Trim());
                    // Unlike insert, a line with no catalogue entry throws here and the update
                    // rolls back.
                    DataRow rowOld = dsOld.Tables[0].Rows[0];
                    if (Convert.ToDecimal(row["RETAILPRICE"]) != Convert.ToDecimal(rowOld["RETAILPRICE"]) ||
                        row["PRODUCTAREA"].ToString().Trim() != rowOld["PRODUCTAREA"].ToString().Trim())
                    {
                        string LeechdomNo = rowOld["LEECHDOMNO"].ToString().Trim();
                        string LeechdomDetailAmount = string.Empty;
                        LeechdomDetailAmount = MaxSerialNo.GetLeechdomMaxValue(LeechdomNo, data);
                        LeechdomDetailAmount = LeechdomDetailAmount.PadLeft(2, '0');
                        //单价处理
                        cdClassName = leechdomMainDAO.FindAllByLeechdomNo(rowOld["LEECHDOMNO"].ToString()).Tables[0].Rows[0]["LEECHDOMCLASS"].ToString();

                        rowOld.BeginEdit();
                        rowOld["LEECHDOMDETAILNO"] = LeechdomNo + LeechdomDetailAmount;//特别的
                        // SetLeechdomPrice runs here before PRODUCTAREA is copied. The two touch
                        // different columns, so the result matches the insert order.
                        this.SetLeechdomPrice(rowOld, row, cdClassName, data);
                        rowOld["PRODUCTAREA"] = row["PRODUCTAREA"];
                        rowOld["NMEDICARETYPE"] = rowOld["NMEDICARETYPE"];

                        rowOld.EndEdit();
                        leechdomData.Tables[0].ImportRow(rowOld);

                        row.BeginEdit();
                        row["LEECHDOMNO"] = LeechdomNo + LeechdomDetailAmount;
                        row.EndEdit();
                    }
                }
                if (leechdomData.GetChanges() != null)
                {
                    leechdomDAO.insertEntity(leechdomData);
                }


                // The receipt is updated only after the variants it now points at have been
                // inserted, all in the same transaction.
                dao.updateEntity(ds);
                // Any INSTORAGESTATE other than "0" also inserts the record built by
                // FillLeechdomCope. InStoreRoomAuditing, by contrast, checks the invoice fields
                // before it does so.
                if (ds.Tables[0].Rows[0]["INSTORAGESTATE"].ToString() != "0")
                {
                    LeechdomCopeData lcData = (LeechdomCopeData)dao.FillLeechdomCope(ds);
                    LeechdomCopeDAO lcdaO = new LeechdomCopeDAO(data);
                    lcdaO.insertEntity(lcData);
                }
                trans.Commit();

            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 业务方法3：删除指定实体
        /// 实现功能：根据传入实体删除指定实体
        /// </summary>
        /// <param name="ds">实体</param>
        /// <param name="inStoreRoomNo">入库单号</param>
         public void deleteInStoreRoom(DataSet ds, string inStoreRoomNo)
         {

             IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

             data.Open();
             SingleTransaction trans = new SingleTransaction(data);
             trans.Begin();
             try
             {
                 InStoreRoomDAO dao = new InStoreRoomDAO(data);
                 // The audit mark is looked up by the separate inStoreRoomNo argument, not read
                 // from ds, so both must name the same receipt.
                 string InStoreState = dao.FindAuditStateMark(inStoreRoomNo);
                 if (InStoreState == "1")
                 {
                     // A plain Exception is thrown here, unlike the update path. The catch below
                     // wraps it as LogonException either way.
                     throw new Exception("该入库单已审核,不能删除!");
                 }
                 // deleteEntity receives ds as given, so the rows affected depend on the rows and
                 // row states the caller placed in it.
                 dao.deleteEntity(ds);
                 trans.Commit();
             }
             catch (Exception e)
             {
                 trans.Rollback();
                 throw new LogonException(e.Message, e);
             }
             finally
             {
                 data.Close();
             }
         }
        /// <summary>
         /// 入库单审核
        /// 实现功能:审核入库单，有发票信息时登记发票
        /// </summary>
         /// <param name="ds">要审核的数据集</param>
        public void InStoreRoomAuditing(DataSet ds)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                InStoreRoomDAO dao = new InStoreRoomDAO(data);
                // A receipt already marked "1" is refused before anything is written, so a second
                // audit fails rather than running again.
                string InStoreState = dao.FindAuditStateMark(ds.Tables[0].Rows[0]["INSTORAGENO"].ToString());
                if(InStoreState == "1")
                    throw new Exception("该入库单已经审核!");
                // The audit time is set on the data set before the DAO call, so the stored time is
                // the moment of this request.
                ds.Tables[0].Rows[0]["AuditingTime"] = System.DateTime.Now;
                dao.InStoreRoomAuditing(ds);
                // The invoice record is written only when INVOICENO, INVOICEDATE and INVOICEMONEY
                // all give non-empty text. DBNull converts to an empty string, so a null in any of
                // them skips the record.
                if (ds.Tables[0].Rows[0]["INVOICENO"].ToString() != string.Empty && ds.Tables[0].Rows[0]["INVOICEDATE"].ToString() != string.Empty && ds.Tables[0].Rows[0]["INVOICEMONEY"].ToString() != string.Empty)
                {
                    //发票登记
                    LeechdomCopeData lcData = (LeechdomCopeData)dao.FillLeechdomCope(ds);
                    LeechdomCopeDAO lcdaO = new LeechdomCopeDAO(data);
                    lcdaO.insertEntity(lcData);
                }
                trans.Commit();

            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// Read-only pass-through. Open sits before try, so a failure to open reaches the caller
        /// unwrapped, while DAO failures come back as LogonException. Most queries below share this
        /// shape.
        /// </summary>
        public DataSet FindInStorageNo()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InStoreRoomDAO dao = new InStoreRoomDAO(data);
                return dao.FindInStorageNo();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// Overload that passes OfficeID to the DAO's matching overload.
        /// </summary>
        public DataSet FindInStorageNo(string OfficeID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InStoreRoomDAO dao = new InStoreRoomDAO(data);
                return dao.FindInStorageNo(OfficeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

		/// <summary>
		/// Returns the DAO's price lookup for leechdomNo unchanged.
		/// </summary>
		public DataSet FindPriceByLeechdomNo(string leechdomNo)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				InStoreRoomDAO dao = new InStoreRoomDAO(data);
				return dao.FindPriceByLeechdomNo(leechdomNo);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				data.Close();
			}
		}

        /// <summary>
        /// Takes no arguments and returns the DAO's data set as is.
        /// </summary>
        public DataSet FindDisStockUnit()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                InStoreRoomDAO dao = new InStoreRoomDAO(data);
                return dao.FindDisStockUnit();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Passes STOCKUNITID through to the DAO unchanged.
        /// </summary>
        public DataSet FindStockunitIDByStockUnit(string STOCKUNITID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                InStoreRoomDAO dao = new InStoreRoomDAO(data);
                return dao.FindStockunitIDByStockUnit(STOCKUNITID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// Forwards leechdomNo to InStoreRoomDAO and returns its result unchanged.
        /// </summary>
        public DataSet FindByLeechdomNo(string leechdomNo)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                InStoreRoomDAO dao = new InStoreRoomDAO(data);
                return dao.FindByLeechdomNo(leechdomNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// Builds a receipt number as "RK", the storeroom ID left-padded to four digits, then the
        /// counter left-padded so the whole string is 11 characters. Example: storeroom "12" with
        /// counter "37" gives "RK0012" plus "00037", that is "RK001200037". The counter is read
        /// under the unpadded prefix "RK12", so the counter key and the printed prefix differ
        /// whenever the ID is shorter than four characters. A five-character ID gives a
        /// seven-character prefix and leaves four places for the counter.
        /// </summary>
        private string GetMaxOperationNo(IDataAccess data,string storeroomID)
        {
            string maxOperationNo = "";
            string strOperationNo = "";
            // IDs longer than five characters are rejected before any counter is read, so nothing
            // is consumed for them.
            if (storeroomID.Length > 5)
            {
                throw new Exception("入库单位编号不能大于5位!");
            }
            strOperationNo = "RK" + storeroomID ;
            // The counter is read on data, so the read runs inside any transaction the caller has
            // begun on that connection.
            maxOperationNo = OperationNo.GetMaxOperationNo(data,strOperationNo);            
            storeroomID = storeroomID.PadLeft(4, '0');
            strOperationNo = "RK" + storeroomID;
            // PadLeft never truncates, so a counter longer than the space left makes the number
            // longer than 11 characters.
            maxOperationNo = maxOperationNo.PadLeft(11 - strOperationNo.Length, '0');
            strOperationNo = strOperationNo + maxOperationNo;
            return strOperationNo;
        }


        /// <summary>
        /// storeroomId, stockUnitID and sumMark are passed through unchanged.
        /// </summary>
        public DataSet FindInStoreroomInfo(string storeroomId, string stockUnitID,int sumMark)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                InStoreRoomDAO dao = new InStoreRoomDAO(data);
                return dao.FindInStoreroomInfo(storeroomId, stockUnitID, sumMark);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Writes without a transaction, so this method runs no rollback if the DAO fails partway.
        /// </summary>
        public void UpdateInStoreSumMark(string storeroomId, string stockUnitID, string inStorageMode)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                InStoreRoomDAO dao = new InStoreRoomDAO(data);
                dao.UpdateInStoreSumMark(storeroomId, stockUnitID, inStorageMode);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 通用名失效期查询
        /// </summary>
        /// <param name="officeID">科室ID</param>
        /// <param name="officeType">科室类型</param>
        /// <param name="Days">可设置有效期天数</param>
        /// <returns></returns>
        public DataSet PeriodOfValidityQuary(string officeID, string officeType, int Days)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                MedicStorageDAO dao = new MedicStorageDAO(data);
                // The cut-off is today plus Days with the time of day removed. Example: Days = 30
                // queried at 15:20 on a given day gives midnight 30 days later. A negative Days
                // moves the cut-off into the past.
                System.DateTime date = DateTime.Now;
                date = date.AddDays(Days);
                // Formatting as yyyy-MM-dd and parsing back drops the time of day.
                // Convert.ToDateTime parses that text with the current culture.
                return dao.PeriodOfValidityQuary(officeID, officeType, Convert.ToDateTime(date.ToString("yyyy-MM-dd")));
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// 通用名失效期查询
        /// </summary>
        /// <param name="officeID">科室ID</param>
        /// <param name="officeType">科室类型</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns></returns>
        public DataSet PeriodOfValidityQuary(string officeID, string officeType, DateTime startDate, DateTime endDate)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                MedicStorageDAO dao = new MedicStorageDAO(data);
               
                // Unlike the Days overload, the dates pass through unchanged, times of day
                // included.
                return dao.PeriodOfValidityQuary(officeID, officeType, startDate, endDate);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// The time range arrives as strings and is passed to the DAO without parsing.
        /// </summary>
        public DataSet FindInStoreroomInfo(string storeroomId, string leechdomNo, string startTime, string endTime)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                InStoreRoomDAO dao = new InStoreRoomDAO(data);
                return dao.FindInStoreroomInfo(storeroomId, leechdomNo, startTime, endTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        public DataSet FindInStoreroomStockUnit(string storeroomId, string leechdomNo)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                InStoreRoomDAO dao = new InStoreRoomDAO(data);
                return dao.FindInStoreroomStockUnit(storeroomId, leechdomNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Queries MedicStorageDAO rather than InStoreRoomDAO.
        /// </summary>
        public DataSet FindStorageLeechdomInfo(string storeroomId)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                MedicStorageDAO dao = new MedicStorageDAO(data);
                return dao.FindStorageLeechdomInfo(storeroomId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// Forwards to InStoreRoomDAO.FindAllByLeechdomNO with one argument.
        /// </summary>
        public DataSet FindAllByLeechdomNO(string LeechdomNO)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                InStoreRoomDAO dao = new InStoreRoomDAO(data);
                return dao.FindAllByLeechdomNO(LeechdomNO);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Shares its name with the one-argument overload but queries MedicStorageDAO, filtered by
        /// officeID as well.
        /// </summary>
        public DataSet FindAllByLeechdomNO(string LeechdomNO,string officeID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                MedicStorageDAO dao = new MedicStorageDAO(data);
                return dao.FindAllByLeechdomNO(LeechdomNO,officeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Forwards the detail code to MedicStorageDAO unchanged.
        /// </summary>
        public DataSet FindStockByLeechdomNO(string leechdomDetailNo)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                MedicStorageDAO dao = new MedicStorageDAO(data);
                return dao.FindStockByLeechdomNO(leechdomDetailNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Forwards the code to MedicStorageDAO and returns its result as is.
        /// </summary>
        public DataSet FindOfficeStockByLeechdomno(string leechdomNO)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                MedicStorageDAO dao = new MedicStorageDAO(data);
                return dao.FindOfficeStockByLeechdomno(leechdomNO);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Looks up by detail code; the overload below by base code.
        /// </summary>
        public DataSet FindLeechdomInfoByLeechdomDetailNo(string leechdomDetailNo)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InStoreRoomDAO dao = new InStoreRoomDAO(data);
                return dao.FindLeechdomInfoByLeechdomDetailNo(leechdomDetailNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Looks up by base code through InStoreRoomDAO.
        /// </summary>
        public DataSet FindLeechdomInfoByLeechdomNo(string leechdomNo)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InStoreRoomDAO dao = new InStoreRoomDAO(data);
                return dao.FindLeechdomInfoByLeechdomNo(leechdomNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 设置单价
        /// </summary>
        /// <param name="row">目标行</param>
        /// <param name="sourceRow">来源行</param>
        /// <param name="leechdomclass">物品类别</param>
        /// <param name="data">数据访问</param>
        private void SetLeechdomPrice(DataRow row, DataRow sourceRow, string leechdomclass, IDataAccess data)
        {
            int numIFloat = 0;
            // Anything other than the two named classes uses the general drug precision setting.
            // int.Parse throws if the setting is absent or not numeric, which fails the whole
            // receipt.
            if (leechdomclass == "医材")
            {
                // Each call builds a SystemConfigDAO and reads the setting again, so the setting
                // is read once per changed line.
                numIFloat = int.Parse(new SystemConfigDAO(data).FindValueByTypeAndContext("药库系统", "医材价格保留几位小数"));
            }
            else if (leechdomclass == "中草药")
            {
                numIFloat = int.Parse(new SystemConfigDAO(data).FindValueByTypeAndContext("药库系统", "中草药价格保留几位小数"));
            }
            else
            {
                numIFloat = int.Parse(new SystemConfigDAO(data).FindValueByTypeAndContext("药库系统", "药品价格保留几位小数"));
            }
            decimal decimalZero = new decimal(0);
            // Null target prices are filled with 0.01 first, so the rounding below never converts
            // DBNull. RETAILPRICE, WHOLESALEPRICE and BUYPRICE are then overwritten from
            // sourceRow, so only the PACKRETAILPRICE fill affects the result.
            row["RETAILPRICE"] = row["RETAILPRICE"] == System.DBNull.Value ? new decimal(0.01) : row["RETAILPRICE"];
            row["WHOLESALEPRICE"] = row["WHOLESALEPRICE"] == System.DBNull.Value ? new decimal(0.01) : row["WHOLESALEPRICE"];
            row["BUYPRICE"] = row["BUYPRICE"] == System.DBNull.Value ? new decimal(0.01) : row["BUYPRICE"];
            row["PACKRETAILPRICE"] = row["PACKRETAILPRICE"] == System.DBNull.Value ? new decimal(0.01) : row["PACKRETAILPRICE"];
            // The line's three prices are rounded with the same numIFloat, so the variant and the
            // line end up at one precision.
            decimal decimalNewRetailprice = DecimalRound.MyDecimalRound(Convert.ToDecimal(sourceRow["RETAILPRICE"]), numIFloat);
            decimal decimalNewwholesalePrice = DecimalRound.MyDecimalRound(Convert.ToDecimal(sourceRow["WHOLESALEPRICE"]), numIFloat);
            decimal decimalNewNewBuyPrice = DecimalRound.MyDecimalRound(Convert.ToDecimal(sourceRow["BUYPRICE"]), numIFloat);
            // The pack retail price is taken from the target row and not from sourceRow, so it
            // keeps the catalogue value, rounded.
            decimal decimalNewPackRetailPrice = DecimalRound.MyDecimalRound(Convert.ToDecimal(row["PACKRETAILPRICE"]), numIFloat);
            // Example: at precision 2, a buy price of 0.004 rounds to 0.00 and is raised to 0.01.
            if (decimalNewRetailprice <= decimalZero)
            {
                decimalNewRetailprice = createMinValue(numIFloat);
            }
            if (decimalNewwholesalePrice <= decimalZero)
            {
                decimalNewwholesalePrice = createMinValue(numIFloat);
            }
            if (decimalNewNewBuyPrice <= decimalZero)
            {
                decimalNewNewBuyPrice = createMinValue(numIFloat);
            }
            // The variant row gets the rounded prices. The reuse check in the insert paths
            // compares these retail prices.
            row["RETAILPRICE"] = decimalNewRetailprice;
            row["WHOLESALEPRICE"] = decimalNewwholesalePrice;
            row["BUYPRICE"] = decimalNewNewBuyPrice;
            row["PACKRETAILPRICE"] = decimalNewPackRetailPrice;

            // The receipt line is rewritten with the same rounded values, so the receipt and its
            // variant store identical prices.
            sourceRow.BeginEdit();
            sourceRow["RETAILPRICE"] = decimalNewRetailprice;
            sourceRow["WHOLESALEPRICE"] = decimalNewwholesalePrice;
            sourceRow["BUYPRICE"] = decimalNewNewBuyPrice;
            sourceRow["PACKRETAILPRICE"] = decimalNewPackRetailPrice;

            // MONEY is rounded to the price precision, not to fixed cents.
            sourceRow["MONEY"] = DecimalRound.MyDecimalRound(Convert.ToDecimal(sourceRow["MONEY"]), numIFloat);
            sourceRow.EndEdit();
        }

        /// <summary>
        /// Returns the smallest positive price at the configured precision. Example: 2 gives 0.01,
        /// 4 gives 0.0001, and 1 gives 0.1. With 0 or a negative value the loop does not run and
        /// the result is 0.1.
        /// </summary>
        private decimal createMinValue(int leechdomFloatAcount)
        {
            string strReturn = "0.";
            // Example: 3 runs the loop twice and gives "0.001".
            for (int i = 0; i < leechdomFloatAcount - 1; i++)
            {
                strReturn += "0";
            }
            strReturn += "1";

            return Convert.ToDecimal(strReturn);
        }

        /// <summary>
        /// Forwards leechdomNO to the DAO and returns its result unchanged.
        /// </summary>
        public DataSet FindStockWithApplyOffice(string leechdomNO)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InStoreRoomDAO dao = new InStoreRoomDAO(data);
                return dao.FindStockWithApplyOffice(leechdomNO);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// Forwards the number to the DAO. The parameterless overload below calls the DAO's
        /// parameterless form.
        /// </summary>
        public DataSet FindHangInStorageInfo(string hangInStorageNo)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InStoreRoomDAO dao = new InStoreRoomDAO(data);
                return dao.FindHangInStorageInfo(hangInStorageNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        public DataSet FindMaterialInStoreInfo()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InStoreRoomDAO dao = new InStoreRoomDAO(data);
                return dao.FindMaterialInStoreInfo();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Unlike UpdateInStoreSumMark, this write is wrapped in a transaction and rolled back on
        /// failure.
        /// </summary>
        public void UpdateHangInstoreRoomData(DataSet ds)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                InStoreRoomDAO dao = new InStoreRoomDAO(data);
                dao.UpdateHangInstoreRoomData(ds);
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        public DataSet FindHangInStorageInfo()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InStoreRoomDAO dao = new InStoreRoomDAO(data);
                return dao.FindHangInStorageInfo();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Both arguments are passed through unchanged.
        /// </summary>
        public DataSet FindZCToGZInfo(string LEECHDOMNO, string DRUGSTOREID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InStoreRoomDAO dao = new InStoreRoomDAO(data);
                return dao.FindZCToGZInfo(LEECHDOMNO, DRUGSTOREID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// barcode, OPERATORTYPE and officeID pass through unchanged. The three barcode lookups
        /// differ only in the DAO method they call.
        /// </summary>
        public DataSet FindInfoByBarcode(string barcode,string OPERATORTYPE,string officeID)
        {


            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InStoreRoomDAO dao = new InStoreRoomDAO(data);
                return dao.FindInfoByBarcode(barcode, OPERATORTYPE,officeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
      
        /// <summary>
        /// Same arguments as FindInfoByBarcode, forwarded to FindInfoByTwoBarcode.
        /// </summary>
        public DataSet FindInfoByTwoBarcode(string barcode, string OPERATORTYPE, string officeID)
        {


            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InStoreRoomDAO dao = new InStoreRoomDAO(data);
                return dao.FindInfoByTwoBarcode(barcode, OPERATORTYPE, officeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Same arguments again, forwarded to FindInfoByKsBarcode.
        /// </summary>
        public DataSet FindInfoByKsBarcode(string barcode, string OPERATORTYPE, string officeID)
        {


            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InStoreRoomDAO dao = new InStoreRoomDAO(data);
                return dao.FindInfoByKsBarcode(barcode, OPERATORTYPE, officeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// Code and batch serial are passed through unchanged.
        /// </summary>
        public DataSet FindInfoByLeechdomnoAndPiCi(string LEECHDOMNO, string BATCHSERIAL)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InStoreRoomDAO dao = new InStoreRoomDAO(data);
                return dao.FindInfoByLeechdomnoAndPiCi(LEECHDOMNO, BATCHSERIAL);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
      
        /// <summary>
        /// Same arguments as the method above, forwarded to the DAO's stock form.
        /// </summary>
        public DataSet FindKuCunInfoByLeechdomnoAndPiCi(string LEECHDOMNO, string BATCHSERIAL)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InStoreRoomDAO dao = new InStoreRoomDAO(data);
                return dao.FindKuCunInfoByLeechdomnoAndPiCi(LEECHDOMNO, BATCHSERIAL);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// PLCODE is passed through unchanged.
        /// </summary>
        public DataSet FindZCToGZInfoByPLCODE(string PLCODE)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InStoreRoomDAO dao = new InStoreRoomDAO(data);
                return dao.FindZCToGZInfoByPLCODE(PLCODE);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
   
        /// <summary>
        /// Same PLCODE lookup, forwarded to FindInRoomInfoByPlcode.
        /// </summary>
        public DataSet FindInRoomInfoByPlcode(string PLCODE)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InStoreRoomDAO dao = new InStoreRoomDAO(data);
                return dao.FindInRoomInfoByPlcode(PLCODE);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        #region 条码处理 BarCode

        //根据条码取入库单信息
        public DataSet GetInStockByMedicalByBarCode(string barcode)
        {
            // ds starts as an empty DataSet and is replaced by the DAO result, which is returned
            // as is.
            DataSet ds = new DataSet();
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InStoreRoomDAO dao = new InStoreRoomDAO(data);
                ds = dao.GetInStockByMedicalByBarCode(barcode);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        //根据入库单号，获取药品信息
        public DataSet GetNoOfficialDataAccessStorage(string INSTORAGENO)
        {
            // Public form of the unsettled-lines query. FindByPrimaryKey and
            // insertHangInStoreRoomNew call the DAO form on their own connections, while this
            // method opens its own.
            DataSet ds = new DataSet();
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InStoreRoomDAO dao = new InStoreRoomDAO(data);
                ds = dao.GetNoOfficialDataAccessStorage(INSTORAGENO);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        public DataSet GetExpiredDrugs(string Drugclass,string Dosagetype,string office,DateTime validityDays)
        {
            // validityDays is a DateTime and is passed unchanged, so no time of day is stripped
            // here.
            DataSet ds = new DataSet();
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MedicStorageDAO dao = new MedicStorageDAO(data);
                ds = dao.GetExpiredDrugs(Drugclass,Dosagetype,office,validityDays);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// BATCHNO is forwarded to InStoreRoomDAO unchanged.
        /// </summary>
        public DataSet GetStoreRoomData(string BATCHNO)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InStoreRoomDAO dao = new InStoreRoomDAO(data);
                return dao.GetStoreRoomData(BATCHNO);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion
    }
       
}
