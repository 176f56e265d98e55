/*
 * Reads and writes check-list rows through CChecklistsDAO, and when a batch is inserted or saved
 * it also writes matching clinic physician recipe rows through ClinicPhysicianRecipeDAO. Every
 * write goes through one of the two private Common helpers. Each helper opens a data access,
 * starts a SingleTransaction, runs the caller's lambda, then commits, or rolls back and rethrows
 * as LogonException, and always closes the connection. Reads open and close a connection around
 * one DAO call, with no transaction. Most public methods come in pairs, where the shorter overload
 * passes null for the connection index and forwards to the longer one.
 */
using System;
using System.Linq;

using IBusinessRules.His.ClinicDoctor;
using EntityData.His.ClinicDoctor;
using SystemFramework.NewCommon;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.ClinicDoctor;
using System.Data;
using EntityDAO.His.Common;

namespace BusinessRules.His.ClinicDoctor
{
    /// <summary>
    /// CChecklistsRules 的摘要说明。
    /// </summary>
    public class CChecklistsRules : BusinessRulesBase, ICChecklistsRules
    {
        #region 接口还没有序列化

        #region 实体/集合保存接口....................................

        #region 单实体保存接口............................
        /// <summary>
        /// Runs func inside one transaction on one data access and returns its int result. The DAO
        /// handed to func is built on the same data access, so everything the lambda writes commits
        /// or rolls back as a unit.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, CChecklistsDAO, int> func)
        {
            var data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            // The connection is opened before the transaction begins, and the finally block closes
            // it on both the success path and the failure path.
            data.Open();

            SingleTransaction transaction = new SingleTransaction(data);
            transaction.Begin();

            try
            {
                CChecklistsDAO cchecklistsDAO = new CChecklistsDAO(data);

                // Other DAOs that the lambda builds from the same data argument, such as
                // ClinicPhysicianRecipeDAO and ClinicOperationNoDAO, take part in this same
                // transaction.
                var result = func(data, cchecklistsDAO);

                transaction.Commit();
                return result;
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                // Every failure inside func reaches the caller as LogonException, with the
                // original message and the original exception as its inner exception. This
                // includes the validation exceptions thrown in this class.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Same transaction wrapper as the int version. Overload resolution picks this one when the
        /// lambda returns an EntityList.
        /// </summary>
        private EntityList<CChecklistsData> Common(int? otherConnectionStringIndex, Func<IDataAccess, CChecklistsDAO, EntityList<CChecklistsData>> func)
        {
            var data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            SingleTransaction transaction = new SingleTransaction(data);
            transaction.Begin();

            try
            {
                CChecklistsDAO cchecklistsDAO = new CChecklistsDAO(data);

                var result = func(data, cchecklistsDAO);

                transaction.Commit();
                return result;
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
		/// 新建
		/// </summary>
        /// <param name="entity">实体对象</param>
		/// <returns>新建成功返回1</returns>
        public int Insert(CChecklistsData entity)
        {
            // Passes null as the connection index, as every shorter overload in this class does.
            return Insert(entity, null);
        }

        /// <summary>
        /// 新建
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public int Insert(CChecklistsData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    int result = dao.Insert(entity);
                    // AcceptChange runs only after dao.Insert returns without throwing, so a
                    // failed insert leaves the entity's edit state as it was.
                    entity.AcceptChange();
                    return result;
                });
        }

        /// <summary>
		/// 新建
		/// </summary>
        /// <param name="list">实体对象集合</param>
		/// <returns>新建成功返回1</returns>
        public EntityList<CChecklistsData> Insert(EntityList<CChecklistsData> list)
        {
            return Insert(list, null);
        }

        /// <summary>
        /// 新建
        /// </summary>
        /// <param name="list"></param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public EntityList<CChecklistsData> Insert(EntityList<CChecklistsData> list, int? otherConnectionStringIndex)
        {
            // Gives each distinct incoming Checklistno a fresh check-list number and inserts the
            // items of that group under it. For each group it also writes one recipe, with one
            // line per item, all in a single transaction.
            return Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    //门诊医嘱用到操作次数总账表里面的对应信息
                    string applyDocNo = "";
                    // This count is reset for every group, so recipe line numbers start again at 1
                    // under each new recipe number.
                    int clinicPhysicainRecipeCount = 0;

                    // A single timestamp is taken once, so every item inserted by this call gets
                    // the same Applytime.
                    DateTime current = DateTime.Now;

                    // ToArray snapshots the distinct numbers before the loop renames items, so the
                    // renaming does not change the groups being walked. For example, items with
                    // numbers A, A, B give two groups and two new check-list numbers.
                    var applyDocNoList = list.Select(a => a.Checklistno).Distinct().ToArray();
                    foreach (string s in applyDocNoList)
                    {
                        // A new serial is drawn from MaxSerialNo for every group, on the same data
                        // access, so it is part of the transaction.
                        string checkListNO = MaxSerialNo.GetMaxSerialNo(data, "C_CHECKLISTS");

                        // Left-pads to ten characters with zeros, so "123" becomes "0000000123". A
                        // value already ten or more characters long is left unchanged.
                        checkListNO = checkListNO.PadLeft(10, '0');

                        //得到这次门诊处方插入医生处方表的处方号
                        ClinicOperationNoDAO opNo = new ClinicOperationNoDAO(data);
                        // One recipe number is drawn per group, and every recipe line built for
                        // that group shares it as CLINICRECIPEID.
                        applyDocNo = opNo.GetMaxSerialNo("CLINICPHYSICIANRECIPE");
                        applyDocNo = applyDocNo.PadLeft(10, '0');

                        //是门诊医嘱的处方插入门诊医生处方的序列号
                        clinicPhysicainRecipeCount = 0;

                        foreach (CChecklistsData obj in list)
                        {
                            // Items are matched on their original number. An item renamed in an
                            // earlier group holds its new number and is not matched again by its
                            // old value.
                            if (obj.Checklistno == s)
                            {
                                obj.Checklistno = checkListNO;
                                obj.Applytime = current;
                                // The item is inserted with its new number and the shared
                                // Applytime, both set on the entity itself, so the returned list
                                // carries them.
                                dao.Insert(obj);

                                // The count is incremented before the row is built, so in the A,
                                // A, B example the lines are 1 and 2 under the first recipe number
                                // and 1 under the second.
                                clinicPhysicainRecipeCount++;

                                // Called after the rename, so the recipe line's APPLYDOCNO holds
                                // the new check-list number. It throws if Applyuser is empty, and
                                // that rolls back every insert of this call.
                                var physicianRecipe = SetPhysicianRecipe(obj, applyDocNo, clinicPhysicainRecipeCount);
                                ClinicPhysicianRecipeDAO cPhysicianRecipeDao = new ClinicPhysicianRecipeDAO(data);
                                cPhysicianRecipeDao.insertEntity(physicianRecipe);
                            }
                        }
                    }

                    // The whole list is accepted once, after all groups are inserted. If anything
                    // throws earlier, the list keeps its edit states.
                    list.AcceptChange();
                    return list;
                });
        }

