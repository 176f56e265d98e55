/*
 * Offers DataSet writes and a set of lookups, with every method creating a fully qualified
 * BusinessRules.His.Common.LeechdomDosAgeRules object, making one call and returning its DataSet,
 * string or int unchanged. Alongside insert, update, delete, two key lookups and several full
 * listings, it forwards name-based and code-based queries that return single strings, plus a query
 * taking a number and one returning an int. No state is kept between calls, and every exception
 * reaches the caller as a LogonException with the original inside.
 */
using System;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// LeechdomDosAgeFacade 药品剂型业务Facade。
    /// </summary>
    public class LeechdomDosAgeFacade : MarshalByRefObject
	{
		public LeechdomDosAgeFacade()
		{
		}

        /// <summary>
		/// 插入实体LeechdomDosAge到数据库
		/// </summary>
		/// <param name="LeechDosAgeData">Data of the property.</param>
		public void insertEntity(System.Data.DataSet LeechDosAgeData)
		{
			try
			{
				// No using directive imports BusinessRules.His.Common here, so each method names
				// the rules type in full; the DataSet is forwarded exactly as the other write
				// methods forward theirs.
				BusinessRules.His.Common.LeechdomDosAgeRules  rules = new BusinessRules.His.Common.LeechdomDosAgeRules();
                rules.insertEntity(LeechDosAgeData);
			}
			catch(Exception ex)
			{
				// The message is copied and the original exception becomes InnerException, so a
				// caller must look there to learn the real failure type.
				throw new LogonException(ex.Message, ex);
			}

        }

        #region 添加删除修改剂量

        /// <summary>
        /// 更新实体LeechdomDosAge到数据库
        /// </summary>
        /// <param name="entityData">Data of the property.</param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.LeechdomDosAgeRules rules = new BusinessRules.His.Common.LeechdomDosAgeRules();
                 // The update passes the DataSet through as is; which rows change is decided by
                 // the rules object.
                 rules.updateEntity(entityData);    
               
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// 查询实体全部
        /// </summary>
        public System.Data.DataSet FindDosAgeAll()
        {
            try
            {
                BusinessRules.His.Common.LeechdomDosAgeRules rules = new BusinessRules.His.Common.LeechdomDosAgeRules();
                // This facade has several full-listing methods, FindDosAgeAll, FindAll and
                // FindAllDosAge, each forwarding to the rules method of the same name; any
                // difference between their results comes from LeechdomDosAgeRules.
                return rules.FindDosAgeAll();

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 删除LeechdomDosAge数据库里的记录
        /// </summary>
        /// <param name="entityData">Data of the property.</param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.LeechdomDosAgeRules rules = new BusinessRules.His.Common.LeechdomDosAgeRules();
                // Rows to delete are taken from the DataSet given, and nothing is checked here
                // before the call.
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// 查询单值主键
        /// </summary>
        /// <param name="strKeyValue">(编码)</param>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.Common.LeechdomDosAgeRules rules = new BusinessRules.His.Common.LeechdomDosAgeRules();
                // A literal null binds to the ArrayList overload below instead of this one, since
                // ArrayList is more specific than object.
                return rules.FindByPrimaryKey(strKeyValue);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询多值组合主键
        /// </summary>
        /// <param name="KeyValue">列名（值1，值2，值3，...）,字段之间用逗号隔开</param>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Common.LeechdomDosAgeRules rules = new BusinessRules.His.Common.LeechdomDosAgeRules();
                // The ArrayList goes to the rules object unchanged; no check of item count or
                // order is made here.
                return rules.FindByPrimaryKey(KeyValue);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询全部数据
        /// </summary>
        public System.Data.DataSet FindAll()
        {
            try
            {
                BusinessRules.His.Common.LeechdomDosAgeRules rules = new BusinessRules.His.Common.LeechdomDosAgeRules();
                return rules.FindAll();

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据药方名称查出药方编码的方法
        /// </summary>
        /// <param name="dosName">药方名称</param>
        public string FindDosNoByDosName(string dosName)
        {
            try
            {
                BusinessRules.His.Common.LeechdomDosAgeRules rule = new BusinessRules.His.Common.LeechdomDosAgeRules();
                // Returns a single string rather than a DataSet; what comes back when no record
                // matches is decided by the rules method, so callers should test the value before
                // use.
                return rule.FindDosNoByDosName(dosName);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据药方名称查询出病症编码
        /// </summary>
        /// <param name="name">药方名称</param>
        public System.Data.DataSet FindByName(string name)
        {
            try
            {
                BusinessRules.His.Common.LeechdomDosAgeRules rule = new BusinessRules.His.Common.LeechdomDosAgeRules();
                // Takes a name argument like FindDosNoByDosName but returns the DataSet from the
                // rules method rather than one code string.
                return rule.FindByName(name);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据药方名称查询病症
        /// </summary>
        /// <param name="DosName">药方名称</param>
        public string GetPurByDos(string DosName)
        {
            try
            {
                BusinessRules.His.Common.LeechdomDosAgeRules rule = new BusinessRules.His.Common.LeechdomDosAgeRules();
                // GetPurByDos looks up by name and GetPurByDosNo by code, and both return one
                // string, so a caller already holding the code can use GetPurByDosNo instead of
                // going through the name.
                return rule.GetPurByDos(DosName);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据药方和病症查询病症
        /// </summary>
        /// <param name="LeechdomDosAge">药方</param>
        /// <param name="LeechdomPurPose">病症</param>
        public string GetPurPoseByDosAgeAndPurpose(string LeechdomDosAge, string LeechdomPurPose)
        {
            try
            {
                BusinessRules.His.Common.LeechdomDosAgeRules rule = new BusinessRules.His.Common.LeechdomDosAgeRules();
                // The two arguments are passed in declared order; since both are strings, swapping
                // them at the call site compiles and is not caught here.
                return rule.GetPurPoseByDosAgeAndPurpose(LeechdomDosAge, LeechdomPurPose);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据药方编码查询病症
        /// </summary>
        /// <param name="DosNo">药方编码</param>
        public string GetPurByDosNo(string DosNo)
        {
            try
            {
                BusinessRules.His.Common.LeechdomDosAgeRules rule = new BusinessRules.His.Common.LeechdomDosAgeRules();
                return rule.GetPurByDosNo(DosNo);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询没有作废的药方，然后根据传进来的编号进行比较，根据显示，相互剔除
        /// </summary>
        public System.Data.DataSet FindByNo(string No)
        {
            try
            {
                BusinessRules.His.Common.LeechdomDosAgeRules rule = new BusinessRules.His.Common.LeechdomDosAgeRules();
                // The number is forwarded without trimming or parsing; any comparison against it
                // happens inside LeechdomDosAgeRules.
                return rule.FindByNo(No);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询出药方表中没有作废的药方数据
        /// </summary>
        public System.Data.DataSet FindAllDosAge()
        {
            try
            {
                BusinessRules.His.Common.LeechdomDosAgeRules rule = new BusinessRules.His.Common.LeechdomDosAgeRules();
                // This calls the rules method FindAllDosAge, not FindAll or FindDosAgeAll, so
                // check what each returns before replacing one with another.
                return rule.FindAllDosAge();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询出the_base_leechdom_dosage表中没有被使用的药方;
        /// </summary>
        /// <param name="_Leechdomno"></param>
        public int FindSplitByName(string _Leechdomno)
        {
            try
            {
                BusinessRules.His.Common.LeechdomDosAgeRules rule = new BusinessRules.His.Common.LeechdomDosAgeRules();
                // The int is returned unchanged, and its meaning is set by
                // LeechdomDosAgeRules.FindSplitByName; the facade adds no conversion or default,
                // and a failure surfaces as LogonException rather than as a special number.
                return rule.FindSplitByName(_Leechdomno);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion
    }
}
