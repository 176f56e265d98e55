/*
 * Forwards DataSet insert, update, delete and query calls to YBBZInfoRules. Some overloads narrow
 * the work by a medicare type number, or by a key plus a medicare type string. Each method creates
 * a new rules object, passes its arguments through unchanged and returns the result, so no state
 * or call order is kept here. Any failure is rethrown as a LogonException that holds the original
 * message and exception.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.Medicare;
namespace BusinessFacade.His.Medicare
{
	public class YBBZInfoFacade:MarshalByRefObject 
	{
		public YBBZInfoFacade()
		{
		}
		public void insertEntity( DataSet entityData)
		{
			try
			{
				YBBZInfoRules Rules  = new YBBZInfoRules();
				Rules.insertEntity(entityData);
			}
			catch( Exception e )
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		public void updateEntity( DataSet entityData)
		{
			try
			{
				YBBZInfoRules Rules  = new YBBZInfoRules();
				Rules.updateEntity(entityData);
			}
			catch( Exception e )
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		public void deleteEntity( DataSet entityData)
		{
			try
			{
				YBBZInfoRules Rules = new YBBZInfoRules();
				Rules.deleteEntity( entityData );
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException( e.Message , e );
			}
		}
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{ 
				YBBZInfoRules Rules = new YBBZInfoRules();
				return Rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{ 
				YBBZInfoRules Rules = new YBBZInfoRules();
				return Rules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		public DataSet FindAll()
		{
			try
			{
				// FindAll() and FindAll(int) are separate overloads, and passing an int argument
				// selects the second one.
				YBBZInfoRules Rules = new YBBZInfoRules(); 
				return Rules.FindAll();
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		//上传前删除数据
		public void deleteEntity()
		{
			try
			{
				YBBZInfoRules Rules  = new YBBZInfoRules();
				// This overload takes no arguments, so the rules alone decide which rows are
				// removed, and callers cannot narrow the delete from here.
				Rules.deleteEntity();
			}
			catch( Exception e )
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		//返回医保编制查询，判断是否建档
		public DataSet FindAll(int medicateType)
		{
			try
			{
				YBBZInfoRules Rules = new YBBZInfoRules(); 
				// The medicare type is an int here and in deleteEntity(int), but FindByPrimaryKey
				// below takes it as a string. Callers must convert the value to match each
				// overload.
				return Rules.FindAll(medicateType);
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		public void deleteEntity(int medicateType)
		{ 
			try
			{
				YBBZInfoRules Rules = new YBBZInfoRules(); 
				// Unlike the parameterless deleteEntity, this one passes the type number on, so
				// the rules receive a value to limit the delete by.
				Rules.deleteEntity(medicateType);
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
        public DataSet FindByPrimaryKey(string strKeyValue,string medicareType)
        {
            try
            {
                YBBZInfoRules Rules = new YBBZInfoRules();
                // Both strings go to the rules unchanged. The facade does not check whether the
                // key or the type is null or empty.
                return Rules.FindByPrimaryKey(strKeyValue, medicareType);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
	}
}
