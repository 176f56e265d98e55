/*
 * Exposes the in-hospital charge ledger operations of InHosChargeDetailRules to remote callers by
 * pure delegation. Each public method creates its own InHosChargeDetailRules, forwards its
 * arguments unchanged, and hands back the result, so the facade keeps no state between calls and
 * needs no call order of its own. DataSet results, apart from the one from insertEntity, have
 * RemotingFormat switched to Binary before they are returned, so they serialize in binary rather
 * than XML form when they cross the remoting boundary. Any exception from the rules layer or from
 * that format step is rethrown as Sylatro.ExceptionManagement.LogonException, with the original
 * message and the original exception as inner. The one exception to this is
 * UpdateEscapechargemark, which throws a plain Exception.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.Inpatient;

namespace BusinessFacade.His.Inpatient
{
	/// <summary>
	/// Deriving from MarshalByRefObject means a remote client holds a proxy, and every call runs in
	/// the process that hosts the object. Arguments and results such as DataSet are serialized
	/// across the boundary, while the facade object itself is never copied to the client.
	/// </summary>
	public class InHosChargeDetailFacade:System.MarshalByRefObject 
	{
    	/// <summary>
    	/// Nothing is initialized here and the class declares no fields. Because each method builds
    	/// its own rules object, concurrent calls on one shared remote instance do not share a
    	/// rules object through this class.
    	/// </summary>
    	public InHosChargeDetailFacade()
		{
		}

        /// <summary>
        /// ecipeMedicineData is passed by ref, so the rules layer can put a different DataSet into
        /// the caller's variable, and over remoting the ref value is marshaled back on return. The
        /// returned DataSet keeps whatever RemotingFormat the rules layer gave it, because this
        /// method does not switch it to Binary as the query methods below do.
        /// </summary>
        public DataSet insertEntity(DataSet detailAccountData, ref DataSet ecipeMedicineData)
        {
            try
            {
                // The rules object is created inside the try, so a failure in its constructor is
                // wrapped like any other failure of this call.
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                return _businessRules.insertEntity(detailAccountData, ref ecipeMedicineData);
            }
            catch (Exception ex)
            {
                // The wrapper keeps ex as InnerException, so the original type and stack trace can
                // still be reached. A client that catches LogonException therefore catches every
                // failure of this method, whatever its origin.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary> 
		/// 修改药库药房价格未变化（普通） 
		/// </summary> 
		/// <param name="entityData">数据集</param> 
		public void updateEntity(DataSet entityData)
		{
			// The DataSet is handed over as given. The facade neither inspects its rows nor
			// changes their RowState, so any choice of which rows get written is made in the rules
			// layer's updateEntity.
			try
			{
				InHosChargeDetailRules _businessRules=new InHosChargeDetailRules();
				_businessRules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// This has the same forwarding shape as updateEntity but calls the rules layer's
        /// updateMedicareInfo. Nothing is returned, so the only sign of success is that no
        /// exception is raised.
        /// </summary>
        public void updateMedicareInfo(DataSet entityData)
        {
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                _businessRules.updateMedicareInfo(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
		
			
		/// <summary> 
		/// 删除数据 
		/// </summary> 
		/// <param name="entityData">数据集</param> 
		public void deleteEntity(DataSet entityData)
		{

			// The facade does no null or empty check, so a null or row-less DataSet reaches the
			// rules layer unchanged. Any error raised there comes back wrapped.
			try
			{
				InHosChargeDetailRules _businessRules=new InHosChargeDetailRules();
				_businessRules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// C# resolves overloads at compile time, and this overload is chosen whenever the
		/// argument's static type is not ArrayList. For example, an ArrayList held in a variable
		/// typed object binds here, not to the ArrayList overload below.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				InHosChargeDetailRules _businessRules=new InHosChargeDetailRules();
				DataSet _data=_businessRules.FindByPrimaryKey(strKeyValue);
                // If the rules layer returns null, this assignment throws NullReferenceException,
                // and the catch turns it into LogonException. Methods that set RemotingFormat this
                // way therefore never hand null back to their caller.
                _data.RemotingFormat = SerializationFormat.Binary;
				return _data;
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
			}
		}
        /// <summary>
        /// 查询多个的时候
        /// </summary>
        /// <param name="KeyValue">主键值，并的时候则有多个</param>
        /// <returns>多行的数据集</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // The whole key list goes to the rules layer in one call and one DataSet comes back,
            // rather than one query per key. An empty list is forwarded as it is.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.FindByPrimaryKey(KeyValue);
                // A multi-key result can hold many rows, and the Binary setting keeps the
                // serialized payload smaller than the default XML format when it is sent to a
                // remote client.
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        
		
		/// <summary> 
		/// 修改多行数据 
		/// </summary> 
		/// <param name="entityData">数据集</param> 
		public void _updateEntity(DataSet entityData)
		{
			// This differs from updateEntity only by its leading underscore, and each forwards to
			// the rules method of the same name. Because the signatures match, swapping the two at
			// a call site compiles and silently changes which rules routine runs.
			try
			{
				InHosChargeDetailRules _businessRules=new InHosChargeDetailRules();
				_businessRules._updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// The string is returned as the rules layer produced it. No format step applies here, and
        /// a null result passes straight through to the caller, because nothing dereferences it.
        /// </summary>
        public string GetMaxTemporaryBillID(string InHosID)
        {
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                return _businessRules.GetMaxTemporaryBillID( InHosID );
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
		
		}
       /// <summary>
       /// 查询
       /// </summary>
       /// <param name="InHosID">病人住院号</param>
       /// <param name="currentInHosMark">当前批次</param>
       /// <returns>返回DataSet</returns>
        public DataSet FindInHosChargeDataAll(string InHosID, int currentInHosMark)
        {
            // InHosID and currentInHosMark are not validated here, so an empty ID or any int mark,
            // including zero or a negative value, reaches the rules query unchanged.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.FindInHosChargeDataAll(InHosID,currentInHosMark);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 插入基本药品医嘱转出院
        /// </summary>
        public void InsertHang(DataSet detailAccountData, DataSet ecipeMedicineData)
        {
            // Unlike insertEntity, both DataSets are passed by value and nothing is returned. A
            // remote caller's copies are therefore not updated with any changes the rules layer
            // makes to them; only an in-process caller would see such changes in its own objects.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                _businessRules.InsertHang(detailAccountData, ecipeMedicineData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// For a remote caller the result is always a freshly deserialized copy. Whatever the rules
        /// layer fills in can only be seen through the return value, not through the
        /// detailAccountData the caller passed.
        /// </summary>
        public DataSet SetFullChargeLedgerData(DataSet detailAccountData)
        {
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.SetFullChargeLedgerData(detailAccountData);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 取(生成)病人 临时账本发票ID
        /// </summary>
        /// <param name="detailAccountData">临时账本集</param>
        public DataSet BuildInvoice(DataSet detailAccountData)
        {
            // detailAccountData travels one way to a remote host, so anything the rules layer
            // assigns during the call reaches the client only inside the returned DataSet.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.BuildInvoice(detailAccountData);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 查询时间段，出收费员，未月结的信息
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>信息</returns>
        public DataSet FindOperatorID(DateTime startTime, DateTime endTime)
        {
            // startTime and endTime are forwarded without an ordering check, so a range whose end
            // comes before its start still reaches the rules layer as given.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.FindOperatorID(startTime,endTime);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按时间 统计该时间段内所有患者所有分批次的总费用
        /// </summary>
        public DataSet FindOperatorIDBytime(DateTime startTime, DateTime endTime)
        {
            // This takes the same range parameters as FindOperatorID but calls a different rules
            // query. The facade adds no boundary handling of its own, so whether the ends of the
            // range are inclusive is settled in the rules layer.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.FindOperatorIDBytime(startTime, endTime);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 计算床位费
        /// </summary>
        /// <param name="InHosID">患者住院号</param>
        /// <param name="ItemID">床位费项目代码</param>
        /// <param name="dt">到达日期</param>
        /// <returns>床位费合计</returns>
        public decimal RollFeeMoney(string InHosID, string ItemID, DateTime dt)
        {
            // The decimal total is returned directly, and no format step applies because no
            // DataSet is involved. InHosID, ItemID and dt go to the rules layer untouched.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                return _businessRules.RollFeeMoney(InHosID, ItemID, dt);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// This returns double while RollFeeMoney returns decimal. C# has no implicit conversion
        /// between the two types, so a caller that adds the two results must cast one of them
        /// explicitly.
        /// </summary>
        public double CalcChargeByTime(string InHosID, DateTime endTime)
        {
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                return _businessRules.CalcChargeByTime(InHosID, endTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// The int comes back exactly as the rules layer returns it. The facade gives no meaning to
        /// particular values and does not treat zero or negative results as errors.
        /// </summary>
        public int AccountRollFee(string InHosID, int CurrentInHosMark)
        {
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                return _businessRules.AccountRollFee(InHosID, CurrentInHosMark);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            
        }
        /// <summary>
        /// 根据处方ID查询药品信息，并把新方式返回的信息转化为原方式返回的信息
        /// </summary>
        /// <param name="ecipeNum">处方流水号</param>
        /// <returns>药品信息DataSet</returns>
        public DataSet GetNotChargeEcipeInfo(string ecipeNum)
        {
            // ecipeNum is forwarded as text, and null or empty values are not filtered out here.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.GetNotChargeEcipeInfo(ecipeNum);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
           
        }

        /// <summary>
        /// 查询用户交款额
        /// </summary>
        /// <param name="UsersName">用户名</param>
        /// <returns>交款额</returns>
        public decimal GetUserPledgeMoney(string UsersName)
        {
            // decimal is a value type, so this method cannot return null. An absent result has to
            // be expressed by the rules layer either as a value or as an exception, and an
            // exception reaches the caller wrapped.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                return _businessRules.GetUserPledgeMoney(UsersName);
             }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
           
        }

        /// <summary>
        /// 通过条件查找
        /// </summary>
        /// <param name="OperatorID">收费员</param>
        /// <param name="Number">发票号</param>
        /// <returns>DataSet</returns>
        public DataSet QueryOperatorCharge(string OperatorID, string Number)
        {
            // Both filters are plain strings passed straight through. Whether an empty OperatorID
            // or Number acts as a wildcard is decided in the rules layer, not here.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data=_businessRules.QueryOperatorCharge(OperatorID,Number);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="InHosID">病人住院号</param>
        /// <param name="currentInHosMark">当前批次</param>
        /// <returns>返回DataSet</returns>
        public DataSet FindInHosChargeData(string InHosID, int currentInHosMark)
        {
            // This has the same parameters as FindInHosChargeDataAll above. Choosing between the
            // two changes only which rules routine runs, not how the facade handles the result.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.FindInHosChargeData(InHosID, currentInHosMark);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
           
        }


        public DataSet FindChargeInfo(string inHosId,string detailId,int currentInHosMark,int cancelMark)
        {
            // The two int flags are forwarded as they are, and the facade does not restrict
            // currentInHosMark or cancelMark to any range.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.FindChargeInfo(inHosId, detailId, currentInHosMark, cancelMark);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public DataSet getMedicareChargeInfo(string inHosID, int currentInHosMark)
        {
            // This pairs with getMedicareChargeInfoMerge below. The arguments and the handling are
            // the same, and only the rules routine differs.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.getMedicareChargeInfo(inHosID, currentInHosMark);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public DataSet getMedicareChargeInfoMerge(string inHosID, int currentInHosMark)
        {
            try
            {
                // This is a separate rules object from any used by getMedicareChargeInfo, so
                // calling the two in turn shares no rules-layer instance between them.
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.getMedicareChargeInfoMerge(inHosID, currentInHosMark);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public DataSet getInfoByCheckID(string CHECKID)
        {
            // CHECKID is forwarded as given, with no trimming or case change, so lookup behavior
            // on spacing or case comes from the rules layer.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.getInfoByCheckID(CHECKID);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
           
        }

        /// <summary>
        /// 根据住院号获取账本主表
        /// </summary>
        /// <param name="InHosID">住院统一编号</param>
        /// <param name="CurrentInHosMark">账本批次</param>
        public DataSet GetInHosPatientChargeDetail(string InHosID, int CurrentInHosMark)
        {
            // This shares its signature with GetInHosPatientChargeAccount below, and the two
            // differ only in the rules routine they call.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.GetInHosPatientChargeDetail(InHosID, CurrentInHosMark);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            
        }
        /// <summary>
        /// 根据住院号获取账本主表
        /// </summary>
        /// <param name="InHosID">住院统一编号</param>
        /// <param name="CurrentInHosMark">账本批次</param>
        public DataSet GetInHosPatientChargeAccount(string InHosID, int CurrentInHosMark)
        {
            // This runs the rules layer's GetInHosPatientChargeAccount; the result gets the same
            // Binary format step and null handling as the other query methods.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.GetInHosPatientChargeAccount(InHosID, CurrentInHosMark);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
           
        }

        public DataSet getChargeDetailByLeechdom(string inhosID, string inhosRebateID)
        {
            // The two string keys are passed through, and the facade makes no check that
            // inhosRebateID belongs to inhosID.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.getChargeDetailByLeechdom(inhosID, inhosRebateID);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据住院号获取某科室执行某一类型医嘱内容
        /// </summary>
        /// <param name="officeID">科室代码</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="type">判断类型</param>
        /// <param name="itemID">项目代码</param>
        public DataSet InAndLeaveHosChargeDetailByChargeItem(string officeID, string startTime, string endTime, string type, string itemID)
        {
            // The time bounds arrive as strings rather than DateTime and are forwarded without
            // parsing, so any format they must follow is set by the rules layer. If the rules
            // layer fails on a value, that failure comes back as LogonException.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.InAndLeaveHosChargeDetailByChargeItem(officeID, startTime, endTime, type, itemID);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
           
        }
        public DataSet GetPatientChargeAccountByInHosID(string InHosID)
		{ 
			// This is the one-argument overload. The three-argument overload further down adds a
			// date range and calls a rules overload of the same name.
			try
			{ 
				InHosChargeDetailRules _businessRules=new InHosChargeDetailRules(); 
				DataSet _data=_businessRules.GetPatientChargeAccountByInHosID(InHosID);
				_data.RemotingFormat=SerializationFormat.Binary;
				return _data;
			} 
			catch (Exception ex)
			{ 
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
			} 
		}

        /// <summary>
        /// 根据住院号查询患者是否是离院病人
        /// </summary>
        /// <param name="InHosID">病人住院号</param>
        public DataSet GetPatientChargeAccountByLeaveInHosID(string InHosID)
        {
            // This single-ID overload pairs with the date-range overload of the same name below,
            // and the number of arguments decides which rules overload runs.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.GetPatientChargeAccountByLeaveInHosID(InHosID);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <param name="InHosID">住院号</param>
        public int GetPatientInHosTimeByInhosID(string InHosID)
        {
            // The int is returned directly, and the facade defines no special value for a patient
            // that is not found.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                return _businessRules.GetPatientInHosTimeByInhosID(InHosID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据住院号查询离院病人信息
        /// </summary>
        /// <param name="InHosID">病人住院号</param>
        /// <returns>信息</returns>
        public DataSet GetSomePatientByLeaveInHosID(string InHosID)
        {
            // This returns the rules layer's DataSet in Binary format, and a null result becomes
            // LogonException rather than null.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.GetSomePatientByLeaveInHosID(InHosID);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="InHosID">病人住院号</param>
        /// <param name="currentInHosMark">当前批次</param>
        /// <returns>返回DataSet</returns>
        public DataSet FindPatientInHosChargeData(string InHosID, int currentInHosMark)
        {
            // With two arguments this overload runs. Adding startTime and endTime selects the
            // four-argument overload further down instead.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.FindPatientInHosChargeData(InHosID, currentInHosMark);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按时间查找指定患者的账本
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>DataSet</returns>
        public DataSet GetPatientChargeAccountByInHosID(string InHosID, DateTime startTime, DateTime endTime)
        {
            // A call such as GetPatientChargeAccountByInHosID(id, start, end) binds here, while
            // passing id alone binds to the overload above. The dates are not checked for order.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.GetPatientChargeAccountByInHosID(InHosID, startTime, endTime);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
           
        }

        /// <summary>
        /// 按时间查找指定离院病人的账本（新方式）
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="startTime">开始日期</param>
        /// <param name="endTime">结束日期</param>
        public DataSet GetPatientChargeAccountByLeaveInHosID(string InHosID, DateTime startTime, DateTime endTime)
        {
            // This is the date-range counterpart of the single-ID
            // GetPatientChargeAccountByLeaveInHosID above, and the facade passes both dates
            // unchanged.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.GetPatientChargeAccountByLeaveInHosID(InHosID, startTime, endTime);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="InHosID">病人住院号</param>
        /// <param name="currentInHosMark">当前批次</param>
        /// <returns>返回DataSet</returns>
        public DataSet FindPatientInHosChargeData(string InHosID, int currentInHosMark, DateTime startTime, DateTime endTime)
        {
            // The date range is forwarded along with the batch mark, with no check that startTime
            // comes before endTime.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.FindPatientInHosChargeData(InHosID, currentInHosMark, startTime, endTime);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询时间段，费用项目统计
        /// </summary>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <returns>费用DataSet</returns>
        public DataSet QuaryInHosChargeReportItemStatic(DateTime StartTime, DateTime EndTime, ref decimal sumMoney)
        {
            // sumMoney is passed by ref, so the rules layer can write a total into the caller's
            // variable alongside the returned DataSet, and over remoting the updated value is
            // marshaled back when the call returns. The incoming value also reaches the rules
            // layer.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.QuaryInHosChargeReportItemStatic(StartTime, EndTime,ref sumMoney);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            
        }

        /// <summary>
        /// 查询时间段，药品费用统计
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>药品费用DataSet</returns>
        public DataSet QuaryDrugstoreMoney(DateTime startTime, DateTime endTime)
        {
            // This is a plain date-range query, and the result gets the Binary format step before
            // it is returned.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.QuaryDrugstoreMoney(startTime, endTime);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            
        }

        /// <summary>
        /// 查询时间段，药品费用统计
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>药品费用DataSet</returns>
        public DataSet QuaryStrikeBalance(DateTime startTime, DateTime endTime)
        {
            // This takes the same date-range parameters as QuaryDrugstoreMoney but calls the rules
            // layer's QuaryStrikeBalance.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.QuaryStrikeBalance(startTime, endTime);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 获取药库当日销售统计
        /// </summary>
        public DataSet FindDaySaleStatReportInfo(DateTime statDateTime, string pharmacyId)
        {
            // It takes a single statDateTime rather than a range. Any narrowing of that DateTime
            // to a day is left to the rules layer, since the facade passes it unchanged along with
            // pharmacyId.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.FindDaySaleStatReportInfo(statDateTime, pharmacyId);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 取得病人在某一时间段内的发药的总金额
        /// </summary>
        public decimal FindTotalMoneyByEndTime(string InHosID, int CurrentInHosMark, DateTime endTime)
        {
            // The decimal sum is returned directly with no format step. InHosID, CurrentInHosMark
            // and endTime go to the rules layer unchanged.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                return _businessRules.FindTotalMoneyByEndTime(InHosID, CurrentInHosMark, endTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询药库药品退费情况
        /// </summary>
        public DataSet QuaryChargeReturnInfo(DateTime statDateTime, string execOfficeID)
        {
            // statDateTime and execOfficeID are forwarded as given, and the returned DataSet is
            // switched to Binary.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.QuaryChargeReturnInfo(statDateTime, execOfficeID);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找药房药品条形码URL
        /// </summary>
        public DataSet FindBarCode(DateTime operatorDate, string operID, string officeID)
        {
            // All three filters pass straight through. An empty operID or officeID is not treated
            // specially by the facade.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.FindBarCode(operatorDate, operID, officeID);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 药剂科单列印
        /// </summary>
        public DataSet FindItemByEcipenum(string ecip)
        {
            // ecip is forwarded as text to the rules layer's FindItemByEcipenum.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.FindItemByEcipenum(ecip);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询时间段，药品费用统计
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>药品费用DataSet</returns>
        public DataSet QuaryDrugstoreMoneyByTempTable(DateTime startTime, DateTime endTime)
        {
            // This has the same signature as QuaryDrugstoreMoney but calls a different rules
            // routine, so swapping the two compiles but runs a different query.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.QuaryDrugstoreMoneyByTempTable(startTime, endTime);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据住院号查找药品条形码URL
        /// </summary>
        public DataSet FindBarCodeByInHosID(string InHosID,string officeID, DateTime operateDate)
        {
            // The parameter order here, patient then office then date, differs from FindBarCode's
            // date-first order, and passing arguments positionally from one call to the other
            // would not compile because the types do not line up.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.FindBarCodeByInHosID(InHosID, officeID , operateDate );
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 护士发药
        /// </summary>
        public void UpdateEscapechargemark(DataSet inHosChargeDetailData)
        {
            // Failures here reach the caller as a plain Exception built from the message alone. A
            // handler that catches LogonException from the other methods will not catch these, and
            // the original exception is not attached as inner.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                _businessRules.UpdateEscapechargemark(inHosChargeDetailData);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 读取转出病人的账本信息
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="currentmark">批次标识</param>
        /// <param name="rebateid">减免号</param>
        public DataSet GetLOutOfHospitalReportData(string inhosid, int currentmark,string rebateid)
        {
            // The three keys are forwarded as they are; currentmark is an int and rebateid is
            // text.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.GetLOutOfHospitalReportData(inhosid, currentmark, rebateid);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按条件查询药品总数
        /// </summary>
        /// <param name="feeType">1.药库 ，0 药房</param>
        /// <param name="inHosID">2.住院号</param>
        /// <param name="startDate">3.查询开始时间</param>
        /// <param name="endDate">4.查询结束时间</param>
        /// <returns>药品总数</returns>    
        public DataSet MedicineSpendDetailSum(string feeType, string inHosID, DateTime startDate, DateTime endDate)
        {
            // feeType is a string and is forwarded without checking it against any set of values.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.MedicineSpendDetailSum(feeType, inHosID, startDate, endDate);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按条件查询药品价格
        /// </summary>
        /// <param name="feeType">1.药库 ，0 药房</param>
        /// <param name="inHosID">2.住院号</param>
        /// <param name="startDate">3.查询开始时间</param>
        /// <param name="endDate">4.查询结束时间</param>
        /// <returns>药品价格</returns>        
        public DataSet MedicineSpendDetailDetail(string feeType, string inHosID, DateTime startDate, DateTime endDate)
        {
            // This has the same signature as MedicineSpendDetailSum and calls
            // MedicineSpendDetailDetail in the rules layer instead.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.MedicineSpendDetailDetail(feeType, inHosID, startDate, endDate);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按条件查询药品总数，门诊退药
        /// </summary>
        /// <param name="feeType">1.药库 ，0 药房</param>
        /// <param name="inHosID">2.住院号</param>
        /// <param name="startDate">3.查询开始时间</param>
        /// <param name="endDate">4.查询结束时间</param>
        /// <returns>药品总数</returns>
        public DataSet MedicineOutSpendDetailSum(string feeType, string inHosID,string currentInHosMark, DateTime startDate, DateTime endDate)
        {
            // Unlike most methods in this class, currentInHosMark is taken as a string here and
            // passed on as a string. A caller holding an int mark must convert it, for example 3
            // to "3".
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.MedicineOutSpendDetailSum(feeType, inHosID,currentInHosMark, startDate, endDate);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按条件查询药品价格，门诊退药
        /// </summary>
        /// <param name="feeType">1.药库 ，0 药房</param>
        /// <param name="inHosID">2.住院号</param>
        /// <param name="startDate">3.查询开始时间</param>
        /// <param name="endDate">4.查询结束时间</param>
        /// <returns>药品价格</returns>
        public DataSet MedicineOutSpendDetailDetail(string feeType, string inHosID, string currentInHosMark, DateTime startDate, DateTime endDate)
        {
            // This matches MedicineOutSpendDetailSum, including the string currentInHosMark, but
            // calls the rules layer's MedicineOutSpendDetailDetail.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.MedicineOutSpendDetailDetail(feeType, inHosID, currentInHosMark, startDate, endDate);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        #region 接口服务

        /// <summary>
        /// 查询单位内所有住院患者，没有上传医保或者不是最后一次上传的账本数据
        /// </summary>
        /// <param name="uploadTime">上传时间</param>
        /// <param name="inHosID">住院号</param>
        /// <param name="currentInHosMark">当前批次</param>
        /// <param name="medicareType">医保类型</param>
        /// <returns>账本数据集</returns>
        public DataSet FindNoUploadDetail(DateTime uploadTime, string inHosID,int currentInHosMark, int medicareType)
        {
            // FindNoUploadDetail(time, id, 1, 2) binds to this four-argument overload, while
            // dropping the leading DateTime selects the three-argument overload below.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.FindNoUploadDetail(uploadTime, inHosID, currentInHosMark, medicareType);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新账本医保标识和记录医保上传时间
        /// </summary>
        /// <param name="inHosID">住院号</param>
        /// <param name="currentInHosMark">当前批次</param>
        /// <param name="detailAccountID">账本支付类别</param>
        /// <param name="cancelMark">撤销标识，0未撤销，1已撤销</param>
        /// <param name="transNumber">传输次数</param>
        /// <param name="upLoadTime">上传时间</param>
        public void UpdateTransNumberAndUpLoadTime(string inHosID, int currentInHosMark, string detailAccountID, int cancelMark, string transNumber, string upLoadTime)
        {
            // This six-argument overload sends no discount value. upLoadTime is a string and is
            // passed on without parsing.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                _businessRules.UpdateTransNumberAndUpLoadTime(inHosID, currentInHosMark, detailAccountID, cancelMark, transNumber, upLoadTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Passing a seventh argument, for example discountdefray 12.50m, selects this overload and
        /// forwards that decimal to the rules layer's seven-argument
        /// UpdateTransNumberAndUpLoadTime.
        /// </summary>
        public void UpdateTransNumberAndUpLoadTime(string inHosID, int currentInHosMark, string detailAccountID, int cancelMark, string transNumber, string upLoadTime, decimal discountdefray)
        {
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                _businessRules.UpdateTransNumberAndUpLoadTime(inHosID, currentInHosMark, detailAccountID, cancelMark, transNumber, upLoadTime,discountdefray);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询没有上传过的费用数据
        /// </summary>
        /// <param name="inHosID">住院号</param>
        /// <param name="medicareType">医保类型</param>
        /// <param name="upLoadNumber">上传次数</param>
        /// <returns>费用账本集合</returns>
        public DataSet FindNoUploadDetail(string inHosID, int medicareType, int upLoadNumber)
        {
            // Here the second and third ints are medicareType and upLoadNumber, not a batch mark,
            // so they must not be filled from the four-argument overload's currentInHosMark
            // position.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.FindNoUploadDetail(inHosID,  medicareType, upLoadNumber);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取患者账本费用数据
        /// </summary>
        /// <param name="inHosID">住院号</param>
        /// <returns>患者账本费用数据</returns>
        public DataSet GetDetailForMIPreBalance(string inHosID)
        {
            // Only the inpatient ID is passed; no batch mark is supplied by this facade method.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.GetDetailForMIPreBalance(inHosID);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// 取得血库出库信息
        /// </summary>
        /// <param name="inHosOffice">血库科室ID</param>
        public DataSet GetBioodBankData(string inHosID, string inHosOffice, DateTime startDate, DateTime endDate)
        {
            // The four filters are forwarded unchanged. inHosID comes first, ahead of the office
            // and the dates.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.GetBioodBankData(inHosID, inHosOffice, startDate, endDate);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 保存离院标识
        /// </summary>
        public DataSet ChangeEscapechargemark(string inHosid, int currentInHosMark, string detailaccountid, bool isUpdate, string patientState)
        {
            // isUpdate and patientState are passed through as given, and whatever the rules layer
            // returns comes back as a Binary-format DataSet.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.ChangeEscapechargemark(inHosid, currentInHosMark, detailaccountid, isUpdate, patientState);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询病人住院账本条目
        /// </summary>
        public DataSet FindInHosCharge(string  inHosID,int currentInHosMark ,int parentNo ,int childNo, string patientState)
        {
            // parentNo and childNo are ints forwarded without range checks.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.FindInHosCharge(inHosID, currentInHosMark, parentNo, childNo, patientState);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public DataSet FindInHosCharge_MotherID(string inHosID, int currentInHosMark, int parentNo, int childNo, string patientState)
        {
            // This has the same signature as FindInHosCharge above but calls the rules layer's
            // FindInHosCharge_MotherID.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.FindInHosCharge_MotherID(inHosID, currentInHosMark, parentNo, childNo, patientState);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
		/// 按医嘱执行科室统计
		/// </summary>
		public DataSet FindMedExecOfficeCharge(string inHosID, int currentInHosMark, int inhosState, string startTime, string endTime, string StatType)
		{
			// The time bounds and StatType arrive as strings and are passed on without parsing,
			// and inhosState is forwarded as an int.
			try
			{
				InHosChargeDetailRules _businessRules=new InHosChargeDetailRules();
                DataSet _data = _businessRules.FindMedExecOfficeCharge(inHosID, currentInHosMark, inhosState, startTime, endTime, StatType);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
			}	
		}

        public DataSet FindByCostLongAndTemp(string inhosid, int mark)
        {
            // Only the ID and the int mark are forwarded, and the result is switched to Binary.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.FindByCostLongAndTemp(inhosid, mark);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            } 

        }

        public DataSet FindInHosChargeDataNotUp(string InHosID, int currentInHosMark)
        {
            // With two arguments this overload runs, and the three-argument overload below adds a
            // dateTime string.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.FindInHosChargeDataNotUp(InHosID, currentInHosMark);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public DataSet FindInHosChargeDataNotUp(string InHosID, int currentInHosMark, string dateTime)
        {
            // dateTime is a string, not a DateTime, and is forwarded without parsing to the rules
            // overload of the same name.
            try
            {
                InHosChargeDetailRules _businessRules = new InHosChargeDetailRules();
                DataSet _data = _businessRules.FindInHosChargeDataNotUp(InHosID, currentInHosMark, dateTime);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public DataSet GetPatientDetailAccountInfo(string inhosid,int inhoscurrentmark)
        {
            // This follows the same create, forward and Binary-format pattern; inhoscurrentmark
            // goes through as an int.
            try
            {
                InHosChargeDetailRules _businessRules=new InHosChargeDetailRules();
                DataSet _data = _businessRules.GetPatientDetailAccountInfo(inhosid, inhoscurrentmark);
                _data.RemotingFormat = SerializationFormat.Binary;
                return _data;
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }

	}
}
