/*
 * Wraps CSurgicaldrapeDAO with transactions and links CSurgicaldrapeData records to rows written
 * through ClinicPhysicianRecipeDAO. Each write runs through a private Common helper, which opens a
 * connection, runs a lambda inside one SingleTransaction and commits. On any exception it rolls
 * back and rethrows as LogonException, so a batch is stored whole or not at all. Batch insert
 * groups records by their incoming Surgicaldrapeno, gives each group new numbers and writes one
 * recipe row per record. Batch save refuses changes once a linked recipe has left state "0",
 * applies each EditState, then replaces the recipe rows for the application number. Reads use no
 * transaction and only wrap exceptions.
 */
using System;
using System.Data;
using System.Linq; 
using Sylatro.Data;
using SystemFramework.NewCommon;
using EntityDAO.His.Common;
using EntityDAO.His.ClinicDoctor;
using EntityData.His.ClinicDoctor;
using IBusinessRules.His.Common;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;
using IBusinessRules.His.ClinicDoctor;

namespace BusinessRules.His.ClinicDoctor
{
    /// <summary>
    /// Overloads that take no connection index pass null through, so they use the connection that
    /// GetDataAccessByConnectionStringIndex returns for null.
    /// </summary>
    public class CSurgicaldrapeRules : BusinessRulesBase, ICSurgicaldrapeRules
    {
        #region Common 函数
        /// <summary>
        /// Transaction wrapper for int-returning work: the DAO and the lambda share the same
        /// IDataAccess, so every DAO built inside func, including recipe and numbering DAOs, takes
        /// part in this one transaction.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, CSurgicaldrapeDAO, int> func)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                CSurgicaldrapeDAO dao = new CSurgicaldrapeDAO(data);

                // Whatever func throws, including validation exceptions from SetPhysicianRecipe,
                // reaches the catch below and undoes every statement already run in this call.
                int result = func(data, dao);

