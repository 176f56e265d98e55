/*
 * Exposes insert, update, delete, single-key lookup and full-listing operations for TDiagspectype
 * data. Each operation passes its DataSet or key straight to a newly created TDiagspectypeRules
 * object and returns that object's result unchanged. The class holds no fields, so calls share no
 * state here and may come in any order. Every failure, of whatever type, reaches the caller as a
 * LogonException.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Clinic;

namespace BusinessFacade.His.Clinic
{
	/// <summary>
	/// 基础数据用的FACADE
	/// </summary>
	public class TDiagspectypeFacade :BusinessFacadeBase
	{
		#region TDiagspectypeFacade 成员
		/// <summary>
		/// 插入实体TDiagspectypeFacades到数据库
		/// </summary>
		/// <param name="entityData">Data of the property.</param>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
                // A new rules object per call means nothing from an earlier insert or lookup
                // carries over; creating it inside the try also brings a constructor failure under
                // the same wrapping.
                TDiagspectypeRules	rules = new TDiagspectypeRules();
                rules.insertEntity(entityData);

			}
			catch(Exception ex)
			{
				// The message is copied and the original exception kept as InnerException, so a
				// caller that must tell one failure from another has to inspect InnerException; a
				// catch for the original type will not match here.
				throw new LogonException(ex.Message, ex);
			}

		}

        /// <summary>
        ///更新实体TDiagspectypeFacade到数据库
        /// </summary>
        /// <param name="entityData">Data of the property.</param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                TDiagspectypeRules rules = new TDiagspectypeRules();
                rules.updateEntity(entityData);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// 删除TDiagspectype数据库里的记录
        /// </summary>
        /// <param name="entityData">Data of the property.</param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                TDiagspectypeRules rules = new TDiagspectypeRules();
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
        /// <param name="strKeyValue">(主键值)</param>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                TDiagspectypeRules rules = new TDiagspectypeRules();
                // The DataSet comes back exactly as the rules object built it; no rows are
                // checked, so an absent key yields whatever TDiagspectypeRules returns for no
                // match.
                return rules.FindByPrimaryKey(strKeyValue);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
  
        /// <summary>
        /// 查询所有的数据
        /// </summary>
        /// <returns>DataSet</returns>
        public System.Data.DataSet FindAll()
        {
            try
            {
                TDiagspectypeRules rules = new TDiagspectypeRules();
                // No filter or ordering is added here; the rows and their order are decided by
                // TDiagspectypeRules.FindAll.
                return rules.FindAll();

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
		#endregion
	}
}
