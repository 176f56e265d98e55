/*
 * Manages pharmacy requisition records and a few stock lookups, and each public method opens its
 * own connection from DataAccessFactory and closes it in finally. insertEntity draws a new
 * requisition number from PharmacyMaxID on the open connection, stamps that number and one
 * timestamp onto every row, inserts through PharmacyRequLeechDAO and returns the stamped DataSet.
 * updateEntity dates only newly added rows. insertEntity, updateEntity and deleteEntity run in a
 * SingleTransaction that rolls back on failure. UpdateByRequisitionNo, Delete and
 * UpdataStateByRequisitionNo call the DAO without one. The Find methods pass their filters
 * straight to PharmacyRequLeechDAO or MedicStorageDAO, and every exception is rethrown as a
 * LogonException wrapping the original.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His;
using EntityDAO.His.Pharmacy;
using EntityDAO.His.Clinic;
using EntityDAO.His.Storeroom;

namespace BusinessRules.His.Pharmacy
{
	/// <summary>
	/// No fields are held, and every call creates and closes its own connection, so nothing carries
	/// over between calls.
	/// </summary>
	public class PharmacyRequLeechRules
	{
		public PharmacyRequLeechRules()
		{
		}

		/// <summary>
		/// 插入一个新的实体对象到数据库
		/// </summary>
		/// <param name="entityData"></param>
		public DataSet insertEntity(DataSet entityData) 
		{
			//创建数据存取员对象
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			//连接数据库
			data.Open();
						
			//开启事务
			SingleTransaction transaction = new SingleTransaction(data);
			// The requisition number below is drawn after Begin and on the same connection object
			// that the insert uses.
			transaction.Begin();
			try 
			{		
				string requisitionNo = "";
                // Taken once before the loop, so all rows of the requisition share exactly the
                // same date.
                System.DateTime dt = System.DateTime.Now;
				// One number serves the whole DataSet, so every row in Tables[0] becomes a line of
				// the same requisition. An empty table still calls the number generator.
				requisitionNo = PharmacyMaxID.PharmacyRequisitionMaxID(data);

				// Every row in the first table is stamped, overwriting any REQUISITIONNO or date
				// the caller had set.
				foreach(DataRow workRow in entityData.Tables[0].Rows)
				{
					workRow.BeginEdit();
					workRow["REQUISITIONNO"]= requisitionNo;
					workRow["RequisitionDate"]= dt;
					workRow.EndEdit();
				}

				//新增实体对象
				PharmacyRequLeechDAO PharmacyRequLeechDAO = new PharmacyRequLeechDAO(data);
                PharmacyRequLeechDAO.insertEntity(entityData);
			
				//提交事务
				transaction.Commit();
                // Returned after Commit so that the caller can read the generated REQUISITIONNO.
                // The object is the caller's own DataSet, modified in place.
                return entityData;
			} 
			catch(Exception e) 
			{
				//回滚事务
				transaction.Rollback();
				// On failure the caller's rows keep the stamped number and date, even though the
				// insert was rolled back.
				throw new LogonException(e.Message, e);
			} 
			finally 
			{
				//断开数据库连接
				data.Close();
			}
	
			
		}

		/// <summary>
		/// 更新数据库存放的实体对象
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData) 
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
						
			SingleTransaction transaction = new SingleTransaction(data);
			transaction.Begin();
			try 
			{			
				PharmacyRequLeechDAO PharmacyRequLeechDAO = new PharmacyRequLeechDAO(data);
				//更新实体对象
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    // Only Added rows get a new date, and Modified rows keep theirs. Deleted rows
                    // fail the RowState test before any field access; writing to a deleted row
                    // would otherwise throw.
                    if (row.RowState == DataRowState.Added)
                    {
                        // Each added row reads the clock separately, so dates can differ slightly.
                        // No requisition number is assigned here; added rows reach the DAO with
                        // whatever REQUISITIONNO they already hold.
                        row["REQUISITIONDATE"] = DateTime.Now;
                    }
                }
                // Whatever the DAO writes from this DataSet commits or rolls back as one unit with
                // the transaction begun above.
                PharmacyRequLeechDAO.updateEntity(entityData);
		
				transaction.Commit();
			} 
			catch(Exception e) 
			{
				transaction.Rollback();
				throw new LogonException(e.Message, e);
			} 
			finally 
			{
				data.Close();
			}
		}

		/// <summary>
		/// 删除数据库中的实体对象
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData) 
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			SingleTransaction transaction = new SingleTransaction(data);
			transaction.Begin();
			try 
			{			
			
				//删除实体对象
				PharmacyRequLeechDAO PharmacyRequLeechDAO = new PharmacyRequLeechDAO(data);
				// Uses the same transaction and rollback handling as updateEntity.
				PharmacyRequLeechDAO.deleteEntity(entityData);
						
				transaction.Commit();
			} 
			catch(Exception e) 
			{
				transaction.Rollback();
				throw new LogonException(e.Message, e);
			} 
			finally 
			{
				data.Close();
			}
		}
	
		/// <summary>
		/// 根据键值查询某个实体对象
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue) 
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try 
			{
				PharmacyRequLeechDAO PharmacyRequLeechDAO = new PharmacyRequLeechDAO(data);

				// finally closes the connection after the return value is computed, so the DataSet
				// is handed back with its connection already closed.
				return PharmacyRequLeechDAO.FindByPrimaryKey(strKeyValue);
			
			} 
			catch(Exception e) 
			{
				throw new LogonException(e.Message, e);
			} 
			finally 
			{
				data.Close();
			}
		}

		/// <summary>
		/// 根据复合主键查询某个实体对象
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue) 
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try 
			{
				PharmacyRequLeechDAO PharmacyRequLeechDAO = new PharmacyRequLeechDAO(data);

				// Composite-key overload; the ArrayList is forwarded unchanged, so its order must
				// match the DAO's key order.
				return PharmacyRequLeechDAO.FindByPrimaryKey(KeyValue);
			
			} 
			catch(Exception e) 
			{
				throw new LogonException(e.Message, e);
			} 
			finally 
			{
				data.Close();
			}
		}

		/// <summary>
		/// The FindRequestList overloads differ only in the filters they forward: none, state,
		/// state with office, or office with type and state.
		/// </summary>
		public DataSet FindRequestList() 
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try 
			{
				PharmacyRequLeechDAO PharmacyRequLeechDAO = new PharmacyRequLeechDAO(data);

				return PharmacyRequLeechDAO.FindRequestList();
			
			} 
			catch(Exception e) 
			{
				throw new LogonException(e.Message, e);
			} 
			finally 
			{
				data.Close();
			}
		}
		/// <summary>
		/// state is forwarded as given; no range check is made here.
		/// </summary>
		public DataSet FindRequestList(int state) 
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try 
			{
				PharmacyRequLeechDAO PharmacyRequLeechDAO = new PharmacyRequLeechDAO(data);

				return PharmacyRequLeechDAO.FindRequestList(state);
			
			} 
			catch(Exception e) 
			{
				throw new LogonException(e.Message, e);
			} 
			finally 
			{
				data.Close();
			}
		}
		/// <summary>
		/// 按单号查询请领明细记录
		/// </summary>
		/// <param name="RequisitionNo"></param>
		/// <returns></returns>
		public DataSet FindRequestData(string RequisitionNo)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try 
			{
				PharmacyRequLeechDAO PharmacyRequLeechDAO = new PharmacyRequLeechDAO(data);

				// RequisitionNo is neither trimmed nor checked, so null or empty values go
				// straight to the DAO.
				return PharmacyRequLeechDAO.FindRequestData(RequisitionNo);
			
			} 
			catch(Exception e) 
			{
				throw new LogonException(e.Message, e);
			} 
			finally 
			{
				data.Close();
			}	
		}
		
		public DataSet FindMedicStorage(string PharmacyID)
		{  
			return null;
		}
        /// <summary>
        /// Parameterless form. The overload near the end of the class adds a storeroom and a state
        /// filter.
        /// </summary>
        public DataSet FindAllRequest()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PharmacyRequLeechDAO PharmacyRequLeechDAO = new PharmacyRequLeechDAO(data);

                return PharmacyRequLeechDAO.FindAllRequest();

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
        /// 按科室查询请领主记录
        /// </summary>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet FindByOfficeID(string officeID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PharmacyRequLeechDAO PharmacyRequLeechDAO = new PharmacyRequLeechDAO(data);

                // officeID is forwarded unchecked, like every other filter in this class.
                return PharmacyRequLeechDAO.FindByOfficeID(officeID);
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
        /// 根据请领单号,查询出库信息
        /// </summary>
        /// <param name="RequisitionNo"></param>
        /// <returns></returns>
        public DataSet FindOutStore(string RequisitionNo)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PharmacyRequLeechDAO PharmacyRequLeechDAO = new PharmacyRequLeechDAO(data);
                return PharmacyRequLeechDAO.FindOutStore(RequisitionNo);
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
        /// 药剂科查询药品库存
        /// </summary>
        /// <returns></returns>
        public DataSet FindMedicStorageAmount(string storeroomId, string leechdomNo)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                // Stock figures come from MedicStorageDAO rather than the requisition DAO, but
                // they use the same per-call connection pattern.
                MedicStorageDAO medicStorageDAO = new MedicStorageDAO(data);
                return medicStorageDAO.FindMedicStorageAmount(storeroomId, leechdomNo);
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
        /// Writes the given state for a requisition number with no SingleTransaction, so there is
        /// no Begin/Commit around the DAO call and no Rollback on failure.
        /// </summary>
        public void UpdateByRequisitionNo(string RequisitionNo,int state)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PharmacyRequLeechDAO PharmacyRequLeechDAO = new PharmacyRequLeechDAO(data);

                PharmacyRequLeechDAO.UpdateByRequisitionNo(RequisitionNo,state);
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
        /// Also runs without a transaction. The state is passed along with the number, and the DAO
        /// decides which rows are removed.
        /// </summary>
        public void Delete(string RequisitionNo, int state)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PharmacyRequLeechDAO PharmacyRequLeechDAO = new PharmacyRequLeechDAO(data);

                PharmacyRequLeechDAO.Delete(RequisitionNo, state);
               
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
        /// 按科室查询请领主记录
        /// </summary>
        /// <param name="state"></param>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet FindRequestList(int state, string officeID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PharmacyRequLeechDAO PharmacyRequLeechDAO = new PharmacyRequLeechDAO(data);

                // Adds the office to the state filter of the single-argument FindRequestList.
                return PharmacyRequLeechDAO.FindRequestList(state,officeID);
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
        public DataSet FindDepartmentRequestRecord(string officeid, string storeroomid, string starttime, string endtime, string type, int state)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PharmacyRequLeechDAO PharmacyRequLeechDAO = new PharmacyRequLeechDAO(data);

                // The date bounds arrive as strings and are forwarded untouched, so their format
                // must be the one the DAO expects. The four-argument overload below drops them.
                return PharmacyRequLeechDAO.FindDepartmentRequestRecord(officeid, storeroomid, starttime, endtime,type,state);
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
        public DataSet MoveMateriadStatic(string DeptID, DateTime startDate, DateTime endDate)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                // Open sits inside the try here, so a failed connection attempt is also reported
                // as a LogonException.
                data.Open();
                PharmacyRequLeechDAO PharmacyRequLeechDAO = new PharmacyRequLeechDAO(data);
                return PharmacyRequLeechDAO.MoveMateriadStatic(DeptID, startDate, endDate);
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
        /// Unlike UpdateByRequisitionNo, this takes no state argument, so the DAO chooses what to
        /// write. No transaction wraps the write.
        /// </summary>
        public void UpdataStateByRequisitionNo(string RequisitionNo)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PharmacyRequLeechDAO PharmacyRequLeechDAO = new PharmacyRequLeechDAO(data);

                PharmacyRequLeechDAO.UpdataStateByRequisitionNo(RequisitionNo);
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
        /// 根据药品编码得到库存量
        /// </summary>
        /// <param name="leechdomNo"></param>
        /// <param name="batchSerial"></param>
        /// <param name="pharmacyid"></param>
        /// <returns></returns>
        public int getStorageAmount(string leechdomNo,string batchSerial,string pharmacyid)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MedicStorageDAO medicStorageDAO = new MedicStorageDAO(data);
                // Returns the DAO's int directly. A failure surfaces as a LogonException rather
                // than as a default amount.
                return medicStorageDAO.getStorageAmount(leechdomNo,batchSerial,pharmacyid);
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
        /// 根据科室查询请领主记录
        /// </summary>
        /// <param name="officeid"></param>
        /// <returns></returns>
        public DataSet FindDepartmentRequestRecord(string officeid, string storeroomid, string type, int state)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PharmacyRequLeechDAO PharmacyRequLeechDAO = new PharmacyRequLeechDAO(data);

                return PharmacyRequLeechDAO.FindDepartmentRequestRecord(officeid, storeroomid, type, state);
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
        /// Argument order differs from FindRequestList(int, string): the office comes first, then
        /// type and state.
        /// </summary>
        public DataSet FindRequestList(string officeId, string type, int state)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PharmacyRequLeechDAO PharmacyRequLeechDAO = new PharmacyRequLeechDAO(data);

                return PharmacyRequLeechDAO.FindRequestList(officeId, type, state);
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
        /// Takes the same arguments as FindRequestList(string, string, int) but forwards them to
        /// the DAO's AddFindRequestList instead.
        /// </summary>
        public DataSet AddFindRequestList(string officeId, string type, int state)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PharmacyRequLeechDAO PharmacyRequLeechDAO = new PharmacyRequLeechDAO(data);

                return PharmacyRequLeechDAO.AddFindRequestList(officeId, type, state);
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
        /// No office filter; only type and state are forwarded.
        /// </summary>
        public DataSet FindAllRequestList(string type, int state)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PharmacyRequLeechDAO PharmacyRequLeechDAO = new PharmacyRequLeechDAO(data);

                return PharmacyRequLeechDAO.FindAllRequestList(type, state);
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
        /// The requesting-department ID is the third argument and reaches the DAO in the same
        /// position, after type and state.
        /// </summary>
        public DataSet FindAllRequestListByID(string type, int state, string REQUISITIONDEPARTID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PharmacyRequLeechDAO PharmacyRequLeechDAO = new PharmacyRequLeechDAO(data);

                return PharmacyRequLeechDAO.FindAllRequestListByID(type, state,REQUISITIONDEPARTID);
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
        /// Overload of FindAllRequest that filters by storeroom and state.
        /// </summary>
        public DataSet FindAllRequest(string storeroomID, int state)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PharmacyRequLeechDAO PharmacyRequLeechDAO = new PharmacyRequLeechDAO(data);

                return PharmacyRequLeechDAO.FindAllRequest(storeroomID, state);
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
	}
}
