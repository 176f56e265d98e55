/*
 * Forwards DataSet inserts, updates and deletes, a delete by integer id, and several lookups to a
 * BusinessRules.His.Common.GlassesCodexRules instance created inside each method. DataSet results
 * are returned unchanged. The class holds no fields, so calls share no state and need no
 * particular order. Any exception raised while creating or calling the rules object is rethrown as
 * LogonException, carrying the original message and the original exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Common;
using System.Collections;
namespace BusinessFacade.His.Common
{
	/// <summary>
	/// 眼镜货知识库 的摘要说明。
	/// </summary>
	public class GlassesCodexFacade : MarshalByRefObject
	{
		/// <summary>
		/// The empty constructor does no setup. Deriving from MarshalByRefObject means remote
		/// callers reach instances through a proxy.
		/// </summary>
		public GlassesCodexFacade()
		{
		}

		#region 向后台发送命令的函数
		/// <summary>
		/// 增加新的‘眼镜货知识库’
		/// </summary>
		/// <param name="entityData">data:待增加的‘眼镜货知识库’数据</param>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.GlassesCodexRules objRules = new BusinessRules.His.Common.GlassesCodexRules();
				objRules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}		
		}
		/// <summary>
		/// 修改‘眼镜货知识库’
		/// </summary>
		/// <param name="entityData">data:待修改的‘眼镜货知识库’数据</param>
		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.GlassesCodexRules objRules = new BusinessRules.His.Common.GlassesCodexRules();
				objRules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}		
		}
		/// <summary>
		/// 删除‘眼镜货知识库’
		/// </summary>
		/// <param name="entityData">data:待删除的‘眼镜货知识库’数据</param>
		public void deleteEntity(System.Data.DataSet entityData)		
		{
			try
			{
				BusinessRules.His.Common.GlassesCodexRules objRules = new BusinessRules.His.Common.GlassesCodexRules();
				objRules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}		
        #endregion
		#region 向前台发送命令的函数
		
		
		/// <summary>
		/// 根据主键查找‘眼镜货知识库’
		/// </summary>
		/// <param name="strKeyValue">strKeyValue:待查的‘眼镜货知识库’主键</param>
		/// <returns>DataSet:包含有‘眼镜货知识库’数据的数据集</returns>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			// Only the object and ArrayList overloads exist. An argument typed as ArrayList, or a
			// bare null literal, binds to the ArrayList version, because it is more specific; any
			// other statically typed value lands here.
			try
			{
				BusinessRules.His.Common.GlassesCodexRules objRules = new BusinessRules.His.Common.GlassesCodexRules();
				return objRules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}		
		}

		/// <summary>
		/// 根据联合主键查找‘眼镜货知识库’(参数类型为ArrayList)
		/// </summary>
		/// <param name="KeyValue">KeyValue:待查的‘眼镜货知识库’多个主键值的ArrayList</param>
		/// <returns>DataSet:包含有‘眼镜货知识库’数据的数据集</returns>
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{	
			try
			{
				BusinessRules.His.Common.GlassesCodexRules objRules = new BusinessRules.His.Common.GlassesCodexRules();
				return objRules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}		
		}

        /// <summary>
        /// 查询所有‘眼镜货知识库’
        /// </summary>
        /// <returns>DataSet:包含有所有‘眼镜货知识库’数据的数据集</returns>
        public DataSet FindAll()
        {	
            try
            {
                BusinessRules.His.Common.GlassesCodexRules objRules = new BusinessRules.His.Common.GlassesCodexRules();
                return objRules.FindAll();			
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }			
        }

		/// <summary>
		/// Deletes by an integer id, whereas deleteEntity takes a DataSet. Both go through the same
		/// rules class.
		/// </summary>
		public void  Delete(int id)
		{
			try
			{
				BusinessRules.His.Common.GlassesCodexRules objRules = new BusinessRules.His.Common.GlassesCodexRules();
				objRules.Delete(id);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}	
		}

		/// <summary>
		/// All six filter values, including both decimal prices, are forwarded exactly as given.
		/// How empty strings or zero prices are treated is decided by
		/// GlassesCodexRules.FindGlassesInfo.
		/// </summary>
		public DataSet FindGlassesInfo(string name,string brand,string breed,string specs,decimal buyPrice,decimal retailPrice)
		{
			try
			{
				BusinessRules.His.Common.GlassesCodexRules objRules = new BusinessRules.His.Common.GlassesCodexRules();
				return objRules.FindGlassesInfo(name,brand,breed,specs,buyPrice,retailPrice);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
        #endregion
	}
}
