/*
 * Runs each OPS code data operation from OPSCodeDAO on its own connection: every method creates an
 * IDataAccess from the factory, opens it, builds a fresh DAO on it and closes it in a finally
 * block. The three write methods also run inside a SingleTransaction that commits on success and
 * rolls back on any exception, while the four read methods use no transaction. insertEntity
 * differs from updateEntity only by first giving each added row a new zero-padded OPSID.
 */
using System;
using System.Data;
using Sylatro.Data;
using System.Collections;


namespace BusinessRules.His.Common
{
 public class OPSCodeRules
    {
     public OPSCodeRules()
     {}
     public void insertEntity(DataSet entityData)
     {
      IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
      data.Open();
      SingleTransaction trans=new SingleTransaction(data);
      trans.Begin();           
      try
      {
       EntityDAO.His.Common.OPSCodeDAO dao=new EntityDAO.His.Common.OPSCodeDAO(data);
       String maxSerialNo;
       foreach(DataRow row in entityData.Tables[0].Rows)
       {
        // Only rows in the Added state get a new key. Modified and deleted rows keep their OPSID.
        // The serial source is queried once per added row, so three added rows mean three lookups.
        if(row.RowState==DataRowState.Added)
        {
         maxSerialNo=EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data,"C_OPSCODE");
         // Left-pads the serial to four characters, so "7" becomes "0007". A value that is already
         // four or more characters long is left unchanged.
         maxSerialNo=maxSerialNo.PadLeft(4,'0');
         row["OPSID"]=maxSerialNo;
        }
       }
       // The whole first table goes to the DAO unfiltered, so modified and deleted rows in the
       // same DataSet are handed over along with the newly keyed ones.
       dao.updateEntity(entityData);
       trans.Commit();
      }
      catch(Exception ex)
      {
       trans.Rollback();
       // Rollback runs before rethrowing, and the LogonException keeps the original exception as
       // its inner exception.
       throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
      }
      finally
      {
       data.Close();
      }
     }   

     public void updateEntity(DataSet entityData)
     {
      IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
      data.Open();
      SingleTransaction trans=new SingleTransaction(data);
      trans.Begin();           
      try
      {
       EntityDAO.His.Common.OPSCodeDAO dao=new EntityDAO.His.Common.OPSCodeDAO(data);
       dao.updateEntity(entityData);
       trans.Commit();
      }
      catch(Exception ex)
      {
       trans.Rollback();
       throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
      }
      finally
      {
       data.Close();
      }
     } 
    
     public void deleteEntity(DataSet entityData)
     {
      IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
      data.Open();
      SingleTransaction trans=new SingleTransaction(data);
      trans.Begin();           
      try
      {
       EntityDAO.His.Common.OPSCodeDAO dao=new EntityDAO.His.Common.OPSCodeDAO(data);
       dao.deleteEntity(entityData);
       trans.Commit();
      }
      catch(Exception ex)
      {
       trans.Rollback();
       throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
      }
      finally
      {
       data.Close();
      }
     } 


     /// <summary>
     /// This read path starts no transaction. The finally block closes the connection after the DAO
     /// result has been produced.
     /// </summary>
     public DataSet FindByPrimaryKey(object strKeyValue)
     {
      IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
      data.Open();
      try
      {
       EntityDAO.His.Common.OPSCodeDAO dao=new EntityDAO.His.Common.OPSCodeDAO(data);
       return dao.FindByPrimaryKey(strKeyValue);
      }
      catch(Exception ex)
      {
       throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
      }
      finally
      {
       data.Close();
      }
     }
    public DataSet FindByPrimaryKey(ArrayList KeyValue)
    {
        IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
     data.Open();
     try
     {
      EntityDAO.His.Common.OPSCodeDAO dao=new EntityDAO.His.Common.OPSCodeDAO(data);
        return dao.FindByPrimaryKey(KeyValue);
     }
     catch(Exception ex)
     {
        throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
     }
     finally
     {
      data.Close();
     }
    }

    public DataSet FindAll()
    {
        IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
     data.Open();
     try
     {
      EntityDAO.His.Common.OPSCodeDAO dao=new EntityDAO.His.Common.OPSCodeDAO(data);
        return dao.FindAll();
     }
     catch(Exception ex)
     {
        throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
     }
     finally
     {
      data.Close();
     }
    }
     public DataSet FindAllNameByDistinct()
     {
      IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
      data.Open();           
      try
      {
       EntityDAO.His.Common.OPSCodeDAO dao=new EntityDAO.His.Common.OPSCodeDAO(data);
       return dao.FindAllNameByDistinct();
      }
      catch(Exception ex)
      {
       throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
      }
      finally
      {
       data.Close();
      }
     }
    } 
}
