/*
 * Gives callers insert access to storeroom office count data by passing a DataSet to an
 * OfficeCountStorageDAO.
 */
using System.Data;
using EntityData.His.Storeroom;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Storeroom
{
	/// <summary>
	/// OfficeCountStorageProxy对象类,对象OfficeCountStorageData的操作类库.
	/// </summary>
	public class OfficeCountStorageProxy
	{
		//接口：提供实体处理处理基本方法:增、删、改、加载实体、加载多个实体、获取唯一ID
		private IEntityDAO dao;
		private IDataAccess data;

		/// <summary>
        /// 实体映射适配器
        /// </summary>
		public OfficeCountStorageProxy()
		{
		}

		/// <summary>
		/// Only this constructor sets data; with the parameterless one, the DAO is created with a
		/// null IDataAccess.
		/// </summary>
		public OfficeCountStorageProxy(IDataAccess Data)
		{
			data=Data;
		}

		#region 基本方法(增、删、改、加载实体、加载多个实体、获取唯一ID)
		/// <summary>
		/// 新增实体
		/// </summary>
		/// <param name="entityData">实体数据集</param>
		public void insertEntity(DataSet entityData)
		{
			// The DAO is created on the first insert and reused by later calls on the same proxy.
			if (dao == null)
                dao = new OfficeCountStorageDAO(data);
			dao.insertEntity(entityData);
		}
		#endregion 
	}
}
