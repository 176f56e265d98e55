/*
 * Exposes the T_WorkSetting_Dic operations through a thin layer over T_WorkSetting_DicRules. Each
 * public method creates a fresh rules object, passes its arguments on unchanged and returns the
 * rules result as is, so no state is kept and the methods may be called in any order. Any
 * exception, including one raised while constructing the rules object, is rethrown as
 * LogonException. The new exception keeps the original message and holds the original as its inner
 * exception.
 */
using SystemFramework.NewCommon;
using System;
using System.Data;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// 此类是业务处理的Facade类。所有对上层的交互都通过此类进行。
    /// </summary>
    public class T_WorkSetting_DicFacade : MarshalByRefObject
    {
        /// <summary>
        /// The constructor does nothing. Because the class derives from MarshalByRefObject, callers
        /// in another application domain reach an instance through a proxy rather than a copy.
        /// </summary>
        public T_WorkSetting_DicFacade()
        {

        }

		/// <summary>
		/// 根据主键在数据库中查找实体
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>装载实体DataSet</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			// The try block also covers the constructor call on the next line, so a failure while
			// creating the rules object is wrapped like any other.
			try
			{
				// A new rules object is created for each call, so nothing from an earlier call is
				// held by the facade.
				T_WorkSetting_DicRules rules = new T_WorkSetting_DicRules();
                return rules.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception ex)
			{
				// Every failure, whatever its type, reaches the caller as LogonException; code
				// that needs the original type must read InnerException.
				throw new LogonException(ex.Message, ex);
				
			}
		}

		/// <summary>
		/// 根据entityData删除实体
		/// </summary>
		/// <param name="entityData">要删除的T_WorkSetting_DicDataset</param>
        public void deleteEntity(DataSet entityData)
        {
            try
			{
				T_WorkSetting_DicRules rules = new T_WorkSetting_DicRules();
			    // The whole DataSet is handed over; which of its rows are deleted is decided by
			    // the rules class, not here.
			    rules.deleteEntity(entityData);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
				
			}
        }

		/// <summary>
		/// 根据entityData在数据表T_WorkSetting_Dic中插入一条记录
		/// </summary>
		/// <param name="entityData">T_WorkSetting_DicDataset</param>
        public void insertEntity(DataSet entityData)
        {
            try
			{
				T_WorkSetting_DicRules rules = new T_WorkSetting_DicRules();
				// Nothing is returned, so a caller learns of success only because no
				// LogonException was thrown.
				rules.insertEntity(entityData);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
				
			}
        }

		/// <summary>
		/// 根据entityData[DataRowState.Modified]更新数据表T_WorkSetting_Dic中的记录
		/// </summary>
		/// <param name="entityData">T_WorkSetting_DicDataset</param>
        public void updateEntity(DataSet entityData)
        {
            try
			{
				T_WorkSetting_DicRules rules = new T_WorkSetting_DicRules();
				rules.updateEntity(entityData);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
				
			}
        }

        /// <summary>
        /// 根据AttributeName在数据库中查找实体
        /// </summary>
        /// <param name="AttributeName">属性名称</param>
        /// <returns>装载实体DataSet</returns>
        public DataSet FindByAttributeName(string AttributeName)
         {
            try
             {
                T_WorkSetting_DicRules rules = new T_WorkSetting_DicRules();
                // AttributeName goes through unchanged, with no check here for null or empty text.
                return rules.FindByAttributeName(AttributeName);
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);

             }
        }

        /// <summary>
        /// 查找全部记录
        /// </summary>
        /// <returns>T_WorkSetting_Dic表的记录集合</returns>
        public DataSet FindAll()
        {
            try
            {
                T_WorkSetting_DicRules rules = new T_WorkSetting_DicRules();
                return rules.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }
        }

        /// <summary>
        /// 返回一个表
        /// </summary>
        /// <returns>符合条件的记录集合</returns>
        public DataSet GetDataSetBySql(string strSql)
        {
            try
            {
                T_WorkSetting_DicRules rules = new T_WorkSetting_DicRules();
                // strSql is passed through exactly as given; this facade neither inspects nor
                // alters the statement.
                return rules.GetDataSetBySql(strSql);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }
        }

        /// <summary>
        /// 执行Sql语句 
        /// </summary>
        /// <returns>受影响行数</returns>
        public int ExecuteSql(string strSql)
        {
            try
            {
                T_WorkSetting_DicRules rules = new T_WorkSetting_DicRules();
                // The count from the rules layer is returned unchanged; the facade adds no
                // interpretation of its own.
                return rules.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }
        }
    }
}
