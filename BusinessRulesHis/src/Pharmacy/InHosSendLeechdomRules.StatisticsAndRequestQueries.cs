/*
 * Most public methods here open their own connection from DataAccessFactory, build a DAO over it
 * (usually InHosSendLeechdomDAO), pass their arguments through unchanged and return the DAO's
 * DataSet. Any failure is rethrown as a LogonException that keeps the original as its inner
 * exception, and the connection is closed in finally. The connection and DAO live only for one
 * call, so no state is shared and the methods can be called in any order. FindSendLeechdomSum with
 * DateTime bounds picks one of five DAO queries from three flags and a system setting.
 * FindSendInfusionSummary turns per-batch infusion counts into one row per inpatient.
 * UpdateMedOrdIsCharge works on the caller's IDataAccess and never opens or closes it.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using Sylatro.Framework.Common;

namespace BusinessRules.His.Pharmacy
{
    /// <summary>
    /// 住院药房发药组件
    /// </summary>
    public partial class InHosSendLeechdomRules
    {
        /// <summary>
        /// 按照处方类型查询终端发药统计表的数据，形成草药终端发药统计表
        /// </summary>
        /// <param name="type">医嘱类型</param>
        public DataSet FindOfficeLeechdomSaleSumByReciprocity(string startTime, string endTime, string pharmacyId, string reciprocity, string type)
        {
            // Each call gets a fresh connection. Open runs before try, so if Open throws, the
            // caller sees that exception as is, not as a LogonException, and the finally block
            // with Close is never entered.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                // The DAO is bound to this connection. It must be created after Open and used
                // before the Close in finally.
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                // Returning from inside try still runs finally, so the connection is closed only
                // after the DAO has produced its result. A DataSet holds its rows in memory, so
                // the returned set stays readable after Close.
                return inHosSendLeechdomDAO.FindOfficeLeechdomSaleSumByReciprocity(startTime, endTime, pharmacyId, reciprocity, type);

            }
            catch (Exception e)
            {
                // A failure of any type from the DAO becomes a LogonException with the same
                // message and the original as inner exception. Callers catch that one type and
                // read InnerException for the real cause.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Close runs on both success and failure, so this method leaves no connection open
                // once it returns or throws.
                data.Close();
            }
        }

        /// <summary>
        /// 查询药剂统计
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="pharmacyId">药房ID</param>
        /// <returns></returns>
        public DataSet FindLeechdomSaleSum(string startTime, string endTime, string pharmacyId, string strLeechdomNo)
        {
            // Uses the same open, delegate, wrap and close sequence as the method above. Nothing
            // here checks the times, pharmacy or drug number, so empty or null strings reach the
            // DAO exactly as given.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO sendLeechdom = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                // strLeechdomNo is the fourth argument on both sides. All four are strings, so a
                // swapped order would still compile and only show up as wrong results.
                return sendLeechdom.FindLeechdomSaleSum(startTime, endTime, pharmacyId, strLeechdomNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }


        }

        /// <summary>
        /// 按药品统计内容查询终端发药统计表的数据，形成草药终端发药统计表
        /// </summary> 
        /// <param name="leechdomNo">编码规则</param>
        /// <param name="type">医嘱类型</param>
        /// <returns>草药终端发药统计表数据集</returns>
        public DataSet FindOfficeLeechdomSaleSumByLeechdomNo(string startTime, string endTime, string pharmacyId, string leechdomNo, string type)
        {
            // Differs from FindOfficeLeechdomSaleSumByReciprocity only in the fourth filter it
            // forwards: a drug code instead of a reciprocity value. The order type stays in the
            // last position.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                return inHosSendLeechdomDAO.FindOfficeLeechdomSaleSumByLeechdomNo(startTime, endTime, pharmacyId, leechdomNo, type);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 过滤医生执行统计表数据
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="pharmacyId">药房Id</param>
        /// <param name="state">状态</param>
        /// <param name="condition">统计类型（根据科室或者医生统计）</param>
        /// <returns></returns>
        public DataSet FindAllDoctorLeechdomSum(string startTime, string endTime, string pharmacyId, string condition, int state)
        {
            // condition chooses grouping by office or by doctor, and state is an int. Both are
            // forwarded untouched, and no mapping of their values happens here.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                // Argument order here (times, pharmacy, condition, state) matches the DAO call.
                // The public signature also lists condition before state, while the XML comment
                // lists them the other way round.
                return inHosSendLeechdomDAO.FindAllDoctorLeechdomSum(startTime, endTime, pharmacyId, condition, state);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 过滤门诊医生执行统计表数据
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="pharmacyId">药房Id</param>
        /// <param name="state">状态</param>
        /// <param name="condition">统计类型（根据科室或者医生统计）</param>
        /// <returns></returns>
        public DataSet FindClinicDoctorLeechdomSum(string startTime, string endTime, string pharmacyId, string condition, int state)
        {
            // Has the same signature and argument order as FindAllDoctorLeechdomSum. The only
            // difference is the DAO query it reaches, here the clinic-doctor one.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {

                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                // condition and state are passed in the same positions as in the all-doctor
                // variant, so callers can switch between the three doctor statistics by method
                // name alone.
                return inHosSendLeechdomDAO.FindClinicDoctorLeechdomSum(startTime, endTime, pharmacyId, condition, state);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 过滤住院医生执行统计表数据
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="pharmacyId">药房Id</param>
        /// <param name="state">状态</param>
        /// <param name="condition">统计类型（根据科室或者医生统计）</param>
        /// <returns></returns>
        public DataSet FindInHosDoctorLeechdomSum(string startTime, string endTime, string pharmacyId, string condition, int state)
        {
            // Same shape as the two doctor statistics above; this one reaches the inpatient-doctor
            // DAO query.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                // condition is a string and state an int, so the two cannot be swapped by mistake.
                // The string times can be, since they share a type.
                return inHosSendLeechdomDAO.FindInHosDoctorLeechdomSum(startTime, endTime, pharmacyId, condition, state);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 查询药品发药统计表的数据
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>返回数据集</returns>
        public DataSet FindSendLeechdomSum(string startTime, string endTime)
        {
            // One of three string overloads of FindSendLeechdomSum: dates only here, dates plus
            // pharmacy, and dates plus pharmacy and office. Each reaches the DAO overload with the
            // same argument list, so the overload picked by the caller decides which query runs.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);

                // Only the two time strings are forwarded; no pharmacy or office filter is passed
                // at all.
                return inHosSendLeechdomDAO.FindSendLeechdomSum(startTime, endTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();

            }
        }

        /// <summary>
        /// 查询药品发药统计表的数据
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="pharmacyId">药房</param>
        /// <param name="officeId">执行科室</param>
        /// <returns>返回数据集</returns>
        public DataSet FindSendLeechdomSum(string startTime, string endTime, string pharmacyId, string officeId)
        {
            // The four-string overload adds the executing office after the pharmacy. Empty strings
            // are forwarded as they are rather than being turned into the shorter overloads.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                return inHosSendLeechdomDAO.FindSendLeechdomSum(startTime, endTime, pharmacyId, officeId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 查询药品发药统计表的数据
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="pharmacyId">药房</param>
        /// <returns>返回数据集</returns>
        public DataSet FindSendLeechdomSum(string startTime, string endTime, string pharmacyId)
        {
            // This three-string overload forwards the pharmacy but no office.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);

                // The overload with DateTime bounds further down is a separate path with extra
                // branching; these string overloads do no branching.
                return inHosSendLeechdomDAO.FindSendLeechdomSum(startTime, endTime, pharmacyId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 查询药品发药清单
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>返回数据集</returns>
        public DataSet FindSendLeechdomList(string startTime, string endTime)
        {
            // FindSendLeechdomList mirrors the three FindSendLeechdomSum string overloads but
            // returns the dispensing list rather than the summary. This one takes dates only.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                return inHosSendLeechdomDAO.FindSendLeechdomList(startTime, endTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// 查询药品发药清单
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="officeId">科室ID</param>
        /// <returns>返回数据集</returns>
        public DataSet FindSendLeechdomList(string startTime, string endTime, string pharmacyId, string officeId)
        {
            // Pharmacy and office are forwarded in that order; both are strings, so their order
            // matters to callers.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                return inHosSendLeechdomDAO.FindSendLeechdomList(startTime, endTime, pharmacyId, officeId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// 查询药品发药清单
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="pharmacyId">药房ID</param>
        /// <returns>返回数据集</returns>
        public DataSet FindSendLeechdomList(string startTime, string endTime, string pharmacyId)
        {
            // Forwards dates and pharmacy only, matching the three-argument DAO overload.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                return inHosSendLeechdomDAO.FindSendLeechdomList(startTime, endTime, pharmacyId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// 获取库存草药药品信息通过库房Id
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <returns></returns>
        public DataSet FindStoreroomLeechdomInfo(string storeroomId)
        {
            // Unlike the rest of this file, this method reads through MedicStorageProxy from the
            // storeroom DAOs rather than InHosSendLeechdomDAO, yet still uses the same connection
            // and exception handling.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                // The proxy is created inline and used once. storeroomId is passed with no empty
                // or null check.
                return new EntityDAO.His.Storeroom.MedicStorageProxy(data).FindStoreroomLeechdomInfo(storeroomId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 统计住院部后台传过来的草药领药单某个医嘱的总的发药量,
        /// </summary>
        /// <param name="applyId">申请单号</param>
        /// <param name="sendTime">发药时间</param>
        /// <param name="leechdomSource">Leechdom的来源</param>
        /// <returns></returns>
        public DataSet FindSumApplyIdSendLeeInfo(string applyId, DateTime sendTime, string leechdomSource)
        {
            // Three overloads share this name: this one filters by a source string, the (applyId,
            // sendTime) one has no third filter, and another takes an int out-of-store type. The
            // type of the third argument decides which DAO query runs.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                // sendTime is a DateTime here rather than a string as in the statistics methods,
                // so no date text parsing happens at this level.
                return inHosSendLeechdomDAO.FindSumApplyIdSendLeeInfo(applyId, sendTime, leechdomSource);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 按用法查询住院部后台传过来的草药领药单总的发药量
        /// </summary>
        /// <param name="applyId">申请单号</param>
        /// <param name="sendTime">发药时间</param>
        /// <returns></returns>
        public DataSet FindJmdSumApplyIdSendLeeInfo(string applyId, DateTime sendTime)
        {
            // The Jmd variant takes no source filter, only the apply number and send time, and
            // reaches its own DAO query.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                // Like the other apply-number queries, the result is whatever DataSet the DAO
                // returns; no rows are checked or reshaped here.
                return inHosSendLeechdomDAO.FindJmdSumApplyIdSendLeeInfo(applyId, sendTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 查询因为执行发药而生成的已经扣除库存量的具体信息，以用来更新药品销售明细账和药房销售明细账
        /// </summary>
        /// <param name="LeechdomNo">药品编号</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">终止时间</param>
        /// <param name="Pharmacyid">药房ID</param>
        /// <returns></returns>
        public DataSet FindAllSendLeeDetailInfo(string LeechdomNo, string StartTime, string EndTime, string Pharmacyid)
        {
            // The parameter order here is drug number first, then times, then pharmacy, unlike
            // most methods in this file, which start with the times. All are strings, so a caller
            // copying another call's order would compile and query the wrong values.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                // This empty DataSet is replaced by the DAO result two steps later, so what the
                // method returns is exactly the DAO's DataSet.
                DataSet ds = new DataSet();

                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                // Arguments are passed in the same drug, start, end, pharmacy order as the public
                // signature.
                ds = inHosSendLeechdomDAO.FindAllSendLeeDetailInfo(LeechdomNo, StartTime, EndTime, Pharmacyid);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// 按照申请号、领药时间查询出具体的各个病区各种草药的领药信息准备打印成报表
        /// </summary>
        /// <param name="applyID">申请号</param>
        /// <param name="sendLeeTime">领药时间</param>
        /// <returns></returns>
        public DataSet FindApplyIdOfficeBedIdSendLeeInfo(string applyID, DateTime sendLeeTime)
        {
            // This two-argument overload has no out-of-store type; the three-argument overload of
            // the same name adds it as an int.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                // The DataSet comes straight from the DAO and is not post-processed for the
                // report.
                return inHosSendLeechdomDAO.FindApplyIdOfficeBedIdSendLeeInfo(applyID, sendLeeTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// 按药品统计内容查询终端发药统计表的数据，形成草药终端发药统计表
        /// </summary> 
        /// <param name="LeechdomNo">药品编码</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="Pharmacyid">药房Id</param>
        /// <returns></returns>
        public DataSet FindAmountForMediSale(string LeechdomNo, string StartTime, string EndTime, string Pharmacyid)
        {
            // Uses the same drug, start, end, pharmacy order as FindAllSendLeeDetailInfo, not the
            // time-first order used elsewhere.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                // Only the DAO's result comes back. Any summing for the sales ledger is done by
                // whatever query the DAO runs, not here.
                return inHosSendLeechdomDAO.FindAmountForMediSale(LeechdomNo, StartTime, EndTime, Pharmacyid);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// 按照编号，领药时间，科室代码，药房代码，状态，执行方式(按科室，按药房)查询出住院部执行信息
        /// </summary>
        /// <param name="officeSendNum">编号</param>
        /// <param name="sendLeeTime">领药时间</param>
        /// <param name="officeId">科室代码</param>
        /// <param name="pharmacyId">药房代码</param>
        /// <param name="state">状态</param>
        /// <param name="execType">执行方式</param>
        /// <returns></returns>
        public DataSet GetOfficeDaShuYeSendLeechdomInfo(string officeSendNum, DateTime sendLeeTime, string officeId, string pharmacyId, int state, int execType)
        {
            // state and execType are ints forwarded unchanged. No mapping of their numbers to
            // office or pharmacy execution takes place in this method.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                // The argument order matches the signature exactly. officeSendNum, officeId and
                // pharmacyId are all strings, so their positions must be kept.
                return inHosSendLeechdomDAO.GetOfficeDaShuYeSendLeechdomInfo(officeSendNum, sendLeeTime, officeId, pharmacyId, state, execType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 统计住院部后台传过来的草药领药单某个医嘱的总的发药量,发药时间
        /// </summary>
        /// <param name="applyId">申请单号</param>
        /// <param name="sendTime">发药时间</param>
        /// <returns></returns>
        public DataSet FindSumApplyIdSendLeeInfo(string applyId, DateTime sendTime)
        {
            // This overload of FindSumApplyIdSendLeeInfo takes no third filter. Calling it rather
            // than the string or int overload reaches a different DAO query.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                // applyId and sendTime go through untouched.
                return inHosSendLeechdomDAO.FindSumApplyIdSendLeeInfo(applyId, sendTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 统计住院部后台传过来的草药领药单的发药量
        /// </summary>
        /// <param name="applyId">申请单号</param>
        /// <returns></returns>
        public DataSet FindApplyIdSendLeeInfo(string applyId)
        {
            // Takes only the apply number, with no send time, so it is the broadest of the
            // apply-number lookups.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {

                // The DAO is built on this method's own connection, as elsewhere.
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                return inHosSendLeechdomDAO.FindApplyIdSendLeeInfo(applyId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 采集数据同步 缴费信息
        /// </summary>
        /// <param name="data"></param>
        /// <param name="inHosID"></param>
        /// <param name="detailaccountID"></param>
        public void UpdateMedOrdIsCharge(IDataAccess data, string inHosID, int currentInHosmark, string detailaccountID, int state)
        {
            // Unlike the other methods, this one uses the IDataAccess passed in. It never calls
            // Open or Close, so the caller must pass an open connection and owns its lifetime and
            // any transaction around it.
            DataSet ds = null;

            // Both DAOs share the caller's connection, so the lookups and the update run on the
            // same session.
            EntityDAO.His.Doctor.LTMedOrdExecDAO ltMedOrdexecDao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(data);
            EntityDAO.His.Doctor.TempMedOrdExecDAO tempMedOrdexecDao = new EntityDAO.His.Doctor.TempMedOrdExecDAO(data);

            // The long-term order executions are searched first by inpatient number, admission
            // mark and detail account id. The first table of the returned set is read without a
            // null or table-count check.
            ds = ltMedOrdexecDao.FindByDetailAccountID(inHosID, currentInHosmark, detailaccountID);

            // When the long-term table has any matching row, only that table is updated and the
            // temporary table is never looked at, even if it also holds the id.
            if (ds.Tables[0].Rows.Count != 0)
            {
                // state is written as given. The int admission mark is forwarded as an int, unlike
                // GetTempMedOrdDataByInHosID, which takes that mark as a string.
                ltMedOrdexecDao.UpdateIsCharge(inHosID, currentInHosmark, detailaccountID, state);
            }
            else
            {
                // The temporary order executions are tried only when the long-term lookup found
                // nothing.
                ds = tempMedOrdexecDao.FindByDetailAccountID(inHosID, currentInHosmark, detailaccountID);
                // When neither table has a match, the method returns without updating anything and
                // without raising an error.
                if (ds.Tables[0].Rows.Count != 0)
                {
                    tempMedOrdexecDao.UpdateIsCharge(inHosID, currentInHosmark, detailaccountID, state);
                }
            }
        }

        /// <summary>
        /// 非口服药剂统计
        /// </summary>
        /// <param name="officeid"></param>
        /// <param name="pharmacyid"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        public DataSet NonOralLeechdomStatic(string officeid, string pharmacyid, string starttime, string endtime, string staType, string officeType)
        {
            // The parameter order here is office first, then pharmacy, then times, then statType
            // and officeType. This differs from the time-first order of the other statistics, and
            // every parameter is a string.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                // All six strings are forwarded in signature order, with no check on statType or
                // officeType.
                return inHosSendLeechdomDAO.NonOralLeechdomStatic(officeid, pharmacyid, starttime, endtime, staType, officeType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 按照申请单号，发药时间和出库类型查询出具体的草药领药的病区科室，住院号，床位号等信息
        /// </summary>
        /// <param name="applyID">申请单号</param>
        /// <param name="sendLeeTime">发药时间</param>
        /// <param name="leaveHosLeechdom">出库类型</param>
        /// <returns></returns>
        public DataSet FindApplyIdOfficeBedIdSendLeeInfo(string applyID, DateTime sendLeeTime, int leaveHosLeechdom)
        {
            // This int overload adds an out-of-store type to the two-argument lookup of the same
            // name.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                // leaveHosLeechdom is an int and is forwarded unchanged.
                return inHosSendLeechdomDAO.FindApplyIdOfficeBedIdSendLeeInfo(applyID, sendLeeTime, leaveHosLeechdom);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 统计住院部后台传过来的草药领药单某个医嘱的总的发药量,发药时间
        /// </summary>
        /// <param name="applyId">申请单号</param>
        /// <param name="sendTime">发药时间</param>
        /// <param name="leaveHosLeechdom">出库类型</param>
        /// <returns></returns>
        public DataSet FindSumApplyIdSendLeeInfo(string applyId, DateTime sendTime, int leaveHosLeechdom)
        {
            // This is the int out-of-store-type overload of FindSumApplyIdSendLeeInfo. The string
            // overload filters by source instead.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                // The third argument's type selects the matching DAO overload in the same way.
                return inHosSendLeechdomDAO.FindSumApplyIdSendLeeInfo(applyId, sendTime, leaveHosLeechdom);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 按照申请单号，发药时间和出库类型查询出具体的草药领药的住院号，科室病区，床位，姓名，序号等信息，用来生成报表
        /// </summary>
        /// <param name="applyID">申请单号</param>
        /// <param name="sendLeeTime">发药时间</param>
        /// <param name="leaveHosLeechdom">出库类型</param>
        /// <returns></returns>
        public DataSet GetReportDataByApplyID(string applyID, DateTime sendLeeTime, int leaveHosLeechdom)
        {
            // dsMeic starts as null and takes the DAO result. It is assigned before return, so
            // null is returned only if the DAO itself returns null.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet dsMeic = null;
            data.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                // Forwards the apply number, send time and int out-of-store type in signature
                // order.
                dsMeic = inHosSendLeechdomDAO.GetReportDataByApplyID(applyID, sendLeeTime, leaveHosLeechdom);
                return dsMeic;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 按照药房Id查询出5日内药品执行信息，
        /// </summary>
        /// <param name="pharmacyId">药房Id</param>
        /// <returns></returns>
        public DataSet FindEnd5SendLeechdomInfo(string pharmacyId, string operatorId)
        {

            // The five-day window named in the summary is not computed here; only the pharmacy and
            // operator ids are passed on.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet ds = null;
            try
            {
                // Open sits inside try here, unlike the methods above. If Open fails, the error is
                // wrapped in a LogonException, and Close in finally still runs on the unopened
                // connection.
                data.Open();
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                // operatorId is forwarded even though the XML comment lists only pharmacyId.
                ds = inHosSendLeechdomDAO.FindEnd5SendLeechdomInfo(pharmacyId, operatorId);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        //添加按照执行科室进行自备药统计的方法
        #region Added
        /// <summary>
        /// 按开药医生查询自备药统计表的数据
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>返回数据集</returns>
        public DataSet FindSendSelfLeechdomSum(string startTime, string endTime)
        {
            // The four FindSendSelfLeechdomSum overloads also call Open inside try, so connection
            // failures are wrapped like DAO failures. This one filters by dates only.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet resultDataSet = null;
            try
            {
                data.Open();
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);

                // Only the two time strings go to the DAO.
                resultDataSet = inHosSendLeechdomDAO.FindSendSelfLeechdomSum(startTime, endTime);

                return resultDataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 按开药医生查询自备药统计表的数据
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="pharmacyId">药房</param>
        /// <param name="officeId">执行科室</param>
        /// <returns>返回数据集</returns>
        public DataSet FindSendSelfLeechdomSum(string startTime, string endTime, string pharmacyId, string officeId)
        {
            // This overload adds pharmacy and then executing office. The order must match the DAO
            // overload, since all four are strings.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet resultDataSet = null;
            try
            {
                data.Open();
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                // Forwards the four-string overload without treating empty values specially.
                resultDataSet = inHosSendLeechdomDAO.FindSendSelfLeechdomSum(startTime, endTime, pharmacyId, officeId);
                return resultDataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 按开药医生查询自备药统计表的数据
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="pharmacyId">药房</param>
        /// <returns>返回数据集</returns>
        public DataSet FindSendSelfLeechdomSum(string startTime, string endTime, string pharmacyId)
        {
            // This overload forwards dates and pharmacy only.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet resultDataSet = null;
            try
            {
                data.Open();
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);

                // The DAO overload is chosen by argument count, the same way as in the
                // FindSendLeechdomSum string overloads.
                resultDataSet = inHosSendLeechdomDAO.FindSendSelfLeechdomSum(startTime, endTime, pharmacyId);

                return resultDataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 统计打印
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="statType"></param>
        /// <param name="pharmacyID"></param>
        /// <param name="officeID"></param>
        /// <param name="doctorID"></param>
        /// <returns></returns>
        public DataSet FindSendSelfLeechdomSum(string startTime, string endTime, string statType, string pharmacyID, string officeID, string doctorID)
        {
            // In the six-string overload, statType comes third, before the pharmacy, office and
            // doctor ids, so its position differs from the other overloads where the third string
            // is the pharmacy.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet resultDataSet = null;
            try
            {
                data.Open();
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);

                // All six strings reach the DAO in signature order.
                resultDataSet = inHosSendLeechdomDAO.FindSendSelfLeechdomSum(startTime, endTime, statType, pharmacyID, officeID, doctorID);

                return resultDataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        #endregion


        /// <summary>
        /// 查询药品发药统计表的数据(根据处方单、执行科室等统计)
        /// </summary>
        /// <returns></returns>
        public DataSet FindSendLeechdomSum(DateTime startTime, DateTime endTime, string pharmacyID, string officeID, bool isRecipeNumber, bool IsSendTime, bool IsSendLeechdom)
        {
            // Only a value the DAO calls can use; it is set on every path below before any of them
            // reads it.
            bool isPrintAloneMark;
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet resultDataSet = null;
            try
            {
                data.Open();
                // OfficeDAO is created on every call, but it is used only when officeID is
                // non-empty.
                EntityDAO.His.Common.OfficeDAO officedao = new EntityDAO.His.Common.OfficeDAO(data);
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                // The setting is read on every call. Only the exact string "1" gives true; "0", an
                // empty string or any other value gives false. This runs after Open inside try, so
                // a failing lookup is wrapped as a LogonException.
                if ("1" == SystemInfo.SystemConfigs["发生科室是否单独发药"].DefaultValue)//基于发生科室发药的的情况存在
                {
                    isPrintAloneMark = true;
                }
                else
                {
                    isPrintAloneMark = false;
                }

                // officeType stays empty when no office id is given, and the empty string is then
                // passed to the DAO queries that take it.
                DataSet officeInfoDS = null;
                string officeType = "";//科室类型

                // Only an empty string skips the lookup.
                if ("" != officeID)
                {
                    // For a non-empty id, OFFICETYPE is read from the first row. An office id with
                    // no row throws an index error, which the catch turns into a LogonException.
                    officeInfoDS = officedao.FindOfficeInfo(officeID);
                    officeType = officeInfoDS.Tables[0].Rows[0]["OFFICETYPE"].ToString();

                }

                // Routes by the three flags. (false, false, false) goes to
                // FindChargeTimeNotSendLeechdom, (false, false, true) to
                // FindChargeTimeSendLeechdom, and (false, true, any) to
                // FindSendTimeSendLeechdomInfo. (true, false, true) goes to
                // FindChargeTimeOperatorRecipeAmount, (true, true, any) to
                // FindSendTimeOperatorRecipeAmount, and (true, false, false) calls nothing and
                // returns null.
                if (false == isRecipeNumber)//按处方金额统计
                {
                    if (false == IsSendTime)//按收费时间统计
                    {
                        if (false == IsSendLeechdom)//未发药情况
                        {
                            // This is the only branch that passes neither officeType nor the
                            // separate-dispensing mark to its query.
                            resultDataSet = inHosSendLeechdomDAO.FindChargeTimeNotSendLeechdom(startTime, endTime, pharmacyID, officeID);

                        }
                        else//发药情况
                        {
                            resultDataSet = inHosSendLeechdomDAO.FindChargeTimeSendLeechdom(startTime, endTime, pharmacyID, officeID, officeType, isPrintAloneMark);

                        }
                    }
                    else//按发药时间统计
                    {
                        // Under send-time grouping, IsSendLeechdom is not consulted, so both of
                        // its values reach this query.
                        resultDataSet = inHosSendLeechdomDAO.FindSendTimeSendLeechdomInfo(startTime, endTime, pharmacyID, officeID, officeType, isPrintAloneMark);

                    }
                }
                else//按处方张数统计
                {
                    if (false == IsSendTime)//按收费时间统计
                    {
                        // The false case of this test has no else branch, so resultDataSet keeps
                        // its initial null.
                        if (true == IsSendLeechdom)//发药情况
                        {
                            resultDataSet = inHosSendLeechdomDAO.FindChargeTimeOperatorRecipeAmount(startTime, endTime, pharmacyID, officeID, officeType, isPrintAloneMark);

                        }
                    }
                    else//按发药时间统计
                    {
                        // As in the amount branch, IsSendLeechdom is ignored once send time is
                        // chosen.
                        resultDataSet = inHosSendLeechdomDAO.FindSendTimeOperatorRecipeAmount(startTime, endTime, pharmacyID, officeID, officeType, isPrintAloneMark);
                    }
                }
                // Callers must allow for a null result when counting prescriptions by charge time
                // with IsSendLeechdom false.
                return resultDataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        //由于处方单统计时出现性能问题，修改原先查询草药终端发药统计表查询方法，现采用以下方式进行查询
        /// <summary>
        /// 选择已执行发药的医嘱明细统计医生直接出库的处方数量by执行科室
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindSendLeechdomSaleTotalByExecOffice(DateTime startTime, DateTime endTime)
        {
            // Takes DateTime bounds rather than strings and groups by executing office. The paired
            // method below groups by billing office.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet resultDataSet = null;
            try
            {
                // Open is inside try, so a failed Open is reported as a LogonException.
                data.Open();
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO dao = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                resultDataSet = dao.FindSendLeechdomSaleTotalByExecOffice(startTime, endTime);
                return resultDataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// 选择已执行发药的医嘱明细统计医生直接出库的处方数量by开药科室
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindSendLeechdomSaleTotalByBillOffice(DateTime startTime, DateTime endTime)
        {
            // This counterpart to the executing-office total groups by billing office instead.
            // Both take the same two DateTime bounds.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet resultDataSet = null;
            try
            {
                data.Open();
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO dao = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                // The DAO result is returned as is.
                resultDataSet = dao.FindSendLeechdomSaleTotalByBillOffice(startTime, endTime);
                return resultDataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }


        }


        /// <summary>
        /// 查询tempmedord中医嘱信息
        /// </summary>
        /// <param name="inHosId">住院号</param>
        /// <param name="detailAccountId">医嘱ID</param>
        /// <param name="CurrentInhosMark">入院</param>
        /// <returns></returns>
        public DataSet GetTempMedOrdDataByInHosID(string inHosId, string detailAccountId, string CurrentInhosMark)
        {
            // CurrentInhosMark is a string here, and the order is inpatient number, detail account
            // id, mark. UpdateMedOrdIsCharge takes the mark as an int between the inpatient number
            // and the detail account id.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet resultDataSet = null;
            try
            {
                data.Open();
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                // Arguments are forwarded in this method's own order, not the order
                // UpdateMedOrdIsCharge uses.
                resultDataSet = inHosSendLeechdomDAO.GetTempMedOrdDataByInHosID(inHosId, detailAccountId, CurrentInhosMark);
                return resultDataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// Delegates to GarrotraFindSumApplyIdSendLeeInfo, a DAO method whose name differs from
        /// this one. The other Syy methods call the DAO method of the same name. Open runs before
        /// try, as in the earlier methods.
        /// </summary>
        public DataSet SyyFindSumApplyIdSendLeeInfo(string applyId, DateTime sendTime, string leechdomSource, string execType)
        {

            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet resultDataSet = null;
            data.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                // leechdomSource and execType are both strings forwarded in signature order, so
                // swapping them would compile.
                resultDataSet = inHosSendLeechdomDAO.GarrotraFindSumApplyIdSendLeeInfo(applyId, sendTime, leechdomSource, execType);
                return resultDataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Takes the same four parameters as SyyFindSumApplyIdSendLeeInfo but reaches the DAO's
        /// SyyFindApplyIdSendLeeInfo, the per-item rather than summed query according to the name
        /// pair.
        /// </summary>
        public DataSet SyyFindApplyIdSendLeeInfo(string applyId, DateTime sendTime, string leechdomSource, string execType)
        {

            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet resultDataSet = null;
            data.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                // All four arguments pass through unchanged.
                resultDataSet = inHosSendLeechdomDAO.SyyFindApplyIdSendLeeInfo(applyId, sendTime, leechdomSource, execType);
                return resultDataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// The Jmd sum variant has no source filter, only the apply number, send time and exec
        /// type.
        /// </summary>
        public DataSet SyyFindJmdSumApplyIdSendLeeInfo(string applyId, DateTime sendTime, string execType)
        {

            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet resultDataSet = null;
            data.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                // execType stays a string here, while GetOfficeDaShuYeSendLeechdomInfo takes its
                // execType as an int.
                resultDataSet = inHosSendLeechdomDAO.SyyFindJmdSumApplyIdSendLeeInfo(applyId, sendTime, execType);
                return resultDataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// This is the Jmd counterpart without the sum, with the same three parameters as the
        /// method above.
        /// </summary>
        public DataSet SyyFindJmdApplyIdSendLeeInfo(string applyId, DateTime sendTime, string execType)
        {

            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet resultDataSet = null;
            data.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                // The result is returned exactly as the DAO gives it.
                resultDataSet = inHosSendLeechdomDAO.SyyFindJmdApplyIdSendLeeInfo(applyId, sendTime, execType);
                return resultDataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Turns the DAO rows, one per inpatient and configuration batch, into one row per
        /// inpatient with a count column for each of the four batches. The result is wrapped in a
        /// new DataSet.
        /// </summary>
        public DataSet FindSendInfusionSummary(string startTime, string endTime, string pharmacyId, string officeId)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet resultdDataSet = null;
            // Created before try, so even an empty query result is returned as a DataSet holding
            // the empty table built below.
            DataSet returnDataSet = new DataSet();
            data.Open();
            try
            {
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO dao = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(data);
                resultdDataSet = dao.FindSendInfusionSummary(startTime, endTime, pharmacyId, officeId);

                // The table from CreateTable must have the INHOSID, OFFICE, OFFICEBEDID,
                // PATIENTNAME and Num1 to Num4 columns written below, or the assignments throw and
                // are wrapped as a LogonException.
                DataTable dt = CreateTable();

                // With no source rows, the loop is skipped and the empty table is still added and
                // returned.
                if (resultdDataSet.Tables[0].Rows.Count > 0)
                {

                    // Example: source rows (A, first batch, 3), (A, third batch, 5) and (B, second
                    // batch, 2) give row A with Num1 = 3 and Num3 = 5, and row B with Num2 = 2.
                    // Unset Num columns keep the table's default.
                    foreach (DataRow dr in resultdDataSet.Tables[0].Rows)
                    {
                        DataRow newRow = dt.NewRow();
                        // Looks up an already built row for this inpatient, so the first source
                        // row for each INHOSID creates the row and later ones fill it in.
                        DataRow[] drs = dt.Select(" INHOSID ='" + dr["INHOSID"] + "'");
                        if (drs.Length <= 0)
                        {
                            // Office, bed and name come from the Chinese-named source columns,
                            // taken from the first source row of each inpatient. Later rows for
                            // that patient do not change them.
                            newRow["INHOSID"] = dr["INHOSID"];
                            newRow["OFFICE"] = dr["科室"];
                            newRow["OFFICEBEDID"] = dr["床号"];
                            newRow["PATIENTNAME"] = dr["姓名"];
                            // Only the four batch labels matched here set a count. A row with any
                            // other CONFIGBATCH value still creates the patient row but leaves
                            // every Num column unset.
                            switch (dr["CONFIGBATCH"].ToString())
                            {
                                case "第一批":
                                    newRow["Num1"] = dr["NUM"];
                                    break;
                                case "第二批":
                                    newRow["Num2"] = dr["NUM"];
                                    break;
                                case "第三批":
                                    newRow["Num3"] = dr["NUM"];
                                    break;
                                case "第四批":
                                    newRow["Num4"] = dr["NUM"];
                                    break;
                            }
                            // The new row is added only in this branch. In the merge branch, newRow
                            // is created but never added, so it is discarded.
                            dt.Rows.Add(newRow);
                        }
                        else
                        {
                            // For an existing patient, the count is assigned, not added. Two
                            // source rows with the same inpatient and batch leave the later NUM in
                            // place.
                            switch (dr["CONFIGBATCH"].ToString())
                            {
                                case "第一批":
                                    // drs[0] is a row inside dt, so writing to it changes the
                                    // table directly; no Add is needed here.
                                    drs[0]["Num1"] = dr["NUM"];
                                    break;
                                case "第二批":
                                    drs[0]["Num2"] = dr["NUM"];
                                    break;
                                case "第三批":
                                    drs[0]["Num3"] = dr["NUM"];
                                    break;
                                case "第四批":
                                    drs[0]["Num4"] = dr["NUM"];
                                    break;
                            }
                        }
                    }
                }
                // dt belongs to no other DataSet, so it can be added to returnDataSet.
                returnDataSet.Tables.Add(dt);
                return returnDataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // The connection is closed only after the table is fully built, because the DAO
                // read happens first and the rest works on the in-memory rows.
                data.Close();
            }

        }
    }
}
