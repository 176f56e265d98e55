/*
 * Exposes the surgery charge-register operations to callers that may sit in another application
 * domain or process. Because the class derives from MarshalByRefObject, remote callers hold a
 * proxy and each call runs where the object was created. Every public method builds a fresh
 * ChargeRegisterRules and passes its arguments through unchanged. It returns whatever that object
 * returns. Any exception is turned into a LogonException that keeps the original message and holds
 * the original exception as its inner exception. The class has no fields, so no call depends on an
 * earlier one.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Operation;

namespace BusinessFacade.His.Operation
{
	/// <summary>
	/// ChargeRegisterFacade 的摘要说明。
	/// </summary>
	public class ChargeRegisterFacade:System.MarshalByRefObject 
	{
		/// <summary>
		/// Nothing needs setting up here, because each method creates its own rules object.
		/// </summary>
		public ChargeRegisterFacade()
		{
		}    
		
		/// <summary>
		/// 增加实体
		/// </summary>
		/// <param name="entityData">实体DataSet(增加)</param>
		public void insertEntityOld(DataSet entityData)
		{
			try
			{
				// A new rules object for each call means nothing carries over between calls, not
				// even between an insert and a later find.
				ChargeRegisterRules rules = new ChargeRegisterRules();
				rules.insertEntityOld(entityData);
			}
			catch(Exception ex)
			{
				// Callers only ever see LogonException from this method, whatever failed below. A
				// handler that looks for a database or argument error must inspect InnerException,
				// since the original exception type is hidden behind the wrapper.
				throw new LogonException(ex.Message , ex);
			}	
		}

		public void insertEntity(DataSet entityData ,string OperationID )
		{
			try
			{
				ChargeRegisterRules rules = new ChargeRegisterRules();
				// OperationID travels beside the DataSet in the same call, so the rules layer
				// receives both together.
				rules.insertEntity(entityData,OperationID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}
		/// <summary>
		/// 更新表
		/// </summary>
		/// <param name="entityData">更新内容(Entity构成的DataSet)</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				ChargeRegisterRules rules = new ChargeRegisterRules();
				rules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}

		/// <summary>
		/// 删除记录
		/// </summary>
		/// <param name="entityData">删除内容(Entity构成的DataSet)</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				ChargeRegisterRules rules = new ChargeRegisterRules();
				rules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}

		/// <summary>
		/// 删除记录
		/// </summary>
		/// <param name="strOPERATIONNO">手术编号</param>
		/// <param name="strOPERATEDTIME">操作时间</param>
		public void deleteEntityOld( string strOPERATIONNO , DateTime strOPERATEDTIME)
		{
			try
			{
				ChargeRegisterRules rules = new ChargeRegisterRules();
				// Rows are chosen by the pair of surgery number and operated time, not by a
				// DataSet, so the DateTime passed in must match the stored value that the rules
				// layer compares against.
				rules.deleteEntityOld(strOPERATIONNO,strOPERATEDTIME);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}


		/// <summary>
		/// 根据ID查询指定的记录
		/// </summary>
		/// <param name="strKeyValue">主键ID</param>
		/// <returns>DataSet</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				ChargeRegisterRules rules = new ChargeRegisterRules();
				// This overload takes a single key as object. A list of keys goes to the ArrayList
				// overload below, and the compiler picks between the two from the argument's
				// static type.
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}
		
		/// <summary>
		/// 根据多个主键ID查询指定的记录
		/// </summary>
		/// <param name="KeyValue">主键ID</param>
		/// <returns>DataSet</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				ChargeRegisterRules rules = new ChargeRegisterRules();
				// The whole list is handed over in one call, so an empty list reaches the rules
				// layer as it is.
				return rules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}
		

		/// <summary>
		/// 查询全部未审核记录
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet FindAllNoCheck( string strOPERATIONNO)
		{
			try
			{
				ChargeRegisterRules rules = new ChargeRegisterRules();
				// strOPERATIONNO is forwarded without any check, so null or an empty string
				// reaches the rules layer unchanged.
				return rules.FindAllNoCheck( strOPERATIONNO );
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}

		/// <summary>
		/// 查询全部直接费用记录
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet FindONENOTE( string strOPERATIONNO ,DateTime strOPERATEDTIME)
		{
			try
			{
				ChargeRegisterRules rules = new ChargeRegisterRules();
				// The surgery number and time are passed in the same order the method receives
				// them.
				return rules.FindONENOTE(strOPERATIONNO , strOPERATEDTIME);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}

		/// <summary>
		/// 查询手术编号的记录
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet FindAllByOperationNo( string OperationNo , int check  )
		{
			try
			{
				ChargeRegisterRules rules = new ChargeRegisterRules();
				// check is passed as a raw int with no range test here. Its allowed values are
				// decided by the rules layer.
				return rules.FindAllByOperationNo( OperationNo , check );
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}

		/// <summary>
		/// 查询不属于研究种子的药品;
		/// </summary>
		public DataSet GetAllNoSeedLeechdom(string inhisid , DateTime startDate , DateTime endDate)
		{
			try
			{
				ChargeRegisterRules rules = new ChargeRegisterRules();
				// The two dates are forwarded as given. Swapping startDate and endDate still
				// compiles, so callers must keep their order.
				return rules.GetAllNoSeedLeechdom( inhisid ,startDate ,endDate );
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}

		/// <summary>
		/// 删除不属于研究种子的药品;
		/// </summary>
		public int DeleteNoSeedLeechdom( string mxzh ,string ypbm ,string zyh ,string brh ,string sfsx)
		{
			try
			{
				ChargeRegisterRules rules = new ChargeRegisterRules();
				// The int returned by the rules layer comes back unchanged; the facade does not
				// interpret it.
				return rules.DeleteNoSeedLeechdom( mxzh ,ypbm ,zyh ,brh ,sfsx );
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}

		/// <summary>
		/// 依据病人住院号查询药品记录;
		/// </summary>
		public DataSet GetAllByInHosIdAndDate( string fylb ,string zxks,string inhisid , DateTime startDate , DateTime endDate)
		{
			try
			{
				ChargeRegisterRules rules = new ChargeRegisterRules();
				// The five arguments keep their order: fylb, zxks, inhisid, then the two dates.
				// Since the first three are all strings, the compiler will not catch a mix-up
				// among them.
				return rules.GetAllByInHosIdAndDate( fylb ,zxks , inhisid ,startDate ,endDate );
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}
	}
}
