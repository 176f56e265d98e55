/*
 * Forwards calls from remote callers to MplanMedicRules: DataSet-based insert, update and delete,
 * lookups by key, key list or all rows, deletion by id, and two rate queries. Each method creates
 * a fresh rules object, so calls share nothing and need no set-up order. Any exception comes back
 * as a LogonException with the original inside. FindRate returns a DataSet, while GetOfficalRate
 * returns a single double.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Medicare
{
	/// <summary>
	/// MplanMedicFacade 的摘要说明。
	/// </summary>
	public class MplanMedicFacade : MarshalByRefObject
	{
		public MplanMedicFacade()
		{
		}
        
      
        #region 方法
		/// <summary>
		/// 插入一条新纪录
		/// </summary>
		/// <param name="entityData">实体数据集</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Medicare.MplanMedicRules rule = new BusinessRules.His.Medicare.MplanMedicRules();
				rule.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 更新一条记录
		/// </summary>
		/// <param name="entityData">实体数据集</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Medicare.MplanMedicRules rule = new BusinessRules.His.Medicare.MplanMedicRules();
				rule.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
        
       
         
		/// <summary>
		/// 删除一条记录
		/// </summary>
		/// <param name="entityData">实体数据集</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Medicare.MplanMedicRules rule = new BusinessRules.His.Medicare.MplanMedicRules();
				rule.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// 逐一主键查询
		/// </summary>
		/// <param name="strKeyValue">主键</param>
		/// <returns>包含一条记录的数据集合</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.Medicare.MplanMedicRules rule = new BusinessRules.His.Medicare.MplanMedicRules();
				return rule.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 批量主键查询
		/// </summary>
		/// <param name="KeyValue">主键集</param>
		/// <returns>包含N条记录的数据集</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				BusinessRules.His.Medicare.MplanMedicRules rule = new BusinessRules.His.Medicare.MplanMedicRules();
				// This overload is picked only when the argument is statically an ArrayList; an
				// object-typed variable holding a list goes to the single-key overload above.
				return rule.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
      
		/// <summary>
		/// 查找所有实体
		/// </summary>
		/// <returns>包含所有实体集</returns>
		public DataSet FindAll()
		{
			try
			{
				BusinessRules.His.Medicare.MplanMedicRules rule = new BusinessRules.His.Medicare.MplanMedicRules();
				// The full result from the rules layer comes back in one DataSet; no paging or
				// filtering happens here.
				return rule.FindAll();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

        /// <summary>
        /// This is a second DataSet update path, separate from updateEntity. The two call different
        /// methods of MplanMedicRules, and the facade does nothing to tell their effects apart.
        /// </summary>
        public void update(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Medicare.MplanMedicRules rule = new BusinessRules.His.Medicare.MplanMedicRules();
                rule.update(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// This deletes by a string id, where deleteEntity needs a DataSet. The id is forwarded
        /// without a null or empty check.
        /// </summary>
        public void DeleteById(string id)
        {
            try
            {
                BusinessRules.His.Medicare.MplanMedicRules rule=new BusinessRules.His.Medicare.MplanMedicRules ();
                 rule.DeleteById(id);
            }
            catch (Exception ex)
            {
                 throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 根据 分档档次 统筹类别和当前的病人身份状态来查询 出对应的 医保报销比例
        /// </summary>
        /// <param name="rebateID">分档档次ID</param>
        /// <param name="PatientState">病人医保身份状态</param>
        /// <returns>报销比例</returns>
        public DataSet FindRate(string rebateID,double Tjz,string PatientState,string PatientType)
        {
            try
            {
                BusinessRules.His.Medicare.MplanMedicRules rule = new BusinessRules.His.Medicare.MplanMedicRules();
                // Tjz is a double placed between the string keys. The argument order rebateID,
                // Tjz, PatientState, PatientType must stay aligned with the rules method, because
                // swapping PatientState and PatientType would still compile.
                return rule.FindRate(rebateID, Tjz,PatientState,PatientType);
            }
            catch (Exception ex)
            {
                 throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// This takes only rebateID and PatientState, without Tjz or PatientType, and returns one
        /// double rather than a DataSet.
        /// </summary>
        public double GetOfficalRate(string rebateID, string PatientState)
        {
            try
            {
                BusinessRules.His.Medicare.MplanMedicRules rule = new BusinessRules.His.Medicare.MplanMedicRules();
                return rule.GetOfficalRate(rebateID, PatientState);
            }
            catch (Exception ex)
            {
                 throw new LogonException(ex.Message,ex);
            }
        }
	}
}
