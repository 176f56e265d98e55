/*
 * Forwards liquid-record operations to a new LiquidMeteRules object created inside each call, so
 * no rules state survives between calls, and the MarshalByRefObject base lets callers in another
 * application domain hold it by reference. The DataSet-based insert, update, delete and the two
 * key lookups wrap any failure in LogonException with the original as inner exception. The
 * inhosid, time and noteid methods instead rethrow a plain Exception carrying only the message, so
 * a caller catching LogonException will not catch those failures.
 */
using System;
using System.Collections;
using System.Data;

namespace BusinessFacade.His.Doctor
{
    public class LiquidMeteFacade: MarshalByRefObject
	{
		/// <summary>
		/// The class declares no fields, so the empty constructor has nothing to set up.
		/// </summary>
		public LiquidMeteFacade()
		{
		}
		#region "增删改"
		public  void insertEntity(DataSet entityData)
		{
            try
            {
                BusinessRules.His.Doctor.LiquidMeteRules rules = new BusinessRules.His.Doctor.LiquidMeteRules();
                // The whole DataSet is passed on; which tables and rows get written is decided by
                // the rules layer, not here.
                rules.insertEntity(entityData);
            }
            catch (Exception e)
            {
                // The message is copied and the caught exception is kept as InnerException, so its
                // original type and stack trace stay available to the caller.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }

		}

		public  void updateEntity(DataSet entityData)
		{
            try
            {
                BusinessRules.His.Doctor.LiquidMeteRules rules = new BusinessRules.His.Doctor.LiquidMeteRules();
                rules.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
		}
		
		public  void deleteEntity(DataSet entityData)
		{
            try
            {
                BusinessRules.His.Doctor.LiquidMeteRules rules = new BusinessRules.His.Doctor.LiquidMeteRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }

		}

		#endregion

		#region "查询方法"
		/// <summary>
		/// An ArrayList argument binds at compile time to the ArrayList overload below, and so does
		/// a bare null literal, since ArrayList is more specific than Object; any other key value
		/// comes here.
		/// </summary>
		public  DataSet FindByPrimaryKey(Object strKeyValue)
		{
			
            try
            {	
                BusinessRules.His.Doctor.LiquidMeteRules rules= new BusinessRules.His.Doctor.LiquidMeteRules();
                return rules.FindByPrimaryKey(strKeyValue);

            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
			
		}

		public  DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
		
			
			
            try
            {	
                BusinessRules.His.Doctor.LiquidMeteRules rules= new BusinessRules.His.Doctor.LiquidMeteRules();
                return rules.FindByPrimaryKey(KeyValue);

            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
			
		}

        /// <summary>
        /// 根据住院号和操作时间查询记录
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="operatedtime">操作时间</param>
        /// <returns>液体管理表</returns>
        public DataSet FindLiquidMeteByInhosIdOperatedTime(string inhosid, DateTime operatedtime)
        {
            try
            {
                BusinessRules.His.Doctor.LiquidMeteRules rules = new BusinessRules.His.Doctor.LiquidMeteRules();
                return rules.FindLiquidMeteByInhosIdOperatedTime(inhosid, operatedtime);

            }
            catch (Exception e)
            {
                // Only the message survives: the new Exception has no inner exception, so the
                // original type and stack trace are not passed on.
                throw new Exception(e.Message);
            }
                
        }
        /// <summary>
        /// 通过记录序号删除一条记录
        /// </summary>
        /// <param name="noteid">记录序号</param>
        public void DeleteEntity(string noteid)
        {
            try
            {
                BusinessRules.His.Doctor.LiquidMeteRules rules = new BusinessRules.His.Doctor.LiquidMeteRules();
                // C# treats this as a method separate from deleteEntity above, which differs in
                // letter case and takes a DataSet instead of a string.
                rules.DeleteEntity(noteid);

            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// 根据住院号和记录时间查询数据
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="begintime">记录起始时间</param>
        /// <param name="endtime">记录结束时间</param>
        public DataSet GetLiquidMeteInhosIdTime(string inhosid, DateTime begintime, DateTime endtime)
        {
            try
            {
                DataSet ds = new DataSet();
                BusinessRules.His.Doctor.LiquidMeteRules rules = new BusinessRules.His.Doctor.LiquidMeteRules();
                // The DataSet handed back is the one from the rules layer; begintime and endtime
                // are forwarded without checking their order.
                ds = rules.GetLiquidMeteInhosIdTime(inhosid,begintime,endtime);
                return ds;

            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
    
		#endregion
	
 
  	} 
}
