/*
 * Forwards requests to a new DoctorGroupMgrDetailRules object for each call. These cover DataSet
 * inserts, updates and deletes, key lookups, and several read-only queries that return DataSets.
 * Each method makes one rules call and returns its result as is, keeping no state between calls.
 * Most methods rethrow failures as a LogonException with the original as its inner exception.
 * FindDoctorId and FindOneTeam throw a plain Exception instead, so callers of this class must
 * handle both types.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using BusinessRules.His.Inpatient;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Inpatient
{
	public class DoctorGroupMgrDetailFacade:MarshalByRefObject
	{
		public DoctorGroupMgrDetailFacade()
		{
		}

		public void insertEntity(DataSet entityData)
		{
			try
			{
				DoctorGroupMgrDetailRules doctorgroupmgrdetailrules = new DoctorGroupMgrDetailRules();
				doctorgroupmgrdetailrules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				
				throw new LogonException(ex.Message, ex);
			}
		}
	
		public void updateEntity(DataSet entityData)
		{
			try
			{
				DoctorGroupMgrDetailRules doctorgroupmgrdetailrules = new DoctorGroupMgrDetailRules();
				doctorgroupmgrdetailrules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				
				throw new LogonException(ex.Message, ex);
			}
		}
	
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				DoctorGroupMgrDetailRules doctorgroupmgrdetailrules = new DoctorGroupMgrDetailRules();
				doctorgroupmgrdetailrules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				
				throw new LogonException(ex.Message, ex);
			}
		}

		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			try
			{
				DoctorGroupMgrDetailRules doctorgroupmgrdetailrules = new DoctorGroupMgrDetailRules();
				return doctorgroupmgrdetailrules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				
				throw new LogonException(ex.Message, ex);
			}
		}
	
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				DoctorGroupMgrDetailRules doctorgroupmgrdetailrules = new DoctorGroupMgrDetailRules();
				return doctorgroupmgrdetailrules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				
				throw new LogonException(ex.Message, ex);
			}
		}
	

		public DataSet GetAll()
		{
			try
			{
				DoctorGroupMgrDetailRules doctorgroupmgrdetailrules = new DoctorGroupMgrDetailRules();
				DataSet ds = new DataSet();
				// The caller gets exactly the object that the rules layer's GetAll returns.
				ds =doctorgroupmgrdetailrules.GetAll();
				return ds;
			}
			catch(Exception ex)
			{
				
				throw new LogonException(ex.Message, ex);
			}
		}

		public DataSet GetDoctorID()
		{
			try
			{
				DoctorGroupMgrDetailRules doctorgroupmgrdetailrules = new DoctorGroupMgrDetailRules();
				DataSet ds = new DataSet();
				// The returned set is the one built by the rules layer's GetDoctorID, passed back
				// without change.
				ds =doctorgroupmgrdetailrules.GetDoctorID();
				return ds;
			}
			catch(Exception ex)
			{
				
				throw new LogonException(ex.Message, ex);
			}
		}			
		
		public DataSet FindDoctorId(string username)
		{
			try
			{
				DoctorGroupMgrDetailRules doctorgroupmgrdetailrules = new DoctorGroupMgrDetailRules();
				return doctorgroupmgrdetailrules.FindDoctorId(username);
			}
			catch(Exception ex)
			{
				
				// Unlike most methods here, this rethrows a plain Exception carrying only the
				// message. The original exception and its stack trace are not attached, and a
				// caller that catches only LogonException will not catch this one.
				throw new Exception(ex.Message);
			}
		}
		public DataSet FindOneTeam(string team)
		{
			try
			{
				DoctorGroupMgrDetailRules doctorgroupmgrdetailrules = new DoctorGroupMgrDetailRules();
				return doctorgroupmgrdetailrules.FindOneTeam(team);
			}
			catch(Exception ex)
			{
				
				// Uses the same plain-Exception rethrow as FindDoctorId, so the original error
				// type is not available to callers of FindOneTeam.
				throw new Exception(ex.Message);
			}
		}	
			
		/// <summary>
		/// 获取医师姓名
		/// </summary>
		/// <returns></returns>
		public DataSet GetDoctorName(string id)
		{
			try
			{
				DoctorGroupMgrDetailRules doctorgroupmgrdetailrules = new DoctorGroupMgrDetailRules();
				DataSet ds = new DataSet();
				// The id string goes to GetDoctorName unchanged, and the result set is returned as
				// the rules layer built it.
				ds =doctorgroupmgrdetailrules.GetDoctorName(id);
				return ds;
			}
			catch(Exception ex)
			{
				
				throw new LogonException(ex.Message, ex);
			}
		}	


		/// <summary>
		/// 查询某个数据表的内容
		/// </summary>
		/// <param name="str1"></param>
		/// <param name="str2"></param>
		/// <param name="str3"></param>
		/// <param name="c"></param>
		/// <returns></returns>

		public DataSet GetAnyBody(string str1,DateTime str2,string str3,char c)
		{
			try
			{
				DoctorGroupMgrDetailRules doctorgroupmgrdetailrules = new DoctorGroupMgrDetailRules();
				DataSet ds = new DataSet();
				// The four arguments are handed over in the same order, str1, str2, str3 and c,
				// with no conversion of the DateTime or the char.
				ds =doctorgroupmgrdetailrules.GetAnyBody(str1,str2,str3,c);
				return ds;
			}
			catch(Exception ex)
			{
				
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 查询住院费用项目(ItemDic)
		/// </summary>
		/// <returns></returns>
		public DataSet GetITEMNAME()
		{
			try
			{
				DoctorGroupMgrDetailRules doctorgroupmgrdetailrules = new DoctorGroupMgrDetailRules();
				DataSet ds = new DataSet();
				// Takes no arguments and returns the rules layer's GetITEMNAME result unchanged.
				ds =doctorgroupmgrdetailrules.GetITEMNAME();
				return ds;
			}
			catch(Exception ex)
			{
				
				throw new LogonException(ex.Message, ex);
			}
		}		
	}
}
