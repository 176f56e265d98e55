/*
 * Front end for department stock-taking: creating stocktake sheets, querying audited and unaudited
 * sheets, adjusting, auditing, deleting and report lookups, all handled by a DeptInventoryRules
 * object. Most methods create a new rules object, make one call and wrap any exception in a
 * LogonException, so no state is kept between calls. Two methods also change the data as it passes
 * through: FindAdjustInvertory adds pack-unit quantities to every row it returns, and
 * UpdateInvertory turns edited pack quantities back into base units before saving. A UnitToPack
 * object does both conversions, using each row's CHANGERATIO column. The class is a
 * MarshalByRefObject, so remote callers reach it by reference.
 */
using System;
using System.Collections;
using System.Data;
using BusinessRules.His.Storeroom;
using EntityData.His.Storeroom;
using Sylatro.Framework.Common;
using Sylatro.ExceptionManagement;
using System.Management;
using System.Runtime.Remoting;

namespace BusinessFacade.His.Storeroom
{
	/// <summary>
	/// DeptInventoryFacade 的摘要说明。
	/// </summary>
	public class DeptInventoryFacade : MarshalByRefObject
	{
		/// <summary>
		/// No fields to set up; every method works on its own local rules object.
		/// </summary>
		public DeptInventoryFacade()
		{
		}
		/// <summary>
		/// 插入一个实体
		/// </summary>

