/*
 * Forwards insert and custom-search calls for office drug storage to OfficeDrugStorageDAO, handing
 * it the IDataAccess given at construction.
 */
namespace EntityDAO.His.Storeroom
{
	using System;
	using System.Data;
	using System.Data.OracleClient;

	using Sylatro.Data;
	using Sylatro.Framework;

	/// <summary>
	/// OfficeDrugStorage 数据操作接口代理 
	/// </summary>
	public class OfficeDrugStorageProxy
	{
		private IEntityDAO dao;
		private IDataAccess data;
		public OfficeDrugStorageProxy(){}
		public OfficeDrugStorageProxy(IDataAccess Data)
		{
			data = Data;
		}
		public void insertEntity(DataSet entityData)
		{
            // Created on the first insert and reused afterwards, while FindByCustom builds a fresh
            // DAO on every call instead.
            if (dao == null) dao = new OfficeDrugStorageDAO(data);
			dao.insertEntity(entityData);
		}
        /// <param name="ksID">科室ID</param>
		public DataSet FindByCustom(String strValue ,string ksID)
		{
			OfficeDrugStorageDAO dao = new OfficeDrugStorageDAO( data );
		    return (dao.FindByCustom ( strValue, ksID ) );
		}
	}
}
