/*
 * Business rules for nurse file records: each call opens a data access object and hands it to a
 * new NNursefilesDAO, which does the actual reads and writes. Every write overload runs through
 * Common, which opens the connection and wraps the supplied delegate in one transaction. Common
 * commits on success, or rolls back and rethrows as LogonException, and always closes the
 * connection. Overloads without an otherConnectionStringIndex end up passing null for it. The
 * Insert overloads stamp a zero-padded serial ID and the current time before writing, and read
 * methods open and close a connection without a transaction.
 */
using System;
using SystemFramework.NewCommon;
using EntityData.His.Nurse;
using EntityDAO.His.Nurse;
using EntityDAO.His.Common;
using IBusinessRules.His.Nurse;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data;


namespace BusinessRules.His.Nurse
{
  public class NNursefilesRules :BusinessRulesBase, INNursefilesRules
  {
    #region NNursefilesRules世代
    /// <summary>
    /// Runs func with one open connection and a fresh DAO inside a single transaction and returns
    /// func's result. Commit happens only if func returns normally; any exception from func or
    /// Commit triggers Rollback and is rethrown as LogonException with the original message and
    /// inner exception. The connection is closed in finally either way. Because all writes inside
    /// func share this transaction, a failure on the third of five list items also undoes the first
    /// two.
    /// </summary>
    private int Common(int? otherConnectionStringIndex, Func< IDataAccess, NNursefilesDAO,int> func)
    {
	IDataAccess data=base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
	data.Open();
	SingleTransaction singl = new SingleTransaction(data);
	singl.Begin();
      try
      {
		NNursefilesDAO dao=new NNursefilesDAO(data);
		 int result = func(data,dao);
		singl.Commit();
		return result;
            }
	catch(Exception ex)
	{
		singl.Rollback();
		throw new LogonException( ex.Message,ex);
    	}finally{
		data.Close();
	   }
    }
    
    /// <summary>
    /// 増加一個實體
    /// </summary>
    public int Insert(NNursefilesData entity)
    {
	return Insert(entity,null);
    }


    /// <summary>
    /// 增加一個實體
    /// </summary>
    public int Insert(NNursefilesData entity, int? otherConnectionStringIndex)
    {
      return Common(otherConnectionStringIndex,(data,dao) =>
      {
                // Each insert draws a new serial number and left-pads it with zeros to ten
                // characters, so "123" becomes "0000000123", while a value of ten or more
                // characters is left unchanged. The ID and timestamp are set on the caller's
                // object, so they remain on it even if the transaction later rolls back.
                entity.Nursefilesid= new MaxSerialNo().GetMaxSerialNo("N_ALLOTMENTCONTROL").PadLeft(10, '0');// 自动生成 護理人員文件ID
                entity.Operatordate = DateTime.Now;
            	int result = dao.Insert(entity);
               // AcceptChange runs only after dao.Insert returns; if the insert throws, Common
               // rolls back and this method does not mark the entity as accepted.
               entity.AcceptChange();
			return result;
	});
     }


    /// <summary>
    /// 增加一個實體
    /// </summary>
    public void Insert(EntityList<NNursefilesData> list)
    {
	Insert(list,null);
    }


    /// <summary>
    /// 增加一個實體
    /// </summary>
    public void Insert(EntityList<NNursefilesData> list, int? otherConnectionStringIndex)
    {
      Common(otherConnectionStringIndex,(data,dao) =>
      {
          foreach (NNursefilesData entity in list)
          {
              // Each item gets its own serial number inside the loop, so a list of three receives
              // three separate IDs, all written in the one transaction from Common.
              entity.Nursefilesid = new MaxSerialNo().GetMaxSerialNo("N_ALLOTMENTCONTROL").PadLeft(10, '0');// 自动生成 護理人員文件ID
              entity.Operatordate = DateTime.Now;
          	dao.Insert(entity );
          }
                // AcceptChange on the list runs only after every item has been inserted; the 1
                // returned below only satisfies Common's Func<int> signature and is discarded by
                // this void method.
                list.AcceptChange();
              return 1;
	});
     }

