using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

using SystemFramework.NewCommon;

using EntityData.His.DeliveryRoom;
using EntityDAO.His.DeliveryRoom;
using IBusinessRules.His.DeliveryRoom;

namespace BusinessRules.His.DeliveryRoom
{
	/// <summary>
	/// 孕妇记录 Rules 。
	/// </summary>
	public class TPregnantfirstrecordRules :SystemFramework.NewCommon.BusinessRulesBase,ITPregnantfirstrecordRules
	{
	
			/// <summary>
			/// 内部事务
			///</summary>
			/// <param name="otherConnectionStringIndex">其它数据库连接使用的索引</param>
			/// <param name="func">为保持同样的代码风格而设计的调用占位函数</param>
			/// <returns>Return Value</returns>
			private int Common(int? otherConnectionStringIndex, Func<IDataAccess, TPregnantfirstrecordDAO, int> func)
			{
				IDataAccess SqlDA = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
				SqlDA.Open();
				SingleTransaction trans = new SingleTransaction(SqlDA);
				trans.Begin();
				try
				{
					TPregnantfirstrecordDAO dao = new TPregnantfirstrecordDAO(SqlDA);
					int retVal =func(SqlDA,dao);
					trans.Commit();
					return retVal;
				}
				catch (Exception exc)
				{
					trans.Rollback();
					throw(new LogonException(exc.Message,exc));
				}
				finally
				{
					SqlDA.Close();
				}
			}
		
		
		
		#region __IUD 增加/修改/删除 使用标准模板时可忽视注释以下的函数     

