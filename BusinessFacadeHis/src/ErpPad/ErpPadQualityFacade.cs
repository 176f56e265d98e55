/*
 * Two remotable facades expose quality-control detail and record operations, taking and returning
 * DataSets, by forwarding each call to a matching rules class in BusinessRules.His.ErpPad. Every
 * method builds a fresh rules object, makes exactly one call on it and hands back its result
 * unchanged, so the facades hold no fields, share no state and need no particular call order. Any
 * exception from the rules layer, whatever its type, is caught and rethrown as
 * Sylatro.ExceptionManagement.LogonException with the original message and the original exception
 * as InnerException. Deriving from MarshalByRefObject lets a client in another application domain
 * call these methods through a proxy while they run in the facade's domain.
 */
using System;
using System.Data;
namespace BusinessFacade.His.ErpPad
{
	/// <summary>
	/// EPadQualityCtrlDetialFacade 的摘要说明。
	/// </summary>
	public class EPadQualityCtrlDetialFacade:MarshalByRefObject
	{
		/// <summary>
		/// The constructor sets nothing because the class has no fields, so any instance behaves
		/// the same and one instance can serve any number of calls in any order.
		/// </summary>
		public EPadQualityCtrlDetialFacade()
		{
			
		}
		#region IBaseMethod 成员

