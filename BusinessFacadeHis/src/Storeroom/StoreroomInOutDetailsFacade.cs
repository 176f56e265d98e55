/*
 * Exposes storeroom in/out detail operations on a MarshalByRefObject, so remote callers can hold
 * the object by reference. In the code shown, insertEntity, updateEntity and deleteEntity return
 * without touching the DataSet. Every Find method returns null without reading its arguments, so
 * callers must treat a null DataSet as the normal result.
 */
#region 命名空间引用

using System;
using System.Collections;
using System.Data ;
using BusinessRules.His.Storeroom;

#endregion

namespace BusinessFacade.His.Storeroom
{
	/// <summary>
	/// <Para description="摘要">类型名：StoreroomInOutDetailsFacade</Para>
	/// <Para description="摘要">类型功能描述; 名：交易子表业务外观类。</Para>
	/// </summary> 
	public class StoreroomInOutDetailsFacade : MarshalByRefObject
	{
        public StoreroomInOutDetailsFacade(){}


        #region -插-
        

        public void insertEntity(DataSet entityData) {
		}
		#endregion


		#region -改-
 

		public void updateEntity(DataSet entityData) {		
		}
		#endregion


		#region -删-
 
        public void deleteEntity(DataSet entityData)
        {
        }
		#endregion


		#region -查-

        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            return null;
        }

        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            return null ;
        }
 
        public System.Data.DataSet FindByStoreroomID(string StoreroomID)
        {
            return null;
        }

        public System.Data.DataSet FindByLeechdomNO(string LeechdomNO)
        {
            return null;
        }
 
        /// <summary>
        /// startTime and endTime are not read. Null comes back for any range, including one where
        /// startTime is after endTime.
        /// </summary>
        public System.Data.DataSet FindStoreroomInoutdetailsMoney(DateTime startTime, DateTime endTime)
        {
            return null;
        }

        public System.Data.DataSet FindStoreroomInoutSumMoney(System.DateTime startTime, System.DateTime endTime)
        {
            return null;
        }

        /// <summary>
        /// The time strings, DepType, DepNO and LeechdomNO are neither parsed nor validated. Null
        /// is returned for any values.
        /// </summary>
        public System.Data.DataSet FindLeechdomDetails(
            string StartTime, string EndTime, int DepType, string DepNO, string LeechdomNO)
        {
            return null ;
        }
		#endregion
	}
}
