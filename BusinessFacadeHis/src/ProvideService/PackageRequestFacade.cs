/*
 * Forwards package-request work to PackageRequestRules. This covers generic entity insert, update
 * and delete, key lookups, request queries by office, storeroom or request number, and an auditing
 * step. Each method creates a new rules object per call, passes its arguments through and returns
 * the rules' result unchanged. No fields are kept, so nothing is shared between calls and no call
 * order is required. All failures reach the caller as LogonException, carrying the original
 * message and the original exception as inner exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.ProvideService
{
	/// <summary>
	/// 工作站与药房申请接口
	/// </summary>
	public class PackageRequestFacade : MarshalByRefObject
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public PackageRequestFacade()
		{
		}

		/// <summary>
		/// Inserts a new Entity.
		/// </summary>
		/// <param name="entityData">The Entity to be inserted.</param>
		public void insertEntity(DataSet entityData)
		{
			// The rules object is created inside the try, so a failure in its constructor is also
			// reported as LogonException rather than escaping in its raw form.
			try
			{
				BusinessRules.His.ProvideService.PackageRequestRules rules
					= new BusinessRules.His.ProvideService.PackageRequestRules();
				rules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
		}
		/// <summary>
		/// Updates an Entity.
		/// </summary>
		/// <param name="entityData">The Entity to be updated.</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.ProvideService.PackageRequestRules rules
					= new BusinessRules.His.ProvideService.PackageRequestRules();
				rules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
		}
		/// <summary>
		/// Deletes an Entity.
		/// </summary>
		/// <param name="entityData">The Entity to be deleted.</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.ProvideService.PackageRequestRules rules
					= new BusinessRules.His.ProvideService.PackageRequestRules();
				rules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// Finds a particular record.
		/// </summary>
		/// <param name="strKeyValue">The key identifying the record.</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.ProvideService.PackageRequestRules rules =
					new BusinessRules.His.ProvideService.PackageRequestRules();
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// Finds a set of record.
		/// </summary>
		/// <param name="KeyValue">The keys identifying the records.</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				BusinessRules.His.ProvideService.PackageRequestRules rules =
					new BusinessRules.His.ProvideService.PackageRequestRules();
				// Unlike FormsTitleFacade, the list is passed without a cast. The compiler
				// therefore picks whichever rules overload best matches an ArrayList.
				return rules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// Finds all the record.
		/// </summary>
		/// <returns></returns>
		public DataSet FindAll()
		{
			try
			{
				BusinessRules.His.ProvideService.PackageRequestRules rules =
					new BusinessRules.His.ProvideService.PackageRequestRules();
				return rules.FindAll();
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Removes by a bare key value rather than by a DataSet as deleteEntity does. The key
		/// object goes to the rules unchanged, and a null key is not rejected here.
		/// </summary>
		public void DeleteByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.ProvideService.PackageRequestRules rules =
					new BusinessRules.His.ProvideService.PackageRequestRules();
				rules.DeleteByPrimaryKey( strKeyValue );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message , ex );
			}
		}

		/// <summary>
		/// 根据开单科室ID查询所有开立的发药发票号信息
		/// </summary>
		/// <param name="officeID"></param>
		/// <param name="verified"></param>
		/// <returns></returns>
		public DataSet FindInvoiceInfobyOfficeID(string officeID,bool verified)
		{
			// The verified flag is forwarded as given. Which invoices each value selects is
			// decided entirely by the rules layer.
			try
			{
				BusinessRules.His.ProvideService.PackageRequestRules rules =
					new BusinessRules.His.ProvideService.PackageRequestRules();
				return rules.FindInvoiceInfobyOfficeID(officeID,verified);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据请领单号，查询药品信息
		/// </summary>
		/// <param name="requestID"></param>
		/// <returns></returns>
		public DataSet FindRequestByRequestID(string requestID)
		{
			try
			{
				BusinessRules.His.ProvideService.PackageRequestRules rules =
					new BusinessRules.His.ProvideService.PackageRequestRules();
				return rules.FindRequestByRequestID(requestID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 根据请领单号，查询停嘱标记为否药品信息
		/// </summary>
		/// <param name="requestID"></param>
		/// <returns></returns>
		public DataSet FindRequestByRequestIDStopFlagFalse(string requestID)
		{
			try
			{
				BusinessRules.His.ProvideService.PackageRequestRules rules =
					new BusinessRules.His.ProvideService.PackageRequestRules();
				// Uses the same request number as FindRequestByRequestID but calls a separate
				// rules query, so the two methods are not interchangeable.
				return rules.FindRequestByRequestIDStopFlagFalse(requestID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据库房编号和申领类型查询
		/// </summary>
		/// <param name="storeroomId"></param>
		/// <param name="requestType"></param>
		/// <returns></returns>
		public DataSet FindRequestList(string storeroomId, int requestType)
		{
			// requestType is forwarded as a plain int with no range check here, so any value,
			// including one the rules do not expect, reaches the rules layer.
			try
			{
				BusinessRules.His.ProvideService.PackageRequestRules rules =
					new BusinessRules.His.ProvideService.PackageRequestRules();
				return rules.FindRequestList(storeroomId,requestType);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Takes a whole DataSet like the entity methods, but routes it to the rules' AuditingData
		/// instead of updateEntity. Nothing is returned, so success is signalled only by the
		/// absence of a LogonException.
		/// </summary>
		public void AuditingData(DataSet entityData)
		{
			try
			{
				BusinessRules.His.ProvideService.PackageRequestRules rules
					= new BusinessRules.His.ProvideService.PackageRequestRules();
				rules.AuditingData(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// 根据请领单号,备药状态查询
		/// </summary>
		/// <param name="requestID">药品请领单号</param>
		/// <param name="requestState">备药状态</param>
		/// <returns></returns>
		public DataSet FindRequestInfo(string requestID, int requestState)
		{
			try
			{
				BusinessRules.His.ProvideService.PackageRequestRules rules =
					new BusinessRules.His.ProvideService.PackageRequestRules();
				// This overload adds requestState to the rules call. The single-argument overload
				// below passes only the request number.
				return rules.FindRequestInfo(requestID, requestState);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据请领单号查询
		/// </summary>
		/// <param name="requestID">药品请领单号</param>
		/// <returns></returns>
		public DataSet FindRequestInfo(string requestID)
		{
			try
			{
				BusinessRules.His.ProvideService.PackageRequestRules rules =
					new BusinessRules.His.ProvideService.PackageRequestRules();
				// Delegates to the rules' one-argument FindRequestInfo, so no state value is
				// supplied from this layer.
				return rules.FindRequestInfo(requestID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	}
}
