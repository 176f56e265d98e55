/*
 * Provides a single lookup that forwards a key to a new TableDictionaryRules object and returns
 * its DataSet. Any exception is rethrown as a LogonException carrying the original message, with
 * the original error as its inner exception.
 */
using System;
using System.Data;


namespace BusinessFacade.His.Storeroom
{
    /// <summary>
    /// TableDictionary Class 药品信息表字典入口类。
    /// </summary>
    public class TableDictionaryFacade:MarshalByRefObject
    {
		/// <summary>
		/// 构造函数 
		/// </summary>
		public TableDictionaryFacade()
		{
		}

        /// <summary>
        /// 根据主键值查找药品信息表字典的记录。
        /// </summary>
        /// <param name="strValue">作为药品信息表字典数据查询条件的键值。</param>
        /// <returns>含查询到的医院药品代码字典记录的数据集。</returns>
        public DataSet FindByPrimaryKey(Object strValue)
        {
            try
            {
                // The rules object is built per call, so no state is kept between lookups.
                BusinessRules.His.Storeroom.TableDictionaryRules rules = new BusinessRules.His.Storeroom.TableDictionaryRules();

                return rules.FindByPrimaryKey(strValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
