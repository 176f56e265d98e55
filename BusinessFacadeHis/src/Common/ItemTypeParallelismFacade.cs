/*
 * Forwards reads and DataSet inserts and deletes to a new
 * BusinessRules.His.Common.ItemTypeParallelismRules instance created in each method. Unlike the
 * neighbouring facades, it rewraps failures in a plain System.Exception with the same message and
 * the original as inner exception, so callers catch Exception here rather than LogonException.
 */
using System;
using System.Data;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// ItemTypeParallelismFacade 的摘要说明。
	/// </summary>
	public class ItemTypeParallelismFacade : MarshalByRefObject
	{
		/// <summary>
		/// No constructor is declared, so the compiler-supplied public parameterless one is used.
		/// </summary>
		public DataSet FindAll()
		{
			try
			{
				BusinessRules.His.Common.ItemTypeParallelismRules objRules = new BusinessRules.His.Common.ItemTypeParallelismRules();
				return objRules.FindAll();
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
		}

		public DataSet FindAllSubject()
		{
			try
			{
				BusinessRules.His.Common.ItemTypeParallelismRules objRules = new BusinessRules.His.Common.ItemTypeParallelismRules();
				return objRules.FindAllSubject();
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
		}

		/// <summary>
		/// The integer RegID is forwarded as is. Zero or negative values are not checked here.
		/// </summary>
		public DataSet FindByRegID(int RegID)
		{
			try
			{
				BusinessRules.His.Common.ItemTypeParallelismRules objRules = new BusinessRules.His.Common.ItemTypeParallelismRules();
				return objRules.FindByRegID(RegID);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
		}

		public void DeleteEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.ItemTypeParallelismRules objRules = new BusinessRules.His.Common.ItemTypeParallelismRules();
				objRules.DeleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}		
		}

		public void InsertEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.ItemTypeParallelismRules objRules = new BusinessRules.His.Common.ItemTypeParallelismRules();
				objRules.InsertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}		
		}
	}
}
