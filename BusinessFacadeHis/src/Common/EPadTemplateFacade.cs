/*
 * Serves electronic medical record form templates by delegating to
 * BusinessRules.His.Common.EPadTemplateRules. Each method creates its own rules object, passes its
 * arguments straight through and returns the result, or nothing. The many overloads differ only in
 * which filters they forward, such as pad type, office, template type, status, owner or operator,
 * and leave all querying to the rules class. A failure in building the rules object or in the call
 * reaches the caller as a LogonException with the original message and exception attached. There
 * are no fields, so methods can be called in any order and keep nothing between calls.
 */
namespace BusinessFacade.His.Common
{
	using System;
	using System.Data;
	using Sylatro.ExceptionManagement;
	using System.Collections;

	/// <summary>
	/// 电子病历窗体模板业务逻辑门面
	/// </summary>
    [Serializable]
	public class EPadTemplateFacade : MarshalByRefObject
	{
		/// <summary>
		/// Empty; instances carry no state, so one instance can serve any number of calls.
		/// </summary>
		public EPadTemplateFacade()
		{
		}

		#region 插入记录
		/// <summary>
		/// 插入记录.
		/// 插入一条或多条电子病历窗体模板记录
		/// </summary>
		/// <param name="entityData">电子病历窗体模板数据集</param>		
		public void insertEntity(DataSet entityData)
		{
			// The try covers the rules constructor as well as the call, so even a failure to set
			// up the rules object reaches the caller wrapped.
			try
			{
				BusinessRules.His.Common.EPadTemplateRules entityRules = new BusinessRules.His.Common.EPadTemplateRules();
				entityRules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				// Only the message and the caught exception are passed on. A caller that catches a
				// specific exception type, such as a data error, will not match here and has to
				// catch LogonException instead.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region 更新记录
		/// <summary>
		/// 更新记录.
		/// 更新一条或多条电子病历窗体模板记录
		/// </summary>
		/// <param name="entityData">电子病历窗体模板数据集</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.EPadTemplateRules entityRules = new BusinessRules.His.Common.EPadTemplateRules();
				// updateEntity and update below both take a whole DataSet but call different rules
				// methods, so the two are not interchangeable.
				entityRules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion
        #region 更新记录
        /// <summary>
        /// 更新记录.
        /// 更新一条或多条电子病历窗体模板记录
        /// </summary>
        /// <param name="entityData">电子病历窗体模板数据集</param>
        public void update(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.EPadTemplateRules entityRules = new BusinessRules.His.Common.EPadTemplateRules();
                // Forwards to the rules class's update method, not to updateEntity; which rows or
                // tables change is decided there.
                entityRules.update(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
		#region 删除记录
		/// <summary>
		/// 删除记录.
		/// 删除一条或多条电子病历窗体模板记录
		/// </summary>
		/// <param name="entityData">电子病历窗体模板数据集</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.EPadTemplateRules entityRules = new BusinessRules.His.Common.EPadTemplateRules();
				// Deletes by DataSet; the string overload below deletes by form code instead, and
				// the compiler picks between the two by the argument's static type.
				entityRules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion
        #region 删除记录
        /// <summary>
        /// 删除记录.
        /// 删除一条或多条电子病历窗体模板记录
        /// </summary>
        /// <param name="templateId">窗体编码</param>
        public void deleteEntity(string templateId)
        {
            try
            {
                BusinessRules.His.Common.EPadTemplateRules entityRules = new BusinessRules.His.Common.EPadTemplateRules();
                // templateId goes through unchecked, so a null or empty value is left to the rules
                // class. A null literal without a cast will not compile here, because it matches
                // both deleteEntity overloads.
                entityRules.deleteEntity(templateId);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
		#region 根据主键查询一条记录
		/// <summary>
		/// 根据主键查询一条记录.
		/// 根据主键查询一条电子病历窗体模板记录
		/// </summary>
		/// <param name="strKeyValue">窗体编码</param>
		/// <returns>电子病历窗体模板数据集</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.Common.EPadTemplateRules entityRules = new BusinessRules.His.Common.EPadTemplateRules();
				// There are three FindByPrimaryKey overloads, and this object one is reached only
				// when the argument's static type is neither string nor ArrayList. Examples are a
				// boxed number or a value already typed as object.
				return entityRules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion
		#region 根据主键查询一条记录
		/// <summary>
		/// 根据主键查询记录.
		/// 根据主键查询电子病历窗体模板记录
		/// </summary>
		/// <param name="KeyValue">窗体编码</param>
		/// <returns>电子病历窗体模板数据集</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				BusinessRules.His.Common.EPadTemplateRules entityRules = new BusinessRules.His.Common.EPadTemplateRules();
				// An ArrayList argument binds here. A bare null literal matches this overload and
				// the string overload equally well and fails to compile, so the caller needs a
				// cast.
				return entityRules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion
        #region 根据主键查询电子病历窗体模板各表数据集记录
        /// <summary>
        /// 根据主键查询记录.
        /// 根据主键查询电子病历窗体模板数据集记录
        /// </summary>
        /// <param name="templateId">窗体编码</param>
        /// <returns>电子病历窗体模板数据集</returns>
        public DataSet FindByPrimaryKey(string templateId)
        {
            try
            {
                BusinessRules.His.Common.EPadTemplateRules entityRules = new BusinessRules.His.Common.EPadTemplateRules();
                // A string key binds to this overload rather than the object one, so code that
                // passes a form code held in a string variable reaches the rules method that takes
                // a string.
                return entityRules.FindByPrimaryKey(templateId);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
		#region 查询所有的系统窗体
		/// <summary>
		/// 查询所有记录.
		/// 查询所有电子病历窗体模板记录
		/// </summary>
		/// <returns>电子病历窗体模板数据集</returns>
		public DataSet FindAll()
		{
			try
			{
				BusinessRules.His.Common.EPadTemplateRules entityRules = new BusinessRules.His.Common.EPadTemplateRules();
				// Returns the rules result unchanged. DataSet is not a MarshalByRefObject, so
				// across a remoting boundary it is serialized, and the caller edits its own copy.
				return entityRules.FindAll();
			}
			catch (Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion
		#region 根据病历类型查找病历窗体模板
		/// <summary>
		/// 根据某种病历类型查询出其所有病历窗体模板记录
		/// </summary>
		/// <param name="padNameID">病历类型</param>
		/// <param name="templateType">窗体类型</param>
		/// <returns>病历窗体模板记录</returns>
		public DataSet FindByPadType(string padNameID,string templateType)
		{
			try
			{
				BusinessRules.His.Common.EPadTemplateRules entityRules = new BusinessRules.His.Common.EPadTemplateRules();
				// padNameID and templateType keep their order when forwarded. Swapping the two
				// strings would still compile and would silently change the filter.
				return entityRules.FindByPadType(padNameID,templateType);
			}
			catch (Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
        #endregion

        #region 根据病历类型查找病历窗体模板
        /// <summary>
        /// 根据某种病历类型查询出其所有病历窗体模板记录
        /// </summary>
        /// <param name="templateType">窗体类型</param>
        /// <returns>病历窗体模板记录</returns>
        public DataSet FindByPadType(string templateType)
        {
            try
            {
                BusinessRules.His.Common.EPadTemplateRules entityRules = new BusinessRules.His.Common.EPadTemplateRules();
                // Only templateType is forwarded, so no pad type reaches the rules query.
                return entityRules.FindByPadType(templateType);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
		#region 根据病历科室查找病历窗体模板
		/// <summary>
		/// 根据某种病历科类型查询出其所有病历窗体模板记录
		/// </summary>
		/// <param name="padNameID">病历类型</param>
		/// <param name="padOfficeID">病历科室</param>
		/// <param name="templateType">窗体类型</param>
		/// <returns>病历窗体模板记录</returns>
		public DataSet FindByPadOffice(string padNameID,string padOfficeID,string templateType)
		{
			try
			{
				BusinessRules.His.Common.EPadTemplateRules entityRules = new BusinessRules.His.Common.EPadTemplateRules();
				// The three strings go in the order pad type, office, template type. Because every
				// parameter is a string, the compiler does not catch an argument mix-up.
				return entityRules.FindByPadOffice(padNameID,padOfficeID,templateType);
			}
			catch (Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
        #endregion
        #region 根据病历科室查找病历窗体模板
        /// <summary>
        /// 根据某种病历科类型查询出其所有病历窗体模板记录
        /// </summary>
        /// <param name="padOfficeID">病历科室</param>
        /// <param name="templateType">窗体类型</param>
        /// <returns>病历窗体模板记录</returns>
        public DataSet FindByPadOffice(string padOfficeID,string templateType)
        {
            try
            {
                BusinessRules.His.Common.EPadTemplateRules entityRules = new BusinessRules.His.Common.EPadTemplateRules();
                // The two-argument form drops the pad type and forwards the office, then the
                // template type.
                return entityRules.FindByPadOffice(padOfficeID,templateType);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 根据病历科室和状态查找病历窗体模板
		/// <summary>
		/// 根据某种病历科类型查询出其所有病历窗体模板记录
		/// </summary>
		/// <param name="padOfficeID">病历科室</param>
		/// <param name="templateType">窗体类型</param>
        /// <param name="status">状态</param>
		/// <returns>病历窗体模板记录</returns>
        public DataSet FindByPadOfficeAndStatus(string padOfficeID, string templateType, string status)
        {
            try
            {
                BusinessRules.His.Common.EPadTemplateRules entityRules = new BusinessRules.His.Common.EPadTemplateRules();
                // status is a plain string, so its format is up to the rules layer; the facade
                // does not look at its value.
                return entityRules.FindByPadOfficeAndStatus(padOfficeID, templateType, status);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
		#endregion
        #region 根据病历类型和病历科室和状态查找病历窗体模板
        /// <summary>
		/// 根据某种病历科类型查询出其所有病历窗体模板记录
		/// </summary>
		/// <param name="padNameID">病历类型</param>
		/// <param name="padOfficeID">病历科室</param>
		/// <param name="templateType">窗体类型</param>
        /// <param name="status">状态</param>
		/// <returns>病历窗体模板记录</returns>
        public DataSet FindByPadOfficeAndStatus(string padNameID, string padOfficeID, string templateType, string status)
        {
            try
            {
                BusinessRules.His.Common.EPadTemplateRules entityRules = new BusinessRules.His.Common.EPadTemplateRules();
                // Adds the pad type ahead of office, template type and status, in the same order
                // the rules method receives them.
                return entityRules.FindByPadOfficeAndStatus(padNameID, padOfficeID, templateType, status);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 根据病历科室和状态查找病历窗体模板
        /// <summary>
		/// 根据某种病历科类型查询出其所有病历窗体模板记录
		/// </summary>
		/// <param name="padOfficeID">病历科室</param>
        /// <param name="templateType">窗体类型</param>
		/// <returns>病历窗体模板记录</returns>
        public DataSet FindByPadOfficeAndStatus124(string padOfficeID, string templateType)
        {
            try
            {
                BusinessRules.His.Common.EPadTemplateRules entityRules = new BusinessRules.His.Common.EPadTemplateRules();
                // Unlike FindByPadOfficeAndStatus, this method receives no status argument, so the
                // caller cannot choose one. Office and template type are its only inputs.
                return entityRules.FindByPadOfficeAndStatus124(padOfficeID, templateType);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 根据病历类型和病历科室和状态查找病历窗体模板
        /// <summary>
		/// 根据某种病历科类型查询出其所有病历窗体模板记录
		/// </summary>
		/// <param name="padNameID">病历类型</param>
		/// <param name="padOfficeID">病历科室</param>
        /// <param name="templateType">窗体类型</param>
		/// <returns>病历窗体模板记录</returns>
        public DataSet FindByPadOfficeAndStatus124(string padNameID, string padOfficeID, string templateType)
        {
            try
            {
                BusinessRules.His.Common.EPadTemplateRules entityRules = new BusinessRules.His.Common.EPadTemplateRules();
                // Puts the pad type in front of office and template type; otherwise it is the same
                // pass-through as the two-argument form.
                return entityRules.FindByPadOfficeAndStatus124(padNameID, padOfficeID, templateType);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 根据病历科室和操作员查找该科室有某模板类型的记录
        /// <summary>
        /// 根据病历科室和操作员查找该科室有某模板类型的记录
        /// </summary>
        /// <param name="padOfficeID">病历科室</param>
        /// <param name="userid">操作员</param>
        /// <returns>病历窗体模板记录</returns>
        public DataSet FindPadTypeOffice(string padOfficeID, string userid)
        {
            try
            {
                BusinessRules.His.Common.EPadTemplateRules entityRules = new BusinessRules.His.Common.EPadTemplateRules();
                // Office and operator are forwarded in that order; the facade neither looks up nor
                // validates the operator.
                return entityRules.FindPadTypeOffice(padOfficeID, userid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 根据病历科室和操作员查找该科室有某模板类型的记录
        /// <summary>
        /// 根据病历科室和操作员查找该科室有某模板类型的记录
        /// </summary>
        /// <param name="padNameID">病历类型</param>
        /// <param name="padOfficeID">病历科室</param>
        /// <param name="userid">操作员ID</param>
        /// <returns>病历窗体模板记录</returns>
        public DataSet FindPadTypeOffice(string padNameID, string padOfficeID, string userid)
        {
            try
            {
                BusinessRules.His.Common.EPadTemplateRules entityRules = new BusinessRules.His.Common.EPadTemplateRules();
                // The three-argument form puts the pad type first, then the office, then the
                // operator.
                return entityRules.FindPadTypeOffice(padNameID, padOfficeID, userid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
		#region 查找系统中所有处于登记状态的病历窗体模板
		/// <summary>
		/// 查找系统中所有处于登记状态的病历窗体模板
		/// </summary>
		/// <returns>病历窗体模板记录</returns>
		public DataSet FindPadAllAudit()
		{
			try
			{
				BusinessRules.His.Common.EPadTemplateRules entityRules = new BusinessRules.His.Common.EPadTemplateRules();
				// Takes no arguments; the whole filter lives in the rules method, and the result
				// is handed back exactly as that method builds it.
				return entityRules.FindPadAllAudit();
			}
			catch (Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
        #endregion
        #region 查找系统中所有处于登记状态的病历窗体模板
        /// <summary>
        /// 查找系统中所有处于登记状态的病历窗体模板
        /// </summary>
        /// <param name="padNameID">病历类型</param>
        /// <returns>病历窗体模板记录</returns>
        public DataSet FindPadAllAudit(string padNameID)
        {
            try
            {
                BusinessRules.His.Common.EPadTemplateRules entityRules = new BusinessRules.His.Common.EPadTemplateRules();
                // Narrows the same query by pad type; a null or empty padNameID is forwarded as it
                // is.
                return entityRules.FindPadAllAudit(padNameID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
		#region 查找某病历的所有的处于状态的模板并且属于某科室或者公共的和个人的
		/// <summary>
		/// 查找某病历的所有的处于状态的模板并且属于某科室或者公共的和个人的
		/// </summary>
		/// <returns>病历窗体模板记录</returns>
		public DataSet FindByOwner(string padNameID,string ownerID,string templateType)
		{
			try
			{
				BusinessRules.His.Common.EPadTemplateRules entityRules = new BusinessRules.His.Common.EPadTemplateRules();
				// The arguments are forwarded in the order pad type, owner, template type; the
				// facade applies no owner check of its own.
				return entityRules.FindByOwner(padNameID,ownerID,templateType);
			}
			catch (Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion
	}
}
