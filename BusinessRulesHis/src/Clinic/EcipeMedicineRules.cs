/*
 * Acts as a thin business layer over EcipeMedicineDAO. Each public method asks
 * DataAccessFactory.instance for a fresh IDataAccess, opens it, builds a DAO on that connection,
 * forwards its arguments unchanged and closes the connection in a finally block, so no connection
 * or other state is shared between calls. The write methods insertEntity, updateEntity and
 * deleteEntity also wrap the DAO call in a SingleTransaction that is committed on success and
 * rolled back on failure, while the queries and updateEcipeEntity run without one. Any exception
 * raised inside a try block reaches the caller as a LogonException that keeps the original message
 * and holds the original exception as its inner exception. The ten-argument MedSellTaxis is the
 * only method that reshapes a result: it turns doctor IDs into names through UsersDAO on the same
 * connection.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityDAO.His.Clinic;

using EntityDAO.His.Common;

namespace BusinessRules.His.Clinic
{
	/// <summary>
	/// EcipeMedicineRules 的摘要说明。
	/// </summary>
	public class EcipeMedicineRules
	{
		/// <summary>
		/// The class holds no fields, so an instance can be created per request or reused freely;
		/// every method sets up and tears down its own connection.
		/// </summary>
		public EcipeMedicineRules()
		{
		}
		
		
		#region 基本函数

		#region insertEntity

		/// <summary>
		/// 在指定的DataSet插入数据
		/// </summary>
		/// <param name="entityData">符合规则的DataSet</param>
		public void insertEntity(DataSet entityData)
		{
			// A new data access object is created for each call. Open runs before the try, so if
			// opening fails, the exception reaches the caller unchanged rather than as
			// LogonException, and the finally block that closes the connection is never entered.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			// The transaction is bound to this connection and begun before the DAO exists, so
			// commands the DAO issues through dataAccess fall inside it. Begin also sits outside
			// the try, so a failure there is neither rolled back nor wrapped.
			SingleTransaction trans = new SingleTransaction(dataAccess);
			trans.Begin();

			try
			{
				// The DAO is given the same dataAccess that carries the transaction, which is what
				// ties its writes to the Commit and Rollback below.
				EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);
				entityDAO.insertEntity(entityData);

				// Commit is reached only when the DAO call returns normally, so a DataSet whose
				// insert throws partway through is not committed.
				trans.Commit();
			}
			catch (Exception ex)
			{
				// Rolling back before rethrowing discards whatever the DAO had already written in
				// this call. The cause, whatever its type, is then rethrown as LogonException with
				// ex kept as InnerException, so callers that need the real error must look there.
				trans.Rollback();
				 throw new LogonException(ex.Message, ex);
			}
			finally
			{
				// This runs after either Commit or Rollback, so the connection is released on both
				// paths.
				dataAccess.Close();
			}
		}
		#endregion

		#region updateEntity

		/// <summary>
		/// 更新指定的DataSet
		/// </summary>
		/// <param name="entityData">符合规则的DataSet</param>
		public void updateEntity(DataSet entityData)
		{
			// This follows the same shape as insertEntity: its own connection, a transaction begun
			// before the try, the DAO update inside it, and rollback plus LogonException on
			// failure.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			SingleTransaction trans = new SingleTransaction(dataAccess);
			trans.Begin();

			try
			{
				EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);
				// Which rows of the DataSet are written is decided inside the DAO; this method
				// only decides whether the work as a whole is committed or rolled back.
				entityDAO.updateEntity(entityData);
				
				trans.Commit();
			}
			catch (Exception ex)
			{
				trans.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}


		#endregion

		#region deleteEntity

		/// <summary>
		/// 删除指定的DataSet
		/// </summary>
		/// <param name="entityData">符合规则的DataSet</param>
		public void deleteEntity(DataSet entityData)
		{
			// This mirrors insertEntity but calls the DAO's deleteEntity. If the DAO throws
			// partway through, the rows it had already deleted in this call are rolled back with
			// the rest.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			SingleTransaction trans = new SingleTransaction(dataAccess);
			trans.Begin();

			try
			{
				EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);
				entityDAO.deleteEntity(entityData);

				trans.Commit();
			}
			catch (Exception ex)
			{
				trans.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		#endregion

		#region FindByPrimaryKey

		/// <summary>
		/// 通过主键获取指定的DataSet
		/// </summary>
		/// <param name="strKeyValue">主键</param>
		/// <returns>获取的DataSet</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			// Reads take no transaction: the connection is opened, queried once and closed.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			try
			{
				EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);
				// Returning from inside the try still runs the finally, so the connection is
				// closed before the caller receives the DataSet. As an ADO.NET DataSet it holds
				// its rows in memory and stays usable afterwards. The key is typed object and is
				// passed through unchecked.
				return entityDAO.FindByPrimaryKey(strKeyValue);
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
		#endregion

		#region FindSendList

		/// <summary>
		/// 发药表查询
		/// </summary>
		/// <returns>获取的DataSet</returns>
		public DataSet FindSendList( )
		{
			// This is the parameterless overload of FindSendList. The string, string-plus-int and
			// two-string overloads further down differ only in which filter values they forward to
			// the matching DAO overload.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			try
			{
				EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);				
				return entityDAO.FindSendList();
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
		/// 发药表查询根据库房编号
		/// </summary>
		/// <param name="storeroomid"></param>
		/// <returns></returns>
		public DataSet FindSendList(string storeroomid)
		{
			// storeroomid goes to the DAO untouched; a null or empty value is not filtered out
			// here.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			try
			{
				EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);				
				return entityDAO.FindSendList(storeroomid);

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

		#endregion

		#region FindByDetailAccountID

		/// <summary>
		/// 通过门诊账号获取指定的DataSet
		/// </summary>
		/// <param name="KeyValue">门诊账号</param>
		/// <returns>获取的DataSet</returns>
		public DataSet FindByDetailAccountID(string KeyValue)
		{
			// The account ID is forwarded as given, with no trimming or empty check. The
			// two-argument overload below adds storeroomid and otherwise behaves the same.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			try
			{
				EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);				
				return entityDAO.FindByDetailAccountID( KeyValue);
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
		/// 通过门诊账号和库房编号获取指定的DataSet
		/// </summary>
		/// <param name="KeyValue">门诊账号</param>
		/// <param name="storeroomid">库房编号</param>
		/// <returns>获取的DataSet</returns>
		public DataSet FindByDetailAccountID(string KeyValue,string storeroomid)
		{
			// Both values are forwarded unchanged to the matching two-argument DAO overload.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			try
			{
				EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);				
				return entityDAO.FindByDetailAccountID( KeyValue,storeroomid);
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

		#endregion

		/// <summary>
		/// update Ecipe Entity by special fields
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEcipeEntity(DataSet entityData)
		{
			// Unlike updateEntity, no SingleTransaction is begun here. The DAO's updateEcipeEntity
			// runs directly on the connection, and this method has nothing to roll back if it
			// throws.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			try
			{
				EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);
				entityDAO.updateEcipeEntity(entityData);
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
		/// 通过 DetailAccountID 获取 MedicareID
		/// </summary>
		/// <param name="DetailAccountID"></param>
		/// <returns></returns>
		public DataSet FindMedicareid(string DetailAccountID)
		{
			// This looks up by DetailAccountID, while FindEcipeMedicareid below looks up by
			// LeechdomNO. Both return whatever DataSet the DAO builds.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			try
			{
				EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);				
				return entityDAO.FindMedicareid(DetailAccountID);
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
		/// 通过LeechdomNO获取 MedicareID
		/// </summary>
		/// <param name="LeechdomNO"></param>
		/// <returns></returns>
		public DataSet FindEcipeMedicareid(string LeechdomNO)
		{
			// LeechdomNO is forwarded unchanged, with the same open, query and close handling as
			// the other lookups.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			try
			{
				EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);				
				return entityDAO.FindEcipeMedicareid(LeechdomNO);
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
 		/// 排行系统函数
 		/// </summary>
 		/// <param name="type"></param>
 		/// <param name="system"></param>
 		/// <returns></returns>
		public DataSet MedSellTaxis(string type, string system,DateTime StartDate,DateTime EndDate, int count)
		{
			// This five-argument ranking query returns the DAO result as is, with none of the
			// post-processing done by the ten-argument overload below.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			try
			{
				EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);				
				return entityDAO.MedSellTaxis(type,system, StartDate, EndDate ,count);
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
		/// 获取药品排行（带过滤项）即使用次数，药品名称
		/// </summary>
		/// <param name="type">排序方式</param>
		/// <param name="system">取排行前N位</param>
		/// <param name="count">特殊药品</param>
		/// <param name="doctor">医生</param>
		public DataSet MedSellTaxis(string type, string system, DateTime StartDate, DateTime EndDate, int count, string strLeechClass, string strDosAgeType, string strToxicityType, string strUseType, string doctor)
		{
			// The post-processing below needs the connection still open, so the UsersDAO lookups
			// run inside the try, before the finally closes it.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			try
			{
				EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);
				// All ten filter values reach the DAO unchanged; the returned DataSet is then
				// edited in place before being handed back.
				DataSet dsReturn = entityDAO.MedSellTaxis(type, system, StartDate, EndDate, count, strLeechClass, strDosAgeType, strToxicityType, strUseType, doctor);

				//如果药品排行按医生过滤, 将医生 ID 转成 医生姓名
				if (dsReturn.Tables.Count > 0)
				{
					// An empty result, with no table or no rows in the first table, is returned
					// exactly as the DAO produced it.
					if (dsReturn.Tables[0].Rows.Count > 0)
					{
						// Only a doctor filter triggers the rewrite, and a null doctor also passes
						// this test because null is not equal to String.Empty. When the rewrite
						// runs, the first table must have a DOCTORID column, or the row indexer
						// throws and the error surfaces as LogonException.
						if (doctor != String.Empty)
						{
							// UsersDAO is built on the same open dataAccess, so the name lookups
							// reuse this connection. One lookup is made per row, repeated IDs
							// included.
							UsersDAO entityUSERDAO = new UsersDAO(dataAccess);				
							foreach (DataRow row in dsReturn.Tables[0].Rows)
							{
								// Trim makes whitespace-only IDs count as blank. For example, a
								// row holding "  " becomes "默认", while a row holding "D7" becomes
								// whatever GetUserNameByID("D7") returns; the lookup receives the
								// untrimmed value.
								if (row["DOCTORID"].ToString().Trim() == String.Empty)
								{
									row["DOCTORID"] = "默认";
								}
								else
									row["DOCTORID"] = entityUSERDAO.GetUserNameByID(row["DOCTORID"].ToString());
							}
						}
					}
				}

				// After the rewrite, the DOCTORID column holds display names rather than IDs, and
				// any edited row that was Unchanged now has RowState Modified. Callers reading
				// DOCTORID must expect names.
				return dsReturn;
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
		/// 通过 detailAccountId 获取对应的药单编号，处方领用人，家庭住址等信息
		/// 并 "License" 字段设置为 "NO"
		/// 涉及表格: CLN_LEECHDOM
		/// 功能: 药品发放
		/// 排序：未按药单编号排列
		/// </summary>
		/// <param name="detailAccountId"></param>
		/// <returns></returns>
		public DataSet FindLeeInfoByDetailId(string detailAccountId)
		{
			// detailAccountId is forwarded unchanged. Any field values set on this result are set
			// inside the DAO; this method only handles the connection and wraps exceptions.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);				
				return entityDAO.FindLeeInfoByDetailId(detailAccountId);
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
		/// 根据诊断主键批量查询药方信息
		/// </summary>
		/// <param name="diagnoseId"></param>
		/// <returns></returns>
		public DataSet FindEcipeInfo(string diagnoseId,string pharmacyId)
		{
			// This is the two-argument form. The three-argument FindEcipeInfo further down adds a
			// days value and is otherwise identical.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);				
				return entityDAO.FindEcipeInfo(diagnoseId, pharmacyId);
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
        /// 查询药方信息并按诊断排序
        /// </summary>
        /// <param name="diagnoseId"></param>
        /// <param name="pharmacyId"></param>
        /// <returns></returns>
        public DataSet FindLeechdomInfo(string diagnoseId, string pharmacyId)
        {
            // FindLeechdomInfo has five overloads, chosen purely by argument types: (string,
            // string), (string, int), (string), (string, string, string, string) and (string,
            // string, int). Passing an int as the second argument selects the cancelMark form
            // below, not this one.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);
                return entityDAO.FindLeechdomInfo(diagnoseId, pharmacyId);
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
        /// 根据条件查询药品收费信息 
        /// </summary>
        /// <param name="detailAccountID"></param>
        /// <param name="cancelMark"></param>
        /// <returns></returns>
        public DataSet FindLeechdomInfo(string detailAccountID, int cancelMark)
        {
            // cancelMark is forwarded as an int with no range check; how it filters is decided by
            // the DAO query.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);
                return entityDAO.FindLeechdomInfo(detailAccountID, cancelMark);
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
		/// 获取药房某物料的入出库汇总信息
		/// </summary>
		/// <param name="PharmacyID"></param>
		/// <param name="StartTime"></param>
		/// <param name="EndTime"></param>
		/// <returns></returns>
        public DataSet GetInOutPharmacyGather(string PharmacyID, DateTime StartTime, DateTime EndTime)
        {
            // Here Open sits inside the try, so an open failure is wrapped as LogonException like
            // any other error, and the finally calls Close even when Open did not succeed.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                EcipeMedicineDAO dao = new EcipeMedicineDAO(dataAccess);
                return dao.GetInOutPharmacyGather(PharmacyID, StartTime, EndTime);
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
		/// 获取药房所有物料的入出库汇总信息
		/// </summary>
		/// <param name="StartTime"></param>
		/// <param name="EndTime"></param>
		/// <returns></returns>
        public DataSet GetInOutPharmacyGather(DateTime StartTime, DateTime EndTime)
        {
            // This is handled like the pharmacy-specific overload above, without PharmacyID. The
            // time range is passed as DateTime values, not as strings.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                EcipeMedicineDAO dao = new EcipeMedicineDAO(dataAccess);
                return dao.GetInOutPharmacyGather(StartTime, EndTime);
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
		/// 根据药房账号查询药方收费信息
		/// </summary>
		/// <param name="pharmacyId"></param>
		/// <returns></returns>
        public DataSet FindClinicRecipeAmount(string pharmacyId,string startTime,string endTime)
		{
			// startTime and endTime are strings and are passed on without parsing, so their format
			// must be one the DAO query accepts.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);
                return entityDAO.FindClinicRecipeAmount(pharmacyId,startTime,endTime);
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
		/// 根据诊断主键和库房账号批量查询药方信息
		/// </summary>
		/// <param name="diagnoseId"></param>
		/// <returns></returns>
        public DataSet FindPharmacyEcipeInfo(string diagnoseId, string pharmacyId)
		{
			// Both IDs are forwarded unchanged. FindEcipeInfo takes the same two arguments but
			// calls a different DAO method.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);		
                return entityDAO.FindPharmacyEcipeInfo(diagnoseId, pharmacyId);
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
		/// 发药表查询根据库房编号
		/// </summary>
		/// <param name="storeroomid"></param>
		/// <returns></returns>
		public DataSet FindSendList(string storeroomid,int days)
		{
			// days is forwarded as given; zero or negative values are not rejected here.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			try
			{
				EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);				
				return entityDAO.FindSendList(storeroomid,days);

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
		/// 查找全部药品
		/// </summary>
		/// <param name="detailAccountID"></param>
		/// <returns></returns>
		
		public DataSet FindAll(string detailAccountID)
		{
			// Like every method here, this opens its own connection instead of reusing one, so
			// calling several of these methods in a row costs one open and one close each.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			try
			{
				EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);				
				return entityDAO.FindAll(detailAccountID);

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
		/// 查找发药流水信息
		/// </summary>
		/// <param name="detailAccountID"></param>
		/// <returns></returns>		
		public DataSet FindLeechdomInfo(string detailAccountID)
		{
			// This is the one-argument FindLeechdomInfo; the overload list above shows how it is
			// told apart from the others.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			try
			{
				EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);				
				return entityDAO.FindLeechdomInfo(detailAccountID);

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
        /// 根据收费项目主键查找发药流水信息
        /// </summary>
        /// <param name="invoiceID"></param>
        /// <returns></returns>
        public DataSet FindLeechdomInfoByInvoiceID(string invoiceID)
        {
            // invoiceID is forwarded unchanged to the DAO's FindLeechdomInfoByInvoiceID.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);
                return entityDAO.FindLeechdomInfoByInvoiceID(invoiceID);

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
		/// 根据条件查询药方信息		
		/// </summary>		
		/// <param name="pharmacyId"></param>		
		/// <param name="leechdomNo"></param>		
		/// <param name="startTime"></param>		
		/// <param name="endTime"></param>		
		/// <returns></returns>		
		public DataSet FindLeechdomInfo(string pharmacyId, string leechdomNo, string startTime, string endTime) 
		{			
			// All four filters, the time range included, are strings passed through as is.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();			
			dataAccess.Open();			
			try			
			{				
				EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);
				return entityDAO.FindLeechdomInfo(pharmacyId, leechdomNo, startTime, endTime);			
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
		/// 查询退药汇总信息
		/// </summary>
		/// <param name="pharmacyId"></param>
		/// <param name="leechdomNo"></param>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <returns></returns>
		public DataSet FindReturnLeechdomInfo(string pharmacyId, string leechdomNo, string startTime, string endTime)
		{
			// This takes the same four string arguments as the four-string FindLeechdomInfo above
			// but calls the DAO's FindReturnLeechdomInfo.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);
				return entityDAO.FindReturnLeechdomInfo(pharmacyId, leechdomNo, startTime, endTime);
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
        /// 发药表查询根据库房编号
        /// </summary>
        /// <param name="storeroomid"></param>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public DataSet FindSendList(string storeroomid, string dateTime)
        {
            // dateTime is a string here, unlike the days overload, so a call with an int as the
            // second argument binds to the int form instead.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);
                return entityDAO.FindSendList(storeroomid, dateTime);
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
        /// 根据诊断主键批量查询药方信息
        /// </summary>
        /// <param name="diagnoseId"></param>
        /// <returns></returns>
        public DataSet FindLeechdomInfo(string diagnoseId, string pharmacyId,int days)
        {
            // This takes the same arguments as the three-argument FindEcipeInfo below but calls
            // the DAO's FindLeechdomInfo.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);
                return entityDAO.FindLeechdomInfo(diagnoseId, pharmacyId,days);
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
        /// 根据诊断主键批量查询药方信息
        /// </summary>
        /// <param name="diagnoseId"></param>
        /// <returns></returns>
        public DataSet FindEcipeInfo(string diagnoseId, string pharmacyId, int days)
        {
            // diagnoseId, pharmacyId and days are forwarded to the DAO's three-argument
            // FindEcipeInfo without checks.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);
                return entityDAO.FindEcipeInfo(diagnoseId, pharmacyId, days);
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
        /// 发药清单
        /// </summary>
        /// <param name="PharmacyID"></param>
        /// <param name="MaxDetailAccountID"></param>
        /// <returns></returns>
        public DataSet FindClinicRecipeData(string PharmacyID, string MaxDetailAccountID)
        {
            // MaxDetailAccountID is forwarded as a string, without parsing.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);
                return entityDAO.FindClinicRecipeData(PharmacyID, MaxDetailAccountID);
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
        /// 发药详细清单
        /// </summary>
        /// <param name="PharmacyID"></param>
        /// <param name="MaxDetailAccountID"></param>
        /// <returns></returns>
        public DataSet FindClinicRecipeDetailData(string PharmacyID, string MaxDetailAccountID, bool isOne)
        {
            // isOne is passed straight to the DAO, which decides how it changes the detail query.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);
                return entityDAO.FindClinicRecipeDetailData(PharmacyID, MaxDetailAccountID, isOne);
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
        /// 根据门诊账号和药单编号查询药单的药品信息
        /// </summary>
        /// <param name="DetailAccountID"></param>
        /// <param name="Leechdomno"></param>
        /// <param name="serialNo"></param>
        /// <returns></returns>
        public DataSet FindByDetailAccountIDLeechdomNo(string DetailAccountID, string Leechdomno, int serialNo)
        {
            // serialNo goes through as an int alongside the two string keys; nothing here checks
            // that the keys are non-empty.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EcipeMedicineDAO entityDAO = new EcipeMedicineDAO(dataAccess);
                return entityDAO.FindByDetailAccountIDLeechdomNo(DetailAccountID, Leechdomno, serialNo);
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

		#endregion
	}
}
