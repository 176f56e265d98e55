/*
 * Business layer for doctor-advice glossary terms. Each method opens its own connection, builds a
 * DoctorAdviceGlossaryDAO on it and closes the connection in a finally block. insertEntity,
 * updateEntity and deleteEntity run inside a SingleTransaction that commits on success, or rolls
 * back and rethrows as a LogonException on failure. insertEntity first gives every added row a
 * padded GLOSSARYID. The remaining methods are reads: lookups by key, by condition, by term or by
 * office, plus two single-value queries that return strings.
 */
using Sylatro.Data; 
using System.Data;  
using System;
using System.Collections;
using Sylatro.ExceptionManagement;
namespace BusinessRules.His.Common
{
	public class DoctorAdviceGlossaryRules
	{
		public DoctorAdviceGlossaryRules()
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
			// The GLOSSARYID lookups and the DAO write below both run on the connection this
			// transaction was begun on, so they commit or roll back together.
			tran.Begin();
			try
			{
                EntityDAO.His.Common.DoctorAdviceGlossaryDAO dao = new EntityDAO.His.Common.DoctorAdviceGlossaryDAO(data);
                // Unlike CdosageModeRules.insertEntity, the caller's DataSet is not reduced to its
                // changes: every row stays in it, and only Added rows are modified.
                foreach (System.Data.DataRow row in entityData.Tables[0].Rows)
                {
                    // Rows in any other state keep their GLOSSARYID and are passed on unchanged.
                    if (row.RowState == DataRowState.Added)
                    {                        
                        // A separate lookup is made for each added row, always against C_GLOSSARY.
                        string value = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, "C_GLOSSARY");
                        // Pads to four characters: "8" becomes "0008", while a value of four or
                        // more characters is left as it is.
                        value = value.PadLeft(4, '0');
                        row["GLOSSARYID"] = value;
                    }
                }                
				// The whole DataSet, with the new IDs filled in, goes to the DAO's updateEntity
				// inside the transaction.
				dao.updateEntity(entityData);
				//提交事物
				tran.Commit();
			}
			catch (Exception ex)
			{
				// The rollback ends the transaction before the finally block closes the
				// connection.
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
                EntityDAO.His.Common.DoctorAdviceGlossaryDAO dao = new EntityDAO.His.Common.DoctorAdviceGlossaryDAO(data);
				// The DataSet is passed unchanged; no IDs are assigned on update.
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
                EntityDAO.His.Common.DoctorAdviceGlossaryDAO dao = new EntityDAO.His.Common.DoctorAdviceGlossaryDAO(data);
				// The delete runs inside its own transaction; the DAO decides which rows to remove
				// from the DataSet.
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
                EntityDAO.His.Common.DoctorAdviceGlossaryDAO dao = new EntityDAO.His.Common.DoctorAdviceGlossaryDAO(data);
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
		/// 自定义查询
		/// </summary>
		/// <param name="condition"></param>
		/// <returns></returns>
		public DataSet FindByCondition(string condition)
		{
			//声明数据访问类
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   
			data.Open();
			try
			{
                EntityDAO.His.Common.DoctorAdviceGlossaryDAO dao = new EntityDAO.His.Common.DoctorAdviceGlossaryDAO(data);
				// The condition string is passed to the DAO exactly as given; nothing here checks
				// or changes it.
				return dao.FindByCondition(condition);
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
                EntityDAO.His.Common.DoctorAdviceGlossaryDAO dao = new EntityDAO.His.Common.DoctorAdviceGlossaryDAO(data);
				return dao.FindByPrimaryKey(KeyValue);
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
		public DataSet FindAll()
		{
			//声明数据访问类
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   
			data.Open();
			try
			{
                EntityDAO.His.Common.DoctorAdviceGlossaryDAO dao = new EntityDAO.His.Common.DoctorAdviceGlossaryDAO(data);
				// This FindAll takes no argument; the overloads below also pass a condition and an
				// office name, or just an office name.
				return dao.FindAll();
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
        public DataSet FindByGlossary(string glossary)
        {
            //声明数据访问类
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.DoctorAdviceGlossaryDAO dao = new EntityDAO.His.Common.DoctorAdviceGlossaryDAO(data);
                // The term text is passed through unchanged, and the DAO does the matching.
                return dao.FindByGlossary(glossary);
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
        /// 查询全部
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="officeName"></param>
        /// <returns></returns>
        public DataSet FindAll(string condition, string officeName)
        {
            //声明数据访问类
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.DoctorAdviceGlossaryDAO dao = new EntityDAO.His.Common.DoctorAdviceGlossaryDAO(data);
                // Both strings go to the DAO's two-argument FindAll in the same order as they are
                // received.
                return dao.FindAll(condition, officeName);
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
        /// 查询全部
        /// </summary>
        /// <param name="officeName"></param>
        /// <returns></returns>
        public DataSet FindAll(string officeName)
        {
            //声明数据访问类
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.DoctorAdviceGlossaryDAO dao = new EntityDAO.His.Common.DoctorAdviceGlossaryDAO(data);
                // This overload passes only the office name.
                return dao.FindAll(officeName);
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
        /// 判定是否该名词是否可以自动终止医嘱
        /// </summary>
        /// <returns></returns>
        public string IsAuotoStop(string glossaryID)
        {
            //声明数据访问类
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.DoctorAdviceGlossaryDAO dao = new EntityDAO.His.Common.DoctorAdviceGlossaryDAO(data);
                // Returns the DAO's string answer for this glossary ID directly; nothing here
                // converts it or checks it for null.
                return dao.IsAuotoStop(glossaryID);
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
        /// 根据名词ID获取名词
        /// </summary>
        /// <param name="glossaryID"></param>
        /// <returns></returns>
        public string GetGLOSSARY(string glossaryID)
        {
            //声明数据访问类
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.DoctorAdviceGlossaryDAO dao = new EntityDAO.His.Common.DoctorAdviceGlossaryDAO(data);
                // Returns the term text the DAO finds for the given glossary ID; the connection is
                // closed only after the value has been obtained.
                return dao.GetGLOSSARY(glossaryID);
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
	}

}
