/*
 * Forwards UnPackageDetail inserts and primary-key lookups to a new UnPackageDetailRules instance
 * on each call; failures come back as a LogonException that carries the original message and inner
 * exception.
 */
using System;
using System.Data;
using BusinessRules.His.ProvideService;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.ProvideService
{
    /// <summary>
    /// Summary description for UnPackageDetailFacade.
    /// </summary>
    // Remark:这个一定要生成COM，否则无法访问数据库
    [System.Runtime.InteropServices.ProgId("BusinessFacade_His.ProvideService.UnPackageDetailFacade")]

    public class UnPackageDetailFacade:MarshalByRefObject
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public UnPackageDetailFacade()
		{
		}

        /// <summary>
        /// 向数据库表中添加数据
        /// </summary>
        /// <param name="entityData">要保存的DataSet</param>
        public void insertEntity(DataSet entityData)
        {
            // The DataSet goes to the rules layer as given; nothing here checks for null or empty
            // tables.
            try
            {
                UnPackageDetailRules rules = new UnPackageDetailRules();
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Catching Exception also catches a LogonException from below and wraps it again,
                // so the root cause may sit more than one InnerException deep.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);

            }
        }



        /// <summary>
        /// 更新数据库表中的数据
        /// </summary>
        /// <param name="entityData">要更新的DataSet</param>
        public void updateEntity(DataSet entityData)
        {

        }




        /// <summary>
        /// 从数据库中删除对应的信息
        /// </summary>
        /// <param name="entityData">要删除的DataSet</param>
        public void deleteEntity(DataSet entityData)
        {
            
        }




        /// <summary>
        /// 通过主键找到相应对象的索引信息
        /// </summary>
        /// <param name="strKeyValue">主键的结构</param>
        /// <returns>返回包含该主键的数据集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                UnPackageDetailRules rules = new UnPackageDetailRules();
                // The key is typed as object, so any value, including null, compiles and is
                // forwarded unchanged.
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);

            }
        }
    }
}
