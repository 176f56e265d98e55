/*
 * Business-layer service for disinfection pack orders. Each method that touches the database opens
 * its own data access object and builds its DAOs on that connection. Writing methods run inside a
 * SingleTransaction: they commit on success, and on failure they roll back and rethrow as
 * LogonException. The connection is closed in finally. Pack rows point at disinfection lines
 * through DESINFECTIONNO and DESINFECTIONSMALLNO, and these methods keep each line's add state in
 * step with the pack rows. Inserting a pack sets the add state to 1, deleting one sets it to 0,
 * and replacing one does both. Auditing then checks each packed amount against its disinfection
 * line, updating or splitting the line and updating storage.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Collections;


namespace BusinessRules.His.ProvideService
{
    public class PackRules
    {
        /// <summary>
        /// Holds no state. Every method gets its connection and transaction per call, so nothing
        /// carries over between calls.
        /// </summary>
        public PackRules()
        {
        }
        /// <summary>
        /// Gives every PRS_PACK row the same new pack number, sequential small numbers starting at
        /// 1 and one shared timestamp. It also sets the add state of each referenced disinfection
        /// line to 1, then inserts all rows. Rows must carry DESINFECTIONNO and a
        /// DESINFECTIONSMALLNO convertible to int.
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
        {
            int num=0;
            SingleTransaction trans;
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            trans = new SingleTransaction(da);
            trans.Begin();
            try
            {
                string maxPackNo = "";

                EntityDAO.His.ProvideService.PackDAO PackDAO = new EntityDAO.His.ProvideService.PackDAO(da);
                EntityDAO.His.ProvideService.DesinfectionManageDAO disManageDAO = new EntityDAO.His.ProvideService.DesinfectionManageDAO(da);
                DateTime packTime=System.DateTime.Now;
                // Fetched through the same connection the transaction was begun on, so the number
                // is read within this unit of work.
                maxPackNo=EntityDAO.His.ProvideService.ProvideServiceMaxID.GetMaxID(da,"打包单", "消毒包打包单最大号");
                // Example: a returned "123" becomes "DB00000123". PadLeft only pads, so a value
                // longer than eight characters is kept whole.
                maxPackNo="DB"+maxPackNo.PadLeft(8,'0');
                foreach (System.Data.DataRow dr in entityData.Tables["PRS_PACK"].Rows)
                {
                    // num starts at 0, so the first row gets small number 1, the second 2, and so
                    // on in row order.
                    num=num+1;
                    dr["PACKNO"] = maxPackNo;
                    dr["PACKSMALLNO"]=num;
                    dr["OPERATETIME"]=packTime;
                    // The add mark is set before the insert on the same connection. If the insert
                    // fails, the rollback below covers the marks too.
                    disManageDAO.UpdateDesinfectionAddState(dr["DESINFECTIONNO"].ToString(), Convert.ToInt32(dr["DESINFECTIONSMALLNO"]),1);
                }
                PackDAO.insertEntity(entityData);
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                // Rollback comes before rethrowing. The original exception is kept as the inner
                // exception of the LogonException.
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

		/// <summary>
		/// Writes the rows through the DAO as they are. Unlike UpdatePackData, it neither deletes
		/// old rows nor touches disinfection add states.
		/// </summary>
		public void updateEntity(System.Data.DataSet entityData)
		{
            SingleTransaction trans;
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            trans = new SingleTransaction(da);
            trans.Begin();
			try
			{
				EntityDAO.His.ProvideService.PackDAO PackDAO = new EntityDAO.His.ProvideService.PackDAO(da);
				PackDAO.updateEntity(entityData);
				trans.Commit();
			}
			catch (System.Exception ex)
			{
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}

		/// <summary>
		/// Deletes through the DAO in a transaction. Unlike DeletePackInfo, it leaves the add
		/// states of referenced disinfection lines as they are.
		/// </summary>
		public void deleteEntity(System.Data.DataSet entityData)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
            SingleTransaction trans = new SingleTransaction(da);
            trans.Begin();
			try
			{
				EntityDAO.His.ProvideService.PackDAO PackDAO = new EntityDAO.His.ProvideService.PackDAO(da);
				PackDAO.deleteEntity(entityData);
                trans.Commit();
			}
			catch (System.Exception ex)
			{
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}

		/// <summary>
		/// Read-only lookup with no transaction. The result is built before finally closes the
		/// connection.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				EntityDAO.His.ProvideService.PackDAO PackDAO = new EntityDAO.His.ProvideService.PackDAO(da);
                return PackDAO.FindByPrimaryKey(strKeyValue);
			}
			catch (System.Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}

        /// <summary>
        /// Same as the single-key lookup, but passes a list of key values straight to the DAO.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                EntityDAO.His.ProvideService.PackDAO PackDAO = new EntityDAO.His.ProvideService.PackDAO(da);
                return PackDAO.FindByPrimaryKey(KeyValue);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        #region 自己加载数据
         /// <summary>
         /// Read-only pass-through to the DAO query filtered by office and state, with no
         /// transaction.
         /// </summary>
         public System.Data.DataSet  FindPackInfo(string officeId,int state)
         {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                EntityDAO.His.ProvideService.PackDAO PackDAO = new EntityDAO.His.ProvideService.PackDAO(da);
                return PackDAO.FindPackInfo(officeId,state);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }

         }

         /// <summary>
         /// Read-only pass-through that returns the rows of one pack order by its number.
         /// </summary>
         public System.Data.DataSet  FindPackInfo(string packNo)
         {
             IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
             da.Open();
             try
             {
                 EntityDAO.His.ProvideService.PackDAO PackDAO = new EntityDAO.His.ProvideService.PackDAO(da);
                 return PackDAO.FindPackInfo(packNo);
             }
             catch (System.Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
             finally
             {
                 da.Close();
             }
         } 
       
        /// <summary>
        /// Deletes the order in one transaction and clears the add marks set on insert.
        /// </summary>
        public void DeletePackInfo(string packNo)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction trans = new SingleTransaction(da);
            trans.Begin();
            try
            {
                EntityDAO.His.ProvideService.PackDAO PackDAO = new EntityDAO.His.ProvideService.PackDAO(da);
                // The pack rows must be read before the delete below. Once they are deleted, the
                // disinfection references needed to clear the add marks are gone.
                SetDesinfectionAddState(da, PackDAO.FindPackInfo(packNo).Tables[0], 0);
                PackDAO.DeletePackInfo(packNo);
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// Sets addState on every disinfection line referenced by the table's rows, using the
        /// caller's connection so the updates join the caller's transaction. An empty table changes
        /// nothing. A DBNull DESINFECTIONSMALLNO makes Convert.ToInt32 throw, which fails the
        /// caller's whole transaction.
        /// </summary>
        private void SetDesinfectionAddState(IDataAccess da, System.Data.DataTable packTable, int addState)
        {
            EntityDAO.His.ProvideService.DesinfectionManageDAO disManageDAO = new EntityDAO.His.ProvideService.DesinfectionManageDAO(da);
            foreach (System.Data.DataRow dr in packTable.Rows)
            {
                disManageDAO.UpdateDesinfectionAddState(dr["DESINFECTIONNO"].ToString(), Convert.ToInt32(dr["DESINFECTIONSMALLNO"]), addState);
            }
        }

        /// <summary>
        /// 打包单审核
        /// </summary>
        /// <param name="packData"></param>
        public void PackAuditing(System.Data.DataSet packData)
        {
            // The first row of the first table supplies PACKNO and AUDITINGOPERATORID. An empty
            // table throws there and is rethrown as LogonException.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction trans = new SingleTransaction(da);
            trans.Begin();
            try
            {
                 int amount=0;
                 int maxAmount=0;
                 System.Data.DataRow dr=null;
                 DateTime packTime=System.DateTime.Now;

                 EntityDAO.His.ProvideService.PackDAO PackDAO =new EntityDAO.His.ProvideService.PackDAO(da);
                 System.Data.DataSet packLeechdomInfo=null;

                 EntityDAO.His.ProvideService.DesinfectionManageDAO disManageDAO=new EntityDAO.His.ProvideService.DesinfectionManageDAO(da);
                 EntityDAO.His.ProvideService.PackageInstorageRecordDAO storageRecordDAO = new EntityDAO.His.ProvideService.PackageInstorageRecordDAO(da);
                 EntityDAO.His.ProvideService.PackageStoreroomStorageDAO storeStorageDAO = new EntityDAO.His.ProvideService.PackageStoreroomStorageDAO(da);

                 EntityData.His.ProvideService.DesinfectionManageData desManageData = new EntityData.His.ProvideService.DesinfectionManageData();
                 EntityData.His.ProvideService.DesinfectionManageData desData=new EntityData.His.ProvideService.DesinfectionManageData();
                 EntityData.His.ProvideService.PackageStoreroomStorageData packageStoreroomStorageData = new EntityData.His.ProvideService.PackageStoreroomStorageData();

                 dr=packData.Tables[0].Rows[0];
                 //判断单据是否已经审核
                 string auditStateMark=PackDAO.FindAuditStateMark(dr["PACKNO"].ToString());
                 // Only the exact string "1" blocks the audit. Any other mark, including null,
                 // lets it proceed.
                 if("1"==auditStateMark)
                 {
                     throw new System.Exception("该清洗单已经审核!");
                 }
            
                 // The order is marked audited before its lines are processed. A failure in any
                 // later line rolls this mark back too.
                 PackDAO.PackAuditing(dr["PACKNO"].ToString(),dr["AUDITINGOPERATORID"].ToString());
                 foreach(System.Data.DataRow childDr in packData.Tables["PRS_PACK"].Rows)
                 {
                     // Reloads the disinfection line for each pack row, so maxAmount is the line's
                     // current stock, not a value cached in the pack data.
                     desManageData=(EntityData.His.ProvideService.DesinfectionManageData)disManageDAO.FindDesinfectionInfo(childDr["DESINFECTIONNO"].ToString(),Convert.ToInt32(childDr["DESINFECTIONSMALLNO"]));
                     amount =Convert.ToInt32(childDr["AMOUNT"]);
                     maxAmount=Convert.ToInt32(desManageData.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["AMOUNT"]);
                     // Whole line packed: it is marked packed (state 2) and its add mark is
                     // released. A partial pack splits the line instead. An amount above the
                     // line's stock raises an error and the whole audit is rolled back.
                     if(amount==maxAmount)
                     {
                         disManageDAO.UpdateDesinfectionState(childDr["DESINFECTIONNO"].ToString(),Convert.ToInt32(childDr["DESINFECTIONSMALLNO"]),2);
                         disManageDAO.UpdateDesinfectionAddState(childDr["DESINFECTIONNO"].ToString(),Convert.ToInt32(childDr["DESINFECTIONSMALLNO"]),0);
                     }
                     else if(amount<maxAmount)
                     {
                         // desData is reused across iterations. Clear empties it so the imported
                         // row is Rows[0] again.
                         desData.Clear();
                         desData.Tables["PRS_DESINFECTION_MANAGE"].ImportRow(desManageData.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]);
                         // Example: stock 10, packed 4, price 2.5 from the pack row. The new line
                         // gets amount 6 and money 15.00, and the original line is cut to amount 4
                         // and money 10.00 with pack state 2.
                         desData.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["AMOUNT"]=maxAmount-amount;
                         desData.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["MONEY"]
                             =Sylatro.Framework.Common.DecimalRound.Round(Convert.ToDecimal(maxAmount-amount)*Convert.ToDecimal(childDr["DESINFECTIONPRICE"]),2);
                         // The remainder line gets pack state 1 and add state 0, so it can be
                         // added to another pack later.
                         desData.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["PACKSTATE"]=1;
                         desData.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["ADDSTATE"]=0;
                         // One above the current highest small number under this disinfection
                         // number, so the split line gets a new key next to the original.
                         desData.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["DESINFECTIONSMALLNO"]=disManageDAO.FindMaxSmallNo(childDr["DESINFECTIONNO"].ToString())+1;
                         desData.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["OPERATEDATE"]=packTime;
                         disManageDAO.insertEntity(desData);

                         // The original line keeps its key but is cut to exactly the packed
                         // amount. This runs after the remainder line has been inserted.
                         desManageData.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["AMOUNT"]=amount;
                         desManageData.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["MONEY"]=
                             Sylatro.Framework.Common.DecimalRound.Round(Convert.ToDecimal(amount)*Convert.ToDecimal(childDr["DESINFECTIONPRICE"]),2);
                         desManageData.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["PACKSTATE"]=2;
                         desManageData.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["ADDSTATE"]=0;
                         disManageDAO.updateEntity(desManageData);
                     }
                     else
                     {
                         throw new System.Exception("打包数量超过消毒数量!");
                     }

                     // Reads the package information for this pack line and passes it to the
                     // storage-record DAO. This runs for every line inside the transaction, so a
                     // later failure also rolls back earlier storage updates.
                     packLeechdomInfo=PackDAO.GetPackageLeechdomInfo(childDr["PACKNO"].ToString(),Convert.ToInt32(childDr["PACKSMALLNO"]));

                     storageRecordDAO.UpdateMedicStorage(packLeechdomInfo);
                 }
            
                 trans.Commit();

            }
            catch(System.Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        //创建供应室消毒包库存入库数据集
        public EntityData.His.ProvideService.PackageStoreroomStorageData CreatStoreroomStorageData(DataSet packData,string batchSerialNo)
        {
            System.Data.DataRow newDr=null;
            EntityData.His.ProvideService.PackageStoreroomStorageData returnData=new EntityData.His.ProvideService.PackageStoreroomStorageData();

            foreach (DataRow dr in packData.Tables["PRS_PACK"].Rows)
            {
                newDr=returnData.Tables[0].NewRow();
                newDr["STOREROOMID"]=dr["STOREROOMID"].ToString();
                newDr["PACKAGEID"]=dr["PACKAGEID"].ToString();
                newDr["BATCHSERIAL"]=batchSerialNo;
                newDr["AMOUNT"]=dr["AMOUNT"].ToString();
                newDr["DESINFECTIONPRICE"]=dr["DESINFECTIONPRICE"].ToString();
                newDr["PROVIDEPRICE"]=dr["PROVIDEPRICE"].ToString();
                newDr["BELONGOFFICEID"]=dr["BELONGOFFICEID"].ToString();
                newDr["PUTPLACE"]="";

                returnData.Tables[0].Rows.Add(newDr);
            }

            return returnData;
        }

        /// <summary>
        /// 更新打包单
        /// </summary>
        /// <param name="entityData"></param>
        public void UpdatePackData(System.Data.DataSet entityData)
        {
            // Replaces the whole order instead of editing rows in place. The pack number comes
            // from the first row of the first table. Unlike insertEntity, nothing here assigns
            // PACKNO, PACKSMALLNO or OPERATETIME, so the incoming rows must already carry them.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction trans = new SingleTransaction(da);
            trans.Begin();
            try
            {
                EntityDAO.His.ProvideService.PackDAO packDAO = new EntityDAO.His.ProvideService.PackDAO(da);

                //先删除单据，再插入。
                SetDesinfectionAddState(da, packDAO.FindPackInfo(entityData.Tables[0].Rows[0]["PACKNO"].ToString()).Tables[0], 0);
                // The old add marks were already cleared from the stored rows. Deleting by the
                // same number then frees the key for the insert that follows.
                packDAO.DeletePackInfo(entityData.Tables[0].Rows[0]["PACKNO"].ToString());
                packDAO.insertEntity(entityData);
                // Marks are set from the new rows only after the old ones were cleared. A
                // disinfection line kept in both versions ends with add state 1, and a dropped
                // line stays at 0.
                SetDesinfectionAddState(da, entityData.Tables["PRS_PACK"], 1);

                trans.Commit();

            }
            catch (System.Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion
    }
}
