/*
 * Provides the business-layer operations for patient pad records. They create, update, delete and
 * save records, read them by several filters, and move them through lock, submit, sign, archive
 * and return steps. Each call gets a data access object from GetDataAccessByConnectionStringIndex,
 * opens it, builds a new EPatientpadrecordDAO on it and closes it in a finally block. Writes go
 * through the private Common helper, which runs them in one transaction; reads and most
 * per-patient state changes use the connection without a transaction. Caught exceptions are
 * rethrown as LogonException with the original as inner exception, and the private isUpdateState
 * flag lets Signature stop Update from stamping the end-operate date.
 */
using System;
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;
using EntityDAO.His.EMRPAD;
using Sylatro.Data;
using IBusinessRules.His.EMRPAD;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.EMRPAD
{
	/// <summary>
	/// Implements IEPatientpadrecordRules on top of BusinessRulesBase, which supplies
	/// GetDataAccessByConnectionStringIndex; the overloads without otherConnectionStringIndex pass
	/// null for it.
	/// </summary>
	public class EPatientpadrecordRules :BusinessRulesBase, IEPatientpadrecordRules
	{
        public EPatientpadrecordRules()
			{
			}
		/// <summary>
		/// Runs func on a freshly opened connection inside one transaction and returns func's
		/// result. The DAO is built on the same data object as the transaction, so everything func
		/// writes through dao, or through other DAOs it builds from data, commits or rolls back
		/// together. Any exception from func rolls back and is rethrown as LogonException with the
		/// same message, and the finally block closes the connection on both paths.
		/// </summary>
		private int Common(int? otherConnectionStringIndex, Func<IDataAccess, EPatientpadrecordDAO, int> func)
		{
			IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			        data.Open();
			SingleTransaction tran = new SingleTransaction(data);
			        tran.Begin();
			        try
			        {
			        	EPatientpadrecordDAO dao = new EPatientpadrecordDAO(data);
			        	// func receives data as well as dao so callers can build further DAOs,
			        	// such as the pad-control DAO in Insert, that join this transaction.
			        	int result = func(data, dao);
			        	tran.Commit();
			        	return result;
			        }
			        catch (Exception ex)
			        {
			            // Rollback runs before the wrapped exception leaves, so nothing func wrote
			            // remains once the caller sees the error.
			            tran.Rollback();
			       	    throw new LogonException(ex.Message, ex);
			        }
			        finally
			        {
			        	data.Close();
			        }
		}
	public int Insert(EPatientpadrecordData entity)
	{
		return Insert(entity,null);
	}
	/// <summary>
	/// Assigns a new record number, stamps the dates and writes the record plus a matching
	/// pad-control row in one transaction; the returned count comes from the record insert only.
	/// </summary>
	public int Insert(EPatientpadrecordData entity, int? otherConnectionStringIndex)
	{
		return this.Common(otherConnectionStringIndex, (data,dao) => {
				// GetMaxNo is asked for the next number of the table and its text is left-padded
				// with zeros to ten characters, so 123 becomes 0000000123; text already ten or
				// more characters long is left as it is.
				String maxno = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("E_PATIENTPADRECORD").PadLeft(10,'0');
				entity.Padrecordno = maxno;
				// The new number is prefixed to the caller's file name, so a Filename of abc
				// becomes 0000000123abc.
				entity.Filename = maxno + entity.Filename;
				// The chained assignment reads DateTime.Now once, so Registerdate and
				// Endoperatedate are equal on a newly inserted record.
				entity.Endoperatedate = entity.Registerdate = DateTime.Now;
				// The control row copies the record number and the patient keys from the record so
				// the two rows refer to the same record.
				EPatientpadcontrolData entity_padcontrol = new EPatientpadcontrolData();
				entity_padcontrol.Padrecordno = entity.Padrecordno;
				entity_padcontrol.Inhosid = entity.Inhosid;
				entity_padcontrol.Inhostimes = (int)entity.Inhostimes;
				entity_padcontrol.Padnameid = entity.Padnameid;
				entity_padcontrol.Padname = entity.Padname;
				// The start time is looked up for this pad name first, because the end time on the
				// next line is derived from that start time.
				entity_padcontrol.Starttime = new EPadmonitorstartTimeRules().GetPadMonitorStartTime(entity.Padnameid);
				// If the looked-up start time holds no value the DateTime cast throws here, before
				// either row is written, and Common rolls back.
				entity_padcontrol.Endtime = new EPadcontroltypeRules().GetPadcontroltimeByPadnameidAndStarttime(entity.Padnameid, (DateTime)entity_padcontrol.Starttime);
				EPatientpadcontrolDAO dao_padcontrol = new EPatientpadcontrolDAO(data);
				// The record row is inserted before its control row; both share the transaction,
				// so a failing control insert also undoes the record.
				var result = dao.Insert(entity);
				dao_padcontrol.Insert(entity_padcontrol);
				// AcceptChange is reached only after both inserts succeed; on failure the number,
				// prefixed file name and dates set above stay on the entity even though nothing
				// was kept.
				entity.AcceptChange();
				return result;});
	}
	public void Insert(EntityList<EPatientpadrecordData> list)
	{
		Insert(list,null);
	}
	/// <summary>
	/// Applies the same numbering, stamping and control-row steps as the single Insert to each
	/// entity in turn, with one GetMaxNo call per entity, all in one transaction, so one failing
	/// entity rolls back every row of the list. An empty list writes nothing but still calls
	/// AcceptChange. The 1 returned to Common is discarded.
	/// </summary>
	public void Insert(EntityList<EPatientpadrecordData> list, int? otherConnectionStringIndex)
	{
		this.Common(otherConnectionStringIndex, (data,dao) => {
				foreach (EPatientpadrecordData entity in list)
				{
					String maxno = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("E_PATIENTPADRECORD").PadLeft(10,'0');
					entity.Padrecordno = maxno;
					entity.Filename = maxno + entity.Filename;
					entity.Endoperatedate = entity.Registerdate = DateTime.Now;
					EPatientpadcontrolData entity_padcontrol = new EPatientpadcontrolData();
					entity_padcontrol.Padrecordno = entity.Padrecordno;
					entity_padcontrol.Inhosid = entity.Inhosid;
					entity_padcontrol.Inhostimes = (int)entity.Inhostimes;
					entity_padcontrol.Padnameid = entity.Padnameid;
					entity_padcontrol.Padname = entity.Padname;
					entity_padcontrol.Starttime = new EPadmonitorstartTimeRules().GetPadMonitorStartTime(entity.Padnameid);
					entity_padcontrol.Endtime = new EPadcontroltypeRules().GetPadcontroltimeByPadnameidAndStarttime(entity.Padnameid, (DateTime)entity_padcontrol.Starttime);
					EPatientpadcontrolDAO dao_padcontrol = new EPatientpadcontrolDAO(data);
					dao.Insert(entity);
					dao_padcontrol.Insert(entity_padcontrol);
				}
				list.AcceptChange();
				return 1;});
	}
	public int Update(EPatientpadrecordData entity)
	{
		return Update(entity,null);
	}
	/// <summary>
	/// Writes one entity in its own transaction and returns the DAO's update count.
	/// </summary>
	public int Update(EPatientpadrecordData entity, int? otherConnectionStringIndex)
	{
		return this.Common(otherConnectionStringIndex, (data,dao) => {
			// When isUpdateState is false the end-operate date is stamped with the current time;
			// Signature inverts the flag before calling here so a signature update keeps the
			// existing date.
			if (!isUpdateState)
			{
				entity.Endoperatedate = DateTime.Now;
			}
			var result = dao.Update(entity);
			entity.AcceptChange();
			return result;});
	}
	public void Update(EntityList<EPatientpadrecordData> list)
	{
		Update(list,null);
	}
	/// <summary>
	/// Updates every entity in one transaction without reading isUpdateState or touching
	/// Endoperatedate, so dates are written as the caller left them; AcceptChange runs only if
	/// every update succeeds.
	/// </summary>
	public void Update(EntityList<EPatientpadrecordData> list, int? otherConnectionStringIndex)
	{
		this.Common(otherConnectionStringIndex, (data,dao) => {
				foreach (EPatientpadrecordData entity in list)
				{
					dao.Update(entity);
				}
				list.AcceptChange();
				return 1;});
	}
	public int Delete(string padrecordno)
	{
		return Delete(padrecordno,null);
	}
	public int Delete(string padrecordno, int? otherConnectionStringIndex)
	{
		// Deletes by primary key in its own transaction and returns the DAO's count.
		return this.Common(otherConnectionStringIndex, (data,dao) => dao.Delete(padrecordno));
	}
	/// <summary>
	/// Only Padrecordno is taken from the entity, and the default connection index null is used.
	/// </summary>
	public int Delete(EPatientpadrecordData entity)
	{
		return Delete(entity.Padrecordno);
	}
	public int Delete(EPatientpadrecordData entity, int? otherConnectionStringIndex)
	{
		int result = Delete(entity.Padrecordno, otherConnectionStringIndex);
		
		return result;
	}
	public void Delete(EntityList<EPatientpadrecordData> list)
	{
		Delete(list,null);
	}
	/// <summary>
	/// Deletes each entity by its Padrecordno in one transaction, so any failure rolls back the
	/// whole list; this list operation does not call AcceptChange.
	/// </summary>
	public void Delete(EntityList<EPatientpadrecordData> list, int? otherConnectionStringIndex)
	{
		this.Common(otherConnectionStringIndex, (data,dao) => {
				foreach (EPatientpadrecordData entity in list)
				{
					dao.Delete(entity.Padrecordno);
				}
				return 1;});
	}
	public void Save(EPatientpadrecordData entity)
	{
		Save(entity, null);
	}
	/// <summary>
	/// Dispatches on EditState inside one transaction: Modified updates, Added inserts, Deleted
	/// deletes by key and UnChanged writes nothing, and AcceptChange follows once the write
	/// succeeds. The Added branch calls dao.Insert directly, so unlike Insert it assigns no record
	/// number, adds no file name prefix, stamps no dates and creates no control row.
	/// </summary>
	public void Save(EPatientpadrecordData entity, int? otherConnectionStringIndex)
	{
		this.Common(otherConnectionStringIndex, (data,dao) => {
		switch(entity.EditState)
		{
			case EntityState.UnChanged : break;
			case EntityState.Modified : dao.Update(entity); break;
			case EntityState.Added : dao.Insert(entity); break;
			case EntityState.Deleted : dao.Delete(entity.Padrecordno); break;
		}
		entity.AcceptChange();
		return 1;});
	}
	public void Save(EntityList<EPatientpadrecordData> list)
	{
		Save(list, null);
	}
	/// <summary>
	/// Applies the same per-entity dispatch as the single Save to every entity, then deletes each
	/// entity in list.DeleteList by key when that list is not null. All of this runs in one
	/// transaction, and AcceptChange on the list runs only after every write has succeeded.
	/// </summary>
	public void Save(EntityList<EPatientpadrecordData> list, int? otherConnectionStringIndex)
	{
		this.Common(otherConnectionStringIndex, (data,dao) => {
	    foreach (EPatientpadrecordData entity in list)
		{
			switch(entity.EditState)
			{
				case EntityState.UnChanged : break;
				case EntityState.Modified : dao.Update(entity); break;
				case EntityState.Added : dao.Insert(entity); break;
				case EntityState.Deleted : dao.Delete(entity.Padrecordno); break;
			}
		}
        if (list.DeleteList != null)
        {
            foreach (EPatientpadrecordData entity in list.DeleteList)
                dao.Delete(entity.Padrecordno);
        }
		list.AcceptChange();
		return 1;});
	}
		/// <summary>
		/// The parameterless overloads pass null for orderBy, sqlText and the connection index.
		/// </summary>
		public EntityList<EPatientpadrecordData> GetAll()
		{
			return GetAll(null, null, null);
		}
		public EntityList<EPatientpadrecordData> GetAll(int? otherConnectionStringIndex)
		{
			return GetAll(null, null, otherConnectionStringIndex);
		}
				/// <summary>
				/// isOrderBy decides how context is used: true passes it as orderBy and false as
				/// sqlText, so GetAll(true, x) equals GetAll(x, null) and GetAll(false, x) equals
				/// GetAll(null, x).
				/// </summary>
				public EntityList<EPatientpadrecordData> GetAll(bool isOrderBy, string context)
				{
					if (isOrderBy) return GetAll(context, null, null);
					else return GetAll(null, context, null);
				}
				public EntityList<EPatientpadrecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
				{
					if (isOrderBy) return GetAll(context, null, otherConnectionStringIndex);
					else return GetAll(null, context, otherConnectionStringIndex);
				}
		/// <summary>
		/// Get all
		/// </summary>
		/// <param name="orderBy" isOrderBy="true"></param>
		/// <param name="sqlText" isSQL="true"></param>
		/// <returns></returns>
		public EntityList<EPatientpadrecordData> GetAll(string orderBy, string sqlText)
		{
			return GetAll(orderBy, sqlText, null);
		}
		/// <summary>
		/// Get all
		/// </summary>
		/// <param name="orderBy" isOrderBy="true"></param>
		/// <param name="sqlText" isSQL="true"></param>
		/// <param name="otherConnectionStringIndex"></param>
		/// <returns></returns>
		public EntityList<EPatientpadrecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
            // Reads open the connection without a transaction; the DAO result is returned from
            // inside try, and the finally block still closes the connection before the caller gets
            // the list.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
			try
			{
				EPatientpadrecordDAO dao = new EPatientpadrecordDAO(data);
				return dao.GetAll(orderBy, sqlText);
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
			public EntityList<EPatientpadrecordData> Get(string whereClause)
			{
				return Get(whereClause, null, null, null);
			}
			public EntityList<EPatientpadrecordData> Get(string whereClause, int? otherConnectionStringIndex)
			{
				return Get(whereClause, null, null, otherConnectionStringIndex);
			}
				/// <summary>
				/// As in GetAll, isOrderBy routes context to orderBy when true and to sqlText when
				/// false, while whereClause is passed through in both cases.
				/// </summary>
				public EntityList<EPatientpadrecordData> Get(string whereClause, bool isOrderBy, string context)
				{
					if (isOrderBy) return Get(whereClause, context, null, null);
					else return Get(whereClause, null, context, null);
				}
				public EntityList<EPatientpadrecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
				{
					if (isOrderBy) return Get(whereClause, context, null, otherConnectionStringIndex);
					else return Get(whereClause, null, context, otherConnectionStringIndex);
				}
		/// <summary>
		/// Get
		/// </summary>
		/// <param name="whereClause"></param>
		/// <param name="orderBy" isOrderBy="true"></param>
		/// <param name="sqlText" isSQL="true"></param>
		/// <returns></returns>
		public EntityList<EPatientpadrecordData> Get(string whereClause, string orderBy, string sqlText)
		{
			return Get(whereClause, orderBy, sqlText, null);
		}
		/// <summary>
		/// Get
		/// </summary>
		/// <param name="whereClause"></param>
		/// <param name="orderBy" isOrderBy="true"></param>
		/// <param name="sqlText" isSQL="true"></param>
		/// <param name="otherConnectionStringIndex"></param>
		/// <returns></returns>
		public EntityList<EPatientpadrecordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
            // Follows the same open, read and close pattern as GetAll, handing whereClause,
            // orderBy and sqlText unchanged to the DAO.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
			try
			{
				EPatientpadrecordDAO dao = new EPatientpadrecordDAO(data);
				return dao.Get(whereClause, orderBy, sqlText);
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
    /// The overloads taking only padrecordno pass null for sqlText; omitting the connection index
    /// passes null for it.
    /// </summary>
    public EPatientpadrecordData GetByPrimaryKey(string padrecordno)
    {
    	return GetByPrimaryKey(padrecordno,null,null);
    }
    public EPatientpadrecordData GetByPrimaryKey(string padrecordno, int? otherConnectionStringIndex)
    {
    	return GetByPrimaryKey(padrecordno,null,otherConnectionStringIndex);
    }
    /// <summary>
    /// Get
    /// </summary>
    /// <param name="padrecordno">PrimaryKey</param>
    /// <param name="sqlText" isSQL="true"></param>
    /// <returns></returns>
    public EPatientpadrecordData GetByPrimaryKey(string padrecordno, string sqlText)
    {
    	return GetByPrimaryKey(padrecordno,sqlText,null);
    }
    /// <summary>
    /// Get
    /// </summary>
    /// <param name="padrecordno">PrimaryKey</param>
    /// <param name="sqlText" isSQL="true"></param>
    /// <param name="otherConnectionStringIndex"></param>
    /// <returns></returns>
    public EPatientpadrecordData GetByPrimaryKey(string padrecordno, string sqlText, int? otherConnectionStringIndex)
    {
    	IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
    	data.Open();
    	try
    	{
    		EPatientpadrecordDAO dao = new EPatientpadrecordDAO(data);
    		return dao.GetByPrimaryKey(padrecordno, sqlText);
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
    /// Get**ByInhosidAndInhostimes
    /// </summary>
    /// <param name="inhosid">inhosid</param>
    /// <param name="inhostimes">inhostimes</param>
    /// <returns></returns>
    public EntityList<EPatientpadrecordData> GetPatientPadRecordByInhosidAndInhostimes(string inhosid, int inhostimes,int? otherConnectionStringIndex)
    {
    	// Filters by the patient keys on a connection opened only for this query, with no
    	// transaction.
    	IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
    	data.Open();
    	try
    	{
    		EPatientpadrecordDAO dao = new EPatientpadrecordDAO(data);
    		return dao.GetPatientPadRecordByInhosidAndInhostimes(inhosid,inhostimes);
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
    /// Get**ByInhosidInhostimesAndPadnameid
    /// </summary>
    /// <param name="inhosid">inhosid</param>
    /// <param name="inhostimes">inhostimes</param>
    /// <param name="padnameid">padnameid</param>
    /// <returns></returns>
    public EntityList<EPatientpadrecordData> GetPatientPadRecordByInhosidInhostimesAndPadnameid(string inhosid, int inhostimes, string padnameid,int? otherConnectionStringIndex)
    {
    	// Same pattern as the previous query, with padnameid added to the filter passed to the
    	// DAO.
    	IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
    	data.Open();
    	try
    	{
    		EPatientpadrecordDAO dao = new EPatientpadrecordDAO(data);
    		return dao.GetPatientPadRecordByInhosidInhostimesAndPadnameid(inhosid,inhostimes,padnameid);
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
	#region 锁定病历
	/// <summary>
	/// Sets the lock flag, date and doctor only when the record is currently unlocked, so locking
	/// an already locked record keeps the first lock date and doctor. It then persists by edit
	/// state: Added inserts, Modified updates, and any other state leaves the database untouched.
	/// Each write runs in its own transaction through Common.
	/// </summary>
	public void LockPad(ref EPatientpadrecordData entity, string lockoperatorid, string endoperatorcomputerip,int? otherConnectionStringIndex)
	{        
        try
        {
            if (entity.Islock == (int)EnumIslock.UnLock)		//如果该病历未被锁定
            {
                entity.Islock = (int)EnumIslock.Lock;
                entity.Lockdate = DateTime.Now;
                entity.Lockdoctorid = lockoperatorid;
            }
            // A record still in Added state has not been written yet, so locking it performs its
            // first insert. Insert then overwrites the dates set here with a fresh DateTime.Now
            // and also assigns the record number and creates the control row.
            if (entity.EditState == EntityState.Added)		//state = New 新病历，在锁定病历时，有可能才刚保存到内存
            {
                entity.Registerdate = entity.Endoperatedate = DateTime.Now;
                entity.Endoperatorid = lockoperatorid;
                entity.Endoperatorcomputerip = endoperatorcomputerip;
                this.Insert(entity,otherConnectionStringIndex);
            }
            else if (entity.EditState == EntityState.Modified)
            {
                // Update also stamps Endoperatedate here when isUpdateState is false.
                this.Update(entity,otherConnectionStringIndex);
            }
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        }
	}
	#endregion

	#region 解锁病历
	/// <summary>
	/// Clears the lock flag, date and doctor regardless of the current lock state, then writes
	/// through Update, which also refreshes the end-operate date when isUpdateState is false.
	/// </summary>
	public void UnLockPad(ref EPatientpadrecordData entity,int? otherConnectionStringIndex)
	{
        try
        {
            entity.Islock = (int)EnumIslock.UnLock;
            entity.Lockdate = null;
            entity.Lockdoctorid = null;

            this.Update(entity,otherConnectionStringIndex);
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        }
	}
	#endregion

	/// <summary>
	/// 更新结束操作者信息
	/// </summary>
	/// <param name="entity"></param>
	/// <param name="endoperatorid"></param>
	/// <param name="endoperatorcomputerip"></param>
	/// <param name="otherConnectionStringIndex"></param>
	public void UpdateEndOperatorInfoByPrimaryKey(ref EPatientpadrecordData entity, string endoperatorid, string endoperatorcomputerip, int? otherConnectionStringIndex)
	{
        // Records which operator and computer last worked on the record and writes through Update,
        // which also stamps Endoperatedate when isUpdateState is false.
        try
        {
            entity.Endoperatorid = endoperatorid; 
            entity.Endoperatorcomputerip = endoperatorcomputerip;

            this.Update(entity, otherConnectionStringIndex);
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        }
	}

    /// <summary>
    /// 审签病历
    /// </summary>
    /// <param name="entity"></param>
    public void Signature(ref EPatientpadrecordData entity,string operatorid,int? otherConnectionStringIndex)
    {
        try
        {
            // The audit date, the auditor and the fixed signed pad state are set on the entity
            // before it is written.
            entity.Superiorauditingdate = DateTime.Now;
            entity.Superiorauditingid = operatorid;
            entity.Padstate = "审签";
            // The flag is inverted before Update and again afterwards. Starting from its initial
            // false, Update sees true and leaves Endoperatedate as it was, and after a successful
            // Update the second inversion restores the value the flag had on entry.
            this.isUpdateState = !this.isUpdateState;
            this.Update(entity, otherConnectionStringIndex);
            this.isUpdateState = !this.isUpdateState;
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        }
    }
    /// <summary>
    /// 提交多张病历
    /// </summary>
    public void SubmitCase(EntityList<EPatientpadrecordData> list, int? otherConnectionStringIndex)
    {
        try
        {
            // One timestamp is read before the loop so every entity in the list gets the same
            // Submitdate.
            DateTime tmp = DateTime.Now;
            list.ForEach(a =>
            {
                a.Padstate = "提交";
                a.Submitdate = tmp;
            });

            this.isUpdateState = !this.isUpdateState;
            // The list Update writes all entities in one transaction, so either every record is
            // submitted or none is.
            this.Update(list, otherConnectionStringIndex);
            this.isUpdateState = !this.isUpdateState;
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        }
    }
    /// <summary>
    /// 该病人是否还有病历未提交
    /// </summary>
    public bool HasPadNotSubmit(string inhosid, int inhostimes, int? otherConnectionStringIndex)
    {
        // The DAO decides whether unsubmitted records remain for this patient stay; this method
        // only manages the connection and error wrapping.
        IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
        data.Open();
        try
        {
            EPatientpadrecordDAO dao = new EPatientpadrecordDAO(data);
            return dao.HasPadNotSubmit(inhosid, inhostimes);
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
    /// 提交该病人的病历
    /// </summary>
    public void SubmitPadByInhosidAndInhostimes(string inhosid, int inhostimes, int? otherConnectionStringIndex)
    {
        // Submitting all records of the patient stay is one DAO call, with no transaction opened
        // around it.
        IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
        data.Open();
        try
        {
            EPatientpadrecordDAO dao = new EPatientpadrecordDAO(data);
            dao.SubmitPadByInhosidAndInhostimes(inhosid, inhostimes);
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
    /// 审签该病人的病历
    /// </summary>
    /// <returns>该病人的病历是否都完成　是：提交该病人的病历　否：弹出信息框提示</returns>
    public bool SignaturePadByInhosidAndInhostimes(string inhosid, int inhostimes,ref string errorMessage,int? otherConnectionStringIndex)
    {
        // Checks for unsubmitted records and signs all of the patient's records only when none
        // remain; both steps share one connection but no transaction. It returns true after
        // signing; otherwise it stores a fixed message in errorMessage, writes nothing and returns
        // false.
        IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
        data.Open();
        try
        {
            EPatientpadrecordDAO dao = new EPatientpadrecordDAO(data);
            if (!dao.HasPadNotSubmit(inhosid, inhostimes))
            {
                dao.SignaturePadByInhosidAndInhostimes(inhosid, inhostimes);
                return true;
            }
            else
                errorMessage = "该病人还有未完成的病历，不能审签全部病历！";
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        }
        finally
        {
            data.Close();
        }
        // Reached only on the branch that set errorMessage, because the signing branch returns
        // inside try and exceptions are rethrown.
        return false;
    }
    /// <summary>
    /// 查看该病人的病历是否是审签状态
    /// </summary>
    /// <returns>该病人的病历是否都是已审签　是：显示已审签字符串，　否：不</returns>
    public bool ValidatePadIsSignature(string inhosid,int inhostimes,int? otherConnectionStringIndex)
    {
        // The DAO decides whether the patient's records count as signed; this method only opens
        // and closes the connection and wraps errors.
        IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
        data.Open();
        try
        {
            EPatientpadrecordDAO dao = new EPatientpadrecordDAO(data);
            return dao.ValidatePadIsSignature(inhosid, inhostimes);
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
    /// 归档该病人的病历
    /// </summary>
    public void PigeonholePadByInhosidAndInhostimes(string inhosid, int inhostimes,int? otherConnectionStringIndex)
    {
        // Archiving all records of the patient stay is a single DAO call with no transaction
        // around it.
        IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
        data.Open();
        try
        {
            EPatientpadrecordDAO dao = new EPatientpadrecordDAO(data);
            dao.PigeonholePadByInhosidAndInhostimes(inhosid, inhostimes);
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
    /// 退归该病人的病历
    /// </summary>
    public void UntreadPadByInhosidAndInhostimes(string inhosid, int inhostimes, EMessageData eMessageData, int? otherConnectionStringIndex)
    {
        // Returning the records and inserting eMessageData share one transaction, so the message
        // is stored only together with the return, and a failed message insert also undoes the
        // return.
        IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
        data.Open();
        SingleTransaction tran = new SingleTransaction(data);
        tran.Begin();

        try
        {
            EPatientpadrecordDAO dao = new EPatientpadrecordDAO(data);
            dao.UntreadPadByInhosidAndInhostimes(inhosid, inhostimes);
            EMessageDAO msDao = new EMessageDAO(data);
            msDao.Insert(eMessageData);
            tran.Commit();
        }
        catch (Exception ex)
        {
            tran.Rollback();
            throw new LogonException(ex.Message, ex);
        }
        finally
        {
            data.Close();
        }
    }
    /// <summary>
    /// 根据病人状态IsInhos 及 InhosId、Inhostimes、Padstate查询记录
    /// </summary>
    /// <param name="inhosid"></param>
    /// <param name="inhostimes"></param>
    /// <param name="isinhos">病人状态:在院或出院</param>
    /// <returns></returns>
    public EntityList<EPatientpadrecordData> GetPatientPadRecordByInhosidAndPadStateAndPatientState(string inhosid,
                                                                                     int inhostimes,
                                                                                     string padstate,
                                                                                     bool isinhos,
                                                                                     int? otherConnectionStringIndex)
    {
        // All four filters go to the DAO unchanged on a connection opened only for this query.
        IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
        data.Open();
        try
        {
            EPatientpadrecordDAO dao = new EPatientpadrecordDAO(data);
            return dao.GetPatientPadRecordByInhosidAndPadStateAndPatientState(inhosid, inhostimes, padstate, isinhos);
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
    /// Shared by every call on this instance: Update reads it to decide whether to stamp
    /// Endoperatedate, and Signature and SubmitCase invert it before and after their updates.
    /// </summary>
    private bool isUpdateState = false;
}
}
