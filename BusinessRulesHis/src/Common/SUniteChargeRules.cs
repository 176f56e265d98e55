/*
 * Business-rule layer over SUniteChargeDAO for unit and combination charge records. Each public
 * method gets a fresh IDataAccess from DataAccessFactory, opens it, builds a SUniteChargeDAO on it
 * and closes it in finally, so no connection or state is shared between calls. Write methods run
 * the DAO call inside a SingleTransaction that is committed on success and rolled back on any
 * exception. Two write paths rewrite UNITECODE and UNITEORDER on the rows before the DAO sees
 * them, and the two GetDrugAndMedord overloads recompute prices on the rows they read. Failures
 * are rethrown, mostly as LogonException carrying the original message and inner exception, though
 * some methods use plain Exception instead.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
using System.Collections;

namespace BusinessRules.His.Common
{
	/// <summary>
	/// 单位、组合处理
	/// </summary>
    public class SUniteChargeRules
    {
        /// <summary>
        /// Holds no fields; every method acquires and releases its own connection, so an instance
        /// can be reused freely.
        /// </summary>
        public SUniteChargeRules()
        {
        }

		#region 方法

		#region 新增
		/// <summary>
		/// 新增一条记录
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
			// Open runs before the try, so a failure to open escapes unwrapped, with no rollback
			// and no Close.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction stran = new SingleTransaction(dataAccess);
			//开始事务
			stran.Begin();
			try
			{
				SUniteChargeDAO sUniteChargeDAO = new SUniteChargeDAO(dataAccess);
				// The serial number is read inside the same transaction as the insert, and every
				// Added row in this call receives it, so one call creates exactly one combination
				// code.
				string maxid = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(dataAccess, "S_UNITE_CHARGE");
				// PadLeft only adds zeros on the left, for example "42" becomes "000042"; a value
				// already six or more characters long is left unchanged.
				maxid = maxid.PadLeft(6,'0');  //补足位数6
				// Counts Added rows only, so UNITEORDER runs 1, 2, 3 in table order among new
				// rows; for rows [Added, Unchanged, Added] the two new rows get 1 and 2.
				int iOption = 0;
				for(int i = 0; i < entityData.Tables[0].Rows.Count; i++)
				{
					// Rows in any other state are neither checked nor renumbered and reach the DAO
					// exactly as the caller left them.
					if(entityData.Tables[0].Rows[i].RowState.Equals(DataRowState.Added))
					{
						// Row i is compared with every later row that is not deleted, not only with
						// other Added rows. The check runs before UNITECODE is overwritten, so it
						// compares the codes as they arrived.
						for(int j = i+1; j < entityData.Tables[0].Rows.Count; j++)
						{
							// Reading a column of a Deleted row through the default version throws
							// DeletedRowInaccessibleException, so such rows must be skipped before
							// any field access.
							if(entityData.Tables[0].Rows[j].RowState == DataRowState.Deleted)
							{
								continue;
							}
							// Values are compared after ToString().Trim(), so "A " equals "A" and
							// two DBNull values both become empty strings and match; the
							// comparison is case-sensitive.
							if(entityData.Tables[0].Rows[i]["CODEID"].ToString().Trim().Equals(entityData.Tables[0].Rows[j]["CODEID"].ToString().Trim())
								&& entityData.Tables[0].Rows[i]["UNITECODE"].ToString().Trim().Equals(entityData.Tables[0].Rows[j]["UNITECODE"].ToString().Trim())
								&& entityData.Tables[0].Rows[i]["SUMMARYID"].ToString().Trim().Equals(entityData.Tables[0].Rows[j]["SUMMARYID"].ToString().Trim()))
							{
								// Thrown inside the try, so it is caught below, the transaction is
								// rolled back and the message reaches the caller wrapped in
								// LogonException; the DAO insert has not run yet.
								throw new Exception("有重复数据,请确认!");
							}
						}
						iOption = iOption + 1;
						// The duplicate loop only looks at later rows, so overwriting row i's code
						// here cannot affect any comparison still to come.
						entityData.Tables[0].Rows[i]["UNITECODE"] = maxid;
						entityData.Tables[0].Rows[i]["UNITEORDER"] = iOption;
					}
				}
				// The whole DataSet is passed, including rows that were not renumbered; how rows
				// in each state are written is up to the DAO.
				sUniteChargeDAO.insertEntity(entityData);
				//提交事务
				stran.Commit();
			}
			#region 异常处理
			catch (Exception e)
			{
				// Rollback comes before the rethrow so the serial-number read and any partial
				// insert are undone together.
				stran.Rollback();//回滚
				throw new LogonException(e.Message,e);
			}
			#endregion
			#region finally
			finally 
			{
				// Runs after either Commit or Rollback, so the connection is released on every
				// path once it has been opened.
				dataAccess.Close();
			}
			#endregion
		}
		#endregion

		#region 保存旧数据
		/// <summary>
		/// 新增旧记录
		/// </summary>
		/// <param name="entityData"></param>
		public void insertOldEntity(DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction stran = new SingleTransaction(dataAccess);
			//开始事务
			stran.Begin();
			try
			{
				SUniteChargeDAO sUniteChargeDAO = new SUniteChargeDAO(dataAccess);
				// Rows are saved exactly as supplied: no new serial number, no duplicate check and
				// no renumbering, so the caller must already have set UNITECODE and UNITEORDER.
				sUniteChargeDAO.insertEntity(entityData);
				//提交事务
				stran.Commit();
			}
			#region 异常处理
			catch (Exception e)
			{
				stran.Rollback();//回滚
				throw new LogonException(e.Message,e);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}
		#endregion
		#region 修改
		/// <summary>
		/// 修改一条记录
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction stran = new SingleTransaction(dataAccess);

			//开始事务
			stran.Begin();
			try
			{
				SUniteChargeDAO sUniteChargeDAO = new SUniteChargeDAO(dataAccess);
				// Unlike insertEntity, every non-deleted row is renumbered regardless of its
				// state, so the saved order always runs 1..n over the remaining rows.
				int iOption = 0;
				foreach(DataRow dr in entityData.Tables[0].Rows)
				{
					//如果是删除，跳过
					if (dr.RowState == DataRowState.Deleted  )
					{
						// Deleted rows can't be written to and must not take a position in the
						// sequence.
						continue;
					}
					iOption ++;
					// Setting a column on an Unchanged row marks it Modified, so every surviving
					// row is sent as a change; for rows [Unchanged, Deleted, Added, Modified] the
					// orders become 1, skipped, 2, 3.
					dr["UNITEORDER"] = iOption;
				}
				sUniteChargeDAO.updateEntity(entityData);
				//提交事务
				stran.Commit();
			}
			#region 异常处理
			catch (Exception e)
			{
				stran.Rollback();//回滚
				throw new LogonException(e.Message,e);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}
		#endregion

		#region 删除
		/// <summary>
		/// 删除一条记录
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction stran = new SingleTransaction(dataAccess);
			//开始事务
			stran.Begin();
			try
			{
				SUniteChargeDAO sUniteChargeDAO = new SUniteChargeDAO(dataAccess);
				// Whatever rows the DAO removes, the transaction makes the deletion
				// all-or-nothing.
				sUniteChargeDAO.deleteEntity(entityData);
				//提交事务
				stran.Commit();
			}
			#region 异常处理
			catch (Exception e)
			{
				stran.Rollback();//回滚

				throw new LogonException(e.Message,e);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}
		#endregion

		#region 查询
		/// <summary>
		/// 查询特定主键的数据
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>符合条件的数据</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			// Read-only, so no transaction is opened; the finally block still closes the
			// connection after the return value is computed, and the returned DataSet is
			// disconnected and stays usable.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SUniteChargeDAO sUniteChargeDAO = new SUniteChargeDAO(dataAccess);
				return sUniteChargeDAO.FindByPrimaryKey(strKeyValue);
			}
			#region 异常处理
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}

		/// <summary>
		/// 查询特定主键的数据
		/// </summary>
		/// <param name="KeyValue">参数列表</param>
		/// <returns>符合条件的数据</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			// Same as the single-key overload, but passes the whole list of key values to the DAO.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SUniteChargeDAO sUniteChargeDAO = new SUniteChargeDAO(dataAccess);
				return sUniteChargeDAO.FindByPrimaryKey(KeyValue);
			}
			#region 异常处理
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}

		/// <summary>
		/// 单位/组合查询
		/// </summary>
		/// <returns>符合条件的数据</returns>
		public DataSet FindUniteChargeAll()
		{
			// Pass-through read; any DAO failure is rewrapped as LogonException with the original
			// as inner exception.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SUniteChargeDAO sUniteChargeDAO = new SUniteChargeDAO(dataAccess);
				return sUniteChargeDAO.FindUniteChargeAll();
			}
			#region 异常处理
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}

		/// <summary>
		/// 取出所有数据项
		/// </summary>
		/// <returns>数据项的数据视图</returns>
		public DataSet FindAll()
		{
			// Pass-through read of all rows with the same open, query, close pattern.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SUniteChargeDAO sUniteChargeDAO = new SUniteChargeDAO(dataAccess);
				return sUniteChargeDAO.FindAll() ;
			}
			#region 异常处理
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}
		/// <summary>
		/// 按单位、组合编码查询数据
		/// </summary>
		/// <param name="UnitCode">单位、组合简码</param>
		/// <returns>用药数据视图</returns>
		public DataSet FindUnitCode(string UnitCode)
		{
			// The code string is handed to the DAO unchanged; no trimming or null check happens
			// here.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SUniteChargeDAO sUniteChargeDAO = new SUniteChargeDAO(dataAccess);
				return sUniteChargeDAO.FindUnitCode(UnitCode);
			}
			#region 异常处理
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}
		#endregion

		#endregion
		#region 其他方法
		/// <summary>
		/// Unlike most methods here, failures are rethrown as a plain Exception carrying only the
		/// message, without the inner exception.
		/// </summary>
		public DataSet FindAll(string ower)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SUniteChargeDAO sUniteChargeDAO = new SUniteChargeDAO(dataAccess);
				return sUniteChargeDAO.FindAll(ower) ;
			}
			#region 异常处理
			catch(Exception e)
			{
				throw new Exception(e.Message);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}
		/// <summary>
		/// 获取用户可使用的常用组合的个数
		/// </summary>
		/// <param name="usingSubSys">使用项目</param>
		/// <param name="strOperatorID">操作员ID</param>
		/// <returns>数据视图</returns>
		public DataSet GetDistinctUniteCodeByOperatorID(string usingSubSys,string strOperatorID,string recipeType)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SUniteChargeDAO dao = new SUniteChargeDAO(dataAccess);
                // Routing by recipe type: 化验 maps to 5 and 治疗 to 7 before calling the Huli DAO
                // method.
                if(recipeType=="治疗"||recipeType=="化验"||recipeType=="治疗")
				{
					return dao.GetDistinctUniteCodeByOperatorIDHuli(usingSubSys,strOperatorID,recipeType=="化验"?5:recipeType=="治疗"?7:4);
				}
				else if(recipeType=="检查")
				{
					// 检查 passes the comma-separated string "7,4" to a different DAO method rather
					// than a single number.
					return dao.GetDistinctUniteCodeByOperatorrecipeType(usingSubSys,strOperatorID,"7,4");//肺功能与检查开单方式一致
				}
				else
				{
					// Any other recipe type, null included, goes to the DAO unchanged; == on
					// strings does not throw on null.
					return dao.GetDistinctUniteCodeByOperatorID(usingSubSys,strOperatorID,recipeType);
				}
			}
			#region 异常处理
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}

		/// <summary>
		/// 按单位组合编码查询使用项目以及操作员ID
		/// </summary>
		/// <param name="strCode">单位组合编码</param>
		/// <param name="usingSubSys">用药项目</param>
		/// <param name="strOperatorID">操作员ID</param>
		/// <returns>数据视图</returns>
		public DataSet GetDistinctUniteCode(string strCode,string usingSubSys,string strOperatorID,string recipeType)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SUniteChargeDAO dao = new SUniteChargeDAO(dataAccess);
				// Same lookup as the three-argument overload below, with the recipe type passed
				// through as given.
				return dao.GetDistinctUniteCode(strCode,usingSubSys,strOperatorID,recipeType);
			}
			#region 异常处理
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}

		/// <summary>
		/// 按使用项目查询单位组合信息
		/// </summary>
		/// <param name="usingSubSys">使用项目</param>
		/// <returns>数据视图</returns>
		public DataSet GetUnionInfo(string usingSubSys)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SUniteChargeDAO dao = new SUniteChargeDAO(dataAccess);
				// Single-argument overload; the two-argument GetUnionInfo further down also
				// filters by combination code.
				return dao.GetUnionInfo(usingSubSys);
			}
			#region 异常处理
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}

		/// <summary>
		/// 按使用项目查询药品以及检查化验信息
		/// </summary>
		/// <param name="usingSubSys">使用项目</param>
		/// <returns>数据视图</returns>
		public DataSet GetDrugAndMedord(string usingSubSys)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				DataSet ds = new DataSet();
				SUniteChargeDAO dao = new SUniteChargeDAO(dataAccess);
				// One MedordMainRules instance is created per call and reused for every row that
				// needs a price.
				MedordMainRules rules = new MedordMainRules();
				ds = dao.GetDrugAndMedord(usingSubSys);
				// Only rows whose UNITETYPE is 检查化验 or 护理项目 are re-priced; other rows keep the
				// DAO's UNITPRICE and CHARGE.
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					if (dr["UNITETYPE"].ToString() == "检查化验" || dr["UNITETYPE"].ToString() == "护理项目")
					{
						dr["UNITPRICE"] = rules.FindMedordAndUnitprice(dr["ITEMID"].ToString());
						// CHARGE is recomputed from the fresh price, for example UNITPRICE 12.5
						// and AMOUNT 2 give 25; a DBNull in either column makes Convert.ToDecimal
						// throw and the whole read fails.
						dr["CHARGE"] = System.Convert.ToDecimal(dr["UNITPRICE"]) * System.Convert.ToDecimal(dr["AMOUNT"]);
					}
				}
				return ds ;
			}
			#region 异常处理
			catch(Exception e)
			{
				// Rethrown as plain Exception with the original as inner exception, not as
				// LogonException.
				throw new Exception(e.Message,e);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}

		/// <summary>
		/// 按使用项目,单位组合编码查询药品以及检查化验信息
		/// </summary>
		/// <param name="usingSubSys">使用项目</param>
		/// <param name="uniteCode">单位组合编码</param>
		/// <returns>数据视图</returns>
		public DataSet GetDrugAndMedord(string usingSubSys,string uniteCode)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				DataSet ds = new DataSet();
				MedordMainRules rules = new MedordMainRules();
				SUniteChargeDAO dao = new SUniteChargeDAO(dataAccess);
				// Same pricing as the one-argument overload, followed by an extra adjustment for
				// package units.
				ds = dao.GetDrugAndMedord(usingSubSys,uniteCode);
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					if (dr["UNITETYPE"].ToString() == "检查化验" || dr["UNITETYPE"].ToString() == "护理项目")
					{
						// Re-pricing runs first, so for a row that is both re-priced and packaged
						// the package factor multiplies the fresh price.
						dr["UNITPRICE"] = rules.FindMedordAndUnitprice(dr["ITEMID"].ToString());
						dr["CHARGE"] = System.Convert.ToDecimal(dr["UNITPRICE"]) * System.Convert.ToDecimal(dr["AMOUNT"]);
					}
					// Rows whose outpatient unit is 包装 are converted to package pricing and shown
					// in the PACK unit.
					if (dr["OUTPATIENTUNIT"].ToString().Trim() == "包装")
					{
						int Amount=System.Convert.ToInt32(dr["AMOUNT"]);
						// CHANGERATIO goes through Convert.ToInt32, so it must convert to a whole
						// number; DBNull or a non-numeric string throws and aborts the read.
						int BaoZhuang=System.Convert.ToInt32(dr["CHANGERATIO"]);
						// Worked example: UNITPRICE 0.5 with CHANGERATIO 20 becomes 10, and with
						// AMOUNT 3 the CHARGE below becomes 30.
						dr["UNITPRICE"] =System.Convert.ToDecimal( dr["UNITPRICE"])* BaoZhuang;
						dr["CHARGE"] = System.Convert.ToDecimal(dr["UNITPRICE"]) * System.Convert.ToDecimal(dr["AMOUNT"]);
						// UNIT is replaced by the PACK column so the displayed unit matches the
						// scaled price.
						dr["UNIT"]=dr["PACK"];
					}
				}
				return ds ;
			}
			#region 异常处理
			catch(Exception e)
			{
				throw new Exception(e.Message,e);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}

		/// <summary>
		/// 按单位组合编码查询单位组合信息
		/// </summary>
		/// <param name="UNITECODE">单位组合编码</param>
		/// <returns>数据视图</returns>
		public DataSet FindUnionInfoByUniteCode(string UNITECODE)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SUniteChargeDAO dao = new SUniteChargeDAO(dataAccess);
				// Pass-through lookup by combination code; an empty result is returned as is, not
				// treated as an error.
				return dao.FindUnionInfoByUniteCode(UNITECODE);
			}
			#region 异常处理
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}
		/// <summary>
		/// 按单位组合编码取得药品信息
		/// </summary>
		/// <returns>数据视图</returns>
		public DataSet Findprescription(string ower)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SUniteChargeDAO dao = new SUniteChargeDAO(dataAccess);
				// Like FindAll(string), failures lose the inner exception and surface as a plain
				// Exception.
				return dao.Findprescription(ower);
			}
			#region 异常处理
			catch(Exception e)
			{
				throw new System.Exception(e.Message);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}
		public DataSet FindUnionInfoByUsingSubsys(string USINGSUBSYS)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SUniteChargeDAO dao = new SUniteChargeDAO(dataAccess);
				// Pass-through filtered by USINGSUBSYS; FindUnionAllInfoByUsingSubsys below calls
				// a separate DAO query.
				return dao.FindUnionInfoByUsingSubsys(USINGSUBSYS);
			}
			#region 异常处理
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}

		/// <summary>
		/// 按使用项目查询全部单位组合信息
		/// </summary>
		/// <param name="USINGSUBSYS">使用项目</param>
		/// <returns>数据视图</returns>
		public DataSet FindUnionAllInfoByUsingSubsys(string USINGSUBSYS)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SUniteChargeDAO dao = new SUniteChargeDAO(dataAccess);
				
				// Pass-through; the connection is closed in finally after the DataSet is returned.
				return dao.FindUnionAllInfoByUsingSubsys(USINGSUBSYS);
			}
			#region 异常处理
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}

		public DataSet FindDistinctUsingSubsys()
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SUniteChargeDAO dao = new SUniteChargeDAO(dataAccess);
				// Pass-through; takes no arguments and returns whatever distinct values the DAO
				// query yields.
				return dao.FindDistinctUsingSubsys();
			}
			#region 异常处理
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}
		public DataSet FindDistinctOwer()
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SUniteChargeDAO dao = new SUniteChargeDAO(dataAccess);
				// Failures are rethrown as plain Exception with the message only.
				return dao.FindDistinctOwer();
			}
			#region 异常处理
			catch(Exception e)
			{
				throw  new Exception(e.Message);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}
		/// <summary>
		/// 按单位组合编码删除常用单位组合
		/// </summary>
		/// <param name="UNITECODE">单位组合编码</param>
		public void deleteEntityByUniteCode(string UNITECODE)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction stran = new SingleTransaction(dataAccess);
			//开始事务
			stran.Begin();
			try
			{
				SUniteChargeDAO sUniteChargeDAO = new SUniteChargeDAO(dataAccess);
				// Runs in its own transaction, so whatever the DAO deletes for this code is
				// committed or rolled back as a unit.
				sUniteChargeDAO.deleteEntityByUniteCode(UNITECODE);
				//提交事务
				stran.Commit();
			}
			#region 异常处理
			catch (Exception e)
			{
				// A failed delete is rolled back before the LogonException leaves the method.
				stran.Rollback();//回滚
				throw new LogonException(e.Message,e);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}
		/// <summary>
		/// 按单位组合编码和使用系统查询单位组合信息
		/// </summary>
		/// <param name="uniteCode">单位组合编码</param>
		/// <param name="UsingSubSys">使用项目</param>
		/// <returns>数据视图</returns>
		public DataSet GetUnionInfo(string uniteCode ,string UsingSubSys)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SUniteChargeDAO dao = new SUniteChargeDAO(dataAccess);
				// Two-argument overload; both values go to the DAO unchanged.
				return dao.GetUnionInfo(uniteCode, UsingSubSys);
			}
			#region 异常处理
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}
		/// <summary>
		/// 依据编码ID和医生ID查询获取医嘱
		/// </summary>
		/// <param name="ower"></param>
		/// <returns></returns>
		public DataSet GetUnionInfoByOwer(string uniteCode ,string ower)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SUniteChargeDAO dao = new SUniteChargeDAO(dataAccess);
				// Failures surface as a plain Exception carrying the message only.
				return dao.GetUnionInfoByOwer(uniteCode, ower);
			}
			#region 异常处理
			catch(Exception e)
			{
				throw new System.Exception(e.Message);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}
		public DataSet GetBatMedOrd(string officeName,string operatorName,string condition)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SUniteChargeDAO dao = new SUniteChargeDAO(dataAccess);
				// The three strings are passed straight through; how condition is applied is up to
				// the DAO.
				return dao.GetBatMedOrd(officeName,operatorName,condition);
			}
			#region 异常处理
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}

		/// <summary>
		/// 获取用户可使用的常用组合的个数
		/// </summary>
		/// <param name="usingSubSys">使用项目</param>
		/// <param name="strOperatorID">操作员ID</param>
		/// <returns>数据视图</returns>
		public DataSet GetDistinctUniteCodeByOperatorID(string usingSubSys,string strOperatorID)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SUniteChargeDAO dao = new SUniteChargeDAO(dataAccess);
				// Overload without a recipe type, so none of the recipe-type routing above
				// applies.
				return dao.GetDistinctUniteCodeByOperatorID(usingSubSys,strOperatorID);
			}
			#region 异常处理
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}

		/// <summary>
		/// 按单位组合编码查询使用项目以及操作员ID
		/// </summary>
		/// <param name="strCode">单位组合编码</param>
		/// <param name="usingSubSys">用药项目</param>
		/// <param name="strOperatorID">操作员ID</param>
		/// <returns>数据视图</returns>
		public DataSet GetDistinctUniteCode(string strCode,string usingSubSys,string strOperatorID)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SUniteChargeDAO dao = new SUniteChargeDAO(dataAccess);
				// Overload without a recipe type; calls the three-argument DAO method directly.
				return dao.GetDistinctUniteCode(strCode,usingSubSys,strOperatorID);
			}
			#region 异常处理
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}
		

		/// <summary>
		/// 取得可用的住院单位组合列表
		/// </summary>
		/// <param name="usingSubSys"></param>
		/// <param name="recipeType"></param>
		/// <param name="execOffice"></param>
		/// <returns></returns>
		public DataSet GetUniteCodeByRecipeTypeExecOffice(string usingSubSys,string recipeType,string execOffice)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SUniteChargeDAO dao = new SUniteChargeDAO(dataAccess);
				// Pass-through; execOffice and recipeType go to the DAO as given.
				return dao.GetUniteCodeByRecipeTypeExecOffice(usingSubSys,recipeType,execOffice);
			}
			#region 异常处理
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}
		/// <summary>
		/// 取得可用的住院单位组合列表
		/// </summary>
		/// <param name="code"></param>
		/// <param name="usingSubSys"></param>
		/// <param name="recipeType"></param>
		/// <param name="execOffice"></param>
		/// <returns></returns>
		public DataSet GetUniteCodeByRecipeTypeExecOffice(string code,string usingSubSys,string recipeType,string execOffice)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SUniteChargeDAO dao = new SUniteChargeDAO(dataAccess);
				// Same as the overload above with an extra code filter in front.
				return dao.GetUniteCodeByRecipeTypeExecOffice(code,usingSubSys,recipeType,execOffice);
			}
			#region 异常处理
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}

		/// <summary>
		/// 获取一个医生的常用组合
		/// </summary>
		/// <param name="strOperator"></param>
		/// <returns></returns>
		public DataSet GetOftenLeechdom(string strOperator)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SUniteChargeDAO dao = new SUniteChargeDAO(dataAccess);
				// Failures are rethrown as plain Exception with the inner exception attached.
				return dao.GetOftenLeechdom(strOperator);
			}
			#region 异常处理
			catch(Exception e)
			{
				throw new Exception(e.Message,e);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}
		/// <summary>
		/// 获取指定检查类型的常用检查
		/// </summary>
		/// <param name="strOperator">医生编码</param>
		/// <param name="strCheckType">检查类型</param>
		/// <returns></returns>
		public DataSet GetOftenCheck(string strOperator,string strCheckType)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SUniteChargeDAO dao=new SUniteChargeDAO(dataAccess);
				// Same open, query, close pattern, written without region markers.
				return dao.GetOftenCheck(strOperator,strCheckType);

			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// 根据单位组合名称查询
		/// </summary>
		/// <param name="ower">所有者</param>
		/// <param name="uniteName">单位组合名称</param>
		/// <param name="usingsubsys">使用项目</param>
		/// <returns>数据视图</returns>
		public DataSet FindUnionInfoByUniteName(string ower ,string uniteName, string usingsubsys)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SUniteChargeDAO dao = new SUniteChargeDAO(dataAccess);
				// Argument order is ower, uniteName, usingsubsys, matching the DAO call.
				return dao.FindUnionInfoByUniteName(ower ,uniteName ,usingsubsys);
			}
			#region 异常处理
			catch(Exception e)
			{
				throw new System.Exception(e.Message,e);
			}
				#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}

		public DataSet GetUnitInfoByUnitCode(string usingSubSys ,string strUnitCode)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

			try
			{
				// Open sits inside the try here, so an open failure is wrapped in Exception and
				// the finally block still calls Close on that access.
				dataAccess.Open();
				SUniteChargeDAO dao = new SUniteChargeDAO(dataAccess);

				return dao.GetUnitInfoByUnitCode(usingSubSys ,strUnitCode);
			}
			catch(Exception e)
			{
				throw new System.Exception(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		public DataSet FindUnionInfoDetail(string usingSubSys,string uniteCode)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SUniteChargeDAO dao = new SUniteChargeDAO(dataAccess);
				// Pass-through; returns the DAO's detail rows for the given subsystem and code.
				return dao.FindUnionInfoDetail(usingSubSys,uniteCode);
			}
			#region 异常处理
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}

		public DataSet GetDistinctUniteCodeByExecOffice(string usingSubSys,string execOffice)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SUniteChargeDAO dao = new SUniteChargeDAO(dataAccess);
				// Pass-through filtered by executing office; failures become LogonException.
				return dao.GetDistinctUniteCodeByExecOffice(usingSubSys,execOffice);
			}
			#region 异常处理
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			#endregion
			#region finally
			finally 
			{
				dataAccess.Close();
			}
			#endregion
		}
		#endregion
    }
}
