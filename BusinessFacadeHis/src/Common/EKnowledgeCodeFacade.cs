/*
 * Forwards each call to a new BusinessRules.His.Common.EKnowledgeCodeRules object and hands its
 * result back unchanged, so the class adds no logic beyond wrapping exceptions. Writes take a
 * DataSet, except one delete that takes a code number string. Reads return the DataSet produced by
 * the rules layer. No fields are kept, so calls share no state and may be made in any order. Every
 * method catches any exception, including one thrown while constructing the rules object, and
 * rethrows it as Sylatro.ExceptionManagement.LogonException, passing the same message and the
 * original exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using System.Collections;
using BusinessRules.His.Common;
using IBusinessRules.His.Common;
using BusinessFacade.His.Common;
namespace BusinessFacade.His.Common
{
	/// <summary>
	/// 医学知识库 的摘要说明。
	/// </summary>
	public class EKnowledgeCodeFacade : MarshalByRefObject
	{
		/// <summary>
		/// The constructor does no setup. Because the class derives from MarshalByRefObject, a
		/// caller in another application domain works through a proxy, and each call runs where the
		/// instance lives.
		/// </summary>
		public EKnowledgeCodeFacade()
		{
		}
		#region 向后台发送命令的函数
		/// <summary>
		/// 增加新的‘医学知识库’
		/// </summary>
		/// <param name="entityData">data:待增加的‘医学知识库’数据</param>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				// A rules object is created for this call only and then dropped, so nothing
				// carries over from one request to the next.
				BusinessRules.His.Common.EKnowledgeCodeRules objRules = new BusinessRules.His.Common.EKnowledgeCodeRules();
				objRules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}		
		}
		/// <summary>
		/// 修改‘医学知识库’
		/// </summary>
		/// <param name="entityData">data:待修改的‘医学知识库’数据</param>
		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.EKnowledgeCodeRules objRules = new BusinessRules.His.Common.EKnowledgeCodeRules();
				objRules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}		
		}

		/// <summary>
		/// This method takes the same DataSet as updateEntity but reaches the rules layer's update
		/// method rather than updateEntity. Choose between the two by the rules behaviour you want.
		/// </summary>
		public void update(System.Data.DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.EKnowledgeCodeRules objRules = new BusinessRules.His.Common.EKnowledgeCodeRules();
				objRules.update(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}		
		}

		/// <summary>
		/// 删除‘医学知识库’
		/// </summary>
		/// <param name="entityData">data:待删除的‘医学知识库’数据</param>
		public void deleteEntity(System.Data.DataSet entityData)		
		{
			try
			{
				BusinessRules.His.Common.EKnowledgeCodeRules objRules = new BusinessRules.His.Common.EKnowledgeCodeRules();
				objRules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}		

		/// <summary>
		/// Deletes by a code number string instead of a DataSet. Which deleteEntity runs is fixed
		/// at compile time by the declared type of the argument.
		/// </summary>
		public void deleteEntity(string codeNo)
		{
			try
			{
				BusinessRules.His.Common.EKnowledgeCodeRules objRules = new BusinessRules.His.Common.EKnowledgeCodeRules();
				objRules.deleteEntity(codeNo);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
        #endregion

		#region 向前台发送命令的函数
		/// <summary>
		/// 根据主键查找‘医学知识库’
		/// </summary>
		/// <param name="strKeyValue">strKeyValue:待查的‘医学知识库’主键</param>
		/// <returns>DataSet:包含有‘医学知识库’数据的数据集</returns>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{

			// The object, ArrayList and string overloads are chosen at compile time from the
			// argument's declared type. A string variable goes to the string version. A value
			// typed as object comes here even when it holds a string. A bare null literal does not
			// compile, because the ArrayList and string versions are equally specific.
			try
			{
				BusinessRules.His.Common.EKnowledgeCodeRules objRules = new BusinessRules.His.Common.EKnowledgeCodeRules();
				return objRules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}		
		}

		/// <summary>
		/// 根据联合主键查找‘医学知识库’(参数类型为ArrayList)
		/// </summary>
		/// <param name="KeyValue">KeyValue:待查的‘医学知识库’多个主键值的ArrayList</param>
		/// <returns>DataSet:包含有‘医学知识库’数据的数据集</returns>
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{	
			try
			{
				BusinessRules.His.Common.EKnowledgeCodeRules objRules = new BusinessRules.His.Common.EKnowledgeCodeRules();
				return objRules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}		
		}

		
		/// <summary>
		/// Forwards to the rules layer's string overload. See the object version above for how a
		/// call is routed here.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(string codeNo)
		{
			try
			{
				BusinessRules.His.Common.EKnowledgeCodeRules objRules = new BusinessRules.His.Common.EKnowledgeCodeRules();
				return objRules.FindByPrimaryKey(codeNo);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}	
		}

		public System.Data.DataSet FindKnowledgeCodeByOwnerType(string ownerType)
		{	
			try
			{
				BusinessRules.His.Common.EKnowledgeCodeRules objRules = new BusinessRules.His.Common.EKnowledgeCodeRules();
				return objRules.FindKnowledgeCodeByOwnerType(ownerType);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}	
		}

		public System.Data.DataSet FindKnowledgeByOffice(string ownerType,string office)
		{
			try
			{
				BusinessRules.His.Common.EKnowledgeCodeRules objRules = new BusinessRules.His.Common.EKnowledgeCodeRules();
				return objRules.FindKnowledgeByOffice(ownerType,office);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}	
		}

		
		/// <summary>
		/// Two-string form. The overload below also passes customno through.
		/// </summary>
		public System.Data.DataSet FindKnowledgeByOwer(string ownerType,string owner)
		{
			try
			{
				BusinessRules.His.Common.EKnowledgeCodeRules objRules = new BusinessRules.His.Common.EKnowledgeCodeRules();
				return objRules.FindKnowledgeByOwer(ownerType,owner);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}	
		}
        
		/// <summary>
		///取得客户知识库
		/// </summary>
		/// <param name="ownerType"></param>
		/// <param name="owner"></param>
		/// <param name="customno"></param>
		/// <returns></returns>
		public System.Data.DataSet FindKnowledgeByOwer(string ownerType,string owner,string customno)
			{
				// The indentation differs from the other methods, but the steps are the same:
				// create the rules object, forward the three strings, and wrap any failure.
				try
				{
				BusinessRules.His.Common.EKnowledgeCodeRules objRules = new BusinessRules.His.Common.EKnowledgeCodeRules();
				return objRules.FindKnowledgeByOwer(ownerType,owner,customno);

			}
				catch(Exception ex)
				{
					throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
				}	

		}

		
		/// <summary>
		/// The four FindAll overloads differ only in the strings they forward: none, KeyString,
		/// office and owner, or all three. Each maps to the rules overload with the same parameter
		/// list.
		/// </summary>
		public DataSet FindAll()
		{	
			try
			{
				BusinessRules.His.Common.EKnowledgeCodeRules objRules = new BusinessRules.His.Common.EKnowledgeCodeRules();
				return objRules.FindAll();			
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}			
		}

		public DataSet FindAll(string KeyString)
		{	
			try
			{
				BusinessRules.His.Common.EKnowledgeCodeRules objRules = new BusinessRules.His.Common.EKnowledgeCodeRules();
				return objRules.FindAll(KeyString); 
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}			
		}


        
		/// <summary>
		/// 取得客户知识库
		/// </summary>
		/// <param name="office"></param>
		/// <param name="owner"></param>
		/// <returns></returns>
		public DataSet FindAll(string office,string owner)
			{	
				try
				{
					BusinessRules.His.Common.EKnowledgeCodeRules objRules = new BusinessRules.His.Common.EKnowledgeCodeRules();
					return objRules.FindAll(office,owner);
				}
				catch(Exception ex)
				{
					throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
				}			
			}

		
		public DataSet FindAll(string office,string owner,string KeyString)
			{	
			try
			{
				BusinessRules.His.Common.EKnowledgeCodeRules objRules = new BusinessRules.His.Common.EKnowledgeCodeRules();
				return objRules.FindAll(office,owner,KeyString);	
			}
				catch(Exception ex)
				{
					throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
				}			
			}

        

        #endregion
		/// <summary>
		/// Lies outside the lookup region but follows the same pattern, returning the rules layer's
		/// DataSet directly.
		/// </summary>
		public DataSet FindKeyString(){
			try
			{

				BusinessRules.His.Common.EKnowledgeCodeRules objRules = new BusinessRules.His.Common.EKnowledgeCodeRules();
				return objRules.FindKeyString();	
			}
				catch(Exception ex)
				{
					throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
				}			
		}
	}
}
