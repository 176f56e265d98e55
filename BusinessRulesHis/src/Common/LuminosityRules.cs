/*
 * Runs Luminosity table operations through LuminosityDAO. Each call opens a fresh IDataAccess and
 * closes it in finally. Writes go through a SingleTransaction that commits on success and rolls
 * back on failure, and every exception is rethrown as LogonException. Reads run without a
 * transaction. insertEntity fills the ID of the first O_LUMINOSITY row from MaxSerialNo before
 * inserting, and FindLuminosityInfo passes two lookup strings to the DAO.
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
	/// 实现Luminosity表对象的所有DataBase访问操作
	/// </summary>
	public class LuminosityRules 
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public LuminosityRules() {;}


		/// <summary>
		/// Table Luminosity 插入(Insert)、修改(Update)、删除(Delete)对象的实现方法	 
		/// </summary>
		/// <param name="entityData">An DataSet of "Luminosity".</param>
		public void insertEntity(DataSet entityData)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();	
			SingleTransaction st=new SingleTransaction(da);
			st.Begin();
			try
			{
				LuminosityDAO dao = new LuminosityDAO(da);
                // The table is looked up by name, so the DataSet must contain a table named
                // O_LUMINOSITY with at least one row. Otherwise the lookup throws, the transaction
                // is rolled back and the error surfaces as LogonException. Only Rows[0] receives a
                // generated ID, and unlike the four-character keys built elsewhere, the
                // MaxSerialNo value is stored unpadded.
                entityData.Tables["O_LUMINOSITY"].Rows[0]["ID"] = MaxSerialNo.GetMaxSerialNo(da, "O_LUMINOSITY");
				// The insert runs after the ID assignment, so the DAO sees the generated value in
				// the first row.
				dao.insertEntity(entityData);
				st.Commit();
			} 
			catch(Exception ex) 
			{
				// The rollback covers any failure, including a missing table or row during ID
				// assignment. The caller then receives a LogonException.
				st.Rollback();
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			} 
			finally 
			{
				da.Close();
			}
		}

		/// <summary>
		/// Table Luminosity 插入(Insert)、修改(Update)、删除(Delete)对象的实现方法	 
		/// </summary>
		/// <param name="entityData">An DataSet of "Luminosity".</param>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();	
			SingleTransaction st=new SingleTransaction(da);
			st.Begin();
			try 
			{
				LuminosityDAO dao = new LuminosityDAO(da);
				// A plain update: no IDs are generated here, so rows must already hold their ID.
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
		/// Table Luminosity 插入(Insert)、修改(Update)、删除(Delete)对象的实现方法	 
		/// </summary>
		/// <param name="entityData">An DataSet of "Luminosity".</param>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();	
			SingleTransaction st=new SingleTransaction(da);
			st.Begin();
			try 
			{
				LuminosityDAO dao = new LuminosityDAO(da);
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
		/// Table Luminosity 按主键主键查询对象的实现方法	 
		/// </summary>
		/// <param name="strKeyValue"> object of key value</param>
		/// <returns>An DataSet of "Luminosity".</returns>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();	
			try 
			{
				LuminosityDAO dao = new LuminosityDAO(da);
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
		/// 根据复合键查询表Luminosity记录方法
		/// </summary>
		/// <param name="KeyValue">An ArrayList include some "Luminosity" values of key.</param>
		/// <returns>An DataSet of "Luminosity".</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();	
			try 
			{
				LuminosityDAO dao = new LuminosityDAO(da);
				// An argument whose static type is ArrayList selects this overload; the list goes
				// to the DAO unchanged.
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
		/// Table Luminosity 所有对象的实现方法	 
		/// </summary>
		/// <returns>An DataSet of "Luminosity".</returns>
		public DataSet FindAll()
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();	
			try 
			{
				LuminosityDAO dao = new LuminosityDAO(da);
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
        /// 根据远视力度数、散光值查询对应的眼镜镜片度数
        /// </summary>
        /// <param name="diopter">远视力度数</param>
        /// <param name="astigmometer">散光值</param>
        /// <returns></returns>
        public DataSet FindLuminosityInfo(string diopter, string astigmometer)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                LuminosityDAO dao = new LuminosityDAO(da);
                // Both values stay strings here and are passed on without parsing. Any conversion
                // or matching happens in the DAO.
                return dao.FindLuminosityInfo(diopter, astigmometer);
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
