/*
 * Writes and amends barcode state log entries for material goods through a remotable facade. It
 * forwards each call to a new MMGoodsSateRules, returns that object's bool result, and rethrows
 * any exception as LogonException with the original as inner exception.
 */
using System;
using Sylatro.ExceptionManagement;
using BusinessRules.His.MedicalMaterialFull;
namespace BusinessFacade.His.MedicalMaterialFull
{
	public class MMGoodsSateFacade : MarshalByRefObject
	{
		public MMGoodsSateFacade()
		{
		}

		#region "插入物品条码状态日志Insert()"

		/// <summary>
		/// 添加物品条码状态日志
		/// </summary>
		/// <param name="LEECHDOMNO">物品编码ID</param>
		/// <param name="BARCODE">物品条码唯一标示</param>
		/// <param name="STATE">物品状态</param>
		/// <param name="OPERATORID">操作人ID</param>
		/// <param name="OPERATETIME">操作时间</param>
		public bool Insert(string LEECHDOMNO, string BARCODE, string STATE, string OPERATORID, System.DateTime OPERATETIME)
		{
			try
			{
				MMGoodsSateRules goodssate = new MMGoodsSateRules();
				// The facade, not the caller, supplies the first argument: a new GUID string in
				// the default 36-character hyphenated form. It differs on each call and is not
				// returned, so Insert does not tell the caller the new entry's identifier.
				return goodssate.Insert(System.Guid.NewGuid().ToString(),LEECHDOMNO,BARCODE, STATE, OPERATORID, OPERATETIME);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		#endregion

		#region "修改物品条码状态日志Update()"

		/// <summary>
		/// 修改物品条码状态日志
		/// </summary>
		/// <param name="GOODSSTATEID">日志唯一标示</param>
		/// <param name="STATE">物品状态</param>
		/// <param name="OPERATORID">操作人ID</param>
		/// <param name="OPERATETIME">操作时间</param>
		public bool Update(string GOODSSTATEID, string STATE, string OPERATORID, System.DateTime OPERATETIME)
		{
			try
			{
				MMGoodsSateRules goodssate = new MMGoodsSateRules();
				// GOODSSTATEID must identify an existing entry; Insert does not hand that value
				// back.
				return goodssate.Update(GOODSSTATEID,STATE,OPERATORID,OPERATETIME);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		#endregion
	}
}
