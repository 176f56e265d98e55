/*
 * Exposes the pharmacy department's drug stock account operations to remote callers by passing
 * each call on to DrugstoreLeechdomAccountRules. The class derives from MarshalByRefObject, so a
 * client in another application domain holds a proxy and each method runs on the facade's side.
 * Each public method builds a fresh rules object, forwards its arguments unchanged and returns the
 * rules' result. The facade keeps no fields, so it imposes no call order of its own. Any exception
 * thrown inside a method's try block is rethrown as a LogonException built from the original
 * message and the original exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using System.Collections ;
using BusinessRules.His.Storeroom ;
using EntityData.His.Storeroom;


namespace BusinessFacade.His.Storeroom
{
	///<summary>
	///药剂科库存账Facade
	///</summary>
	public class DrugstoreLeechdomAccountFacade :  MarshalByRefObject   
	{
		/// <summary>
		/// No setup is needed because the class has no fields.
		/// </summary>
		public DrugstoreLeechdomAccountFacade()
		{}
		#region 增删改
		#region 插入
		/// <summary>
		/// 插入一条记录
		/// </summary>	 
		public void insertEntity( DataSet entityData )
		{
			try 
			{
                // A new rules instance per call means nothing is cached or shared between requests
                // through this facade.
                DrugstoreLeechdomAccountRules drugstoreLeechdomAccountRules = new DrugstoreLeechdomAccountRules();
				drugstoreLeechdomAccountRules.insertEntity(entityData);
			}
			catch(Exception error)
			{
				// Callers must catch LogonException rather than the underlying type; the
				// underlying exception is passed as the second constructor argument.
				throw new LogonException(error.Message, error);
			}
		}
		#endregion

		#region 更新
		/// <summary>
		/// 更新一条记录
		/// </summary>	 
		public void updateEntity( DataSet entityData )
		{
			try 
			{
                DrugstoreLeechdomAccountRules drugstoreLeechdomAccountRules = new DrugstoreLeechdomAccountRules();
				drugstoreLeechdomAccountRules.updateEntity(entityData);
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message, error);
			}
		}
		#endregion

		#region 删除
		/// <summary>
		/// 删除一条记录
		/// </summary>	 
		public void deleteEntity( DataSet entityData )
		{
			try 
			{
                DrugstoreLeechdomAccountRules drugstoreLeechdomAccountRules = new DrugstoreLeechdomAccountRules();
				drugstoreLeechdomAccountRules.deleteEntity(entityData);
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message, error);
			}
		}
		#endregion
		#endregion
		
		#region 查询
		/// <summary>
		/// 根据指定的主键获得有关记录
		/// </summary>
		/// <param name="strKeyValue">关键值</param>	 
		/// <returns>DataSet</returns>	 
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			// C# picks this object overload for any argument whose static type is not ArrayList,
			// including an ArrayList held in an object variable.
			try 
			{
                DrugstoreLeechdomAccountRules drugstoreLeechdomAccountRules = new DrugstoreLeechdomAccountRules();
				return drugstoreLeechdomAccountRules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message, error);
			}
		}

		/// <summary>
		/// 根据指定的主键获得有关记录
		/// </summary>
		/// <param name="KeyValue">关键值</param>	 
		/// <returns>DataSet</returns>	 
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try 
			{
                DrugstoreLeechdomAccountRules drugstoreLeechdomAccountRules = new DrugstoreLeechdomAccountRules();
				return drugstoreLeechdomAccountRules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message, error);
			}
		}


		/// <summary>
		/// 获得药品库存账上次余额
		/// </summary>
		/// <param name="drugstoreId"></param>
		/// <param name="LeechdomClass"></param>
		/// <returns></returns>
		public DataSet GetLastMoney(string drugstoreId, string LeechdomClass)
		{
			// Both filters reach the rules untouched; null or empty strings are not checked here.
			try 
			{
                DrugstoreLeechdomAccountRules drugstoreLeechdomAccountRules = new DrugstoreLeechdomAccountRules();
				return drugstoreLeechdomAccountRules.GetLastMoney(drugstoreId,LeechdomClass);
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message, error);
			}
		}

		#endregion
		
		#region 库存账
        /// <summary>
        /// 插入药剂科药品库存账
        /// </summary>
        /// <param name="entityData"></param>
        public void insertDrugstoreLeechdomAccount(DataSet entityData)
        {
            try
            {
                DrugstoreLeechdomAccountRules drugstoreLeechdomAccountRules = new DrugstoreLeechdomAccountRules();
                drugstoreLeechdomAccountRules.insertDrugstoreLeechdomAccount(entityData);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
		#endregion
    }
}