    /// <summary>
    /// 更新一個實體
    /// </summary>
    public int Update(NNursefilesData entity)
    {
	return Update(entity,null);
    }


    /// <summary>
    /// 更新一個實體
    /// </summary>
    public int Update(NNursefilesData entity, int? otherConnectionStringIndex)
    {
      return Common(otherConnectionStringIndex,(data,dao) =>
      {
                // Update refreshes Operatordate but leaves Nursefilesid as the caller set it; no
                // new serial number is drawn.
                entity.Operatordate = DateTime.Now;
            	int result = dao.Update(entity);
     
                entity.AcceptChange();
			return result;
	});
     }


    /// <summary>
    /// 更新一個實體
    /// </summary>
    public void Update(EntityList<NNursefilesData> list)
    {
	Update(list,null);
    }


    /// <summary>
    /// 更新一個實體
    /// </summary>
    public void Update(EntityList<NNursefilesData> list, int? otherConnectionStringIndex)
    {
      Common(otherConnectionStringIndex,(data,dao) =>
      {
          foreach (NNursefilesData entity in list)
          {
              entity.Operatordate = DateTime.Now;
          	// The row counts returned by dao.Update are ignored here, so only an exception stops
          	// the loop and rolls back the whole batch.
          	dao.Update(entity);
          }

                list.AcceptChange();
              return 1;
	});
     }

    /// <summary>
    /// 以主鍵刪除一個實體資料
    /// </summary>
    public int Delete(string nursefilesid)
    {
	return Delete(nursefilesid,null);
    }


    /// <summary>
    /// 以主鍵刪除一個實體資料
    /// </summary>
    public int Delete(string nursefilesid, int? otherConnectionStringIndex)
    {
      return Common(otherConnectionStringIndex,(data,dao) =>
      {
        // Returns the DAO's delete result directly; running inside Common gives even a single
        // delete its own commit and rollback.
        return dao.Delete(nursefilesid);
      });
    }

    /// <summary>
    /// 刪除一個實體資料
    /// </summary>
    public int Delete(NNursefilesData entity)
    {
	// Only the key is read from the entity, and no AcceptChange is called, so this method leaves
	// the object's edit state as it was.
	return Delete(entity.Nursefilesid);
    }


    /// <summary>
    /// 刪除一個實體資料
    /// </summary>
    public int Delete(NNursefilesData entity, int? otherConnectionStringIndex)
    {
	int result = Delete(entity.Nursefilesid,otherConnectionStringIndex);

	return result;
     }

    /// <summary>
    /// 刪除一個實體資料
    /// </summary>
    public void Delete(EntityList<NNursefilesData> list)
    {
	Delete(list,null);
    }


    /// <summary>
    /// 刪除一個實體資料
    /// </summary>
    public void Delete(EntityList<NNursefilesData> list, int? otherConnectionStringIndex)
    {
      Common(otherConnectionStringIndex,(data,dao) =>
      {
          foreach (NNursefilesData entity in list)
          {
              // Deletes by key, one call per entity, all in one transaction; the list itself is
              // not modified and AcceptChange is not called.
              dao.Delete(entity.Nursefilesid);
          }
               return 1;
	});
     }

    /// <summary>
    /// 保存一個實體，若實體處於EntityState.Deleted則刪除，若處於EntityState.Added
    /// 則增加,EntityState.Modified則修改
    /// </summary>
    public void Save(NNursefilesData entity)
    {
	Save(entity,null);
    }


