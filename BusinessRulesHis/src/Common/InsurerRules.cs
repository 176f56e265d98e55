/*
 * Runs Insurer table operations through InsurerDAO, each on a newly created IDataAccess that is
 * opened first and closed in finally. The write methods wrap the DAO call in a SingleTransaction:
 * they roll back on failure and rethrow the error as LogonException. The reads use no transaction.
 * insertEntity differs from the rest: before saving, it gives every Added row in the DataSet's
 * first table an INSURERID fetched from MaxSerialNo on the same data-access object.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using BusinessRules.His;
using IBusinessRules.His;
using EntityData.His.Common;
using EntityDAO.His.Common;
namespace BusinessRules.His.Common
{
	/// <summary>
	/// 实现Insurer表对象的所有DataBase访问操作
	/// </summary>
    public class InsurerRules
    {
        ///  <summary>
        /// 构造函数
        /// </summary>
        public InsurerRules() {;}

		/// <summary>
		/// Table Insurer 插入(Insert)、修改(Update)、删除(Delete)对象的实现方法	 
		/// </summary>
		/// <param name="entityData">An DataSet of "Insurer".</param>
		public void insertEntity(DataSet entityData)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();	
			SingleTransaction st=new SingleTransaction(da);
			st.Begin();
			try
			{
				InsurerDAO dao = new InsurerDAO(da);
                // Holds the most recently generated key and is overwritten for each added row.
                string iid = string.Empty;
                // Only the first table is scanned. Rows in any other table keep whatever INSURERID
                // they already carry.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    // Only rows in the Added state get a new key, with one MaxSerialNo call per
                    // such row. Modified, Deleted and Unchanged rows keep their existing
                    // INSURERID.
                    if (row.RowState == DataRowState.Added)
                    {
                        iid = MaxSerialNo.GetMaxSerialNo(da, "S_INSURER");
                        // Pads on the left with zeros to four characters: 7 becomes 0007 and 123
                        // becomes 0123. PadLeft never truncates, so 12345 stays five characters.
                        iid = iid.PadLeft(4, '0');
                        row["INSURERID"] = iid;
                    }
                }
                // The whole DataSet, including the rows just keyed and rows in any other state,
                // goes to the DAO's updateEntity in one call.
                dao.updateEntity(entityData);
				st.Commit();
			} 
			catch(Exception ex) 
			{
				// Rolling back here also discards work done during key generation on this
				// data-access object, up to the failure point.
				st.Rollback();
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			} 
			finally 
			{
				da.Close();
			}
		}

		/// <summary>
		/// Table Insurer 插入(Insert)、修改(Update)、删除(Delete)对象的实现方法	 
		/// </summary>
		/// <param name="entityData">An DataSet of "Insurer".</param>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();	
			SingleTransaction st=new SingleTransaction(da);
			st.Begin();
			try 
			{
				InsurerDAO dao = new InsurerDAO(da);
				// A plain update: no keys are generated, so added rows must already carry their
				// INSURERID.
				dao.updateEntity(entityData);
				st.Commit();
			} 
			catch(Exception ex) 
			{
				st.Rollback();
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			} 
			finally 
			{
				da.Close();
			}
		}

		/// <summary>
		/// Table Insurer 插入(Insert)、修改(Update)、删除(Delete)对象的实现方法	 
		/// </summary>
		/// <param name="entityData">An DataSet of "Insurer".</param>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();	
			SingleTransaction st=new SingleTransaction(da);
			st.Begin();
			try 
			{
				InsurerDAO dao = new InsurerDAO(da);
				dao.deleteEntity(entityData);
				st.Commit();
			} 
			catch(Exception ex) 
			{
				st.Rollback();
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			} 
			finally 
			{
				da.Close();
			}
		}

		/// <summary>
		/// Table Insurer 按主键主键查询对象的实现方法	 
		/// </summary>
		/// <param name="strKeyValue"> object of key value</param>
		/// <returns>An DataSet of "Insurer".</returns>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();	
			try 
			{
				InsurerDAO dao = new InsurerDAO(da);
				// Reads open no transaction. The DataSet is built before the finally closes the
				// connection and stays usable afterwards.
				return dao.FindByPrimaryKey(strKeyValue); 
			} 
			catch(Exception ex) 
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			} 
			finally 
			{
				da.Close();
			}
		}

		/// <summary>
		/// 根据复合键查询表Insurer记录方法
		/// </summary>
		/// <param name="KeyValue">An ArrayList include some "Insurer" values of key.</param>
		/// <returns>An DataSet of "Insurer".</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();	
			try 
			{
				InsurerDAO dao = new InsurerDAO(da);
				// This overload is chosen when the argument's static type is ArrayList; the list
				// reaches the DAO unchanged.
				return dao.FindByPrimaryKey(KeyValue); 
			} 
			catch(Exception ex) 
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			} 
			finally 
			{
				da.Close();
			}
		}

		/// <summary>
		/// Table Insurer 所有对象的实现方法	 
		/// </summary>
		/// <returns>An DataSet of "Insurer".</returns>
		public DataSet FindAll()
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();	
			try 
			{
				InsurerDAO dao = new InsurerDAO(da);
				return dao.FindAll(); 
			} 
			catch(Exception ex) 
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			} 
			finally 
			{
				da.Close();
			}
		}
    }
}
