using System;

using SystemFramework.NewCommon;

using BusinessRules.His.ClinicDoctor;
using Sylatro.ExceptionManagement;
using IBusinessRules.His.ClinicDoctor;

using EntityData.His.ClinicDoctor;

namespace BusinessFacade.His.ClinicDoctor
{
	/// <summary>
	///  Provides methods for performing core business functions against 
	///  Database tablaCLINIC_MT_QUEUE.
	/// </summary>
	public class CLINICMtQueueFacade	:MarshalByRefObject		
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public CLINICMtQueueFacade()
		{
		}		

		/// <summary>
		/// Build a CLINIC_MT_QUEUEData Object, and insert it into database.
		/// </summary>
		/// <param name="entity">entity object you want to insert.</param> 
		/// <returns>The number of rows added.</returns>
		public int Insert(CLINICMtQueueData entity)
		{
			// Every method in this class follows the same pattern: create a new rules object for
			// this call, delegate to it, and turn any exception into a LogonException with the
			// original as its inner exception.
			try
			{
				// A new rules instance is created per call, so concurrent remoting calls share no
				// rules state.
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();			
				return rules.Insert(entity);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Build a CLINIC_MT_QUEUEData Object, and insert it into database.
		/// </summary>
		/// <param name="entity">entity object you want to insert.</param> 
		/// <param name="otherConnectionStringIndex">connectionString index</param> 
        /// <returns>The number of rows added.</returns>
		public int Insert(CLINICMtQueueData entity, int? otherConnectionStringIndex)
		{
			// Same as Insert(entity), but the nullable index chooses another configured connection
			// string. Passing null leaves the choice to the rules layer.
			try
			{
				// The index is forwarded unchanged. This facade does no range checking on it.
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();			
				return rules.Insert(entity, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Inserts the rows held in the entity list into database.
		/// </summary>
		/// <param name="list">EntityList<CLINIC_MT_QUEUEData>.</param>
		public void Insert(EntityList<CLINICMtQueueData> list)
		{
			// Inserts all the entities in the list through a single rules call.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();			
				 rules.Insert(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Inserts the rows held in the entity list into database.
		/// </summary>
		/// <param name="list">EntityList<CLINIC_MT_QUEUEData>.</param>
		/// <param name="otherConnectionStringIndex">connectionString index</param> 
		public void Insert(EntityList<CLINICMtQueueData> list, int? otherConnectionStringIndex)
		{
			// List insert that runs against the connection chosen by the index.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();			
				 rules.Insert(list, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Update a CLINIC_MT_QUEUEData Object, base on the entity object you build.
		/// </summary>
		/// <param name="entity">entity object you want to Update.</param> 
		/// <returns></returns> 
		public int Update(CLINICMtQueueData entity)
		{
			// Returns the count from the rules layer as it is.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();
				return rules.Update(entity);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}		
		
		/// <summary>
		/// Update a CLINIC_MT_QUEUEData Object, base on the entity object you build.
		/// </summary>
		/// <param name="entity">entity object you want to Update.</param> 
		/// <param name="otherConnectionStringIndex">connectionString index</param> 
		/// <returns></returns> 
		public int Update(CLINICMtQueueData entity, int? otherConnectionStringIndex)
		{
			// Update against the connection chosen by the index.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();
				return rules.Update(entity, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}		
		/// <summary>
		/// Update a CLINIC_MT_QUEUEData Object, base on the entity object you build.
		/// </summary>
		/// <param name="list">EntityList<CLINIC_MT_QUEUEData>.</param>
		public void Update(EntityList<CLINICMtQueueData> list)
		{
			// Updates every entity in the list.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();
				 rules.Update(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}		
		
		/// <summary>
		/// Update a CLINIC_MT_QUEUEData Object, base on the entity object you build.
		/// </summary>
		/// <param name="list">EntityList<CLINIC_MT_QUEUEData>.</param>
		/// <param name="otherConnectionStringIndex">connectionString index</param> 
		public void Update(EntityList<CLINICMtQueueData> list, int? otherConnectionStringIndex)
		{
			// List update on the connection chosen by the index.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();
				 rules.Update(list, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}		
		
		/// <summary>
		/// Deletes a the row in the database identified by the Primary Key Value.
		/// </summary>
		/// <param name="queueid">queueID.</param> 
		/// <returns></returns> 
		public int Delete(string queueid)
		{
			// Deletes by the queue primary key and returns the count the rules layer reports.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();
				return rules.Delete(queueid);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Deletes a the row in the database identified by the Primary Key Value.
		/// </summary>
		/// <param name="queueid">queueID.</param> 
		/// <param name="otherConnectionStringIndex">connectionString index</param> 
		/// <returns></returns> 
		public int Delete(string queueid, int? otherConnectionStringIndex)
		{
			// Delete by key on the connection chosen by the index.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();
				return rules.Delete(queueid, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
        
		/// <summary>
		/// Deletes a the row in the database identified by the entity object.
		/// </summary>
		/// <param name="entity">entity object.</param>
		/// <returns></returns>
		public int Delete(CLINICMtQueueData entity)
		{
			// Delete in which the rules layer takes the key from the entity.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();
				return rules.Delete(entity);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}	
		
		/// <summary>
		/// Deletes a the row in the database identified by the entity object.
		/// </summary>
		/// <param name="entity">entity object.</param>
		/// <param name="otherConnectionStringIndex">connectionString index</param> 
		/// <returns></returns>
		public int Delete(CLINICMtQueueData entity, int? otherConnectionStringIndex)
		{
			// Entity delete on the connection chosen by the index.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();
				return rules.Delete(entity, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}	
		/// <summary>
		/// Deletes the rows in the database identified by the entity list.
		/// </summary>
		/// <param name="list">EntityList<CLINIC_MT_QUEUEData>.</param>
		public void Delete(EntityList<CLINICMtQueueData> list)
		{
			// Deletes every entity in the list.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();
				rules.Delete(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}	

		/// <summary>
		/// Deletes the rows in the database identified by the entity list.
		/// </summary>
		/// <param name="list">EntityList<CLINIC_MT_QUEUEData>.</param>
		/// <param name="otherConnectionStringIndex">connectionString index</param> 
		public void Delete(EntityList<CLINICMtQueueData> list, int? otherConnectionStringIndex)
		{
			// List delete on the connection chosen by the index.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();
				rules.Delete(list, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}	
		/// <summary>
		/// 退号处理。
		/// </summary>
		/// <param name="reserveid"></param>
		/// <returns></returns>
		public int MyDelete(string reserveid)
		{
			// Booking cancellation, keyed by reservation id rather than queue id. All the logic
			// lives in the rules layer.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();
				// The result is returned without interpretation. Its meaning is defined by the
				// rules layer.
				int intRet =rules.MyDelete(reserveid);
                
				return intRet ;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		///  Save the CLINIC_MT_QUEUEData Object to database.
		///  For detail-info of SQL, please refer to the according SP or SQL Script.
		/// </summary>
		/// <param name="entity">entity object you want to save.</param> 
		public void Save(CLINICMtQueueData entity)
		{
			// Save is handed to the rules layer, which decides how the entity is written.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();			
				rules.Save(entity);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		///  Save the CLINIC_MT_QUEUEData Object to database.
		///  For detail-info of SQL, please refer to the according SP or SQL Script.
		/// </summary>
		/// <param name="entity">entity object you want to save.</param> 
		/// <param name="otherConnectionStringIndex">connectionString index</param> 
		public void Save(CLINICMtQueueData entity, int? otherConnectionStringIndex)
		{
			// Save on the connection chosen by the index.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();			
				rules.Save(entity, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		///  Save the CLINIC_MT_QUEUEData Object to database.
		///  For detail-info of SQL, please refer to the according SP or SQL Script.
		/// </summary>
		/// <param name="list">EntityList<CLINIC_MT_QUEUEData>.</param>
		public void Save(EntityList<CLINICMtQueueData> list)
		{
			// Saves every entity in the list.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();			
				rules.Save(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		///  Save the CLINIC_MT_QUEUEData Object to database.
		///  For detail-info of SQL, please refer to the according SP or SQL Script.
		/// </summary>
		/// <param name="list">EntityList<CLINIC_MT_QUEUEData>.</param>	
		/// <param name="otherConnectionStringIndex">connectionString index</param> 
		public void Save(EntityList<CLINICMtQueueData> list, int? otherConnectionStringIndex)
		{
			// List save on the connection chosen by the index.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();			
				rules.Save(list, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Get all information from CLINIC_MT_QUEUE corresponding to CLINIC_MT_QUEUEData
		/// Mapping relationship: Table --> CLINIC_MT_QUEUEData
		/// </summary>
		/// <returns></returns> 
		public EntityList<CLINICMtQueueData> GetAll()
		{
			// Reads the whole queue table, with no filter or paging.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();
				return rules.GetAll();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Get all information from CLINIC_MT_QUEUE corresponding to CLINIC_MT_QUEUEData
		/// Mapping relationship: Table --> CLINIC_MT_QUEUEData
		/// </summary>
		/// <param name="otherConnectionStringIndex">connectionString index</param> 
		/// <returns></returns> 
		public EntityList<CLINICMtQueueData> GetAll(int? otherConnectionStringIndex)
		{
			// Full read from the connection chosen by the index.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();
				return rules.GetAll(otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Get all information from CLINIC_MT_QUEUE corresponding to CLINIC_MT_QUEUEData
		/// Mapping relationship: Table --> CLINIC_MT_QUEUEData
		/// </summary>
		/// <param name="isOrderBy">whether context is an order by string.</param> 
		/// <param name="context">order by string.</param> 
		/// <returns></returns> 
		public EntityList<CLINICMtQueueData> GetAll(bool isOrderBy, string context)
		{
			// isOrderBy tells the rules layer how to read context. Both values are passed through
			// unchanged.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();
				return rules.GetAll(isOrderBy, context);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Get all information from CLINIC_MT_QUEUE corresponding to CLINIC_MT_QUEUEData
		/// Mapping relationship: Table --> CLINIC_MT_QUEUEData
		/// </summary>
		/// <param name="isOrderBy">whether context is an order by string.</param> 
		/// <param name="context">order by string.</param> 
		/// <param name="otherConnectionStringIndex">connectionString index</param> 
		/// <returns></returns> 
		public EntityList<CLINICMtQueueData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			// Same as the previous method, on the connection chosen by the index.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();
				return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Get all information from CLINIC_MT_QUEUE corresponding to CLINIC_MT_QUEUEData
		/// Mapping relationship: Table --> CLINIC_MT_QUEUEData
		/// </summary>
		/// <param name="sqlText">sql string.</param> 
		/// <param name="orderBy">order by string.</param> 
		/// <returns></returns> 
		public EntityList<CLINICMtQueueData> GetAll(string orderBy, string sqlText)
		{
			// orderBy and sqlText are strings that go to the rules layer, which builds the query
			// from them.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();
				return rules.GetAll(orderBy, sqlText);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Get all information from CLINIC_MT_QUEUE corresponding to CLINIC_MT_QUEUEData
		/// Mapping relationship: Table --> CLINIC_MT_QUEUEData
		/// </summary>
		/// <param name="sqlText">sql string.</param> 
		/// <param name="orderBy">order by string.</param> 
		/// <param name="otherConnectionStringIndex">connectionString index</param> 
		/// <returns></returns> 
		public EntityList<CLINICMtQueueData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			// Same as the previous method, on the connection chosen by the index.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();
				return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Give a whereClause to get back all the matched rows.
		/// </summary>
		/// <param name="whereClause">Where string.</param> 
		/// <returns></returns> 
		public EntityList<CLINICMtQueueData> Get(string whereClause)
		{
			// whereClause is passed on as raw text, so the caller supplies the whole condition.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();
				return rules.Get(whereClause);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Give a whereClause to get back all the matched rows.
		/// </summary>
		/// <param name="whereClause">Where string.</param> 
		/// <param name="otherConnectionStringIndex">connectionString index</param> 
		/// <returns></returns> 
		public EntityList<CLINICMtQueueData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			// Filtered read on the connection chosen by the index.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();
				return rules.Get(whereClause, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Give a whereClause to get back all the matched rows.
		/// </summary>
		/// <param name="whereClause">Where string.</param> 
		/// <param name="isOrderBy">whether context is an order by string.</param> 
		/// <param name="context">order by string.</param> 
		/// <returns></returns> 
		public EntityList<CLINICMtQueueData> Get(string whereClause, bool isOrderBy, string context)
		{
			// Filter plus ordering text, all passed through unchanged.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();
				return rules.Get(whereClause, isOrderBy, context);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Give a whereClause to get back all the matched rows.
		/// </summary>
		/// <param name="whereClause">Where string.</param> 
		/// <param name="isOrderBy">whether context is an order by string.</param> 
		/// <param name="context">order by string.</param> 
		/// <param name="otherConnectionStringIndex">connectionString index</param> 
		/// <returns></returns> 
		public EntityList<CLINICMtQueueData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			// Same as the previous method, on the connection chosen by the index.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();
				return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Give a whereClause to get back all the matched rows.
		/// </summary>
		/// <param name="whereClause">Where string.</param> 
		/// <param name="sqlText">sql string.</param> 
		/// <param name="orderBy">order by string.</param> 
		/// <returns></returns> 
		public EntityList<CLINICMtQueueData> Get(string whereClause, string orderBy, string sqlText)
		{
			// Filter, ordering and SQL text, all passed through unchanged.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();
				return rules.Get(whereClause, orderBy, sqlText);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Give a whereClause to get back all the matched rows.
		/// </summary>
		/// <param name="whereClause">Where string.</param> 
		/// <param name="sqlText">sql string.</param> 
		/// <param name="orderBy">order by string.</param> 
		/// <param name="otherConnectionStringIndex">connectionString index</param> 
		/// <returns></returns> 
		public EntityList<CLINICMtQueueData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			// Same as the previous method, on the connection chosen by the index.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();
				return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Gets a row from the database in the form of the appropriate entity.
		/// </summary>
		/// <param name="queueid">queueID.</param> 
		/// <returns></returns> 
		public CLINICMtQueueData GetByPrimaryKey(string queueid)
		{
			// Returns whatever the rules layer yields for the key. This facade adds no not-found
			// handling.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();
				return rules.GetByPrimaryKey(queueid);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Gets a row from the database in the form of the appropriate entity.
		/// </summary>
		/// <param name="queueid">queueID.</param> 
		/// <param name="otherConnectionStringIndex">connectionString index</param> 
		/// <returns></returns> 
		public CLINICMtQueueData GetByPrimaryKey(string queueid, int? otherConnectionStringIndex)
		{
			// Key lookup on the connection chosen by the index.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();
				return rules.GetByPrimaryKey(queueid, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Gets a row from the database in the form of the appropriate entity.
		/// </summary>
		/// <param name="queueid">queueID.</param> 
		/// <param name="sqlText">sql string.</param> 
		/// <returns></returns> 
		public CLINICMtQueueData GetByPrimaryKey(string queueid, string sqlText)
		{
			// Key lookup with extra SQL text passed through to the rules layer.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();
				return rules.GetByPrimaryKey(queueid, sqlText);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Gets a row from the database in the form of the appropriate entity.
		/// </summary>
		/// <param name="queueid">queueID.</param> 
		/// <param name="sqlText">sql string.</param> 
		/// <param name="otherConnectionStringIndex">connectionString index</param> 
		/// <returns></returns> 
		public CLINICMtQueueData GetByPrimaryKey(string queueid, string sqlText, int? otherConnectionStringIndex)
		{
			// Same as the previous method, on the connection chosen by the index.
			try
			{
				ICLINICMtQueueRules rules = new CLINICMtQueueRules();
				return rules.GetByPrimaryKey(queueid, sqlText, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 按日取该诊室排队的最大号
		/// </summary>
		/// <param name="strOfficeID">诊室ID</param>
		/// <param name="strExamineName">诊室名称</param>
		/// <param name="strDate">日期</param>
		/// <returns>号数</returns>
		public string GetMaxQueueNoByOfiiceIDAndExamineName(string strOfficeID,string strExamineName,string strDate)
		{
			// The highest ticket number issued so far for the consultation room and date. Callers
			// derive the next ticket number from it.
			try
			{
				// The initial value is always overwritten by the rules result before return. A
				// failure throws instead of returning this value.
				string strQueueNo="0";

				// This method uses the concrete rules type, not the interface, because this method
				// is called on that type.
				BusinessRules.His.ClinicDoctor.CLINICMtQueueRules rules 
						= new BusinessRules.His.ClinicDoctor.CLINICMtQueueRules();

				// The number comes back as a string. Any arithmetic on it happens in the caller.
				strQueueNo=rules.GetMaxQueueNoByOfiiceIDAndExamineName(strOfficeID,strExamineName,strDate);

				return strQueueNo;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 通过预约申请表ID取对应排队队列
		/// </summary>
		/// <param name="strReserveID">预约申请表ID</param>
		/// <returns>队列数据</returns>
		public CLINICMtQueueData GetByReserveID(string strReserveID)
		{
			// Finds the queue entry linked to a reservation id, with the concrete rules type used.
			try
			{
				CLINICMtQueueRules rules = new CLINICMtQueueRules();
				return rules.GetByReserveID(strReserveID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	}
}
