/*
 * Gives callers the pathological-management operations through a MarshalByRefObject, and each
 * method forwards to a freshly created EPathologicalManageRules. Several names are overloaded, so
 * the static types of the extra arguments (a second DataSet or an ArrayList) choose which rules
 * method runs. One query returns an extra list through an out parameter. The class has no fields,
 * so calls share nothing. Any exception is rethrown as LogonException with the original kept as
 * InnerException.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// Summary description for EPathologicalManageFacade.
	/// </summary>
	public class EPathologicalManageFacade:MarshalByRefObject
	{
		
		/// <summary>
		/// Empty, since each method creates the rules object it uses.
		/// </summary>
		public EPathologicalManageFacade()
		{
			
		}
		#region 增删改
		/// <summary>
		/// 插入一条记录
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				EPathologicalManageRules r = new EPathologicalManageRules();
				r.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 插入病理库存数据
		/// </summary>
		public void insertEntity(DataSet epathologicalManageData,DataSet epathologicalInstorageData)
		{
			try
			{
				EPathologicalManageRules r = new EPathologicalManageRules();
				// Management data and instorage data go to the rules layer as two separate
				// DataSets in this order; swapping them at the call site would still compile,
				// because both are DataSet.
				r.insertEntity(epathologicalManageData,epathologicalInstorageData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 插入病理申请信息
		/// </summary>
		public void insertEntity(DataSet entityData,ArrayList alCaseNumber)
		{
			try
			{
				EPathologicalManageRules r = new EPathologicalManageRules();
				// The second argument's static type picks the overload: a DataSet selects the
				// instorage insert, an ArrayList selects this one, and no second argument selects
				// the plain insert.
				r.insertEntity(entityData, alCaseNumber);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// 更新一条记录
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				EPathologicalManageRules r = new EPathologicalManageRules();
				r.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// 更新一条记录
        /// </summary>
        public void updateEntity(DataSet entityData, ArrayList alCaseNumber)
        {
            try
            {
                EPathologicalManageRules r = new EPathologicalManageRules();
                // alCaseNumber is forwarded unchanged alongside the DataSet, mirroring the insert
                // overload that takes an ArrayList.
                r.updateEntity(entityData,alCaseNumber);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		
		/// <summary>
		/// 删除一个记录
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				EPathologicalManageRules r = new EPathologicalManageRules();
				r.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion
		#region 查询

		/// <summary>
		/// 根据主键查询一条记录
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				EPathologicalManageRules r = new EPathologicalManageRules();
				return r.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据主键查询一条记录
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				EPathologicalManageRules r = new EPathologicalManageRules();
				// An ArrayList argument binds here at compile time; the same list typed as object
				// binds to the single-key overload.
				return r.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  根据查询条件查询病理借阅记录信息
		/// </summary>
		/// <param name="strQueryMark">0为查询已还病理记录;1为查询未还病理记录;2为查询已阳性未还病理记录</param>
		public DataSet QueryPathologicalLoanInfo(string strQueryMark)
		{
			try
			{
				EPathologicalManageRules r = new EPathologicalManageRules();
				// strQueryMark is not checked here, so any string, including one outside the
				// documented values, goes straight to EPathologicalManageRules.
				return  r.QueryPathologicalLoanInfo(strQueryMark);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        ///  根据查询条件查询病理借阅记录信息
        /// </summary>
        /// <param name="strQueryMark">0为查询已还病理记录;1为查询未还病理记录;2为查询已阳性未还病理记录</param>
        public DataSet QueryPathologicalLoanInfo(string strQueryMark,out ArrayList repeatlist)
        {
            try
            {
                EPathologicalManageRules r = new EPathologicalManageRules();
                // repeatlist is an out parameter, so C# guarantees it is set when this method
                // returns normally; if the rules call throws, the caller gets the LogonException
                // and no value for it.
                return r.QueryPathologicalLoanInfo(strQueryMark,out repeatlist);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet LendAndReturnRecord(string iWhereSql)
        {
            try
            {
                EPathologicalManageRules r = new EPathologicalManageRules();
                // iWhereSql reaches EPathologicalManageRules unchanged, and the facade adds no
                // clause of its own.
                return r.LendAndReturnRecord(iWhereSql);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		#endregion 
	}
}
