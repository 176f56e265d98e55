/*
 * Forwards pack operations to PackRules: the entity insert, update and delete, primary-key
 * lookups, pack searches by office and state or by pack number, deletion by pack number, auditing,
 * and a separate pack-data update. A new rules object is created for each call, so calls share no
 * state and need no particular order. Each method rethrows failures as LogonException, keeping the
 * original exception as its inner exception.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.ProvideService;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.ProvideService
{ 
	public class PackFacade:MarshalByRefObject
	{
		public PackFacade()
		{}
		public void insertEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.ProvideService.PackRules _rule=new BusinessRules.His.ProvideService.PackRules();
				_rule.insertEntity(entityData);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}

		}
		
		public void updateEntity(DataSet entityData)
		{
			
			try
			{
				BusinessRules.His.ProvideService.PackRules _rule=new BusinessRules.His.ProvideService.PackRules();
				_rule.updateEntity(entityData);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}
		
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.ProvideService.PackRules _rule=new BusinessRules.His.ProvideService.PackRules();
				_rule.deleteEntity(entityData);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.ProvideService.PackRules _rule=new BusinessRules.His.ProvideService.PackRules();
				return _rule.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}
		/// <summary>
		/// The compiler selects this overload when the argument is typed ArrayList, and the list is
		/// forwarded unchanged.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				BusinessRules.His.ProvideService.PackRules _rule=new BusinessRules.His.ProvideService.PackRules();
				return _rule.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}
		public DataSet FindPackInfo(string officeId,int state)
		{
			try
			{
				BusinessRules.His.ProvideService.PackRules _rule=new BusinessRules.His.ProvideService.PackRules();
				// This overload searches by office ID and an integer state, while the overload
				// below searches by pack number instead.
				return _rule.FindPackInfo(officeId,state);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}
		public DataSet FindPackInfo(string packNo)
		{
			try
			{
				BusinessRules.His.ProvideService.PackRules _rule=new BusinessRules.His.ProvideService.PackRules();
				// A call with a single string argument binds to this overload, so a pack number
				// alone selects it rather than the office and state search.
				return _rule.FindPackInfo(packNo);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}
		public void DeletePackInfo(string packNo)
		{
			
			try
			{
				BusinessRules.His.ProvideService.PackRules _rule=new BusinessRules.His.ProvideService.PackRules();
				// The delete is keyed only by the pack number, and it reports a failure only by
				// throwing.
				_rule.DeletePackInfo(packNo);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}
		public void PackAuditing(DataSet packData)
		{
			
			try
			{
				BusinessRules.His.ProvideService.PackRules _rule=new BusinessRules.His.ProvideService.PackRules();
				// Auditing receives the whole DataSet, and PackRules decides which rows it acts
				// on.
				_rule.PackAuditing(packData);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}
		public void UpdatePackData(DataSet entityData)
		{
			
			try
			{
				BusinessRules.His.ProvideService.PackRules _rule=new BusinessRules.His.ProvideService.PackRules();
				// This update path is separate from updateEntity: the DataSet goes to
				// PackRules.UpdatePackData instead of updateEntity.
				_rule.UpdatePackData(entityData);
			}
			catch(Exception ee)
			{
				throw new LogonException(ee.Message,ee);
			}
		}
	}
}
