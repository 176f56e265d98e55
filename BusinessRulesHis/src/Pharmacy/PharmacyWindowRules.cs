/*
 * Maintains pharmacy dispensing windows on top of PharmacyWindowDAO, and on top of
 * DosageCompleteDAO when a window is renumbered. Each method opens its own IDataAccess from
 * DataAccessFactory, builds DAOs over that one connection and closes it in finally. Failures are
 * rethrown as LogonException with the original as inner exception. insertEntity, updateEntity,
 * deleteEntity and UpdatePharmacyWindowID run inside a SingleTransaction and roll back on error;
 * the other writers and all queries do not. Before passing data on, insertEntity numbers the new
 * window and updateEntity stamps open or stop times from the OPENSTATE column.
 */
using System;
using System.Data;
using EntityDAO.His.Pharmacy;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Collections;

namespace BusinessRules.His.Pharmacy
{
	/// <summary>
	/// 药房窗口维护的逻辑类
	/// </summary>
	public class PharmacyWindowRules
	{
		#region  建构函数
		/// <summary>
		/// Keeps no state; every call is independent and may be made on any instance.
		/// </summary>
		public PharmacyWindowRules()
		{
			//默认建构函数
		}
		#endregion

		#region  类的方法
		/// <summary>
		/// 新增药房窗口记录，在DAO类里面实现
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(System.Data.DataSet entityData)
		{
			// Receives the highest existing window number for the pharmacy as text from the DAO;
			// the new number is derived from it.
			string maxWindowId;

			IDataAccess data = DataAccessFactory.instance.CreateDataAccess() ; 
			data.Open();
			SingleTransaction objTran = new SingleTransaction(data);
			objTran.Begin();
			try
			{
				PharmacyWindowDAO itemDAO = new PharmacyWindowDAO(data) ;
				// Only the first row of the first table supplies the pharmacy ID and receives a
				// generated number. A data set holding several new windows gets a WINDOWID on that
				// row alone. The lookup runs on the transaction's connection before the insert. An
				// empty table makes Rows[0] throw, and the catch turns that into a rollback and a
				// LogonException.
				maxWindowId = itemDAO.FindMaxWindowId(entityData.Tables[0].Rows[0]["PHARMACYID"].ToString().Trim());
				//自动生成窗口序号
				entityData.Tables[0].Rows[0].BeginEdit();
				// An empty string from the DAO starts numbering at 1. Otherwise the text is parsed
				// and incremented: a maximum of "7" gives 8. A null result also yields 1, since
				// Convert.ToInt32 of a null string is 0. Text that is not a whole number makes
				// Convert.ToInt32 throw, which rolls back and is wrapped like any other failure.
				if(string.Empty == maxWindowId)
				{
					//为初始值
					entityData.Tables[0].Rows[0]["WINDOWID"] = 1;
				}
				else
				{
					//自动+1
					entityData.Tables[0].Rows[0]["WINDOWID"] = Convert.ToInt32(maxWindowId) + 1;
				}
				// EndEdit turns the proposed WINDOWID into the row's current value before the DAO
				// reads the data set.
				entityData.Tables[0].Rows[0].EndEdit();

				//执行窗口的增加
				itemDAO.insertEntity(entityData) ;
				// Commit comes only after the number was read and the row inserted in the same
				// transaction, so both steps succeed or are rolled back together.
				objTran.Commit();
			}
			catch(Exception ex)
			{
				objTran.Rollback();
				throw new LogonException(ex.Message, ex) ;
			}
			finally
			{
				data.Close() ; 
			}
		}

		/// <summary>
		/// 修改药房窗口记录,在DAO类里面实现
		/// </summary>
		/// <param name="entityData"></param>
		public  void updateEntity(System.Data.DataSet entityData)
		{
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess(); 
			data.Open();
			SingleTransaction objTran = new SingleTransaction(data);
			objTran.Begin();
			try
			{
				PharmacyWindowDAO itemDAO = new PharmacyWindowDAO(data) ;
				// Only rows already in Modified state are stamped; Added, Deleted and Unchanged
				// rows reach the DAO untouched.
				foreach(DataRow dr in entityData.Tables[0].Rows)
				{
					//修改当前记录
					if (DataRowState.Modified == dr.RowState)
					{
						dr.BeginEdit();
						
						//状态关闭
						if ("0" == dr["OPENSTATE"].ToString().Trim())
						{     
							dr["STOPTIME"]  = DateTime.Now;
						}

						//状态打开
						if ("1"	== dr["OPENSTATE"].ToString().Trim())
						{
							dr["OPENTIME"]  = DateTime.Now;
						}
						
						// EndEdit applies the timestamp change before updateEntity below reads the
						// table.
						dr.EndEdit();
					}
				}
				//执行药房窗口的修改
				itemDAO.updateEntity(entityData) ;
				// The DAO receives the whole data set, stamped rows included, and the commit
				// follows inside the same transaction.
				objTran.Commit();
			}
			catch(Exception ex)
			{
				objTran.Rollback();
				throw new LogonException(ex.Message, ex) ;
			}
			finally
			{
				data.Close() ; 
			}
		}