        /// <summary>
        /// Builds a one-row ClinicPhysicianRecipeData from one check-list item. physiID becomes the
        /// recipe number and detailid becomes the line number. The caller inserts the returned set.
        /// </summary>
        private ClinicPhysicianRecipeData SetPhysicianRecipe(CChecklistsData entity, string physiID, int detailid)
        {
            // Validation runs before any row is built. The thrown exception is wrapped by Common
            // and triggers a rollback.
            if (string.IsNullOrEmpty(entity.Applyuser))
            {
                throw new Exception("申请医师不能为空！");
            }
            ClinicPhysicianRecipeData data = new ClinicPhysicianRecipeData();
            DataRow dr = null;
            // NewRow only creates a row with the table's schema. The row joins the table when it
            // is added at the end.
            dr = data.Tables[0].NewRow();
            dr["CLINICRECIPEID"] = physiID;
            dr["RECIPELISTNUM"] = detailid;
            dr["DIAGNOSEID"] = entity.Diagnoseid;
            dr["REGISTERID"] = entity.Registerid;
            // The check item becomes the recipe content, while price, amount and total are copied
            // straight from the entity.
            dr["RECIPECONTENT"] = entity.Checkitem;
            dr["CARDID"] = entity.CardId;
            // Fields that have no counterpart on a check-list item are filled with empty strings
            // or zero.
            dr["USAGEID"] = "";
            dr["REGISTEROFFICEID"] = entity.Applyoffice;
            dr["COMPAGESID"] = "";
            dr["COMPAGESMARKER"] = "";
            dr["DOSE"] = 0;
            dr["TOHAVEMEDICINEFREQUENCY"] = "";
            dr["DOSEUNIT"] = "";
            dr["DOSECOUNT"] = "0";
            dr["AMOUNT"] = entity.Amount;
            dr["UNITPRICE"] = entity.Unitprice;
            dr["TOTALMONEY"] = entity.Totalmoney;
            dr["EXECOFFICEID"] = entity.Checkoffice;
            dr["TOTALAMOUNT"] = "1";
            dr["DOCTORID"] = entity.Applyuser;
            dr["OPERATETIME"] = entity.Applytime;
            dr["OPERATORID"] = entity.Applyperson;
            // The new line is written with RECIPESTATE "0". The list Save checks this same value
            // before it allows changes.
            dr["RECIPESTATE"] = "0";
            // RECIPETYPE is the fixed literal "检查" for every line written by this class.
            dr["RECIPETYPE"] = "检查";
            dr["REQUISITIONSTATE"] = "0";
            dr["WARN"] = "0";
            dr["REMARK"] = "";
            dr["USEDAYS"] = "1";
            dr["ADVICE"] = "";
            dr["COORDINATORID"] = entity.Coordinatorid;//检查医嘱的id
            dr["EXEDOCTORID"] = "";
            // APPLYDOCNO links the recipe line back to the check-list number. The list Save later
            // finds and deletes lines by this value.
            dr["APPLYDOCNO"] = entity.Checklistno;

            data.Tables[0].Rows.Add(dr);
            return data;
        }
        /// <summary>
		/// 修改
		/// </summary>
        /// <param name="entity">实体对象</param>
		/// <returns>修改成功返回1</returns>
        public int Update(CChecklistsData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public int Update(CChecklistsData entity, int? otherConnectionStringIndex)
        {
            // Single update in its own transaction. The DAO's result is returned after the
            // entity's changes are accepted.
            return Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    int result = dao.Update(entity);
                    entity.AcceptChange();
                    return result;
                });
        }
        /// <summary>
		/// 修改
		/// </summary>
        /// <param name="list">实体对象集合</param>
        public void Update(EntityList<CChecklistsData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="list"></param>
        /// <param name="otherConnectionStringIndex"></param>
        public void Update(EntityList<CChecklistsData> list, int? otherConnectionStringIndex)
        {
            // Updates every item in one transaction, regardless of each item's EditState. If one
            // update throws, all of them roll back.
            Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    foreach (CChecklistsData obj in list)
                    {
                        dao.Update(obj);
                    }
                    //所有实体的save都调用保存方法，并且在成功后进行list的保存
                    list.AcceptChange();
                    // The constant 1 exists only to select the int overload of Common. The public
                    // method returns void, so the value is discarded.
                    return 1;
                });
        }
        /// <summary>
		/// 删除
		/// </summary>
		/// <param name="id">ID</param>
		/// <returns>删除成功返回1</returns>
        public int Delete(string id)
        {
            return Delete(id, null);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public int Delete(string id, int? otherConnectionStringIndex)
        {
            // Returns whatever dao.Delete returns for this id, inside its own transaction.
            return Common(otherConnectionStringIndex,
                (data, dao) =>
                { return dao.Delete(id); });
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Delete(CChecklistsData entity)
        {
            // Uses only the entity's Id, and the default connection index, through the string
            // overload.
            return Delete(entity.Id);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public int Delete(CChecklistsData entity, int? otherConnectionStringIndex)
        {
            // The entity's other fields and its edit state are not used or changed.
            var result = Delete(entity.Id, otherConnectionStringIndex);
            return result;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="list"></param>
        public void Delete(EntityList<CChecklistsData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="list"></param>
        /// <param name="otherConnectionStringIndex"></param>
        public void Delete(EntityList<CChecklistsData> list, int? otherConnectionStringIndex)
        {
            // Deletes every item by Id in one transaction. The list's edit states are not accepted
            // afterwards.
            Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    foreach (CChecklistsData obj in list)
                    {
                        dao.Delete(obj.Id);
                    }
                    return 1;
                });
        }
        /// <summary>
		/// 保存。
		/// </summary>
		/// <param name="entity">实体对象</param>
        public void Save(CChecklistsData entity)
        {
            Save(entity, null);
        }

        /// <summary>
        /// 保存。
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="otherConnectionStringIndex"></param>
        public void Save(CChecklistsData entity, int? otherConnectionStringIndex)
        {
            // Dispatches on EditState to a single DAO write in its own transaction. Unlike the
            // list Save, it never touches recipe rows.
            Common(otherConnectionStringIndex,
                (data, dao) =>
                {

                    switch (entity.EditState)
                    {
                        // In this class an UnChanged entity is written with Update. Added leads to
                        // Insert and Deleted leads to Delete.
                        case EntityState.UnChanged: //原来的"OLD"
                            {
                                /* 修改 */
                                dao.Update(entity);
                                break;
                            }
                        case EntityState.Added:
                            {
                                /* 新建 */
                                dao.Insert(entity);
                                break;
                            }
                        case EntityState.Deleted: //原来的"DELETE"
                            {
                                /* 删除 */
                                dao.Delete(entity.Id);
                                break;
                            }
                        default: //其它则不进行任何操作返回
                            // Any other state returns immediately, without a DAO call and without
                            // AcceptChange.
                            return 1;
                    }

                    //所有实体的save都调用保存方法，并且在成功后进行list的保存
                    entity.AcceptChange();

                    return 1;
                });
        }
        /// <summary>
		/// 保存
		/// </summary>
        /// <param name="list">实体对象集合</param>
        public void Save(EntityList<CChecklistsData> list)
        {
            Save(list, null);
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="list"></param>
        /// <param name="otherConnectionStringIndex"></param>
        public void Save(EntityList<CChecklistsData> list, int? otherConnectionStringIndex)
        {
            // Saves a batch of check-list items and then rebuilds their recipe lines. Every item,
            // including items in DeleteList, must pass the charged-state check first. The steps
            // are: check and write each item, check and delete the removed items, build new recipe
            // lines, delete the old lines by check-list number, then insert the new lines.
            Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    // One recipe DAO is shared by the lookups, the delete and the insert. All of
                    // them run in the transaction opened by Common.
                    ClinicPhysicianRecipeDAO cPhysicianRecipeDao = new ClinicPhysicianRecipeDAO(data);

                    foreach (CChecklistsData obj in list)
                    {
                        var entity = obj;
                        // Looks up existing recipe lines by check-list number and check item. Only
                        // the first returned row's state is checked.
                        DataSet ds = cPhysicianRecipeDao.FindRecipeByApplydocno(entity.Checklistno,
                            entity.Checkitem);

                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // Any RECIPESTATE other than "0" makes the save throw. The message
                            // says the recipe has already been charged and cannot be modified.
                            if (ds.Tables[0].Rows[0]["RECIPESTATE"].ToString() != "0")
                            {
                                // Throwing here makes Common roll back every write already done in
                                // this call, including the writes for earlier items.
                                throw new Exception("该处方已经收费不能修改，请重新查询！");
                            }
                        }

                        switch (entity.EditState)
                        {
                            case EntityState.UnChanged: //原来的"OLD"
                                {
                                    /* 修改 */
                                    dao.Update(entity);
                                    break;
                                }
                            case EntityState.Added:
                                {
                                    /* 新建 */
                                    dao.Insert(entity);
                                    break;
                                }
                            case EntityState.Deleted: //原来的"DELETE"
                                {
                                    /* 删除 */
                                    dao.Delete(entity.Id);

                                    break;
                                }
                            default: //其它则不进行任何操作返回
                                // Other states skip to the next item, whereas the single-entity
                                // Save returns at this point.
                                continue;
                        }
                    }
                    //判断是否有删除集合存在
                    CChecklistsData firstItem = list.FirstOrDefault();
                    // The check-list number whose old recipe lines will be replaced comes from the
                    // first remaining item when there is one.
                    string applydocno = firstItem != null ? firstItem.Checklistno : null;
                    // DeleteList holds items removed from the list. They are not among the items
                    // iterated above.
                    if (list.DeleteList != null)
                    {
                        foreach (CChecklistsData obj in list.DeleteList)
                        {
                            var entity = obj;
                            DataSet ds = cPhysicianRecipeDao.FindRecipeByApplydocno(entity.Checklistno,
                                entity.Checkitem);

                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                // Removed items pass the same charged-state check as the remaining
                                // items before they are deleted.
                                if (ds.Tables[0].Rows[0]["RECIPESTATE"].ToString() != "0")
                                {
                                    throw new Exception("该处方已经收费不能修改，请重新查询！");
                                }
                            }
                            dao.Delete(entity.Id);
                            // The first removed item's number is used only when the list itself
                            // had no items.
                            if (applydocno == null)
                                applydocno = entity.Checklistno;
                        }
                    }

                    // Built before the old lines are deleted. It draws a fresh recipe number on
                    // every save and validates Applyuser, so a missing Applyuser aborts the call
                    // before anything is removed from the recipe table.
                    var physicianRecipe = SetPhysicianRecipe(list, data);

                    // Old lines are found only by the first item's Checklistno, or by the first
                    // removed item's when the list is empty, so the list is expected to hold one
                    // request.
                    if (applydocno != null)
                        cPhysicianRecipeDao.deleteByApplydocno(applydocno);
                    // The insert runs whether or not applydocno was found. The inserted set holds
                    // one row per non-deleted item in the list.
                    cPhysicianRecipeDao.insertEntity(physicianRecipe);

                    //所有实体的save都调用保存方法，并且在成功后进行list的保存
                    list.AcceptChange();

                    // AcceptChange runs only after the item writes, the removed-item deletes and
                    // the recipe rewrite have all returned without throwing.
                    return 1;
                });
        }

        /// <summary>
        /// Builds one recipe from a list, with every line sharing one newly drawn recipe number.
        /// Items whose EditState is Deleted are skipped.
        /// </summary>
        private ClinicPhysicianRecipeData SetPhysicianRecipe(EntityList<CChecklistsData> list, IDataAccess data)
        {
            ClinicPhysicianRecipeData clinicPhysicianRecipeData = new ClinicPhysicianRecipeData();
            MedordMainDAO dao = new MedordMainDAO(data);

            //申请单号
            ClinicOperationNoDAO opNo = new ClinicOperationNoDAO(data);
            // One serial is drawn per call. The same source is used by the batch Insert, so the
            // two methods draw from one sequence.
            string applydocno = opNo.GetMaxSerialNo("CLINICPHYSICIANRECIPE");
            applydocno = applydocno.PadLeft(10, '0');

            int count = 0;

            DataRow dataRow = null;
            foreach (CChecklistsData obj in list)
            {
                var entity = obj;
                // Deleted items get no line and do not advance the count, so the line numbers stay
                // consecutive.
                if (entity.EditState == EntityState.Deleted)
                {
                    continue;
                }
                if (string.IsNullOrEmpty(entity.Applyuser))
                {
                    throw new Exception("申请医师不能为空！");
                }
                // With the states Added, Deleted, UnChanged, the lines come out numbered 1 and 2.
                count++;
                dataRow = clinicPhysicianRecipeData.Tables[0].NewRow();
                // Every line shares the recipe number drawn above, while APPLYDOCNO is taken from
                // each item's own Checklistno.
                dataRow["CLINICRECIPEID"] = applydocno;
                dataRow["RECIPELISTNUM"] = count;
                dataRow["DIAGNOSEID"] = entity.Diagnoseid;
                dataRow["REGISTERID"] = entity.Registerid;
                dataRow["RECIPECONTENT"] = entity.Checkitem;
                dataRow["CARDID"] = entity.CardId;
                dataRow["USAGEID"] = "";
                dataRow["REGISTEROFFICEID"] = entity.Applyoffice;
                dataRow["COMPAGESID"] = "";
                dataRow["COMPAGESMARKER"] = "";
                dataRow["DOSE"] = 0;
                dataRow["TOHAVEMEDICINEFREQUENCY"] = "";
                dataRow["DOSEUNIT"] = "";
                dataRow["DOSECOUNT"] = "0";
                dataRow["AMOUNT"] = entity.Amount;
                dataRow["UNITPRICE"] = entity.Unitprice;
                dataRow["TOTALMONEY"] = entity.Totalmoney;
                dataRow["EXECOFFICEID"] = entity.Checkoffice;
                dataRow["TOTALAMOUNT"] = "1";
                dataRow["DOCTORID"] = entity.Applyuser;
                dataRow["OPERATETIME"] = entity.Applytime;
                dataRow["OPERATORID"] = entity.Applyperson;
                dataRow["RECIPESTATE"] = "0";
                dataRow["RECIPETYPE"] = "检查";
                dataRow["REQUISITIONSTATE"] = "0";
                dataRow["WARN"] = "0";
                dataRow["REMARK"] = "";
                dataRow["USEDAYS"] = "1";
                dataRow["ADVICE"] = "";
                dataRow["COORDINATORID"] = entity.Coordinatorid;//检查医嘱的id
                dataRow["EXEDOCTORID"] = "";
                dataRow["APPLYDOCNO"] = entity.Checklistno;

                // The row is added only after all fields are set. An item that fails the Applyuser
                // check adds no row, and the exception ends the whole build.
                clinicPhysicianRecipeData.Tables[0].Rows.Add(dataRow);
            }

            return clinicPhysicianRecipeData;
        }
        #endregion

        #endregion

        #region 实体取得接口......................................

        #region GetAll

        /// <summary>
        /// 获得所有信息
        /// </summary>
        /// <returns></returns>
        public EntityList<CChecklistsData> GetAll()
        {
            // Passes null for orderBy, sqlText and the connection index.
            return this.GetAll(null, null, null);
        }

        /// <summary>
        /// 获得所有信息
        /// </summary>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public EntityList<CChecklistsData> GetAll(int? otherConnectionStringIndex)
        {
            return this.GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 获得所有信息
        /// </summary>
        /// <param name="isOrderBy"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public EntityList<CChecklistsData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy decides whether context is passed as the orderBy argument or as the
            // sqlText argument. The other argument is null.
            return isOrderBy ? this.GetAll(context, null, null) : this.GetAll(null, context, null);
        }

        /// <summary>
        /// 获得所有信息
        /// </summary>
        /// <param name="isOrderBy"></param>
        /// <param name="context"></param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public EntityList<CChecklistsData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            return isOrderBy ? this.GetAll(context, null, otherConnectionStringIndex) : this.GetAll(null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// 获得所有信息
        /// </summary>
        /// <param name="orderBy"></param>
        /// <param name="sqlText"></param>
        /// <returns></returns>
        public EntityList<CChecklistsData> GetAll(string orderBy, string sqlText)
        {
            return this.GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 获得所有信息
        /// </summary>
        /// <param name="orderBy"></param>
        /// <param name="sqlText"></param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public EntityList<CChecklistsData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads use no transaction: the method opens the connection, makes one DAO call, then
            // closes the connection in the finally block.
            var data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CChecklistsDAO cchecklistsDAO = new CChecklistsDAO(data);

                return cchecklistsDAO.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                // Read failures are wrapped in LogonException in the same way as write failures.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        #endregion

        #region Get

        /// <summary>
        /// 按条件获得信息
        /// </summary>
        /// <param name="whereClause"></param>
        /// <returns></returns>
        public EntityList<CChecklistsData> Get(string whereClause)
        {
            // The where clause is forwarded unchanged, with null for orderBy, sqlText and the
            // connection index.
            return this.Get(whereClause, null, null, null);
        }

        /// <summary>
        /// 按条件获得信息
        /// </summary>
        /// <param name="whereClause"></param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public EntityList<CChecklistsData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return this.Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 按条件获得信息
        /// </summary>
        /// <param name="whereClause"></param>
        /// <param name="isOrderBy"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public EntityList<CChecklistsData> Get(string whereClause, bool isOrderBy, string context)
        {
            // The same isOrderBy routing as GetAll: context is passed either as orderBy or as
            // sqlText.
            return isOrderBy ? this.Get(whereClause, context, null, null) : this.Get(whereClause, null, context, null);
        }

        /// <summary>
        /// 按条件获得信息
        /// </summary>
        /// <param name="whereClause"></param>
        /// <param name="isOrderBy"></param>
        /// <param name="context"></param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public EntityList<CChecklistsData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            return isOrderBy ? this.Get(whereClause, context, null, otherConnectionStringIndex) : this.Get(whereClause, null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// 按条件获得信息
        /// </summary>
        /// <param name="whereClause"></param>
        /// <param name="orderBy"></param>
        /// <param name="sqlText"></param>
        /// <returns></returns>
        public EntityList<CChecklistsData> Get(string whereClause, string orderBy, string sqlText)
        {
            return this.Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// 按条件获得信息
        /// </summary>
        /// <param name="whereClause"></param>
        /// <param name="orderBy"></param>
        /// <param name="sqlText"></param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public EntityList<CChecklistsData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            var data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CChecklistsDAO cchecklistsDAO = new CChecklistsDAO(data);

                // whereClause, orderBy and sqlText are passed to the DAO unchanged.
                return cchecklistsDAO.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        #endregion

        #region 按主键取得实体
        /// <summary>
		/// 按主键取得实体
		/// </summary>
		/// <param name="id">ID</param>
		/// <returns>实体类</returns>
        public CChecklistsData GetByPrimaryKey(string id)
        {
            // Forwards with null sqlText and null connection index.
            return this.GetByPrimaryKey(id, null, null);
        }

        /// <summary>
        /// 按主键取得实体
        /// </summary>
        /// <param name="id"></param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public CChecklistsData GetByPrimaryKey(string id, int? otherConnectionStringIndex)
        {
            return this.GetByPrimaryKey(id, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 按主键取得实体
        /// </summary>
        /// <param name="id"></param>
        /// <param name="sqlText"></param>
        /// <returns></returns>
        public CChecklistsData GetByPrimaryKey(string id, string sqlText)
        {
            return this.GetByPrimaryKey(id, sqlText, null);
        }

        /// <summary>
        /// 按主键取得实体
        /// </summary>
        /// <param name="id"></param>
        /// <param name="sqlText"></param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public CChecklistsData GetByPrimaryKey(string id, string sqlText, int? otherConnectionStringIndex)
        {
            var data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CChecklistsDAO cchecklistsDAO = new CChecklistsDAO(data);

                // Whatever the DAO returns for this id is returned unchanged.
                return cchecklistsDAO.GetByPrimaryKey(id, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region 特殊的.....
        /// <summary>
        /// Always uses the null connection index. There is no overload that takes another index.
        /// </summary>
        public DataSet GetByDiagnoseid(string diagnoseid, string applyPerson, int state)
        {
            var data = this.GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                CChecklistsDAO cchecklistsDAO = new CChecklistsDAO(data);
                // Returns the DAO's DataSet as is, filtered by diagnosis id, applicant and state.
                return cchecklistsDAO.GetByDiagnoseid(diagnoseid, applyPerson, state);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 按挂号流水号查询体检表格
        /// </summary>
        /// <param name="registerID"></param>
        /// <param name="applyPerson"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public DataSet GetByRegisterID(string registerID, string applyPerson, int state)
        {
            var data = this.GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                CChecklistsDAO cchecklistsDAO = new CChecklistsDAO(data);
                // Returns the DAO's DataSet for this register id, applicant and state.
                return cchecklistsDAO.GetByRegisterID(registerID, applyPerson, state);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 按检查单号查询
        /// </summary>
        /// <param name="Checklistno"></param>
        /// <returns></returns>
        public EntityList<CChecklistsData> GetByChecklistno(string Checklistno)
        {
            var data = this.GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                CChecklistsDAO cchecklistsDAO = new CChecklistsDAO(data);
                // Returns the DAO's entity list for this check-list number, using the null
                // connection index.
                return cchecklistsDAO.GetByChecklistno(Checklistno);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 按挂号流水号查询
        /// </summary>
        /// <param name="RegisterID"></param>
        /// <returns></returns>
        public EntityList<CChecklistsData> GetByRegisterID(string RegisterID)
        {
            var data = this.GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                CChecklistsDAO cchecklistsDAO = new CChecklistsDAO(data);
                // This overload takes only the register id and returns entities instead of a
                // DataSet.
                return cchecklistsDAO.GetByRegisterID(RegisterID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        public DataSet GetPRECEDENCE(string DIAGNOSEID)
        {
            // Builds its data access directly from DataAccessFactory, not through
            // GetDataAccessByConnectionStringIndex.
            var data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                CChecklistsDAO cchecklistsDAO = new CChecklistsDAO(data);
                // Returns the DAO's DataSet for this diagnosis id.
                return cchecklistsDAO.GetPRECEDENCE(DIAGNOSEID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion
        #endregion

        #endregion
    }
}
