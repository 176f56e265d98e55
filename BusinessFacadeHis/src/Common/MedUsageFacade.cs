using System;
using System.Data;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// This follows the same pattern as the office facade: a new MedUsageRules per call, with every
	/// failure rethrown as LogonException holding the original as inner exception.
	/// </summary>
	public class MedUsageFacade : MarshalByRefObject
	{
		public MedUsageFacade()
		{
		}

		/// <summary>
		/// new
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{	
				MedUsageRules theSysRole = new MedUsageRules();
				theSysRole.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}

		/// <summary>
		///update 
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{	
				MedUsageRules theSysRole = new MedUsageRules();
				theSysRole.updateEntity(entityData);	
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
	
		}
		/// <summary>
		/// delete
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{	
				MedUsageRules theSysRole = new MedUsageRules();
				theSysRole.deleteEntity(entityData);	
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}
		/// <summary>
		/// The object key and the ArrayList key are separate overloads. An ArrayList argument binds
		/// to the list form, presumably for a multi-part key.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue) 
		{
			try
			{	
				MedUsageRules theMedUsageRole = new MedUsageRules();
				return theMedUsageRole.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );
			}
		}
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue) 
		{
			try
			{	
				MedUsageRules theMedUsageRole = new MedUsageRules();
				return theMedUsageRole.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );
			}
		}
		/// <summary>
		/// 查询所有煎药信息
		/// </summary>
		public DataSet FindAll()
		{
			try
			{	
				MedUsageRules theSysRole = new MedUsageRules();
				return theSysRole.FindAll();			
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}
		/// <summary>
		/// 查询一条煎药信息
		/// </summary>
		public DataSet FindByMedUsage(string MedUsage)
		{
			try
			{	
				MedUsageRules theSysRole = new MedUsageRules();
				return theSysRole.FindByMedUsage(MedUsage);			
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}
		public DataSet FindByCustom( string condition)
		{
			try
			{	
				MedUsageRules theSysRole = new MedUsageRules();
				return theSysRole.FindByCustom(condition);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}


		/// <summary>
		/// 通过HERBSSELF得到相应的信息
        /// L010代码改变非煎药机煎药，之前存储为0 
        /// L003 中草药材 ，之前存储为1 
        /// L004 中成药 ，之前存储为2 
        /// L005 西药 之前存储为3 
        /// L006 中药自制制剂 之前存储为4 
        /// L007 协定处方 之前存储为5 
        /// L008 中药冲剂 之前存储为6 
        /// L009 毒麻药品 之前存储为7 
        /// L010 原煎药机煎药 之前存储为9 
        /// L011 原煎药交代 之前存储为12 
		/// </summary>
		public DataSet FindAllByHERBSSELF(int HERBSSELF,string condition)
		{
			try
			{	
				MedUsageRules theSysRole = new MedUsageRules();
				return theSysRole.FindAllByHERBSSELF(HERBSSELF,condition);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}

        /// <summary>
        /// 通过HERBSSELF得到相应的信息
        /// L010代码改变非煎药机煎药，之前存储为0 
        /// L003 中草药材 ，之前存储为1 
        /// L004 中成药 ，之前存储为2 
        /// L005 西药 之前存储为3 
        /// L006 中药自制制剂 之前存储为4 
        /// L007 协定处方 之前存储为5 
        /// L008 中药冲剂 之前存储为6 
        /// L009 毒麻药品 之前存储为7 
        /// L010 原煎药机煎药 之前存储为9 
        /// L011 原煎药交代 之前存储为12 
        /// </summary>
        public DataSet FindAllByHERBSSELF(int HERBSSELF, string condition,int stopflag)
        {
            try
            {
                MedUsageRules theSysRole = new MedUsageRules();
                return theSysRole.FindAllByHERBSSELF(HERBSSELF, condition,stopflag);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 查询所有未停用的煎药信息
		/// </summary>
		public DataSet FindAllNotStop()
		{
			try
			{	
				MedUsageRules theSysRole = new MedUsageRules();
				return theSysRole.FindAllNotStop();
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}
	}
}
