/*
 * Exposes the EPATIENTPADCONTROL operations as remotable entry points: each public method builds a
 * fresh EPatientPadControlRules, forwards its arguments unchanged and returns the rules result as
 * is. No field holds state, so calls share nothing and the facade needs no particular call order.
 * Every method turns any exception into a LogonException that keeps the original message and
 * carries the original as its inner exception. Deriving from MarshalByRefObject lets clients in
 * another application domain call an instance through a proxy rather than a copy.
 */
using System;
using System.Data;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;
using System.Collections;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// 表名 EPATIENTPADCONTROL
	/// </summary>
	public class EPatientPadControlFacade : MarshalByRefObject
	{
	

		#region 基本增删改查功能

		/// <summary>
		/// Insert, update and delete pass the whole DataSet through; which rows and tables get
		/// written is decided by the rules class, not here.
		/// </summary>
		public  void insertEntity(DataSet entityData)
		{
			try 
			{
				EPatientPadControlRules itemRules= new EPatientPadControlRules(); 
				itemRules.insertEntity(entityData);
			}
			catch (Exception errObj)
			{
				// The wrapper keeps errObj as its inner exception, so the original type and stack
				// trace stay reachable through InnerException even though callers catch
				// LogonException.
				throw(new LogonException(errObj.Message,errObj));
			}
			
		}
		/// <summary>
		/// 更新
		/// </summary>
		public  void updateEntity(DataSet entityData)
		{
			try 
			{
				EPatientPadControlRules itemRules= new EPatientPadControlRules(); 
				itemRules.updateEntity(entityData);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
			
		}


		
		/// <summary>
		/// 删除
		/// </summary>
		public  void deleteEntity(DataSet entityData)
		{
			try 
			{
				EPatientPadControlRules itemRules= new EPatientPadControlRules(); 
				itemRules.deleteEntity(entityData);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
			
		}

		/// <summary>
		/// 按主键查找
		/// </summary>
		public  DataSet FindByPrimaryKey(object strKeyValue)
		{
			try 
			{
				EPatientPadControlRules itemRules= new EPatientPadControlRules(); 
				return itemRules.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
			
		}

		/// <summary>
		/// Overload for keys held in an ArrayList. The overload is chosen at compile time, so an
		/// ArrayList held in a variable typed object goes to the object overload instead.
		/// </summary>
		public  DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try 
			{
				EPatientPadControlRules itemRules= new EPatientPadControlRules(); 
				return itemRules.FindByPrimaryKey(KeyValue);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}

		#endregion 基本增删改查功能
        /// <summary>
        /// 通过控制单号获取病人
        /// </summary>
        public DataSet FindByPadNameID( string inHosID, int currentInHosMark, string PadNameID)
        {
            try
            {
                EPatientPadControlRules EPad = new EPatientPadControlRules();
                // inHosID, currentInHosMark and PadNameID go through in this order with no checks,
                // so a null or empty ID reaches the rules query unchanged.
                return EPad.FindByPadNameID(inHosID, currentInHosMark, PadNameID);
            }
            catch (Exception errObj)
            {
                throw (new LogonException(errObj.Message, errObj));
            }
        }

		public DataSet FindAllByDoctor(string controlDoctorID)
		{
			try 
			{
				EPatientPadControlRules itemRules= new EPatientPadControlRules(); 
				return itemRules.FindAllByDoctor(controlDoctorID);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}

		public DataSet FindAllByInHoffice(string inHosfficeID)
		{
			try 
			{
				EPatientPadControlRules itemRules= new EPatientPadControlRules(); 
				return itemRules.FindAllByInHoffice(inHosfficeID);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}

		/// <summary>
		/// 初始化Epadcontrol
		/// </summary>
		public void InitInhosCtrl(string inhosid)
		{
			try 
			{
				EPatientPadControlRules itemRules= new EPatientPadControlRules();
				itemRules.InitInhosCtrl(inhosid);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}


		/// <summary>
		/// 出院初始化
		/// </summary>
		public void InitOuthosCtrl(string inhosid,int currentinhosmark)
		{
			// The rules object is dropped after the call, so InitInhosCtrl and InitOuthosCtrl keep
			// nothing between them at this level.
			try 
			{
				EPatientPadControlRules itemRules= new EPatientPadControlRules(); 
				itemRules.InitOuthosCtrl(inhosid,currentinhosmark);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}

		/// <summary>
		/// 变更费别时修改EPADCONTROL状态
		/// </summary>
		public void UpdateToWried(string inhosid,int inhostimes,string padnameid)
		{
			try 
			{
				EPatientPadControlRules itemRules= new EPatientPadControlRules(); 
				itemRules.UpdateToWried(inhosid,inhostimes,padnameid);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}

	}
}