		/// <summary>
		/// 插入/修改记录到实体中(主键相同时修改)
		/// </summary>
		/// <param name="entity">孕妇记录</param>
		/// <returns>成功:0;失败:-1</returns>
		public int Insert(TPregnantfirstrecordData entity)
		{
			return Insert(entity,null);
		}
		/// <summary>
		/// 插入/修改记录到实体中(主键相同时修改)
		/// </summary>
		/// <param name="entity">孕妇记录</param>
		/// <param name="otherConnectionStringIndex">其它数据库连接程序字符串的索引</param>
		/// <returns>成功:0;失败:-1</returns>
		public int Insert(TPregnantfirstrecordData entity,int? otherConnectionStringIndex)
		{
			return Common(otherConnectionStringIndex,(data,dao)=>{
				int retVal =dao.Insert(entity);
				entity.AcceptChange();
				return retVal;
			});
		}
		/// <summary>
		/// 插入一个实体集合记录(只增加)
		/// </summary>
		/// <param name="list">孕妇记录集合</param>
		public void Insert(EntityList<TPregnantfirstrecordData> list)
		{
			Insert(list,null);
		}
		/// <summary>
		/// 插入一个实体集合记录(只增加)
		/// </summary>
		/// <param name="list">孕妇记录集合</param>
		/// <param name="otherConnectionStringIndex">其它数据库连接程序字符串的索引</param>
		public void Insert(EntityList<TPregnantfirstrecordData> list,int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex,(data,dao)=>{
				foreach (TPregnantfirstrecordData item in list)
					dao.Insert(item);
				list.AcceptChange();
				return 1;
			});
		}
		/// <summary>
		/// 修改孕妇记录数据
		/// </summary>
		/// <param name="entity">孕妇记录</param>
		/// <returns>成功:0;失败:-1</returns>
		public int Update(TPregnantfirstrecordData entity)
		{
			return Update(entity,null);
		}
		/// <summary>
		/// 修改孕妇记录数据
		/// </summary>
		/// <param name="entity">孕妇记录</param>
		/// <param name="otherConnectionStringIndex">其它数据库连接程序字符串的索引</param>
		/// <returns>成功:0;失败:-1</returns>
		public int Update(TPregnantfirstrecordData entity,int? otherConnectionStringIndex)
		{
			return Common(otherConnectionStringIndex,(data,dao)=>{
				int retVal=dao.Update(entity);
				entity.AcceptChange();
				return retVal;
			});
		}
		/// <summary>
		/// 修改孕妇记录数据集合
		/// </summary>
		/// <param name="list">孕妇记录集合</param>
		public void Update(EntityList<TPregnantfirstrecordData> list)
		{
			Update(list,null);
		}
		/// <summary>
		/// 修改孕妇记录数据集合
		/// </summary>
		/// <param name="list">孕妇记录集合</param>
		/// <param name="otherConnectionStringIndex">其它数据库连接程序字符串的索引</param>
		public void Update(EntityList<TPregnantfirstrecordData> list,int? otherConnectionStringIndex)
		{
			Common(otherConnectionStringIndex,(data,dao)=>{
				foreach (TPregnantfirstrecordData item in list)
					dao.Update(item);
				list.AcceptChange();
				return 1;
			});
		}
		/// <summary>
		/// 删除孕妇记录数据
		/// </summary>
		/// <param name="diagnoseid">(主键)Diagnoseid</param>
		/// <param name="outpatientid">(主键)Outpatientid</param>
		/// <returns>成功:0;失败:-1</returns>
		public int Delete(string diagnoseid,string outpatientid)
		{
			return Delete(diagnoseid,outpatientid,null);
		}
		/// <summary>
		/// 通过主键删除孕妇记录数据
		/// </summary>
		/// <param name="diagnoseid">(主键)Diagnoseid</param>
		/// <param name="outpatientid">(主键)Outpatientid</param>
		/// <param name="otherConnectionStringIndex">其它数据库连接程序字符串的索引</param>
		/// <returns>成功:0;失败:-1</returns>
		public int Delete(string diagnoseid,string outpatientid,int? otherConnectionStringIndex)
		{
			return Common(otherConnectionStringIndex,(data,dao)=>dao.Delete(diagnoseid,outpatientid));
		}
		/// <summary>
		/// 删除一个实体集合记录(只删除)
		/// </summary>
		/// <param name="entity">孕妇记录实体</param>
		/// <returns>成功:0;失败:-1</returns>
		public int Delete(TPregnantfirstrecordData entity)
		{
			return Delete(entity.Diagnoseid, entity.Outpatientid);
		}
		/// <summary>
		/// 删除一个实体集合记录(只删除)
		/// </summary>
		/// <param name="entity">孕妇记录实体</param>
		/// <param name="otherConnectionStringIndex">其它数据库连接程序字符串的索引</param>
		/// <returns>成功:0;失败:-1</returns>
		public int Delete(TPregnantfirstrecordData entity,int? otherConnectionStringIndex)
		{
			int retVal=Delete(entity.Diagnoseid, entity.Outpatientid,otherConnectionStringIndex);
			return retVal;
		}
		/// <summary>
		/// 删除一个实体集合记录(只删除)
		/// </summary>
		/// <param name="list">孕妇记录集合</param>
		public void Delete(EntityList<TPregnantfirstrecordData> list)
		{
			Delete(list, null);
		}
		/// <summary>
		/// 删除一个实体集合记录(只删除)
		/// </summary>
		/// <param name="list">孕妇记录集合</param>
		/// <param name="otherConnectionStringIndex">其它数据库连接程序字符串的索引</param>
		public void Delete(EntityList<TPregnantfirstrecordData> list,int? otherConnectionStringIndex)
		{
				Common(otherConnectionStringIndex,(data,dao)=>{
					foreach (TPregnantfirstrecordData item in list)
						dao.Delete(item.Diagnoseid, item.Outpatientid);
					return 1;
				});
		}
	      /// <summary>
        /// 保存数据库
        /// </summary>
        /// <param name="entity">孕妇记录</param>
        public void Save(TPregnantfirstrecordData entity)
        {
        Save(entity,null);
        }
		#endregion
		/// <summary>
        /// 保存数据库
        /// </summary>
        /// <param name="entity">孕妇记录</param>
        /// <param name="otherConnectionStringIndex">其它数据库连接程序字符串的索引</param>
        public void Save(TPregnantfirstrecordData entity, int? otherConnectionStringIndex)
        {
        	Common(otherConnectionStringIndex,(data,dao)=>{
        		switch (((EntityBase)entity).EditState)
				{
					case SystemFramework.NewCommon.EntityState.Modified:
						dao.Update(entity);
						break;
					case SystemFramework.NewCommon.EntityState.Added:
						dao.Insert(entity);
						break;
					case SystemFramework.NewCommon.EntityState.Deleted:
						dao.Delete(entity.Diagnoseid, entity.Outpatientid);
						break;
					default:
						return 1;
				}
				((EntityBase)entity).AcceptChange();
				return 1;
			});
        }
		/// <summary>
        /// 保存数据库
        /// </summary>
        /// <param name="list">孕妇记录集合</param>
        public void Save(EntityList<TPregnantfirstrecordData> list)
        {
        	Save(list,null);
        }
		/// <summary>
        /// 保存数据库
        /// </summary>
        /// <param name="list">孕妇记录集合</param>
        /// <param name="otherConnectionStringIndex">其它数据库连接程序字符串的索引</param>
        public void Save(EntityList<TPregnantfirstrecordData> list, int? otherConnectionStringIndex)
        {
        	Common(otherConnectionStringIndex,(data,dao)=>{
        		foreach (TPregnantfirstrecordData item in list)
				{
					switch (((EntityBase)item).EditState)
					{
						case SystemFramework.NewCommon.EntityState.Modified:
							dao.Update(item);
							break;
						case SystemFramework.NewCommon.EntityState.Added:
							dao.Insert(item);
							break;
						case SystemFramework.NewCommon.EntityState.Deleted:
							dao.Delete(item.Diagnoseid, item.Outpatientid);
							break;
					}
				}
				if(list.DeleteList!=null)
				{
					foreach (TPregnantfirstrecordData item in list.DeleteList)
					{
						dao.Delete(item.Diagnoseid, item.Outpatientid);
					}
				}
				list.AcceptChange();
				return 1;
            });
        }
		
