/*
 * Gives callers access to the department and doctor work-case report records through
 * DoctorWorkCaseReportDAO. Each public method gets a new IDataAccess from the shared
 * DataAccessFactory instance and opens it. It then builds a DAO on that same connection, makes one
 * DAO call and closes the connection in a finally block. No state is kept between calls, so the
 * methods can run in any order, each on its own connection. Insert and update run inside a
 * SingleTransaction; delete and every query do not. Exceptions raised inside the try blocks are
 * rethrown as LogonException, keeping the original message and exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.PatientCase.Report_BaseData.Hospital_BellaNex;
using EntityDAO.His.PatientCase.Report_BaseData.Hospital_BellaNex;


namespace BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex
{
	/// <summary>
	/// Summary description for DoctorWorkCaseReportRules.
	/// </summary>
	public class DoctorWorkCaseReportRules
	{
		#region 建构函数

		/// <summary>
		/// The class holds no fields, so one instance can serve any number of calls; every method
		/// sets up and tears down its own connection.
		/// </summary>
		public DoctorWorkCaseReportRules()
		{
			//默认建构函数
		}
		#endregion
		
		#region 类的方法
		/// <summary>
		/// 新增科室、医生工作情况报表。
		/// </summary>
		/// <param name="entityData">数据集</param>
		public void insertEntity(DataSet entityData)
		{
            // The connection is opened before the transaction is built, because SingleTransaction
            // wraps the already open IDataAccess. If Open throws, the exception leaves the method
            // unwrapped, and the finally block below is never entered.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess(); 
			data.Open();
			SingleTransaction objTran = new SingleTransaction(data);
			// Begin sits outside the try block, so a failure to start the transaction propagates
			// as is, with no rollback and no Close.
			objTran.Begin();
			try
			{
				// The DAO is given the same IDataAccess that owns the transaction, which is what
				// lets the commit and rollback below cover its insert.
				DoctorWorkCaseReportDAO itemDAO = new DoctorWorkCaseReportDAO(data);
				itemDAO.insertEntity(entityData);
				// Commit is the last step inside try; if the DAO throws, control skips it and goes
				// to Rollback, so partial inserts from this data set are undone.
				objTran.Commit();
			}
			catch(Exception ex)
			{
				// Rollback runs before the rethrow so the work is undone while the connection is
				// still open; the finally block closes it afterwards.
				objTran.Rollback();
				// Whatever the cause, callers see a LogonException carrying the original message,
				// with the original exception kept as InnerException.
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				// Close runs both on success and after the rethrow, so the connection is released
				// on every path that entered the try block.
				data.Close() ; 
			}
		}
		/// <summary>
		/// 修改科室、医生工作情况报表。
		/// </summary>
		/// <param name="entityData">数据集</param>
		public void updateEntity(DataSet entityData)
		{
            // Same sequence as insertEntity: open, begin, delegate to the DAO, then commit, or
            // roll back and wrap on failure.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess(); 
			data.Open();
			SingleTransaction objTran = new SingleTransaction(data);
			objTran.Begin();
			try
			{
				DoctorWorkCaseReportDAO itemDAO = new DoctorWorkCaseReportDAO(data);
				itemDAO.updateEntity(entityData);
				objTran.Commit();
			}
			catch(Exception ex)
			{
				objTran.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close() ; 
			}
		}

		/// <summary>
		/// 删除科室、医生工作情况报表，只设置记录无效不实际删除，在DAO类里面实现
		/// </summary>
		/// <param name="entityData">数据集</param>
		public void deleteEntity(DataSet entityData)
		{
            // Unlike insert and update, no SingleTransaction is started here, so the statements
            // the DAO runs for the delete are not grouped by this method.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess(); 
			data.Open();
			try
			{
				DoctorWorkCaseReportDAO itemDAO = new DoctorWorkCaseReportDAO(data);
				itemDAO.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				// Failure only wraps the exception; there is no rollback step on this path.
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close() ; 
			}
		}

		#endregion 
	
		#region 外部方法

		/// <summary>
		/// 以初始化数据集数据集方式返回指定主键记录的数据集。
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>数据集DataSet</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{           
            // Read-only lookup: the key goes to the DAO unchanged as an object, and the finally
            // block closes the connection before the caller receives the returned DataSet.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess(); 
			data.Open();			
			try
			{
				DoctorWorkCaseReportDAO itemDAO = new DoctorWorkCaseReportDAO(data);
				return itemDAO.FindByPrimaryKey(strKeyValue);			
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close() ; 
			}
		}

		/// <summary>
		/// 以初始化数据集数据集方式返回指定主键记录的数据集
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>数据集DataSet</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();			
			try
			{
				DoctorWorkCaseReportDAO itemDAO = new DoctorWorkCaseReportDAO(data);
				// The cast to object makes the compiler bind this call to the DAO's
				// FindByPrimaryKey(object) overload, the same one used above, so the whole list of
				// key values travels as a single object argument.
				return itemDAO.FindByPrimaryKey((object)KeyValue);		
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close() ; 
			}
		}

        /// <summary>
        /// 按记录号，科室，医生，开始日期查询科室、医生工作情况数据
        /// </summary>
        /// <param name="officeID">科室代码</param>
        /// <param name="doctorID">医生代码</param>
        /// <param name="StartDate">开始时间</param>
        /// <returns>实体类</returns>
        public DoctorWorkCaseReportData FindRecordByOfficeIdRules(string officeID, string doctorID, System.DateTime StartDate)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DoctorWorkCaseReportDAO itemDAO = new DoctorWorkCaseReportDAO(data);
                // Unlike the Select methods, the two FindRecordByOfficeIdRules overloads return a
                // DoctorWorkCaseReportData entity built by the DAO rather than a DataSet.
                return itemDAO.FindRecordByOfficeIdDAO(officeID, doctorID, StartDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 按记录号，科室，开始日期查询科室、医生工作情况数据
        /// </summary>
        /// <param name="officeID">科室代码</param>
        /// <param name="StartDate">开始时间</param>
        /// <returns>实体类</returns>
        public DoctorWorkCaseReportData FindRecordByOfficeIdRules(string officeID, System.DateTime StartDate)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                // Here Open is inside the try block, unlike the other methods. A failure to open
                // is therefore wrapped in a LogonException as well, and Close in finally is still
                // called on a connection that did not open.
                data.Open();
                DoctorWorkCaseReportDAO itemDAO = new DoctorWorkCaseReportDAO(data);
                // Without a doctor code, the call goes to the DAO overload that filters only by
                // department and start date.
                return itemDAO.FindRecordByOfficeIdDAO(officeID, StartDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 根据记录号、科室、医生、日期查询，科室、医生工作情况数据库记录是否存在。
        /// </summary>
        /// <param name="officeID">科室代码</param>
        /// <param name="doctorID">医生代码</param>
        /// <param name="Date">日期时间</param>
        /// <returns>存在true 不存在false</returns>
        public bool FindRecordIsExistByDateTimeRules(string officeID, string doctorID, System.DateTime Date)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DoctorWorkCaseReportDAO itemDAO = new DoctorWorkCaseReportDAO(data);
                // The existence check opens its own connection, separate from any later insert or
                // update, so its answer reflects the database only at the moment of this call.
                return itemDAO.FindRecordIsExistByDateTimeDAO(officeID, doctorID, Date);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 根据记录号、科室、日期查询，科室、医生工作情况数据库记录是否存在。
        /// </summary>
        /// <param name="officeID">科室代码</param>
        /// <param name="Date">日期时间</param>
        /// <returns>存在true 不存在false</returns>
        public bool FindRecordIsExistByDateTimeRules(string officeID, System.DateTime Date)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DoctorWorkCaseReportDAO itemDAO = new DoctorWorkCaseReportDAO(data);
                // Same existence check without a doctor code, using the two-argument DAO overload.
                return itemDAO.FindRecordIsExistByDateTimeDAO(officeID, Date);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 按科室、开始查询科室、医生工作情况数据，查询科室的统计数据
        /// </summary>
        /// <param name="officeID">院区ID</param>
        /// <param name="StartDate">开始日期</param>
        /// <returns></returns>
        public DataSet SelectRecordByOfficeIdRules(string officeID, System.DateTime StartDate)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DoctorWorkCaseReportDAO itemDAO = new DoctorWorkCaseReportDAO(data);
                // The SelectRecordByOfficeIdRules overloads differ only in which filters they
                // forward: department plus start date, start date alone, or a start and end date.
                // Each maps to the DAO overload with the same parameter list.
                return itemDAO.SelectRecordByOfficeIdDAO(officeID, StartDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 按开始查询科室、医生工作情况数据，查询科室的统计数据
        /// </summary>
        /// <param name="StartDate">开始日期</param>
        /// <returns></returns>
        public DataSet SelectRecordByOfficeIdRules(System.DateTime StartDate)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DoctorWorkCaseReportDAO itemDAO = new DoctorWorkCaseReportDAO(data);
                return itemDAO.SelectRecordByOfficeIdDAO(StartDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 按开始、结束时间查询科室、医生工作情况数据，查询科室的统计数据
        /// </summary>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <returns></returns>
        public DataSet SelectRecordByOfficeIdRules(System.DateTime StartDate, System.DateTime EndDate)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DoctorWorkCaseReportDAO itemDAO = new DoctorWorkCaseReportDAO(data);
                // Both dates are passed in the order given; this method does not check that
                // StartDate comes before EndDate.
                return itemDAO.SelectRecordByOfficeIdDAO(StartDate, EndDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 按医生、开始查询科室、医生工作情况数据，查询医生的统计数据
        /// </summary>
        /// <param name="doctorID">医生代码</param>
        /// <param name="StartDate">开始日期</param>
        /// <returns></returns>
        public DataSet SelectRecordByDoctorIdRules(string doctorID, System.DateTime StartDate)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DoctorWorkCaseReportDAO itemDAO = new DoctorWorkCaseReportDAO(data);
                // In this overload the string is a doctor code, while in the three-argument
                // overload below the string is a department code.
                return itemDAO.SelectRecordByDoctorIdDAO(doctorID, StartDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 按开始、结束时间查询科室、医生工作情况数据，查询医生的统计数据
        /// </summary>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <returns></returns>
        public DataSet SelectRecordByDoctorIdRules(System.DateTime StartDate, System.DateTime EndDate)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DoctorWorkCaseReportDAO itemDAO = new DoctorWorkCaseReportDAO(data);
                return itemDAO.SelectRecordByDoctorIdDAO(StartDate, EndDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 按科室、医生、开始、结束时间查询科室、医生工作情况数据，查询医生的统计数据
        /// </summary>
        /// <param name="officeID">科室代码</param>
        /// <param name="doctorID">医生代码</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <returns></returns>
        public DataSet SelectRecordByDoctorIdRules(string officeID, System.DateTime StartDate, System.DateTime EndDate)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DoctorWorkCaseReportDAO itemDAO = new DoctorWorkCaseReportDAO(data);
                // This overload filters by department and date range rather than by doctor,
                // although it shares the doctor-level method name.
                return itemDAO.SelectRecordByDoctorIdDAO(officeID, StartDate, EndDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 按开始、结束时间查询科室、医生工作情况数据，查询医生的统计数据
        /// </summary>
        /// <param name="StartDate">开始日期</param>
        /// <returns></returns>
        public DataSet SelectRecordByDoctorIdRules(System.DateTime StartDate)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DoctorWorkCaseReportDAO itemDAO = new DoctorWorkCaseReportDAO(data);
                return itemDAO.SelectRecordByDoctorIdDAO(StartDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
		/// <summary>
		/// 按开始、结束时间查询科室、医生工作情况数据，查询医生的统计数据
		/// </summary>
		/// <param name="StartDate">开始日期</param>
		/// <param name="EndDate">结束日期</param>
		/// <returns></returns>
		public DataSet SelectRecordByDoctorIdRules(System.DateTime StartDate, System.DateTime EndDate, bool Doctor)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				DoctorWorkCaseReportDAO itemDAO = new DoctorWorkCaseReportDAO(data);
				// The bool is forwarded untouched to the DAO overload that accepts it; this layer
				// gives it no meaning of its own.
				return itemDAO.SelectRecordByDoctorIdDAO(StartDate, EndDate, Doctor);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}
		/// <summary>
		/// 按科室、医生、开始、结束时间查询科室、医生工作情况数据，查询医生的统计数据
		/// </summary>
		/// <param name="officeID">科室代码</param>
		/// <param name="StartDate">开始日期</param>
		/// <param name="EndDate">结束日期</param>
		/// <returns></returns>
		public DataSet SelectRecordByDoctorIdRules(string officeID, System.DateTime StartDate, System.DateTime EndDate, bool Doctor)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				DoctorWorkCaseReportDAO itemDAO = new DoctorWorkCaseReportDAO(data);
				// Department filter, date range and the same bool flag are combined in one DAO
				// call.
				return itemDAO.SelectRecordByDoctorIdDAO(officeID, StartDate, EndDate, Doctor);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}
		#endregion
	}
}
