using System;
using System.Data;
using System.Collections ;
using Sylatro.ExceptionManagement ;

namespace BusinessFacade.His.Operation
{
	/// <summary>
	/// OperationInformFacade 的摘要说明。
	/// </summary>
	public class OperationInformFacade : MarshalByRefObject
	{
		/// <summary>
		/// An explicit parameterless constructor that does no work. It keeps the public no-argument
		/// constructor that activation of this type needs, even if other constructors are added
		/// later.
		/// </summary>
		public OperationInformFacade()
		{

		}
		/// <summary>
		/// 功    能		往数据库插入一条记录
		/// 开发时间	2004-12-22
		/// 参    数	    entityData:实体数据集
		/// 返 回 值		无
		/// </summary>
		public void insertEntity( DataSet entityData )
		{
			// As in every method of this class, a new rules object is made per call, so no state
			// survives from one request to the next.
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				operationinform.insertEntity( entityData );
			}
			catch(Exception ex)
			{
				// Keeps the original exception as the inner one. LogonException comes from the
				// imported namespace, the same type the census facade names in full.
				throw new LogonException(ex.Message, ex);
			}		
		}

		/// <summary>
		/// Both DataSets go to a single rules call, so any grouping of the update and the insert
		/// into one unit of work happens in the rules layer, not here.
		/// </summary>
		public void updateInformAndinsertChange(DataSet entityInform,DataSet insertChange)
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				operationinform.updateInformAndinsertChange( entityInform,insertChange );
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}		
		}

		/// <summary>
		/// 功    能		往数据库插修改一条记录
		/// 开发时间	2004-12-22
		/// 参    数	    entityData:实体数据集
		/// 返 回 值		无
		/// </summary>
		public void updateEntity( DataSet entityData )
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				operationinform.updateEntity( entityData );
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}		
		}

		/// <summary>
		/// 功    能		往数据库插删一条记录
		/// 开发时间	2004-12-22
		/// 参    数	    entityData:实体数据集
		/// 返 回 值		无
		/// </summary>
		public void deleteEntity( DataSet entityData )
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				operationinform.deleteEntity( entityData );
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}		
		}

		/// <summary>
		/// 功    能		根据主键查找记录
		/// 开发时间	2004-12-22
		/// 参    数	    strKeyValue：主键值
		/// 返 回 值		DataSet：查出的实体数据集
		/// </summary>
		public DataSet FindByPrimaryKey( object strKeyValue )
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				return operationinform.FindByPrimaryKey( strKeyValue );
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Takes an untyped ArrayList of key parts. The element types and their order are whatever
		/// the rules layer expects, and nothing is checked at this layer.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				return operationinform.FindByPrimaryKey( KeyValue );
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 功    能		在数据库中查找所有内容
		/// 开发时间	2004-12-22
		/// 参    数	    
		/// 返 回 值		DataSet：查出的实体数据集
		/// </summary>
		public DataSet FindAll( )
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				return operationinform.FindAll( );
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// Forwards to the rules query of the same name. Which exam states are left out is decided
		/// there.
		/// </summary>
		public DataSet FindAllButEXAMSTATE( )
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				return operationinform.FindAllButEXAMSTATE( );
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 功    能		取得手术病区
		/// 开发时间	2004-12-22
		/// 参    数	    
		/// 返 回 值		DataSet：查出的实体数据集
		/// </summary>
		public DataSet FindOfficeInOperationInform()
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				return operationinform.FindOfficeInOperationInform();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// A separate rules query from FindOfficeInOperationInform above; the two are not
		/// interchangeable.
		/// </summary>
		public DataSet FindOfficeInOperation()
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				return operationinform.FindOfficeInOperation();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// The ward is typed as object and passed on as given, so a null or a non-string value
		/// reaches the rules layer unchanged.
		/// </summary>
		public DataSet FindInpatientByOffice( object strOffice )
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				return operationinform.FindInpatientByOffice( strOffice );
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 功    能		取得 术前术后病区病人
		/// 开发时间	2004-12-22
		/// 参    数	    strOffice：部门编号
		/// 返 回 值		DataSet：查出的实体数据集
		/// </summary>
		public DataSet FindExamInpatientByOffice( object strOffice )
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				return operationinform.FindExamInpatientByOffice( strOffice );
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 功    能		取得 手术进度病区病人
		/// 开发时间	2004-12-22
		/// 参    数	    strOffice：部门编号
		/// 返 回 值		DataSet：查出的实体数据集
		/// </summary>
		public DataSet FindExamSTATEInpatientByOffice( object strOffice )
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				return operationinform.FindExamSTATEInpatientByOffice( strOffice );
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 功    能		在数据库中查找所有内容
		/// 开发时间	2004-12-22
		/// 参    数	    OperationNO:主键值
		/// 返 回 值		DataSet：查出的实体数据集
		/// </summary>
		public DataSet FindAllByOperationNO(string OperationNO)
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				return operationinform.FindAllByOperationNO( OperationNO );
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 功    能		在数据库中查找所有内容
		/// 开发时间	2004-12-22
		/// 参    数	    OperationNO:主键值
		/// 返 回 值		DataSet：查出的实体数据集
		/// </summary>
		public DataSet FindOneByOperationNO(string OperationNO)
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				// The cast to object makes the call bind to a rules overload that takes object,
				// even when one taking string also exists. Removing it could change which query
				// runs.
				return operationinform.FindOneByOperationNO((object)OperationNO);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 功    能		在数据库中查找所有内容(无手术通知单病人)
		/// 开发时间	2004-12-22
		/// 参    数	    OperationNO:主键值
		/// 返 回 值		DataSet：查出的实体数据集
		/// </summary>
		public DataSet FindOneByOperationNOnormal(string OperationNO)
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				return operationinform.FindOneByOperationNOnormal( OperationNO );
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 功    能		在数据库中查找所有内容
		/// 开发时间	2004-12-22
		/// 参    数	    OfficeID : 部门
		/// 返 回 值		DataSet：查出的实体数据集
		/// </summary>
		public DataSet FindAllByOfficeID( string OfficeID )
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				return operationinform.FindAllByOfficeID( OfficeID );
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 功    能		在数据库中查找所有内容
		/// 开发时间	2004-12-22
		/// 参    数	    strOffice : 部门
		/// 返 回 值		DataSet：查出的实体数据集
		/// </summary>
		public DataSet FindAllByOfficeButEXAMSTATE( string strOffice )
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				return operationinform.FindAllByOfficeButEXAMSTATE( strOffice );
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 功    能		在数据库中查找所有内容
		/// 开发时间	2004-12-22
		/// 参    数	    strOffice : 部门
		/// 返 回 值		DataSet：查出的实体数据集
		/// </summary>
		public DataSet FindAllByOfficeButEXAMSTATEONE( string strOffice )
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				return operationinform.FindAllByOfficeButEXAMSTATEONE( strOffice );
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 功    能		在数据库中查找所有内容
		/// 开发时间	2004-12-22
		/// 参    数	    strOffice : 部门
		/// 返 回 值		DataSet：查出的实体数据集
		/// </summary>
		public DataSet FindAllByOfficeButEXAMSTATETWO( string strOffice )
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				return operationinform.FindAllByOfficeButEXAMSTATETWO( strOffice );
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 功    能		在数据库中查找最大手术通知单号
		/// 开发时间	2004-12-28
		/// 参    数	    
		/// 返 回 值		string：手术通知单号
		/// </summary>
		public String FindMaxOperationNO()
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				return operationinform.FindMaxOperationNO();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 功    能		在数据库中查找最大手术表号
		/// 开发时间	2004-12-28
		/// 参    数	    
		/// 返 回 值		string：手术表号
		/// </summary>
		public String FindMaxExamOperationNO()
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				return operationinform.FindMaxExamOperationNO();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}


		/// <summary>
		/// 功    能		取得手术编码、手术状态为未开始手术
		/// 开发时间	2004-12-22
		/// 参    数	    
		/// 返 回 值		DataSet：查出的实体数据集
		/// </summary>
		public DataSet FindExamOperationNO()
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				return operationinform.FindExamOperationNO();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 功    能		取得手术编码、手术状态为未开始手术或正在手术
		/// 开发时间	2004-12-22
		/// 参    数	    
		/// 返 回 值		DataSet：查出的实体数据集
		/// </summary>
		public DataSet FindExamOperationNO2()
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				return operationinform.FindExamOperationNO2();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 功    能		在数据库中查找最大手术通知单预约编号
		/// 开发时间	2004-12-28
		/// 参    数	    
		/// 返 回 值		string：手术通知单预约编号
		/// </summary>
		public String FindMaxOperationInformNO()
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				return operationinform.FindMaxOperationInformNO();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 功    能		取得病人信息根据普通　部门、出入区标志
		/// 开发时间	2004-12-22
		/// 参    数	    部门
		/// 返 回 值		DataSet：查出的病人实体数据集
		/// </summary>
		public DataSet FindInpatientByOfficeExamState(object strOffice)
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				return operationinform.FindInpatientByOfficeExamState(strOffice);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 功    能		取得部门编码根据OFFICE名称
		/// 开发时间	2004-12-30
		/// 参    数	    部门名称
		/// 返 回 值		DataSet：查出的OFFICE实体数据集
		/// </summary>
		public DataSet FindOfficeIDByOffice(object strOffice)
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				return operationinform.FindOfficeIDByOffice(strOffice);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 功    能		取得医生ＩＤ
		/// 开发时间	2004-12-30
		/// 参    数	    操作员　：（医生）
		/// 返 回 值		DataSet：USER
		/// </summary>
		public DataSet FindUSerIDByUserName(object UserName)
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				return operationinform.FindUSerIDByUserName(UserName);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 功    能		取得术前诊断编码
		/// 开发时间	2004-12-30
		/// 参    数	    术前诊断名称
		/// 返 回 值		DataSet：SICKNESS
		/// </summary>
		public DataSet FindSicknessIDBySicknessName(object SicknessName)
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				return operationinform.FindSicknessIDBySicknessName(SicknessName);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 功    能		取得手术编码
		/// 开发时间	2004-12-30
		/// 参    数	    手术名称
		/// 返 回 值		DataSet：OPERATIONS
		/// </summary>
		public DataSet FindOpsIDByOperations(object Operations)
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				return operationinform.FindOpsIDByOperations(Operations);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}


		/// <summary>
		/// The number is passed on as given, and the new state value is set in the rules layer.
		/// </summary>
		public void UpdateExamstate(string operationinno)
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				operationinform.UpdateExamstate(operationinno);
			}
			catch(Exception ex) 
			{
				// Unlike most methods here, this rethrows a plain Exception that carries only the
				// message. The inner exception and its stack are not kept, and callers catching
				// LogonException will not catch this failure.
				throw new Exception(ex.Message);
			} 
		}


		/// <summary>
		/// 功    能		取得病人信息根据普通　部门
		/// 开发时间	2004-12-22
		/// 参    数	    部门
		/// 返 回 值		DataSet：查出的病人实体数据集
		/// </summary>
		public DataSet FindInpatientByOfficeone(object strOffice)
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				return operationinform.FindInpatientByOfficeone(strOffice);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}


	
		/// <summary>
		/// 功    能		删除手术记录
		/// 开发时间	2004-12-22
		/// 参    数	    operationinformno:手术通知单号
		/// 返 回 值		无
		/// </summary>
		public void DeleteExam(string operationinformno)
		{
			try
			{
				BusinessRules.His.Operation.OperationInformRules operationinform = new BusinessRules.His.Operation.OperationInformRules();
				operationinform.DeleteExam(operationinformno);
			}
			catch( Exception ex )
			{
				// Rethrows a plain Exception with the message only, so the failure type and inner
				// stack differ from the LogonException the other methods raise.
				throw new Exception( ex.Message );
			}		
		}



		public DataSet FindBedID(string inhosid)
		{
			try
			{
				// The DataSet created here is replaced by the rules result on the next assignment,
				// so the method returns whatever the rules layer gives back.
				DataSet ds = new DataSet();
				BusinessRules.His.Operation.OperationInformRules operationinformRule = new BusinessRules.His.Operation.OperationInformRules();
				ds=operationinformRule.FindBedID(inhosid);
				return ds;
			}
			catch(Exception ex)
			{
                // A plain Exception carrying only the message is raised here, not a
                // LogonException, so handlers keyed on that type miss it.
                throw new Exception(ex.Message);
			}
		}
		public DataSet FindPatientName(string  diagnoseid)
		{
			try
			{
				// Same pattern as FindBedID: the local set is overwritten by the rules result
				// before it is returned.
				DataSet ds = new DataSet();
				BusinessRules.His.Operation.OperationInformRules operationinformRule = new BusinessRules.His.Operation.OperationInformRules();
				ds=operationinformRule.FindPatientName(diagnoseid);
				return ds;
			}
			catch(Exception ex)
			{
                // As with FindBedID, only the message survives; the wrapped failure is not a
                // LogonException.
                throw new Exception(ex.Message);
			}
		}
	}
}
