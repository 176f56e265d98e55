/*
 * Handles insert, update, delete and lookup for the enterHosMode data by forwarding each call to a
 * new enterHosModeRules object, passing DataSet arguments and results unchanged. Because it
 * derives from MarshalByRefObject, instances can be used by reference across application-domain or
 * remoting boundaries. Most failures are rethrown as LogonException with the original as inner
 * exception; DeleteById instead throws a plain Exception.
 */
using System;
using System.Data;
using System.Collections;
using SystemFramework.NewCommon;
using EntityData.His.Medicare;
using IBusinessRules.His.Medicare;
using Sylatro.ExceptionManagement;
using  BusinessRules.His.Medicare;

namespace BusinessFacade.His.Medicare
{
	/// <summary>
	///入院途径字典操作／人员参数－modeID
	///</summary>
	public class enterHosModeFacade:MarshalByRefObject
	{		
        #region 构造Facade支持类
        /// <summary>
        /// Does nothing, since the facade keeps no fields and each method creates its own rules
        /// object.
        /// </summary>
        public enterHosModeFacade()
        {               
        }
        #endregion

			#region 插入一条数据库信息
    /// <summary>
    /// 插入一条数据库信息
    /// </summary>
    /// <param name="entityData">Insert数据集</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				enterHosModeRules enterObj = new enterHosModeRules();
				// The whole DataSet goes to the rules layer as one argument; which rows or tables
				// are inserted is decided there.
				enterObj.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
			#endregion

    #region 更新一条数据库信息
    /// <summary>
    /// 更新一条数据库信息
    /// </summary>
    /// <param name="entityData">Update数据集</param>
    public void updateEntity(DataSet entityData)
    {
        try
        {
            enterHosModeRules enterObj = new enterHosModeRules();
            // updateEntity and the update method further down forward to two separate rules
            // methods, so callers should pick the one whose rules behaviour they need.
            enterObj.updateEntity(entityData);
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        }
    }
    #endregion
    #region 删除指定的数据库信息
    /// <summary>
    ///  删除指定的数据库信息
    /// </summary>
    /// <param name="entityData">Delete数据集</param>
		
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				enterHosModeRules enterObj = new enterHosModeRules();
				enterObj.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
    #endregion

	#region 根据PrimaryKey

    /// <summary>
    /// 根据PrimaryKey，查找指定的数据集
    /// </summary>
    /// <param name="strKeyValue">达到唯一性的条件</param>

    public DataSet FindByPrimaryKey(object strKeyValue)
    {
        try
        {
            enterHosModeRules enterObj = new enterHosModeRules();
            // A null argument matches both overloads, and C# picks the ArrayList overload as the
            // more specific one; an ArrayList passed as object still uses this overload.
            return enterObj.FindByPrimaryKey(strKeyValue);
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        }


    }

    /// <summary>
    /// 根据PrimaryKey，查找指定的数据集
    /// </summary>
    /// <param name="KeyValue">达到唯一性的条件</param>

    public DataSet FindByPrimaryKey(ArrayList KeyValue)
    {
        try
        {
            enterHosModeRules enterObj = new enterHosModeRules();
            return enterObj.FindByPrimaryKey(KeyValue);
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        }


    }

    #endregion
	
	#region　　获得所有信息
    /// <summary>
    /// 获得所有信息
    /// </summary>
    /// <returns></returns>
    public DataSet FindAll()
    {
        try
        {

            enterHosModeRules enterObj = new enterHosModeRules();
            // Returns the rules layer's DataSet unchanged, without filtering.
            return enterObj.FindAll();


        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        }

    }


    #endregion  
		#region 更新数据库信息
    /// <summary>
    /// 更新数据库信息
    /// </summary>
    /// <param name="entityData">Update记录数据集</param>
		public void update(DataSet entityData)
		{
			try
			{
				enterHosModeRules enterObj = new enterHosModeRules();
				enterObj.update(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion
	#region 删除某条记录
    /// <summary>
    /// 删除某条记录
    /// </summary>
    /// <param name="id"> ID ：modeid</param>
		public void DeleteById(string id)
		{
			try
			{
				enterHosModeRules enterObj = new enterHosModeRules();
				enterObj.DeleteById(id);
			}
			catch(Exception ex)
			{				
				// Wraps in a plain Exception instead of LogonException, so callers that catch only
				// LogonException will not catch failures from this method.
				throw new Exception(ex.Message,ex);
			}
		}   
	#endregion
	}
}
