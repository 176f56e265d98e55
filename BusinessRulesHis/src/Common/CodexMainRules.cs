/*
 * Business layer for the codex main table and its child entries, each method wrapping CodexMainDAO
 * calls on a connection it opens and closes itself. insertEntity builds the LEECHDOMNO code of
 * each added row by appending a two-digit node value to the code the row already carries.
 * deleteEntity(string) removes a code's child rows and then its main row, all inside one
 * transaction. The other writes commit or roll back around a single DAO call. The many reads pass
 * their arguments straight to the DAO with no transaction, and every failure inside the try is
 * rethrown as a LogonException.
 */
using Sylatro.Data; 
using System.Data;  
using System;
using System.Collections;
using Sylatro.ExceptionManagement;
namespace BusinessRules.His.Common
{
	public class CodexMainRules
	{
		public CodexMainRules()
		{
		} 
		/// <summary>
		///增加方法
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
			//声明数据访问类
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   
			data.Open();
			//开始事物
			SingleTransaction tran = new SingleTransaction(data);
			// This transaction covers both the node-value lookups and the insert, since both use
			// the connection it was begun on.
			tran.Begin();
			try
			{
                EntityDAO.His.Common.CodexMainDAO dao = new EntityDAO.His.Common.CodexMainDAO(data);
                string value = "";
                EntityDAO.His.Common.CodexNodesLevelDAO CodexNodesLevelDAO = null;
                string strCodeno = "";
                // Rows that are not Added keep their LEECHDOMNO untouched and are still passed to
                // the DAO's insert.
                foreach (System.Data.DataRow row in entityData.Tables[0].Rows)
                {
                    if (row.RowState == DataRowState.Added)
                    {                        
                        CodexNodesLevelDAO = new EntityDAO.His.Common.CodexNodesLevelDAO(data);
                        // The incoming LEECHDOMNO is read as the parent prefix; it is trimmed so
                        // that trailing blanks do not end up inside the new code.
                        strCodeno = row["LEECHDOMNO"].ToString().Trim();
                        //获取最大节点值
                        value = EntityDAO.His.Common.MaxSerialNo.GetLeechdomMaxValue(strCodeno, data);
                        // Pads to two characters: "3" becomes "03", while "12" or anything longer
                        // is left as it is.
                        value = (value).PadLeft(2, '0');
                        // Example: prefix "0102" with value "03" gives "010203"; the row's own
                        // column is overwritten with the full code.
                        row["LEECHDOMNO"] = strCodeno + value;
                        
                    }
                }    
		
				// The DAO receives the whole DataSet, with the rewritten codes already in place.
				dao.insertEntity(entityData);
				//提交事物
				tran.Commit();
			}
			catch (Exception ex)
			{
				// The rollback undoes whatever ran on this connection in the transaction before
				// the error is wrapped and rethrown.
				tran.Rollback();
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}
		/// <summary>
		/// 修改方法
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
			//声明数据访问类
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   
			data.Open();
			//开始事物
			SingleTransaction tran = new SingleTransaction(data);
			tran.Begin();
			try
			{
                EntityDAO.His.Common.CodexMainDAO dao = new EntityDAO.His.Common.CodexMainDAO(data);
				// The DataSet goes to the DAO unchanged; no codes are regenerated on update.
				dao.updateEntity(entityData);
				//提交事物
				tran.Commit();
			}
			catch (Exception ex)
			{
				tran.Rollback();
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}		
		/// <summary>
		/// 删除方法
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData)
		{
			//声明数据访问类
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   
			data.Open();
			//开始事物
			SingleTransaction tran = new SingleTransaction(data);
			tran.Begin();
			try
			{
                EntityDAO.His.Common.CodexMainDAO dao = new EntityDAO.His.Common.CodexMainDAO(data);
				// This overload deletes whatever the DataSet describes; the string overload
				// further down also removes the child rows of a code.
				dao.deleteEntity(entityData);				
				//提交事物
				tran.Commit();
			}
			catch (Exception ex)
			{
				tran.Rollback();
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}
		/// <summary>
		/// 根据主键找记录
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns>DataSet</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			//声明数据访问类
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   
			data.Open();
			try
			{
                EntityDAO.His.Common.CodexMainDAO dao = new EntityDAO.His.Common.CodexMainDAO(data);
				// This overload takes a single key value; the ArrayList overload below takes
				// several key values for a multi-part key.
				return dao.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}
        /// <summary>
        /// 多个主键(複)
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            //声明数据访问类
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.CodexMainDAO dao = new EntityDAO.His.Common.CodexMainDAO(data);
                return dao.FindByPrimaryKey(KeyValue);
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
		//按科室查找数据
		public DataSet FindAllByType(string strOffice)
		{
			//声明数据访问类
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   
			data.Open();
			try
			{
				EntityDAO.His.Common.CodexMainDAO CodexChildDAO = new EntityDAO.His.Common.CodexMainDAO(data);
				// This method is FindAllByType with a lowercase "y"; FindALLByType further down is
				// a separate method with two parameters, since C# names are case-sensitive.
				return CodexChildDAO.FindAllByType(strOffice);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}

		}
        /// <summary>
        /// 做转换
        /// </summary>
        /// <param name="itemid"></param>
        /// <returns></returns>
        public decimal PackConvertToUnit(string itemid)
        {
            //声明数据访问类
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.CodexMainDAO dao = new EntityDAO.His.Common.CodexMainDAO(data);
                // Returns a decimal rather than a DataSet; the DAO computes the conversion for the
                // given item ID.
                return dao.PackConvertToUnit(itemid);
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
		/// Deletes one code together with its child entries in a single transaction, so either
		/// every child row and the main row are removed or none of them are.
		/// </summary>
		public void deleteEntity(string LEECHDOMNO)
		{
			//声明数据访问类
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   
			data.Open();
			//开始事物
			SingleTransaction tran = new SingleTransaction(data);
			// The child lookup, every child delete and the main delete all run on this one
			// transaction's connection.
			tran.Begin();
			try
			{
				EntityDAO.His.Common.CodexMainDAO CodexMainDAO = new EntityDAO.His.Common.CodexMainDAO(data);				
				EntityDAO.His.Common.CodexChildDAO CodexChildDAO = new EntityDAO.His.Common.CodexChildDAO(data);
				// The lookup result is then cast to CodexChildData; if the DAO returns a different
				// DataSet type, the cast throws, and the catch rolls back and wraps the error.
				EntityData.His.Common.CodexChildData CodexChildData = new EntityData.His.Common.CodexChildData();
				//通过编码病种找到子表中的信息
				CodexChildData = (EntityData.His.Common.CodexChildData)CodexChildDAO.FindAllByLEECHDOMNO(LEECHDOMNO);
				if(CodexChildData.Tables[0].Rows.Count>0)
				{
				    foreach (System.Data.DataRow row in CodexChildData.Tables[0].Rows)
                    {
                        // Each child row is deleted by its LEECHDOMDETAILNO before the main row,
                        // so no child entries are left pointing at a removed code.
                        CodexChildDAO.deleteEntity(row["LEECHDOMDETAILNO"].ToString());
                    }					
				}
                //删除主表中的病种
				CodexMainDAO.deleteEntity(LEECHDOMNO);
				//提交事物
				tran.Commit();
			}
			catch (Exception ex)
			{
				// A failure at any step, including partway through the child deletes, rolls back
				// every delete already issued.
				tran.Rollback();
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
			
		}
        //根据编码和病种别名查完全匹配相应编码信息
        public DataSet FindALLByType(string codeno, string officeType)
        {
            //声明数据访问类
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.CodexMainDAO dao = new EntityDAO.His.Common.CodexMainDAO(data);
                // Two arguments, the code and the office type, are passed on; the DAO does the
                // matching.
                return dao.FindALLByType(codeno, officeType);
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
        //查找全部数据
        public DataSet FindAll()
        {
            //声明数据访问类
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.CodexMainDAO CodexChildDAO = new EntityDAO.His.Common.CodexMainDAO(data);
                // This returns the DAO's FindAll; FindAllMed and FindAllMedCodex below are
                // separate DAO queries.
                return CodexChildDAO.FindAll();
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
		//按编码查找数据
		public DataSet FindAllByLeechdomNo(string LeechdomNo)
		{
			//声明数据访问类
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   
			data.Open();
			try
			{
				EntityDAO.His.Common.CodexMainDAO CodexChildDAO = new EntityDAO.His.Common.CodexMainDAO(data);
				// The code number is passed through as given, with no trimming.
				return CodexChildDAO.FindAllByLeechdomNo(LeechdomNo);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}

		}


		//查找全部数据
		public DataSet FindAllMed()
		{
			//声明数据访问类
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
                EntityDAO.His.Common.CodexMainDAO CodexChildDAO = new EntityDAO.His.Common.CodexMainDAO(data);
				// This overload takes no filter; the next one passes a code number to the DAO's
				// FindAllMed.
				return CodexChildDAO.FindAllMed();
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}

		}
		//按编码查找数据
		public DataSet FindAllMed(string LeechdomNo)
		{
			//声明数据访问类
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
                EntityDAO.His.Common.CodexMainDAO CodexChildDAO = new EntityDAO.His.Common.CodexMainDAO(data);
				return CodexChildDAO.FindAllMed(LeechdomNo);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}

		}
		/// <summary>
		/// 依据住院号查询相应的rebateID
		/// </summary>
		/// <param name="INHOSID"></param>
		/// <returns>DataSet</returns>
		public DataSet FindRebateID(string INHOSID)
		{
			//声明数据访问类
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   
			data.Open();
			try
			{
				EntityDAO.His.Common.CodexMainDAO CodexMainDAO = new EntityDAO.His.Common.CodexMainDAO(data);
				// Looks up by inpatient number and returns the DAO's DataSet as it is.
				return CodexMainDAO.FindRebateID(INHOSID);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}
		/// <summary>
		/// 查询费用编码
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet FindCodeCost()
		{
			//声明数据访问类
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   
			data.Open();
			try
			{
				EntityDAO.His.Common.CodexMainDAO CodexMainDAO = new EntityDAO.His.Common.CodexMainDAO(data);
				// This overload takes no argument; the next one narrows the query by rebateid.
				return CodexMainDAO.FindCodeCost();
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}
		/// <summary>
		/// 依据rebateID查询费用编码
		/// </summary>
		/// <param name="rebateid"></param>
		/// <returns>DataSet</returns>
		public DataSet FindCodeCost(string rebateid)
		{
			//声明数据访问类
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   
			data.Open();
			try
			{
				EntityDAO.His.Common.CodexMainDAO CodexMainDAO = new EntityDAO.His.Common.CodexMainDAO(data);
				return CodexMainDAO.FindCodeCost(rebateid);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// 药品规格
		/// </summary>
		/// <param name="rebateid"></param>
		/// <returns>DataSet</returns>
		public DataSet FindCodeMedord(string rebateid)
		{
			//声明数据访问类
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   
			data.Open();
			try
			{
				EntityDAO.His.Common.CodexMainDAO CodexMainDAO = new EntityDAO.His.Common.CodexMainDAO(data);
				// Takes a rebateid like FindCodeCost(string) but calls a different DAO query,
				// FindCodeMedord.
				return CodexMainDAO.FindCodeMedord(rebateid);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}
		/// <summary>
		/// 查询全部
		/// </summary>
		/// <returns></returns>
		public DataSet FindAllCostType()
		{
			//声明数据访问类
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   
			data.Open();
			try
			{
                EntityDAO.His.Common.CodexMainDAO dao = new EntityDAO.His.Common.CodexMainDAO(data);
				return dao.FindAllCostType();
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}
        /// <summary>
        /// 查询依据项目的类型分组的不良反应部分
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindTSNoheTpe()
        {
            //声明数据访问类
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.CodexMainDAO CodexChildDAO = new EntityDAO.His.Common.CodexMainDAO(data);
                // The method name is used exactly as the DAO declares it; no argument is passed.
                return CodexChildDAO.FindTSNoheTpe();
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
		/// 查找全部医药数据
		/// </summary>
		/// <returns></returns>
		public DataSet FindAllMedCodex()
		{
			//声明数据访问类
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   
			data.Open();
			try
			{
				EntityDAO.His.Common.CodexMainDAO CodexChildDAO = new EntityDAO.His.Common.CodexMainDAO(data);
				// Like the other reads, this opens no transaction, and the connection is closed
				// after the DataSet has been returned.
				return CodexChildDAO.FindAllMedCodex();
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}

		}
	}

}