    /// <summary>
    /// 保存一個實體，若實體處於EntityState.Deleted則刪除，若處於EntityState.Added
    /// 則增加,EntityState.Modified則修改
    /// </summary>
    public void Save(NNursefilesData entity, int? otherConnectionStringIndex)
    {
      Common(otherConnectionStringIndex,(data,dao) =>
      {
          // EditState selects the DAO call: Modified updates, Added inserts and Deleted deletes by
          // key. UnChanged and any state not listed return early, which skips AcceptChange. Unlike
          // Insert, an Added entity is written as it is, with no generated Nursefilesid and no new
          // Operatordate.
          switch(entity.EditState)
          {
              case EntityState.UnChanged:
                  {
                      return 1;
                  }
              case EntityState.Modified:
                  {
                      dao.Update(entity);
                      break;
                  }
              case EntityState.Added:
                  {
                      dao.Insert(entity);
                      break;
                  }
              case EntityState.Deleted:
                  {
                      dao.Delete(entity.Nursefilesid);
                      break;
                  }
              default:
                  {
                      return 1;
                  }
          }

          // Reached only after a write in one of the three handled states.
          entity.AcceptChange();

          
          return 1;
			});

    }


    /// <summary>
    /// 保存一個實體，若實體處於EntityState.Deleted則刪除，若處於EntityState.Added
    /// 則增加,EntityState.Modified則修改，整個實體是在一個DataAccess下執行，若失敗全部回滾。
    /// </summary>
    public void Save(EntityList<NNursefilesData> list)
    {
	Save(list,null);
    }


    /// <summary>
    /// 保存一個實體，若實體處於EntityState.Deleted則刪除，若處於EntityState.Added
    /// 則增加,EntityState.Modified則修改，整個實體是在一個DataAccess下執行，若失敗全部回滾。
    /// </summary>
    public void Save(EntityList<NNursefilesData> list, int? otherConnectionStringIndex)
    {
      Common(otherConnectionStringIndex,(data,dao) =>
      {
          foreach (NNursefilesData entity in list)
          {
              // UnChanged items are skipped with continue; a state not named in the switch also
              // passes through without any write.
              switch(entity.EditState)
              {
                  case EntityState.UnChanged:
                      {
                          continue;
                      }
                  case EntityState.Modified:
                      {
                          dao.Update(entity);
                          break;
                      }
                  case EntityState.Added:
                      {
                          dao.Insert(entity);
                          break;
                      }
                  case EntityState.Deleted:
                      {
                          dao.Delete(entity.Nursefilesid);
                          break;
                      }
              }
          }

          // DeleteList holds entities tracked apart from the main enumeration. Each is deleted by
          // key after the loop and before AcceptChange, still inside the same transaction, so a
          // failure here also undoes the earlier inserts and updates.
          if (list.DeleteList != null)
          {
              foreach (NNursefilesData entity in list.DeleteList)
              {
                  dao.Delete(entity.Nursefilesid);
              }
          }
          list.AcceptChange();
             return 1;
       });

    }

    /// <summary>
    /// This read and the other lookups below it use the default connection (index null) with no
    /// transaction. Errors are rethrown as a plain Exception wrapping the original, unlike the
    /// LogonException used by the GetAll, Get and GetByPrimaryKey methods, and the connection is
    /// closed in finally.
    /// </summary>
    public DataSet GetDataFill(string codeno)
    {
        IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
        data.Open();
        try
        {
            NNursefilesDAO dao = new NNursefilesDAO(data);
            return dao.GetDataFill(codeno);
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message, ex);
        }
        finally
        {
            data.Close();
        }
    }

