/*
 * Gives the rest of the program one entry point for reading and saving department (科室) records,
 * with each public method wrapping one OfficeDAO call in its own short-lived data access. A method
 * asks DataAccessFactory.instance for a new IDataAccess, opens it, builds an OfficeDAO on it,
 * saves or queries through that DAO, and closes the data access in a finally block. The three
 * write methods also begin a SingleTransaction on that data access, committing after the DAO call
 * and rolling back on failure. insertEntity and updateEntity first give each Added row an OFFICEID
 * from MaxSerialNo for "T_OFFICE". Lookups run without a transaction, and a failure caught inside
 * any method's try is rethrown as LogonException, so no call depends on an earlier one.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityData.His.Common;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// 科室
    /// </summary>
    public class OfficeRules
    {
        /// <summary>
        /// The constructor does no work and the class declares no fields, so nothing has to be set
        /// up before any method below is called, and any instance behaves like any other.
        /// </summary>
        public OfficeRules()
        {
        }
        #region "数据库操作"

        /// <summary>
        /// 向导入到DataSet中entityData.Tables[0]的记录，记录保存到数据库中
        /// </summary>
        /// <param name="entityData">使用公共成员ENTITY_MAIN_ID标识数据对象名称
        /// 其中，列名必须是表的主键列名以及字段名称必须与数据库中表的字段名称一致
        /// </param>
        public void insertEntity(DataSet entityData)
        {
            // Each call builds and opens its own data access, so the class keeps no state between
            // calls and one instance can be reused.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            // Open comes before the SingleTransaction is created, so Begin below runs on a data
            // access that is already open rather than on one still being set up.
            dataAccess.Open();
            // The serial lookups and the save below share this one transaction, so serial numbers
            // and rows commit or roll back together.
            Transaction trans = new SingleTransaction(dataAccess);
            // Begin has to come before the serial-number loop, so that the lookups for new IDs and
            // the save both fall between this Begin and the Commit or Rollback further down.
            trans.Begin();

            // Everything from here on, including the DAO's own constructor, is covered by the
            // catch block, so a failure at any of these steps leads to a rollback and a
            // LogonException.
            try
            {
                // The DAO is created fresh for this call and dropped when the method returns, so
                // it never outlives the data access and transaction it was built on.
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Holds only the most recent serial number: each Added row overwrites it, and it
                // is never read when the table has no Added rows.
                string maxSerialNo;
                // Only rows in the Added state get a new OFFICEID; modified and deleted rows keep
                // the ID they already have.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // For example, with three rows, two Added and one Modified, GetMaxSerialNo
                    // runs twice and only the two Added rows get new OFFICEIDs. The check also
                    // skips Deleted rows, whose values cannot be written through the row indexer
                    // without an exception.
                    if (dr.RowState == DataRowState.Added)
                    {
                        // The serial number is fetched once per added row, on the same data access
                        // as the save, so every new row gets its own value.
                        maxSerialNo =  MaxSerialNo.GetMaxSerialNo(dataAccess, "T_OFFICE");
                        // The ID must be set before the save below, because the DAO writes the
                        // OFFICEID column as it stands in the row.
                        dr["OFFICEID"] = maxSerialNo;
                    }
                }
                // The DataSet reaches the DAO only after the loop, so by then every Added row
                // already carries its new OFFICEID; the DAO receives all rows of the table, not
                // just the Added ones.
                OfficeDAOObj.updateEntity(entityData);
                // The commit happens only after the whole DataSet has been saved; a failure on any
                // row leaves nothing written.
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Roll back before rethrowing, so serial numbers taken and rows already written in
                // this call are undone.
                trans.Rollback();
                // Callers receive a LogonException carrying the original message, with the
                // original exception kept as the inner exception.
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                // Runs after either the commit or the rollback, so the connection is closed on
                // every path that got past Open.
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 向导入到DataSet中entityData.Tables[0]的记录，记录保存到数据库中
        /// </summary>
        /// <param name="entityData">使用公共成员ENTITY_MAIN_ID标识数据对象名称
        /// 其中，列名必须是表的主键列名以及字段名称必须与数据库中表的字段名称一致
        /// </param>
        public void updateEntity(DataSet entityData)
        {
            // Open and Begin are outside the try, so a failure there reaches the caller unwrapped
            // and without a rollback.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            // A new SingleTransaction is made on every call, so two calls to updateEntity, or an
            // update and an insert, never share one transaction.
            Transaction trans = new SingleTransaction(dataAccess);
            trans.Begin();

            try
            {
                // The DAO constructor runs inside the try, so a failure while building it is
                // rolled back and wrapped exactly like a failure during the save.
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                string maxSerialNo;
                // Rows added to the DataSet before an update also get new OFFICEIDs here, the same
                // way as in insertEntity.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // The loop, the save and the error handling are identical to insertEntity, so
                    // a change to how OFFICEIDs are assigned has to be made in both methods to
                    // keep them in step.
                    if (dr.RowState == DataRowState.Added)
                    {
                        // With no Added rows in the table, no serial number is fetched at all and
                        // the DataSet goes to the DAO with its IDs as the caller set them.
                        maxSerialNo =  MaxSerialNo.GetMaxSerialNo(dataAccess, "T_OFFICE");
                        // The value is written into the caller's own DataRow object, not a copy,
                        // so after a successful return the caller's DataSet already shows the new
                        // IDs.
                        dr["OFFICEID"] = maxSerialNo;
                    }
                }
                // The DAO's updateEntity receives the very DataSet instance the caller passed in,
                // including the IDs just written by the loop above.
                OfficeDAOObj.updateEntity(entityData);
                // Commit is reached only if the loop and the DAO call both returned without
                // throwing; there is no partial commit between rows.
                trans.Commit();
            }
            catch (Exception ex)
            {
                // The rollback reaches the database only; OFFICEID values the loop wrote into the
                // caller's rows are left there after a failure, since nothing here restores them.
                trans.Rollback();
                // Any exception type, from the database or not, becomes a LogonException at this
                // point, so callers that catch narrower data-layer exception types will find them
                // only as the inner exception.
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                // The finally block runs once the try or catch has finished, so the close always
                // comes after Commit or after Rollback, never before either of them.
                dataAccess.Close();
            }        
        }

        /// <summary>
        /// 删除entityData.Tables[0]中的科室记录
        /// </summary>
        /// <param name="entityData">要删除的科室数据</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            Transaction trans = new SingleTransaction(dataAccess);
            // Deletes run in their own transaction, so a failure part way through the table leaves
            // every row in place.
            trans.Begin();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Unlike the two save methods there is no serial-number loop, so the DataSet
                // reaches the DAO's deleteEntity exactly as the caller built it, and which rows go
                // is decided in that call.
                OfficeDAOObj.deleteEntity(entityData);
                // All deletions made by the single DAO call become permanent together here, after
                // it returns without an exception.
                trans.Commit();
            }
            catch (Exception ex)
            {
                // The rollback must run before the throw leaves this method, because the finally
                // block that follows only closes the data access and does not undo anything.
                trans.Rollback();
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据传入的条件查询出来相应的结果
        /// </summary>
        /// <param name="strKeyValue">传入的查询条件</param>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Each lookup asks the factory for a new IDataAccess instead of reusing one from an
            // earlier call, so reads here share nothing with the write methods above.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            // Reads open a connection without a transaction; a failure in Open is outside the try
            // and is not wrapped.
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // The DAO result is computed first, the finally block then closes the data access,
                // and only then does the DataSet reach the caller, because C# runs finally after
                // evaluating a return inside try.
                return OfficeDAOObj.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                // No rollback is needed here because no transaction was begun; the catch only
                // rewraps the failure, keeping its message and the original exception.
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                // The DataSet is disconnected once filled, so the caller can still use it after
                // this connection is closed.
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询数据，按科室类型，首药疗，首检查项目查询输出科室 【供药物考试时使用】
        /// </summary>
        public DataSet FindByFillCustom()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // No parameter reaches the DAO, so this method hands back whatever
                // OfficeDAO.FindByFillCustom produces, the same query on every call.
                return OfficeDAOObj.FindByFillCustom();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 查询数据 模糊
        /// </summary>
        /// <param name="condition">查询条件</param>
        public DataSet FindByLikeCustom(string condition) 
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // The condition string is forwarded untouched: this layer does no trimming,
                // escaping or null check, so an empty or null condition goes to the DAO as it came
                // in.
                return OfficeDAOObj.FindByLikeCustom(condition);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 按照传入的条件，定制查询
        /// </summary>
        /// <param name="condition">传入ID等信息，按需求进行初始定制查询</param>
        public DataSet FindByCustom(string condition)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // The caller's condition is handed on without change; the only thing this method
                // adds over a plain lookup is the prefixed error text below.
                return OfficeDAOObj.FindByCustom(condition);
            }
            catch (Exception ex)
            {
                // Unlike most lookups here, this message is prefixed so the failure reads as a
                // department loading failure.
                throw new LogonException("初始化科室失败，" + ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 按照传入的条件，定制查询
        /// </summary>
        /// <param name="condition">传入ID等信息，按需求进行初始定制查询</param>
        public DataSet FindByWhereCustom(string condition)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Apart from the DAO method it calls, this is line for line the same as
                // FindByCustom, error text included.
                return OfficeDAOObj.FindByWhereCustom(condition);
            }
            catch (Exception ex)
            {
                // Uses the same prefixed message as FindByCustom.
                throw new LogonException("初始化科室失败，" + ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获得药库药剂科
        /// </summary>
        public DataSet FindMedicStorage()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Takes no arguments, so nothing from the caller narrows the DAO query; the result
                // is what the DAO's FindMedicStorage returns.
                return OfficeDAOObj.FindMedicStorage();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }    

        /// <summary>
        /// 获得药房(药剂科)
        /// </summary>
        public DataSet FindMedicStore(string operatorID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // The operatorID is the only input and is passed on without any check that it is
                // set or non-empty.
                return OfficeDAOObj.FindMedicStore(operatorID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 按照传入的条件操作员编号，定制查询
        /// </summary>
        /// <param name="operatorID">操作员编号</param>
        public DataSet FindbyOperatorIDPurview(string operatorID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Forwards operatorID unchanged; the clinical variant below is identical except
                // that it calls FindbyOperatorIDPurviewClinical on the DAO.
                return OfficeDAOObj.FindbyOperatorIDPurview(operatorID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 按照传入的条件操作员编号，定制查询
        /// </summary>
        /// <param name="operatorID">操作员编号</param>
        public DataSet FindbyOperatorIDPurviewClinical(string operatorID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Differs from FindbyOperatorIDPurview only in the DAO method it reaches; both
                // wrap failures the same way.
                return OfficeDAOObj.FindbyOperatorIDPurviewClinical(operatorID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 依据系统科室类型，得到所有科室
        /// </summary>
        public DataSet FindAllOffice()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Any exception from the query, including one raised while the DAO is constructed,
                // reaches the caller as a LogonException carrying the same message text.
                return OfficeDAOObj.FindAllOffice();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获取药剂科科室 和 病区科室
        /// </summary>
        public DataSet GetOfficeByPharmacymanageAndBingRen()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Takes no arguments and returns the DAO's DataSet without reshaping or filtering
                // it in this layer.
                return OfficeDAOObj.GetOfficeByPharmacymanageAndBingRen();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获得所有科室
        /// </summary>
        public DataSet FindAll()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // FindAll, FindAllOffice and FindAllDepartment each call their own DAO method;
                // this class does nothing to relate their results to one another.
                return OfficeDAOObj.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }        
        
        /// <summary>
        /// 获得所有营运科室
        /// </summary>
        public DataSet FindAllOperationOffice()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Takes no arguments; the DataSet is passed through exactly as the DAO's
                // FindAllOperationOffice returns it.
                return OfficeDAOObj.FindAllOperationOffice();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据科室编号得到科室记录
        /// </summary>
        /// <param name="strKeyValue">科室编号</param>
        public DataSet FindByOfficeID(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // The key is typed object, so a caller may pass any value; it reaches the DAO
                // without conversion or null check.
                return OfficeDAOObj.FindByOfficeID(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据科室类型查询科室
        /// </summary>
        /// <param name="condition">科室类型</param>
        public DataSet QueryByOfficeType(int condition)
        {
            // Declared as null before the try so that the finally block below can refer to it once
            // the try has run.
            IDataAccess dataAccess = null;
            try
            {
                // Creating and opening the data access inside the try means failures there are
                // wrapped in a LogonException too.
                dataAccess = DataAccessFactory.instance.CreateDataAccess();
                dataAccess.Open();
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Takes the office type as an int, while FindByOfficeType further down takes an
                // object; the two reach different DAO methods.
                return OfficeDAOObj.QueryByOfficeType(condition);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }        
        }


        /// <summary>
        /// 获取一级科室
        /// </summary>
        public DataSet FindRegisterOffice()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // No arguments are involved; the DAO's FindRegisterOffice result is returned as
                // is.
                return OfficeDAOObj.FindRegisterOffice();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据父科室ID查询科室【ParentID】
        /// </summary>
        /// <param name="strKeyValue">父科室号</param>
        public DataSet FindByParentID(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // The parent ID, like the other object-typed keys in this class, reaches the DAO
                // without conversion or null check.
                return OfficeDAOObj.FindByParentID(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据科室专业代码查询科室
        /// </summary>
        /// <param name="CodeNO">科室专业代码</param>
        public DataSet FindOfficeByCodeno(string CodeNO)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // CodeNO is forwarded exactly as given, so any case or whitespace differences are
                // left to the DAO query.
                return OfficeDAOObj.FindOfficeByCodeno(CodeNO);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据判断是否自身科室来得到一级科室
        /// </summary>
        /// <param name="strKeyValue">是否自身科室</param>
        public DataSet FindRegisterOfficeByType(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // The object argument is forwarded unchanged to the DAO's
                // FindRegisterOfficeByType; this layer does not interpret it.
                return OfficeDAOObj.FindRegisterOfficeByType(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据科室的科室类型加载科室
        /// </summary>
        /// <param name="strKeyValue">科室类型</param>
        public DataSet FindByOfficeType(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // This one-argument overload takes an object; the two-string overload further down
                // calls a different DAO overload of the same name.
                return OfficeDAOObj.FindByOfficeType(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }    

        /// <summary>
        /// 根据参数，返回科室类型为门诊或住院的科室记录集
        /// </summary>
        /// <param name="strKeyValue">科室类型</param>
        public DataSet FindByOfficeTypeZC(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Forwards its object argument to FindByOfficeTypeZC, a separate DAO method from
                // FindByOfficeType.
                return OfficeDAOObj.FindByOfficeTypeZC(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据考试科室设置选择时查询科室信息【School 专用】
        /// </summary>
        /// <param name="condition">考试规则编号</param>
        /// <param name="officeType">科室类型</param>
        public DataSet FindByOfficeType(string condition, string officeType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // A call with two string arguments binds to this overload rather than to the
                // object one; both strings are forwarded unchanged.
                return OfficeDAOObj.FindByOfficeType(condition, officeType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询所有科室床位信息
        /// </summary>
        public DataSet FindAllBedAmount()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Takes no arguments; the bed figures come back in whatever DataSet shape the DAO
                // builds.
                return OfficeDAOObj.FindAllBedAmount();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }        

        /// <summary>
        /// 根据科室名称查询科室 【 模棱两可 】
        /// </summary>
        /// <param name="strKeyValue">科室名称</param>
        public DataSet FindByOfficeName(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // A string argument binds to the string overload of FindByOfficeName at compile
                // time; this one receives only arguments typed as object.
                return OfficeDAOObj.FindByOfficeName(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 取得系统一级科室【科室管理专用】
        /// </summary>
        public DataSet FindOfficeByDepartment()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Returns the DAO's FindOfficeByDepartment result directly, with nothing added or
                // removed here.
                return OfficeDAOObj.FindOfficeByDepartment();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据部门加载科室
        /// </summary>
        public DataSet FindAllByDepartment(string strDepartment)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // strDepartment is forwarded unchanged, with no check for null or empty text.
                return OfficeDAOObj.FindAllByDepartment(strDepartment);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据科室名称查询科室操作(might has the same office name ,althought it's impossible in practice)
        /// </summary>
        /// <param name="OfficeName">科室名称</param>
        public DataSet FindByOfficeName(string OfficeName)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // A string OfficeName selects this overload rather than the object one.
                return OfficeDAOObj.FindByOfficeName(OfficeName);
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 个人就诊记录查询时，查询科室择选
        /// </summary>
        public DataSet FindOfficeTypeByClinic()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Takes no arguments; the DataSet is the DAO's FindOfficeTypeByClinic result as
                // is.
                return OfficeDAOObj.FindOfficeTypeByClinic();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 药库药品入库是，药库中科室加载
        /// </summary>
        public DataSet FindOfficeTypeByClinicAndDrugStore()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Reaches FindOfficeTypeByClinicAndDrugStore on the DAO, a separate method from
                // FindOfficeTypeByClinic above.
                return OfficeDAOObj.FindOfficeTypeByClinicAndDrugStore();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获取所有科室
        /// </summary>
        public DataSet FindAllDepartment()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Separate from FindAll and FindAllOffice; it calls the DAO's FindAllDepartment.
                return OfficeDAOObj.FindAllDepartment();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获取诊室科室
        /// </summary>
        public DataSet FindOfficeByClinic()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Takes no arguments and returns the DAO's result without change.
                return OfficeDAOObj.FindOfficeByClinic();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获取药剂科
        /// </summary>
        public DataSet FindMedOffice()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Takes no arguments; the DataSet comes directly from the DAO's FindMedOffice.
                return OfficeDAOObj.FindMedOffice();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获取药房科室颗类型的科室
        /// </summary>
        public DataSet FindOfficeTypeByDrugStore()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Returns FindOfficeTypeByDrugStore from the DAO, separate from
                // FindOfficeTypeByClinicAndDrugStore above.
                return OfficeDAOObj.FindOfficeTypeByDrugStore();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获取有执行科室的诊室科室
        /// </summary>
        public DataSet FindExecOfficeByClinicAndPharmary()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Shares its summary with FindExecOfficeByClinic below but calls
                // FindExecOfficeByClinicAndPharmary on the DAO, a different method.
                return OfficeDAOObj.FindExecOfficeByClinicAndPharmary();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        /// <summary>
        /// 获取有执行科室的诊室科室
        /// </summary>
        public DataSet FindExecOfficeByClinic()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Calls the DAO's FindExecOfficeByClinic, not the AndPharmary variant above.
                return OfficeDAOObj.FindExecOfficeByClinic();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询指定操作员的科室
        /// </summary>
        public DataSet FindByOperatorID(string operatorID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // operatorID is passed on unchanged; FindALLOfficeByOperatorID further down
                // reaches a different DAO method.
                return OfficeDAOObj.FindByOperatorID(operatorID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询用户有诊室权限科室
        /// </summary>
        public DataSet FindOfficeByOfficeType()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // This no-argument overload and the list overload further down share a name but
                // reach different DAO overloads.
                return OfficeDAOObj.FindOfficeByOfficeType();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据科室ID查询科室名称
        /// </summary>
        public string FindOfficeByOfficeID(string OfficeID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Returns a single value, not a DataSet; whatever the DAO returns for an unknown
                // ID is passed through as is.
                return OfficeDAOObj.FindOfficeByOfficeID(OfficeID);
            }
            catch (Exception ex)
            {
                // Failures are wrapped here just as in the DataSet lookups, so a string result
                // never hides a database error.
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询可发送到住院执行的科室
        /// </summary>
        public DataSet FindOfficeOfInHosSendLeechdom()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Takes no arguments; the DataSet comes straight from the DAO's
                // FindOfficeOfInHosSendLeechdom.
                return OfficeDAOObj.FindOfficeOfInHosSendLeechdom();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }        
        /// <summary>
        /// 查询可发送到住院执行的报告单科室
        /// </summary>
        public DataSet FindOfficeOfInHosSendReportLeechdom()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // The same as FindOfficeOfInHosSendLeechdom above except that it calls the DAO's
                // report variant.
                return OfficeDAOObj.FindOfficeOfInHosSendReportLeechdom();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 加载科室
        /// </summary>
        public DataSet LoadOfficesFromT_OFFICE()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Takes no arguments; the DataSet is the DAO's LoadOfficesFromT_OFFICE result as
                // is.
                return OfficeDAOObj.LoadOfficesFromT_OFFICE();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 加载科室
        /// 医生站医生对应科室和排班医生对应科室不一样，排班科室isstop为0或2
        /// </summary>
        public DataSet LoadOfficesFromT_OFFICE_All()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Identical to LoadOfficesFromT_OFFICE apart from the DAO method it calls.
                return OfficeDAOObj.LoadOfficesFromT_OFFICE_All();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据科室代码加载科室
        /// </summary>
        public DataSet LoadOfficesFromT_OFFICE_OFFICEID(string officeID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // officeID is forwarded without a null or empty check.
                return OfficeDAOObj.LoadOfficesFromT_OFFICE_OFFICEID(officeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据科室代码加载科室
        /// </summary>
        public DataSet LoadOfficesFromT_OFFICE_OFFICEID_All(string officeID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Identical to LoadOfficesFromT_OFFICE_OFFICEID apart from the DAO method it
                // calls.
                return OfficeDAOObj.LoadOfficesFromT_OFFICE_OFFICEID_All(officeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 取得科室备注
        /// </summary>
        /// <param name="OfficeID">科室编号</param>
        public string FindExplanationByOfficeID(string OfficeID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Returns the remark as a string straight from the DAO.
                return OfficeDAOObj.FindExplanationByOfficeID(OfficeID);
            }
            catch (Exception ex)
            {
                // A failure to read the remark is wrapped like any other lookup failure.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 查询科室名称业科室简拼
        /// </summary>
        /// <param name="officeId">科室编号</param>
        public DataSet FindOfficeInfo(string officeId)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // officeId is forwarded unchanged to the DAO's FindOfficeInfo.
                return OfficeDAOObj.FindOfficeInfo(officeId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 得到所有有病床的科室
        /// </summary>
        public DataSet FindOfficeHaveBed()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Takes no arguments and returns the DAO's FindOfficeHaveBed result unchanged.
                return OfficeDAOObj.FindOfficeHaveBed();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询科室名称业科室简拼
        /// </summary>
        public DataSet FindOfficeName()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Shares its summary with FindOfficeInfo but takes no office ID and calls the
                // DAO's FindOfficeName instead.
                return OfficeDAOObj.FindOfficeName();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据科室名称查询科室名称业科室简拼
        /// </summary>
        /// <param name="OfficeName">科室名称</param>
        public DataSet FindOfficeInfoByOfficeName(string OfficeName)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // OfficeName is forwarded as given, so matching rules for the name are left to the
                // DAO.
                return OfficeDAOObj.FindOfficeInfoByOfficeName(OfficeName);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        
        /// <summary>
        /// Returns a DataSet rather than a single ID string, so callers read the ID from its tables
        /// instead of getting it directly.
        /// </summary>
        public DataSet FindOfficeIdByOfficeName(string OfficeName)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                return OfficeDAOObj.FindOfficeIdByOfficeName(OfficeName);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary> 
        /// 获得指定科室名称
        /// </summary> 
        /// <param name="officeid">个人科室代码</param> 
        /// <returns>DataSet 结果集</returns> 
        public DataSet FindAllNameByOfficeID(string officeid)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // officeid is forwarded unchanged to the DAO's FindAllNameByOfficeID.
                return OfficeDAOObj.FindAllNameByOfficeID(officeid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据科室类型查询科室(时实观察用)
        /// </summary>
        /// <param name="officeTypeList">科室类型列表</param>
        /// <param name="AllOffice">是否全部科室</param>
        /// <returns>DataSet</returns>
        public DataSet FindOfficeByOfficeType(List<string> officeTypeList, bool AllOffice)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                // The type list and the all-offices flag are passed through unchanged; this layer
                // does not check the list for null or empty.
                return new OfficeDAO(dataAccess).FindOfficeByOfficeType(officeTypeList, AllOffice);
            }
            catch (Exception ex)
            {
                // Failures in the list query are wrapped like those of the other lookups, keeping
                // the original exception inside.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获得所有带体检室的科室
        /// </summary>
        public DataSet FindAllExaMineOffice()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Takes no arguments; the DataSet is the DAO's FindAllExaMineOffice result as is.
                return OfficeDAOObj.FindAllExaMineOffice();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        ///填充操作员允许操作的科室
        /// </summary>
        public DataSet FindALLOfficeByOperatorID(string operatorID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Although its name differs from FindByOperatorID only by the letters ALL, this
                // calls a separate DAO method, FindALLOfficeByOperatorID.
                return OfficeDAOObj.FindALLOfficeByOperatorID(operatorID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        
        /// <summary>
        /// 得到门诊、住院科室（对药品界的科室中树节点处理） 
        /// </summary>
        public DataSet GetClinicalOffice()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Takes no arguments; the DataSet comes from the DAO's GetClinicalOffice
                // unchanged.
                return OfficeDAOObj.GetClinicalOffice();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 得到对应用户的科室列表
        /// </summary>
        public DataSet GetUserByOffice()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Takes no user or operator argument, so nothing from the caller narrows the DAO
                // query.
                return OfficeDAOObj.GetUserByOffice();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }       
        }

        /// <summary>
        /// 取科室ID,科室名称的集合
        /// </summary>
        public DataSet FindAllNameByDistinct()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OfficeDAO OfficeDAOObj = new OfficeDAO(dataAccess);
                // Takes no arguments; the DataSet is returned exactly as the DAO's
                // FindAllNameByDistinct builds it.
                return OfficeDAOObj.FindAllNameByDistinct();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        #endregion
    }
}
