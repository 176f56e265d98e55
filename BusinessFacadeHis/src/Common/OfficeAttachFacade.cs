/*
 * Fronts OfficeAttachRules for office attachment data and for operator lookups by office. Every
 * method creates its own rules instance, forwards the arguments and returns the result. The class
 * has no fields, so repeated or concurrent calls share no state through the facade. Failures from
 * any call surface as LogonException with the original message and inner exception, and the
 * MarshalByRefObject base lets remote clients hold a proxy to an instance.
 */
using System;
using System.Data;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;
using System.Collections;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// 机构附属信息管理
	/// </summary>
	public class OfficeAttachFacade : MarshalByRefObject
	{
		#region 基本增删改查功能
		/// <summary>
		/// 按主键查找
		/// </summary>
		public  DataSet FindByPrimaryKey(object strKeyValue)
		{
			//officeAttachRules :defined in BusinessRule
			try 
			{
				OfficeAttachRules officeAttachRules= new OfficeAttachRules(); 
				return officeAttachRules.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
			
		}

		/// <summary>
		/// ArrayList key overload; the compile-time type of the argument decides between this one
		/// and the object overload above.
		/// </summary>
		public  DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			//officeAttachRules :defined in BusinessRule
			try 
			{
				OfficeAttachRules officeAttachRules= new OfficeAttachRules(); 
				return officeAttachRules.FindByPrimaryKey(KeyValue);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}

		public  void insertEntity(DataSet entityData)
		{
			//officeAttachRules :defined in BusinessRule
			//insertEntity() :defined in OfficeAttachRules
			try 
			{
				OfficeAttachRules officeAttachRules= new OfficeAttachRules(); 
				officeAttachRules.insertEntity(entityData);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
			
		}
		/// <summary>
		/// 更新
		/// </summary>
		public  void updateEntity(DataSet entityData)
		{
			//officeAttachRules :defined in BusinessRule
			try 
			{
				OfficeAttachRules officeAttachRules= new OfficeAttachRules(); 
				officeAttachRules.updateEntity(entityData);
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
				// Despite its name, operatorRules is an OfficeAttachRules instance, so deletes go
				// to the same rules class as the other methods here.
				OfficeAttachRules operatorRules= new OfficeAttachRules(); 
				operatorRules.deleteEntity(entityData);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
			
		}

		/// <summary>
		/// 机构别名别码查询
		/// </summary>
		public  DataSet FindByOperatorID(string operatorID)
		{
			//officeAttachRules :defined in BusinessRule
			try 
			{
				OfficeAttachRules officeAttachRules= new OfficeAttachRules(); 
				return officeAttachRules.FindByOperatorID(operatorID);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
			
		}
		/// <summary>
		/// 机构别名别码查询设置中成药时用
		/// </summary>
		public  DataSet FindByOperatorIDZC(string operatorID)
		{
			//officeAttachRules :defined in BusinessRule
			try 
			{
				OfficeAttachRules officeAttachRules= new OfficeAttachRules(); 
				// FindByOperatorIDZC calls a separate rules method from FindByOperatorID, with the
				// same single operatorID argument.
				return officeAttachRules.FindByOperatorIDZC(operatorID);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
			
		}

		/// <summary>
		/// Three-argument form: OfficeType and NotEqual are passed along with operatorID to the
		/// matching rules overload, while the one-argument FindByOperatorID calls a different rules
		/// overload.
		/// </summary>
		public  DataSet FindByOperatorID(string operatorID,string OfficeType,bool NotEqual)
		{
			try 
			{
				OfficeAttachRules officeAttachRules= new OfficeAttachRules(); 
				return officeAttachRules.FindByOperatorID(operatorID, OfficeType, NotEqual);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}			
		}

		/// <summary>
		/// 查询操作员信息：OPERATOR 表和 OPERATOROFFICE 表
		/// </summary>
		public DataSet FindOperatorInfo(string officeID)
		{
			try 
			{
				// The rules object is built inline and used once; nothing keeps it.
				return new OfficeAttachRules().FindOperatorInfo(officeID);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}

		/// <summary>
		/// Follows the same pattern as FindOperatorInfo but calls FindOperatorAndUserInfo with the
		/// same officeID.
		/// </summary>
		public DataSet FindOperatorAndUserInfo(string officeID)
		{
			try 
			{
				return new OfficeAttachRules().FindOperatorAndUserInfo(officeID);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}

		public DataSet GetAllOffice()
		{
			try 
			{
				OfficeAttachRules officeAttachRules= new OfficeAttachRules(); 
				return officeAttachRules.GetAllOffice();
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}			
		}
		#endregion 基本增删改查功能
	}
}