		/// <summary>
		/// 删除药房窗口记录,在DAO类里面实现
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(System.Data.DataSet entityData)
		{
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess(); 
			data.Open();
			SingleTransaction objTran = new SingleTransaction(data);
			objTran.Begin();
			try
			{
				// Here the delete runs inside a transaction, unlike the delete in the report rules
				// class; the DAO decides which rows of the data set it removes.
				PharmacyWindowDAO itemDAO = new PharmacyWindowDAO(data) ;
				//执行药房窗口记录的删除
				itemDAO.deleteEntity(entityData) ;
				objTran.Commit();
			}
			catch(Exception ex)
			{
				objTran.Rollback();
				throw new LogonException(ex.Message, ex) ;
			}
			finally
			{
				data.Close() ; 
			}
		}
		#endregion
	
		#region "外部方法"
		/// <summary>
		/// 以初始化数据集数据集方式返回指定主键记录的数据集
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>数据集DataSet</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{           
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess() ; 
			data.Open();			
			try
			{
				PharmacyWindowDAO itemDAO = new PharmacyWindowDAO(data) ;
				// The key passes straight to the DAO, and finally closes the connection before the
				// caller receives the DataSet.
				return itemDAO.FindByPrimaryKey(strKeyValue) ;			
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex) ;
			}
			finally
			{
				data.Close() ; 
			}
		}

