/*
 * Manages launder orders for disinfection packs through LaunderDAO and DesinfectionManageDAO; each
 * method opens its own connection and closes it in finally. Inserting an order draws a new order
 * number, numbers its rows and flags each referenced disinfection line as added. Auditing marks
 * the order as audited, then settles every referenced disinfection line against the washed amount,
 * splitting a line when fewer packs were washed than recorded. Both DAOs are built on the same
 * connection, so in the transactional methods the writes of both run under the one
 * SingleTransaction that is committed or rolled back. Errors inside the try are rethrown as
 * LogonException wrapping the original.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.ProvideService
{
	/// <summary>
	/// LaunderRules 的摘要说明。
	/// </summary>			
	public class LaunderRules
	{		
		#region 构造子
		public LaunderRules()
		{
		}

		#endregion

		#region 增加表的记录行

        /// <summary>
        /// Gives every row of PRS_LAUNDER the same new launder number, a row sequence number and
        /// one shared timestamp, marks each referenced disinfection line, then inserts all rows in
        /// one transaction.
        /// </summary>
        public void insertEntity(DataSet entityData)
		{
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();

            try
            {
                // i supplies LAUNDERSMALLNO, numbering rows 1, 2, 3 and so on in table order;
                // three rows therefore share one LAUNDERNO with small numbers 1 to 3.
                int i = 0;
                string strNo = "";
                EntityDAO.His.ProvideService.LaunderDAO dao = new EntityDAO.His.ProvideService.LaunderDAO(dataAccess);
                EntityDAO.His.ProvideService.DesinfectionManageDAO DesinfectionDAO = new EntityDAO.His.ProvideService.DesinfectionManageDAO(dataAccess);

                // The time is taken once before the loop, so all rows of this order carry an
                // identical OPERATETIME.
                DateTime operatetime = DateTime.Now;
                //获取最大号
                strNo = EntityDAO.His.ProvideService.ProvideServiceMaxID.GetMaxID(dataAccess, "清洗单", "消毒包清洗单最大号");
                // The counter value is left-padded with zeros to eight characters and prefixed, so
                // "123" becomes "QX00000123"; a value already eight or more characters long is
                // neither padded nor cut.
                strNo = "QX" + strNo.PadLeft(8, '0');

                foreach (DataRow row in entityData.Tables["PRS_LAUNDER"].Rows)
                {
                    i++;
                    row["LAUNDERNO"] = strNo;
                    row["LAUNDERSMALLNO"] = i;
                    row["OPERATETIME"] = operatetime;
                    // Sets the referenced disinfection line's add state to 1 before the launder
                    // rows are inserted; auditing later sets it back to 0. DESINFECTIONSMALLNO
                    // must convert to Int32, otherwise Convert throws and the whole insert is
                    // rolled back.
                    DesinfectionDAO.UpdateDesinfectionAddState(row["DESINFECTIONNO"].ToString(),
                        Convert.ToInt32(row["DESINFECTIONSMALLNO"]), 1);
                }
                // This runs after the loop, so the DAO receives rows that already carry LAUNDERNO,
                // LAUNDERSMALLNO and OPERATETIME.
                dao.insertEntity(entityData);

                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
		}
 
		#endregion 
	
		#region 更新表的记录行
		
        /// <summary>
        /// A plain transactional update: unlike insertEntity, it does no renumbering and changes no
        /// disinfection lines.
        /// </summary>
        public void updateEntity(DataSet entityData)
		{
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();

            try
            {
                EntityDAO.His.ProvideService.LaunderDAO dao = new EntityDAO.His.ProvideService.LaunderDAO(dataAccess);
                dao.updateEntity(entityData);

                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
		}

		#endregion

		#region 根据主键删除表的记录行

        /// <summary>
        /// A transactional delete of the rows in entityData, made through LaunderDAO only.
        /// </summary>
        public void deleteEntity(DataSet entityData)
		{
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();

            try
            {
                EntityDAO.His.ProvideService.LaunderDAO dao = new EntityDAO.His.ProvideService.LaunderDAO(dataAccess);                
                dao.deleteEntity(entityData);
                
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
		}
		
		#endregion 
	
		#region 根据主键进行查询以获得单表的记录集 
	    
        /// <summary>
        /// Read-only lookup with no transaction.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
		{                        
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.ProvideService.LaunderDAO dao = new EntityDAO.His.ProvideService.LaunderDAO(dataAccess);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {	
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
		}

        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.ProvideService.LaunderDAO dao = new EntityDAO.His.ProvideService.LaunderDAO(dataAccess);
                return dao.FindByPrimaryKey(KeyValue);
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
        /// 查询清洗送消毒包单信息
        /// </summary>
        /// <param name="officeId">科室ID</param>
        /// <param name="state">状态(0:清洗未审核单;1:清洗已审核单)</param>
        public DataSet FindLaunderInfo(string officeId,int state)
        {
            // Queries by office and audit state, with no transaction.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.ProvideService.LaunderDAO dao = new EntityDAO.His.ProvideService.LaunderDAO(dataAccess);
                return dao.FindLaunderInfo(officeId,state);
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
        /// 根据清洗单号查询清洗送消毒包单信息
        /// </summary>
        /// <param name="launderNo">清洗单号</param>
        public DataSet FindLaunderInfo(string launderNo)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.ProvideService.LaunderDAO dao = new EntityDAO.His.ProvideService.LaunderDAO(dataAccess);
                return dao.FindLaunderInfo(launderNo);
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
        /// 根据清洗单号删除清洗送消毒包单信息
        /// </summary>
        /// <param name="launderNo">清洗单号</param>
        public void DeleteLaunderInfo(string launderNo)
        {
            // Unlike the other writes here, this begins no SingleTransaction; the DAO delete runs
            // directly on the opened connection.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.ProvideService.LaunderDAO dao = new EntityDAO.His.ProvideService.LaunderDAO(dataAccess);
                dao.DeleteLaunderInfo(launderNo);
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
        /// 清单审核
        /// </summary>
        public void LanuderAuditing(DataSet lanuderData)
        {
            // Audits one launder order and settles its disinfection lines in one transaction. The
            // header fields come from the first row of the first table, while the lines are read
            // from PRS_LAUNDER.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();

            try
            {
                int iRealAmount = 0, iAmount = 0;
                DataRow row = null;
                DateTime operatedate = DateTime.Now;

                EntityDAO.His.ProvideService.LaunderDAO dao = new EntityDAO.His.ProvideService.LaunderDAO(dataAccess);

                EntityDAO.His.ProvideService.DesinfectionManageDAO DesinfectionDAO = new EntityDAO.His.ProvideService.DesinfectionManageDAO(dataAccess);

                EntityData.His.ProvideService.DesinfectionManageData DesinfectionManageEntity = new EntityData.His.ProvideService.DesinfectionManageData();
                // This object is reused for every split in the loop and cleared before each use,
                // so its Rows[0] is always the row just imported.
                EntityData.His.ProvideService.DesinfectionManageData DesinfectionManageRefreshEntity = new EntityData.His.ProvideService.DesinfectionManageData();

                //修改审核标志
                row = lanuderData.Tables[0].Rows[0];
                // A stored mark of "1" means the order is already audited: the throw below is
                // caught, the transaction is rolled back, and the error is rethrown as
                // LogonException. Any other mark lets the audit proceed.
                string strMark = dao.FindAuditStateMark(row["LAUNDERNO"].ToString());
                if ("1" == strMark)
                {
                    throw new Exception("该清洗单已经审核!");
                }
                else
                {
                    // The audit flag is written before the lines are settled, so a failure in the
                    // loop rolls back the same transaction that holds the flag.
                    dao.LaunderAuditing(row["LAUNDERNO"].ToString(), row["AUDITINGOPERATORID"].ToString());
                }

                //回收送洗消毒包
                foreach (DataRow Row in lanuderData.Tables["PRS_LAUNDER"].Rows)
                {
                    // Looks up the disinfection line this launder row refers to. Rows[0] below
                    // expects the result to hold at least one row; otherwise an
                    // IndexOutOfRangeException aborts the audit and rolls it back.
                    DesinfectionManageEntity = (EntityData.His.ProvideService.DesinfectionManageData)DesinfectionDAO.FindDesinfectionInfo(Row["DESINFECTIONNO"].ToString(),
                        Convert.ToInt32(Row["DESINFECTIONSMALLNO"]));
                    // iRealAmount is the washed count on the launder row, and iAmount is the count
                    // recorded on the disinfection line.
                    iRealAmount = Convert.ToInt32(Row["AMOUNT"]);
                    iAmount = Convert.ToInt32(DesinfectionManageEntity.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["AMOUNT"]);
                    // When the counts are equal, the whole line gets state 1 and its add state is
                    // reset to 0. If iRealAmount exceeds iAmount, neither branch runs and the line
                    // is left unchanged.
                    if (iRealAmount == iAmount)
                    {
                        DesinfectionDAO.UpdateDesinfectionState(Row["DESINFECTIONNO"].ToString(),
                            Convert.ToInt32(Row["DESINFECTIONSMALLNO"]), 1);

                        DesinfectionDAO.UpdateDesinfectionAddState(Row["DESINFECTIONNO"].ToString(),
                            Convert.ToInt32(Row["DESINFECTIONSMALLNO"]), 0);
                    }
                    else if (iRealAmount < iAmount)
                    {
                        //插入未清洗包记录
                        DesinfectionManageRefreshEntity.Clear();
                        // In the split case, say 10 recorded and 7 washed, a copy of the line is
                        // inserted for the 3 unwashed packs, and the original line is cut to 7.
                        DesinfectionManageRefreshEntity.Tables["PRS_DESINFECTION_MANAGE"].ImportRow(
                            DesinfectionManageEntity.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]);
                        // This is the unwashed remainder; with 10 recorded and 7 washed it is 3.
                        DesinfectionManageRefreshEntity.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["AMOUNT"] = iAmount - iRealAmount;
                        // The money is recomputed from the launder row's price and rounded to two
                        // decimals, e.g. 3 packs at 12.345 gives 37.035 before rounding.
                        DesinfectionManageRefreshEntity.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["MONEY"] = Sylatro.Framework.Common.DecimalRound.Round(((iAmount - iRealAmount) * Convert.ToDecimal(Row["DESINFECTIONPRICE"])), 2);
                        // The new remainder line starts with both pack state and add state set to
                        // 0.
                        DesinfectionManageRefreshEntity.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["PACKSTATE"] = 0;
                        DesinfectionManageRefreshEntity.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["ADDSTATE"] = 0;
                        // The new small number is one above the current maximum for this
                        // disinfection number, so a maximum of 4 gives 5. It is read in the same
                        // transaction, before the insert that uses it.
                        DesinfectionManageRefreshEntity.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["DESINFECTIONSMALLNO"] = DesinfectionDAO.FindMaxSmallNo(Row["DESINFECTIONNO"].ToString()) + 1;
                        DesinfectionManageRefreshEntity.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["OPERATEDATE"] = operatedate;
                        DesinfectionDAO.insertEntity(DesinfectionManageRefreshEntity);

                        //更新已清洗包记录
                        DesinfectionManageEntity.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["AMOUNT"] = iRealAmount;
                        // The original line keeps only the washed packs, e.g. 7; its money is
                        // recomputed the same way and its pack state set to 1.
                        DesinfectionManageEntity.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["MONEY"] = Sylatro.Framework.Common.DecimalRound.Round((iRealAmount * Convert.ToDecimal(Row["DESINFECTIONPRICE"])), 2);
                        DesinfectionManageEntity.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["PACKSTATE"] = 1;
                        DesinfectionManageEntity.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["ADDSTATE"] = 0;
                        // This write comes after the remainder insert, so both halves of the split
                        // are saved before the next launder row is processed.
                        DesinfectionDAO.updateEntity(DesinfectionManageEntity);
                    }
                }
                // Commit runs only after every launder row has been settled; any failure before
                // this point rolls back the audit flag and every line change.
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion 

        #region 更新数据(先删除后添加)

        /// <summary>
        /// 更新数据(先删除后添加)
        /// </summary>
        /// <param name="entityData">DataSet实体</param>
        public void UpdateLaunderData(DataSet entityData)
        {
            // Replaces a launder order wholesale: all rows stored under the LAUNDERNO of the first
            // row of the first table are deleted, then every row in entityData is inserted.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();

            try
            {
                EntityDAO.His.ProvideService.LaunderDAO dao = new EntityDAO.His.ProvideService.LaunderDAO(dataAccess);

                //先删除后插入
                dao.DeleteLaunderInfo(entityData.Tables[0].Rows[0]["LAUNDERNO"].ToString());
                // The insert follows the delete in the same transaction, so if it fails the catch
                // rolls back the transaction holding both steps. Unlike insertEntity, rows keep
                // whatever LAUNDERNO, LAUNDERSMALLNO and OPERATETIME they already carry.
                dao.insertEntity(entityData);

                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        #endregion		
    }
}
