/*
 * Thin business layer over MedicalMartchDAO for the medicare category mapping data. Each method
 * creates and opens its own IDataAccess, calls one DAO method and closes the connection in
 * finally. Only insertEntity and updataEntity begin a SingleTransaction and roll it back on
 * failure, while the lookups run without one. Every exception is rethrown as LogonException with
 * the original as its inner exception, and the class keeps no state between calls.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Medicare;
namespace BusinessRules.His.Medicare
{
	/// <summary>
	/// MedicalMatchRules 医保类别对照表 业务处理类
	/// </summary>
	public class MedicalMatchRules
	{
		/// <summary>
		/// 查询数据
		/// </summary>
		/// <returns></returns>
		public DataSet  FindAll()
		{
			// The connection is opened outside try, so failures from CreateDataAccess or Open
			// escape unwrapped and skip Close.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				MedicalMartchDAO dao = new MedicalMartchDAO(dataAccess);
                return dao.FindAll();
							
			}
			catch(Exception e1)
			{
				throw new LogonException(e1.Message,e1);
			}
			finally
			{
				dataAccess.Close();
			}

		}

        /// <summary>
        /// 查询当前默认选择数据
        /// </summary>
        /// <param name="REBATETYPE">医保类别</param>
        /// <returns></returns>
		public DataSet FindPersontype(string   REBATETYPE)
		{
             IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
                MedicalMartchDAO dao=new  MedicalMartchDAO(dataAccess);
                // The category string is forwarded unchanged, and an empty or null value goes
                // straight to the DAO.
                return dao.FindPersontype(REBATETYPE);
							
			}
			catch(Exception e1)
			{
				throw new LogonException(e1.Message,e1);
			}
			finally
			{
				dataAccess.Close();
			}
		}
        /// <summary>
        /// 查询当前最大自动标示
        /// </summary>
        /// <param name="REBATETYPE"></param>
        /// <returns></returns>
		public DataSet getMedicalCountID(string   REBATETYPE)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				MedicalMartchDAO dao=new MedicalMartchDAO(dataAccess);
                // This calls the same DAO SelectEntity(string) overload as SelectEntity(string
                // PERSONTYPE) below, so both return the same result for the same argument.
                return dao.SelectEntity(REBATETYPE);
							
			}
			catch(Exception e1)
			{
				throw new LogonException(e1.Message,e1);
			}
			finally
			{
				dataAccess.Close();
			}

		}
        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="PERSONTYPE"></param>
        /// <returns></returns>
		public DataSet FindShowData(string  REBATETYPE,string INHOSID,int PERSONTYPE)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				MedicalMartchDAO dao=new MedicalMartchDAO(dataAccess);
                // All three filters are forwarded unchanged; PERSONTYPE is an int here, while
                // SelectEntity takes it as a string.
                return dao.FindShowData(REBATETYPE, INHOSID, PERSONTYPE);
							
			}
			catch(Exception e1)
			{
				throw new LogonException(e1.Message,e1);
			}
			finally
			{
				dataAccess.Close();
			}

		}
        /// <summary>
        /// 查询医疗保险
        /// </summary>
        /// <returns></returns>
		public DataSet Findrabatetype()
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				MedicalMartchDAO dao=new MedicalMartchDAO(dataAccess);
                return dao.Findrabatetype();
							
			}
			catch(Exception e1)
			{
				throw new LogonException(e1.Message,e1);
			}
			finally
			{
				dataAccess.Close();
			}

		}

        /// <summary>
        /// 查询医疗所属保险
        /// </summary>
        /// <returns></returns>
		public DataSet FindPersonkind(string REBATENAME)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				MedicalMartchDAO dao=new MedicalMartchDAO(dataAccess);
				return dao.FindPersonkind(REBATENAME);
							
			}
			catch(Exception e1)
			{
				throw new LogonException(e1.Message,e1);
			}
			finally
			{
				dataAccess.Close();
			}
		}

 
        /// <summary>
        /// 保存实体
        /// </summary>
        /// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction transaction = new SingleTransaction(dataAccess);
			transaction.Begin();
			try
			{
					MedicalMartchDAO dao=new MedicalMartchDAO(dataAccess);					
					// The transaction covers the single InsertEntity call, so a failure rolls back
					// whatever the DAO wrote for this DataSet before rethrowing.
					dao.InsertEntity(entityData);
					transaction.Commit();	
			}
			catch (Exception e)
			{
				transaction.Rollback();
				throw new LogonException(e.Message,e);
			}
			finally
			{		
				dataAccess.Close();	
			}	
		}

        /// <summary>
        /// 查询分类数据源
        /// </summary>
        /// <returns></returns>
		public DataSet SelectEntity()
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				MedicalMartchDAO dao=new MedicalMartchDAO(dataAccess);
				// The parameterless DAO query is separate from the SelectEntity(string) overload
				// used by getMedicalCountID and SelectEntity(string).
				return dao.SelectEntity();							
			}
			catch(Exception e1)
			{
				throw new LogonException(e1.Message,e1);
			}
			finally
			{
				dataAccess.Close();
			}

		}
        /// <summary>
        /// 通过自动标示查询医保类型
        /// </summary>
        /// <param name="PERSONTYPE"></param>
        /// <returns></returns>
        public DataSet SelectEntity(string PERSONTYPE)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MedicalMartchDAO dao = new MedicalMartchDAO(dataAccess);
                return dao.SelectEntity(PERSONTYPE);
            }
            catch (Exception e1)
            {
                throw new LogonException(e1.Message, e1);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entityData"></param>
        public void updataEntity(DataSet entityData) 
        {


            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();
            try
            {
                MedicalMartchDAO dao = new MedicalMartchDAO(dataAccess);
                // This mirrors insertEntity: one DAO call under a transaction that is rolled back
                // before the LogonException is thrown.
                dao.UpdataEntity(entityData);
                transaction.Commit();
            }
            catch (Exception e)
            {
                transaction.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }

        }
	}
}
