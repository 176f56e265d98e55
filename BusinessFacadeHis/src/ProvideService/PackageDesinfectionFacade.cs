/*
 * Forwards maintenance and lookup of package sterilization records to a new
 * PackageDesinfectionRules instance made inside each method. It derives from MarshalByRefObject
 * and keeps no fields, so requests share no state and need no order. Every method rethrows any
 * exception as LogonException with the original message. Records can be removed either by the rows
 * of a DataSet or directly by primary key.
 */
using System;
using System.Data;
using System.Collections;

namespace BusinessFacade.His.ProvideService
{
	/// <summary>
	///PackageDesinfectionFacade 的摘要说明。
	/// </summary>
	public class PackageDesinfectionFacade: MarshalByRefObject
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public PackageDesinfectionFacade()
		{
		}

		/// <summary>
		/// The try also covers constructing the rules object, so either failure surfaces as
		/// LogonException.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.ProvideService.PackageDesinfectionRules rule =new BusinessRules.His.ProvideService.PackageDesinfectionRules();
				rule.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.ProvideService.PackageDesinfectionRules rule=new BusinessRules.His.ProvideService.PackageDesinfectionRules();
				rule.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}	
	
		/// <summary>
		/// Deletes the rows held in the dataset; DeleteByPrimaryKey below removes a record by key
		/// alone.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.ProvideService.PackageDesinfectionRules rule=new BusinessRules.His.ProvideService.PackageDesinfectionRules();
				rule.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}	

		//<功能>FaCade:由主键获取包灭菌记录表实体数据
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.ProvideService.PackageDesinfectionRules rule=new BusinessRules.His.ProvideService.PackageDesinfectionRules();
				// Returns the rules layer's DataSet unchanged.
				return rule.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		//<功能>FaCade:由主键集合获取包灭菌记录表实体数据
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				BusinessRules.His.ProvideService.PackageDesinfectionRules rule=new BusinessRules.His.ProvideService.PackageDesinfectionRules();
				// The key list is passed through unchanged; the rules layer decides how empty or
				// repeated keys behave.
				return rule.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		//<功能>FaCade:获取包灭菌记录表所有实体数据
		public DataSet FindAll()
		{
			try
			{
				BusinessRules.His.ProvideService.PackageDesinfectionRules rule=new BusinessRules.His.ProvideService.PackageDesinfectionRules();
				// Unfiltered read; no paging or limit is applied at this level.
				return rule.FindAll();
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// 根据主键删除包灭菌记录表表实体数据
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.ProvideService.PackageDesinfectionRules rule = new BusinessRules.His.ProvideService.PackageDesinfectionRules();
                // The key value is typed object and forwarded without a null or type check.
                rule.DeleteByPrimaryKey(strKeyValue);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }
	}
}
