/*
 * Passes appointment record work from callers to BespeakRecordRules. It covers inserting a record
 * together with the patient's fixed data, updating or deleting from DataSets, looking up by a
 * single key or a list of keys, and fetching patient data by card number. Each method builds its
 * own rules object, so nothing carries over between calls. Any failure is rethrown as a
 * LogonException that holds the original.
 */
namespace BusinessFacade.His.Inpatient
{
    using System;
    using System.Data;
    using System.Collections;
    using BusinessRules.His.Inpatient;

    /// <summary>
	/// Facade 预约记录 的摘要说明。
	/// </summary>
	public class BespeakRecordFacade:System.MarshalByRefObject
	{
		
		/// <summary>
		/// The class has no fields, so an instance carries no state and one instance can serve any
		/// number of calls.
		/// </summary>
		public BespeakRecordFacade()
		{
		}

		/// <summary>
        /// 更新预约记录信息，同时更新患者固定信息
		/// </summary>
        /// <param name="bespeakRecordData">预约患者的信息</param>
        /// <param name="patientInfoData">患者的固定信息</param>
        public void insertEntity(DataSet bespeakRecordData, DataSet patientInfoData)
		{
			// Both DataSets reach the rules layer in one call, so the facade does nothing between
			// the appointment write and the patient write.
			try
			{
                BespeakRecordRules serverRules = new BespeakRecordRules();
                serverRules.insertEntity(bespeakRecordData, patientInfoData);
			}
			catch(Exception ex)
			{
				// Any exception lands here, including one from constructing the rules object, and
				// its type is replaced by LogonException. Callers looking for the original type
				// must read InnerException.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}		
		}

		/// <summary>
		/// 更新数据。
		/// </summary>
        /// <param name="entityData">预约患者的信息</param>
        public void updateEntity(DataSet entityData)
		{
			try
			{
                BespeakRecordRules serverRules = new BespeakRecordRules();
                serverRules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}	
		}

		/// <summary>
		/// 删除数据。
		/// </summary>
        /// <param name="entityData">预约患者的信息</param>
        public void deleteEntity(DataSet entityData)
		{
			try
			{
                BespeakRecordRules serverRules = new BespeakRecordRules();
                serverRules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
        /// 预约 确认入院
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
		{
            // When the rules call succeeds, its result overwrites this DataSet, so a null from the
            // rules reaches the caller as null.
            DataSet res = new DataSet();
			try
			{
                BespeakRecordRules rules = new BespeakRecordRules();
                res = rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
            return res;
		}

        /// <summary>
        /// 读预约患者联合信息
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
            // Overload choice happens at compile time: an argument typed ArrayList binds here,
            // while a list held in an object-typed variable goes to the object overload above.
            DataSet ds = new DataSet();
			try
			{
                BespeakRecordRules rules = new BespeakRecordRules();
                ds = rules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
            return ds;
		}

        /// <summary>
        /// 获取患者信息
        /// </summary>
        /// <param name="cardID">患者卡号</param>
        /// <returns>返回病人实体信息</returns>
        public DataSet GetPatitentInfo(string cardID)
        {
            try
            {
                BespeakRecordRules serverRules = new BespeakRecordRules();
                // cardID is passed on unchanged, with no trimming or empty check at this level.
                return serverRules.GetPatitentInfo(cardID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
	}
}
