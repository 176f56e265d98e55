/*
 * Wraps ExpressionsDAO for the PER_EXPRESSIONS data, with a connection per call, transactions
 * around the writes and a LogonException for every failure. On insert it stamps each incoming row
 * with an ID drawn from PerformanceMaxId before the DAO writes them, all in one transaction.
 * FindByPrimaryKey and FindAll rewrite the EXPCLASS code in each returned row into a display
 * label, so callers receive text such as "0--SQL" rather than the raw code.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Performance;
namespace BusinessRules.His.Performance
{
	public class ExpressionRules
	{
		public ExpressionRules()
		{
		}
		/// <summary>
		/// 插入数据
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			SingleTransaction m_SingleTransaction = new SingleTransaction(m_DataAccess);
			m_SingleTransaction.Begin();
			try
			{
				ExpressionsDAO m_ExpressionsDAO = new ExpressionsDAO(m_DataAccess);
				// One ID is fetched per call and written to every row below, so all rows in a
				// batch share it; e.g. a returned "17" sets EXPID to 17 on each row. A non-numeric
				// result makes Convert.ToInt32 throw, which rolls the transaction back.
				string Exp=PerformanceMaxId.GetMaxID(m_DataAccess,"EXPRESSIONS","绩效考核算法编号");
			   // The table is looked up by name; if the DataSet has no PER_EXPRESSIONS table, the
			   // lookup yields null, the loop throws, and nothing is inserted.
			   foreach (DataRow dr in entityData.Tables["PER_EXPRESSIONS"].Rows)
				{
					dr["EXPID"]=Convert.ToInt32(Exp);
				}
				// The DAO sees the rows only after their EXPID is set, inside the same transaction
				// that fetched the ID.
				m_ExpressionsDAO.insertEntity(entityData);
				
				m_SingleTransaction.Commit();
			}
			catch(Exception theEx)         
			{
				m_SingleTransaction.Rollback();
				throw new LogonException(theEx.Message,theEx);      
			}
			finally
			{
				m_DataAccess.Close();
			}
		}
		/// <summary>
		/// 更新数据
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			SingleTransaction m_SingleTransaction = new SingleTransaction(m_DataAccess);
			m_SingleTransaction.Begin();
			try
			{
				ExpressionsDAO m_ExpressionsDAO = new ExpressionsDAO(m_DataAccess);
				// No ID handling here: rows keep the EXPID they arrived with.
				m_ExpressionsDAO.updateEntity(entityData);

				m_SingleTransaction.Commit();
			}
			catch(Exception theEx)         
			{
				m_SingleTransaction.Rollback();
				throw new LogonException(theEx.Message,theEx);      
			}
			finally
			{
				m_DataAccess.Close();
			}
		}
		/// <summary>
		/// 删除数据
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			SingleTransaction m_SingleTransaction = new SingleTransaction(m_DataAccess);
			m_SingleTransaction.Begin();
			try
			{
				ExpressionsDAO m_ExpressionsDAO = new ExpressionsDAO(m_DataAccess);
				m_ExpressionsDAO.deleteEntity(entityData);

				m_SingleTransaction.Commit();
			}
			catch(Exception theEx)         
			{
				m_SingleTransaction.Rollback();
				throw new LogonException(theEx.Message,theEx);      
			}
			finally
			{
				m_DataAccess.Close();
			}
		}
	   
		/// <summary>
		/// 查找出对应主键的数据
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>对应主键的数据集</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try 
			{
				ExpressionsDAO m_ExpressionsDAO = new ExpressionsDAO(m_DataAccess);
				DataSet ds = new DataSet();
				ds = m_ExpressionsDAO.FindByPrimaryKey(strKeyValue);
				//根据不同的代码值设置不同的文本值
				for(int i=0;i<ds.Tables["PER_EXPRESSIONS"].Rows.Count;i++)
				{
					// Trimmed before comparing, so "0 " still counts as code 0; any other value,
					// including an empty or null field, becomes the stored-procedure label.
					if(ds.Tables["PER_EXPRESSIONS"].Rows[i]["EXPCLASS"].ToString().Trim()=="0")
					{
						ds.Tables["PER_EXPRESSIONS"].Rows[i]["EXPCLASS"]="0--SQL";
					}
					else
					{
						ds.Tables["PER_EXPRESSIONS"].Rows[i]["EXPCLASS"]="1--存储过程";
					}
				}
				return ds;
			}
			catch(Exception theEx)
			{
				throw new LogonException(theEx.Message,theEx);
			}
			finally 
			{
				m_DataAccess.Close();
			}
		}
		/// <summary>
		/// Returned as the DAO builds it; no EXPCLASS label rewrite is applied here.
		/// </summary>
		public DataSet FindGroupAll()
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try 
			{
				ExpressionsDAO m_ExpressionsDAO = new ExpressionsDAO(m_DataAccess);
				return m_ExpressionsDAO.FindGroupAll();
			}
			catch(Exception theEx)
			{
				throw new LogonException(theEx.Message,theEx);
			}
			finally 
			{
				m_DataAccess.Close();
			}
		}
		/// <summary>
		/// 根据表达式编码删除表达式
		/// </summary>
		/// <param name="expCode">表达式编码</param>
		public void DeleteExpressionsInfo(string expCode,string serialNo)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			SingleTransaction m_SingleTransaction = new SingleTransaction(m_DataAccess);
			m_SingleTransaction.Begin();
			try 
			{
				ExpressionsDAO m_ExpressionsDAO = new ExpressionsDAO(m_DataAccess);
				// Removes by code and serial number rather than from a DataSet; the two strings
				// are passed through unchanged.
				m_ExpressionsDAO.DeleteExpressionsInfo(expCode,serialNo);
				m_SingleTransaction.Commit();
			}
			catch(Exception theEx)         
			{
				m_SingleTransaction.Rollback();
				throw new LogonException(theEx.Message,theEx);      
			}
			finally 
			{
				m_DataAccess.Close();
			}
		}
		public DataSet FindAll()
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try 
			{
				DataSet ds = new DataSet();
				ExpressionsDAO m_ExpressionsDAO = new ExpressionsDAO(m_DataAccess);
				ds = m_ExpressionsDAO.FindAll();
				//根据不同的代码值设置不同的文本值
				for(int i=0;i<ds.Tables["PER_EXPRESSIONS"].Rows.Count;i++)
				{
					// Here the value is not trimmed, so only an exact "0" maps to the SQL label
					// and a padded "0 " gets the stored-procedure label.
					if(ds.Tables["PER_EXPRESSIONS"].Rows[i]["EXPCLASS"].ToString()=="0")
					{
						ds.Tables["PER_EXPRESSIONS"].Rows[i]["EXPCLASS"]="0--SQL";
					}
					else
					{
						ds.Tables["PER_EXPRESSIONS"].Rows[i]["EXPCLASS"]="1--存储过程";
					}
				}

				return ds;
			} 
			catch(Exception theEx)
			{
				throw new LogonException(theEx.Message,theEx);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}


		/// <summary>
		/// 获得表达式明细数据
		/// </summary>
		/// <param name="ExpID">表达式ID</param>
		public string GetExpressionOrder(int ExpID)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try 
			{
				// The DAO is created inline and the string it returns is passed back as is; the
				// finally still closes the connection after the value is obtained.
				return new ExpressionsDAO(m_DataAccess).GetExpressionOrder(ExpID);
			}
			catch(Exception theEx)
			{
				throw new LogonException(theEx.Message,theEx);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}
	}
}
