/*
 * Forwards DataSet-based record operations and three query helpers for prescription rational-use
 * audit data to MedordRationalAuditDataRules. Each method builds a new rules object per call, and
 * the class keeps no fields, so calls are independent. Every method, including the three query
 * helpers, rethrows any failure as LogonException with the original as InnerException. Deriving
 * from MarshalByRefObject allows use across an application-domain boundary by proxy.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Pharmacy;
using EntityData.His.Pharmacy;

namespace BusinessFacade.His.Pharmacy
{
	/// <summary>
	/// 用于处方合理用药审查信息的操作逻辑接口实现
	/// </summary>
	/// <class>BusinessFacade.His.Pharmacy.MedordRationalAuditDataFacade</class>
	/// <date>2008-05-31</date>
	public class MedordRationalAuditDataFacade : MarshalByRefObject
	{
        /// <summary>
        /// Empty constructor; all work happens in the forwarding methods.
        /// </summary>
        public MedordRationalAuditDataFacade()
		{
		}

		/// <summary>
		/// 插入一条记录
		/// </summary>
		/// <function>insertEntity</function>
		/// <param name="entityData">记录数据集</param>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				MedordRationalAuditDataRules medordRationalAuditDataRules = new MedordRationalAuditDataRules();
				medordRationalAuditDataRules.insertEntity(entityData);
			}
			catch(Exception exceptionThrown)
			{
				throw new LogonException(exceptionThrown.Message, exceptionThrown);
			}
		}
		/// <summary>
		/// 更新一条记录
		/// </summary>
		/// <function>updateEntity</function>
		/// <param name="entityData">记录数据集</param>
		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				MedordRationalAuditDataRules medordRationalAuditDataRules = new MedordRationalAuditDataRules();
				medordRationalAuditDataRules.updateEntity(entityData);
			}
			catch(Exception exceptionThrown)
			{
				throw new LogonException(exceptionThrown.Message, exceptionThrown);
			}
		}
		/// <summary>
		/// 删除一条记录
		/// </summary>
		/// <function>deleteEntity</function>
		/// <param name="entityData">记录数据集</param>
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				MedordRationalAuditDataRules medordRationalAuditDataRules = new MedordRationalAuditDataRules();
				medordRationalAuditDataRules.deleteEntity(entityData);
			}
			catch(Exception exceptionThrown)
			{
				throw new LogonException(exceptionThrown.Message, exceptionThrown);
			}
		}
		/// <summary>
		/// 根据主键值查询记录
		/// </summary>
		/// <function>FindByPrimaryKey</function>
		/// <param name="strKeyValue">主键数据</param>
		/// <returns>记录数据集</returns>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				MedordRationalAuditDataRules medordRationalAuditDataRules = new MedordRationalAuditDataRules();
                // Single-key lookup; a key whose static type is object is routed here by overload
                // resolution.
                return medordRationalAuditDataRules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception exceptionThrown)
			{
				throw new LogonException(exceptionThrown.Message, exceptionThrown);
			}
		}
		/// <summary>
		/// 重载FindByPrimaryKey方法
		/// </summary>
		/// <function>FindByPrimaryKey</function>
		/// <param name="KeyValue">多个主键值</param>
		/// <returns>记录数据集</returns>
		public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				MedordRationalAuditDataRules medordRationalAuditDataRules = new MedordRationalAuditDataRules();
                // Multi-key lookup; the ArrayList is forwarded without checks on its contents.
                return medordRationalAuditDataRules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception exceptionThrown)
			{
				throw new LogonException(exceptionThrown.Message, exceptionThrown);
			}
		}

        /// <summary>
        /// Five strings forwarded in a fixed order (inhosid, medordType, currencyMark, parentNo,
        /// AuditState); since they share a type, a swapped pair at a call site compiles and passes
        /// the wrong values down.
        /// </summary>
        public DataSet FindByAuditState(string inhosid, string medordType, string currencyMark, string parentNo, string AuditState)
        {
            try
            {
                MedordRationalAuditDataRules medordRationalAuditDataRules = new MedordRationalAuditDataRules();
                // The DataSet from the rules layer is returned unchanged; no filtering is applied
                // here.
                return medordRationalAuditDataRules.FindByAuditState(inhosid, medordType, currencyMark, parentNo, AuditState);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }
        /// <summary>
        /// Here medordType is an int, whereas FindByAuditState takes it as a string, so callers
        /// must convert the value to match the method they call.
        /// </summary>
        public DataSet FindAuditlMedord(int medordType, string officeID)
        {
            try
            {
                MedordRationalAuditDataRules medordRationalAuditDataRules = new MedordRationalAuditDataRules();
                // The int and officeID are forwarded as received, with no range or null check in
                // this layer.
                return medordRationalAuditDataRules.FindAuditlMedord(medordType, officeID);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }
        /// <summary>
        /// Lookup by officeID alone; a null or empty officeID is not screened before it reaches the
        /// rules layer.
        /// </summary>
        public DataSet FindAllAuditlByOfficeID(string officeID)
        {
            try
            {
                MedordRationalAuditDataRules medordRationalAuditDataRules = new MedordRationalAuditDataRules();
                // The rules layer's DataSet is returned as is, and any failure comes back wrapped
                // as LogonException.
                return medordRationalAuditDataRules.FindAllAuditlByOfficeID(officeID);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }

	}
}
