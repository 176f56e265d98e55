/*
 * Every method here delegates to EPadQuestionTypeMesgRules. The operations are insert, update and
 * delete of DataSets, lookups by single or composite key, a template query by a pinyin string, a
 * full listing and a listing filtered by question type. Each call creates its own rules object,
 * forwards its argument without checking it and returns the result unchanged, so no state passes
 * between calls. Errors of any type are rethrown as LogonException with the original as inner
 * exception.
 */
using System;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// EPadQuestionMesgFacade 的摘要说明。
	/// </summary>
	public class EPadQuestionMesgFacade : MarshalByRefObject
	{
		public EPadQuestionMesgFacade()
		{
		}
		#region EPadQuestionMesgFacade 成员
		/// <summary>
		/// 插入实体EPadQuestionTypeMesg到数据库
		/// </summary>
		/// <param name="entityData">Data of the property.</param>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				// The rules type is EPadQuestionTypeMesgRules, not a class matching this facade's
				// name, so behaviour changes for this data belong in that rules class.
				EPadQuestionTypeMesgRules  rules = new EPadQuestionTypeMesgRules();
                    rules.insertEntity(entityData);

			}
			catch(Exception ex)
			{
				// The original exception travels as InnerException with its message copied, so its
				// type and stack trace remain available to whoever catches the LogonException.
				throw new LogonException(ex.Message, ex);
			}

		}

        /// <summary>
        ///更新实体EPadQuestionTypeMesg到数据库
        /// </summary>
        /// <param name="entityData">Data of the property.</param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                EPadQuestionTypeMesgRules rules = new EPadQuestionTypeMesgRules();
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// 删除EPadQuestionTypeMesg数据库里的记录
        /// </summary>
        /// <param name="entityData">Data of the property.</param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                EPadQuestionTypeMesgRules rules = new EPadQuestionTypeMesgRules();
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
                EPadQuestionTypeMesgRules rules = new EPadQuestionTypeMesgRules();
                // Passing a literal null binds to the ArrayList overload rather than this one,
                // since ArrayList is more specific than object.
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
                EPadQuestionTypeMesgRules rules = new EPadQuestionTypeMesgRules();
                return rules.FindByPrimaryKey(KeyValue);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// 查询模板数据
        /// </summary>
        /// <param name="pinyin">查询的类型</param>
        public System.Data.DataSet FindTemplateData(string pinyin)
        {
            try
            {
                EPadQuestionTypeMesgRules rules = new EPadQuestionTypeMesgRules();
                // The pinyin string is passed as is, with no trimming, case change or null check
                // here, so "ab" and " ab" reach the rules object as different values.
                return rules.FindTemplateData(pinyin);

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
                EPadQuestionTypeMesgRules rules = new EPadQuestionTypeMesgRules();
                // Returns rows without the question-type filter that FindAllBYQuestionType applies
                // below.
                return rules.FindAll();

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// 按问题类型查询所有的数据
        /// </summary>
        /// <returns>DataSet</returns>
        public System.Data.DataSet FindAllBYQuestionType(string QuestionType)
        {
            try
            {
                EPadQuestionTypeMesgRules rules = new EPadQuestionTypeMesgRules();
                // The question type is forwarded unchanged; a null or empty value is not rejected
                // here, and what comes back for it depends on EPadQuestionTypeMesgRules.
                return rules.FindAllBYQuestionType(QuestionType);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        #endregion
    }
}