		#region __GetAll() 获得相应条件的DataSet 		
		/// <summary>
		/// 通过SQL语句求孕妇记录 实体集合
		/// </summary>
		/// <returns>孕妇记录 实体集合</returns>
		public EntityList<TPregnantfirstrecordData> GetAll()
		{
			return  GetAll((string)null, (string) null,null);
		}
		/// <summary>
		/// 通过SQL语句求孕妇记录 实体集合
		/// </summary>
		/// <param name="otherConnectionStringIndex">其它数据库连接程序字符串的索引</param>
		/// <returns>孕妇记录 实体集合</returns>
		public EntityList<TPregnantfirstrecordData> GetAll(int? otherConnectionStringIndex)
		{
			return  GetAll((string)null, (string) null,otherConnectionStringIndex);
		}
		/// <summary>
		/// 通过SQL语句求孕妇记录 实体集合
		/// </summary>
		/// <param name="isOrderBy">是否排序</param>
		/// <param name="context">字符串</param>
		/// <returns>孕妇记录 实体集合</returns>
		public EntityList<TPregnantfirstrecordData> GetAll(bool isOrderBy, string context)
		{
			if(isOrderBy)
				return  GetAll(context, (string) null,null);
			else
				return  GetAll((string)null, context,null);
		}
		
		/// <summary>
		/// 通过SQL语句求孕妇记录 实体集合
		/// </summary>
		/// <param name="isOrderBy">是否排序</param>
		/// <param name="context">字符串</param>
		/// <param name="otherConnectionStringIndex">其它数据库连接程序字符串的索引</param>
		/// <returns>孕妇记录 实体集合</returns>
		public EntityList<TPregnantfirstrecordData> GetAll(bool isOrderBy, string context,int? otherConnectionStringIndex)
		{
			if(isOrderBy)
				return  GetAll(context, (string) null,otherConnectionStringIndex);
			else
				return  GetAll((string)null, context,otherConnectionStringIndex);
		}
		
		/// <summary>
		/// 通过SQL语句求孕妇记录 实体集合
		/// </summary>
		/// <param name="orderBy">排序字符串,例如:cnONE 排序使用cnONE</param>
		/// <param name="sqlText">Sql语句</param>
		/// <returns>孕妇记录 实体集合</returns>
		public EntityList<TPregnantfirstrecordData> GetAll( string orderBy,string sqlText)
			{
			return GetAll(orderBy,sqlText,null);
		}
		/// <summary>
		/// 通过SQL语句求孕妇记录 实体集合
		/// </summary>
		/// <param name="orderBy">排序字符串,例如:cnONE 排序使用cnONE</param>
		/// <param name="sqlText">Sql语句</param>
		/// <param name="otherConnectionStringIndex">其它数据库连接程序字符串的索引</param>
		/// <returns>孕妇记录 实体集合</returns>
		public EntityList<TPregnantfirstrecordData> GetAll( string orderBy,string sqlText,int? otherConnectionStringIndex)
		{
			IDataAccess sqlDA = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			sqlDA.Open();
			try 
			{
				TPregnantfirstrecordDAO dao = new TPregnantfirstrecordDAO(sqlDA);
				return dao.GetAll(orderBy,sqlText);
			}
			catch (Exception exc)
			{
				throw(new LogonException(exc.Message,exc));
			}
			finally
			{
				sqlDA.Close();
			}
		}
		#endregion
		
