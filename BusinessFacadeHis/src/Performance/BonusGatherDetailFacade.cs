/*
 * Relays bonus gather detail operations to BonusGatherDetailRules: plain CRUD, lookups, category
 * and office grouping queries, and a monthly delete. The class derives from MarshalByRefObject, so
 * remote callers work through a proxy. Every method creates a new rules object, forwards its
 * arguments and returns what comes back. Any failure is rethrown as a LogonException that keeps
 * the original exception inside. Several methods take a formsName and bonusMonth pair, and all of
 * them pass that pair on in the same order.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Performance;

namespace BusinessFacade.His.Performance
{
	/// <summary>
	/// BonusGatherDetailFacade 的摘要说明。
	/// </summary>
	public class BonusGatherDetailFacade:System.MarshalByRefObject 
	{
		/// <summary>
		/// The constructor is empty, since each call builds its own rules object.
		/// </summary>
		public BonusGatherDetailFacade()
		{
		}    
		
		/// <summary>
		/// 增加实体
		/// </summary>
		/// <param name="entityData">实体DataSet(增加)</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				BonusGatherDetailRules rules = new BonusGatherDetailRules();
				// The DataSet is forwarded untouched; the rules layer writes it.
				rules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}
		

		/// <summary>
		/// 更新表
		/// </summary>
		/// <param name="entityData">更新内容(Entity构成的DataSet)</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				BonusGatherDetailRules rules = new BonusGatherDetailRules();
				rules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}

		/// <summary>
		/// 删除记录
		/// </summary>
		/// <param name="entityData">删除内容(Entity构成的DataSet)</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				BonusGatherDetailRules rules = new BonusGatherDetailRules();
				rules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}

		/// <summary>
		/// 根据ID查询指定的记录
		/// </summary>
		/// <param name="strKeyValue">主键ID</param>
		/// <returns>DataSet</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BonusGatherDetailRules rules = new BonusGatherDetailRules();
				// A single key is forwarded as object.
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}
		
		/// <summary>
		/// 根据多个主键ID查询指定的记录
		/// </summary>
		/// <param name="KeyValue">主键ID</param>
		/// <returns>DataSet</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				BonusGatherDetailRules rules = new BonusGatherDetailRules();
				// The cast makes overload resolution choose a rules method whose parameter accepts
				// object. The whole ArrayList therefore arrives there as one object value.
				return rules.FindByPrimaryKey((object)KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}
		
		/// <summary>
		/// 查询全部记录
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet FindAll()
		{
			try
			{
				BonusGatherDetailRules rules = new BonusGatherDetailRules();
				// No arguments are passed, so the rows returned are whatever the rules FindAll
				// selects.
				return rules.FindAll();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}

		/// <summary>
		/// 查询全部记录
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet Find()
		{
			try
			{
				BonusGatherDetailRules rules = new BonusGatherDetailRules();
				// Find and FindAll both take no arguments but call different rules methods, so
				// they may return different rows.
				return rules.Find();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}
		
		/// <summary>
		/// 分类统计计发
		/// </summary>
		public DataSet FindBonusGather(string AutType,string AccountType)
		{
			try
			{
				BonusGatherDetailRules rules = new BonusGatherDetailRules();
				// AutType and AccountType are forwarded as plain strings with no checks here.
				return rules.FindBonusGather(AutType,AccountType);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}

		/// <summary>
		/// 科室统计
		/// </summary>
		public DataSet BonusGatherDetailGroup(string formsName,string bonusMonth)
		{
			try
			{
				BonusGatherDetailRules rules = new BonusGatherDetailRules();
				// bonusMonth is a string, so its format must match what the rules layer expects;
				// the facade does not parse it.
				return rules.BonusGatherDetailGroup(formsName,bonusMonth);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}


		/// <summary>
		/// 查询全部记录(当月)
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet FindBonusGatherDetail(string formsName,string bonusMonth)
		{
			try
			{
				BonusGatherDetailRules rules = new BonusGatherDetailRules();
				// The pair is passed in the same order as in BonusGatherDetailGroup.
				return rules.FindBonusGatherDetail(formsName,bonusMonth);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}


		/// <summary>
		/// 删除科室统计
		/// </summary>
		public void deleteGatherMonthMaster(string formsName,string bonusMonth)
		{
			try
			{
				BonusGatherDetailRules rules = new BonusGatherDetailRules();
				// This method calls deleteGatherMonthDetail on the rules object, passing the same
				// formsName and bonusMonth pair.
				rules.deleteGatherMonthDetail(formsName , bonusMonth);
			}
			catch(Exception ex)
			{
				// On failure the caller gets a LogonException, and the original exception is kept
				// as its inner exception.
				throw new LogonException(ex.Message , ex);
			}	
		}
	}
}
