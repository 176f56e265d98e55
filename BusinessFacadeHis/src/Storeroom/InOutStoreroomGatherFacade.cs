/*
 * Exposes stock in/out summary operations to remote callers: saving, updating and deleting summary
 * data sets, lookups by key, reading the last gather time and the gather time spans of an office,
 * and building detail and print tables. Every method creates its own InOutStoreroomGatherRules, so
 * the facade keeps no state between calls and the order of calls is left to the caller. The detail
 * queries also ask CommonFacade for the server's current time and pass it along, so the server
 * clock is used rather than the client's. Failures are rethrown as LogonException built from the
 * original error, except in GetLastGatherTime, which has no handler.
 */
using System;
using System.Data;
using System.Collections;
using BusinessFacade.His.Common;
using BusinessRules.His.Storeroom; 

using Sylatro.ExceptionManagement;
using BusinessFacade.His.Storeroom;

namespace BusinessFacade.His.Storeroom
{
	public class InOutStoreroomGatherFacade : MarshalByRefObject
	{
		public InOutStoreroomGatherFacade()
		{
		}
		#region  insert记录方法
		/// <summary>
		/// 保存单个数据对象-Attr的实例
		/// </summary>
		/// <param name="entityData">数据对象-Attr的实例</param>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				InOutStoreroomGatherRules rules = new InOutStoreroomGatherRules();
				// The DataSet goes to the rules unchanged; which tables and rows it must hold is
				// decided there, and nothing is returned, so success shows only as the absence of
				// an exception.
				rules.insertEntity(entityData);
			}
			catch(Exception error)
			{
                // Exception is caught as the base type, so every failure, even one that is already
                // a LogonException, is wrapped once more with the same message.
                throw new LogonException(error.Message, error);
			}
		}
		#endregion

		#region  update 记录方法
		/// <summary>
		/// 保存单个数据对象-Attr的实例
		/// </summary>
		/// <param name="entityData">数据对象-Attr的实例</param>
		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				InOutStoreroomGatherRules rules = new InOutStoreroomGatherRules();
				// Same pass-through shape as insertEntity; the whole DataSet is handed over for
				// update.
				rules.updateEntity(entityData);
			}
			catch(Exception error)
			{
                throw new LogonException(error.Message, error);
			}
		}
        #endregion

        #region 删除记录方法
        /// <param name="entityData">数据对象-Attr的实例</param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
          // A DataSet argument selects this overload; deleteEntity(string, DateTime) further down
          // deletes by office and time and returns an int instead.
          try
          {
            InOutStoreroomGatherRules rules = new InOutStoreroomGatherRules();
            rules.deleteEntity(entityData);
          }
          catch(Exception error)
          {
            throw new LogonException(error.Message, error);
          }
        }
		#endregion

		#region  选择查询记录方法
		/// <summary>
		/// 根据主键查询符合条件的记录集
		/// </summary>
		/// <param name="strKeyValue">条件表达式</param>
		/// <returns>返回记录集</returns>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				// Any argument whose static type is object binds here, including an ArrayList held
				// in an object variable; an expression typed ArrayList binds to the overload
				// below.
				InOutStoreroomGatherRules rules = new InOutStoreroomGatherRules();
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception error)
			{
                throw new LogonException(error.Message, error);
			}
		}

		/// <summary>
		/// 根据主键查询符合条件的记录集
		/// </summary>
		/// <param name="KeyValue">表匹配字段和数据值数组</param>
		/// <returns>返回记录集</returns>
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				InOutStoreroomGatherRules rules = new InOutStoreroomGatherRules();
				// Chosen for arguments typed ArrayList; the list goes to the matching rules
				// overload unchanged.
				return rules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception error)
			{
                throw new LogonException(error.Message, error);
			}
		}

    /// <summary>
    /// 得到小库房上次汇总时间
    /// </summary>
    /// <returns></returns>
    public DateTime GetLastGatherTime(string OfficeID)
    {
      // No try/catch here: a failure in the rules call, in CommonFacade or in the cast below
      // escapes as its own exception type, not as LogonException.
      InOutStoreroomGatherRules rules = new InOutStoreroomGatherRules();
      object LastGatherTime = rules.GetLastGatherTime(OfficeID);
      // A database NULL comes back as DBNull and is replaced by the server's current time; for
      // example, a DBNull result at server time 10:00 makes this method return 10:00.
      if (LastGatherTime is DBNull)
      {
        LastGatherTime = new CommonFacade().GetServerDateTime();
      }
      // Anything other than a boxed DateTime at this point, a null reference included, makes this
      // unboxing cast throw.
      return (System.DateTime)LastGatherTime;
    }

    /// <summary>
    /// 获取指定科室汇总时间段数据
    /// </summary>
    /// <param name="OfficeID"></param>
    /// <returns></returns>
    public DataSet GetGatherTimeSpan(string OfficeID)
    {
      try
      {
        InOutStoreroomGatherRules rules = new InOutStoreroomGatherRules();
        // The office ID is forwarded as is and the rules' DataSet is returned untouched.
        return rules.GetGatherTimeSpan(OfficeID);
      }
      catch (Exception error)
      {
        throw new LogonException(error.Message, error);
      }
      finally
      {
      }
    }
    /// <summary>
    /// 查询出入库汇总明细表
    /// </summary>
    /// <returns></returns>
    public DataSet GetDetailData(string OfficeID, DateTime StartTime, DateTime EndTime, string OperatorID)
    {
      try
      {
        // The server time is read while the arguments of the rules call are evaluated, left to
        // right, so it is fetched once per call and after the rules object exists.
        CommonFacade comm = new CommonFacade();
        InOutStoreroomGatherRules rules = new InOutStoreroomGatherRules();
        return rules.GetDetailData(OfficeID, StartTime, EndTime, OperatorID, comm.GetServerDateTime(), false);
      }
      catch (Exception error)
      {
        throw new LogonException(error.Message, error);
      }
      finally
      {
      }
    }
    /// <summary>
    /// 查询材料出入库汇总明细表
    /// </summary>
    /// <returns></returns>
    public DataSet GetMaterialDetailData(string OfficeID, DateTime StartTime, DateTime EndTime, string OperatorID)
    {
        try
        {
            CommonFacade comm = new CommonFacade();
            InOutStoreroomGatherRules rules = new InOutStoreroomGatherRules();
            return rules.GetDetailData(OfficeID, StartTime, EndTime, OperatorID, comm.GetServerDateTime(), false);
        }
        catch (Exception error)
        {
            throw new LogonException(error.Message, error);
        }
        finally
        {
        }
    }
    //获取材料月结分类
    public DataSet GetMaterialDetailDataFull(string OfficeID, DateTime StartTime, DateTime EndTime, string OperatorID)
    {
        try
        {
            CommonFacade comm = new CommonFacade();
            InOutStoreroomGatherRules rules = new InOutStoreroomGatherRules();
            // Calls the rules' GetDetailDataFull variant with the same five leading arguments as
            // the detail query and false as the final flag.
            return rules.GetDetailDataFull(OfficeID, StartTime, EndTime, OperatorID, comm.GetServerDateTime(), false);
        }
        catch (Exception error)
        {
            throw new LogonException(error.Message, error);
        }
        finally
        {
        }
    }

    /// <summary>
    /// 查询出入库汇总明细表详情数据
    /// </summary>
    /// <returns></returns>
    public DataSet GetDetailDataInfo(string OfficeID, DateTime StartTime, DateTime EndTime, string OperatorID)
    {
      try
      {
        CommonFacade comm = new CommonFacade();
        InOutStoreroomGatherRules rules = new InOutStoreroomGatherRules();
        // Unlike the detail queries above, this rules call takes no trailing flag; the server time
        // is its last argument.
        return rules.GetDetailDataInfo(OfficeID, StartTime, EndTime, OperatorID, comm.GetServerDateTime());
      }
      catch (Exception error)
      {
        throw new LogonException(error.Message, error);
      }
      finally
      {
      }
    }

    /// <summary>
    /// 查询出入库汇总表
    /// </summary>
    /// <param name="StoreRoomID"></param>
    /// <returns></returns>
    public DataTable GetPrintDataTable(string StoreRoomID, DateTime EndTime)
    {
      try
      {
        InOutStoreroomGatherRules rules = new InOutStoreroomGatherRules();
        // Two steps on one rules instance: first fetch the raw DataSet for the storeroom up to
        // EndTime, then reshape it into one DataTable. The same false flag is given to both steps,
        // and the fixed label "药库" to the second.
        DataSet ds = rules.GetPrintDataTable(StoreRoomID, EndTime, false);
        return rules.GetPrintDataTable(ds, false, "药库");
      }
      catch (Exception error)
      {
        throw new LogonException(error.Message, error);
      }
      finally
      {
      }
    }

    /// <summary>
    /// 查询材料出入库汇总表
    /// </summary>
    /// <param name="StoreRoomID"></param>
    /// <returns></returns>
    public DataTable GetPrintMaterialDataTable(string StoreRoomID, DateTime EndTime)
    {
        try
        {
            InOutStoreroomGatherRules rules = new InOutStoreroomGatherRules();
            // Same two-step path as GetPrintDataTable(string, DateTime), but with the flag true at
            // both steps.
            DataSet ds = rules.GetPrintDataTable(StoreRoomID, EndTime, true);
            return rules.GetPrintDataTable(ds, true, "药库");
        }
        catch (Exception error)
        {
            throw new LogonException(error.Message, error);
        }
        finally
        {
        }
    }
    /// <summary>
    /// 根据数据集获取出入库汇总表
    /// </summary>
    /// <param name="ds"></param>
    /// <returns></returns>
    public DataTable GetPrintDataTable(DataSet ds, bool MaterialFlag)
    {
      try
      {
        InOutStoreroomGatherRules rules = new InOutStoreroomGatherRules();
        // Lets a caller who already holds the DataSet from the first step run only the reshaping
        // step, with its own flag and the same fixed label.
        return rules.GetPrintDataTable(ds, MaterialFlag, "药库");
      }
      catch (Exception error)
      {
        throw new LogonException(error.Message, error);
      }
      finally
      {
      }
    }
    /// <summary>
    /// 删除指定科室、指定时间点之前的数据
    /// </summary>
    /// <param name="StoreRoomID"></param>
    /// <param name="EndTime"></param>
    /// <returns></returns>
    public int deleteEntity(string StoreRoomID, DateTime EndTime)
    {
      try
      {
        InOutStoreroomGatherRules rules = new InOutStoreroomGatherRules();
        // Returns the rules' integer result unchanged; a string and a DateTime select this
        // overload, a DataSet selects the void one above.
        return rules.deleteEntity(StoreRoomID, EndTime);
      }
      catch (Exception error)
      {
        throw new LogonException(error.Message, error);
      }
      finally
      {
      }
    }
    public DataSet GeMaterailtDetailDataInfo(string OfficeID, DateTime StartTime, DateTime EndTime, string OperatorID)
    {
      try
      {
        CommonFacade comm = new CommonFacade();
        InOutStoreroomGatherRules rules = new InOutStoreroomGatherRules();
        // Follows the GetDetailDataInfo pattern but calls the rules method of the same name as
        // this one, again with the server time as the last argument.
        return rules.GeMaterailtDetailDataInfo(OfficeID, StartTime, EndTime, OperatorID, comm.GetServerDateTime());
      }
      catch (Exception error)
      {
        throw new LogonException(error.Message, error);
      }
      finally
      {
      }
    }

		    /// <summary>
			/// 查询库存汇总信息
			/// </summary>
			/// <param name="StoreRoomID">药库药房ID</param>
			/// <param name="EndTime">截止时间</param>
			/// <returns>DataSet</returns>
			public DataSet GetInOutStoreroomInfo(string StoreRoomID,DateTime EndTime)
			{
				try
				{
					InOutStoreroomGatherRules rules = new InOutStoreroomGatherRules();
					// Uses the two-argument rules overload of GetPrintDataTable and returns its
					// DataSet directly, without the DataTable reshaping step used by the print
					// methods above.
					return rules.GetPrintDataTable(StoreRoomID, EndTime);
				}
				catch(Exception error)
				{
					throw new LogonException(error.Message,error);
				}
			}


            /// <summary>
            /// 查询库存汇总信息
            /// </summary>
            /// <param name="StoreRoomID">药库药房ID</param>
            /// <param name="EndTime">截止时间</param>
            /// <returns>DataSet</returns>
            public DataSet GetPrintDataTableinfor(string StoreRoomID, DateTime EndTime)
            {
                try
                {
                    InOutStoreroomGatherRules rules = new InOutStoreroomGatherRules();
                    // Forwards to the rules' GetPrintDataTableinfor; the DataSet comes back
                    // without reshaping.
                    return rules.GetPrintDataTableinfor(StoreRoomID, EndTime);
                }
                catch (Exception error)
                {
                    throw new LogonException(error.Message, error);
                }
            }
		#endregion
	}
}
