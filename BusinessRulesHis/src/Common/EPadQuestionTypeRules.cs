/*
 * Business rules for the E_PADQUESTION_TYPE question-type records. Each public method opens its
 * own connection from DataAccessFactory, passes the DataSet or key to an EPadQuestionTypeDAO bound
 * to that connection, and closes the connection in finally. insertEntity, updateEntity and
 * deleteEntity run the DAO call inside a SingleTransaction, committing on success and rolling back
 * on any exception; the lookups use no transaction. Every DAO failure is rethrown as
 * LogonException, with the original message and the original exception as inner. No state is kept
 * between calls, so the methods can be called in any order.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityData.His.Common;
using EntityDAO.His.Common;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Common
{
	/// <summary>
	/// EPadQuestionTypeRules 的业务规则提供类
	/// </summary>
	/// <ClassVersion>1.0.0.0</ClassVersion>  
	public class EPadQuestionTypeRules
	{
		/// <summary>
     	/// 构造函数
		/// </summary>
		public EPadQuestionTypeRules()
		{

		}

		#region 数据操作方法


		/// <summary>
		/// 插入新实体数据
		/// </summary>
		/// <param name="entityData">实体结果集</param>
		public void insertEntity( System.Data.DataSet entityData )
		{	
			// Only rows still marked Added get a new key, and only Tables[0] is examined. Modified
			// or unchanged rows keep their QUESTIONTYPEID.
			foreach( System.Data.DataRow dr in entityData.Tables[0].Rows )
			{
				if(dr.RowState == DataRowState.Added)
				{
					dr.BeginEdit();
					// Each Added row takes the next number for E_PADQUESTION_TYPE, left-padded
					// with zeros to five characters: "37" becomes "00037", and a value of five or
					// more characters is kept as is. These numbers are fetched before the
					// connection and transaction below are opened, so they are outside that
					// transaction.
					dr["QUESTIONTYPEID"] = EMaxValueDAO.GetMaxNo("E_PADQUESTION_TYPE").PadLeft(5,'0');
					dr.EndEdit();	
				}
			}
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction t = new SingleTransaction(dataAccess);
			t.Begin();

			try
			{
				EPadQuestionTypeDAO ePadQuestionTypeDAOObj = new EPadQuestionTypeDAO(dataAccess);

				// The rows are saved through the DAO's updateEntity, the same DAO call that
				// updateEntity below makes.
				ePadQuestionTypeDAOObj.updateEntity(entityData);
				t.Commit();
			}
			catch( Exception e )
			{
				// The transaction is rolled back before the exception is wrapped, so nothing from
				// this call is committed. The finally block still closes the connection.
				t.Rollback();
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
     	/// 更新实体数据
     	/// </summary>
		/// <param name="entityData">实体结果</param>
       	public void updateEntity( System.Data.DataSet entityData )
       	{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction t = new SingleTransaction(dataAccess);
			t.Begin();
			try
			{
				EPadQuestionTypeDAO ePadQuestionTypeDAOObj = new EPadQuestionTypeDAO(dataAccess);

				ePadQuestionTypeDAOObj.updateEntity(entityData);
				t.Commit();
			}
			catch( Exception e )
			{
				t.Rollback();
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
     	///  删除实体数据.
     	/// </summary>
		/// <param name="entityData">实体结果</param>
       	public void deleteEntity( DataSet entityData )
       	{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction t = new SingleTransaction(dataAccess);
			t.Begin();
			try
			{
				EPadQuestionTypeDAO ePadQuestionTypeDAOObj = new EPadQuestionTypeDAO(dataAccess);

				ePadQuestionTypeDAOObj.deleteEntity(entityData);
				t.Commit();
			}
			catch( Exception e )
			{
				t.Rollback();
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
      	}

		/// <summary>
		/// 通过主键获取实体数据集
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey( object strKeyValue )
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			try
			{
				EPadQuestionTypeDAO ePadQuestionTypeDAOObj = new EPadQuestionTypeDAO(dataAccess);
					
				// A return inside try still runs the finally block, so the connection is closed
				// once the DataSet has been produced.
				return ePadQuestionTypeDAOObj.FindByPrimaryKey( strKeyValue );
			}
			catch( Exception e )
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 通过主键获取实体数据集
		/// </summary>
		/// <param name="KeyValue">主键集合</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			try
			{
				EPadQuestionTypeDAO ePadQuestionTypeDAOObj = new EPadQuestionTypeDAO(dataAccess);

				// The ArrayList of key values goes unchanged to the DAO's ArrayList overload.
				return ePadQuestionTypeDAOObj.FindByPrimaryKey(KeyValue);
			}
			catch( Exception e )
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}
        /// <summary>
        /// 模糊检索记录
        /// </summary>
        /// <param name="pinyin"></param>
        /// <returns></returns>
        public DataSet FindTemplateData(string pinyin)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EPadQuestionTypeDAO ePadQuestionTypeDAOObj = new EPadQuestionTypeDAO(dataAccess);

                // The pinyin text goes to the DAO as given; how it is matched is decided there.
                return ePadQuestionTypeDAOObj.FindTemplateData(pinyin);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }	
        }
		/// <summary>
     	/// 查询表的全部数据
		/// </summary>
		/// <returns></returns>
		public DataSet FindAll()
       	{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();		
			
			try
			{
				EPadQuestionTypeDAO ePadQuestionTypeDAOObj = new EPadQuestionTypeDAO(dataAccess);

				// This is a plain read with no transaction; a failure is wrapped in LogonException
				// and the connection is still closed.
				return ePadQuestionTypeDAOObj.FindAll();
			}
			catch( Exception e )
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		#endregion
	}
}
