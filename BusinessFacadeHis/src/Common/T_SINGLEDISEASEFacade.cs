/*
 * Forwards single-disease cost relation data between callers and T_SINGLEDISEASERules, and can be
 * reached across remoting boundaries through MarshalByRefObject. Every method creates a new rules
 * object inside a try block, passes its arguments on and rethrows any failure as a LogonException
 * with the original attached, so calls share no state.
 */
using System;
using System.Collections;
using System.Data;

using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.Common
{
	/// <summary>
	/// 建立单病种费用关系的Facade类
	/// </summary>
	public class T_SINGLEDISEASEFacade : MarshalByRefObject
	{
		public T_SINGLEDISEASEFacade()
		{			
		}

		/// <summary>
		/// The DataSet is handed over whole; no rows are read or changed here.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.T_SINGLEDISEASERules rules = new BusinessRules.His.Common.T_SINGLEDISEASERules();
				rules.insertEntity(entityData);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
                BusinessRules.His.Common.T_SINGLEDISEASERules rules = new BusinessRules.His.Common.T_SINGLEDISEASERules();
				rules.updateEntity(entityData);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
                BusinessRules.His.Common.T_SINGLEDISEASERules rules = new BusinessRules.His.Common.T_SINGLEDISEASERules();
				rules.deleteEntity(entityData);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
                BusinessRules.His.Common.T_SINGLEDISEASERules rules = new BusinessRules.His.Common.T_SINGLEDISEASERules();
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// Passes several key values together in one ArrayList; any other static argument type
		/// binds to the single-object overload above.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
                BusinessRules.His.Common.T_SINGLEDISEASERules rules = new BusinessRules.His.Common.T_SINGLEDISEASERules();
                return rules.FindByPrimaryKey(KeyValue);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
        public DataSet FindAll()
        {
            try
            {
                BusinessRules.His.Common.T_SINGLEDISEASERules rules = new BusinessRules.His.Common.T_SINGLEDISEASERules();
                return rules.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        public DataSet FindBySicknessID(string sicknessID)
        {
            try
            {
                BusinessRules.His.Common.T_SINGLEDISEASERules rules = new BusinessRules.His.Common.T_SINGLEDISEASERules();
                // The sickness id goes to the rules layer's FindByPrimaryKey, and a string binds
                // to its object overload. The result is therefore the same DataSet that
                // FindByPrimaryKey(sicknessID) on this facade would return.
                return rules.FindByPrimaryKey(sicknessID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
	}
}
