/*
 * Gives remote access to pharmacy window records. Each method creates a new PharmacyWindowRules,
 * forwards its arguments in order and returns that call's result, so the facade holds no state.
 * The region has the DataSet-based entity operations. The other methods look windows up by
 * pharmacy, window ID, window name, operator, IP address and window type, and change a window's
 * open state, name or ID. Many names are overloaded, and C# chooses among them by argument count
 * and types. Any exception is rethrown as a LogonException keeping the original as its inner
 * exception.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.Pharmacy;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Pharmacy
{
	public class PharmacyWindowFacade: MarshalByRefObject
	{
		public PharmacyWindowFacade()
		{
		}
		#region 继承接口

		public void insertEntity(DataSet entityData)
		{
			try
			{
				PharmacyWindowRules dictRoles = new PharmacyWindowRules();
				dictRoles.insertEntity(entityData); 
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
				PharmacyWindowRules dictRoles = new PharmacyWindowRules();
				dictRoles.updateEntity(entityData); 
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
				PharmacyWindowRules dictRoles = new PharmacyWindowRules();
				dictRoles.deleteEntity(entityData); 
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
				PharmacyWindowRules dictRoles = new PharmacyWindowRules();
				return dictRoles.FindByPrimaryKey(strKeyValue);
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
				PharmacyWindowRules dictRoles = new PharmacyWindowRules();
				return dictRoles.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;				
			}
		}
		#endregion
		/// <summary>
		/// 查询全部窗口信息
		/// </summary>
		/// <returns></returns>
		public DataSet FindPharmacyWindowInfo()
		{
			try
			{
				PharmacyWindowRules roles =new PharmacyWindowRules();
				return roles.FindPharmacyWindowInfo();
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;				
			}
		}

		/// <summary>
		/// Two overloads share this name. This one filters by operatorId and an int state. The
		/// four-argument one further down filters by pharmacyId, strIP, WindowType and state.
		/// Neither checks the range of state.
		/// </summary>
		public DataSet FindWindowInfoByOperatorId(string operatorId,int state)
		{
			try
			{
				PharmacyWindowRules roles =new PharmacyWindowRules();
				return roles.FindWindowInfoByOperatorId(operatorId,state);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;				
			}
		}

		/// <summary>
		/// Deletes by the pharmacyId and windowId pair. Unlike deleteEntity, it needs no loaded
		/// DataSet, only the two ids.
		/// </summary>
		public void DeleteWindowInfo(string pharmacyId,string windowId)
		{
			try
			{
				PharmacyWindowRules roles =new PharmacyWindowRules();
				roles.DeleteWindowInfo(pharmacyId,windowId);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;				
			}
		}

		/// <summary>
		/// FindWindowInfo has three overloads, told apart by the second argument: none, an int
		/// openState, or a string windId. For example, FindWindowInfo(id, 1) binds to the openState
		/// overload, while FindWindowInfo(id, "1") binds to the window-id overload.
		/// </summary>
		public DataSet FindWindowInfo(string pharmacyId)
		{
			try
			{
				PharmacyWindowRules roles =new PharmacyWindowRules();
				return roles.FindWindowInfo(pharmacyId);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;
				
			}
		}
		/// <summary>
		/// 根据药剂科编码查询相应窗口信息，只查询已开启的
		/// </summary>
		/// <param name="pharmacyId"></param>
		/// <returns></returns>
		public DataSet FindWindowInfo(string pharmacyId,int openState)
		{
			try
			{
				PharmacyWindowRules roles =new PharmacyWindowRules();
				return roles.FindWindowInfo(pharmacyId,openState);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;				
			}
		}

		/// <summary>
		/// intOpenState is an int like the openState filter of FindWindowInfo. It is forwarded
		/// without any range check.
		/// </summary>
		public void UpdateWindowInfo(string pharmacyId,string windowId,string operatorId,int intOpenState)
		{
			try
			{
				PharmacyWindowRules roles =new PharmacyWindowRules();
				roles.UpdateWindowInfo(pharmacyId,windowId,operatorId,intOpenState);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;				
			}
		}
		/// <summary>
		/// 查询窗口信息，根据药剂科ID与窗口号
		/// </summary>
		/// <param name="pharmacyId"></param>
		/// <param name="windId"></param>
		/// <returns></returns>
		public DataSet FindWindowInfo(string pharmacyId,string windId)
		{
			try
			{
				PharmacyWindowRules roles =new PharmacyWindowRules();
				return roles.FindWindowInfo(pharmacyId,windId);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;				
			}
		}
		/// <summary>
		/// 根据药剂科ID，与窗口名字查询该窗口的信息
		/// </summary>
		/// <param name="pharmacyId"></param>
		/// <param name="windowName"></param>
		/// <returns></returns>
		public DataSet FindWindowInfoByPharmacyIDAndWindowName(string pharmacyId,string windowName)
		{
			try
			{
				PharmacyWindowRules roles =new PharmacyWindowRules();
				return roles.FindWindowInfoByPharmacyIDAndWindowName(pharmacyId,windowName);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;				
			}
		}

        /// <summary>
        /// 修改窗口名称
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="windowId"></param>
        /// <param name="windowName"></param>
		public void UpdateWindowName(string pharmacyId,string windowId,string windowName)
		{
			try
			{
				// windowName is sent as given. No lookup for an existing name is made here,
				// although FindWindowInfoByPharmacyIDAndWindowName offers such a lookup.
				PharmacyWindowRules roles =new PharmacyWindowRules();
				roles.UpdateWindowName(pharmacyId,windowId,windowName);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;				
			}
		}

        /// <summary>
        /// 按药剂科查询窗口信息
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="WindowType">窗口类别:发药窗口为1</param>
        /// <returns></returns>
        public DataSet FindWindowInfoByPharmacyID(string pharmacyId, string WindowType)
        {
            try
            {
                // WindowType is a string, so the dispensing-window type named in the doc comment
                // is passed as "1", not as the number 1.
                PharmacyWindowRules roles = new PharmacyWindowRules();
                return roles.FindWindowInfoByPharmacyID(pharmacyId, WindowType);
            }
            catch (Exception ex)
            {
                LogonException Fac = new LogonException(ex.Message, ex);
                throw Fac;
            }
        }

        /// <summary>
        /// strIP and WindowType are strings and state is an int. All four are forwarded in this
        /// order to the rules overload of the same name.
        /// </summary>
        public DataSet FindWindowInfoByOperatorId(string pharmacyId, string strIP, string WindowType, int state)
        {
            try
            {
                PharmacyWindowRules roles = new PharmacyWindowRules();
                return roles.FindWindowInfoByOperatorId(pharmacyId, strIP, WindowType,state);
            }
            catch (Exception ex)
            {
                LogonException Fac = new LogonException(ex.Message, ex);
                throw Fac;
            }
        }

        /// <summary>
        /// 更改窗口ＩＤ
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="OldWindowID"></param>
        /// <param name="NewWindowID"></param>
        /// <param name="NewIP"></param>
        public int UpdatePharmacyWindowID(string pharmacyId, string OldWindowID, string NewWindowID,string NewIP)
        {
            try
            {
                // This is the only update among the window methods that returns a value. The int
                // comes straight from the rules layer, and the facade adds no meaning to it.
                PharmacyWindowRules roles = new PharmacyWindowRules();
                return roles.UpdatePharmacyWindowID(pharmacyId, OldWindowID, NewWindowID,  NewIP);
            }
            catch (Exception ex)
            {
                LogonException Fac = new LogonException(ex.Message, ex);
                throw Fac;
            }
        }




    }
}
