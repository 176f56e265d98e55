/*
 * Delegates DataSet insert, update, delete and key lookups, plus two integer queries, to a newly
 * created ScheculMaxRules object on each call. No fields are kept, so there is no shared state and
 * no required call order. Every method rethrows any exception as LogonException with the original
 * message and inner exception.
 */
namespace BusinessFacade.His.Disjoin
{
	using System;
	using System.Data;
	using System.Collections;
	using Sylatro.ExceptionManagement;
	/// <summary>
	/// ScheculMaxFacade 的摘要说明
	/// </summary>
	public class ScheculMaxFacade : System.MarshalByRefObject
	{
		
		public ScheculMaxFacade()
		{
		}
		/// <summary>
		/// 外部方法
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
			/// 入口
			try
			{
				BusinessRules.His.Disjoin.ScheculMaxRules rule = new BusinessRules.His.Disjoin.ScheculMaxRules();
				rule.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}


		public void updateEntity(DataSet entityData)
		{
			/// 入口
			try
			{
				BusinessRules.His.Disjoin.ScheculMaxRules rule = new BusinessRules.His.Disjoin.ScheculMaxRules();
				rule.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			/// 入口
			try
			{
				BusinessRules.His.Disjoin.ScheculMaxRules rule = new BusinessRules.His.Disjoin.ScheculMaxRules();
				rule.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			/// 入口
			try
			{
				BusinessRules.His.Disjoin.ScheculMaxRules rule = new BusinessRules.His.Disjoin.ScheculMaxRules();
				return rule.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			/// 入口
			try
			{
				BusinessRules.His.Disjoin.ScheculMaxRules rule = new BusinessRules.His.Disjoin.ScheculMaxRules();
				return rule.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
        /// <summary>
        /// Returns the rules object's int unchanged for the given office, doctor, schedule type and
        /// date. The DateTime is passed whole, so any time-of-day part reaches the rules layer too.
        /// </summary>
        public int GetMaxNo(string officeid,string doctorid,string schedultype,DateTime date)
        {
			/// 入口
			try
			{
				BusinessRules.His.Disjoin.ScheculMaxRules rule = new BusinessRules.His.Disjoin.ScheculMaxRules();
                // A failure yields no number. The caller gets LogonException instead, so there is
                // no fallback value such as zero.
                return rule.GetMaxNo(officeid,doctorid,schedultype,date);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
        }
        /// <summary>
        /// This variant of GetMaxNo adds a workType argument and calls the rules method
        /// GetMaxNo_sql, passing all five values through in the same order.
        /// </summary>
        public int GetMaxNo_sql(string officeid, string doctorid, string schedultype, DateTime date, string workType)
        {
			/// 入口
			try
			{
				BusinessRules.His.Disjoin.ScheculMaxRules rule = new BusinessRules.His.Disjoin.ScheculMaxRules();
                return rule.GetMaxNo_sql(officeid, doctorid, schedultype, date,workType);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}

        }
	}
}
