/*
 * Provides the business-layer entry points for records handled by ApplyDrawLeechdomDAO, and each
 * call is passed to a DAO built on a connection of its own. Every public method creates an
 * IDataAccess from DataAccessFactory, opens it, builds the DAO on it, delegates, and closes it in
 * finally. The insert, update and delete methods put the DAO call inside a SingleTransaction and
 * call Rollback if it fails. The query methods and both UpdateSendMark overloads call the DAO with
 * no transaction. The class has no fields, so calls share no state and need no set order. Any
 * exception reaches the caller as a LogonException with the original as its inner exception.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Sylatro.Data;
using Sylatro.ExceptionManagement;


namespace BusinessRules.His.Doctor
{
	/// <summary>
	/// ApplyDrawLeechdomRules 的摘要说明。
	/// </summary>
	public class ApplyDrawLeechdomRules
	{
		/// <summary>
		/// Nothing is set up here. Each method gets and releases its own connection, so one
		/// instance can be reused across calls.
		/// </summary>
		public ApplyDrawLeechdomRules()
		{
		}

        /// <summary>
        /// Assigns a new request ID to row 0 only and returns it through applyID once the commit
        /// has succeeded.
        /// </summary>
        public void insertEntity( DataSet entityData, ref string applyID)
		{
			// The connection is opened before the transaction is built on it, because
			// SingleTransaction is constructed on this IDataAccess. data.Close in finally runs
			// whether the call succeeds or throws.
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction SingleTransaction = new SingleTransaction(data);
			SingleTransaction.Begin();
			try
			{
				string ApplyId="";
				EntityDAO.His.Doctor.ApplyDrawLeechdomDAO ApplyDrawLeechdomDAO = new EntityDAO.His.Doctor.ApplyDrawLeechdomDAO(data);
				// The serial is drawn through the same connection, inside the transaction that
				// also performs the insert.
				ApplyId = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data,"C_APPLYDRAWLEECHDOM");
				// The ID is zero-padded to 10 characters. For example, serial 123 becomes
				// "0000000123". PadLeft leaves longer values as they are.
				ApplyId = ApplyId.PadLeft(10,'0');
				// If the DataSet has no tables, or Tables[0] has no rows, this indexing throws.
				// The catch then calls Rollback and rethrows as LogonException, and applyID keeps
				// the caller's value.
				entityData.Tables[0].Rows[0]["APPLYID"] = ApplyId;

				// The whole DataSet goes to the DAO. Rows after row 0 keep whatever APPLYID they
				// already carry.
				ApplyDrawLeechdomDAO.insertEntity(entityData);
				SingleTransaction.Commit();
				// applyID is set only after Commit, so a failed insert leaves the caller's value
				// unchanged.
				applyID = ApplyId;
			}
			catch(Exception Ex)
			{
				// Rollback is called before the exception is wrapped and rethrown, and finally
				// then closes the connection.
				SingleTransaction.Rollback();
				throw new LogonException(Ex.Message,Ex);
			}
			finally
			{
				data.Close();
			}
		}

        /// <summary>
        /// Floor-aware overload. The ID is padded to 9 characters and then given a one-letter floor
        /// prefix, so prefixed IDs are 10 characters long.
        /// </summary>
        public void insertEntity(DataSet entityData, ref string applyID,string floorNum)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction SingleTransaction = new SingleTransaction(data);
            SingleTransaction.Begin();
            try
            {
                string ApplyId = "";
                EntityDAO.His.Doctor.ApplyDrawLeechdomDAO applyDrawLeechdomDAO 
                    = new EntityDAO.His.Doctor.ApplyDrawLeechdomDAO(data);
                // Both insert overloads ask GetMaxSerialNo for the same key,
                // "C_APPLYDRAWLEECHDOM", so their IDs differ here only in padding and prefix.
                ApplyId = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, "C_APPLYDRAWLEECHDOM");
                // Padding to 9 leaves room for the one-letter prefix. For example, serial 45
                // becomes "000000045", and with floorNum "四楼" the ID is "C000000045". A serial
                // longer than 9 digits is not cut, so the prefixed ID grows past 10 characters.
                ApplyId = ApplyId.PadLeft(9, '0');
                // Only the floors from 二楼 to 六楼 map to the letters A to E. Any other value,
                // including null, gets no prefix and stays 9 characters long, for example
                // "000000123".
                if ("二楼"==floorNum)
                {
                    ApplyId = "A" + ApplyId;
                }
                else if ("三楼"==floorNum)
                {
                    ApplyId = "B" + ApplyId;
                }
                else if ("四楼"==floorNum)
                {
                    ApplyId = "C" + ApplyId;
                }
                else if ("五楼" == floorNum)
                {
                    ApplyId = "D" + ApplyId;
                }
                else if ("六楼" == floorNum)
                {
                    ApplyId = "E" + ApplyId;
                }
                // APPLYTIME is set here to the server's current time, overwriting any value the
                // caller supplied.
                entityData.Tables[0].Rows[0].BeginEdit();
                // Both columns are set between BeginEdit and EndEdit, so the row's change events
                // and constraint checks run once at EndEdit instead of once per column.
                entityData.Tables[0].Rows[0]["APPLYID"] = ApplyId;
                entityData.Tables[0].Rows[0]["APPLYTIME"] = DateTime.Now;
                entityData.Tables[0].Rows[0].EndEdit();
                // Row 0 carries the new ID and time before the DAO is called, and the DAO receives
                // the full DataSet.
                applyDrawLeechdomDAO.insertEntity(entityData);
                SingleTransaction.Commit();
                // As in the other overload, the ID is passed back only after a successful commit.
                applyID = ApplyId;
            }
            catch (Exception Ex)
            {
                SingleTransaction.Rollback();
                throw new LogonException(Ex.Message, Ex);
            }
            finally
            {
                data.Close();
            }
        }

		/// <summary>
		/// The whole DataSet is handed to the DAO, which decides which rows to write. Commit
		/// follows only if that call returns without throwing.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction SingleTransaction = new SingleTransaction(data);
			SingleTransaction.Begin();
			try
			{
				EntityDAO.His.Doctor.ApplyDrawLeechdomDAO ApplyDrawLeechdomDAO = new EntityDAO.His.Doctor.ApplyDrawLeechdomDAO(data);
				ApplyDrawLeechdomDAO.updateEntity(entityData);
				SingleTransaction.Commit();
			}
			catch(Exception Ex)
			{
				SingleTransaction.Rollback();
				throw new LogonException(Ex.Message,Ex);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// Follows the same flow as updateEntity, using the DAO's delete instead. A failure calls
		/// Rollback and rethrows as LogonException.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction SingleTransaction = new SingleTransaction(data);
			SingleTransaction.Begin();
			try
			{
				EntityDAO.His.Doctor.ApplyDrawLeechdomDAO ApplyDrawLeechdomDAO = new EntityDAO.His.Doctor.ApplyDrawLeechdomDAO(data);
				ApplyDrawLeechdomDAO.deleteEntity(entityData);
				SingleTransaction.Commit();
			}
			catch(Exception Ex)
			{
				SingleTransaction.Rollback();
				throw new LogonException(Ex.Message,Ex);
			}
			finally
			{
				data.Close();
			}
		}
		/// <summary>
		/// Lookups below open a connection without a transaction and wrap DAO errors in
		/// LogonException.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				EntityDAO.His.Doctor.ApplyDrawLeechdomDAO ApplyDrawLeechdomDAO = new EntityDAO.His.Doctor.ApplyDrawLeechdomDAO(data);
				// The DataSet is returned from inside try, and finally still closes the
				// connection. The caller gets a disconnected DataSet that stays usable after the
				// close.
				return ApplyDrawLeechdomDAO.FindByPrimaryKey(strKeyValue);

			}
			catch(Exception Ex)
			{
				throw new LogonException(Ex.Message,Ex);
			}
			finally
			{
				data.Close();
			}
		}
		/// <summary>
		/// The ArrayList is passed to the DAO unchanged. How its entries map to key columns is
		/// decided there.
		/// </summary>
		public  DataSet  FindByPrimaryKey( System.Collections.ArrayList KeyValue  )
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				EntityDAO.His.Doctor.ApplyDrawLeechdomDAO ApplyDrawLeechdomDAO = new EntityDAO.His.Doctor.ApplyDrawLeechdomDAO(data);
				return ApplyDrawLeechdomDAO.FindByPrimaryKey(KeyValue);

			}
			catch(Exception Ex)
			{
				throw new LogonException(Ex.Message,Ex);
			}
			finally
			{
				data.Close();
			}
		}
		#region 科室最后领血时间

		/// <summary>
		/// 科室最后领血时间
		/// </summary>
		/// <param name="OperatorOfficeID">科室ID</param>
		public DataSet FindLastStartTimeByOfficeID(string OperatorOfficeID)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				EntityDAO.His.Doctor.ApplyDrawLeechdomDAO ApplyDrawLeechdomDAO = new EntityDAO.His.Doctor.ApplyDrawLeechdomDAO(data);
				// The office ID is passed through without checks, so a null or empty value goes
				// straight to the DAO.
				return ApplyDrawLeechdomDAO.FindLastStartTimeByOfficeID(OperatorOfficeID);
			}
			catch(Exception Ex)
			{
				throw new LogonException(Ex.Message,Ex);
			}
			finally
			{
				data.Close();
			}
		}

		#endregion

		#region 输血后病人反应查询
		/// <summary>
		/// sendMark is passed straight through to the DAO as the sent-status filter.
		/// </summary>
		public DataSet FindRequestInfo(int sendMark)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				EntityDAO.His.Doctor.ApplyDrawLeechdomDAO applyDrawLeechdomDAO = new EntityDAO.His.Doctor.ApplyDrawLeechdomDAO(data);
				return applyDrawLeechdomDAO.FindRequestInfo(sendMark);
			}
			catch(Exception Ex)
			{
				throw new LogonException(Ex.Message,Ex);
			}
			finally
			{
				data.Close();
			}
		}		
		
		/// <summary>
		/// 根据药剂科查询
		/// </summary>
		/// <param name="sendMark">是否已发</param>
		/// <param name="pharmacyId">药剂科ID</param>
		/// <returns>DataSet</returns>
		public DataSet FindOfficeInfo(int sendMark,string pharmacyId)

		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				EntityDAO.His.Doctor.ApplyDrawLeechdomDAO applyDrawLeechdomDAO
					 = new EntityDAO.His.Doctor.ApplyDrawLeechdomDAO(data);
				return applyDrawLeechdomDAO.FindOfficeInfo(sendMark,pharmacyId);
			}
			catch(Exception Ex)
			{
				throw new LogonException(Ex.Message,Ex);
			}
			finally
			{
				data.Close();
			}
		}
        
		/// <summary>
		/// 根据开单科室查询
		/// </summary>
		/// <param name="sendMark">是否已发</param>
		/// <param name="officeId">开单科室</param>
		/// <param name="pharmacyId">药剂科ID</param>
		/// <returns>DataSet</returns>
		public DataSet FindOfficeRequestInfo(int sendMark,string officeId,string pharmacyId)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				EntityDAO.His.Doctor.ApplyDrawLeechdomDAO applyDrawLeechdomDAO
 = new EntityDAO.His.Doctor.ApplyDrawLeechdomDAO(data);
				// officeId is added to the sendMark and pharmacyId filters of FindOfficeInfo. As
				// there, sendMark stays the first argument.
				return applyDrawLeechdomDAO.FindOfficeRequestInfo(sendMark,officeId,pharmacyId);
			}
			catch(Exception Ex)
			{
				throw new LogonException(Ex.Message,Ex);
			}
			finally
			{
				data.Close();
			}
		}
        
		/// <summary>
		/// 领血申请
		/// </summary>
		/// <param name="operatorOfficeId">开单科室id</param>
		/// <param name="pharmacyId">药剂科id</param>
		/// <param name="sendMark">是否已发</param>
		/// <returns>DataSet</returns>
		public DataSet FindApplyInfo(string operatorOfficeId,string pharmacyId,int sendMark)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				EntityDAO.His.Doctor.ApplyDrawLeechdomDAO applyDrawLeechdomDAO
 = new EntityDAO.His.Doctor.ApplyDrawLeechdomDAO(data);
				// The argument order differs from FindOfficeRequestInfo: here sendMark comes last,
				// matching the DAO overload it calls.
				return applyDrawLeechdomDAO.FindApplyInfo(operatorOfficeId,pharmacyId,sendMark);
			}
			catch(Exception Ex)
			{
				throw new LogonException(Ex.Message,Ex);
			}
			finally
			{
				data.Close();
			}
		}

        /// <summary>
        /// This is the two-filter form. The three- and four-argument overloads below add
        /// leechdomtype and then floorNum, and each calls the DAO overload with the same
        /// parameters.
        /// </summary>
        public DataSet FindLastTimeByOfficeIdPharmacyId(string OperatorOfficeId, string pharmacyId)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Doctor.ApplyDrawLeechdomDAO
                    applyDrawLeechdomDAO = new EntityDAO.His.Doctor.ApplyDrawLeechdomDAO(data);
                return applyDrawLeechdomDAO.FindLastTimeByOfficeIdPharmacyId(OperatorOfficeId, pharmacyId);
            }
            catch (Exception Ex)
            {
                throw new LogonException(Ex.Message, Ex);
            }
            finally
            {
                data.Close();
            }
        }
		
		/// <summary>
		/// 血库打印
		/// </summary>
		/// <param name="officeId">科室ID</param>
		public DataSet FindApplyInfo(string officeId)
		{
			// Shares the name FindApplyInfo with the three-argument form, but filters on the
			// office ID alone.
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				EntityDAO.His.Doctor.ApplyDrawLeechdomDAO applyDrawLeechdomDAO
 = new EntityDAO.His.Doctor.ApplyDrawLeechdomDAO(data);
				return applyDrawLeechdomDAO.FindApplyInfo(officeId);
			}
			catch(Exception Ex)
			{
				throw new LogonException(Ex.Message,Ex);
			}
			finally
			{
				data.Close();
			}
		}
		#endregion

		#region 
		/// <summary>
		/// Combines the applyId of FindRequestInfo(string) with the sendMark of
		/// FindRequestInfo(int). Each overload forwards to the DAO overload with the same
		/// parameters.
		/// </summary>
		public DataSet FindRequestInfo(string applyId,int sendMark)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				EntityDAO.His.Doctor.ApplyDrawLeechdomDAO applyDrawLeechdomDAO = new EntityDAO.His.Doctor.ApplyDrawLeechdomDAO(data);
				return applyDrawLeechdomDAO.FindRequestInfo(applyId,sendMark);
			}
			catch(Exception Ex)
			{
				throw new LogonException(Ex.Message,Ex);
			}
			finally
			{
				data.Close();
			}
		}
		
		/// <summary>
		/// 输血反应打印
		/// </summary>
		/// <param name="applyId">申请单号</param>
		public DataSet FindRequestInfo(string applyId)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				EntityDAO.His.Doctor.ApplyDrawLeechdomDAO applyDrawLeechdomDAO
 = new EntityDAO.His.Doctor.ApplyDrawLeechdomDAO(data);
				return applyDrawLeechdomDAO.FindRequestInfo(applyId);
			}
			catch(Exception Ex)
			{
				throw new LogonException(Ex.Message,Ex);
			}
			finally
			{
				data.Close();
			}
		}
		#endregion

        public DataSet FindLastTimeByOfficeIdPharmacyId(string OperatorOfficeId, string pharmacyId, string leechdomtype)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Doctor.ApplyDrawLeechdomDAO
                    applyDrawLeechdomDAO = new EntityDAO.His.Doctor.ApplyDrawLeechdomDAO(data);
                // Adds leechdomtype to the filters of the two-argument overload above.
                return applyDrawLeechdomDAO.FindLastTimeByOfficeIdPharmacyId(OperatorOfficeId, pharmacyId,leechdomtype);
            }
            catch (Exception Ex)
            {
                throw new LogonException(Ex.Message, Ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// Runs without a transaction, so a failure partway relies only on the DAO's own handling.
        /// </summary>
        public void UpdateSendMark(string applyId, int sendMark)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Doctor.ApplyDrawLeechdomDAO 
                    applyDrawLeechdomDAO = new EntityDAO.His.Doctor.ApplyDrawLeechdomDAO(data);
                // The method returns nothing, so a failure shows up only as the LogonException
                // thrown by the catch below.
                applyDrawLeechdomDAO.UpdateSendMark(applyId, sendMark);
            }
            catch (Exception Ex)
            {
                throw new LogonException(Ex.Message, Ex);
            }
            finally
            {
                data.Close();
            }
        }

        #region 科室最后领血时间

        /// <summary>
        /// 科室最后领血时间
        /// </summary>
        /// <param name="officeId">科室ID</param>
        public DataSet FindLastTimeByOfficeIdPharmacyId(string officeId, string pharmacyId, string leechdomtype,string floorNum)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Doctor.ApplyDrawLeechdomDAO ApplyDrawLeechdomDAO
                    = new EntityDAO.His.Doctor.ApplyDrawLeechdomDAO(data);
                // floorNum is passed on as given. Unlike in insertEntity, nothing here maps it to
                // a letter.
                return ApplyDrawLeechdomDAO.FindLastTimeByOfficeIdPharmacyId(officeId, pharmacyId, leechdomtype, floorNum);
            }
            catch (Exception Ex)
            {
                throw new LogonException(Ex.Message, Ex);
            }
            finally
            {
                data.Close();
            }
        }

        #endregion
        /// <summary>
        /// Also records the sending office. Like the two-argument overload, no transaction is
        /// opened here.
        /// </summary>
        public void UpdateSendMark(string applyId, string sendLeeOfficeId, int sendMark)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Doctor.ApplyDrawLeechdomDAO
                    applyDrawLeechdomDAO = new EntityDAO.His.Doctor.ApplyDrawLeechdomDAO(data);
                applyDrawLeechdomDAO.UpdateSendMark(applyId, sendLeeOfficeId,sendMark);
            }
            catch (Exception Ex)
            {
                throw new LogonException(Ex.Message, Ex);
            }
            finally
            {
                data.Close();
            }
        }
        public  DataSet FindOfficeInfoByOfficeType(int sendMark, string pharmacyId, string officeType)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Doctor.ApplyDrawLeechdomDAO
                    applyDrawLeechdomDAO = new EntityDAO.His.Doctor.ApplyDrawLeechdomDAO(data);
                // officeType is a third filter alongside FindOfficeInfo's sendMark and pharmacyId,
                // and all three go to the DAO unchanged.
                return applyDrawLeechdomDAO.FindOfficeInfoByOfficeType(sendMark, pharmacyId, officeType);
            }
            catch (Exception Ex)
            {
                throw new LogonException(Ex.Message, Ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        ///通过开单科室、执行科室进行查询 返回发送时间
        /// </summary>
        /// <param name="BILLOFOFFICEID">开单科室</param>
        /// <param name="EXECOFFICEID">执行科室</param>
        public string FindMEDORDEXECTimeByBILLOFOFFICEID(string BILLOFOFFICEID, string EXECOFFICEID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Doctor.ApplyDrawLeechdomDAO
                    applyDrawLeechdomDAO = new EntityDAO.His.Doctor.ApplyDrawLeechdomDAO(data);
                // The DAO's string is returned as it comes. Its format, and what comes back when
                // nothing matches, are decided by the DAO.
                return applyDrawLeechdomDAO.FindMEDORDEXECTimeByBILLOFOFFICEID(BILLOFOFFICEID, EXECOFFICEID);
            }
            catch (Exception Ex)
            {
                throw new LogonException(Ex.Message, Ex);
            }
            finally
            {
                data.Close();
            }
        }
	}
}