		/// <summary>
		/// 以初始化数据集数据集方式返回指定主键记录的数据集
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>数据集DataSet</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();			
			try
			{
				PharmacyWindowDAO itemDAO = new PharmacyWindowDAO(data) ;
				// The ArrayList is passed without a cast, so the compiler binds to whichever DAO
				// overload best matches an ArrayList argument.
				return itemDAO.FindByPrimaryKey(KeyValue);		
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex) ;
			}
			finally
			{
				data.Close() ; 
			}
		}

        /// <summary>
        /// 查询药房的取药窗口
        /// </summary>        
        /// <returns>数据集DataSet</returns>
        public DataSet FindPharmacyWindowInfo()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PharmacyWindowDAO itemDAO = new PharmacyWindowDAO(data);
                return itemDAO.FindPharmacyWindowInfo();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据操作员查询药房的取药窗口
        /// </summary>
        /// <param name="operatorId">操作员ID</param>
        /// <param name="state">窗口开关状态</param>
        /// <returns>数据集DataSet</returns>
        public DataSet FindWindowInfoByOperatorId(string operatorId, int state)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PharmacyWindowDAO itemDAO = new PharmacyWindowDAO(data);
                // This overload filters by operator and an int state; the four-argument overload
                // further down filters by pharmacy, IP address, window type and state instead.
                return itemDAO.FindWindowInfoByOperatorId(operatorId, state);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 清除药房所有窗口
        /// </summary>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="windowId">窗口号</param>
        public void DeleteWindowInfo(string pharmacyId, string windowId)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                PharmacyWindowDAO itemDAO = new PharmacyWindowDAO(data);
                // DeleteWindowInfo, UpdateWindowInfo and UpdateWindowName each make a single DAO
                // call without a SingleTransaction, so nothing is rolled back by this class when
                // they fail.
                itemDAO.DeleteWindowInfo(pharmacyId, windowId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据药房ID查询药房的窗口
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <returns></returns>
        public DataSet FindWindowInfo(string pharmacyId)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PharmacyWindowDAO itemDAO = new PharmacyWindowDAO(data);
                return itemDAO.FindWindowInfo(pharmacyId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据药房ID,查询开关状态
        /// </summary>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="openState">开关状态</param>
        /// <returns>数据集</returns>
        public DataSet FindWindowInfo(string pharmacyId, int openState)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PharmacyWindowDAO itemDAO = new PharmacyWindowDAO(data);
                // FindWindowInfo has three overloads: pharmacy alone, pharmacy with an int open
                // state, and pharmacy with a string window number. The argument type picks between
                // the last two, so a window number passed as an int would run the open-state
                // query.
                return itemDAO.FindWindowInfo(pharmacyId, openState);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        
        /// <summary>
        /// 更新药房窗口信息
        /// </summary>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="windowId">窗口号</param>
        /// <param name="operatorId">操作员ID</param>
        /// <param name="intOpenState">开关状态</param>
        public void UpdateWindowInfo(string pharmacyId, string windowId, string operatorId, int intOpenState)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PharmacyWindowDAO itemDAO = new PharmacyWindowDAO(data);
                // The int open state is forwarded as given; unlike updateEntity, this path sets no
                // OPENTIME or STOPTIME in this class.
                itemDAO.UpdateWindowInfo(pharmacyId, windowId, operatorId, intOpenState);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 按药房ID、窗口号查询药房窗口信息
        /// </summary>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="windId">窗口号</param>
        /// <returns>数据集</returns>
        public DataSet FindWindowInfo(string pharmacyId, string windId)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PharmacyWindowDAO itemDAO = new PharmacyWindowDAO(data);
                return itemDAO.FindWindowInfo(pharmacyId, windId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 按药房名称、窗口名称查询药房窗口信息
        /// </summary>
        /// <param name="pharmacyId">药房名称</param>
        /// <param name="windowName">窗口名称</param>
        /// <returns>数据集</returns>
        public DataSet FindWindowInfoByPharmacyIDAndWindowName(string pharmacyId, string windowName)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PharmacyWindowDAO itemDAO = new PharmacyWindowDAO(data);
                return itemDAO.FindWindowInfoByPharmacyIDAndWindowName(pharmacyId, windowName);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 修改窗口名称
        /// </summary>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="windowId">窗口号</param>
        /// <param name="windowName">窗口名称</param>
        public void UpdateWindowName(string pharmacyId, string windowId, string windowName)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PharmacyWindowDAO itemDAO = new PharmacyWindowDAO(data);
                itemDAO.UpdateWindowName(pharmacyId, windowId,windowName);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 按药房ID、窗口类别查询药房窗口信息
        /// </summary>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="windId">窗口类别</param>
        /// <returns>数据集</returns>
        public DataSet FindWindowInfoByPharmacyID(string pharmacyId, string WindowType)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PharmacyWindowDAO itemDAO = new PharmacyWindowDAO(data);
                // WindowType is forwarded as text, and the DAO decides how it is matched.
                return itemDAO.FindWindowInfoByPharmacyID(pharmacyId, WindowType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据操作员查询药房的取药窗口
        /// </summary>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="strIP">计算机IP地址</param>
        /// <param name="WindowType">窗口类别（0发药窗口，1调价窗口，2汇总窗口，3查询窗口）</param>
        /// <param name="state">窗口状态（有效无效）0有效窗口</param>
        /// <returns>数据集</returns>
        public DataSet FindWindowInfoByOperatorId(string pharmacyId, string strIP, string WindowType, int state)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PharmacyWindowDAO itemDAO = new PharmacyWindowDAO(data);
                // Despite the method name, the first argument here is the pharmacy ID rather than
                // an operator ID; the call binds to the DAO overload with four parameters.
                return itemDAO.FindWindowInfoByOperatorId(pharmacyId, strIP, WindowType, state);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Moves one pharmacy's window from OldWindowID to NewWindowID in a single transaction. It
        /// updates the window record together with NewIP, the window master and the dispensing
        /// configuration held by DosageCompleteDAO. It returns 1 only after the commit, and every
        /// failure rolls back all three updates and is thrown as LogonException, so no other value
        /// is ever returned.
        /// </summary>
        public int UpdatePharmacyWindowID(string pharmacyId, string OldWindowID, string NewWindowID,string NewIP)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction objTran = new SingleTransaction(data);
            objTran.Begin();
            try
            {
                //更新窗口
                PharmacyWindowDAO itemDAO = new PharmacyWindowDAO(data);
                // The window record is updated first with the new number and IP; the next call on
                // the same DAO passes the old window number and a literal 1.
                itemDAO.UpdatePharmacyWindowID(pharmacyId, OldWindowID, NewWindowID,NewIP);
                //更新窗口主档
                itemDAO.UpdatePharmacyWindowID(pharmacyId, OldWindowID, 1);
                //更新发药当前配置表
                DosageCompleteDAO itemDosageCompleteDAO = new DosageCompleteDAO(data);
                // Runs last, so a failure here still undoes the two earlier window updates through
                // the rollback below.
                itemDosageCompleteDAO.UpdatePharmacyWindowID(pharmacyId, OldWindowID, NewWindowID);
                objTran.Commit();
                return 1;
            }
            catch (Exception ex)
            {
                objTran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }

        }

		#endregion
	}
}
