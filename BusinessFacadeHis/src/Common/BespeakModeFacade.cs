/*
 * Forwards insert, update, delete and lookup requests carried in DataSets to a BespeakModeRules
 * object created within each method, and rethrows any failure as a LogonException that keeps the
 * original message and exception. Deriving from MarshalByRefObject lets an instance be used across
 * application domain boundaries by reference instead of being copied; the facade has no fields, so
 * its calls do not depend on one another.
 */
using System;
using System.Data;

namespace BusinessFacade.His.Common
{
	///<summary>
	///业务层门面基类
	///</summary>
	public class BespeakModeFacade : System.MarshalByRefObject
	{
		///<summary>
		///置空的构造函数
		/// </summary>
		public BespeakModeFacade()
		{}

		///<summary>
		///插入一新实体
		///</summary>
		///<param name="entityData">实体对象，用新的记录值填充</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{	
				BusinessRules.His.Common.BespeakModeRules Rules = new BusinessRules.His.Common.BespeakModeRules();
				// The DataSet is passed whole; which tables and rows get written is left to the
				// rules layer, and nothing is returned to confirm the result.
				Rules.insertEntity(entityData);
				
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException( e.Message, e );
			}
		}

		///<summary>
		///更新一实体
		///</summary>
		///<param name="entityData">实体对象，用新的记录值填充</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.BespeakModeRules Rules = new BusinessRules.His.Common.BespeakModeRules();
				Rules.updateEntity(entityData);
				
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException( e.Message, e );
			}
		}

		///<summary>
		///删除一实体
		///</summary>
		///<param name="entityData">实体对象，用新的记录值填充</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{	
				BusinessRules.His.Common.BespeakModeRules Rules = new BusinessRules.His.Common.BespeakModeRules();
				Rules.deleteEntity(entityData);
				
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException( e.Message, e );
			}
		}

		///<summary>
		///按主键查找一实体
		///</summary>
		///<returns>实体对象</returns>
        ///<param name="strKeyValue">主键值。varchar</param>
		public DataSet FindByPrimaryKey(  object strKeyValue )
		{
			try
			{
				BusinessRules.His.Common.BespeakModeRules Rules = new BusinessRules.His.Common.BespeakModeRules();
                // strKeyValue is typed object, so a key of any type compiles here; checking it
                // falls to the rules layer.
                return Rules.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException( e.Message, e );
			}
		}    
    
		///<summary>
		///找到DataSet中所有实体
		///</summary>
		///<returns>实体数据集合</returns>
		public DataSet FindAll()
		{
			try
			{	
				BusinessRules.His.Common.BespeakModeRules Rules = new BusinessRules.His.Common.BespeakModeRules();
				return Rules.FindAll();
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException( e.Message, e );
			}
		}

        ///<summary>
        ///找到DataSet中所有实体
        ///</summary>
        ///<returns>实体数据集合</returns>
        public DataSet FindAllByBespeakMode()
        {
            try
            {
                BusinessRules.His.Common.BespeakModeRules Rules = new BusinessRules.His.Common.BespeakModeRules();
                // Both this and FindAll take no arguments, so the difference between the two
                // result sets is defined only in the rules layer.
                return Rules.FindAllByBespeakMode();
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
		}//end BespeakModeFacade
}
