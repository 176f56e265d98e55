/*
 * Gives disinfection-register data an entry point that derives from MarshalByRefObject, so callers
 * in another application domain use it by reference through a proxy. Each method creates a new
 * DisinfectRegisterRules and forwards its DataSet, key or key list unchanged. Nothing is stored
 * between calls, and any exception from the rules class is rethrown as LogonException carrying the
 * original message and exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessFacade.His.Operation;
using BusinessRules.His.Operation;
using EntityData.His.Operation;
namespace BusinessFacade.His.Operation
{
	/// <summary>
	/// Summary description for DisinfectRegisterFacade.
	/// </summary>
	public class DisinfectRegisterFacade : MarshalByRefObject
	{       
		/// <summary>
		/// The object holds no state to set up, since every method builds its own rules instance.
		/// </summary>
		public DisinfectRegisterFacade()
		{
		}
	
		/// <summary>
		/// 新增一条DisinfectRegister记录。
		/// </summary>
		public void insertEntity( DataSet entityData) 
		{
			// The concrete rules class is used directly here, with no interface in between, so the
			// type is fixed at compile time.
			try
			{
				DisinfectRegisterRules rules= new DisinfectRegisterRules();
				rules.insertEntity(entityData);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
         /// <summary>
		/// 新增一条DisinfectRegister记录。
		/// </summary>
		public void insertEntity( DataSet disinfectRegisterData,DataSet disinfectUnitData ) 
		{
			// Both DataSets go to one rules call, so how register rows relate to unit rows is
			// settled there and not by the facade.
			try
			{
				DisinfectRegisterRules rules = new DisinfectRegisterRules();
				rules.insertEntity(disinfectRegisterData,disinfectUnitData);  
			} 
			catch (Exception ex)
			{
			  throw new LogonException(ex.Message,ex); 
			}
		}	
		/// <summary>
		/// 修改指定的DisinfectRegister记录。
		/// </summary>
		public void updateEntity( DataSet entityData)
		{
			// Single-DataSet update, forwarded as received.
			try
			{
				DisinfectRegisterRules rules = new DisinfectRegisterRules();
				rules.updateEntity(entityData);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
         /// <summary>
		/// 修改指定的DisinfectRegister记录。
		/// </summary>
		public void updateEntity( DataSet disinfectRegisterData,DataSet disinfectUnitData)
		{
			// Two-set update mirroring the two-set insert above.
			try
			{
				DisinfectRegisterRules rules = new DisinfectRegisterRules();
				rules.updateEntity(disinfectRegisterData,disinfectUnitData);  
			} 
			catch (Exception ex)
			{
			  throw new LogonException(ex.Message,ex); 
			}
		}
		
		/// <summary>
		/// 删除指定的DisinfectRegister记录。
		/// </summary>
		public void deleteEntity (DataSet entityData) 
		{
			// Delete takes the whole DataSet and not a key; which rows it affects is up to the
			// rules class.
			try
			{
				DisinfectRegisterRules rules= new DisinfectRegisterRules();
				rules.deleteEntity(entityData);  
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		/// <summary>
		/// 根据主健查询DisinfectRegister的记录指定记录。
		/// </summary>
		public DataSet FindByPrimaryKey (object strKeyValue) 
		{
			// The key is typed object and passed through as is, so the type it must have is set by
			// the rules class.
			try
			{
				DisinfectRegisterRules rules= new DisinfectRegisterRules();
				return rules.FindByPrimaryKey(strKeyValue);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}		
       
		/// <summary>
		/// 根据主健查询DisinfectRegister中的符合条件的记录。
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue) 
		{
			// The ArrayList overload forwards several key values in a single call.
			try
			{
				DisinfectRegisterRules rules= new DisinfectRegisterRules();
				return rules.FindByPrimaryKey(KeyValue);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
        
		/// <summary>
		/// 查询DisinfectRegister表中所有记录。
		/// </summary>
		public DataSet FindAll () 
		{
			// Returns every register row as the rules class supplies it.
			try
			{
				DisinfectRegisterRules rules= new DisinfectRegisterRules();
				return rules.FindAll();
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
           
		/// <summary>
		/// 查询DisinfectRegister表中消毒单主键最大值
		/// </summary>
		public string FindMaxDisinfectNO() 
		{
			// The maximum disinfect number comes back as a string; its format and the value for an
			// empty table are decided by the rules class.
			try
			{
				DisinfectRegisterRules rules = new DisinfectRegisterRules();
				return rules.FindMaxDisinfectNO();
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}  
   		
	}
}