		#region __Get() 获得相应条件的DataSet
		/// <summary>
		/// 通过条件求得的孕妇记录 实体集合
		/// </summary>
		/// <param name="whereClause">要查找的字符串条件:例如: id='1'</param>
		/// <returns>孕妇记录 实体集合</returns>
		public EntityList<TPregnantfirstrecordData> Get(string whereClause)
		{
			return Get(whereClause,(string)null,(string)null,null);
		}
		/// <summary>
		/// 通过条件求得的孕妇记录 实体集合
		/// </summary>
		/// <param name="whereClause">要查找的字符串条件:例如: id='1'</param>
		/// <param name="otherConnectionStringIndex">其它数据库连接程序字符串的索引</param>
		/// <returns>孕妇记录 实体集合</returns>
		public EntityList<TPregnantfirstrecordData> Get(string whereClause,int? otherConnectionStringIndex)
		{
			return Get(whereClause,(string)null,(string)null,otherConnectionStringIndex);
		}
		/// <summary>
		/// 通过条件求得的孕妇记录 实体集合
		/// </summary>
		/// <param name="whereClause">要查找的字符串条件:例如: id='1'</param>
		/// <param name="isOrderBy">是否排序</param>
		/// <param name="context">字符串  例如:"cnONE";sqlText</param>
		/// <returns>孕妇记录 实体集合</returns>
		public EntityList<TPregnantfirstrecordData> Get(string whereClause,bool isOrderBy, string context)
		{
			if(isOrderBy)
				return Get(whereClause,context,(string)null,null);
			else
				return Get(whereClause,(string)null,context,null);
		}
		/// <summary>
		/// 通过条件求得的孕妇记录 实体集合
		/// </summary>
		/// <param name="whereClause">要查找的字符串条件:例如: id='1'</param>
		/// <param name="isOrderBy">是否排序</param>
		/// <param name="context">字符串  例如:"cnONE";sqlText</param>
		/// <param name="otherConnectionStringIndex">其它数据库连接程序字符串的索引</param>
		/// <returns>孕妇记录 实体集合</returns>
		public EntityList<TPregnantfirstrecordData> Get(string whereClause,bool isOrderBy, string context,int? otherConnectionStringIndex)
		{
			if(isOrderBy)
				return Get(whereClause,context,(string)null,otherConnectionStringIndex);
			else
				return Get(whereClause,(string)null,context,otherConnectionStringIndex);
		}
		/// <summary>
		/// 通过条件求得的孕妇记录 实体集合
		/// </summary>
		/// <param name="whereClause">要查找的字符串条件:例如: id='1'</param>
		/// <param name="orderBy">排序字符串</param>
		/// <param name="sqlText">Sql语句</param>
		/// <returns>孕妇记录 实体集合</returns>
		public EntityList<TPregnantfirstrecordData> Get(string whereClause,string orderBy,string sqlText)
		{
			return Get(whereClause,orderBy,sqlText,null);
		}
		/// <summary>
		/// 通过条件求得的孕妇记录 实体集合
		/// </summary>
		/// <param name="whereClause">要查找的字符串条件:例如: id='1'</param>
		/// <param name="orderBy">排序字符串</param>
		/// <param name="sqlText">Sql语句</param>
		/// <param name="otherConnectionStringIndex">其它数据库连接程序字符串的索引</param>
		/// <returns>孕妇记录 实体集合</returns>
		public EntityList<TPregnantfirstrecordData> Get(string whereClause,string orderBy,string sqlText,int? otherConnectionStringIndex)
		{
			IDataAccess sqlDA = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			sqlDA.Open();
			try 
			{
				TPregnantfirstrecordDAO dao = new TPregnantfirstrecordDAO(sqlDA);
				return dao.Get(whereClause,orderBy,sqlText);
			}
			catch (Exception exc)
			{
				throw(new LogonException(exc.Message,exc));
			}
			finally
			{
				sqlDA.Close();
			}
		}
		#endregion
		
