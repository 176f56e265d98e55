/*
 * Gives remote callers access to operator data through OperatorRules: each method creates a new
 * OperatorRules, forwards its arguments and returns the DataSet or string it gets back. No state
 * is kept between calls, so lookups such as name-by-number or office-by-number need no earlier
 * call. Every method except FindOperatorAndOffice rethrows failures as a LogonException holding
 * the original message and inner exception; that one throws a plain Exception carrying only the
 * message. As a MarshalByRefObject, the facade can be used across application domains through a
 * proxy.
 */
using System;
using System.Data;
using BusinessRules.His.Common;
using EntityData.His;
using Sylatro.ExceptionManagement;
using System.Collections;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// 操作员信息管理
	/// </summary>
	public class OperatorFacade : MarshalByRefObject
	{

		#region 基本增删改查功能

		/// <summary>
		/// The DataSet goes to OperatorRules unchanged; which rows are inserted, updated or deleted
		/// is left to that class.
		/// </summary>
		public  void insertEntity(DataSet entityData)
		{
			//operatorRules :defined in BusinessRule
			//insertEntity() :defined in OperatorRules
			try 
			{
				OperatorRules operatorRules= new OperatorRules(); 
				operatorRules.insertEntity(entityData);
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
			//operatorRules :defined in BusinessRule
			//insertEntity() :defined in OperatorRules
			try 
			{
				OperatorRules operatorRules= new OperatorRules(); 
				operatorRules.updateEntity(entityData);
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
			//operatorRules :defined in BusinessRule
			//insertEntity() :defined in OperatorRules
			try 
			{
				OperatorRules operatorRules= new OperatorRules(); 
				operatorRules.deleteEntity(entityData);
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
			//operatorRules :defined in BusinessRule
			//insertEntity() :defined in OperatorRules
			try 
			{
				OperatorRules operatorRules= new OperatorRules(); 
				// The key object is forwarded without type or null checks.
				return operatorRules.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
			
		}

		/// <summary>
		/// Chosen over the object overload only when the argument is statically typed as ArrayList;
		/// otherwise the object overload receives the list.
		/// </summary>
		public  DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			//operatorRules :defined in BusinessRule
			//insertEntity() :defined in OperatorRules
			try 
			{
				OperatorRules operatorRules= new OperatorRules(); 
				return operatorRules.FindByPrimaryKey(KeyValue);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}
		/// <summary>
		/// 得到所有行
		/// </summary>
		public DataSet FindAll()
		{
			//operatorRules :defined in BusinessRule
			//insertEntity() :defined in OperatorRules
			try 
			{
				OperatorRules operatorRules= new OperatorRules(); 
				return operatorRules.FindAll();
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
			
		}
        /// <summary>
        /// 找操作员（外借人方法中用）
        /// </summary>
        public DataSet FindOperatorAndOffice()
        {
            //operatorRules :defined in BusinessRule
            //insertEntity() :defined in OperatorRules
            try
            {
                OperatorRules operatorRules = new OperatorRules();
                return operatorRules.FindOperatorAndOffice();
            }
            catch (Exception errObj)
            {
                // Only the message is kept. The new Exception has no inner exception, so the
                // original type and stack trace do not reach callers, and a LogonException handler
                // does not catch it.
                throw (new Exception(errObj.Message));
            }

        }
		#endregion 基本增删改查功能

		#region 辅助方法

		/// <summary>
		/// The string lookups below return whatever OperatorRules returns, null included, with no
		/// check or default added here.
		/// </summary>
		public string FindOperatorNameByOperatorNO(string OperatorNO)
		{
			try 
			{
				// The rules object is created inline, used for this one call and then dropped.
				return  new OperatorRules().FindOperatorNameByOperatorNO(OperatorNO);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}

		public string FindOperatorNO(string OperatorName)
		{
			try 
			{
				return  new OperatorRules().FindOperatorNO(OperatorName);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}

		public string FindOperatorNamebyCODENO(string CODENO)
		{
			try 
			{
				return  new OperatorRules().FindOperatorNamebyCODENO(CODENO);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}

		public DataSet FindOPERATORNO()
		{
			try 
			{
				// FindOPERATORNO returns a DataSet, unlike the string-returning lookups around it.
				return  new OperatorRules().FindOPERATORNO();
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}

		public string FindOfficeByOperatorNO(string OperatorNO)
		{
			try 
			{
				return  new OperatorRules().FindOfficeByOperatorNO(OperatorNO);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}

		public string FindCODENOByOperatorNO(string OperatorNO)
		{
			try 
			{
				return new OperatorRules().FindCODENOByOperatorNO(OperatorNO);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}

		public string FindWorkKindByOperatorNO(string OperatorNO)
		{
			try 
			{
				return new OperatorRules().FindWorkKindByOperatorNO(OperatorNO);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}

		/// <summary>
		/// ServiceObject is forwarded as given; any filtering by it happens in OperatorRules.
		/// </summary>
		public DataSet FindReportAccount(string ServiceObject)
		{
			try 
			{
				return  new OperatorRules().FindReportAccount(ServiceObject);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}

		public DataSet FindRoleDoctor()
		{
			try 
			{
				return  new OperatorRules().FindRoleDoctor();
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}

		//取下属药房操作员账户下拉框
		public DataSet GetPharmacyOperator(string pharmacyName)
		{
			try 
			{
				// pharmacyName is passed as a name; GetPharmacyOperatorByOfficeID below takes an
				// office ID instead.
				return  new OperatorRules().GetPharmacyOperator(pharmacyName);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}

		/// <summary>
		/// 查询操作员所属的系统
		/// </summary>
		public DataSet FindUserIdByOperatorId(string operatorId)
		{
			try 
			{
				// operatorId is passed unchanged; the shape of the returned DataSet is set by
				// OperatorRules.
				return new OperatorRules().FindUserIdByOperatorId(operatorId);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}

		
		/// <summary>
		/// 查询操作角色
		/// </summary>
		public DataSet FindRoleByOperatorID(string operatorId)
		{
			try 
			{
				return new OperatorRules().FindRoleByOperatorID(operatorId);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}

		/// <summary>
		/// 查询操作员信息：OPERATOR 表和 OPERATOROFFICE 表
		/// </summary>
		public DataSet FindOperatorInfo(string codeNo)
		{
			try 
			{
				// Shares its summary with OfficeAttachFacade.FindOperatorInfo, but this method
				// takes codeNo and calls OperatorRules, while that one takes officeID and calls
				// OfficeAttachRules.
				return new OperatorRules().FindOperatorInfo(codeNo);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}

		public DataSet FindOperatorInfobyUserID(string UserID)
		{
			try 
			{
				// UserID is passed straight to the rules method of the same name.
				return new OperatorRules().FindOperatorInfobyUserID(UserID);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}

		/// <summary>
		/// 获取药剂科药房药库操作员的姓名和操作员代码
		/// </summary>
		public DataSet GetPharmacyOperator_a(string OperatorOfficeID)
		{
			try 
			{
				// GetPharmacyOperator_a and GetPharmacyOperatorByOfficeID both take an office ID
				// string but call different OperatorRules methods.
				return new OperatorRules().GetPharmacyOperator_a(OperatorOfficeID);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}
		/// <summary>
		/// 获得特定机构下的操作员
		/// </summary>
		public DataSet GetPharmacyOperatorByOfficeID(string OperatorOfficeid)
		{
			try 
			{
				return new OperatorRules().GetPharmacyOperatorByOfficeID(OperatorOfficeid);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}

		/// <summary>
		/// 根据操作员代码，来查询操作员(OperatorOffice)的UserID
		/// </summary>
		public DataSet FindUserIDByOperatorNO(string OperatorNO)
		{
			try 
			{
				// OperatorNO is forwarded to FindUserIDByOperatorNO, a different rules method from
				// FindUserIdByOperatorId above despite the similar name.
				return new OperatorRules().FindUserIDByOperatorNO(OperatorNO);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}

		/// <summary>
		/// 查询操作员信息：OPERATOR 表和 OPERATOROFFICE 表
		/// </summary>
		public DataSet FindOperatorbyCodeNo(string codeNo)
		{
			try 
			{
				// FindOperatorbyCodeNo and FindOperatorInfo both take codeNo but call separate
				// OperatorRules methods.
				return new OperatorRules().FindOperatorbyCodeNo(codeNo);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}


		#endregion 辅助方法

		#region FindIdiograph
		/// <summary>
		/// 查询特殊业务人员签名图
		/// </summary>
		public DataSet  FindIdiograph()
		{
			try 
			{
				OperatorRules tempRules= new OperatorRules(); 
				// Parameterless overload; FindIdiograph(string) below forwards a codeNo to the
				// rules overload with the same signature.
				return  tempRules.FindIdiograph();
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}
		#endregion

		#region FindIdiograph
		/// <summary>
		/// 查询特殊业务人员签名图
		/// </summary>
		public DataSet  FindIdiograph(string codeNo)
		{
			try 
			{
				OperatorRules tempRules= new OperatorRules(); 
				// codeNo reaches OperatorRules.FindIdiograph(string) unchecked, so null or empty
				// values are left to the rules class.
				return  tempRules.FindIdiograph(codeNo);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}
		#endregion

		#region 查询操作员
		/// <summary>
		/// 查询操作员
		/// </summary>
		public DataSet FindAllOperator()
		{
			//rules :defined in BusinessRule
			//FindAllOperator() :defined in OperatorRules
			try 
			{
				OperatorRules rules= new OperatorRules(); 
				// FindAllOperator and FindAllOperatorAndUser below each take no arguments and call
				// the rules method of the same name.
				return  rules.FindAllOperator();
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}
		#endregion
		#region 查询操作员
		/// <summary>
		/// 查询操作员
		/// </summary>
		public DataSet FindAllOperatorAndUser()
		{
			try 
			{
				OperatorRules rules= new OperatorRules(); 
				// As elsewhere, construction sits inside the try, so any failure here becomes a
				// LogonException, including one from the OperatorRules constructor.
				return  rules.FindAllOperatorAndUser();
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}
		#endregion
	}
}
