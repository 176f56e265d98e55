/*
 * Looks up a Storeroom_TableDictionary entry by its primary key through TableDictionaryDAO and
 * returns it typed as a DataSet.
 */
using System;
using Sylatro.Data;
using EntityDAO.His.Storeroom;
using SystemFramework.NewCommon;
using IBusinessRules.His.Storeroom;
using System.Data;

namespace BusinessRules.His.Storeroom
{
    /// <summary>
    ///  表名：Storeroom_TableDictionary
    /// </summary>
	public class TableDictionaryRules
    {
        /// <summary>
        /// 描述: 查找
        /// </summary>
        /// <param name="strKeyValue">主键</param>
        /// <returns>实体集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            EntityData.His.Storeroom.TableDictionaryData entity = new EntityData.His.Storeroom.TableDictionaryData();

            IDataAccess dataAccess =DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            // The lookup runs inside a transaction on the same connection. It is committed on
            // success, or rolled back on any exception, which is then rethrown as LogonException.
            SingleTransaction trans = new SingleTransaction(dataAccess);
            try
            {
                trans.Begin();
                TableDictionaryDAO dao = new TableDictionaryDAO(dataAccess);
                // The DAO's result is cast to TableDictionaryData, and that object is what the
                // method returns.
                entity = (EntityData.His.Storeroom.TableDictionaryData)dao.FindByPrimaryKey(strKeyValue);
                trans.Commit();

                return entity;
            }
            catch (System.Exception ex)
            {
                trans.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Closes the connection whether the lookup succeeded or failed.
                dataAccess.Close();
            }
        }
	}
}
