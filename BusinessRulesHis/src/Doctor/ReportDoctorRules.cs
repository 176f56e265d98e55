/*
 * Exposes report queries as single calls. Each method gets a new IDataAccess from
 * DataAccessFactory, opens it, and builds a ReportDoctorDAO on it. It then forwards its arguments
 * unchanged and in the same order to the DAO method of the same name, and returns that method's
 * DataSet or int array. The class has no fields, so calls share no state and each runs on its own
 * connection, with no transaction spanning two calls. Errors raised inside the try are rethrown
 * wrapped, as LogonException in most methods and as plain Exception in the two
 * GetOperationDrawLeechdom overloads, and the connection is closed in finally either way.
 */
using System;
using System.Data;
using EntityDAO.His.Doctor;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Doctor
{
    /// <summary>
    /// Holds no instance state, so one instance can serve any number of calls in any order; every
    /// method follows the same create, open, query, close sequence and adds no filtering or
    /// conversion of its own.
    /// </summary>
    public class ReportDoctorRules
    {
        #region FindBillDrawPharmacy

        /// <summary>
        /// 调用Dao类报表方法（FindBillDrawPharmacy）
        /// </summary>
        public DataSet FindBillDrawPharmacy(string inOffice, string startTime, string endTime)
        {
            // The connection is created and opened before the try. If Open throws, the error
            // reaches the caller as raised rather than as LogonException, and the finally that
            // calls Close is never entered.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                // The DAO is built on the connection this method opened; this method, not its
                // caller, ends that connection in the finally below.
                ReportDoctorDAO dao = new ReportDoctorDAO(da);
                // The return value is computed before finally runs, so the caller receives the
                // DataSet only after Close; whatever the DAO returns must be usable without the
                // open connection.
                return dao.FindBillDrawPharmacy(inOffice, startTime, endTime);
            }
            catch (Exception ex)
            {
                // Any exception from the DAO becomes a LogonException with the same message and
                // the original as InnerException, so a caller that needs the underlying cause,
                // such as a database error, must read InnerException.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs on success and on failure alike; without this finally every failed
                // query would leave its connection open.
                da.Close();
            }
        }

        #endregion

        #region FindBillDrawLeechdom

        /// <summary>
        /// 调用Dao类报表方法（FindBillDrawLeechdom）
        /// </summary>
        public DataSet FindBillDrawLeechdom(string inOffice, string startTime, string endTime)
        {
            // Three-string overload. A call such as (office, start, end) lands here; adding a
            // pharmacy id as the second argument selects the four-string overload below instead,
            // because overloads are chosen by argument count.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                ReportDoctorDAO dao = new ReportDoctorDAO(da);
                // The time bounds stay strings; nothing in this layer parses or checks them, so
                // their accepted format is whatever the DAO expects.
                return dao.FindBillDrawLeechdom(inOffice, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 调用Dao类获取执行科室取药汇总数据
        /// </summary>
        /// <param name="inOfficeId">开单科室ID</param>
        /// <param name="pharmacyId">执行科室ID</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>执行科室取药汇总数据</returns>
        public DataSet FindBillDrawLeechdom(string inOfficeId, string pharmacyId, string startTime, string endTime)
        {
            // Four-string overload, reached when a pharmacy id is passed between the office id and
            // the time window.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                ReportDoctorDAO dao = new ReportDoctorDAO(da);
                // Order is inOfficeId then pharmacyId; both are strings, so swapping them still
                // compiles and queries the wrong pair of offices.
                return dao.FindBillDrawLeechdom(inOfficeId, pharmacyId, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 调用Dao类获取执行科室取药数据
        /// </summary>
        /// <param name="inOfficeId">开单科室ID</param>
        /// <param name="pharmacyId">执行科室ID</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>执行科室取药数据</returns>
        public DataSet FindBillDrawLeechdom(string inOfficeId, string pharmacyId, string startTime, string endTime, string leechdomType, string applyID)
        {
            // Six strings select this overload, for example (office, pharmacy, start, end,
            // leechdomType, applyID).
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                ReportDoctorDAO dao = new ReportDoctorDAO(da);
                // GetBillDrawLeechdom further down takes the same six parameters in the same order
                // but calls a different DAO method, so the two names are not interchangeable even
                // though either call compiles.
                return dao.FindBillDrawLeechdom(inOfficeId, pharmacyId, startTime, endTime, leechdomType, applyID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 调用Dao类获取执行科室取药数据
        /// </summary>
        /// <param name="inOffice">开单科室ID</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>执行科室取药数据</returns>
        public DataSet FindBillDrawLeechdom(string inOffice, string startTime, string endTime, string leechdomType, string applyID)
        {
            // This five-string overload has no pharmacy id: its second argument is startTime.
            // GetBillDrawLeechdom is the five-string method whose second argument is a pharmacy
            // id, so a call written for one and sent to the other still compiles but shifts every
            // argument's meaning.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                ReportDoctorDAO dao = new ReportDoctorDAO(da);
                // leechdomType and applyID are forwarded untouched; an empty or null value is
                // passed on as is, and what it matches is decided by the DAO.
                return dao.FindBillDrawLeechdom(inOffice, startTime, endTime, leechdomType, applyID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region FindBillLong

        /// <summary>
        /// 调用Dao类报表方法
        /// </summary>
        public DataSet FindBillLongTreatByinOffice(string inOffice, string startTime, string endTime, bool isOther)
        {
            // Office-keyed half of the FindBillLong pair; the isOther flag is forwarded as given,
            // and this layer attaches no rule to either value.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                ReportDoctorDAO dao = new ReportDoctorDAO(da);
                // Any bool reaches the DAO unchanged; true and false take the same path here.
                return dao.FindBillLongTreatByinOffice(inOffice, startTime, endTime, isOther);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
        /// <summary>
        /// 调用Dao类报表方法
        /// </summary>
        public DataSet FindBillLongTreatByinHosid(string inHosid, string startTime, string endTime, bool isOther)
        {
            // Same time window and isOther flag as the method above, keyed by inHosid instead of
            // inOffice; the two differ only in the DAO method they call.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                ReportDoctorDAO dao = new ReportDoctorDAO(da);
                // Because each call opens its own connection, running the office and inHosid
                // reports one after the other gives two separate reads with no shared snapshot.
                return dao.FindBillLongTreatByinHosid(inHosid, startTime, endTime, isOther);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region FindBillTemp

        /// <summary>
        /// 调用Dao类报表方法
        /// </summary>
        public DataSet FindBillTempTreatByinHosid(string inHosid, string startTime, string endTime, bool isOther)
        {
            // Temp counterpart of the FindBillLong pair, with the same four arguments in the same
            // order.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                ReportDoctorDAO dao = new ReportDoctorDAO(da);
                // If the DAO throws, the finally below still closes the connection before the
                // LogonException leaves this method.
                return dao.FindBillTempTreatByinHosid(inHosid, startTime, endTime, isOther);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
        /// <summary>
        /// 调用Dao类报表方法
        /// </summary>
        public DataSet FindBillTempTreatByinOffice(string inOffice, string startTime, string endTime, bool isOther)
        {
            // Office-keyed Temp query; like its Long counterpart it reads on a connection of its
            // own, independent of any other call.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                ReportDoctorDAO dao = new ReportDoctorDAO(da);
                // The returned DataSet is handed back without copying or filtering.
                return dao.FindBillTempTreatByinOffice(inOffice, startTime, endTime, isOther);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region FindBillLongChineseMedByinOffice / FindBillLongChineseMedByinHosid / FindBillTempChineseMedByinOffice / FindBillTempChineseMedByinHosid

        /// <summary>
        /// 调用Dao类报表方法
        /// </summary>
        public DataSet FindBillLongChineseMedByinOffice(string inOffice, string startTime, string endTime)
        {
            // The braces that follow form a plain block, not a using statement; releasing the
            // connection still depends only on the Close in finally.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            {
                da.Open();
                try
                {
                    ReportDoctorDAO dao = new ReportDoctorDAO(da);
                    // No isOther flag here, unlike the FindBillLong and FindBillTemp methods; only
                    // the office and the time window are passed.
                    return dao.FindBillLongChineseMedByinOffice(inOffice, startTime, endTime);
                }
                catch (Exception ex)
                {
                    throw new LogonException(ex.Message, ex);
                }
                finally
                {
                    da.Close();
                }
            }
        }
        /// <summary>
        /// 调用Dao类报表方法
        /// </summary>
        public DataSet FindBillLongChineseMedByinHosid(string inHosid, string startTime, string endTime)
        {
            // inHosid-keyed variant of the method above; the same three-argument shape with a
            // different key and DAO method.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                ReportDoctorDAO dao = new ReportDoctorDAO(da);
                return dao.FindBillLongChineseMedByinHosid(inHosid, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

		/// <summary>
		/// 调用Dao类报表方法
		/// </summary>
		public DataSet FindBillTempChineseMedByinOffice(string inOffice, string startTime, string endTime)
		{
			// Temp, office-keyed member of this group of four; the four differ only in the DAO
			// method called.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				return dao.FindBillTempChineseMedByinOffice(inOffice, startTime, endTime);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}

		}
		/// <summary>
		/// 调用Dao类报表方法
		/// </summary>
		public DataSet FindBillTempChineseMedByinHosid(string inHosid, string startTime, string endTime)
		{
			// Temp, inHosid-keyed member of the group, taking the same three strings as the
			// others.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				return dao.FindBillTempChineseMedByinHosid(inHosid, startTime, endTime);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}

		}
		#endregion

		#region
		/// <summary>
		/// 调用Dao类报表方法（药品通知，未签字做报表）
		/// </summary>
		public DataSet FindBillLongInDoctor(string inHosid)
		{
			// One-argument overload: only inHosid, with no time window or range of order numbers;
			// which rows come back is decided entirely by the DAO.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				return dao.FindBillLongInDoctor(inHosid);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}
		/// <summary>
		/// 调用Dao类报表方法（药品通知，未签字做报表）
		/// </summary>
		public DataSet FindBillLongInDoctor(string inHosid, int parentNoStart, int childNoStart, int parentNoEnd, int childNoEnd)
		{
			// Range overload, chosen when four ints follow inHosid.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
                // The ints go in the order parentNoStart, childNoStart, parentNoEnd, childNoEnd,
                // both start values before both end values. For example (id, 3, 1, 5, 2) means
                // start 3/1 and end 5/2; writing them as parent pairs (3, 5, 1, 2) compiles and
                // asks for a different range.
                return dao.FindBillLongInDoctor(inHosid, parentNoStart, childNoStart, parentNoEnd, childNoEnd);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}

		/// <summary>
		/// 调用Dao类报表方法（药品通知，未签字做报表)（不包含中药）
		/// </summary>
		public DataSet FindBillLongInDoctorNoCh(string inHosid, int parentNoStart, int childNoStart, int parentNoEnd, int childNoEnd)
		{
			// Takes exactly the same five arguments in the same order as the overload above and
			// differs only in the DAO method it calls.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				return dao.FindBillLongInDoctorNoCh(inHosid, parentNoStart, childNoStart, parentNoEnd, childNoEnd);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}

		/// <summary>
		/// 调用Dao类报表方法（药品通知没签字医嘱起止）
		/// </summary>
		public int[] FindLongInDoctor(string inHosid)
		{
			// Returns an int array rather than a DataSet.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				// The array is passed back as the DAO returns it, including null; this layer
				// checks neither its length nor its contents, so any indexing into it is the
				// caller's concern.
				return dao.FindLongInDoctor(inHosid);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}
		#endregion

		#region

		/// <summary>
		/// 调用Dao类报表方法（出院带药通知单报表）
		/// </summary>
		public DataSet FindBillLongOutDoctor(string inHosid)
		{
			// One-argument form of FindBillLongOutDoctor; the overloads further down add
			// inhostimes, isDoctor or a range of order numbers.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				return dao.FindBillLongOutDoctor(inHosid);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}

		}

        /// <summary>
        /// 调用Dao类报表方法（出院带药通知单报表）
        /// </summary>
        public DataSet FindBillLongOutDoctor(string inHosid, int inhostimes)
        {
            // A second argument of type int selects this overload over the one-argument form.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                ReportDoctorDAO dao = new ReportDoctorDAO(da);
                // inhostimes is forwarded as given; zero or a negative value is not rejected here.
                return dao.FindBillLongOutDoctor(inHosid, inhostimes);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }

        }

		/// <summary>
		/// 调用Dao类报表方法
		/// </summary>
		public DataSet FindBillLongInDoctor(string inHosid, string isDoctor)
		{
			// Second FindBillLongInDoctor overload with two strings; isDoctor is a string, not a
			// bool, and its accepted values are not checked here.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				// A call with (inHosid, isDoctor) binds here, while (inHosid) alone binds to the
				// one-argument overload above.
				return dao.FindBillLongInDoctor(inHosid, isDoctor);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}

		}

		/// <summary>
		/// 调用Dao类报表方法（药品通知签字，未复核做报表）
		/// </summary>
		public DataSet FindBillTempInDoctor(string inHosid, string isDoctor)
		{
			// Temp counterpart of FindBillLongInDoctor(inHosid, isDoctor), taking the same two
			// strings.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				// isDoctor goes straight to the DAO; null or empty is passed on unchanged.
				return dao.FindBillTempInDoctor(inHosid, isDoctor);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}

		}

		/// <summary>
		/// 调用Dao类报表方法（出院带药通知单报表）
		/// </summary>
		public DataSet FindBillLongOutDoctor(string inHosid, int parentNoStart, int childNoStart, int parentNoEnd, int childNoEnd)
		{
			// Range form of FindBillLongOutDoctor; the four ints follow the same start-before-end
			// order as FindBillLongInDoctor's range overload.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
                // Swapping childNoStart and parentNoEnd compiles, since all four are ints, but
                // changes the requested range.
                return dao.FindBillLongOutDoctor(inHosid, parentNoStart, childNoStart, parentNoEnd, childNoEnd);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}

		}

		/// <summary>
		/// 调用Dao类报表方法（出院带药通知单报表)（不包含中药）
		/// </summary>
		public DataSet FindBillLongOutDoctorNoCh(string inHosid, int parentNoStart, int childNoStart, int parentNoEnd, int childNoEnd)
		{
			// Same five arguments as the overload above, sent to a differently named DAO method.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				return dao.FindBillLongOutDoctorNoCh(inHosid, parentNoStart, childNoStart, parentNoEnd, childNoEnd);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}

		/// <summary>
		/// 调用Dao类报表方法（出院带药没有签字医嘱起止）
		/// </summary>
		public int[] FindLongOutDoctor(string inHosid)
		{
			// Like FindLongInDoctor, this returns the DAO's int array untouched, null included.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				// Each call opens and closes its own connection, so fetching this array and then
				// running a range query uses two connections.
				return dao.FindLongOutDoctor(inHosid);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}

		#endregion

		#region
		/// <summary>
		/// 调用Dao类报表方法（药品通知，未签字做报表）
		/// </summary>
		public DataSet FindBillTempInDoctor(string inHosid)
		{
			// One-argument Temp form, keyed only by inHosid.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				// No time window or range is given, so the DAO alone decides the scope of the
				// result.
				return dao.FindBillTempInDoctor(inHosid);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}

		}
		/// <summary>
		/// 调用Dao类报表方法（药品通知，未签字做报表,并未复核的护士签字）
		/// </summary>
		public DataSet FindBillTempInDoctor(string inHosid, int parentNoStart, int childNoStart, int parentNoEnd, int childNoEnd)
		{
			// Range overload of FindBillTempInDoctor, selected when four ints follow inHosid.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				// Order of the ints is parentNoStart, childNoStart, parentNoEnd, childNoEnd, as in
				// the other range overloads.
				return dao.FindBillTempInDoctor(inHosid, parentNoStart, childNoStart, parentNoEnd, childNoEnd);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}

		/// <summary>
		/// 调用Dao类报表方法（药品通知签字，未复做报表，并未复核的护士签字),中药除外
		/// </summary>
		public DataSet FindBillTempInDoctorNoCh(string inHosid, int parentNoStart, int childNoStart, int parentNoEnd, int childNoEnd)
		{
			// Takes the same five arguments as the overload above; only the DAO method differs.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				return dao.FindBillTempInDoctorNoCh(inHosid, parentNoStart, childNoStart, parentNoEnd, childNoEnd);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}

		/// <summary>
		/// 调用Dao类报表方法（药品通知签字，未复做报表，并未复核的护士签字)没有药嘱时
		/// </summary>
		public int[] FindTempInDoctor(string inHosid)
		{
			// int[] companion of the Temp methods, with no transformation of the DAO's result
			// here.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				// Any exception from the DAO, including one raised while building the array,
				// becomes a LogonException.
				return dao.FindTempInDoctor(inHosid);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}
		#endregion

		#region 

		/// <summary>
		/// 调用Dao类报表方法（出院带药通知单报表）
		/// </summary>
		public DataSet FindBillTempOutDoctor(string inHosid)
		{
			// One-argument form of FindBillTempOutDoctor; three more overloads follow, told apart
			// by argument count and types.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				return dao.FindBillTempOutDoctor(inHosid);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}

		}

		/// <summary>
		/// 调用Dao类报表方法（出院带药通知单报表）
		/// </summary>
		public DataSet FindBillTempOutDoctor(string inHosid, int inhostimes)
		{
			// Chosen for (string, int); adding a string third argument selects the isDoctor
			// overload instead.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				return dao.FindBillTempOutDoctor(inHosid, inhostimes);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}

		}

		/// <summary>
		/// 调用Dao类报表方法（出院带药通知单报表）
		/// </summary>
		public DataSet FindBillTempOutDoctor(string inHosid, int parentNoStart, int childNoStart, int parentNoEnd, int childNoEnd)
		{
			// Chosen for (string, int, int, int, int); the four ints are start parent, start
			// child, end parent, end child.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				return dao.FindBillTempOutDoctor(inHosid, parentNoStart, childNoStart, parentNoEnd, childNoEnd);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}

		}

		/// <summary>
		/// 调用Dao类报表方法（出院带药通知单报表）
		/// </summary>
		public DataSet FindBillTempOutDoctor(string inHosid, int inhostimes, string isDoctor)
		{
			// Three-argument overload with inhostimes as int and isDoctor as string; exchanging
			// them does not compile, which guards their order.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				return dao.FindBillTempOutDoctor(inHosid, inhostimes, isDoctor);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}

		}

		/// <summary>
		/// 调用Dao类报表方法（出院带药通知单报表）
		/// </summary>
		public DataSet FindBillLongOutDoctor(string inHosid, int inhostimes, string isDoctor)
		{
			// Long counterpart of the overload above, reached by the same (string, int, string)
			// argument shape.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				// Sits among the Temp methods but calls the Long DAO method; only its name sets
				// which report it reads.
				return dao.FindBillLongOutDoctor(inHosid, inhostimes, isDoctor);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}

		}

		/// <summary>
		/// 调用Dao类报表方法（出院带药通知单报表）
		/// </summary>
		public DataSet FindBillTempOutDoctorNoCh(string inHosid, int parentNoStart, int childNoStart, int parentNoEnd, int childNoEnd)
		{
			// Same five arguments as the range form of FindBillTempOutDoctor, sent to a
			// differently named DAO method.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				return dao.FindBillTempOutDoctorNoCh(inHosid, parentNoStart, childNoStart, parentNoEnd, childNoEnd);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}

		/// <summary>
		/// 调用Dao类报表方法（出院带药通知单报表）
		/// </summary>
		public int[] FindTempOutDoctor(string inHosid)
		{
			// Returns the DAO's int array unchanged; callers should expect null or any length,
			// since nothing here constrains it.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				return dao.FindTempOutDoctor(inHosid);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}

		#endregion

		#region
		/// <summary>
		/// Keyed only by inHosid; the query runs on a connection of its own and the DataSet is
		/// returned after that connection is closed.
		/// </summary>
		public DataSet FindDoctorForERP(string inHosid)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				return dao.FindDoctorForERP(inHosid);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}
		#endregion

		#region  住院长期用药医嘱注射单报表
		/// <summary>
		/// 住院长期医嘱数据库连接
		/// </summary>
		public DataSet FindInHosLongTermMedOrdInfo(string inHosOfficeId, string startTime, string endTime)
		{
			// Takes the office id and a string time window; the window is neither parsed nor
			// ordered here, so a start later than the end reaches the DAO as is.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				return dao.FindInHosLongTermMedOrdInfo(inHosOfficeId, startTime, endTime);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}
		#endregion

		#region  住院临时用药医嘱注射单报表
		/// <summary>
		/// 住院临时医嘱数据库
		/// </summary>
		public DataSet FindInHosTempMedOrdInfo(string inHosOfficeId, string startTime, string endTime)
		{
			// Same three strings as the method above, in the same order, sent to the Temp DAO
			// method.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				return dao.FindInHosTempMedOrdInfo(inHosOfficeId, startTime, endTime);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}
		#endregion

		#region  住院长期用药医嘱通知单报表
		/// <summary>
		/// 住院长期医嘱数据库连接
		/// </summary>
		public DataSet FindOutHosLongTermMedOrdInfo(string inHosOfficeId, string startTime, string endTime)
		{
			// Same arguments and order as FindInHosLongTermMedOrdInfo; only the DAO method called
			// differs.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				return dao.FindOutHosLongTermMedOrdInfo(inHosOfficeId, startTime, endTime);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}
		#endregion

		#region  住院临时用药医嘱通知单报表

		/// <summary>
		/// 住院临时医嘱数据库
		/// </summary>
		public DataSet FindOutHosTempMedOrdInfo(string inHosOfficeId, string startTime, string endTime)
		{
			// Temp counterpart of the method above, with the same argument order.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				return dao.FindOutHosTempMedOrdInfo(inHosOfficeId, startTime, endTime);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}
		#endregion

        #region 执行科室取药汇总表
        /// <summary>
        /// 调用Dao类报表方法
        /// </summary>
        public DataSet GetBillDrawLeechdom(string inOfficeId, string pharmacyId, string startTime, string endTime, string leechdomType, string applyID)
        {
            // Same six strings and order as the six-string FindBillDrawLeechdom overload, but a
            // different DAO method.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                ReportDoctorDAO dao = new ReportDoctorDAO(da);
                return dao.GetBillDrawLeechdom(inOfficeId, pharmacyId, startTime, endTime, leechdomType, applyID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 执行科室取药汇总（急诊处方）
        /// </summary>
        public DataSet GetBillDrawLeechdom(string inOfficeId, string pharmacyId, string startTime, string endTime, string sign)
        {
            // Five-string overload whose second argument is a pharmacy id and whose last is sign,
            // unlike the five-string FindBillDrawLeechdom whose second argument is startTime.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                ReportDoctorDAO dao = new ReportDoctorDAO(da);
                return dao.GetBillDrawLeechdom(inOfficeId, pharmacyId, startTime, endTime, sign);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region 取药执行科室报表
        /// <summary>
        /// 手术、输液室、注射室报表药品通知单
        /// </summary>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="inOfficeId">开单科室ID</param>
        /// <param name="startTime">开始时间</param> 
        /// <param name="endTime">结束时间</param> 
        public DataSet GetOperationDrawLeechdom(string pharmacyId, string inOfficeId, string startTime, string endTime)
        {
            // Argument order here is pharmacyId first, then inOfficeId, the reverse of the
            // FindBillDrawLeechdom methods; both are strings, so a reversed call compiles and
            // queries the wrong pair.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();

            try
            {
                ReportDoctorDAO dao = new ReportDoctorDAO(da);
                return dao.GetOperationDrawLeechdom(pharmacyId, inOfficeId, startTime, endTime);
            }
            catch (Exception ex)
            {

                // This catch throws a plain Exception, not LogonException, so a caller that
                // catches only LogonException will not catch failures from either
                // GetOperationDrawLeechdom overload.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 根据申请单Id查询申请单药品信息（给手术编码申请单使用）
        /// </summary>
        public DataSet GetOperationDrawLeechdom(string pharmacyId, string applyId)
        {
            // Two-string overload: pharmacy id and applyId, with no office or time window.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();

            try
            {
                ReportDoctorDAO dao = new ReportDoctorDAO(da);
                return dao.GetOperationDrawLeechdom(pharmacyId,applyId);
            }
            catch (Exception ex)
            {

                // Same plain Exception wrapping as the overload above, with the original kept as
                // InnerException.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        #endregion

        /// <summary>
        /// Six strings in the same order as GetBillDrawLeechdom and the six-string
        /// FindBillDrawLeechdom, so all three accept the same call shape; the method name alone
        /// picks the DAO query.
        /// </summary>
        public DataSet FindBingQuApplyLeechdomReprint(string inOfficeId, string pharmacyId, string startTime, string endTime, string leechdomType, string applyID)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                ReportDoctorDAO dao = new ReportDoctorDAO(da);
                return dao.FindBingQuApplyLeechdomReprint(inOfficeId, pharmacyId, startTime, endTime, leechdomType, applyID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }


        /// <summary>
        /// sign and floorNum are strings forwarded without checks; an empty floorNum reaches the
        /// DAO as an empty string.
        /// </summary>
        public DataSet FindBingQuApplyLeechdom(string inOfficeId, string pharmacyId, string startTime, string endTime, string sign, string floorNum)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                ReportDoctorDAO dao = new ReportDoctorDAO(da);
                return dao.FindBingQuApplyLeechdom(inOfficeId, pharmacyId, startTime, endTime, sign, floorNum);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// officeType and isJmd are ints, while execType and leechdomConfig are strings, so the
        /// compiler rejects swaps across those types but not between officeId and pharmacyId.
        /// </summary>
        public DataSet FindKfAndNotKfLeechdomApplyInfo(string officeId, string pharmacyId, string startTime, string endTime, int officeType, string execType, int isJmd, string leechdomConfig)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                ReportDoctorDAO dao = new ReportDoctorDAO(da);
                return dao.FindKfAndNotKfLeechdomApplyInfo(officeId, pharmacyId, startTime, endTime, officeType, execType, isJmd, leechdomConfig);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }

        }

        /// <summary>
        /// 住院药嘱摆药单
        /// </summary>
        public DataSet FindLongTermOrTempMedOrdLeechdomApplyInfo(string inOfficeId, string pharmacyId, string startTime, string endTime, string sign, int officeType, string leechdomConfig)
        {
            // Seven arguments: four strings, then sign, then officeType as int, then
            // leechdomConfig; all are forwarded positionally to the DAO.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                ReportDoctorDAO dao = new ReportDoctorDAO(da);
                return dao.FindLongTermOrTempMedOrdLeechdomApplyInfo(inOfficeId, pharmacyId, startTime, endTime, sign, officeType, leechdomConfig);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }

        }

        /// <summary>
        /// Unlike most methods here, the window arrives as DateTime values, so parsing is done by
        /// the caller; statetime is the start and endtime the end, passed in that order.
        /// </summary>
        public DataSet FindCurebilling(string Officeid, string inhosid, DateTime statetime, DateTime endtime, string type, string Model, string exectype)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                ReportDoctorDAO dao = new ReportDoctorDAO(da);
                return dao.FindCurebilling(Officeid, inhosid, statetime, endtime, type, Model, exectype);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// Nine-argument overload; FindApplyLeechdomInfo further down adds a trailing int
        /// leaveHosLeechdom, and a call with that tenth int binds there instead.
        /// </summary>
        public DataSet FindApplyLeechdomInfo(string officeId, string pharmacyId, string startTime, string endTime, int officeType ,string execType, int isJmd ,int sendLeeMark,string leechdomSource)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                ReportDoctorDAO dao = new ReportDoctorDAO(da);
                return dao.FindApplyLeechdomInfo(officeId,pharmacyId,startTime, endTime, officeType, execType, isJmd, sendLeeMark, leechdomSource);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }

        }
        /// <summary>
        /// Same nine parameters in the same order as FindApplyLeechdomInfo, so one set of arguments
        /// can feed both calls, each on its own connection.
        /// </summary>
        public DataSet FindApplyPatientInfo(string officeId, string pharmacyId, string startTime, string endTime, int officeType, string execType, int isJmd, int sendLeeMark, string leechdomSource)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                ReportDoctorDAO dao = new ReportDoctorDAO(da);
                return dao.FindApplyPatientInfo(officeId, pharmacyId, startTime, endTime, officeType, execType, isJmd, sendLeeMark, leechdomSource);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }

        }

        /// <summary>
        /// 调用Dao类报表方法
        /// </summary>
        public DataSet FindCurebilling(string Officeid, string inhosid, string type, string Model, string exectype)
        {
            // Five-string overload of FindCurebilling with no DateTime window; a call such as
            // (office, hosid, type, model, exec) binds here, while inserting two DateTime values
            // after hosid selects the overload above.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                ReportDoctorDAO dao = new ReportDoctorDAO(da);
                return dao.FindCurebilling(Officeid, inhosid, type, Model, exectype);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 调用Dao类报表方法
        /// </summary>
        public DataSet FindCurebillingTemp(string Officeid, string inhosid, DateTime statetime, DateTime endtime, string type, string Model, string exectype)
        {
            // Same seven arguments as the DateTime overload of FindCurebilling, sent to its Temp
            // DAO method.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                ReportDoctorDAO dao = new ReportDoctorDAO(da);
                return dao.FindCurebillingTemp(Officeid, inhosid, statetime, endtime, type, Model, exectype);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
        /// <summary>
        /// 调用Dao类报表方法（LeechdomForm窗体）
        /// </summary>
        public DataSet FindAllDL(string tox)
        {
            // Single-string query; tox is forwarded as given, including null or empty.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                ReportDoctorDAO dao = new ReportDoctorDAO(da);
                return dao.FindAllDL(tox);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

		#region 根据处方号   查询处方信息 btn_AllCfStateToDL_Click调用
		/// <summary>
		/// 调用Dao类报表方法（根据处方号   查询处方信息）
		/// </summary>
		public DataSet FindLeechdomNo(string leechdomNo)
		{
			// Looks up by one number string, which reaches the DAO unchanged.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				return dao.FindLeechdomNo(leechdomNo);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}
		#endregion


		#region 查询数据
		/// <summary>
		/// 住院长期用药医嘱注射单报表
		/// </summary>
		public DataSet FindLongData(string officeid, string inhosid, DateTime starttime, DateTime endtime, string exectype)
		{
			// DateTime window like FindCurebilling; officeid and inhosid come before the window
			// and exectype after it.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				return dao.FindLongData(officeid, inhosid, starttime, endtime, exectype);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}

		/// <summary>
		/// 调用Dao类报表方法（住院临时用药医嘱注射单报表）
		/// </summary>
		public DataSet FindTempData(string officeid, string inhosid, DateTime starttime, DateTime endtime, string exectype)
		{
			// Same five arguments and order as FindLongData, sent to the Temp DAO method.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				return dao.FindTempData(officeid, inhosid, starttime, endtime, exectype);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}
		#endregion

        #region 药品已取明细表
        /// <summary>
        /// 药品已取明细
        /// </summary>
        public DataSet FindBillDrawLeechdomDetailInfo(string inOfficeId, string pharmacyId, string startTime, string endTime, string LeechdomSign,string DoctorAdviceSign,int officeType)
		{
			// Seven arguments ending with officeType as int; LeechdomSign and DoctorAdviceSign are
			// strings passed through unchecked.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				return dao.FindBillDrawLeechdomDetailInfo(inOfficeId, pharmacyId, startTime, endTime, LeechdomSign, DoctorAdviceSign, officeType);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
        }
        #endregion

       
		/// <summary>
		/// Ten-argument overload of FindApplyLeechdomInfo; the extra trailing int leaveHosLeechdom
		/// is what selects this overload and its matching DAO overload.
		/// </summary>
		public DataSet FindApplyLeechdomInfo(string officeId, string pharmacyId, string startTime, string endTime, int officeType, string execType, int isJmd, int sendLeeMark, string leechdomSource,int leaveHosLeechdom)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				return dao.FindApplyLeechdomInfo(officeId, pharmacyId, startTime, endTime, officeType, execType, isJmd, sendLeeMark, leechdomSource, leaveHosLeechdom);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}

		/// <summary>
		/// applyId comes first, followed by state as int; the argument mix of int and string
		/// positions means most type swaps fail to compile, while leechSourceType, leechdomConfig
		/// and LeechdomSign can still be swapped silently.
		/// </summary>
		public DataSet FindNotSendLeechdomInfo( string applyId, int state, string leechSourceType, string leechdomConfig,int leaveHosLeechdom,string LeechdomSign)
		{ 
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				ReportDoctorDAO dao = new ReportDoctorDAO(da);
				return dao.FindNotSendLeechdomInfo(applyId, state, leechSourceType, leechdomConfig,leaveHosLeechdom,LeechdomSign);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}
    }
}
