/*
 * Serves the storeroom ledger of item account detail. Each public method opens its own connection
 * from DataAccessFactory, calls one DAO on it, closes it in finally, and wraps any exception in
 * LogonException with the original as inner. Most calls go to LeechdomAccountDetailDAO; the
 * storeroom and stock lookups go to MedicStorageDAO and TwoStorageDAO. insertEntity and
 * InsertLeechdomBatch give each non-deleted row a new ID before inserting, and insertEntity also
 * stamps one shared operate time. The DataSet-based insert, update and delete run in a
 * SingleTransaction, while the string-keyed deletes and deleteData run without one.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Storeroom;

namespace BusinessRules.His.Storeroom
{
    /// <summary>
    /// LeechdomAccountDetailRules 的摘要说明。
    /// </summary>
    public class LeechdomAccountDetailRules
    {
        /// <summary>
        /// Holds no state; every method creates and closes its own connection, so one instance can
        /// serve many calls.
        /// </summary>
        public LeechdomAccountDetailRules()
        {
        }
         /// <summary>
		/// 添加一个实体
		/// </summary>
		/// <param name="entityData">数据库数据集</param>
        public void insertEntity(DataSet entityData)
        {
            // Open and Begin come before the try, so a failure there is not wrapped in
            // LogonException and meets no rollback.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                // Read once, so every row in this batch carries the same operate time, year and
                // month, and summary rows get the same OPERATIONDATE.
                DateTime curDate = DateTime.Now;
                string id = string.Empty;
                // Only table 0 is stamped. Its Deleted rows are skipped, since reading or writing
                // their fields would throw and they need no ID.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    if (dr.RowState == DataRowState.Deleted)
                        continue;
                    // A new serial is drawn per row through the transaction's connection, so a
                    // batch of N live rows draws N IDs in row order.
                    id = MaxSerialNo.GetMaxSerialNo(dataAccess, "T_LEECHDOM_ACCOUNTDETAIL_ID");
                    dr["ID"] = id;
                    dr["OperateDate"] = curDate;
                    // Year and month are stored as unpadded strings: a March date gives "3", not
                    // "03", and December gives "12".
                    dr["OperatedYear"] = curDate.Year.ToString();
                    dr["OperatedMonth"] = curDate.Month.ToString();
                    // Only rows whose Summary is exactly 本次合计 or 本次累计 get OPERATIONDATE set to the
                    // batch time; every other row keeps the value the caller supplied.
                    if ("本次合计" == dr["Summary"].ToString() || "本次累计" == dr["Summary"].ToString())
                    {
                        dr["OPERATIONDATE"] = curDate;
                    }
                }
                LeechdomAccountDetailDAO leechdomAccountDetailDAO = new LeechdomAccountDetailDAO(dataAccess);
                // The whole DataSet goes to the DAO, including rows skipped above, after all IDs
                // and dates are set; which row states it writes is left to the DAO.
                leechdomAccountDetailDAO.insertEntity(entityData);
                tran.Commit();
            }
            catch (Exception e)
            {
                // Rollback covers every row this call wrote, so the batch is written entirely or
                // not at all on this connection.
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        /// <summary>
        /// 导入的添加一个实体
        /// </summary>
        /// <param name="entityData">数据库数据集</param>
        public void InsertLeechdomBatch(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                DateTime curDate = DateTime.Now;
                string id = string.Empty;
                // Deleted rows are skipped here for the same reason as in insertEntity: their
                // fields cannot be accessed.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    if (dr.RowState == DataRowState.Deleted)
                        continue;
                    // Unlike insertEntity, GetMaxSerialNo is called without dataAccess, and only
                    // ID is filled. OperateDate, the year and month fields and OPERATIONDATE stay
                    // as the imported rows carry them.
                    id = MaxSerialNo.GetMaxSerialNo("T_LEECHDOM_ACCOUNTDETAIL_ID");
                    dr["ID"] = id;
                }
                LeechdomAccountDetailDAO leechdomAccountDetailDAO = new LeechdomAccountDetailDAO(dataAccess);
                // Same DAO insert as insertEntity, inside this method's transaction; the rows
                // reach it with only their IDs changed.
                leechdomAccountDetailDAO.insertEntity(entityData);
                tran.Commit();
            }
            catch (Exception e)
            {
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }

        }

		/// <summary>
		/// 更新一个实体
		/// </summary>
		/// <param name="entityData">数据库数据集</param>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction tran = new SingleTransaction(dataAccess);
			tran.Begin();
			try
			{
				LeechdomAccountDetailDAO leechdomAccountDetailDAO = new LeechdomAccountDetailDAO(dataAccess);
				// The DataSet goes to the DAO as is; no IDs or dates are stamped here, so rows
				// keep the values they already hold.
				leechdomAccountDetailDAO.updateEntity(entityData);
				tran.Commit();
			}
			catch(Exception e)
			{
				tran.Rollback();
				throw new LogonException(e.Message, e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 删除一条实体
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction tran = new SingleTransaction(dataAccess);
			tran.Begin();
			try
			{
				LeechdomAccountDetailDAO leechdomAccountDetailDAO = new LeechdomAccountDetailDAO(dataAccess);
				// Runs inside a transaction, so a failure partway through rolls back every row
				// this call deleted.
				leechdomAccountDetailDAO.deleteEntity(entityData);
				tran.Commit();
			}
			catch(Exception e)
			{
				tran.Rollback();
				throw new LogonException(e.Message, e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 根据主键值查找相应的记录
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>查询的数据集</returns>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			// Finders open no transaction; the finally block closes the connection even after the
			// return statement has run.
			try
			{
				LeechdomAccountDetailDAO leechdomAccountDetailDAO = new LeechdomAccountDetailDAO(dataAccess);
				return leechdomAccountDetailDAO.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 根据主键值查找相应的记录
		/// </summary>
		/// <param name="KeyValue">主键值</param>
		/// <returns>查询的数据集</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				LeechdomAccountDetailDAO leechdomAccountDetailDAO = new LeechdomAccountDetailDAO(dataAccess);
				// Same as the object overload, but the key values arrive as an ArrayList and are
				// passed on unchanged; the argument's compile-time type decides which overload is
				// called.
				return leechdomAccountDetailDAO.FindByPrimaryKey(KeyValue);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

        /// <summary>
        /// 查找指定药房药剂信息

        /// </summary>
        public DataSet FindStoreroomLeechdomInfo(string strValue, string storeroomId)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                // Goes to MedicStorageDAO.FindLeechdomInfo with the same two arguments, so this
                // lookup does not go through LeechdomAccountDetailDAO.
                MedicStorageDAO medicStorageDAO = new MedicStorageDAO(dataAccess);
                return medicStorageDAO.FindLeechdomInfo(strValue, storeroomId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public DataSet FindTwoStorageLeechdomInfo(string strValue, string storeroomId)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                TwoStorageDAO twoStorageDAO = new TwoStorageDAO(dataAccess);
                // Same shape as FindStoreroomLeechdomInfo, but routed to
                // TwoStorageDAO.FindCodexInfo with the search value and storeroom ID.
                return twoStorageDAO.FindCodexInfo(strValue, storeroomId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查找药房下对应药剂流水账明细(查询所有的)
        /// </summary>
        public DataSet FindAll(string storeroomId, string startTime, string endTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomAccountDetailDAO leechdomAccountDetailDAO = new LeechdomAccountDetailDAO(dataAccess);
                // Start and end times are passed as strings; no parsing or range check happens
                // here, so their format is whatever the DAO accepts.
                return leechdomAccountDetailDAO.FindAll(storeroomId, startTime, endTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 药房四个账本的会计月控制
        /// </summary>
        public DataSet FindOperationData(string storeroomId, string leechdomNo)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomAccountDetailDAO leechdomAccountDetailDAO = new LeechdomAccountDetailDAO(dataAccess);
                // This overload takes a storeroom and an item and returns a DataSet; the
                // single-argument overload further down returns an int instead.
                return leechdomAccountDetailDAO.FindOperationData(storeroomId, leechdomNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 重登帐时查找药剂最大操作日期时间
        /// </summary>
        public DataSet FindMaxTime(string storeroomId, string leechdomNo)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomAccountDetailDAO leechdomAccountDetailDAO = new LeechdomAccountDetailDAO(dataAccess);
                // Pairs with the single-argument FindMaxTime further down, which covers the whole
                // storeroom without leechdomNo.
                return leechdomAccountDetailDAO.FindMaxTime(storeroomId, leechdomNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查找药房下一个药剂流水账最后一次的台账截至日期
        /// </summary>
        public DataSet FindStartDateTimeAndEndDateTime(string storeroomId, string leechdomNo)
        {

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomAccountDetailDAO leechdomAccountDetailDAO = new LeechdomAccountDetailDAO(dataAccess);
                // Item-level form; the single-argument FindStartDateTimeAndEndDateTime below drops
                // leechdomNo and covers the whole storeroom.
                return leechdomAccountDetailDAO.FindStartDateTimeAndEndDateTime(storeroomId, leechdomNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查找药房下对应药剂流水账明细
        /// </summary>
        public DataSet FindAll(string storeroomId, string leechdomNo)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomAccountDetailDAO leechdomAccountDetailDAO = new LeechdomAccountDetailDAO(dataAccess);
                // Overload resolution picks this by argument count: two strings select this query,
                // while three select the time-range FindAll above.
                return leechdomAccountDetailDAO.FindAll(storeroomId, leechdomNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查找药房下对应药剂流水账明细
        /// </summary>
        public DataSet FindLeechdomAccountDetail(string storeroomId, string leechdomNo)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomAccountDetailDAO leechdomAccountDetailDAO = new LeechdomAccountDetailDAO(dataAccess);
                // The two-argument form; the overload below adds summary and forwards it to the
                // DAO unchanged.
                return leechdomAccountDetailDAO.FindLeechdomAccountDetail(storeroomId, leechdomNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查找药房下对应药剂流水账明细
        /// </summary>
        public DataSet FindLeechdomAccountDetail(string storeroomId, string leechdomNo, string summary)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomAccountDetailDAO leechdomAccountDetailDAO = new LeechdomAccountDetailDAO(dataAccess);
                // The summary string is passed through unchanged, so matching against stored
                // summaries is left to the DAO.
                return leechdomAccountDetailDAO.FindLeechdomAccountDetail(storeroomId, leechdomNo, summary);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 删除一条实体
        /// </summary>
        public void deleteEntity(string StoreRoomID, string EndTime,string leechdomNo)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomAccountDetailDAO leechdomAccountDetailDAO = new LeechdomAccountDetailDAO(dataAccess);
                // No SingleTransaction here, so the DAO call gets no Begin, Commit or Rollback
                // from this method; EndTime is passed as a string, unparsed.
                leechdomAccountDetailDAO.deleteEntity(StoreRoomID, EndTime, leechdomNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查找药剂信息
        /// </summary>
        public DataSet FindLeechdomAccountInfo(string storeroomId, string leechdomNo, string endTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomAccountDetailDAO leechdomAccountDetailDAO = new LeechdomAccountDetailDAO(dataAccess);
                // Three FindLeechdomAccountInfo overloads take (storeroom, endTime), (storeroom,
                // item, endTime) and (storeroom, item, startTime, endTime). All parameters are
                // strings, so a swapped argument still compiles.
                return leechdomAccountDetailDAO.FindLeechdomAccountInfo(storeroomId, leechdomNo, endTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 反查找药剂操作最大时间
        /// </summary>
        public DataSet FindMaxTime(string storeroomId)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomAccountDetailDAO leechdomAccountDetailDAO = new LeechdomAccountDetailDAO(dataAccess);
                // Storeroom-wide form of FindMaxTime; it forwards only the storeroom ID.
                return leechdomAccountDetailDAO.FindMaxTime(storeroomId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 反查找药房药剂上次截至时间
        /// </summary>
        public DataSet FindStartDateTimeAndEndDateTime(string storeroomId)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomAccountDetailDAO leechdomAccountDetailDAO = new LeechdomAccountDetailDAO(dataAccess);
                // Storeroom-wide form of FindStartDateTimeAndEndDateTime; it forwards only the
                // storeroom ID.
                return leechdomAccountDetailDAO.FindStartDateTimeAndEndDateTime(storeroomId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查找药剂信息
        /// </summary>
        public DataSet FindLeechdomAccountInfo(string storeroomId, string endTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomAccountDetailDAO leechdomAccountDetailDAO = new LeechdomAccountDetailDAO(dataAccess);
                // Two-argument overload: it passes storeroom and end time, with no item filter.
                return leechdomAccountDetailDAO.FindLeechdomAccountInfo(storeroomId, endTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 删除一条实体
        /// </summary>
        public void deleteEntity(string StoreRoomID, string EndTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomAccountDetailDAO leechdomAccountDetailDAO = new LeechdomAccountDetailDAO(dataAccess);
                // Two-string overload of deleteEntity; the three-string overload above adds
                // leechdomNo, and neither opens a transaction.
                leechdomAccountDetailDAO.deleteEntity(StoreRoomID, EndTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查找药房

        /// </summary>
        public DataSet FindStoreroomInfo(string storeroomId)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MedicStorageDAO medicStorageDAO = new MedicStorageDAO(dataAccess);
                // Storeroom lookup goes to MedicStorageDAO, the same DAO FindStoreroomLeechdomInfo
                // uses, rather than the ledger DAO.
                return medicStorageDAO.FindStoreroomInfo(storeroomId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询药剂各截至日期最后一条查询日期

        /// </summary>
        public DataSet FindLeechdomEndSumData(string storeroomId, string leechdomNo)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomAccountDetailDAO leechdomAccountDetailDAO = new LeechdomAccountDetailDAO(dataAccess);
                // Forwards storeroom and item to the DAO unchanged, on a connection closed in
                // finally once the result is returned.
                return leechdomAccountDetailDAO.FindLeechdomEndSumData(storeroomId, leechdomNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据摘要查找药剂
        /// </summary>
        /// <param name="storeroomId">药房ID</param>
        /// <param name="leechdomNo">药剂编号</param>
        /// <param name="summary">摘要</param>
        /// <returns></returns>
        public DataSet FindLeechdomInfoBySummary(string storeroomId, string leechdomNo, string summary)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomAccountDetailDAO leechdomAccountDetailDAO = new LeechdomAccountDetailDAO(dataAccess);
                // All three arguments go to the DAO as given; an empty or null summary is not
                // checked here.
                return leechdomAccountDetailDAO.FindLeechdomInfoBySummary(storeroomId, leechdomNo, summary);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查找药剂信息
        /// </summary>
        public DataSet FindAllLeechdomAccountInfo(string storeroomId, string endTime, string summary)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomAccountDetailDAO leechdomAccountDetailDAO = new LeechdomAccountDetailDAO(dataAccess);
                // Like the three-argument FindLeechdomAccountInfo, but the third string is a
                // summary, not an item number; argument order decides the meaning.
                return leechdomAccountDetailDAO.FindAllLeechdomAccountInfo(storeroomId, endTime,summary);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 通过摘要查询台帐信息(FindLeechdomInfoBySummary和FindAllLeechdomAccountInfo的结合)
        /// </summary>
        public DataSet FindAccountInfoBySummary(string storeroomId, string summary)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomAccountDetailDAO leechdomAccountDetailDAO = new LeechdomAccountDetailDAO(dataAccess);
                // Takes only storeroom and summary, with no item or date filter, and forwards both
                // unchanged.
                return leechdomAccountDetailDAO.FindAccountInfoBySummary(storeroomId, summary);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        /// 查找药剂操作最大时间
        /// </summary>
        public int FindOperationData(string storeroomId)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomAccountDetailDAO leechdomAccountDetailDAO = new LeechdomAccountDetailDAO(dataAccess);
                // Returns the DAO's int directly. On failure, callers get a LogonException rather
                // than any default number.
                return leechdomAccountDetailDAO.FindOperationData(storeroomId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查找药剂上期结余数据为无的药剂编码
        /// </summary>
        public DataSet FindNoTermBeginLeechdom(string storeroomId, string summary)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomAccountDetailDAO leechdomAccountDetailDAO = new LeechdomAccountDetailDAO(dataAccess);
                // Forwards storeroom and summary unchanged; the result set comes straight from the
                // DAO.
                return leechdomAccountDetailDAO.FindNoTermBeginLeechdom(storeroomId, summary);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据开始日期截至日期和摘要删除
        /// </summary>
        public void deleteData(string storeRoomID, string summary)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomAccountDetailDAO leechdomAccountDetailDAO = new LeechdomAccountDetailDAO(dataAccess);
                // Takes only storeroom and summary, and opens no transaction here, so whatever the
                // DAO deletes is not rolled back by this method.
                leechdomAccountDetailDAO.deleteData(storeRoomID, summary);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查找药剂信息
        /// </summary>
        public DataSet FindLeechdomAccountInfo(string storeroomId, string leechdomNo, string startTime, string endTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomAccountDetailDAO leechdomAccountDetailDAO = new LeechdomAccountDetailDAO(dataAccess);
                // Four-argument overload: adds a start time to the item and end-time form, all
                // passed as unparsed strings.
                return leechdomAccountDetailDAO.FindLeechdomAccountInfo(storeroomId, leechdomNo, startTime, endTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查找药剂变更操作详细信息
        /// </summary>
        public DataSet FindLeechdomOperationInfo(string pharmacyId, string leechdomNo, string startTime, string endTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomAccountDetailDAO leechdomAccountDetailDAO = new LeechdomAccountDetailDAO(dataAccess);
                // The first argument, pharmacyId, is passed in the same position that storeroomId
                // takes in the other finders.
                return leechdomAccountDetailDAO.FindLeechdomOperationInfo(pharmacyId, leechdomNo, startTime, endTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