		public void insertEntity(System.Data.DataSet entityData) 
		{
			try
			{
                // The rules object is created inside the try block, so a failure while
                // constructing it is wrapped in LogonException just like a failure in the call
                // itself.
                BusinessRules.His.ErpPad.EPadQualityCtrlDetialRules rule = new BusinessRules.His.ErpPad.EPadQualityCtrlDetialRules();
				rule.insertEntity( entityData) ; 
			}
			catch(Exception ex)
			{
				// Callers only ever see LogonException from this facade. The rules layer's own
				// exception survives only as InnerException, and a LogonException thrown below is
				// wrapped a second time rather than passed through, so code that looks for the
				// cause must walk the InnerException chain.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Like insertEntity, the DataSet reaches the rules layer without any check in the facade,
		/// so a null or empty DataSet is handled, or rejected, entirely by the rules class.
		/// </summary>
		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
                BusinessRules.His.ErpPad.EPadQualityCtrlDetialRules rule = new BusinessRules.His.ErpPad.EPadQualityCtrlDetialRules();
				rule.updateEntity(entityData); 
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Delete follows the same shape, and the facade itself inspects nothing in the DataSet
		/// before forwarding it.
		/// </summary>
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
                BusinessRules.His.ErpPad.EPadQualityCtrlDetialRules rule = new BusinessRules.His.ErpPad.EPadQualityCtrlDetialRules();
				rule.deleteEntity(entityData); 
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		#endregion

		#region IBaseMethod 成员

		/// <summary>
		/// Accepts any object as the key and never inspects it, so the key must have whatever type
		/// EPadQualityCtrlDetialRules.FindByPrimaryKey(object) expects.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
                BusinessRules.His.ErpPad.EPadQualityCtrlDetialRules rule = new BusinessRules.His.ErpPad.EPadQualityCtrlDetialRules();
				return rule.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		#endregion

		#region IBaseMethod 成员


		/// <summary>
		/// C# picks this overload only when the argument's compile-time type is ArrayList. An
		/// ArrayList held in an object variable goes to the object overload above instead, which
		/// may treat it differently.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
                BusinessRules.His.ErpPad.EPadQualityCtrlDetialRules rule = new BusinessRules.His.ErpPad.EPadQualityCtrlDetialRules();
				return rule.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}


		#endregion
        /// <summary>
        /// 获取质控监控报表所有数据
        /// </summary>

        public System.Data.DataSet GetQuilityContrlDetialReportData(string strCondition)
		{
			try
			{
                // strCondition is passed on verbatim, and the facade neither checks nor alters it,
                // so an empty or null condition means whatever the rules layer makes of it.
                BusinessRules.His.ErpPad.EPadQualityCtrlDetialRules rule = new BusinessRules.His.ErpPad.EPadQualityCtrlDetialRules();
                return rule.GetQuilityContrlDetialReportData(strCondition);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
        /// <summary>
        /// 获取质控监控报表所有数据（用于质控监控报表内容查看）
        /// </summary>

        public System.Data.DataSet GetQuilityContrlDetialReportDataForTabQCdeatil(DateTime issuedStartDate, DateTime issuedEndDate, DateTime askmegStartDate, DateTime askmegEndDate, string strCondition)
        {
            try
            {
                BusinessRules.His.ErpPad.EPadQualityCtrlDetialRules rule = new BusinessRules.His.ErpPad.EPadQualityCtrlDetialRules();
                // Both date ranges and the condition are forwarded in declaration order with no
                // check that a start date precedes its end date, so swapped arguments are not
                // caught here.
                return rule.GetQuilityContrlDetialReportDataForTabQCdeatil(issuedStartDate, issuedEndDate, askmegStartDate, askmegEndDate, strCondition);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取质控监控报表所有数据（文件查收查看情况查看数据）
        /// </summary>
        public System.Data.DataSet GetQuilityContrlDetialReportDataforTabQCdoctor(DateTime BegincheckdDate, DateTime EndcheckdDate, string strCondition)
        {
            try
            {
                BusinessRules.His.ErpPad.EPadQualityCtrlDetialRules rule = new BusinessRules.His.ErpPad.EPadQualityCtrlDetialRules();
                // Unlike the previous query, this takes a single date range, and the returned
                // DataSet, null included, comes straight from the rules layer.
                return rule.GetQuilityContrlDetialReportDataforTabQCdoctor(BegincheckdDate, EndcheckdDate, strCondition);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }

    /// <summary>
    /// EPadQualityCtrlRecordFacade 的摘要说明。
    /// </summary>
    public class EPadQualityCtrlRecordFacade : MarshalByRefObject
    {
        /// <summary>
        /// Same pattern as EPadQualityCtrlDetialFacade, but every call goes to
        /// EPadQualityCtrlRecordRules, and the empty constructor again leaves the facade without
        /// state.
        /// </summary>
        public EPadQualityCtrlRecordFacade()
        {

        }
        #region IBaseMethod 成员

        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                // Each write method builds its own EPadQualityCtrlRecordRules, so an insert
                // followed by an update from the same client uses two independent rules objects,
                // with nothing carried over by the facade.
                BusinessRules.His.ErpPad.EPadQualityCtrlRecordRules rule = new BusinessRules.His.ErpPad.EPadQualityCtrlRecordRules();
                rule.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.ErpPad.EPadQualityCtrlRecordRules rule = new BusinessRules.His.ErpPad.EPadQualityCtrlRecordRules();
                rule.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.ErpPad.EPadQualityCtrlRecordRules rule = new BusinessRules.His.ErpPad.EPadQualityCtrlRecordRules();
                rule.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region IBaseMethod 成员

        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.ErpPad.EPadQualityCtrlRecordRules rule = new BusinessRules.His.ErpPad.EPadQualityCtrlRecordRules();
                return rule.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region IBaseMethod 成员


        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.ErpPad.EPadQualityCtrlRecordRules rule = new BusinessRules.His.ErpPad.EPadQualityCtrlRecordRules();
                return rule.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        #endregion
        /// <summary>
        /// 获取质控记录报表所有数据（文件查收查看情况查看数据）
        /// </summary>
        public System.Data.DataSet GetQuilityContrlReportDataforTabQCdoctor(DateTime BegincheckdDate, DateTime EndcheckdDate, string strCondition)
        {
            try
            {
                BusinessRules.His.ErpPad.EPadQualityCtrlRecordRules rule = new BusinessRules.His.ErpPad.EPadQualityCtrlRecordRules();
                return rule.GetQuilityContrlReportDataforTabQCdoctor(BegincheckdDate, EndcheckdDate, strCondition);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 从数据库中获取所有质控人员
        /// </summary>
        public System.Data.DataSet GetDistinctQuilityDoctor()
        {
            try
            {
                BusinessRules.His.ErpPad.EPadQualityCtrlRecordRules rule = new BusinessRules.His.ErpPad.EPadQualityCtrlRecordRules();
                // Takes no input and returns exactly the DataSet the rules layer builds; a failure
                // there arrives as LogonException, as it does everywhere else.
                return rule.GetDistinctQuilityDoctor();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取质控记录报表所有数据（质控记录统计总数列表用）
        /// </summary>

        public System.Data.DataSet GetQuilityContrlReportData(string strCondition)
        {
            try
            {
                BusinessRules.His.ErpPad.EPadQualityCtrlRecordRules rule = new BusinessRules.His.ErpPad.EPadQualityCtrlRecordRules();
                return rule.GetQuilityContrlReportData(strCondition);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取质控记录报表所有数据（用于质控记录内容查看）
        /// </summary>

        public System.Data.DataSet GetQuilityContrlReportDataforTabQCRecord(DateTime BegincheckdDate, DateTime EndcheckdDate, string strCondition)
        {
            try
            {
                BusinessRules.His.ErpPad.EPadQualityCtrlRecordRules rule = new BusinessRules.His.ErpPad.EPadQualityCtrlRecordRules();
                // The dates are forwarded without any check on order or range, so an empty window,
                // or one whose start is after its end, is passed to the rules layer as given.
                return rule.GetQuilityContrlReportDataforTabQCRecord(BegincheckdDate, EndcheckdDate, strCondition);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