                trans.Commit();
                return result;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                // The caller only ever sees LogonException; the original exception is kept as the
                // inner exception and its message is copied.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs on success and on failure, so the connection opened above is closed on
                // every path.
                data.Close();
            }
        }
        /// <summary>
        /// Same flow as the int overload, but returns the list so batch insert can hand back the
        /// renumbered entities.
        /// </summary>
        private EntityList<CSurgicaldrapeData> Common(int? otherConnectionStringIndex, Func<IDataAccess, CSurgicaldrapeDAO, EntityList<CSurgicaldrapeData>> func)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                CSurgicaldrapeDAO dao = new CSurgicaldrapeDAO(data);

                EntityList<CSurgicaldrapeData> result = func(data, dao);

                trans.Commit();
                return result;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion
        
        #region ICommonSurgicaldrape 成员

        public int Insert(CSurgicaldrapeData entity)
        {
            return Insert(entity, (int?)null);
        }

        /// <summary>
        /// AcceptChange runs only after dao.Insert returns without throwing, so a failed insert
        /// leaves the entity's edit state as it was.
        /// </summary>
        public int Insert(CSurgicaldrapeData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Insert(entity);
                entity.AcceptChange();
                return result;
            }
            );             
        }

        public EntityList<CSurgicaldrapeData> Insert(EntityList<CSurgicaldrapeData> list)
        {
            return Insert(list, (int?)null);
        }

        /// <summary>
        /// Numbers are assigned per distinct incoming Surgicaldrapeno. Example: three records with
        /// numbers "A", "A", "B" give two groups; "A" gets one new id and one recipe number with
        /// detail rows 1 and 2, and "B" gets its own with detail row 1.
        /// </summary>
        public EntityList<CSurgicaldrapeData> Insert(EntityList<CSurgicaldrapeData> list, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                string SurgicaldrapeId;
                string SurgicaldrapeNo = "";
                int SurgicaldrapeDetailId = 0;
                // One timestamp is taken before the loop, so every record in the batch gets the
                // same Applytime.
                DateTime nowTime = DateTime.Now;
                // Distinct keys drive the outer loop, so records sharing a temporary number end up
                // under the same new id.
                string[] arrNo = list.Select(a => a.Surgicaldrapeno).Distinct().ToArray();
                //处理申请单号规则
                foreach (string s in arrNo)   
                {
                    // A fresh id is taken for each group from MaxSerialNo, using this
                    // transaction's connection.
                    SurgicaldrapeId = MaxSerialNo.GetMaxSerialNo(data, "C_SURGICALDRAPE");                    
                    // PadLeft only widens: "123" becomes "0000000123", and a value of ten or more
                    // characters is left unchanged.
                    SurgicaldrapeId = SurgicaldrapeId.PadLeft(10, '0');

                    ClinicOperationNoDAO operationNoDAO = new ClinicOperationNoDAO(data);
                    // Each group also gets its own recipe number from ClinicOperationNoDAO, shared
                    // by all recipe rows of that group.
                    SurgicaldrapeNo = operationNoDAO.GetMaxSerialNo("CLINICPHYSICIANRECIPE");
                    SurgicaldrapeNo = SurgicaldrapeNo.PadLeft(10, '0');
                    // Detail numbering restarts at zero for each group, so RECIPELISTNUM counts 1,
                    // 2, … within a recipe.
                    SurgicaldrapeDetailId = 0;
                    foreach (CSurgicaldrapeData q in list)
                    {
                        // The inner pass scans the whole list once per group and picks only
                        // records whose number still equals the group key.
                        if (q.Surgicaldrapeno != s)
                            continue;
                        // The record's number is overwritten before insert and before the recipe
                        // row is built, so APPLYDOCNO in the recipe holds the new id, not the
                        // incoming key.
                        q.Surgicaldrapeno = SurgicaldrapeId;
                        q.Applytime = nowTime;
                        dao.Insert(q);

                        SurgicaldrapeDetailId ++;
                        // SetPhysicianRecipe throws when Applyuser is empty; that happens after
                        // dao.Insert, and the rollback in Common undoes that insert.
                        ClinicPhysicianRecipeData dataSet = SetPhysicianRecipe(q, SurgicaldrapeNo, SurgicaldrapeDetailId);
                        ClinicPhysicianRecipeDAO recipeDAO = new ClinicPhysicianRecipeDAO(data);
                        recipeDAO.insertEntity(dataSet);
                    }
                }
                
                // Edit states are reset only after every group has been written, so a failure
                // midway leaves all entities unaccepted.
                foreach (CSurgicaldrapeData q in list)
                {
                    q.AcceptChange();
                }
                return list;
            }
            );

        }

        // 转换处方主表信息
        private ClinicPhysicianRecipeData SetPhysicianRecipe(CSurgicaldrapeData entity, string physiID, int detailid)
        {
            // Called per record by batch insert. It builds a one-row recipe set from one entity,
            // with physiID as the recipe number and detailid as its line number.
            if (string.IsNullOrEmpty(entity.Applyuser))
            {
                throw (new Exception("申请医师不能为空！"));
            }
            ClinicPhysicianRecipeData dataSet = new ClinicPhysicianRecipeData();
            DataRow dr = null;            
            dr = dataSet.Tables[0].NewRow();
            // The recipe number is the same for all records of a group, while RECIPELISTNUM tells
            // the rows apart.
            dr["CLINICRECIPEID"] = physiID;
            dr["RECIPELISTNUM"] = detailid;
            dr["DIAGNOSEID"] = entity.Diagnoseid;
            dr["REGISTERID"] = entity.Registerid;
            dr["RECIPECONTENT"] = entity.Surgicaldrape;
            dr["CARDID"] = entity.CardId;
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
            dr["EXECOFFICEID"] = entity.Surgoffice;
            dr["TOTALAMOUNT"] = "1";
            dr["DOCTORID"] = entity.Applyuser;
            dr["OPERATETIME"] = entity.Applytime;
            dr["OPERATORID"] = entity.Applyperson;
            // New recipe rows always start with RECIPESTATE "0", the value that batch Save checks
            // before it allows changes.
            dr["RECIPESTATE"] = "0";
            dr["RECIPETYPE"] = "手术";
            dr["REQUISITIONSTATE"] = "0";
            dr["WARN"] = "0";
            dr["REMARK"] = "";
            dr["USEDAYS"] = "1";
            dr["ADVICE"] = "";
            dr["COORDINATORID"] = entity.Coordinatorid;
            dr["EXEDOCTORID"] = "";
            dr["APPLYDOCNO"] = entity.Surgicaldrapeno;        //申请单号            
            //插入处方信息
            dataSet.Tables[0].Rows.Add(dr); 
            
            return dataSet;  
        }
        public int Update(CSurgicaldrapeData entity)
        {
            return Update(entity, (int?)null);
        }

        /// <summary>
        /// Updates one record in its own transaction and resets its edit state only after a
        /// successful update.
        /// </summary>
        public int Update(CSurgicaldrapeData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            }
            );             
        }

        public void Update(EntityList<CSurgicaldrapeData> list)
        {
            Update(list, (int?)null);
        }

        /// <summary>
        /// All updates share one transaction; the returned 1 only satisfies the int-returning
        /// Common and is discarded.
        /// </summary>
        public void Update(EntityList<CSurgicaldrapeData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CSurgicaldrapeData entity in list)
                {
                    dao.Update(entity);                   
                }

                // Edit states are reset for the list as a whole, once, and only after every update
                // has succeeded.
                list.AcceptChange();

                return 1;
            }
           );
        }

        public int Delete(String id)
        {
            return Delete(id, (int?)null);
        }
        /// <summary>
        /// Deletes by id in its own transaction and returns the DAO's result unchanged.
        /// </summary>
        public int Delete(String id, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                return dao.Delete(id);
            }
            );             
        }

        /// <summary>
        /// Only entity.Id is used; the entity's edit state is not touched.
        /// </summary>
        public int Delete(CSurgicaldrapeData entity)
        {
            return this.Delete(entity.Id);
        }

        public int Delete(CSurgicaldrapeData entity, int? otherConnectionStringIndex)
        {
            int result = this.Delete(entity.Id, otherConnectionStringIndex);
            return result;
        }
        
        public void Delete(EntityList<CSurgicaldrapeData> list)
        {
            Delete(list, (int?)null);
        }

        /// <summary>
        /// Every delete runs in one transaction, so a failure on any id restores all of them; the
        /// constant 1 is discarded.
        /// </summary>
        public void Delete(EntityList<CSurgicaldrapeData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CSurgicaldrapeData entity in list)
                {
                    dao.Delete(entity.Id);                    
                }
                return 1;
            }
            );
        }

        public void Save(CSurgicaldrapeData entity)
        {
            Save(entity, (int?)null);
        }

        /// <summary>
        /// Dispatches on EditState inside a transaction.
        /// </summary>
        public void Save(CSurgicaldrapeData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity); break;
                    case EntityState.Added:
                        dao.Insert(entity); break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Id); break;
                    // Any other state writes nothing and returns before AcceptChange, so the
                    // entity's state is left as it was.
                    default: return 1;
                }
                entity.AcceptChange();
                return 1;
            }
            );
        }

        public void Save(EntityList<CSurgicaldrapeData> list)
        {
            Save(list, (int?)null);
        }

        /// <summary>
        /// Order of work: check and apply the list's own edits, then handle DeleteList, then
        /// rebuild the recipe rows. Everything runs in one transaction, so a refusal on any item
        /// undoes the writes already made.
        /// </summary>
        public void Save(EntityList<CSurgicaldrapeData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Created once and reused for the lookups, the delete and the final insert, all on
                // the same connection.
                ClinicPhysicianRecipeDAO recipeDAO = new ClinicPhysicianRecipeDAO(data);
                foreach (CSurgicaldrapeData entity in list)
                {
                    // The linked recipe is found by application number and content. Only the first
                    // matching row's RECIPESTATE is checked, and any value other than "0" blocks
                    // the save.
                    DataSet detailds = recipeDAO.FindRecipeByApplydocno(entity.Surgicaldrapeno, entity.Surgicaldrape);
                    if (detailds.Tables[0].Rows.Count > 0)
                    {
                        if (detailds.Tables[0].Rows[0]["RECIPESTATE"].ToString() != "0")
                            throw (new Exception("该处方已经收费不能修改，请重新查询！"));
                    }
                    // Only entities that reach this switch and pass the state check are written;
                    // unchanged ones skip the write through continue.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                             dao.Update(entity); break;
                        case EntityState.Added:
                            dao.Insert(entity); break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Id); break;
                        default: continue;
                    }
                }
                // The application number whose recipe rows get replaced comes from the first list
                // item. It is read after the loop, so it reflects that item's current value, or
                // null on an empty list.
                CSurgicaldrapeData firstItem = list.FirstOrDefault();
                string applydocno = firstItem != null ? firstItem.Surgicaldrapeno : null;
                // DeleteList holds removed items; they get the same state check as list members
                // before their rows are deleted.
                if (list.DeleteList != null)
                {
                    foreach (CSurgicaldrapeData item in list.DeleteList)
                    {
                        DataSet detailds = recipeDAO.FindRecipeByApplydocno(item.Surgicaldrapeno, item.Surgicaldrape);
                        if (detailds.Tables[0].Rows.Count > 0)
                        {
                            if (detailds.Tables[0].Rows[0]["RECIPESTATE"].ToString() != "0")
                                throw (new Exception("该处方已经收费不能修改，请重新查询！"));
                        }
                        dao.Delete(item.Id);
                        // When the list itself is empty, the first removed item supplies the
                        // application number instead.
                        if (applydocno == null)
                            applydocno = item.Surgicaldrapeno;
                    }
                }
                //转换处方数据 01.删除原来的处方 02.储存新处方数据
                ClinicPhysicianRecipeData dataSet = SetPhysicianRecipe(list, data);
                // The rows are built before the delete, so a missing Applyuser throws before any
                // recipe row is removed. If no application number was found, nothing is deleted
                // and the new rows are only inserted.
                if (applydocno != null)
                    recipeDAO.deleteByApplydocno(applydocno);
                // The new set has one row per entity not in Deleted state; it can be empty when
                // every item was removed.
                recipeDAO.insertEntity(dataSet);                            

                // Runs last, so a thrown state check or DAO error leaves the list's edit states as
                // they were.
                list.AcceptChange();

                return 1;
            }
            );
        }

        /// <summary>
        /// 转换处方主表信息
        /// </summary>
        /// <param name="list"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private ClinicPhysicianRecipeData SetPhysicianRecipe(EntityList<CSurgicaldrapeData> list, IDataAccess data)
        {
            // Builds recipe rows for a whole list under one recipe number taken from
            // ClinicOperationNoDAO on the caller's connection.
            ClinicPhysicianRecipeData dataSet = new ClinicPhysicianRecipeData();

            MedordMainDAO medDAO = new MedordMainDAO(data);
            ClinicOperationNoDAO operationNoDAO = new ClinicOperationNoDAO(data);

            string physiID = operationNoDAO.GetMaxSerialNo("CLINICPHYSICIANRECIPE");
            physiID = physiID.PadLeft(10, '0');

            // Counts only the rows actually written. Example: with states Modified, Deleted,
            // Added, the rows get RECIPELISTNUM 1 and 2.
            int detailid = 0;
            DataRow dr = null;
            foreach (CSurgicaldrapeData entity in list)
            {
                // Entities marked Deleted get no recipe row and no check for Applyuser.
                if (entity.EditState == EntityState.Deleted)
                    continue;
                // One entity with an empty Applyuser aborts the whole list, and Save then rolls
                // back.
                if (string.IsNullOrEmpty(entity.Applyuser))
                {
                    throw (new Exception("申请医师不能为空！"));
                }
                detailid++;
                dr = dataSet.Tables[0].NewRow();
                dr["CLINICRECIPEID"] = physiID;
                dr["RECIPELISTNUM"] = detailid;
                dr["DIAGNOSEID"] = entity.Diagnoseid;
                dr["REGISTERID"] = entity.Registerid;
                dr["RECIPECONTENT"] = entity.Surgicaldrape;
                dr["CARDID"] = entity.CardId;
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
                dr["EXECOFFICEID"] = entity.Surgoffice;
                dr["TOTALAMOUNT"] = "1";
                dr["DOCTORID"] = entity.Applyuser;
                dr["OPERATETIME"] = entity.Applytime;
                dr["OPERATORID"] = entity.Applyperson;
                // Rebuilt rows go back to RECIPESTATE "0" no matter what state the rows they
                // replace had.
                dr["RECIPESTATE"] = "0";
                dr["RECIPETYPE"] = "手术";
                dr["REQUISITIONSTATE"] = "0";
                dr["WARN"] = "0";
                dr["REMARK"] = "";
                dr["USEDAYS"] = "1";
                dr["ADVICE"] = "";
                dr["COORDINATORID"] = entity.Coordinatorid;
                dr["EXEDOCTORID"] = "";
                dr["APPLYDOCNO"] = entity.Surgicaldrapeno;        //申请单号
                //插入处方信息
                dataSet.Tables[0].Rows.Add(dr);
            }
            return dataSet;  
        }
        #endregion

        #region ICommonSurgicaldrape 成员

        public EntityList<CSurgicaldrapeData> GetAll()
        {
            return GetAll((string)null, (string)null, (int?)null);
        }

        public EntityList<CSurgicaldrapeData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll((string)null, (string)null, otherConnectionStringIndex);
        }

        /// <summary>
        /// The flag decides what context means. With true, "NAME" becomes the orderBy and sqlText
        /// is null; with false, the same string is passed as sqlText.
        /// </summary>
        public EntityList<CSurgicaldrapeData> GetAll(bool isOrderBy, string context)
        {
            return isOrderBy ? GetAll(context, (string)null) : GetAll((string)null, context);
        }

        public EntityList<CSurgicaldrapeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            return isOrderBy ? GetAll(context, (string)null, otherConnectionStringIndex) : GetAll((string)null, context, otherConnectionStringIndex);
        }

        public EntityList<CSurgicaldrapeData> GetAll(String orderBy, String sqlText)
        {
            return GetAll(orderBy, sqlText, (int?)null);
        }

        /// <summary>
        /// Reads open a connection without a transaction; orderBy and sqlText go unchanged to the
        /// DAO.
        /// </summary>
        public EntityList<CSurgicaldrapeData> GetAll(String orderBy, String sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data =
                GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CSurgicaldrapeDAO dao = new CSurgicaldrapeDAO(data);
                // The list is returned from inside try, so finally still closes the connection
                // before the caller receives it.
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                // As with writes, a read failure reaches the caller as LogonException carrying the
                // original exception.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据完整的where语句进行查询
        /// </summary>
        /// <param name="whereClause"></param>
        /// <returns></returns>
        public EntityList<CSurgicaldrapeData> Get(string whereClause)
        {
            return Get(whereClause, (string)null, (string)null, (int?)null);
        }

        public EntityList<CSurgicaldrapeData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, (string)null, (string)null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Same switch as the bool GetAll overloads: context fills orderBy when isOrderBy is true,
        /// otherwise sqlText.
        /// </summary>
        public EntityList<CSurgicaldrapeData> Get(String whereClause, bool isOrderBy, String context)
        {
            return isOrderBy ? Get(whereClause, context, (string)null) : Get(whereClause, (string)null, context);
        }

        public EntityList<CSurgicaldrapeData> Get(String whereClause, bool isOrderBy, String context, int? otherConnectionStringIndex)
        {
            return isOrderBy ? Get(whereClause, context, (string)null, otherConnectionStringIndex) : Get(whereClause, (string)null, context, otherConnectionStringIndex);
        }

        public EntityList<CSurgicaldrapeData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, (int?)null);
        }

        /// <summary>
        /// whereClause, orderBy and sqlText are passed to the DAO as given; any of them may be
        /// null, as the shorter overloads show.
        /// </summary>
        public EntityList<CSurgicaldrapeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CSurgicaldrapeDAO dao = new CSurgicaldrapeDAO(data);
                return dao.Get(whereClause, orderBy, sqlText);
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
        /// 主键查询
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public CSurgicaldrapeData GetByPrimaryKey(string id)
        {
            return GetByPrimaryKey(id , (string)null , (int?)null);
        }

        public CSurgicaldrapeData GetByPrimaryKey(string id, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(id, (string)null, otherConnectionStringIndex);
        }
        public CSurgicaldrapeData GetByPrimaryKey(string id, string sqlText)
        {
            return GetByPrimaryKey(id, sqlText, (int?)null);
        }

        /// <summary>
        /// Returns whatever the DAO returns for the id, and closes the connection on every path.
        /// </summary>
        public CSurgicaldrapeData GetByPrimaryKey(string id, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CSurgicaldrapeDAO dao = new CSurgicaldrapeDAO(data);
                return dao.GetByPrimaryKey(id, sqlText);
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
        /// Always uses the default connection; the DataSet comes straight from the DAO filtered by
        /// diagnoseid, applyPerson and state.
        /// </summary>
        public DataSet GetByDiagnoseid(string diagnoseid, string applyPerson, int state)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                CSurgicaldrapeDAO dao = new CSurgicaldrapeDAO(data);
                return dao.GetByDiagnoseid(diagnoseid, applyPerson, state); 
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
        /// Same pattern as GetByDiagnoseid but keyed on RegisterID; the state argument is passed to
        /// the DAO unchanged.
        /// </summary>
        public DataSet GetByRegisterID(string RegisterID, string applyPerson, int state)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                CSurgicaldrapeDAO dao = new CSurgicaldrapeDAO(data);
                return dao.GetByRegisterID(RegisterID, applyPerson, state); 
                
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
        /// Returns the records sharing one application number, the same value that batch Save uses
        /// to find and replace recipe rows.
        /// </summary>
        public EntityList<CSurgicaldrapeData> GetBySurgicaldrapeno(string Surgicaldrapeno)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                CSurgicaldrapeDAO dao = new CSurgicaldrapeDAO(data);
                return dao.GetBySurgicaldrapeno(Surgicaldrapeno); 
                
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
        /// Entity-list counterpart of the DataSet GetByRegisterID overload, with no applicant or
        /// state filter, on the default connection.
        /// </summary>
        public EntityList<CSurgicaldrapeData> GetByRegisterID(string RegisterID)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                CSurgicaldrapeDAO dao = new CSurgicaldrapeDAO(data);
                return dao.GetByRegisterID(RegisterID); 
                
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
    }
}
