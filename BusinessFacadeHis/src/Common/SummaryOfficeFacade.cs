/*
 * Forwards requests about office summary records to SummaryOfficeRules: DataSet insert and update,
 * each also with an office argument, delete by DataSet or by office id, key lookups, and several
 * queries by office name, office id, charge item code or a pair of offices. Every method creates
 * its own rules object, forwards its arguments and returns the result unchanged, so nothing is
 * shared between calls. Deriving from MarshalByRefObject lets callers in another application
 * domain use it through a proxy. Any failure is rethrown as a LogonException with the original
 * exception as its inner exception.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.Common
{
	/// <summary>
	/// Class <c>SummaryOfficeFacade</c> summary description for SummaryOfficeFacade.
	/// Create Time： 2009-06-06 14:15:51
	/// </summary>
	public class SummaryOfficeFacade:MarshalByRefObject
	{
		#region 构造函数
            /// <summary>
            /// 构造函数
            /// </summary>
            public SummaryOfficeFacade(){}
	     #endregion ;
         #region 增加实体信息
        /// <summary>
        /// 在数据库中插入实体的信息
        /// </summary>
        /// <param name="entityData">包含实体的信息的DataSet</param>
        public void insertEntity(DataSet entityData){
          // Inserts with no office argument; the overload below adds one.
          try{
            SummaryOfficeRules rules=new SummaryOfficeRules();
            rules.insertEntity(entityData);
          }catch(Exception ex){
             // The LogonException keeps the rules-layer error as InnerException.
             throw new LogonException(ex.Message,ex);
          }
       }
       /// <summary>
       ///  在数据库中插入实体的信息
       /// </summary>
        public void insertEntity(DataSet entityData,string strOffice)
        {
            // strOffice is passed alongside the DataSet; how it is applied to the rows is decided
            // by SummaryOfficeRules.
            try
            {
                SummaryOfficeRules rules = new SummaryOfficeRules();
                rules.insertEntity(entityData,strOffice);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 修改实体信息
           /// <summary>
           /// 在数据库中修改实体信息
           /// </summary>
           /// <param name="entityData">包含实体信息的DataSet</param>
        public void updateEntity(DataSet entityData){
          // Plain update of the DataSet with no office scope.
          try{
            SummaryOfficeRules rules=new SummaryOfficeRules();
            rules.updateEntity(entityData);
          }catch(Exception ex){
            throw new LogonException(ex.Message, ex);
          }
       }
         /// <summary>
         /// 在数据库增加(修改)实体信息
         /// </summary>
         public void updateEntity(DataSet entityData, int OfficeID)
         {
             // The office is an int here, unlike the string office in the insert overload, so
             // callers must pass the numeric id.
             try
             {
                 SummaryOfficeRules rules = new SummaryOfficeRules();
                 rules.updateEntity(entityData, OfficeID);
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }

         }

        #endregion
        #region 删除实体信息
               /// <summary>
               /// 在数据中删除实体信息
               /// </summary>
               /// <param name="entityData">包含要被删除的实体的信息</param>
        public void deleteEntity(DataSet entityData){
          // Deletes whatever rows the DataSet describes; for removal by office, see
          // deleteByOffice.
          try{
            SummaryOfficeRules rules=new SummaryOfficeRules();
            rules.deleteEntity(entityData);
          }catch(Exception ex){
             throw new LogonException(ex.Message,ex);
           }
       }
        #endregion
        #region 查找实体信息
           /// <summary>
           /// 找到由主键指定的对象实体
           /// </summary>
           /// <param name="strKeyValue">关键字的值</param>
           /// <returns>包含实体对象的DataSet</returns>
        public DataSet FindByPrimaryKey(Object strKeyValue){
           // Single key of any type, forwarded without checks.
           try{
                SummaryOfficeRules rules=new SummaryOfficeRules();
                return rules.FindByPrimaryKey(strKeyValue);
           }catch(Exception ex){
             throw new LogonException(ex.Message,ex);
            }
       }
       /// <summary>
       ///找到由主键指定的对象实体(复合关键字)
       /// </summary>
       /// <param name="KeyValue">关键字对象数据(QueryCondition的ArrayList)</param>
       /// <returns>包含实体的DataSet</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue){
           // Composite key list, forwarded as is.
           try{
               SummaryOfficeRules rules=new SummaryOfficeRules();
               return rules.FindByPrimaryKey(KeyValue);
           }catch(Exception ex){
             throw new LogonException(ex.Message,ex);
           }
       }
       /// <summary>
       /// 找到满足特定条件的所有实体
       /// </summary>
       /// <returns>DataSet实体集合</returns>
        public DataSet FindAll(){
          // Takes no argument; the set returned is fixed by SummaryOfficeRules.FindAll.
          try{
            SummaryOfficeRules rules=new SummaryOfficeRules();
             return rules.FindAll();
          }catch(Exception ex){
             throw new LogonException(ex.Message,ex);
           }
        }

        /// <summary>
        /// 找到满足特定条件的所有实体(按科处)
        /// </summary>
        /// <returns>DataSet实体集合</returns>
        public DataSet FindAllByOffice(string strOffice)
        {
            // Filters by an office string; FindAllByOfficeID below filters by the office id, which
            // is also passed as a string.
            try
            {
                SummaryOfficeRules rules = new SummaryOfficeRules();
                return rules.FindAllByOffice(strOffice);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 找到满足特定条件的所有实体(按科处的OfficeID处理)
        /// </summary>
        /// <returns>DataSet实体集合</returns>
        public DataSet FindAllByOfficeID(string strOfficeID)
        {
            // The id arrives as a string here, although deleteByOffice takes an int; any
            // conversion is left to the rules layer.
            try
            {
                SummaryOfficeRules rules = new SummaryOfficeRules();
                return rules.FindAllByOfficeID(strOfficeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        /// <summary>
        /// 根据Office删除项目归集科室
        /// </summary>
        public bool deleteByOffice(int OfficeID)
        {
            // Declared without a value; the compiler accepts the return below because every catch
            // path throws, so isTrue is always assigned whenever control reaches it.
            bool isTrue;
            try
            {
                SummaryOfficeRules rules = new SummaryOfficeRules();
                // The bool comes straight from the rules layer; what true or false means is
                // decided there.
                isTrue = rules.deleteByOffice(OfficeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            // Reached only after deleteByOffice has returned normally.
            return isTrue;
        }

        /// <summary>
        /// 根据项目排序科室和归集科室查询记录集
        /// </summary>
        /// <param name="strObjectOffice">项目排序科室</param>
        /// <param name="strSourceOffice">归集科室</param>
        public DataSet FindSourceExecOfficeDistinctnessObjectOffice(string strObjectOffice, string strSourceOffice)
        {
            try
            {
                // Both office strings are forwarded in the order given, object office first and
                // source office second, and the rules method receives them in that order.
                SummaryOfficeRules rules = new SummaryOfficeRules();
                return rules.FindSourceExecOfficeDistinctnessObjectOffice(strObjectOffice, strSourceOffice);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据收费项目查询归集科室记录集，不对归集科室进行区分选择性
        /// </summary>
        /// <param name="Chargeitemcode">收费项目</param>
        public DataSet FindChargeitemOffice(string Chargeitemcode)
        {
            try
            {
                // Single-argument form; the two-argument overload below adds a filter on office
                // name.
                SummaryOfficeRules rules = new SummaryOfficeRules();
                return rules.FindChargeitemOffice(Chargeitemcode);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据收费项目和归集科室名称查询归集科室记录集
        /// </summary>
        /// <param name="Chargeitemcode">收费项目</param>
        /// <param name="OfficeName">归集科室名称</param>
        public DataSet FindChargeitemOffice(string Chargeitemcode, string OfficeName)
        {
            try
            {
                // Adds OfficeName to the charge item code; both strings reach the rules layer
                // unchanged.
                SummaryOfficeRules rules = new SummaryOfficeRules();
                return rules.FindChargeitemOffice(Chargeitemcode, OfficeName);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
	}
}
