/*
 * Business rules for lab and exam requests and the clinic prescription rows tied to them. Every
 * write goes through one of two private Common helpers, which open a connection, run the work in
 * one transaction, commit, and close. On any exception they roll back and throw a LogonException
 * wrapping it. Batch Insert and list Save also write prescription rows, linked to each request
 * through APPLYDOCNO, so request and billing data are saved together. Read methods open a
 * connection without a transaction and close it in finally.
 */
using System;
using System.Data;
using System.Linq;
//数据传输对象
using EntityData.His.ClinicDoctor;
//业务规则层接口
using IBusinessRules.His.ClinicDoctor;
//数据访问层
using EntityDAO.His.ClinicDoctor;
//数据访问组件，数据访问工厂类
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityDAO.His.Common;

namespace BusinessRules.His.ClinicDoctor
{
    /// <summary>
    /// 描    述：检验检查上报业务操作类
    /// </summary>
    public class CLaboratoryreportRules : BusinessRulesBase, ICLaboratoryreportRules
    {

        /// <summary>
        /// 通用数据操作逻辑
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, CLaboratoryreportDAO, int> func)
        {
            // A null index selects the default connection; every public overload without an index
            // passes null to get it.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);//获取数据库连接对象
            data.Open();//打开连接

            //创建一个事务
            SingleTransaction transaction = new SingleTransaction(data);
            // The transaction is begun before the DAO is built, so every DAO the callback creates
            // on the same data object takes part in this one commit or rollback.
            transaction.Begin();

            try
            {
                //设置数据访问组件
                CLaboratoryreportDAO dao = new CLaboratoryreportDAO(data);

                //执行数据逻辑
                int result = func.Invoke(data, dao);

                //数据逻辑执行完成后提交事务
                transaction.Commit();

                // The commit runs before the return, so the caller only gets a result once the
                // whole callback has been stored.
                return result;
            }
            catch (Exception e)
            {//如果发生异常则回滚事务，并向上层抛出
                transaction.Rollback();

                // The original exception is kept as the inner exception, so callers catching
                // LogonException can still read the validation or database error that caused the
                // rollback.
                throw new LogonException(e.Message, e);
            }
            finally
            {//无论发生异常，还是执行成果，都需要关闭连接
                // Runs after both Commit and Rollback, so the connection is released on every
                // path, including when Rollback itself throws.
                data.Close();
            }
        }
        /// <summary>
        /// 通用数据操作逻辑
        /// </summary>
        private EntityList<CLaboratoryreportData> Common(int? otherConnectionStringIndex, Func<IDataAccess, CLaboratoryreportDAO, EntityList<CLaboratoryreportData>> func)
        {
            // Same open, begin, commit or rollback, and close sequence as the int overload, but it
            // returns the entity list, so batch Insert can hand back the renumbered entities.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);//获取数据库连接对象
            data.Open();//打开连接
            //创建一个事务
            SingleTransaction transaction = new SingleTransaction(data);
            transaction.Begin();
            try
            {
                //设置数据访问组件
                CLaboratoryreportDAO dao = new CLaboratoryreportDAO(data);
                //执行数据逻辑
                EntityList<CLaboratoryreportData> result = func.Invoke(data, dao);
                //数据逻辑执行完成后提交事务
                transaction.Commit();
                return result;
            }
            catch (Exception e)
            {//如果发生异常则回滚事务，并向上层抛出
                transaction.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {//无论发生异常，还是执行成果，都需要关闭连接
                data.Close();
            }
        }
        /// <summary>
        /// 通过实体持久化数据到数据库
        /// </summary>
        /// <param name="entity">初始化好的实体对象</param>
        /// <returns>受影响的数据行数</returns>
        public int Insert(CLaboratoryreportData entity)
        {
            // Passing null uses the default connection; see the overload below.
            return Insert(entity, null);
        }

        public int Insert(CLaboratoryreportData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The entity is written exactly as given. Unlike batch Insert, no request number
                // is generated and no prescription row is created here.
                int result = dao.Insert(entity);

                //持久化成功后，执行AcceptChange
                entity.AcceptChange();

                return result;
            });
        }
        /// <summary>
        /// 持久化实体列表到数据库
        /// </summary>
        /// <param name="list"></param>
        public EntityList<CLaboratoryreportData> Insert(EntityList<CLaboratoryreportData> list)
        {
            // Delegates with a null index, so the default connection is used.
            return Insert(list, null);
        }

        public EntityList<CLaboratoryreportData> Insert(EntityList<CLaboratoryreportData> list, Int32? otherConnectionStringIndex)
        {
            // Entities that share an incoming Laboratoryreportno form one request. Each group gets
            // a new request number and one new prescription id, and each entity in the group
            // becomes one numbered line of that prescription.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                string Laboratoryreportno;
                string recipeid = "";
                int recipelist = 0;
                // Taken once, so every entity inserted in this call gets the same Applytime.
                DateTime now = DateTime.Now;
                var laboratoryreportnos = list.Select(a => a.Laboratoryreportno).Distinct();
                // The distinct old numbers are copied into an array before the loop, because the
                // loop overwrites each entity's Laboratoryreportno and a lazy query would then see
                // the new values.
                string[] llaboratoryreportnos = laboratoryreportnos.ToArray<string>();
                foreach (var ll in llaboratoryreportnos)
                {
                    
                    // The next serial is read through the same data object, so the read is part of
                    // this transaction and is undone with it on rollback. Padding makes a serial
                    // such as "57" become "0000000057".
                    Laboratoryreportno = MaxSerialNo.GetMaxSerialNo(data, "C_LABORATORYREPORT");//申请单号
                    Laboratoryreportno = Laboratoryreportno.PadLeft(10, '0');
                    // Each request group gets its own prescription id, so its lines share one
                    // CLINICRECIPEID.
                    recipeid = new ClinicOperationNoDAO(data).GetMaxSerialNo("CLINICPHYSICIANRECIPE");
                    recipeid = recipeid.PadLeft(10, '0');
                    recipelist = 0;
                    foreach (CLaboratoryreportData entity in list)
                    {
                        if (entity.Laboratoryreportno == ll)
                        {
                            // The entity keeps the generated number after the call, and the same
                            // value later goes into the prescription row's APPLYDOCNO.
                            entity.Laboratoryreportno = Laboratoryreportno;//申请单号
                            entity.Applytime = now;

                            dao.Insert(entity);

                            // Incremented before the row is built, so the first line of each
                            // prescription is numbered 1, not 0.
                            recipelist++;
                            // Can throw if Applyuser or Coordinatorid is empty. The request row
                            // written just above, and every earlier group, is then rolled back by
                            // Common.
                            ClinicPhysicianRecipeData recipedata = SetPhysicianRecipe(entity, recipeid, recipelist);

                            ClinicPhysicianRecipeDAO recipedao = new ClinicPhysicianRecipeDAO(data);
                            recipedao.insertEntity(recipedata);
                        }
                    }
                }

                //持久化成功后，执行AcceptChange
                list.AcceptChange();

                // Returns the same list instance, now holding the generated numbers and Applytime,
                // with its change state accepted.
                return list;
            });
        }


        /// <summary>
        /// Builds a one-row prescription data set for a single request entity, using the given
        /// prescription id and line number. Only batch Insert calls it; list Save uses the list
        /// overload below.
        /// </summary>
        private ClinicPhysicianRecipeData SetPhysicianRecipe(CLaboratoryreportData entity, string physiID, int detailid)
        {
            // Both checks run before any row is built, so a missing doctor or coordinator makes
            // the caller's transaction roll back.
            if (string.IsNullOrEmpty(entity.Applyuser))
            {
                throw new Exception("申请医师不能为空！");
            }
            // COORDINATORID is copied into the row below, so an empty value is rejected here.
            if (string.IsNullOrEmpty(entity.Coordinatorid))
            {
                throw new Exception("处方录入不正确,请退出后重新录入！原因:处方分诊号为空");
            }

            ClinicPhysicianRecipeData recipedata = new ClinicPhysicianRecipeData();

            DataRow newRow = null;
            // Assumes the new ClinicPhysicianRecipeData already has a first table with every
            // column set below; a missing column makes the indexer throw.
            newRow = recipedata.Tables[0].NewRow();
            // All lines of one request share this id; together with RECIPELISTNUM it tells the
            // lines apart.
            newRow["CLINICRECIPEID"] = physiID;
            newRow["RECIPELISTNUM"] = detailid;
            newRow["DIAGNOSEID"] = entity.Diagnoseid;
            newRow["REGISTERID"] = entity.Registerid; ;
            newRow["RECIPECONTENT"] = entity.Laboratoryitem;
            newRow["CARDID"] = entity.CardId;
            newRow["USAGEID"] = "";
            newRow["REGISTEROFFICEID"] = entity.Applyoffice;
            newRow["COMPAGESID"] = "";
            newRow["COMPAGESMARKER"] = "";
            newRow["DOSE"] = 0;
            newRow["TOHAVEMEDICINEFREQUENCY"] = "";
            newRow["DOSEUNIT"] = "";
            newRow["DOSECOUNT"] = "0";
            newRow["AMOUNT"] = entity.Amount;
            newRow["UNITPRICE"] = entity.Unitprice;
            newRow["TOTALMONEY"] = entity.Totalmoney;
            newRow["EXECOFFICEID"] = entity.Laboratoryoffice;
            newRow["TOTALAMOUNT"] = "1";
            newRow["DOCTORID"] = entity.Applyuser;
            newRow["OPERATETIME"] = entity.Applytime;
            newRow["OPERATORID"] = entity.Applyperson;
            // Starts the prescription in state "0". List Save refuses to change a request whose
            // prescription row is no longer in this state.
            newRow["RECIPESTATE"] = "0";
            newRow["RECIPETYPE"] = "化验";
            newRow["REQUISITIONSTATE"] = "0";
            newRow["WARN"] = "0";
            newRow["REMARK"] = "";
            newRow["USEDAYS"] = "1";
            newRow["ADVICE"] ="";
            newRow["COORDINATORID"] = entity.Coordinatorid;
            newRow["EXEDOCTORID"] = "";
            // Ties the prescription row back to the request number; list Save looks rows up and
            // deletes them by this value.
            newRow["APPLYDOCNO"] = entity.Laboratoryreportno; ;


            // The row only becomes part of the table when added; NewRow alone leaves it detached.
            recipedata.Tables[0].Rows.Add(newRow);

            return recipedata;
        }

        /// <summary>
        /// 更新指定的实体
        /// </summary>
        /// <param name="entity">要更新的实体对象</param>
        /// <returns>受影响的数行数</returns>
        public int Update(CLaboratoryreportData entity)
        {
            // Uses the default connection through the overload below.
            return Update(entity, null);
        }

        public int Update(CLaboratoryreportData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Only the request row is updated; any prescription rows already written for it
                // are left as they are.
                int result = dao.Update(entity);

                //持久化成功后，执行AcceptChange
                entity.AcceptChange();

                return result;
            });
        }
        /// <summary>
        /// 更新指定的实体
        /// </summary>
        /// <param name="list">要更新的实体列表</param>
        public void Update(EntityList<CLaboratoryreportData> list)
        {
            Update(list, null);
        }

        public void Update(EntityList<CLaboratoryreportData> list, int? otherConnectionStringIndex)
        {
            // All rows are updated in one transaction, so a failure on any entity rolls back the
            // whole list.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CLaboratoryreportData entity in list)
                {
                    dao.Update(entity);
                }

               
                //持久化成功后，执行AcceptChange
              list.AcceptChange();
                // The affected row counts from the DAO are not summed; 1 only feeds Common's int
                // signature and is discarded.
                return 1;
            });
        }

        /// <summary>
        /// 删除指定的实体
        /// </summary>
        /// <param name="id">要删除的实体主键</param>
        public int Delete(string id)
        {
            return this.Delete(id,null);
        }

        public int Delete(string id, int? otherConnectionStringIndex)
        {
            // Deletes by primary key only; prescription rows with a matching APPLYDOCNO are not
            // touched here.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                return dao.Delete(id);
            });
        }

        public int Delete(CLaboratoryreportData entity)
        {
            // Uses only entity.Id, on the default connection.
            return Delete(entity.Id);

        }

        public int Delete(CLaboratoryreportData entity, int? otherConnectionStringIndex)
        {
            int i = Delete(entity.Id, otherConnectionStringIndex);
            return i;
        }

        public void Delete(EntityList<CLaboratoryreportData> list)
        {
            Delete(list, null);
        }

        public void Delete(EntityList<CLaboratoryreportData> list, int? otherConnectionStringIndex)
        {
            // Each entity is deleted by its Id inside one transaction, so either all listed rows
            // go or none.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CLaboratoryreportData entity in list)
                {
                    dao.Delete(entity.Id);
                }
               
                // The value is discarded by this void method.
                return 1;
            });
        }
        public void Save(CLaboratoryreportData entity)
        {
            Save(entity, null);
        }

        public void Save(CLaboratoryreportData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The entity's EditState picks the DAO call, so a caller marks it Added, Modified
                // or Deleted before saving.
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;

                    case EntityState.Added:
                        dao.Insert(entity);
                        break;

                    case EntityState.Deleted:
                        dao.Delete(entity.Id);
                        break;

                    // Any other state leaves the database untouched and returns before
                    // AcceptChange, so the entity's state stays as it was.
                    default:
                        return 1;
                }

                //持久化成功后，执行AcceptChange
                entity.AcceptChange();

                return 1;
            });
        }

        public void Save(EntityList<CLaboratoryreportData> list)
        {
            Save(list, null);
        }

        public void Save(EntityList<CLaboratoryreportData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // One prescription DAO on the shared data object serves the lookups, the delete
                // and the insert below, so all of them commit or roll back together.
                ClinicPhysicianRecipeDAO recipedao = new ClinicPhysicianRecipeDAO(data);
                foreach (CLaboratoryreportData entity in list)
                {
                    CLaboratoryreportData lab = (CLaboratoryreportData)entity;

                    // Finds the prescription rows for this request number and item. Only the first
                    // row found is checked.
                    DataSet recipeset = recipedao.FindRecipeByApplydocno(lab.Laboratoryreportno,lab.Laboratoryitem);
                    if (recipeset.Tables[0].Rows.Count > 0)
                    {
                        // Any state other than the initial "0" throws, which rolls back every
                        // change already made in this loop.
                        if (recipeset.Tables[0].Rows[0]["RECIPESTATE"].ToString() != "0")
                        {
                            throw new Exception("该处方已经收费不能修改，请重新查询！");
                        }
                    }

                    // Unchanged entities match no case and are not written, but they still get a
                    // prescription line when the rows are rebuilt below.
                    switch (lab.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(lab);
                            break;

                        case EntityState.Added:
                            dao.Insert(lab);
                            break;

                        case EntityState.Deleted:
                            dao.Delete(lab.Id);
                            break;
                    }
                }

                // The request number used to delete old prescription rows comes from the first
                // list entry. A later entry does not change it.
                CLaboratoryreportData firstItem = list.FirstOrDefault();
                string applydocno = firstItem != null ? firstItem.Laboratoryreportno : null;
                // Entities removed from the list are kept in DeleteList. They pass the same
                // charged-state check before their rows are deleted.
                if (list.DeleteList != null)
                {
                    foreach (CLaboratoryreportData entity in list.DeleteList)
                    {
                        CLaboratoryreportData lab = (CLaboratoryreportData)entity;
                        DataSet recipeset = recipedao.FindRecipeByApplydocno(lab.Laboratoryreportno, lab.Laboratoryitem);
                        if (recipeset.Tables[0].Rows.Count > 0)
                        {
                            if (recipeset.Tables[0].Rows[0]["RECIPESTATE"].ToString() != "0")
                            {
                                throw new Exception("该处方已经收费不能修改，请重新查询！");
                            }
                        }
                        // Deleted after the check, so a charged prescription stops the save before
                        // this row is removed.
                        dao.Delete(lab.Id);
                        // Only set when the live list was empty, so the first removed entry
                        // supplies the number. If both lists are empty it stays null and no old
                        // rows are deleted.
                        if (applydocno == null)
                            applydocno = lab.Laboratoryreportno;
                    }
                }

                // Built before the old rows are deleted, so a missing Applyuser throws before any
                // prescription row changes.
                ClinicPhysicianRecipeData recipedata = SetPhysicianRecipe(list, data);

                // The old prescription lines are removed by the request number of the first list
                // entry only, or of the first removed entry when the list is empty, so every
                // entity in the list is expected to share one request number.
                if (applydocno != null)
                    recipedao.deleteByApplydocno(applydocno);
                // Inserts the rebuilt rows under one new prescription id. Their lines are numbered
                // from 1 over the entities not marked Deleted.
                recipedao.insertEntity(recipedata);
                //持久化成功后，执行AcceptChange
                list.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// Builds one prescription data set for a whole request list under a single new
        /// prescription id. Each live entity adds one line numbered in list order.
        /// </summary>
        private ClinicPhysicianRecipeData SetPhysicianRecipe(EntityList<CLaboratoryreportData> list, IDataAccess data)
        {
            ClinicPhysicianRecipeData recipedata = new ClinicPhysicianRecipeData();

            MedordMainDAO medordmaindao = new MedordMainDAO(data);
            ClinicOperationNoDAO operationnodao = new ClinicOperationNoDAO(data);
            // Read through the caller's data object, so the serial belongs to the caller's
            // transaction.
            string serialno = operationnodao.GetMaxSerialNo("CLINICPHYSICIANRECIPE");
            serialno = serialno.PadLeft(10, '0');
            DataRow newRow = null;
            int detailid = 0;
            foreach (CLaboratoryreportData entity in list)
            {
                // Entities marked Deleted get no line and do not use up a line number. For
                // entities in states Unchanged, Deleted and Modified the lines are numbered 1 and
                // 2.
                if (entity.EditState == EntityState.Deleted)
                {
                    continue;
                }

                // Only Applyuser is checked here; an empty Coordinatorid is copied into the row as
                // it is.
                if (string.IsNullOrEmpty(entity.Applyuser))
                {
                    throw new Exception("申请医师不能为空！");
                }

                // Counts only written lines, so the numbers have no gaps even when Deleted
                // entities are skipped.
                detailid++;

                newRow = recipedata.Tables[0].NewRow();
                // The same prescription id is used for every line of this call.
                newRow["CLINICRECIPEID"] = serialno;
                newRow["RECIPELISTNUM"] = detailid;
                newRow["DIAGNOSEID"] = entity.Diagnoseid;
                newRow["REGISTERID"] =  entity.Registerid;
                newRow["RECIPECONTENT"] = entity.Laboratoryitem;
                newRow["CARDID"] = entity.CardId;
                newRow["USAGEID"] = "";
                newRow["REGISTEROFFICEID"] =  entity.Applyoffice;
                newRow["COMPAGESID"] = "";
                newRow["COMPAGESMARKER"] = "";
                newRow["DOSE"] = 0;
                newRow["TOHAVEMEDICINEFREQUENCY"] = "";
                newRow["DOSEUNIT"] = "";
                newRow["DOSECOUNT"] = "0";
                newRow["AMOUNT"] = entity.Amount;
                newRow["UNITPRICE"] =  entity.Unitprice;
                newRow["TOTALMONEY"] = entity.Totalmoney;
                newRow["EXECOFFICEID"] = entity.Laboratoryoffice;
                newRow["TOTALAMOUNT"] = "1";
                newRow["DOCTORID"] =  entity.Applyuser;
                newRow["OPERATETIME"] = entity.Applytime;
                newRow["OPERATORID"] = entity.Applyperson;
                newRow["RECIPESTATE"] = "0";
                newRow["RECIPETYPE"] = "化验";
                newRow["REQUISITIONSTATE"] = "0";
                newRow["WARN"] = "0";
                newRow["REMARK"] = "";
                newRow["USEDAYS"] = "1";
                newRow["ADVICE"] = "";
                newRow["COORDINATORID"] = entity.Coordinatorid;
                newRow["EXEDOCTORID"] = "";
                // Each line carries its own entity's request number. List Save deletes old rows by
                // the first entry's number only.
                newRow["APPLYDOCNO"] = entity.Laboratoryreportno;


                recipedata.Tables[0].Rows.Add(newRow);
            }

            return recipedata;
        }

        #region GetAll


        /// <summary>
        /// 获取所有
        /// </summary>
        /// <returns>EntityCollectionBase类型的泛型实例</returns>
        public EntityList<CLaboratoryreportData> GetAll()
        {
            // Both nulls mean neither an order clause nor a custom SQL text is passed to the DAO.
            return GetAll(null, null);
        }

        /// <summary>
        /// 获取所有
        /// </summary>
        /// <returns>EntityCollectionBase类型的泛型实例</returns>
        public EntityList<CLaboratoryreportData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// The one string is used as the order clause when isOrderBy is true, and as the SQL text
        /// otherwise; the other argument is then null.
        /// </summary>
        public EntityList<CLaboratoryreportData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return GetAll(context, null);
            }
            else
            {
                return GetAll(null, context);
            }
        }
        public EntityList<CLaboratoryreportData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return GetAll(context, null, otherConnectionStringIndex);
            }
            else
            {
                return GetAll(null, context, otherConnectionStringIndex);
            }
        }

        public EntityList<CLaboratoryreportData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        public EntityList<CLaboratoryreportData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads run without a transaction; the connection is opened only for this query and
            // closed in finally.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);//获取数据库连接对象
            data.Open();//打开连接

            try
            {
                CLaboratoryreportDAO dao = new CLaboratoryreportDAO(data);//创建数据访问组件
                return dao.GetAll(orderBy, sqlText);//调用相应的逻辑操作方法
            }
            catch (Exception e)
            {
                // Read errors are wrapped the same way as write errors, so callers handle one
                // exception type for both.
                throw new LogonException(e.Message, e);
            }
            finally
            {//无论发生异常，还是执行成果，都需要关闭连接
                data.Close();
            }
        }
        #endregion GetAll

        #region Get


        /// <summary>
        /// 根据条件获取对象列表
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <returns>EntityCollectionBase类型的泛型实例</returns>
        public EntityList<CLaboratoryreportData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        public EntityList<CLaboratoryreportData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        public EntityList<CLaboratoryreportData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null);
            }
            else
            {
                return Get(whereClause, null, context);
            }
        }
        public EntityList<CLaboratoryreportData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null, otherConnectionStringIndex);
            }
            else
            {
                return Get(whereClause, null, context, otherConnectionStringIndex);
            }
        }

        public EntityList<CLaboratoryreportData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        public EntityList<CLaboratoryreportData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Same open, query, and close pattern as GetAll, with the where clause passed through
            // to the DAO unchanged.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);//获取数据库连接对象
            data.Open();//打开连接

            try
            {
                CLaboratoryreportDAO dao = new CLaboratoryreportDAO(data);//创建数据访问组件
                return dao.Get(whereClause, orderBy, sqlText);//调用相应的逻辑操作方法
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {//无论发生异常，还是执行成果，都需要关闭连接
                data.Close();
            }
        }

        #endregion Get

        #region GetByPrimaryKey

        /// <summary>
        /// 根据主键检索单条记录
        /// </summary>
        /// <param name="id">通过id查找数据</param>
        /// <returns>查找的对象结果，找到返回找到的对象，找不到返回null，如果发生异常，交由上层处理</returns>
        public CLaboratoryreportData GetByPrimaryKey(string id)
        {
            return GetByPrimaryKey(id, null, null);
        }

        public CLaboratoryreportData GetByPrimaryKey(string id, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(id, null, otherConnectionStringIndex);
        }

        public CLaboratoryreportData GetByPrimaryKey(string id, string sqlText)
        {
            return GetByPrimaryKey(id, sqlText, null);
        }

        /// <summary>
        /// Returns whatever the DAO returns for the key. Like the other reads, it runs without a
        /// transaction.
        /// </summary>
        public CLaboratoryreportData GetByPrimaryKey(string id, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);//获取数据库连接对象
            data.Open();//打开连接

            try
            {
                CLaboratoryreportDAO dao = new CLaboratoryreportDAO(data);//创建数据访问组件
                return dao.GetByPrimaryKey(id, sqlText);//调用相应的逻辑操作方法
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {//无论发生异常，还是执行成果，都需要关闭连接
                data.Close();
            }
        }

        /// <summary>
        /// Returns a raw DataSet, not an entity list. The index is fixed at null, so this always
        /// reads from the default connection.
        /// </summary>
        public DataSet GetByDiagnoseid(string diagnoseid, string applyPerson, int state)
        {
            // None of the lookups from here down take a connection index; they always use the
            // default connection.
            IDataAccess data = GetDataAccessByConnectionStringIndex(null);//获取数据库连接对象
            data.Open();//打开连接

            try
            {
                CLaboratoryreportDAO dao = new CLaboratoryreportDAO(data);//创建数据访问组件
                return dao.GetByDiagnoseid( diagnoseid,  applyPerson,  state);//调用相应的逻辑操作方法
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {//无论发生异常，还是执行成果，都需要关闭连接
                data.Close();
            }
        }

        public DataSet GetByRegisterID(string RegisterID, string applyPerson, int state)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(null);//获取数据库连接对象
            data.Open();//打开连接

            try
            {
                CLaboratoryreportDAO dao = new CLaboratoryreportDAO(data);//创建数据访问组件
                return dao.GetByRegisterID(RegisterID, applyPerson, state) ;//调用相应的逻辑操作方法
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {//无论发生异常，还是执行成果，都需要关闭连接
                data.Close();
            }
        }

        /// <summary>
        /// Returns every request row stored under one request number, the value batch Insert
        /// assigns to a whole group.
        /// </summary>
        public EntityList<CLaboratoryreportData> GetByLaboratoryreportno(string Laboratoryreportno)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(null);//获取数据库连接对象
            data.Open();//打开连接

            try
            {
                CLaboratoryreportDAO dao = new CLaboratoryreportDAO(data);//创建数据访问组件
                return dao.GetByLaboratoryreportno(Laboratoryreportno);//调用相应的逻辑操作方法
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {//无论发生异常，还是执行成果，都需要关闭连接
                data.Close();
            }
        }

        /// <summary>
        /// This overload returns entities. The three-argument GetByRegisterID above returns a
        /// DataSet and also filters by applicant and state.
        /// </summary>
        public EntityList<CLaboratoryreportData> GetByRegisterID(string RegisterID)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(null);//获取数据库连接对象
            data.Open();//打开连接

            try
            {
                CLaboratoryreportDAO dao = new CLaboratoryreportDAO(data);//创建数据访问组件
                return dao.GetByRegisterID(RegisterID);//调用相应的逻辑操作方法
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {//无论发生异常，还是执行成果，都需要关闭连接
                data.Close();
            }
        }

        #endregion GetByPrimaryKey

    }
}
