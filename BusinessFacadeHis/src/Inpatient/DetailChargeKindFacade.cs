/*
 * Exposes insert, update, delete and lookup operations on DataSets for refund-application
 * categories through a remotable facade. Each public method builds a fresh DetailChargeKindRules,
 * forwards its arguments unchanged and returns whatever that object returns. The class has no
 * fields, so calls share no state and need no set-up order. Any exception thrown inside is
 * rethrown as a LogonException that keeps the original message and holds the original exception as
 * its inner exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Inpatient;
namespace BusinessFacade.His.Inpatient
{
	/// <summary>
	/// DetailChargeKindFacade
	/// </summary>
    /// 退费申请单分类表
    public class DetailChargeKindFacade : MarshalByRefObject
    {
		#region constructor
        /// <summary>
        /// Deriving from MarshalByRefObject lets a caller in another application domain work with
        /// this instance through a proxy. The constructor does nothing because there is no state to
        /// set up.
        /// </summary>
        public DetailChargeKindFacade()
		{}
		#endregion

		#region methods

        /// <param name="entityData"> 待插入的数据集</param>
        public void insertEntity(DataSet entityData)
		{
			try
			{
				DetailChargeKindRules rules = new DetailChargeKindRules();
				rules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				// Callers only ever see LogonException from this class; the original exception
				// type and stack trace survive in InnerException.
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <param name="entityData">待更新的数据</param>
        public void updateEntity(DataSet entityData)
		{
			try
			{
				DetailChargeKindRules rules = new DetailChargeKindRules();
				rules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <param name="entityData">待删除的数据集</param>
        public void deleteEntity(DataSet entityData)
		{
			try
			{
				DetailChargeKindRules rules = new DetailChargeKindRules();
				rules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <param name="strKeyValue">输入的主键值</param>
        public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				// The key is typed object and goes through as is. A caller holding an ArrayList in
				// a variable of static type object reaches this overload, not the ArrayList one,
				// because C# picks the overload from the static type.
				DetailChargeKindRules rules = new DetailChargeKindRules();
                return rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <param name="KeyValue">多个主键值</param>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				DetailChargeKindRules rules = new DetailChargeKindRules();
				return rules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// Unlike the other methods, deleteAll takes a patient identifier and an integer mark
        /// instead of a DataSet and passes both unchanged to DetailChargeKindRules.deleteAll.
        /// Nothing is returned, so a failure shows only as the wrapped exception.
        /// </summary>
        public void deleteAll(string inhosid,int currentinhosmark)
        {
            try
            {
                DetailChargeKindRules rules = new DetailChargeKindRules();
                rules.deleteAll(inhosid, currentinhosmark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }   
        }

		#endregion
	}
}
