/*
 * Wraps the delivery/draw form tables in business operations. Each public method other than the
 * Creat* builders opens its own connection from DataAccessFactory and builds the DAOs it needs on
 * that connection. Write methods run their DAO calls inside a SingleTransaction that commits on
 * success, or rolls back and rethrows as LogonException; every method closes the connection in
 * finally. Creating a form assigns it a prefixed serial number and numbers its lines, and may
 * change the state of a source request or delivery form. Auditing a delivery form reduces office
 * package totals and records disinfection rows. Auditing a draw form checks each line against what
 * the source delivery still has outstanding, takes stock from storeroom batches in turn, logs fees
 * and finally sets the delivery's draw state.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.ProvideService;

namespace BusinessRules.His.ProvideService
{
    /// <summary>
    /// 该类实现对送物单表的一些操作
    /// </summary>
    public class DeliverDrawRecordRules
    {
        /// <summary>
        /// 对应：PRS_DELIVERDRAW_RECORD 数据库表的操作类
        /// </summary>
        public DeliverDrawRecordRules()
        {
        }

        /// <summary>
        /// 对应：PRS_DELIVERDRAW_RECORD 数据库表的插入操作
        /// </summary>
        /// <param name="entityData">PRS_DELIVERDRAW_RECORD数据库表的数据类</param>
        public void insertEntity(DataSet entityData)
        {
            //创建一个数据库连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            //打开数据库
            data.Open();

            //创建一个事务
            SingleTransaction trans = new SingleTransaction(data);

            //开始执行数据库事务
            trans.Begin();

            // The DAO is created on the same connection the transaction was begun on, so its
            // insert runs inside that transaction. Any exception rolls back and is rethrown as
            // LogonException, keeping the original message and inner exception. The finally block
            // closes the connection on both the success and the failure path.
            try
            {
                //创建一个对应：PRS_DELIVERDRAW_RECORD数据库表操作类
                EntityDAO.His.ProvideService.DeliverDrawRecordDAO zdb_DeliverDrawRecordDAO = new EntityDAO.His.ProvideService.DeliverDrawRecordDAO(data);

                //执行数据库操作
                zdb_DeliverDrawRecordDAO.insertEntity(entityData);

                //提交数据保存
                trans.Commit();
            }
            catch (Exception ex)
            {
                //回滚数据库
                trans.Rollback();

                //抛出异常
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭数据库连接
                data.Close();
            }
        }

        /// <summary>
        /// 添加送物单,供应室申请，送物单，独立使用
        /// </summary>
        /// <param name="deliverData">送物单主体数据集</param>
        /// <param name="deliverListData">送物明细数据集</param>
        public void insertEntity(DataSet deliverData, DataSet deliverListData)
        {
            //创建一个数据库连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            //打开数据库
            data.Open();

            //创建一个事务
            SingleTransaction trans = new SingleTransaction(data);

            //开始执行数据库事务
            trans.Begin();

            // Numbering, the state change of a source request or delivery form, and both inserts
            // share one transaction. A failure in the list insert therefore also undoes the header
            // insert and the state update.
            try
            {
                int smallNo = 0;
                string deliverDrawNo = "";
                string type = "";
                DataRow row = null;

                //创建一个对应：PRS_DELIVERDRAW_RECORD数据库表操作类
                EntityDAO.His.ProvideService.DeliverDrawRecordDAO zdb_DeliverDrawRecordDAO = new EntityDAO.His.ProvideService.DeliverDrawRecordDAO(data);

                //创建一个对应：PRS_DELIVERDRAW_LIST数据库表操作类
                EntityDAO.His.ProvideService.DeliverDrawListDAO zdb_DeliverDrawListDAO = new EntityDAO.His.ProvideService.DeliverDrawListDAO(data);

                //得到送物单的类型，如：“送物单”、“领物单”
                row = deliverData.Tables["PRS_DELIVERDRAW_RECORD"].Rows[0];
                // Only the first header row is read and stamped, and an empty header table makes
                // Rows[0] throw into the catch. GetMaxID is given a counter name that embeds TYPE.
                // PadLeft only widens, so a raw value "123" becomes "SW00000123" or "LW00000123",
                // and longer values are kept whole. A TYPE matching neither literal below keeps
                // the raw, unpadded value with no prefix.
                type = row["TYPE"].ToString();

                //设置操作日期
                row["OPERATETIME"] = System.DateTime.Now;

                //得到主管号
                deliverDrawNo = EntityDAO.His.ProvideService.ProvideServiceMaxID.GetMaxID(data, type, "消毒包" + type + "最大号");

                //如果是送物单
                if ("送物单" == type)
                {
                    //增加送物单流水号
                    deliverDrawNo = "SW" + deliverDrawNo.PadLeft(8, '0');

                    // The first list line's DELIVERDRAWNO is read here, before the loop below
                    // overwrites every line with the new number. For example, "送物申请单-456" contains
                    // the marker, so Substring after the first '-' passes "456" with state 2.
                    // Without a '-', IndexOf returns -1 and the whole string is passed. An empty
                    // list table makes Rows[0] throw in this branch.
                    string requisitionNo = deliverListData.Tables["PRS_DELIVERDRAW_LIST"].Rows[0]["DELIVERDRAWNO"].ToString();

                    //如果是根据申请单号生成送物单
                    if (requisitionNo.IndexOf("送物申请单") > -1)
                    {
                        //创建一个对应：PRS_PACKAGE_REQUEST数据库表操作类
                        EntityDAO.His.ProvideService.PackageRequestDAO requestDAO = new EntityDAO.His.ProvideService.PackageRequestDAO(data);

                        //更改申请单的状态，已经生成送物单
                        requestDAO.UpdataRequisitionNoState(requisitionNo.Substring(requisitionNo.IndexOf('-') + 1), 2);
                    }
                }
                else if ("领物单" == type)
                {
                    //增加领物单单流水号
                    deliverDrawNo = "LW" + deliverDrawNo.PadLeft(8, '0');

                    //如果是根据送物单生成领物单，需要修改送物单的状态
                    if ("" != row["DELIVERNO"].ToString().Trim())
                    {
                        //修改送物单单状态，已经领物
                        zdb_DeliverDrawRecordDAO.UpdateDrawState(row["DELIVERNO"].ToString().Trim(), 2);
                    }
                }

                //得到主管号
                row["DELIVERDRAWNO"] = deliverDrawNo;

                // Every list line gets the header's new number and a SMALLNO of 1..n in table
                // order, replacing whatever DELIVERDRAWNO it came in with. The header row was
                // given the same number just above, so the header and its lines match when both
                // inserts run.
                foreach (DataRow tempRow in deliverListData.Tables["PRS_DELIVERDRAW_LIST"].Rows)
                {
                    // Incremented before use, so the first line is numbered 1, the second 2, and
                    // so on.
                    smallNo++;

                    //设置送物单号
                    tempRow["DELIVERDRAWNO"] = deliverDrawNo;

                    //设置附属号
                    tempRow["SMALLNO"] = smallNo;
                }

                //执行数据库操作
                zdb_DeliverDrawRecordDAO.insertEntity(deliverData);

                //执行数据库操作
                zdb_DeliverDrawListDAO.insertEntity(deliverListData);

                //提交数据保存
                trans.Commit();
            }
            catch (Exception ex)
            {
                //回滚数据库
                trans.Rollback();

                //抛出异常
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭数据库连接
                data.Close();
            }
        }

        /// <summary>
        /// 对应：PRS_DELIVERDRAW_RECORD 数据库表的更新操作
        /// </summary>
        /// <param name="entityData">PRS_DELIVERDRAW_RECORD数据库表的数据类</param>
        public void updateEntity(DataSet entityData)
        {
            //创建一个数据库连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            //打开数据库
            data.Open();

            //创建一个事务
            SingleTransaction trans = new SingleTransaction(data);

            //开始执行数据库事务
            trans.Begin();

            // A single DAO update runs inside its own transaction, so a failure leaves nothing
            // half-applied from this call.
            try
            {
                //创建一个对应：PRS_DELIVERDRAW_RECORD数据库表操作类
                EntityDAO.His.ProvideService.DeliverDrawRecordDAO zdb_DeliverDrawRecordDAO = new EntityDAO.His.ProvideService.DeliverDrawRecordDAO(data);

                //执行数据库操作
                zdb_DeliverDrawRecordDAO.updateEntity(entityData);

                //提交数据保存
                trans.Commit();
            }
            catch (Exception ex)
            {
                //回滚数据库
                trans.Rollback();

                //抛出异常
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭数据库连接
                data.Close();
            }
        }

        /// <summary>
        /// 对应：PRS_DELIVERDRAW_RECORD 数据库表的删除操作
        /// </summary>
        /// <param name="entityData">PRS_DELIVERDRAW_RECORD数据库表的数据类</param>
        public void deleteEntity(DataSet entityData)
        {
            //创建一个数据库连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            //打开数据库
            data.Open();

            //创建一个事务
            SingleTransaction trans = new SingleTransaction(data);

            //开始执行数据库事务
            trans.Begin();

            // A single DAO delete runs inside a transaction. A failure rolls back and is rethrown
            // as LogonException.
            try
            {
                //创建一个对应：PRS_DELIVERDRAW_RECORD数据库表操作类
                EntityDAO.His.ProvideService.DeliverDrawRecordDAO zdb_DeliverDrawRecordDAO = new EntityDAO.His.ProvideService.DeliverDrawRecordDAO(data);

                //执行数据库操作
                zdb_DeliverDrawRecordDAO.deleteEntity(entityData);

                //提交数据保存
                trans.Commit();
            }
            catch (Exception ex)
            {
                //回滚数据库
                trans.Rollback();

                //抛出异常
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭数据库连接
                data.Close();
            }
        }

        /// <summary>
        /// 对应：PRS_DELIVERDRAW_RECORD 数据库表的查询操作,没有事务管理
        /// </summary>
        /// <param name="strKeyValue">PRS_DELIVERDRAW_RECORD数据库表的主键值，格式：'01220001 '</param>
        /// <returns>数据集，主键所对应的数据</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            //创建一个数据库连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            //打开数据库
            data.Open();

            // Read methods open no transaction. The finally block still closes the connection
            // after the DAO has produced the returned DataSet, and does so on error too.
            try
            {
                //创建一个对应：PRS_DELIVERDRAW_RECORD数据库表操作类
                EntityDAO.His.ProvideService.DeliverDrawRecordDAO zdb_DeliverDrawRecordDAO = new EntityDAO.His.ProvideService.DeliverDrawRecordDAO(data);

                //执行数据库操作
                return zdb_DeliverDrawRecordDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                //抛出异常
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭数据库连接
                data.Close();
            }
        }

        /// <summary>
        /// 对应：PRS_DELIVERDRAW_RECORD 数据库表的查询操作,没有事务管理
		///部分的主键的值
        /// </summary>
        /// <param name="KeyValue">PRS_DELIVERDRAW_RECORD数据库表的主键值</param>
        /// <returns>数据集</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            //创建一个数据库连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            //打开数据库
            data.Open();

            // This overload takes an ArrayList of key values and passes it to the DAO unchanged,
            // with the same open/close and exception wrapping as the single-key version.
            try
            {
                //创建一个对应：PRS_DELIVERDRAW_RECORD数据库表操作类
                EntityDAO.His.ProvideService.DeliverDrawRecordDAO zdb_DeliverDrawRecordDAO = new EntityDAO.His.ProvideService.DeliverDrawRecordDAO(data);

                //执行数据库操作
                return zdb_DeliverDrawRecordDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                //抛出异常
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭数据库连接
                data.Close();
            }
        }

        /// <summary>
        /// 查询指定制单日期、送物科室，送物单类型的送物单信息
		///在业务逻辑层，先进行操作权限确定
        /// </summary>
        /// <param name="officeId">送物科室ID</param>
        /// <param name="state">状态</param>
        /// <param name="type">送物单类型</param>
        /// <returns>查询到的数据集</returns>
        public DataSet FindDeliverDrawInfo(string officeId, int state, string type)
        {
            //创建一个数据库连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            //打开数据库
            data.Open();

            // The three filters reach the DAO exactly as given, and the result is returned without
            // further processing.
            try
            {
                //创建一个对应：PRS_DELIVERDRAW_RECORD数据库表操作类
                EntityDAO.His.ProvideService.DeliverDrawRecordDAO zdb_DeliverDrawRecordDAO = new EntityDAO.His.ProvideService.DeliverDrawRecordDAO(data);

                //执行数据库操作
                return zdb_DeliverDrawRecordDAO.FindDeliverDrawInfo(officeId, state, type);
            }
            catch (Exception ex)
            {
                //抛出异常
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭数据库连接
                data.Close();
            }
        }

        /// <summary>
        /// 根据送物单单号，查询出送物单的信息
        /// </summary>
        /// <param name="deliverNo">送物单单号</param>
        /// <returns>送物单的信息集</returns>
        public DataSet FindDeliverInfo(string deliverNo)
        {
            //创建一个数据库连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            //打开数据库
            data.Open();

            // The form number is passed to the DAO unchanged. Errors are rewrapped as
            // LogonException, and the connection closes in finally.
            try
            {
                //创建一个对应：PRS_DELIVERDRAW_RECORD数据库表操作类
                EntityDAO.His.ProvideService.DeliverDrawRecordDAO zdb_DeliverDrawRecordDAO = new EntityDAO.His.ProvideService.DeliverDrawRecordDAO(data);

                //执行数据库操作
                return zdb_DeliverDrawRecordDAO.FindDeliverInfo(deliverNo);
            }
            catch (Exception ex)
            {
                //抛出异常
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭数据库连接
                data.Close();
            }
        }

        /// <summary>
        /// 根据送物单单号删除一张送物单的信息，包括送物主体部分和明细部分
        /// </summary>
        /// <param name="deliverNo">送物单单号</param>
        public void DeleteDeliverInfo(string deliverNo)
        {
            //创建一个数据库连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            //打开数据库
            data.Open();

            //创建一个事务
            SingleTransaction trans = new SingleTransaction(data);

            //开始执行数据库事务
            trans.Begin();

            // Both DAOs share one connection and one transaction, so the header and its lines are
            // removed together or not at all.
            try
            {
                //创建一个对应：PRS_DELIVERDRAW_RECORD数据库表操作类
                EntityDAO.His.ProvideService.DeliverDrawRecordDAO zdb_DeliverDrawRecordDAO = new EntityDAO.His.ProvideService.DeliverDrawRecordDAO(data);

                //创建一个对应：PRS_DELIVERDRAW_LIST数据库表操作类
                EntityDAO.His.ProvideService.DeliverDrawListDAO zdb_DeliverDrawListDAO = new EntityDAO.His.ProvideService.DeliverDrawListDAO(data);

                //执行数据库操作
                zdb_DeliverDrawRecordDAO.DeleteDeliverInfo(deliverNo);

                // The lines are deleted by the same form number right after the header. If either
                // delete throws, both are rolled back.
                zdb_DeliverDrawListDAO.DeleteDeliverInfo(deliverNo);

                //提交数据保存
                trans.Commit();
            }
            catch (Exception ex)
            {
                //回滚数据库
                trans.Rollback();

                //抛出异常
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭数据库连接
                data.Close();
            }
        }

        /// <summary>
        /// 根据送物单单号和数据集，更改一张送物单的信息，包括送物主体部分和明细部分
        /// </summary>
        /// <param name="entityData">送物单主体数据集</param>
        public void UpdateDeliverData(DataSet entityData)
        {
            //创建一个数据库连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            //打开数据库
            data.Open();

            //创建一个事务
            SingleTransaction trans = new SingleTransaction(data);

            //开始执行数据库事务
            trans.Begin();

            // An update is done as delete-then-reinsert of the header and its lines within one
            // transaction. A failed insert restores the deleted rows on rollback.
            try
            {
                //创建一个对应：PRS_DELIVERDRAW_RECORD数据库表操作类
                EntityDAO.His.ProvideService.DeliverDrawRecordDAO zdb_DeliverDrawRecordDAO = new EntityDAO.His.ProvideService.DeliverDrawRecordDAO(data);

                //创建一个对应：PRS_DELIVERDRAW_LIST数据库表操作类
                EntityDAO.His.ProvideService.DeliverDrawListDAO zdb_DeliverDrawListDAO = new EntityDAO.His.ProvideService.DeliverDrawListDAO(data);

                //执行数据库操作
                zdb_DeliverDrawRecordDAO.DeleteDeliverInfo(entityData.Tables[0].Rows[0]["DELIVERDRAWNO"].ToString());

                // Both deletes use DELIVERDRAWNO from the first row of entityData's first table,
                // so that row must carry the number of the form being replaced.
                zdb_DeliverDrawListDAO.DeleteDeliverInfo(entityData.Tables[0].Rows[0]["DELIVERDRAWNO"].ToString());

                // The same entityData is handed to both the record DAO and the list DAO for
                // insertion, after both deletes have run.
                zdb_DeliverDrawRecordDAO.insertEntity(entityData);

                zdb_DeliverDrawListDAO.insertEntity(entityData);

                //提交数据保存
                trans.Commit();
            }
            catch (Exception ex)
            {
                //回滚数据库
                trans.Rollback();

                //抛出异常
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭数据库连接
                data.Close();
            }
        }

        /// <summary>
        /// 对送物单进行审核
        /// </summary>
        /// <param name="deliverData">送物单数据集</param>
        /// <param name="deliverListData">送物单明细数据集</param>
        public void DeliverAuditing(DataSet deliverData, DataSet deliverListData)
        {
            //创建一个数据库连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            //打开数据库
            data.Open();

            //创建一个事务
            SingleTransaction trans = new SingleTransaction(data);

            //开始执行数据库事务
            trans.Begin();

            // Steps run in a fixed order: duplicate-audit check, audit stamp, reduction of totals
            // per line, then the disinfection rows. A throw at any step rolls back all earlier
            // writes.
            try
            {
                // row is the header, taken from the first row of deliverData's first table. It
                // supplies DELIVERDRAWNO, AUDITINGOPERATORID, OFFICEID, STOREROOMID and
                // BELONGOFFICEID to the later calls.
                DataRow row = null;
                //得到操作日期
                DateTime auditingDate = System.DateTime.Now;

                //创建一个对应：送物单表操作类
                EntityDAO.His.ProvideService.DeliverDrawRecordDAO zdb_DeliverDrawRecordDAO = new EntityDAO.His.ProvideService.DeliverDrawRecordDAO(data);
                //创建一个对应：库房包数据库表操作类
                EntityDAO.His.ProvideService.PackageStoreroomStorageDAO zdb_PackageStoreroomStorageDAO = new EntityDAO.His.ProvideService.PackageStoreroomStorageDAO(data);
                EntityDAO.His.ProvideService.ProvideServicePackedDetailDAO packedDetailDAO = new EntityDAO.His.ProvideService.ProvideServicePackedDetailDAO(data);
                EntityDAO.His.ProvideService.DesinfectionManageDAO desinfectionDAO = new EntityDAO.His.ProvideService.DesinfectionManageDAO(data);

                //创建一个对应：包数统计表数据库表操作类
                EntityDAO.His.ProvideService.PackageCountStorageDAO zdb_PackageCountStorageDAO = new EntityDAO.His.ProvideService.PackageCountStorageDAO(data);

                //创建一个对应：包列表统计数据库表操作类
                EntityDAO.His.ProvideService.PackageListStorageDAO zdb_PackageListStorageDAO = new EntityDAO.His.ProvideService.PackageListStorageDAO(data);

                //获得送物单单号
                row = deliverData.Tables[0].Rows[0];

                // This check runs before any write. A mark of "1" throws inside the try, so the
                // rollback undoes nothing and the message is rewrapped as LogonException. Any
                // other value, including null, lets the audit proceed.
                string str = zdb_DeliverDrawRecordDAO.FindAuditStateMark(row["DELIVERDRAWNO"].ToString());

                if ("1" == str)
                {
                    throw new Exception("该送物单已经审核!");
                }

                //修改送物单表的审核部分
                zdb_DeliverDrawRecordDAO.DeliverAuditing(row["DELIVERDRAWNO"].ToString(), row["AUDITINGOPERATORID"].ToString(), auditingDate);

                //修改供应室包总数统计表
                foreach (DataRow dr in deliverListData.Tables["PRS_DELIVERDRAW_LIST"].Rows)
                {
                    // Each list line reduces the office's package total by its AMOUNT; for
                    // example, AMOUNT 3 passes -3. Convert.ToInt32 throws on a DBNull PACKAGEID or
                    // AMOUNT, which rolls back the whole audit.
                    zdb_PackageCountStorageDAO.UpdateCountStorageAmout(row["OFFICEID"].ToString(), Convert.ToInt32(dr["PACKAGEID"]), -1 * Convert.ToInt32(dr["AMOUNT"]));
                    // The same negative amount is applied per package and BATCHSERIAL, with the
                    // header's OFFICEID passed as both the first and the last argument.
                    zdb_PackageListStorageDAO.UpdateAmount(row["OFFICEID"].ToString(), Convert.ToInt32(dr["PACKAGEID"]), dr["BATCHSERIAL"].ToString(), -1 * Convert.ToInt32(dr["AMOUNT"]), row["OFFICEID"].ToString());
                }

                //修改消毒包管理表
                DesinfectionManageData desinData = CreatDesinfectionManageTable(deliverListData,data,row["STOREROOMID"].ToString(),row["BELONGOFFICEID"].ToString());

                // STOREROOMID and BELONGOFFICEID from the header are copied into every
                // disinfection row. The insert happens after the totals are updated, in the same
                // transaction.
                desinfectionDAO.insertEntity(desinData);

                //提交数据保存
                trans.Commit();
            }
            catch (Exception ex)
            {
                //回滚数据库
                trans.Rollback();

                //抛出异常
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭数据库连接
                data.Close();
            }
        }

        /// <summary>
        /// 创建数据集
        /// </summary>
        /// <param name="deliverListData">消毒包主管表数据集</param>
        /// <returns>生成的数据集</returns>
        private DesinfectionManageData CreatDesinfectionManageTable(DataSet deliverListData, IDataAccess data, string storeroomId, string belongOfficeId)
        {
            // This builder produces one PRS_DESINFECTION_MANAGE row per list line whose STOPFLAG
            // is 0. It takes its number through GetMaxID on the caller's connection, and writes
            // nothing itself.
            string desinfectionNo = "";
            int i = 0;

            DataRow tempRow = null;

            //生成业务类
            DesinfectionManageData desiManageData = new DesinfectionManageData();

            // GetMaxID is called once per call of this method, so all rows built share one
            // DESINFECTIONNO and differ only in DESINFECTIONSMALLNO.
            desinfectionNo = EntityDAO.His.ProvideService.ProvideServiceMaxID.GetMaxID(data, "消毒管理表最大号", "");

            // row["STOPFLAG"].Equals(0) compares the boxed cell with an Int32 zero. It matches
            // only a cell holding Int32 0; DBNull, or a zero stored as another numeric type, does
            // not match, and such lines are skipped.
            foreach (DataRow row in deliverListData.Tables["PRS_DELIVERDRAW_LIST"].Rows)
            {
                //如果是润洗锭，不需要计费，但要保存到消毒包管理表，方便回收
                if (row["STOPFLAG"].Equals(0))
                {
                    i++;

                    // NewRow takes the table's schema but is not part of the table until Rows.Add
                    // below.
                    tempRow = desiManageData.Tables["PRS_DESINFECTION_MANAGE"].NewRow();

                    tempRow["DESINFECTIONNO"] = desinfectionNo;

                    tempRow["DESINFECTIONSMALLNO"] = i;

                    // AMOUNT, DESINFECTIONPRICE, MONEY and PROVIDEPRICE are copied from the list
                    // line as they are; nothing is recomputed here.
                    tempRow["AMOUNT"] = row["AMOUNT"].ToString();

                    tempRow["STOREROOMID"] = storeroomId;

                    tempRow["BELONGOFFICEID"] = belongOfficeId;

                    tempRow["DESINFECTIONPRICE"] = row["DESINFECTIONPRICE"].ToString();

                    tempRow["MONEY"] = row["MONEY"].ToString();

                    // Each row reads DateTime.Now when it is built, so its time can differ
                    // slightly from the auditingDate the caller stamped on the header.
                    tempRow["OPERATEDATE"] = System.DateTime.Now;

                    tempRow["PACKAGEID"] = row["PACKAGEID"].ToString();

                    // PACKSTATE 2 and ADDSTATE 0 are the same fixed values for every row built
                    // here.
                    tempRow["PACKSTATE"] = 2;

                    tempRow["ADDSTATE"] = 0;

                    tempRow["PROVIDEPRICE"] = row["PROVIDEPRICE"].ToString();

                    desiManageData.Tables["PRS_DESINFECTION_MANAGE"].Rows.Add(tempRow);
                }
            }
            // If no line has STOPFLAG 0, the returned set holds an empty table, and it is still
            // passed to the insert.
            return desiManageData;
        }

        /// <summary>
        /// 查询送物申请表，送物单的申请的物资名称、数量、发送方、制单人等等源信息，此信息还可以返回送物单和送物申请单的关系
        /// </summary>
        /// <param name="storeroomId">当前登录人所在的供应室/库房ID</param>
        /// <param name="officeId">送物方的供应室/库房ID</param>
        /// <param name="type">送物单类型,即是"送物申请单"还是"送物单"</param>
        /// <param name="auditingState">送物单的审核状态，取值0或1或-1，-1不按审核状态过滤</param>
        /// <param name="drawState">领物单的领取状态，0：未领取；1：已部分领取；2：已全部领取</param>
        /// <returns>查询到的数据集</returns>
        public DataSet FindDeliverThingInfo(string storeroomId, string officeId, string type, int auditingState, int drawState)
        {
            //创建一个数据库连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            //打开数据库
            data.Open();

            // All five filters are passed to the DAO unchanged. drawState exists only in this
            // overload; the four-argument one below lacks it.
            try
            {
                //创建一个对应：送物单数据库表操作类
                EntityDAO.His.ProvideService.DeliverDrawRecordDAO zdb_DeliverDrawRecordDAO = new EntityDAO.His.ProvideService.DeliverDrawRecordDAO(data);

                //执行数据库操作
                return zdb_DeliverDrawRecordDAO.FindDeliverThingInfo(storeroomId, officeId, type, auditingState, drawState);
            }
            catch (Exception ex)
            {
                //抛出异常
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭数据库连接
                data.Close();
            }
        }

        /// <summary>
        /// 领物单审核
        /// </summary>
        /// <param name="drawData">领物单的主体数据集</param>
        /// <param name="drawListData">领物单的明细数据集</param>
        public DataSet DrawAuditing(DataSet drawData, DataSet drawListData)
        {
            //创建一个数据库连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            //打开数据库
            data.Open();

            //创建一个事务
            SingleTransaction trans = new SingleTransaction(data);

            //开始执行数据库事务
            trans.Begin();
            // A null return means every line was drawn and the transaction committed. A non-null
            // return holds the single rejected line, in DRAWCOMPLETE or NOTDRAW.
            try
            {
                // deliverListData is reloaded for each draw line with the source-delivery line
                // matching that PACKAGEID and BATCHSERIAL. Its Rows[0] supplies AMOUNT,
                // DRAWAMOUNT, DELIVERDRAWNO and SMALLNO.
                DataSet deliverListData = null;
                DataSet notDrawData = null;
                // The return set is created before the loop so that a rejected line can be handed
                // back at once.
                DataSet returnData = new DataSet();
                DataRow row = null;

                //得到操作日期
                DateTime operateDate = System.DateTime.Now;

                //创建一个对应：送物单表操作类
                EntityDAO.His.ProvideService.DeliverDrawRecordDAO zdb_DeliverDrawRecordDAO = new EntityDAO.His.ProvideService.DeliverDrawRecordDAO(data);

                //创建一个对应：送物单明细表操作类
                EntityDAO.His.ProvideService.DeliverDrawListDAO zdb_DeliverDrawListDAO = new EntityDAO.His.ProvideService.DeliverDrawListDAO(data);

                //创建一个对应：库房包数据库表操作类
                EntityDAO.His.ProvideService.PackageStoreroomStorageDAO zdb_PackageStoreroomStorageDAO = new EntityDAO.His.ProvideService.PackageStoreroomStorageDAO(data);

                //创建一个对应：低消包数据库表操作类,          
                EntityDAO.His.ProvideService.ProvideServicePackedDetailDAO packedDetailDAO = new EntityDAO.His.ProvideService.ProvideServicePackedDetailDAO(data);

                //创建一个对应：物品基本信息表操作类
                EntityDAO.His.Storeroom.MedicStorageDAO medicStorageDAO = new EntityDAO.His.Storeroom.MedicStorageDAO(data);

                //创建一个对应：消毒包管理表数据库表操作类
                EntityDAO.His.ProvideService.DesinfectionManageDAO desinfectionDAO = new EntityDAO.His.ProvideService.DesinfectionManageDAO(data);

                //创建一个对应：包数统计表数据库表操作类
                EntityDAO.His.ProvideService.PackageCountStorageDAO zdb_PackageCountStorageDAO = new EntityDAO.His.ProvideService.PackageCountStorageDAO(data);

                //创建一个对应：包列表统计数据库表操作类
                EntityDAO.His.ProvideService.PackageListStorageDAO zdb_PackageListStorageDAO = new EntityDAO.His.ProvideService.PackageListStorageDAO(data);

                //创建一个对应：消毒费用记录数据库表操作类
                EntityDAO.His.ProvideService.DesinfectionFeeDAO desinfectionFeeDAO = new EntityDAO.His.ProvideService.DesinfectionFeeDAO(data);

                //获得送物单的行
                row = drawData.Tables[0].Rows[0];

                //审核提示更改
                string str = zdb_DeliverDrawRecordDAO.FindAuditStateMark(row["DELIVERDRAWNO"].ToString());
                if ("1" == str)
                {
                    throw new Exception("该领物单已经审核!");
                }

                //修改领物单表，力更新审核字段
                zdb_DeliverDrawRecordDAO.DeliverAuditing(row["DELIVERDRAWNO"].ToString(), row["AUDITINGOPERATORID"].ToString(), operateDate);

                //创建领物单表，已领和未领的表结构
                DataTable drawCom = drawListData.Tables["PRS_DELIVERDRAW_LIST"].Clone();
                // Clone copies the list table's columns but no rows. The two table names let the
                // caller tell which check rejected the line.
                DataTable notDraw = drawListData.Tables["PRS_DELIVERDRAW_LIST"].Clone();
                drawCom.TableName = "DRAWCOMPLETE";
                notDraw.TableName = "NOTDRAW";
                returnData.Tables.Add(drawCom);
                returnData.Tables.Add(notDraw);

                //循环处理领物单的每个物资，一个物资一个物资的领物
                int j = 0;//物资数量
                // allDrawNumber totals the stock available for one line. j later holds how much of
                // that line still has to be taken from batches.
                int allDrawNumber = 0;//记录全部领物数量
                DataRow[] rows = null;
                DataSet storeroomStorageData = null;
                foreach (DataRow dr in drawListData.Tables["PRS_DELIVERDRAW_LIST"].Rows)
                {
                    //按照消毒包号和送物单号、批号查询出当前物资的送物和领物验证数据，主要是针对送物单可能分好几次领取，第一次领3个，第二次领5个，但是送物单送的是6个
                    deliverListData = zdb_DeliverDrawListDAO.FindDeliverInfo(row["DELIVERNO"].ToString(), dr["PACKAGEID"].ToString(), dr["BATCHSERIAL"].ToString());
                    //如果送物数量等于已领数量，把该物资挪到返回数据集的DRAWCOMPLETE表中，提示不能领物！
                    if (Convert.ToInt32(deliverListData.Tables[0].Rows[0]["AMOUNT"]) == Convert.ToInt32(deliverListData.Tables[0].Rows[0]["DRAWAMOUNT"]))
                    {
                        // The source line is already fully drawn, so only this draw line goes into
                        // DRAWCOMPLETE and the method returns at once, before the Commit below. An
                        // empty DAO result would instead make Rows[0] throw into the catch.
                        returnData.Tables["DRAWCOMPLETE"].ImportRow(dr);
                        return returnData;
                    }

                    //如果送物数量小于欲领量加已领物数量，也即是领多了，把该物资挪到返回数据集的NOTDRAW表中，提示不能领物！
                    if (Convert.ToInt32(dr["AMOUNT"]) + Convert.ToInt32(deliverListData.Tables[0].Rows[0]["DRAWAMOUNT"]) > Convert.ToInt32(deliverListData.Tables[0].Rows[0]["AMOUNT"]))
                    {
                        // Example: delivered 6, already drawn 3, requesting 5 gives 5 + 3 = 8 > 6,
                        // so the line goes to NOTDRAW and the method returns before Commit.
                        // Requesting 3 gives exactly 6 and passes.
                        returnData.Tables["NOTDRAW"].ImportRow(dr);
                        return returnData;
                    }

                    // Both counters are reset for each draw line so that totals from the previous
                    // package do not carry over.
                    j = 0;
                    allDrawNumber = 0;
                    //查询库房的该类批号包的库存,按照用户输入的库房和该物资的包号查询出库房的数量
                    storeroomStorageData = zdb_PackageStoreroomStorageDAO.FindStoreroomPackageInfo(row["STOREROOMID"].ToString(), dr["PACKAGEID"].ToString(), row["OFFICEID"].ToString());

                    //找出每条物资的所有批次号和用了个该批次的库存、价格
                    rows = storeroomStorageData.Tables[0].Select("AMOUNT > 0");

                    // Only batches with AMOUNT > 0 are summed. These same filtered rows are the
                    // ones consumed further down.
                    foreach (DataRow tempRow in rows)
                    {
                        allDrawNumber += Convert.ToInt32(tempRow["AMOUNT"]);
                    }

                    // Example: batches of 4 and 5 give 9, enough for a request of 7. A request of
                    // 10 throws, and the rollback undoes everything written in this call.
                    if (allDrawNumber < Convert.ToInt32(dr["AMOUNT"]))
                    {
                        throw new Exception("库房库存数量小于领物数量，不能领物！");
                    }

                    //修改包数统计表
                    zdb_PackageCountStorageDAO.UpdateOrInsertEntity(CreatPackageCountStorageData(row, dr));

                    // The stock check above has already ensured that the filtered batches hold at
                    // least this amount.
                    j = Convert.ToInt32(dr["AMOUNT"]);

                    // Batches are consumed in the order Select returned them. Each slice updates
                    // storeroom stock, the package list and the fee log with the quantity actually
                    // taken from that batch.
                    foreach (DataRow storageRow in rows)
                    {
                        // Example: request 7 with batches 4 then 5. The first batch is below 7, so
                        // all 4 are taken and j becomes 3. The second batch covers 3, so 3 are
                        // taken and the loop breaks.
                        if (Convert.ToInt32(storageRow["AMOUNT"]) >= j)
                        {
                            //一条记录就满足了，修改库房包统计表
                            zdb_PackageStoreroomStorageDAO.UpdateStoreroomAmount(storageRow["STOREROOMID"].ToString(), storageRow["PACKAGEID"].ToString(), storageRow["BATCHSERIAL"].ToString(), -1 * j, storageRow["BELONGOFFICEID"].ToString());

                            //修改包列表统计表
                            zdb_PackageListStorageDAO.UpdateOrInsertEntity(CreatPackageListStorageData(row, storageRow, j));

                            //登记消毒费用记录表
                            desinfectionFeeDAO.insertEntity(CreatDesinfectionFee(row, storageRow, j, operateDate, data));
                            //退出循环,处理下一个物资的送物
                            break;
                        }
                        else
                        {
                            //需要多条记录才可以满足，修改库房包统计表
                            zdb_PackageStoreroomStorageDAO.UpdateStoreroomAmount(storageRow["STOREROOMID"].ToString(), storageRow["PACKAGEID"].ToString(), storageRow["BATCHSERIAL"].ToString(), -1 * Convert.ToInt32(storageRow["AMOUNT"]), storageRow["BELONGOFFICEID"].ToString());

                            // j is reduced by the whole batch amount just taken, which is the
                            // amount still owed for the following batches.
                            j -= Convert.ToInt32(storageRow["AMOUNT"]);

                            //修改包列表统计表
                            zdb_PackageListStorageDAO.UpdateOrInsertEntity(CreatPackageListStorageData(row, storageRow, Convert.ToInt32(storageRow["AMOUNT"])));

                            //登记消毒费用记录表
                            desinfectionFeeDAO.insertEntity(CreatDesinfectionFee(row, storageRow, Convert.ToInt32(storageRow["AMOUNT"]), operateDate, data));
                        }
                    }

                    //更改送物单明细表的领物数量
                    zdb_DeliverDrawListDAO.UpdateDrawAmount(deliverListData.Tables[0].Rows[0]["DELIVERDRAWNO"].ToString(), Convert.ToInt32(deliverListData.Tables[0].Rows[0]["SMALLNO"]), Convert.ToInt32(dr["AMOUNT"]));
                }

                // After all lines are processed, the source delivery's not-fully-drawn lines are
                // queried; this now includes the draw amounts updated above.
                notDrawData = zdb_DeliverDrawListDAO.FindNotDrawPackage(row["DELIVERNO"].ToString());
                //如果所有物资都领取完毕，更改送物单表，2: 表示所有物资已领取完毕
                if (0 == notDrawData.Tables[0].Rows.Count)
                {
                    // The one-argument overload is used when nothing is outstanding, unlike the
                    // two-argument call in the branch below.
                    zdb_DeliverDrawRecordDAO.UpdateDrawState(row["DELIVERNO"].ToString());
                }
                //如果还有没领取完的物资， 0: 表示该张送物单的所有物资都未开始领取，1: 表示部分领取
                else if (notDrawData.Tables[0].Rows.Count > 0)
                {
                    // Outstanding lines remain, so the state 1 is passed here.
                    zdb_DeliverDrawRecordDAO.UpdateDrawState(row["DELIVERNO"].ToString(), 1);
                }

                //提交数据保存
                trans.Commit();

                // Returning null after Commit is how the caller tells success apart from a
                // rejection set.
                return null;
            }
            catch (Exception ex)
            {
                //回滚数据库
                trans.Rollback();

                //抛出异常
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭数据库连接
                data.Close();
            }
        }

        /// <summary>
        /// 创建消毒记费记录表的数据库表
        /// </summary>
        /// <param name="rowFirst">领物单主申请表的一行</param>
        /// <param name="rowStore">库存包表的一行</param>
        /// <param name="amount">当前交易的数量</param>
        /// <param name="operateDate">操作日期</param>
        /// <param name="data">数据库连接</param>
        /// <returns>生成后的数据集</returns>
        private DataSet CreatDesinfectionFee(DataRow rowFirst, DataRow rowStore, int amount, DateTime operateDate, IDataAccess data)
        {
            // Builds a one-row fee set for one batch slice. Numbering goes through GetMaxID on the
            // connection passed in.
            DataRow row = null;

            //创建业务类
            PackageDesinfectionFeeData desinFee = new PackageDesinfectionFeeData();

            row = desinFee.Tables["PRS_DESINFECTIONFEE"].NewRow();

            // GetMaxID is called again for each fee row, so every batch slice in DrawAuditing
            // makes its own numbering call.
            row["DESINFECTIONNO"] = EntityDAO.His.ProvideService.ProvideServiceMaxID.GetMaxID(data, "PRS_DESINFECTIONFEE", "消毒费用记录表");

            row["PACKAGEID"] = rowStore["PACKAGEID"];

            row["DESINFECTIONPRICE"] = rowStore["DESINFECTIONPRICE"];

            row["AMOUNT"] = amount;

            // MONEY is the slice amount times the batch's disinfection price; for example, 3 ×
            // 2.50 = 7.50. Convert.ToDecimal throws if the price is DBNull.
            row["MONEY"] = (decimal)amount * Convert.ToDecimal(rowStore["DESINFECTIONPRICE"]);

            row["BATCHSERIAL"] = rowStore["BATCHSERIAL"];

            // Storeroom, office and operator come from the draw header row. Package, price and
            // batch come from the storage row.
            row["STOREROOMID"] = rowFirst["STOREROOMID"];

            row["OFFICEID"] = rowFirst["OFFICEID"];

            row["PACKAGESOURCE"] = "领物";

            row["OPERATEDATE"] = operateDate;

            // The operator recorded is the header's auditing operator, the same one whose ID
            // DrawAuditing stamps on the form.
            row["OPERATORID"] = rowFirst["AUDITINGOPERATORID"];

            desinFee.Tables[0].Rows.Add(row);

            return desinFee;
        }

        /// <summary>
        /// 创建供应室包总数统计数据库表的数据库表
        /// </summary>
        /// <param name="rowMaster">领物单领物主体页的一行</param>
        /// <param name="row">领物单领物物资页的一行</param>
        /// <returns>生成后的数据集</returns>
        public DataSet CreatPackageCountStorageData(DataRow rowMaster, DataRow row)
        {
            //创建业务类
            PackageCountStorageData packageCount = new PackageCountStorageData();
            // One row is built from the header's OFFICEID and the draw line's PACKAGEID and
            // AMOUNT. The amount is the positive requested quantity, unlike the negative amounts
            // DeliverAuditing passes.
            DataRow newRow = packageCount.Tables[0].NewRow();

            newRow["OFFICEID"] = rowMaster["OFFICEID"].ToString();
            newRow["PACKAGEID"] = row["PACKAGEID"].ToString();
            newRow["AMOUNT"] = row["AMOUNT"];
            // The storage limits and PUTPLACE are given fixed values so that every column of the
            // row is filled before it is handed to UpdateOrInsertEntity.
            newRow["STORAGEUPERLIMIT"] = 0;
            newRow["STORAGELOWERLIMIT"] = 0;
            newRow["PUTPLACE"] = "";

            packageCount.Tables[0].Rows.Add(newRow);
            return packageCount;
        }

        /// <summary>
        /// 创建供应室包列表统计数据库表的数据库表
        /// </summary>
        /// <param name="rowMaster">领物单领物主体页的一行</param>
        /// <param name="rowStore">库房包统计数据库表的一行</param>
        /// <param name="drawAmount">实际领取的数量</param>
        /// <returns>生成后的数据集</returns>
        public DataSet CreatPackageListStorageData(DataRow rowMaster, DataRow rowStore, int drawAmount)
        {
            //创建业务类
            PackageListStorageData packageList = new PackageListStorageData();

            // One row is built per batch slice. drawAmount is either the remaining j or the whole
            // AMOUNT of a batch that was emptied.
            DataRow newRow = packageList.Tables[0].NewRow();
            newRow["OFFICEID"] = rowMaster["OFFICEID"].ToString();
            newRow["PACKAGEID"] = rowStore["PACKAGEID"].ToString();
            newRow["BATCHSERIAL"] = rowStore["BATCHSERIAL"].ToString();
            newRow["AMOUNT"] = drawAmount;
            newRow["PROVIDEPRICE"] = rowStore["PROVIDEPRICE"];
            newRow["DESINFECTIONPRICE"] = rowStore["DESINFECTIONPRICE"];
            // BELONGOFFICEID is taken from the header's OFFICEID, not from the storage row's
            // BELONGOFFICEID used in UpdateStoreroomAmount.
            newRow["BELONGOFFICEID"] = rowMaster["OFFICEID"].ToString();
            // Validity date and both prices are carried over from the batch, so the receiving
            // office's row keeps the source batch's values.
            newRow["VALIDITYDATE"] = rowStore["VALIDITYDATE"];

            packageList.Tables[0].Rows.Add(newRow);
            return packageList;
        }

        /// <summary>
        /// 创建库房包统计数据库表的数据库表
        /// </summary>
        /// <param name="rowMaster">领物单领物主体页的一行</param>
        /// <param name="deliverListData">领物单领物物资页的数据集</param>
        /// <returns>生成后的数据集</returns>
        public DataSet CreatStoreroomStorageData(DataRow rowMaster, DataSet deliverListData)
        {
            // This builder merges draw lines by STOREROOMID, PACKAGEID and BATCHSERIAL into one
            // row each. It reads only the in-memory set and writes nothing to the database.
            DataRow newRow = null;

            DataRow[] rows = null;

            //创建业务类
            PackageStoreroomStorageData storeroomPackage = new PackageStoreroomStorageData();

            // Only the first table of deliverListData is read, and all lines share the header's
            // STOREROOMID.
            foreach (DataRow dr in deliverListData.Tables[0].Rows)
            {
                // Single quotes are doubled so the values stay inside the filter's quoted
                // literals; for example, A'1 becomes A''1.
                rows = storeroomPackage.Tables[0].Select("STOREROOMID = '" + rowMaster["STOREROOMID"].ToString().Replace("'", "''") + "' AND PACKAGEID = '" + dr["PACKAGEID"].ToString().Replace("'", "''") + "' AND BATCHSERIAL = '" + dr["BATCHSERIAL"].ToString().Replace("'", "''") + "'");

                //如果存在这样的记录，累计数量
                if (1 == rows.Length)
                {
                    // A key can appear at most once, because rows are added only when no match
                    // exists. Example: two lines with the same package and batch, amounts 2 and 3,
                    // end as one row with 5.
                    rows[0]["AMOUNT"] = Convert.ToInt32(rows[0]["AMOUNT"]) + Convert.ToInt32(dr["AMOUNT"]);
                }
                //如果不存在这样的记录，增加一行
                else
                {
                    // Prices come from the first line seen for a key. Later lines with the same
                    // key add only to AMOUNT.
                    newRow = storeroomPackage.Tables[0].NewRow();

                    newRow["STOREROOMID"] = rowMaster["STOREROOMID"].ToString();
                    newRow["PACKAGEID"] = dr["PACKAGEID"].ToString();
                    newRow["BATCHSERIAL"] = dr["BATCHSERIAL"].ToString();
                    newRow["AMOUNT"] = dr["AMOUNT"];
                    newRow["PROVIDEPRICE"] = dr["PROVIDEPRICE"];
                    newRow["DESINFECTIONPRICE"] = dr["DESINFECTIONPRICE"];
                    newRow["BELONGOFFICEID"] = rowMaster["OFFICEID"].ToString();
                    newRow["PUTPLACE"] = "";

                    storeroomPackage.Tables[0].Rows.Add(newRow);
                }
            }
            // The returned set holds only the merged rows built here, one per distinct key.
            return storeroomPackage;
        }

        /// <summary>
        /// 查询送物申请表，送物单的申请的物资名称、数量、发送方、制单人等等源信息，此信息还可以返回送物单和送物申请单的关系
        /// </summary>
        /// <param name="storeroomId">当前登录人所在的供应室/库房ID</param>
        /// <param name="officeId">送物方的供应室/库房ID</param>
        /// <param name="type">送物单类型,即是"送物申请单"还是"送物单"</param>
        /// <param name="auditingState">送物单的审核状态，取值0或1或-1，-1不按审核状态过滤</param>
        /// <returns>查询到的数据集</returns>
        public DataSet FindDeliverThingInfo(string storeroomId, string officeId, string type, int auditingState)
        {
            //创建一个数据库连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            //打开数据库
            data.Open();

            // This overload differs from the one above only in having no drawState filter; the
            // connection handling is the same.
            try
            {
                //创建一个对应：送物单数据库表操作类
                EntityDAO.His.ProvideService.DeliverDrawRecordDAO zdb_DeliverDrawRecordDAO = new EntityDAO.His.ProvideService.DeliverDrawRecordDAO(data);

                //执行数据库操作
                return zdb_DeliverDrawRecordDAO.FindDeliverThingInfo(storeroomId, officeId, type, auditingState);
            }
            catch (Exception ex)
            {
                //抛出异常
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭数据库连接
                data.Close();
            }
        }
    }
}