	 	/// <summary>
		/// 通过主键求得的孕妇记录 实体
		/// </summary>
		/// <param name="diagnoseid">Diagnoseid</param>
		/// <param name="outpatientid">Outpatientid</param>
		/// <returns>孕妇记录 实体集合</returns>
		public TPregnantfirstrecordData GetByPrimaryKey(string diagnoseid, string outpatientid)
		{
			return GetByPrimaryKey(diagnoseid, outpatientid, (string)null,null);
		}
	 	/// <summary>
		/// 通过主键求得的孕妇记录 实体
		/// </summary>
		/// <param name="diagnoseid">Diagnoseid</param>
		/// <param name="outpatientid">Outpatientid</param>
		/// <param name="otherConnectionStringIndex">其它数据库连接程序字符串的索引</param>
		/// <returns>孕妇记录 实体集合</returns>
		public TPregnantfirstrecordData GetByPrimaryKey(string diagnoseid, string outpatientid,int? otherConnectionStringIndex)
		{
			return GetByPrimaryKey(diagnoseid, outpatientid, (string)null,otherConnectionStringIndex);
		}
		 /// <summary>
		/// 通过主键求得的孕妇记录 实体集合
		/// </summary>
		/// <param name="diagnoseid">Diagnoseid</param>
		/// <param name="outpatientid">Outpatientid</param>
		/// <param name="sqlText">Sql语句</param>
		/// <returns>孕妇记录 实体集合</returns>
		public TPregnantfirstrecordData GetByPrimaryKey(string diagnoseid, string outpatientid,string sqlText)
		{
			return GetByPrimaryKey(diagnoseid, outpatientid, sqlText, null);
		}
		/// <summary>
		/// 通过主键求得的孕妇记录 实体集合
		/// </summary>
		/// <param name="diagnoseid">Diagnoseid</param>
		/// <param name="outpatientid">Outpatientid</param>
		/// <param name="sqlText">Sql语句</param>
		/// <param name="otherConnectionStringIndex">其它数据库连接程序字符串的索引</param>
		/// <returns>孕妇记录 实体集合</returns>
		public TPregnantfirstrecordData GetByPrimaryKey(string diagnoseid , string outpatientid ,string sqlText,int? otherConnectionStringIndex)
		{
			IDataAccess sqlDA = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			sqlDA.Open();
			try 
			{
				TPregnantfirstrecordDAO dao = new TPregnantfirstrecordDAO(sqlDA);
				return dao.GetByPrimaryKey(diagnoseid, outpatientid,sqlText);
			}
			catch (Exception exc)
			{
				throw(new LogonException(exc.Message,exc));
			}
			finally
			{
				sqlDA.Close();
			}
		}
		
	 /// <summary>
		/// 通过DiagnoseID求得孕妇档
		/// </summary>
		/// <param name="diagonsisID">Diagnoseid</param>
		/// <returns>孕妇记录 实体</returns>
		public TPregnantfirstrecordData GetByDiagnoseid(string diagonsisID)
		{
			return GetByDiagnoseid(diagonsisID, null);
		}		

		/// <summary>
		/// 通过DiagnoseID求得孕妇档
		/// </summary>
		/// <param name="diagonsisID">Diagnoseid</param>
		/// <param name="otherConnectionStringIndex">其它数据库连接程序字符串的索引</param>
		/// <returns>孕妇记录 实体</returns>
		public TPregnantfirstrecordData GetByDiagnoseid(string diagonsisID, int? otherConnectionStringIndex)
		{
			IDataAccess sqlDA = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			sqlDA.Open();
			try 
			{
				TPregnantfirstrecordDAO dao = new TPregnantfirstrecordDAO(sqlDA);
				return dao.GetByDiagnoseid(diagonsisID);
			}
			catch (Exception exc)
			{
				throw(new LogonException(exc.Message,exc));
			}
			finally
			{
				sqlDA.Close();
			}
		}	
		/// <summary>
		/// 更新打印标识
		/// </summary>
		/// <param name="diagnoseID">Diagnoseid</param>
		/// <returns>受影响行数</returns>
		public int UpdatePrintType(string diagnoseID)
		{
			return UpdatePrintType(diagnoseID, null);
		}

			/// <summary>
		/// 更新打印标识
		/// </summary>
		/// <param name="diagnoseID">Diagnoseid</param>
		/// <param name="otherConnectionStringIndex">其它数据库连接程序字符串的索引</param>
		/// <returns>受影响行数</returns>
		public int UpdatePrintType(string diagnoseID, int? otherConnectionStringIndex)
		{
			return Common(otherConnectionStringIndex,(data,dao)=>dao.UpdatePrintType(diagnoseID));
		}
	}
}
