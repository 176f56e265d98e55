/*
 * Runs Minority table operations through MinorityDAO, each on a newly opened IDataAccess that the
 * finally closes. Writes run inside a SingleTransaction and turn any failure into a rollback plus
 * a LogonException. Reads run without a transaction. insertEntity gives a zero-padded MINORITYID
 * from MaxSerialNo to each Added row of the first table, then saves the whole DataSet through the
 * DAO's updateEntity. GetMiNority and FindAll both return DAO DataSets through the same read
 * wrapper.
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
	/// 实现Minority表对象的所有DataBase访问操作
	/// </summary>
	public class MinorityRules
	{
		/// <summary>
		/// 构造函数
		/// </summary>
        public MinorityRules() {;}

		/// <summary>
		/// Table Minority 插入(Insert)、修改(Update)、删除(Delete)对象的实现方法	 
		/// </summary>
		/// <param name="entityData">An DataSet of "Minority".</param>
		public void insertEntity(DataSet entityData)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();	
			SingleTransaction st=new SingleTransaction(da);
			st.Begin();
			try
			{
				MinorityDAO dao = new MinorityDAO(da);
                // Only the first table is scanned for new rows. Other tables pass through without
                // generated keys.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    // Only Added rows get a key, with one MaxSerialNo call per row: three added
                    // rows mean three calls and three distinct assignments. Modified and Deleted
                    // rows keep their current MINORITYID.
                    if (row.RowState == DataRowState.Added)
                    {

                        // The value is fetched with the same data-access object on which the
                        // transaction was begun.
                        string iid = MaxSerialNo.GetMaxSerialNo(da, "T_MINORITY");
                        
                        // Pads on the left with zeros to four characters: 5 becomes 0005 and 42
                        // becomes 0042. Values of five or more characters are left as they are.
                        iid = iid.PadLeft(4, '0');
                        row["MINORITYID"] = iid;


                    }
                }
				// The whole DataSet, with rows of every state, is handed to the DAO's updateEntity
				// once the new keys are in place.
				dao.updateEntity(entityData);
				st.Commit();
			} 
			catch(Exception ex) 
			{
				// A failure while generating any key, or while saving, rolls back and rethrows as
				// LogonException.
				st.Rollback();
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			} 
			finally 
			{
				da.Close();
			}
		}

		/// <summary>
		/// Table Minority 插入(Insert)、修改(Update)、删除(Delete)对象的实现方法	 
		/// </summary>
		/// <param name="entityData">An DataSet of "Minority".</param>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();	
			SingleTransaction st=new SingleTransaction(da);
			st.Begin();
			try 
			{
				MinorityDAO dao = new MinorityDAO(da);
				// A plain update: added rows here get no generated MINORITYID.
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
		/// Table Minority 插入(Insert)、修改(Update)、删除(Delete)对象的实现方法	 
		/// </summary>
		/// <param name="entityData">An DataSet of "Minority".</param>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();	
			SingleTransaction st=new SingleTransaction(da);
			st.Begin();
			try 
			{
				MinorityDAO dao = new MinorityDAO(da);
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
		/// Table Minority 按主键主键查询对象的实现方法	 
		/// </summary>
		/// <param name="strKeyValue"> object of key value</param>
		/// <returns>An DataSet of "Minority".</returns>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();	
			try 
			{
				MinorityDAO dao = new MinorityDAO(da);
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
		/// 根据复合键查询表Minority记录方法
		/// </summary>
		/// <param name="KeyValue">An ArrayList include some "Minority" values of key.</param>
		/// <returns>An DataSet of "Minority".</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();	
			try 
			{
				MinorityDAO dao = new MinorityDAO(da);
				// An argument typed as ArrayList selects this overload; the list goes to the DAO
				// unchanged.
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
		/// Table Minority 所有对象的实现方法	 
		/// </summary>
		/// <returns>An DataSet of "Minority".</returns>
		public DataSet FindAll()
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();	
			try 
			{
				MinorityDAO dao = new MinorityDAO(da);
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

        /// <summary>
        /// 获取民族
        /// </summary>
        /// <returns>民族表</returns>
        public DataSet GetMiNority()
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                MinorityDAO dao = new MinorityDAO(da);
                // This read is parameterless like FindAll but calls the DAO's GetMiNority instead.
                return dao.GetMiNority();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
	}
}