    /// <summary>
    /// Same open, call and close pattern as GetDataFill; the DataSet comes straight from dao.GetID
    /// for codeno.
    /// </summary>
    public DataSet GetID(string codeno)
    {
        IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
        data.Open();
        try
        {
            NNursefilesDAO dao = new NNursefilesDAO(data);
            return dao.GetID(codeno);
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message, ex);
        }
        finally
        {
            data.Close();
        }
    }

    /// <summary>
    /// Same pattern as GetDataFill, keyed by userid.
    /// </summary>
    public DataSet GetUserID(string userid)
    {
        IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
        data.Open();
        try
        {
            NNursefilesDAO dao = new NNursefilesDAO(data);
            return dao.GetUserID(userid);
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message, ex);
        }
        finally
        {
            data.Close();
        }
    }

    public DataSet GetData()
    {
        IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
        data.Open();
        try
        {
            NNursefilesDAO dao = new NNursefilesDAO(data);
            return dao.GetData();
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message, ex);
        }
        finally
        {
            data.Close();
        }
    }
    /// <summary>
    /// Same pattern as GetDataFill; SysID is passed to the DAO unchanged.
    /// </summary>
    public DataSet GetFill(string SysID)
    {
        IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
        data.Open();
        try
        {
            NNursefilesDAO dao = new NNursefilesDAO(data);
            return dao.GetFill(SysID);
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message, ex);
        }
        finally
        {
            data.Close();
        }
    }
    /// <summary>
    /// officeid is typed object and handed to the DAO unchanged.
    /// </summary>
    public DataSet FindNurse(object officeid)
    {
        IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
        data.Open();
        try
        {
            NNursefilesDAO dao = new NNursefilesDAO(data);
            return dao.FindNurse(officeid);
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message, ex);
        }
        finally
        {
            data.Close();
        }
    }

    public DataSet FindNurseMX(string officename)
    {
        IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
        data.Open();
        try
        {
            NNursefilesDAO dao = new NNursefilesDAO(data);
            return dao.FindNurseMX(officename);
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message, ex);
        }
        finally
        {
            data.Close();
        }
    }

    /// <summary>
    /// 得到實體列表
    /// </summary>
    public EntityList<NNursefilesData> GetAll()
    {
	// Passing null for orderBy, sqlText and the connection index lets the DAO apply its defaults
	// on the default connection.
	return GetAll((string)null,(string)null,null);
    }


    /// <summary>
    /// 得到實體列表
    /// </summary>
    public EntityList<NNursefilesData> GetAll(int? otherConnectionStringIndex)
    {
	return GetAll((string)null, (string)null, otherConnectionStringIndex);
    }


    /// <summary>
    /// 得到實體列表
    /// </summary>
     public EntityList<NNursefilesData> GetAll(bool isOrderBy,string context)
    { 
	// isOrderBy decides which slot context fills: true passes it as orderBy, false as sqlText, and
	// the other slot is null. For example, GetAll(true, "x") calls GetAll("x", null, null).
	if(isOrderBy)
	{
		return GetAll(context,(string)null,null);
	}
	else 
	{
		return GetAll((string)null, context,null);
	}
    }


    /// <summary>
    /// 得到實體列表
    /// </summary>
    public EntityList<NNursefilesData> GetAll(bool isOrderBy,string context, int? otherConnectionStringIndex)
    {
	// Same routing as the overload above, but forwarding the caller's connection index.
	if(isOrderBy)
	{
		return GetAll(context,(string)null, otherConnectionStringIndex);
	}
	else 
	{
		return GetAll((string)null,context, otherConnectionStringIndex);
	}
    }


    /// <summary>
    /// 得到實體列表
    /// </summary>
    public EntityList<NNursefilesData> GetAll(string orderBy,string sqlText)
    {
	return GetAll(orderBy,sqlText,null);
    }


    /// <summary>
    /// 得到實體列表
    /// </summary>
    public EntityList<NNursefilesData> GetAll(string orderBy,string sqlText, int? otherConnectionStringIndex)
    {
		// Reads run without a transaction; any failure is rethrown as LogonException, and the
		// connection is closed in finally.
		IDataAccess data=base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
		data.Open();
	try
	{
		NNursefilesDAO dao=new NNursefilesDAO(data);
		return dao.GetAll(orderBy,sqlText);
    	   }
	catch(Exception ex)
	{
		throw new LogonException( ex.Message,ex);
    	}finally{
		data.Close();
	   }
    }


    /// <summary>
    /// 得到實體列表
    /// </summary>
    public EntityList<NNursefilesData> Get(string whereClause)
    {
	return Get(whereClause,(string)null,(string)null,null);
    }


    /// <summary>
    /// 得到實體列表
    /// </summary>
    public EntityList<NNursefilesData> Get(string whereClause, int? otherConnectionStringIndex)
    {
	return Get(whereClause, (string)null, (string)null, otherConnectionStringIndex);
    }



    /// <summary>
    /// 得到實體列表
    /// </summary>
     public EntityList<NNursefilesData> Get(string whereClause,bool isOrderBy,string context)
    { 
	// Like GetAll(bool, string), context becomes orderBy when isOrderBy is true and sqlText
	// otherwise, while whereClause is always passed through.
	if(isOrderBy)
	{
		return Get(whereClause,context,(string)null,null);
	}
	else 
	{
		return Get(whereClause,(string)null, context,null);
	}
    }


    /// <summary>
    /// 得到實體列表
    /// </summary>
    public EntityList<NNursefilesData> Get(string whereClause,bool isOrderBy,string context, int? otherConnectionStringIndex)
    {
	if(isOrderBy)
	{
		return Get(whereClause,context,(string)null, otherConnectionStringIndex);
	}
	else 
	{
		return Get(whereClause,(string)null,context, otherConnectionStringIndex);
	}
    }


    /// <summary>
    /// 得到實體列表
    /// </summary>
    public EntityList<NNursefilesData> Get(string whereClause,string orderBy,string sqlText)
    {
	return Get(whereClause,orderBy,sqlText,null);
    }


    /// <summary>
    /// 得到實體列表
    /// </summary>
    public EntityList<NNursefilesData> Get(string whereClause,string orderBy,string sqlText, int? otherConnectionStringIndex)
    {
		// whereClause, orderBy and sqlText reach the DAO unchanged; the method only opens the
		// connection, wraps failures in LogonException and closes the connection.
		IDataAccess data=base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
		data.Open();
	try
	{
		NNursefilesDAO dao=new NNursefilesDAO(data);
		return dao.Get(whereClause,orderBy,sqlText);
    	   }
	catch(Exception ex)
	{
		throw new LogonException( ex.Message,ex);
    	}finally{
		data.Close();
	   }
    }


    /// <summary>
    /// 得到一個實體
    /// </summary>
    public NNursefilesData GetByPrimaryKey(string nursefilesid)
    {
        // A null sqlText and a null connection index leave both choices to the DAO and the base
        // class.
        return GetByPrimaryKey(nursefilesid,(string)null,null);
    }

    /// <summary>
    /// 得到一個實體
    /// </summary>
    public NNursefilesData GetByPrimaryKey(string nursefilesid, int? otherConnectionStringIndex)
    {
        return GetByPrimaryKey(nursefilesid, (string)null, otherConnectionStringIndex);
    }

    /// <summary>
    /// 得到一個實體
    /// </summary>
    public NNursefilesData GetByPrimaryKey(string nursefilesid,string sqlText)
    {
        return GetByPrimaryKey(nursefilesid,sqlText,null);
    }

    /// <summary>
    /// 得到一個實體
    /// </summary>
    public NNursefilesData GetByPrimaryKey(string nursefilesid,string sqlText, int? otherConnectionStringIndex)
    {
		// Looks up one record by key on the chosen connection without a transaction; the DAO's
		// result is returned as is, and failures become LogonException after which the connection
		// is still closed.
		IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
		data.Open();
	try
	{
		NNursefilesDAO dao=new NNursefilesDAO(data);
		return dao.GetByPrimaryKey(nursefilesid,sqlText);
    	   }
	catch(Exception ex)
	{
		throw new LogonException( ex.Message,ex);
    	}finally{
		data.Close();
	   }
    }
    #endregion NNursefilesRules世代

  }
}
