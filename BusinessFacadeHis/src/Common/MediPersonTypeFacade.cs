/*
 * Passes person-type operations to MediPersonTypeRules, creating a new rules object for each call
 * so nothing is shared between calls. Most methods rethrow failures as LogonException with the
 * original as inner exception. The exceptions are UpdateTrans, which turns every failure into
 * false, and GetMediPersonTypeByName, which rethrows a plain Exception.
 */
using System;
using System.Data;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;
using EntityData.His;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// 人员类别门面类
	/// </summary>
	public class MediPersonTypeFacade : MarshalByRefObject
	{
		
		#region 基本增删改查功能
		public void insertEntity(DataSet entityData)
		{
			//mediPersonTypeRules :defined in BusinessRule
			//insertEntity() :defined in Rules
			try 
			{
				MediPersonTypeRules mediPersonTypeRules= new MediPersonTypeRules(); 
				mediPersonTypeRules.insertEntity(entityData);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try 
			{
				MediPersonTypeRules mediPersonTypeRules= new MediPersonTypeRules(); 
				mediPersonTypeRules.updateEntity(entityData);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}		
		}

		public  void deleteEntity(DataSet entityData)
		{
			try 
			{
				MediPersonTypeRules mediPersonTypeRules= new MediPersonTypeRules(); 
				mediPersonTypeRules.deleteEntity(entityData);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}		
		}
		
		/// <summary>
		/// 返回所有人员类别的DATASET
		/// </summary>
		public DataSet GetAll()
		{
			try 
			{
				MediPersonTypeRules mediPersonTypeRules= new MediPersonTypeRules(); 
				DataSet ds= mediPersonTypeRules.GetAll();
				return ds;
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}		
		}
		#endregion 基本增删改查功能

		/// <summary>
		/// 人员折扣
		/// </summary>
		public DataSet getPersonType(string rebateID)
		{
			//mediPersonTypeRules :defined in BusinessRule
			try 
			{
				MediPersonTypeRules mediPersonTypeRules= new MediPersonTypeRules();
				// rebateID is passed through unchecked; the rules class decides what an unknown ID
				// returns.
				return mediPersonTypeRules.getPersonType(rebateID);
			}
			catch (Exception errObj)
			{
				throw (new LogonException(errObj.Message,errObj));
			}
		}

		/// <summary>
		///MEDIPERSONTYPE
		/// </summary>
		public  bool UpdateTrans(DataSet ds2)
		{
			try
			{
				MediPersonTypeRules mediPersonTypeRules = new MediPersonTypeRules();
				// Returns exactly what UpdateTrans reports. The catch below also maps any
				// exception to false, including one from building the rules object, so a caller
				// cannot tell a thrown error from a false result.
				if (mediPersonTypeRules.UpdateTrans(ds2) == true)
				{
					return true;
				}
				else return false;
			}
			catch
			{
				return false;
			}

		}

		#region 查询人员类别
		/// <summary>
		/// 查询人员类别
		/// </summary>
		/// <returns>查询人员类别</returns>
		public DataSet GetMediPersonTypeByName(string persontype)
		{
			try 
			{
				MediPersonTypeRules mediPersonTypeRules= new MediPersonTypeRules(); 
				return mediPersonTypeRules.GetMediPersonTypeByName(persontype);
			}
			catch(Exception ex)
			{
				// This wraps the error in System.Exception rather than LogonException, so handlers
				// that catch LogonException from the other methods do not catch failures from this
				// one; the original stays as the inner exception.
				throw new Exception(ex.Message, ex);
			}
		}
		#endregion
    }
}
