/*
 * Gives COM-visible access to PrsDesinfectionState data by forwarding each call to a fresh
 * PrsDesinfectionStateRules instance and returning its result. Reads return DataSets; writes take
 * a DataSet or a key object. Any failure is wrapped in a LogonException that carries the original
 * message and inner exception, and the class keeps no state between calls.
 */
using System;
using System.Data;
using BusinessRules.His.ProvideService;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.ProvideService
{
    /// <summary>
    /// Summary description for PrsDesinfectionStateFacade.
    /// </summary>
    // Remark:这个一定要生成COM，否则无法访问数据库
    [System.Runtime.InteropServices.ProgId("BusinessFacade_His.ProvideService.PrsDesinfectionStateFacade")]

    public class PrsDesinfectionStateFacade:MarshalByRefObject
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public PrsDesinfectionStateFacade()
		{
		}



        /// <summary>
        /// 从数据库中返回所有的信息
        /// 注：返回的行个数受配置文件的限制（1000行）
        /// </summary>
        /// <returns>返回包含该表格数据的数据集</returns>
        public DataSet FindAllPrsDesinfectionState()
        {
            // The row cap described above is not applied in this method; the facade returns the
            // rules layer's DataSet as is.
            try
            {
                PrsDesinfectionStateRules stateRules = new PrsDesinfectionStateRules();
                return stateRules.FindAllPrsDesinfectionState();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// The static type picks the overload: a list in an ArrayList-typed variable goes to the
        /// next method, while the same list held as object comes here.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                PrsDesinfectionStateRules stateRules = new PrsDesinfectionStateRules();
                return stateRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Multi-value key form; the list is forwarded whole, and its count is not checked.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList strKeyValue)
        {
            try
            {
                PrsDesinfectionStateRules stateRules = new PrsDesinfectionStateRules();
                return stateRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Deletes the rows described by the DataSet; DeleteByPrimaryKey is the key-based path.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                PrsDesinfectionStateRules stateRules = new PrsDesinfectionStateRules();
                stateRules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Key-based delete that needs no DataSet; the key object is forwarded without a type or
        /// null check.
        /// </summary>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            try
            {
                PrsDesinfectionStateRules stateRules = new PrsDesinfectionStateRules();
                stateRules.DeleteByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Insert and update each create their own rules object, so two calls never share one.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                PrsDesinfectionStateRules stateRules = new PrsDesinfectionStateRules();
                stateRules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public void updateEntity(DataSet entityData)
        {
            try
            {
                PrsDesinfectionStateRules stateRules = new PrsDesinfectionStateRules();
                stateRules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