		public void insertEntity(DataSet entityData)
        {
            try
            {
                // The rules object is built inside the try so that a failing constructor is also
                // wrapped.
                DeptInventoryRules rules = new DeptInventoryRules();
                //执行业务规则，插入实体数据
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception, and callers only need to
                // catch LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 更新一个实体
		/// </summary>

		public void updateEntity(DataSet entityData)
        {
            try
            {
                DeptInventoryRules rules = new DeptInventoryRules();
                //执行业务规则，更新实体数据
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 删除一个实体
		/// </summary>

		public void deleteEntity(DataSet entityData)
        {
            try
            {
                //执行业务规则，删除实体数据
                DeptInventoryRules rules = new DeptInventoryRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            }

        }

		/// <summary>
		/// 通过主键进行查找
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
            try
            {
                DeptInventoryRules rules = new DeptInventoryRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
            try
            {
                DeptInventoryRules rules = new DeptInventoryRules();
                // Overload for keys made of several values; the ArrayList goes to the rules layer
                // as given.
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 新增一条盘点表
		/// </summary>
		/// <param name="Type">类型：药剂科1、药库2</param>
		/// <param name="InventoryDeptID"></param>
		/// <param name="OperatorID"></param>
		public void AddNewInventory(string Type,string InventoryDeptID,string OperatorID)
		{
            try
            {
                DeptInventoryRules rules = new DeptInventoryRules();
                // All three strings are passed through unchanged; this layer does not check Type,
                // the department ID or the operator ID.
                rules.AddNewInventory(Type, InventoryDeptID, OperatorID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		/// <summary>
		/// 新增所有药品盘点表记录
		/// </summary>
		/// <param name="Type"></param>
		/// <param name="InventoryDeptID"></param>
		/// <param name="OperatorID"></param>
		public void AddNewInventoryAll(string Type,string InventoryDeptID,string OperatorID)
		{
            try
            {
                DeptInventoryRules rules = new DeptInventoryRules();
                // Same arguments as AddNewInventory, but forwarded to AddNewInventoryAll on the
                // rules object.
                rules.AddNewInventoryAll(Type, InventoryDeptID, OperatorID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 查询未审核盘点表
		/// </summary>
		/// <param name="InventoryDeptID"></param>
		/// <param name="InventoryDate"></param>
		/// <returns></returns>
		public DataSet FindNotAuditInvertory(string InventoryDeptID,string InventoryDate)
		{
            try
            {
                DeptInventoryRules rules = new DeptInventoryRules();
                // The stocktake date stays a string all the way to the rules layer; this layer
                // does no date parsing or checking.
                return rules.FindNotAuditInvertory(InventoryDeptID, InventoryDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 查询已审核盘点表
		/// </summary>
		/// <param name="InventoryDeptID"></param>
		/// <param name="InventoryDate"></param>
		/// <returns></returns>
		public DataSet FindAuditInvertory(string InventoryDeptID,string InventoryDate)
		{
            try
            {
                DeptInventoryRules rules = new DeptInventoryRules();
                // Audited sheets for one department and date; FindAuditInvertoryX below takes the
                // same arguments.
                return rules.FindAuditInvertory(InventoryDeptID, InventoryDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询已审核盘点表(物品)
        /// </summary>
        /// <param name="InventoryDeptID"></param>
        /// <param name="InventoryDate"></param>
        /// <returns></returns>
        public DataSet FindAuditInvertoryX(string InventoryDeptID, string InventoryDate)
        {
            try
            {
                DeptInventoryRules rules = new DeptInventoryRules();
                // Same arguments as FindAuditInvertory, forwarded to the rules method with the X
                // suffix.
                return rules.FindAuditInvertoryX(InventoryDeptID, InventoryDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		/// <summary>
		/// 查询已审核的明细账
		/// </summary>
		/// <param name="InventoryDeptID"></param>
		/// <param name="InventoryDate"></param>
		/// <returns></returns>
		public DataSet FindAuditInvertoryDetail(string InventoryDeptID,string InventoryDate)
		{
            try
            {
                DeptInventoryRules rules = new DeptInventoryRules();
                // Detail rows for the same department and date key as the audited-sheet queries.
                return rules.FindAuditInvertoryDetail(InventoryDeptID, InventoryDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询已审核的明细账物品
        /// </summary>
        /// <param name="InventoryDeptID"></param>
        /// <param name="InventoryDate"></param>
        /// <returns></returns>
        public DataSet FindAuditInvertoryDetailX(string InventoryDeptID, string InventoryDate)
        {
            try
            {
                DeptInventoryRules rules = new DeptInventoryRules();
                // Counterpart of FindAuditInvertoryDetail, calling the rules method with the X
                // suffix.
                return rules.FindAuditInvertoryDetailX(InventoryDeptID, InventoryDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


		/// <summary>
		/// 查询已审核盘点表调整数量
		/// </summary>
		/// <param name="InventoryDeptID"></param>
		/// <param name="InventoryDate"></param>
		/// <returns></returns>
		public DataSet FindAdjustInvertory(string InventoryDeptID,string InventoryDate)
		{
            try
            {
                DeptInventoryData InvData;
                DeptInventoryRules Rules = new DeptInventoryRules();
                // The cast needs the rules layer to return a DeptInventoryData; any other DataSet
                // makes the cast throw, and the catch below wraps that error.
                InvData = (DeptInventoryData)Rules.FindAdjustInvertory(InventoryDeptID, InventoryDate);

                // One converter serves every row; each row supplies its own CHANGERATIO, so rows
                // with different ratios are converted independently.
                UnitToPack pck = new UnitToPack();
                // Only the first table is read, and every row in it gets both pack columns filled
                // in.
                foreach (DataRow row in InvData.Tables[0].Rows)
                {
                    row.BeginEdit();
                    // CHANGERATIO and EXISTINGSTORAGE go through Convert.ToInt32, so a DBNull or
                    // non-numeric value in either throws, and the whole call fails with a
                    // LogonException and returns no data.
                    row["PACKEXISTINGSTORAGE"] = pck.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["EXISTINGSTORAGE"]));
                    // The stocktake quantity FACTSTORAGE is converted with the same ratio as the
                    // stored quantity, so the two pack columns can be compared.
                    row["PACKFACTSTORAGE"] = pck.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["FACTSTORAGE"]));
                    row.EndEdit();
                }
                // Accepting the changes marks the filled-in pack columns as unchanged. If the
                // returned set is edited and passed to UpdateInvertory, only rows edited after
                // this call count as Modified there.
                InvData.AcceptChanges();
                // Rows in the returned set are all Unchanged, with base-unit and pack-unit
                // quantities side by side.
                return InvData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 修改盘点表
		/// </summary>
		/// <param name="Invdata"></param>
        public void UpdateInvertory(DeptInventoryData Invdata)
        {
            try
            {
                DeptInventoryRules Rules = new DeptInventoryRules();
                // UnitToPack here goes the opposite way from FindAdjustInvertory, from the
                // pack-unit text back to base units.
                UnitToPack pck = new UnitToPack();
                // Only the first table is scanned, matching the table FindAdjustInvertory fills
                // in.
                foreach (DataRow row in Invdata.Tables[0].Rows)
                {
                    // Only rows in the Modified state are converted. Added, Deleted and Unchanged
                    // rows keep the FACTSTORAGE they already hold, and Deleted rows are skipped,
                    // which matters because reading a deleted row's current values throws.
                    if (row.RowState == DataRowState.Modified)
                    {
                        row.BeginEdit();
                        // PACKFACTSTORAGE is read with ToString, so the converter gets the edited
                        // pack quantity as text; a DBNull there becomes an empty string.
                        row["FACTSTORAGE"] = pck.GetUnitAmount(Convert.ToInt32(row["CHANGERATIO"]), row["PACKFACTSTORAGE"].ToString());
                        // EndEdit leaves the row Modified, so the changed FACTSTORAGE is part of
                        // the data saved in the next step.
                        row.EndEdit();
                    }
                }
                // Saving happens only after every modified row has been converted, so the
                // base-unit column holds the new values; saving first would store the old
                // FACTSTORAGE.
                Rules.UpdateInvertory(Invdata);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 审核盘点表
		/// </summary>
		/// <param name="Invdata"></param>
		public void AuditSaveInvertory(DeptInventoryData Invdata)
		{
            try
            {
                DeptInventoryRules rules = new DeptInventoryRules();
                // The DeptInventoryData is passed as it stands, without the pack-to-unit
                // conversion UpdateInvertory does.
                rules.AuditSaveInvertory(Invdata);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 审核
		/// </summary>
		/// <param name="OfficeType"></param>
		/// <param name="Invdata"></param>
		public void AuditSaveInvertoryChangeStock(string OfficeType,DeptInventoryData Invdata)
		{
            try
            {
                DeptInventoryRules rules = new DeptInventoryRules();
                // Like AuditSaveInvertory, but also passes OfficeType to the rules layer's
                // AuditSaveInvertoryChangeStock.
                rules.AuditSaveInvertoryChangeStock(OfficeType, Invdata);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 删除已审核盘点表
		/// </summary>
		/// <param name="InventoryDeptID"></param>
		/// <param name="InventoryDate"></param>
		public void DeleteInvertory(string InventoryDeptID,string InventoryDate)
		{
            try
            {
                DeptInventoryRules rules = new DeptInventoryRules();
                // The department and date strings go to the rules layer unchanged.
                rules.DeleteInvertory(InventoryDeptID, InventoryDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 删除已审核全部盘点记录
		/// </summary>
		/// <param name="InventoryDeptID"></param>
		/// <param name="InventoryDate"></param>
		public void DeleteInvertoryAll(string InventoryDeptID,string InventoryDate)
		{
            try
            {
                DeptInventoryRules rules = new DeptInventoryRules();
                // Same key as DeleteInvertory, forwarded to DeleteInvertoryAll on the rules
                // object.
                rules.DeleteInvertoryAll(InventoryDeptID, InventoryDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 获取启用日期
		/// </summary>
		public string GetEndInventoryDate(string InventoryDeptID)
		{
            try
            {
                DeptInventoryRules rules = new DeptInventoryRules();
                // Returns a date as a string straight from the rules layer; this layer does no
                // parsing.
                return rules.GetEndInventoryDate(InventoryDeptID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		/// <summary>
		/// 判断是否停用
		/// </summary>
		/// <param name="InventoryDeptID"></param>
		/// <param name="InventoryDate"></param>
		/// <returns></returns>
		public bool CheckEndInventory(string InventoryDeptID,string InventoryDate)
		{
            try
            {
                DeptInventoryRules rules = new DeptInventoryRules();
                // The bool comes from the rules layer as it stands; any exception is wrapped
                // instead of being turned into false.
                return rules.CheckEndInventory(InventoryDeptID, InventoryDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same department-and-date arguments as CheckEndInventory, forwarded to
        /// CheckInventoryAdjust on the rules object, and any failure is wrapped the same way.
        /// </summary>
        public bool CheckInventoryAdjust(string InventoryDeptID, string InventoryDate)
        {
            try
            {
                DeptInventoryRules rules = new DeptInventoryRules();
                return rules.CheckInventoryAdjust(InventoryDeptID, InventoryDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #region 报表
        /// <summary>
        /// 查询盘点表
        /// </summary>
        /// <param name="officeID">科室id</param>
        /// <returns></returns>
        public DataSet FindInventoryNo(string officeID)
        {
            try
            {
                DeptInventoryRules rules = new DeptInventoryRules();
                // Report queries from here on follow the same one-call, wrap-on-error pattern as
                // the methods above.
                return rules.FindInventoryNo(officeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询库房盘点信息
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindInventoryInfo(string pharmacyId,string startTime,DateTime endTime)
        {
            try
            {
                DeptInventoryRules rules = new DeptInventoryRules();
                return rules.FindInventoryInfo(pharmacyId, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 盘点汇总表
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindInventorySumInfo(string pharmacyId, string startTime, DateTime endTime)
        {
            try
            {
                DeptInventoryRules rules = new DeptInventoryRules();
                // Takes the same mixed string and DateTime range as the FindInventoryInfo overload
                // above.
                return rules.FindInventorySumInfo(pharmacyId, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询药品汇总未盘点信息
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet GetUnInventory(string pharmacyId, string startTime, string endTime)
        {
            try
            {
                DeptInventoryRules rules = new DeptInventoryRules();
                // Unlike the two methods above, both time bounds are strings here.
                return rules.GetUnInventory(pharmacyId, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询药品盘点信息
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <param name="leechdomNo"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindInventoryInfo(string storeroomId, string leechdomNo, string startTime, string endTime)
        {
            try
            {
                DeptInventoryRules rules = new DeptInventoryRules();
                // Four-string overload: storeroom, item number, and start and end times all as
                // text.
                return rules.FindInventoryInfo(storeroomId, leechdomNo, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 按调整状态查询
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <param name="adjustState"></param>
        /// <returns></returns>
        public DataSet FindInventoryInfo(string storeroomId, int adjustState)
        {
            try
            {
                DeptInventoryRules rules = new DeptInventoryRules();
                // Calls with an int second argument pick this overload rather than the (string,
                // string) one that follows.
                return rules.FindInventoryInfo(storeroomId, adjustState);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据日期彩绘输药品列表
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <param name="inventoryDate"></param>
        /// <returns></returns>
        public DataSet FindInventoryInfo(string storeroomId, string inventoryDate)
        {
            try
            {
                DeptInventoryRules rules = new DeptInventoryRules();
                // A string second argument, the date, picks this overload.
                return rules.FindInventoryInfo(storeroomId, inventoryDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
