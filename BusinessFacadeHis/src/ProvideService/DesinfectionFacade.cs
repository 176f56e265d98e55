/*
 * Gives remote access to disinfection records. Each method creates a new DesinfectionRules, passes
 * its arguments on and returns that call's result, so calls share no state. The region holds two
 * insert paths plus update, delete and key lookup on DataSets. The later methods query by office
 * and state or by disinfection number, delete by number, update, and run auditing and fee-record
 * auditing as separate calls. A failure in any method is rethrown as a LogonException carrying the
 * original message and exception.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.ProvideService;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.ProvideService
{
	public class DesinfectionFacade :  MarshalByRefObject
	{
		public DesinfectionFacade()
		{
		}
		#region 继承接口
		public void insertEntity(DataSet entityData)
		{
			try
			{
				DesinfectionRules roles = new DesinfectionRules();
				roles.insertEntity(entityData); 
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;				
			}
		}
		/// <summary>
		/// This is a second insert path beside insertEntity. It sends the same kind of DataSet to a
		/// different rules method, and choosing between the two is left to the caller.
		/// </summary>
		public void insertEntityWithDesinfectionNo(DataSet entityData)
		{
			try
			{
				DesinfectionRules roles = new DesinfectionRules();
				roles.insertEntityWithDesinfectionNo(entityData); 
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;				
			}
		}
		public void updateEntity(DataSet entityData)
		{
			try
			{
				DesinfectionRules roles = new DesinfectionRules();
				roles.updateEntity(entityData); 
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;				
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				DesinfectionRules roles = new DesinfectionRules();
				roles.deleteEntity(entityData); 
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;				
			}
		}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				DesinfectionRules roles = new DesinfectionRules();
				return roles.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;				
			}
		}
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				DesinfectionRules roles = new DesinfectionRules();
				return roles.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;				
			}
		}
		#endregion
		/// <summary>
		/// 根据库房及状态查询全部消毒信息
		/// </summary>
		/// <param name="officeId"></param>
		/// <param name="state"></param>
		/// <returns></returns>
		public DataSet FindDesinfectionInfo(string officeId,int state)
		{
			try
			{
				// The overloads are told apart by argument count: (officeId, state) here and
				// (desinfectionNo) in the next method.
				DesinfectionRules roles = new DesinfectionRules();
				return roles.FindDesinfectionInfo(officeId,state);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;				
			}
		}

		/// <summary>
		/// 根据消毒单号查询全部消毒信息
		/// </summary>
		/// <param name="desinfectionNo"></param>
		/// <returns></returns>
		public DataSet FindDesinfectionInfo(string desinfectionNo)
		{
			try
			{
				DesinfectionRules roles = new DesinfectionRules();
				return roles.FindDesinfectionInfo(desinfectionNo);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;				
			}
		}

		/// <summary>
		/// Takes the same desinfectionNo as the one-argument FindDesinfectionInfo but calls a
		/// separate rules query.
		/// </summary>
		public DataSet FindDesInfoByDesNo(string desinfectionNo)
		{
			try
			{
				DesinfectionRules roles =new DesinfectionRules();
				return roles.FindDesInfoByDesNo(desinfectionNo);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;
				
			}
		}

		/// <summary>
		/// Deletes by desinfectionNo alone, whereas deleteEntity needs a DataSet.
		/// </summary>
		public void DeleteDesinfectionInfo(string desinfectionNo)
		{
			try
			{
				DesinfectionRules roles =new DesinfectionRules();
				roles.DeleteDesinfectionInfo(desinfectionNo);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;				
			}
		}

		public void UpdateDesinfectionData(DataSet entityData)
		{
			try
			{
				DesinfectionRules desinfectionRules = new DesinfectionRules();
				desinfectionRules.UpdateDesinfectionData(entityData);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;				
			}
		}

		public void DesinfectionAuditing(DataSet desinfectionData)
		{
			try
			{
				// Auditing and fee-record auditing are separate facade calls, each with its own
				// rules object. No transaction here joins them, so a failure in one does not undo
				// the other at this level.
				DesinfectionRules desinfectionRules = new DesinfectionRules();
				desinfectionRules.DesinfectionAuditing(desinfectionData);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;				
			}
		}

		/// <summary>
		/// 消毒审核时零售价记账
		/// </summary>
		/// <param name="desinfectionData">消毒单DataSet数据</param>
		public void DesinfectionFeeRecordAuditing(DataSet desinfectionData)
		{
			try
			{
				DesinfectionRules desinfectionRules = new DesinfectionRules();
				desinfectionRules.DesinfectionFeeRecordAuditing(desinfectionData);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;				
			}
		}

		/// <summary>
		/// 根据供货单位的库房及状态查询全部消毒信息
		/// </summary>
		/// <param name="officeId"></param>
		/// <param name="state"></param>
		/// <returns></returns>
		public DataSet FindDesinfectionBelongOfficeInfo(string officeId,int state)
		{
			try
			{
				// Takes the same officeId and state as FindDesinfectionInfo(string,int) but goes
				// to a different rules query. Per its doc comment, that query matches the
				// supplying unit's storeroom instead.
				DesinfectionRules roles = new DesinfectionRules();
				return roles.FindDesinfectionBelongOfficeInfo(officeId,state);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;				
			}
		}



	}
}
