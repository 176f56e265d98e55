/*
 * Exposes user and staff lookups and edits as one call each, with every data method opening its
 * own connection from DataAccessFactory.instance, building a UsersDAO over it, delegating to the
 * DAO method of the same or a similar name, and closing the connection in a finally block. No
 * connection, DAO or other state is kept between calls, so two calls never share a connection or a
 * transaction and may run in any order. Only the three DataSet writers (insertEntity,
 * updateEntity, deleteEntity) wrap the DAO call in a SingleTransaction that commits on success and
 * rolls back on any exception. insertEntity also fills USERID on new rows before saving. Failures
 * are rethrown with the original message and inner exception, as LogonException in the older
 * methods and as plain Exception in most of the later ones.
 */
namespace BusinessRules.His.Common {
    using System;
    using System.Collections;
    using System.Data;
    using System.Resources;
    using EntityDAO.His.Common;
    using IBusinessRules.His.Common;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;

    /// <summary>
    /// Holds no fields, so callers can create an instance per use or keep one; no method reads or
    /// writes instance state.
    /// </summary>
    public class UsersRules {
        /// <summary>
        /// Nothing to initialise: connections are created inside each method rather than here, so
        /// constructing the class never touches the database.
        /// </summary>
        public UsersRules() {
        }

        /// <summary>
        /// 方法功能描述：添加用户基本信息维护，自动增加员工编码
        /// 创建日期：2006-12-06
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData) {
            // The connection is opened and the transaction begun before the try, so a failure in
            // CreateDataAccess, Open or Begin reaches the caller as is, not wrapped in
            // LogonException and without a Rollback call.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction singleTransaction = new SingleTransaction(dataAccess);
            singleTransaction.Begin();
            try {
                // The DAO and the serial-number lookup below both use the same dataAccess that the
                // transaction was begun on.
                UsersDAO usersDAO = new UsersDAO(dataAccess);

                //如果是添加状态的，USERID自动增加
                string strStaffID;
                // Only the first table of the DataSet is scanned, so rows in any other table get
                // no generated key here. A DataSet with no tables, or a null argument, makes this
                // line throw, which the catch turns into a rollback and a LogonException.
                foreach (DataRow dr in entityData.Tables[0].Rows) {
                    // Modified, Deleted and Unchanged rows are skipped, so one DataSet can mix new
                    // rows with edits and deletions, and the whole DataSet, with those rows in it,
                    // still goes to updateEntity below.
                    if (dr.RowState == DataRowState.Added) {
                        // A new serial number is fetched once for each added row; any USERID the
                        // caller already put on an added row is overwritten.
                        strStaffID = MaxSerialNo.GetMaxSerialNo(dataAccess, "T_USERS");
                        // PadLeft only widens to four characters and never truncates: "7" becomes
                        // "0007", "123" becomes "0123", and "12345" stays "12345", so keys grow
                        // past four digits once the serial does.
                        strStaffID = strStaffID.PadLeft(4, '0');
                        // Setting a column on an Added row leaves its RowState as Added, so the
                        // DAO still sees the row as new.
                        dr["USERID"] = strStaffID;
                    }
                }
                //数据处理
                usersDAO.updateEntity(entityData);
                // Commit runs only after the DAO call returns; if updateEntity throws, control
                // goes straight to the catch and Commit is skipped.
                singleTransaction.Commit();
            } catch (Exception ex) {
                // Any exception from the loop, the key lookup or the DAO lands here. The rollback
                // covers the database side only: the USERID values written into entityData stay in
                // the caller's DataSet.
                singleTransaction.Rollback();
                // Only the message and the original exception are kept, so callers catching
                // LogonException find the real cause in InnerException.
                throw new LogonException(ex.Message, ex);
            } finally {
                // Close runs after Commit, or after Rollback and the rethrow, so the connection is
                // released whichever way the try ends.
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 方法功能描述：修改用户基本信息维护
        /// 创建日期：2006-12-06
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData) {
            // Same connection and transaction handling as insertEntity, but no keys are generated:
            // added rows are saved with whatever USERID the caller set.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction singleTransaction = new SingleTransaction(dataAccess);
            singleTransaction.Begin();
            try {
                UsersDAO usersDAO = new UsersDAO(dataAccess);

                //数据处理
                usersDAO.updateEntity(entityData);
                singleTransaction.Commit();
            } catch (Exception ex) {
                // The rollback covers what the DAO did in this call; this method does not revert
                // any changes held in entityData itself.
                singleTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            } finally {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 方法功能描述：删除选中的用户基本信息维护实体
        /// 创建日期：2006-12-06
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData) {
            // Uses the same transaction pattern as updateEntity but calls the DAO's deleteEntity;
            // which rows are removed is decided by the DAO from entityData, not here.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction singleTransaction = new SingleTransaction(dataAccess);
            singleTransaction.Begin();
            try {
                UsersDAO usersDAO = new UsersDAO(dataAccess);

                //数据处理
                usersDAO.deleteEntity(entityData);
                singleTransaction.Commit();
            } catch (Exception ex) {
                singleTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            } finally {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 方法功能描述：通过主键查找用户基本信息维护
        /// 创建日期：2006-12-06
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(Object strKeyValue) {
            // Read methods open a connection without a SingleTransaction, so on failure there is
            // nothing to roll back: the catch only wraps and the finally closes.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try {
                // The key is passed through as an Object without any check; a null key reaches the
                // DAO as null.
                UsersDAO usersDAO = new UsersDAO(dataAccess);

                //数据处理
                dataSet = usersDAO.FindByPrimaryKey(strKeyValue);
            } catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            } finally {
                dataAccess.Close();
            }
            return dataSet;
        }

        /// <summary>
        /// 方法功能描述：通过主键查找用户基本信息维护
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue) {
            // This overload is picked when the argument's static type is ArrayList; an ArrayList
            // held in an object variable goes to the Object overload above instead, since
            // overloads are chosen at compile time.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try {
                UsersDAO usersDAO = new UsersDAO(dataAccess);

                //数据处理
                dataSet = usersDAO.FindByPrimaryKey(KeyValue);
            } catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            } finally {
                dataAccess.Close();
            }
            return dataSet;
        }

        /// <summary>
        /// 方法功能描述：查找全部用户基本信息维护
        /// 创建日期：2006-12-06
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll() {
            // Whatever DataSet the DAO builds comes back unchanged; this method adds no filtering,
            // sorting or empty-result check.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try {
                UsersDAO usersDAO = new UsersDAO(dataAccess);

                //数据处理
                dataSet = usersDAO.FindAll();
            } catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            } finally {
                dataAccess.Close();
            }
            return dataSet;
        }

        /// <summary>
        /// 方法功能描述：查找全部用户基本信息维护
        /// 创建日期：2006-12-19
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllByWorkkind() {
            // Takes no filter of its own; any grouping or filtering by work kind happens inside
            // the DAO query.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try {
                UsersDAO usersDAO = new UsersDAO(dataAccess);

                //数据处理
                dataSet = usersDAO.FindAllByWorkkind();
            } catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            } finally {
                dataAccess.Close();
            }
            return dataSet;
        }

        /// <summary>
        /// 方法功能描述：获取所属科室列表
        /// 创建日期：2006-12-19
        /// </summary>
        /// <returns></returns>
        public DataSet GetVestDept() {
            // The DataSet is assigned inside the try and returned only after the finally has
            // closed the connection.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try {
                UsersDAO usersDAO = new UsersDAO(dataAccess);

                //数据处理
                dataSet = usersDAO.GetVestDept();
            } catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            } finally {
                dataAccess.Close();
            }
            return dataSet;
        }

        /// <summary>
        /// 方法功能描述：获取科室列表
        /// 创建日期：2006-12-19
        /// </summary>
        /// <returns></returns>
        public DataSet GetOffice(string Department) {
            // Department is forwarded unchanged, so null or empty strings reach the DAO without a
            // check here.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try {
                UsersDAO usersDAO = new UsersDAO(dataAccess);

                //数据处理
                dataSet = usersDAO.GetOffice(Department);
            } catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            } finally {
                dataAccess.Close();
            }
            return dataSet;
        }

        /// <summary>
        /// 方法功能描述：自定义查找用户基本信息维护
        /// 创建日期：2006-12-06
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DataSet FindByCustom(string condition) {
            // condition goes straight to the DAO; this layer neither checks nor changes it.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try {
                UsersDAO usersDAO = new UsersDAO(dataAccess);

                //数据处理
                dataSet = usersDAO.FindByCustom(condition);
            } catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            } finally {
                dataAccess.Close();
            }
            return dataSet;
        }

        /// <summary>
        /// 方法功能描述：自定义查找用户基本信息维护
        /// 创建日期：2006-12-19
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DataSet FindByOffice(string condition) {
            // Same shape as FindByCustom, handing the caller's condition string to the DAO's
            // FindByOffice.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try {
                UsersDAO usersDAO = new UsersDAO(dataAccess);

                //数据处理
                dataSet = usersDAO.FindByOffice(condition);
            } catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            } finally {
                dataAccess.Close();
            }
            return dataSet;
        }

        /// <summary>
        /// 方法功能描述：根据科室ID查询用户表的信息
        /// 创建日期：2007-11-07
        /// </summary>
        /// <param name="OfficeID"></param>
        /// <returns></returns>
        public DataSet FindByOfficeID(string OfficeID) {
            // OfficeID arrives as a string; any conversion to the stored type is left to the DAO.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try {
                UsersDAO usersDAO = new UsersDAO(dataAccess);

                //数据处理
                dataSet = usersDAO.FindByOfficeID(OfficeID);
            } catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            } finally {
                dataAccess.Close();
            }
            return dataSet;
        }
        #region 员工科室隶属性关系展开急诊部用   2007/12/24
        /// <summary>
        /// 方法功能描述：自定义查找用户基本信息维护
        /// 创建日期：2007-12-24
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DataSet FindByVestDept( string condition )
        {
            // The condition string is handed to the DAO's FindByVestDept unchanged; as in the
            // other read methods, Open runs before the try.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess( );
            dataAccess.Open( );
            try
            {
                UsersDAO usersDAO = new UsersDAO( dataAccess );

                //数据处理
                dataSet = usersDAO.FindByVestDept( condition );
            }
            catch ( Exception ex )
            {
                throw new LogonException( ex.Message, ex );
            }
            finally
            {
                dataAccess.Close( );
            }
            return dataSet;
        }
        #endregion
        #region 查询科室负责人  2007/03/27
        /// <summary>
        /// 查询科室负责人
        /// </summary>
        /// <param name="iDepartmentMark"></param>
        /// <returns></returns>
        public DataSet FindUsersByVestDept(int iDepartmentMark)
        {
            // The department mark is an int, so no null can be passed; zero or negative values are
            // forwarded like any other.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                UsersDAO usersDAO = new UsersDAO(dataAccess);

                //数据处理
                dataSet = usersDAO.FindUsersByVestDept(iDepartmentMark);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
            return dataSet;
        }
        #endregion

        /// <summary>
        /// 方法功能描述：根据用户名称，获取用户所挂靠的科室
        /// 创建日期：2007-11-07
        /// </summary>
        /// <param name="UsersName"></param>
        /// <returns></returns>
        public DataSet FindOfficeByUserName(string UsersName) {
            // Looks up by user name rather than by ID; how many rows come back when a name matches
            // several users depends on the DAO's query.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try {
                UsersDAO usersDAO = new UsersDAO(dataAccess);
                dataSet = usersDAO.FindOfficeByUserName(UsersName);
            } catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            } finally {
                dataAccess.Close();
            }
            return dataSet;
        }
        /// <summary>
        /// 方法功能描述：获取全部保证人
        /// 创建日期：2008-03-17
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllByCautioner()
        {
            // No parameters; the DAO's full list is returned in one DataSet.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                UsersDAO usersDAO = new UsersDAO(dataAccess);
                dataSet = usersDAO.FindAllByCautioner();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
            return dataSet;
        }

        /// <summary>
        /// 方法功能描述：根据用户ID，获取用户姓名
        /// 创建日期：2007-11-07
        /// </summary>
        /// <param name="UsersID"></param>
        /// <returns></returns>
        public string GetUserNameByID(string UsersID) {
            // The return sits inside the try, so the DAO result is computed first, then the
            // finally closes the connection, then the string reaches the caller; a missing user
            // yields whatever string the DAO returns.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try {
                UsersDAO usersDAO = new UsersDAO(dataAccess);
                return usersDAO.GetUserNameByID(UsersID);
            } catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            } finally {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 方法功能描述：查询责任医生
        /// 创建日期：2006-12-19
        /// </summary>
        /// <param name="operatorID"></param>
        /// <returns></returns>
        public DataSet FindRoleDoctor(string operatorID) {
            // operatorID is forwarded unchanged, and any DAO or connection error is wrapped in
            // LogonException like the methods above.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try {
                UsersDAO usersDAO = new UsersDAO(dataAccess);

                //数据处理
                dataSet = usersDAO.FindRoleDoctor(operatorID);
            } catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            } finally {
                dataAccess.Close();
            }
            return dataSet;
        }

        /// <summary>
        /// 由用户名取得用户的担保金额
        /// </summary>
        /// <param name="UsersName"></param>
        /// <returns></returns>
        public decimal GetUserPledgeMoney(string UsersName) {
            // The decimal is stored in a local and returned from inside the try; as with
            // GetUserNameByID, Close in the finally runs before the caller gets the value.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try {
                UsersDAO usersDAO = new UsersDAO(dataAccess);
                decimal decDepositMoney = usersDAO.GetUserPledgeMoney(UsersName);
                return decDepositMoney;
            } catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            } finally {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 方法功能描述：查询医嘱医生
        /// 创建日期：2007-11-07
        /// </summary>
        /// <param name="OperatorID"></param>
        /// <returns></returns>
        public DataSet FindMedOrdDoctor(string OperatorID) {
            // Same pass-through shape as FindRoleDoctor, calling the DAO's FindMedOrdDoctor
            // instead.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try {
                UsersDAO usersDAO = new UsersDAO(dataAccess);

                //数据处理
                dataSet = usersDAO.FindMedOrdDoctor(OperatorID);
            } catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            } finally {
                dataAccess.Close();
            }
            return dataSet;
        }

        /// <summary>
        /// 方法功能描述：通过查询用户ID，查询出用户的密码和是否有效
        /// 创建日期：2007-11-12
        /// </summary>
        /// <param name="OperatroNo">用户ID</param>
        /// <returns></returns>
        public DataSet FindByUserID(string OperatroNo) {
            // Returns a DataSet rather than single values, so callers reading the password and
            // validity columns have to check the row count themselves.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try {
                UsersDAO usersDAO = new UsersDAO(dataAccess);

                //数据处理
                dataSet = usersDAO.FindByUserID(OperatroNo);
            } catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            } finally {
                dataAccess.Close();
            }
            return dataSet;
        }

        /// <summary>
        /// 方法功能描述：查询医生
        /// 创建日期：2006-12-19
        /// </summary>
        /// <returns></returns>
        public DataSet FindDoctor() {
            // No filter here; which users are returned is decided entirely by the DAO's
            // FindDoctor.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try {
                UsersDAO usersDAO = new UsersDAO(dataAccess);

                //数据处理
                dataSet = usersDAO.FindDoctor();
            } catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            } finally {
                dataAccess.Close();
            }
            return dataSet;
        }

        /// <summary>
        /// 方法功能描述：根据科室查询医生
        /// 创建日期：2006-12-27
        /// </summary>
        /// <returns></returns>
        public DataSet FindDoctorByOffice(string officeName) {
            // Filters by office name, not office ID; FindDoctorByOfficeID below takes the ID
            // instead.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try {
                UsersDAO usersDAO = new UsersDAO(dataAccess);

                //数据处理
                dataSet = usersDAO.FindDoctorByOffice(officeName);
            } catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            } finally {
                dataAccess.Close();
            }
            return dataSet;
        }

        /// <summary>
        /// 创建日期：2006-12-27
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllRsUserFilter() {
            // Takes no argument and returns the DAO's FindAllRsUserFilter result unchanged.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try {
                UsersDAO usersDAO = new UsersDAO(dataAccess);

                //数据处理
                dataSet = usersDAO.FindAllRsUserFilter();
            } catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            } finally {
                dataAccess.Close();
            }
            return dataSet;
        }

        /// <summary>
        /// 方法功能描述：根据查询的科室ID查出此科室下的医生姓名　
        /// 创建日期：2007-01-03
        /// </summary>
        /// <param name="officeID"> </param>
        /// <returns></returns>
        public DataSet FindDoctorByOfficeID(string officeID) {
            // One-argument overload; the two-argument FindDoctorByOfficeID further down also takes
            // a user ID and calls a different DAO overload.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try {
                UsersDAO usersDAO = new UsersDAO(dataAccess);

                //数据处理
                dataSet = usersDAO.FindDoctorByOfficeID(officeID);
            } catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            } finally {
                dataAccess.Close();
            }
            return dataSet;
        }

        /// <summary>
        /// 方法功能描述：查出此科室下的医生ＩＤ，工作性质和姓名
        /// 创建日期：2007-01-09
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllDoctorInfo() {
            // Takes no office argument; the whole list comes from the DAO in a single call.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try {
                UsersDAO usersDAO = new UsersDAO(dataAccess);

                //数据处理
                dataSet = usersDAO.FindAllDoctorInfo();
            } catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            } finally {
                dataAccess.Close();
            }
            return dataSet;
        }

        /// <summary>
        /// 方法功能描述：根据userID 查询出此医师呼叫类型
        /// 创建日期：2007-02-09
        /// </summary>
        /// <returns></returns>
        public DataSet FindByUserInfo(string userID) {
            // userID is passed through, and one connection is opened and closed per lookup, so
            // calling this in a loop opens one connection per user.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try {
                UsersDAO usersDAO = new UsersDAO(dataAccess);

                //数据处理
                dataSet = usersDAO.FindByUserInfo(userID);
            } catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            } finally {
                dataAccess.Close();
            }
            return dataSet;
        }

        #region 查询科室和责任医生用    2007/12/07
        /// <summary>
        /// 查询责任医生
        /// </summary>
        /// <returns></returns>
        public DataSet FindClinicDoctor( )
        {
            // Parameterless overload; the two-string overload below passes a name and an operator
            // ID on to the DAO.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess( );
            dataAccess.Open( );
            try
            {
                UsersDAO usersDAO = new UsersDAO( dataAccess );

                //数据处理
                dataSet = usersDAO.FindClinicDoctor( );
            }
            catch ( Exception ex )
            {
                throw new LogonException( ex.Message, ex );
            }
            finally
            {
                dataAccess.Close( );
            }
            return dataSet;
        }
        /// <summary>
        /// 查询责任医生
        /// </summary>
        /// <returns></returns>
        public DataSet FindClinicDoctor( string strname,string operatorid )
        {
            // Both strings go to the DAO in the order they arrive; swapping them changes the query
            // without any error here.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess( );
            dataAccess.Open( );
            try
            {
                UsersDAO usersDAO = new UsersDAO( dataAccess );

                //数据处理
                dataSet = usersDAO.FindClinicDoctor( strname,operatorid );
            }
            catch ( Exception ex )
            {
                throw new LogonException( ex.Message, ex );
            }
            finally
            {
                dataAccess.Close( );
            }
            return dataSet;
        }
        #endregion

        /// <summary>
        /// 方法功能描述：查询员工信息
        /// 创建日期：2007-03-01
        /// </summary>
        /// <param name="workKind"></param>
        /// <returns></returns>
        public DataSet FindUserInfo(string workKind) {
            // One-argument overload by work kind; the two-argument version below adds an office
            // ID.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try {
                UsersDAO usersDAO = new UsersDAO(dataAccess);
                dataSet = usersDAO.FindUserInfo(workKind);
            } catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            } finally {
                dataAccess.Close();
            }
            return dataSet;
        }
        /// <summary>
        /// 方法功能描述：查询员工信息 模糊查询
        /// 创建日期：2007-12-13
        /// </summary>
        /// <param name="workKind"></param>
        /// <returns></returns>
        public DataSet FindUserInfoForLike(string workKind)
        {
            // Takes the same single work-kind argument as FindUserInfo but calls a separate DAO
            // method, FindUserInfoForLike, so the matching rule lives there, not here.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                UsersDAO usersDAO = new UsersDAO(dataAccess);
                dataSet = usersDAO.FindUserInfoForLike(workKind);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
            return dataSet;
        }

        /// <summary>
        /// 方法功能描述：查询员工信息
        /// 创建日期：2007-03-01
        /// </summary>
        /// <param name="workKind"></param>
        /// <param name="officeid"></param>
        /// <returns></returns>
        public DataSet FindUserInfo(string workKind, string officeid) {
            // Both arguments are forwarded unchanged; this layer does not combine or default them
            // when one is null or empty.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try {
                UsersDAO usersDAO = new UsersDAO(dataAccess);
                dataSet = usersDAO.FindUserInfo(workKind, officeid);
            } catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            } finally {
                dataAccess.Close();
            }
            return dataSet;
        }

        /// <summary>
        /// 方法功能描述：根据科室性质，查询员工信息
        /// 创建日期：2007-8-5
        /// </summary>
        /// <param name="officeType"></param>
        /// <param name="workKind"></param>
        /// <returns></returns>
        public DataSet FindUsers(string officeType, string workKind) {
            // The parameter order here is office type first, then work kind, the reverse of
            // FindUserInfo's work kind then office ID.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try {
                UsersDAO usersDAO = new UsersDAO(dataAccess);
                dataSet = usersDAO.FindUsers(officeType, workKind);
            } catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            } finally {
                dataAccess.Close();
            }
            return dataSet;
        }

        /// <summary>
        /// 方法功能描述：护理责任医师信息
        /// 创建日期：2007-03-20
        /// </summary>
        /// <returns></returns>
        public DataSet FindMainDoctor() {
            // No arguments; the DAO's FindMainDoctor result is returned as is.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try {
                UsersDAO usersDAO = new UsersDAO(dataAccess);
                dataSet = usersDAO.FindMainDoctor();
            } catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            } finally {
                dataAccess.Close();
            }
            return dataSet;
        }

        /// <summary>
        /// 方法功能描述：查询员工信息
        /// 创建日期：2009-03-17
        /// </summary>
        /// <param name="workKind"></param>
        /// <param name="officeid"></param>
        /// <returns></returns>
        public DataSet FindUserOperatorInfo(string workKind, string officeid) {
            // Same arguments and order as FindUserInfo(workKind, officeid), but served by the
            // DAO's FindUserOperatorInfo.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try {
                UsersDAO usersDAO = new UsersDAO(dataAccess);
                dataSet = usersDAO.FindUserOperatorInfo(workKind, officeid);
            } catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            } finally {
                dataAccess.Close();
            }
            return dataSet;
        }

        #region 供手术室巡回护士排班生成使用 2010/07/15
        /// <summary>
        /// 查询手术室巡回护士
        /// </summary>
        /// <returns></returns>
        public DataSet FindOperationNurse()
        {
            // No arguments; Open still runs before the try, as in the methods above.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess( );
            dataAccess.Open( );
            try
            {
                UsersDAO usersDAO = new UsersDAO( dataAccess );

                //数据处理
                dataSet = usersDAO.FindOperationNurse( );
            }
            catch ( Exception ex )
            {
                // From this method on, most methods rethrow a plain Exception rather than
                // LogonException, so a caller that catches only LogonException will not catch
                // their failures.
                throw new Exception( ex.Message,ex );
            }
            finally
            {
                dataAccess.Close( );
            }
            return dataSet;
        }
        #endregion

        #region　查询所有处方权　20100815
        /// <summary>
        /// Parameterless overload; the officeID overload further down passes an office on to the
        /// DAO.
        /// </summary>
        public DataSet FindAllUsersByPrescriptionRight()
        {
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                UsersDAO usersDAO = new UsersDAO(dataAccess);
                dataSet = usersDAO.FindAllUsersByPrescriptionRight();
            }
            catch (Exception ex)
            {
                // Wraps in plain Exception, keeping the message and the original as
                // InnerException.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
            return dataSet;
        }
        #endregion

        #region 获取门诊医生是否接诊  2011-02-21
        /// <summary>
        /// 获取门诊医生是否接诊
        /// </summary>
        /// <param name="officeid"></param>
        /// <returns></returns>
        public DataSet FindDoctorExaminesInfo( string officeid )
        {
            // officeid is forwarded unchanged; the result comes straight from the DAO's
            // FindDoctorExaminesInfo.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess( );
            dataAccess.Open( );
            try
            {
                UsersDAO usersDAO = new UsersDAO( dataAccess );
                dataSet = usersDAO.FindDoctorExaminesInfo( officeid );
            }
            catch ( Exception ex )
            {
                throw new Exception( ex.Message, ex );
            }
            finally
            {
                dataAccess.Close( );
            }
            return dataSet;
        }
        #endregion

        /// <summary>
        /// Updates by key with column values taken from a Hashtable, without a SingleTransaction,
        /// so no Commit or Rollback is issued here; the int comes from the DAO unchanged.
        /// </summary>
        public int UpdatebyKey( string keyValue, Hashtable values )
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess( );
            dataAccess.Open( );
            try
            {
                UsersDAO dao = new UsersDAO( dataAccess );
                // Returning from inside the try still runs the finally, so the connection is
                // closed before the count reaches the caller.
                return dao.UpdatebyKey( keyValue, values );
            }
            catch ( Exception ex )
            {
                throw new Exception( ex.Message, ex );
            }
            finally
            {
                dataAccess.Close( );
            }
        }

        /// <summary>
        /// The return type is written as System.Data.DataSet, the same type the other methods name
        /// as DataSet.
        /// </summary>
        public System.Data.DataSet FindDoctorInfo( string officeId, string registerTypeId )
        {
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess( );
            dataAccess.Open( );
            try
            {
                UsersDAO usersDAO = new UsersDAO( dataAccess );
                dataSet = usersDAO.FindDoctorInfo( officeId, registerTypeId );
            }
            catch ( Exception ex )
            {
                throw new Exception( ex.Message, ex );
            }
            finally
            {
                dataAccess.Close( );
            }
            return dataSet;
        }
        /// <summary>
        /// 根据登录名科室查询操作员
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="OfficeId"></param>
        /// <returns></returns>
        public DataSet FindUserIdByUserName( string UserName, string OfficeId )
        {
            // The login name and office ID are passed to the DAO in that order; Open runs before
            // the try here.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess( );
            dataAccess.Open( );
            try
            {
                UsersDAO usersDAO = new UsersDAO( dataAccess );
                dataSet = usersDAO.FindUserIdByUserName( UserName, OfficeId );
            }
            catch ( Exception ex )
            {
                throw new Exception( ex.Message, ex );
            }
            finally
            {
                dataAccess.Close( );
            }
            return dataSet;
        }
        /// <summary>
        /// 供村卫生院使用根据用户的身份证查询该用户的挂号职业类别码
        /// </summary>
        /// <param name="strUserID">用户的身份证</param>
        /// <returns>名称：registertype;描述：挂号职业类别</returns>
        public DataSet FindExamineNameByUseID(string strUserID)
        {
            // In this method and most that follow, Open sits inside the try: a failure to open is
            // wrapped like any other error, and the finally still calls Close.
            DataSet dsReturn;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                UsersDAO dao = new UsersDAO(dataAccess);
                dsReturn = dao.FindExamineNameByUseID(strUserID);
            }
            catch (System.Exception ex)
            {
                throw new Exception(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
            return dsReturn;
        }
       /// <summary>
        /// 供村卫生院使用根据医生身份证查询该医生姓名
       /// </summary>
       /// <param name="userID">身份证</param>
       /// <returns>称：userName；描述：姓名</returns>
        public DataSet FindUserNameByUserID(string userID)
        {
            // Same open-inside-try shape as FindExamineNameByUseID; the DAO's DataSet is returned
            // after Close.
            DataSet dsReturn;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                UsersDAO dao = new UsersDAO(dataAccess);
                dsReturn = dao.FindUserNameByUserID( userID);
            }
            catch (System.Exception ex)
            {
                throw new Exception(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
            return dsReturn;
        }

        /// <summary>
        /// 供村卫生院使用根据科室查询该科室下医生
        /// </summary>
        /// <param name="strOfficeID"> 科室Id</param>
        /// <returns>userID,userName</returns>
        public DataSet FindUserByOfficeID(string strOfficeID)
        {
            // One-argument overload; the overload taking workKind further down calls a different
            // DAO overload.
            DataSet dsReturn;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                UsersDAO dao = new UsersDAO(dataAccess);
                dsReturn = dao.FindUserByOfficeID( strOfficeID);
            }
            catch (System.Exception ex)
            {
                throw new Exception(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
            return dsReturn;
        }

        /// <summary>
        /// 供村卫生院使用根据医生与科室ID修改该医生科室挂号职业类别
        /// </summary>
        /// <param name="strOfficeID">科室ID</param>
        /// <param name="strUserID">医生ID</param>
        /// <param name="strExamineName">挂号职业类别</param>
        /// <returns>0-更新失败，大于0代表更新成功条数</returns>
        public int UpdateExamineByOfficeIDAndUserID(string strOfficeID,string strUserID,string strExamineName)
        {
            // Runs the DAO update without a SingleTransaction, so no Rollback is attempted here if
            // it fails.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                UsersDAO dao = new UsersDAO(dataAccess);
                // Arguments are forwarded in office, user, value order; the count is returned from
                // inside the try, and the finally then closes the connection.
                return dao.UpdateExamineByOfficeIDAndUserID( strOfficeID,strUserID,strExamineName);
            }
            catch(System.Exception ex)
            {
                throw new Exception(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        #region　查询有处方权的用户按Name排序　20101004

        /// <summary>
        /// 查询有处方权的用户按Name排序　20101004
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllUsersByPrescriptionRight(string officeID)
        {
            // Overload with an officeID; the parameterless version above calls the DAO without
            // that argument.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                UsersDAO usersDAO = new UsersDAO(dataAccess);
                dataSet = usersDAO.FindAllUsersByPrescriptionRight(officeID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
            return dataSet;
        }
        #endregion

        /// <summary>
        /// 根据科室查询该科室下职业分类和用户信息
        /// </summary>
        /// <param name="strOfficeID">科室Id</param>
        /// <param name="workKind">职业分类</param>
        /// <returns>userID,userName</returns>
        public DataSet FindUserByOfficeID(string strOfficeID, string workKind)
        {
            // Two-argument overload: office ID plus work kind, both forwarded in that order.
            DataSet dsReturn;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                UsersDAO dao = new UsersDAO(dataAccess);
                dsReturn = dao.FindUserByOfficeID(strOfficeID, workKind);
            }
            catch (System.Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
            return dsReturn;
        }

        /// <summary>
        /// 方法功能描述：根据用户ID查询用户姓名
        /// </summary>
        /// <param name="operatorid"></param>
        /// <returns></returns>
        public string FindUserNameByOperatorId(string operatorid)
        {
            // Returns a single string straight from the DAO; Close in the finally runs before the
            // caller receives it.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                UsersDAO dao = new UsersDAO(dataAccess);
                return dao.FindUserNameByOperatorId(operatorid);
            }
            catch (System.Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 内科护理项目--用户定义管辖病区码
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public string FindControlAreaByUserID(string UserID)
        {
            // Returns the DAO's string for the user unchanged; any splitting or parsing of that
            // value is left to the caller.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                UsersDAO dao = new UsersDAO(dataAccess);
                return dao.FindControlAreaByUserID(UserID);
            }
            catch (System.Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        #region 获得医师站专用医生列表，按医生代码过滤

        /// <summary>
        /// 获得医师站专用医生列表，按医生代码过滤
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet FindDoctorByOfficeID( string userID,string officeID )
        {
            // Overload adding a user ID before the office ID; unlike its neighbours it opens
            // before the try and wraps errors in LogonException.
            DataSet dataSet;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess( );
            dataAccess.Open( );
            try
            {
                UsersDAO usersDAO = new UsersDAO( dataAccess );

                //数据处理
                dataSet = usersDAO.FindDoctorByOfficeID( userID,officeID );
            }
            catch ( Exception ex )
            {
                throw new LogonException( ex.Message, ex );
            }
            finally
            {
                dataAccess.Close( );
            }
            return dataSet;
        }
      
        /// <summary>
        /// 新科室根据医生ID查询科室  供护理系统 2011/10/30 
        /// </summary>
        /// <returns></returns>
        public DataSet FindUserByOfficeIDRoot( string operationID )
        {
            // Although named FindUserByOfficeIDRoot, it delegates to the DAO's
            // FindDoctorByOfficeIDRoot with operationID as the only argument; the DataSet is
            // returned from inside the try, after which Close runs.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess( );
            try
            {
                dataAccess.Open( );
                UsersDAO dao = new UsersDAO( dataAccess );
                return dao.FindDoctorByOfficeIDRoot(operationID );
            }
            catch ( System.Exception ex )
            {
                throw new Exception( ex.Message, ex );
            }
            finally
            {
                dataAccess.Close( );
            }
        } 
        #endregion
    }
}
