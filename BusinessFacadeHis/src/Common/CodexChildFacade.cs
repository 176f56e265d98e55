/*
 * Serves as the remotable entry point for drug and material catalogue data. Each public method
 * builds a new CodexChildRules, hands it the caller's arguments untouched and returns its result,
 * with no field shared between calls and no required call order. DataSets, keys, condition strings
 * and Hashtables pass through without checks, so any validation is left to CodexChildRules.
 * Whatever its type, any exception leaves as Sylatro.ExceptionManagement.LogonException, so
 * callers only ever see that one type. FindAll is the only method that changes a result: it sets
 * the returned DataSet to binary remoting format.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.Common;
using IBusinessRules.His.Common;
using EntityData.His.Common;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// MarshalByRefObject means remote or cross-domain callers work through a proxy, so each method
	/// runs on this side, next to CodexChildRules and whatever it uses.
	/// </summary>
	public class CodexChildFacade : System.MarshalByRefObject
	{
		/// <summary>
		/// There is nothing to set up, because the class has no fields and each method makes its
		/// own rules object. One instance can therefore serve any number of calls.
		/// </summary>
		public CodexChildFacade()
		{
		}
		#region insert

		public void insertEntity(DataSet entityData)
		{		
			try
			{
				// A new rules object is made on every call, so nothing carries over from an
				// earlier call. Every method below repeats the same pattern.
				CodexChildRules rules=new CodexChildRules();
				rules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
                // This catch replaces the thrown type with LogonException and passes the original
                // exception as the second argument, so the underlying cause travels with the new
                // one.
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}

		}

		#endregion

		#region update

		public void updateEntity(DataSet entityData)
		{
			try
			{
				CodexChildRules rules=new CodexChildRules();
				rules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}

		}


		#endregion

		#region delete

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				CodexChildRules rules=new CodexChildRules();
				rules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}

		}


		#endregion

		#region FindByPrimaryKey

		/// <summary>
		/// Accepts a key of any type. When the argument's static type is ArrayList, compile-time
		/// overload resolution sends it to the overload below instead.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				CodexChildRules rules=new CodexChildRules();
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// The list itself is forwarded, so its contents and their order are exactly what the
		/// caller built.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				CodexChildRules rules=new CodexChildRules();
				return rules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion

		/// <summary>
		/// deleteEntity is overloaded by parameter type: a string comes here and a DataSet goes to
		/// the version above. A bare null literal matches both overloads, so it will not compile
		/// without a cast.
		/// </summary>
		public void deleteEntity(string LEECHDOMDETAILNO)
		{
			try
			{
				CodexChildRules rules=new CodexChildRules();
				rules.deleteEntity(LEECHDOMDETAILNO);
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}		
		}

		public DataSet FindSyyAllCodex()
		{
			try
			{
				CodexChildRules rules=new CodexChildRules();
				return rules.FindSyyAllCodex();
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// The two strings are forwarded in the same order, leechdomNo first and medicareType
		/// second. A call site that swaps them still compiles, because both are strings.
		/// </summary>
		public void UpdateMedicare(string leechdomNo,string medicareType)
		{
			try
			{
				CodexChildRules rules=new CodexChildRules();
				rules.UpdateMedicare(leechdomNo,medicareType);
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}		
		}

		public DataSet GetLeechdomSourceName()
		{
			try
			{
				CodexChildRules rules=new CodexChildRules();
				return rules.GetLeechdomSourceName();
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}		
		}
		public DataSet GetLeechdomToxicityType()
		{
			try
			{
				CodexChildRules rules=new CodexChildRules();
				return rules.GetLeechdomToxicityType();
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}		
		}
		public DataSet FindAllMaterialCodex()
		{
			try
			{
				CodexChildRules rules=new CodexChildRules();
				return rules.FindAllMaterialCodex();
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		#region FindAll

		public DataSet FindAll()
		{
			try
			{
				CodexChildRules rules=new CodexChildRules();
				DataSet ds=rules.FindAll();             
                // With RemotingFormat set to Binary, the DataSet is serialized in binary form
                // instead of the default XML when it is marshalled back to a remote caller. If the
                // rules returned null, this line would raise instead, and the error would leave
                // through the catch as LogonException.
                ds.RemotingFormat = System.Data.SerializationFormat.Binary;
				return ds;
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// FindAllCodex has three overloads, chosen by argument count: no arguments, a condition
		/// string, or a leechdomClass and dosageType pair. Unlike FindAll, none of them changes the
		/// returned DataSet's remoting format.
		/// </summary>
		public DataSet FindAllCodex()
		{
			try
			{
				CodexChildRules rules=new CodexChildRules();
				return rules.FindAllCodex();
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		public DataSet FindAllCodexByZC()
		{
			try
			{
				CodexChildRules rules=new CodexChildRules();
				return rules.FindAllCodexByZC();
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion

        #region UpdateMaterialEntity
        /// <summary>
        /// The material update, insert and delete methods call their own rules methods rather than
        /// updateEntity, insertEntity and deleteEntity. Material changes therefore go through
        /// separate calls from the ones used for entity DataSets.
        /// </summary>
        public void UpdateMaterialEntity(DataSet ds)
        {
            try
            {
                CodexChildRules rules = new CodexChildRules();
                rules.UpdateMaterialEntity(ds);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region InsertMaterialEntity
        public void InsertMaterialEntity(DataSet ds)
        {
            try
            {
                CodexChildRules rules = new CodexChildRules();
                rules.InsertMaterialEntity(ds);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

		/// <summary>
		/// The condition string is forwarded exactly as given. This layer neither builds nor
		/// inspects it, so its expected form is whatever CodexChildRules accepts.
		/// </summary>
		public DataSet FindAllCodex(string condition)
		{
			try
			{
				CodexChildRules rules=new CodexChildRules();
				return rules.FindAllCodex(condition);
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

        public void DeleteMaterialEntity(string leechdomNo)
        {
            try
            {
                CodexChildRules rules = new CodexChildRules();
                rules.DeleteMaterialEntity(leechdomNo);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

		public DataSet FindAllByLEECHDOMDETAILNO(string LEECHDOMDETAILNO)
		{
			try
			{
				CodexChildRules rules=new CodexChildRules();
				return rules.FindAllByLEECHDOMDETAILNO(LEECHDOMDETAILNO);
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		#region 药品医保相关方法
		/// <summary>
		/// 根据医保流水号还关药品的医保类别
		/// </summary>
		/// <param name="LeechdomNo">医保流水号</param>
		/// <returns>医保类型ID</returns>
		public string GetMedicareID(string LeechdomNo)
		{
			// The returned ID string is passed back unchanged, so a null or empty value from the
			// rules reaches the caller as it is.
			try
			{
				CodexChildRules rules=new CodexChildRules();
				return rules.GetMedicareID(LeechdomNo);
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion

		public DataSet FindAllByLeechdomID(string LeechdomID)
		{
			try
			{
				CodexChildRules rules=new CodexChildRules();
				return rules.FindAllByLeechdomID(LeechdomID);
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}		
		}

		#region
		public DataSet FindAllByLeechdomClass(string LeechdomClass)
		{
			try
			{
				CodexChildRules rules=new CodexChildRules();
				return rules.FindAllByLeechdomClass(LeechdomClass);
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}		
		}

		/// <summary>
		/// This two-argument form adds a condition string after the class, and both are forwarded
		/// in that order.
		/// </summary>
		public DataSet FindAllByLeechdomClass(string LeechdomClass,string condition)
		{
			try
			{
				CodexChildRules rules=new CodexChildRules();
				return rules.FindAllByLeechdomClass(LeechdomClass,condition);
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}		
		}
		#endregion

		/// <returns>所有药品信息对象集</returns>
		public DataSet FindCodexInfo()
		{
			try
			{
				CodexChildRules rules=new CodexChildRules();
				return rules.FindCodexInfo();
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}		
		}
		
		#region 为库房管理老表维护药品不订购而增加
		/// <returns>所有药品信息对象集</returns>
		public DataSet FindLeechdomInfo(string condition)
		{
			// This method shares its name with the FindLeechdomInfo(DataSet) overload further
			// down, so the argument's static type decides which rules method runs. A null literal
			// needs a cast to choose one.
			try
			{
				CodexChildRules rules=new CodexChildRules();
				return rules.FindLeechdomInfo(condition);
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}		
		}
		#endregion 

		/// <summary>
		/// Both IDs are forwarded by position, PharmacyID first, with no check that either one is
		/// set.
		/// </summary>
		public DataSet FindPharmacyLeechdom(string PharmacyID,string LeechdomNo)
		{
			try
			{
				CodexChildRules rules=new CodexChildRules();
				return rules.FindPharmacyLeechdom(PharmacyID,LeechdomNo);
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}					
		}

		public DataSet FindAllYCCodex()
		{
			try
			{
				CodexChildRules rules=new CodexChildRules();
				return rules.FindAllYCCodex();
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// Adds a condition string to FindAllYCCodex; the parameterless form above takes no filter
		/// argument.
		/// </summary>
		public DataSet FindAllYCCodex(string condition)
		{
			try
			{
				CodexChildRules rules=new CodexChildRules();
				return rules.FindAllYCCodex(condition);
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// Returns the rules' string result as it is; this layer does no parsing or incrementing of
		/// it.
		/// </summary>
		public string GetBarcodeMaxno()
		{
			try
			{
				CodexChildRules rules=new CodexChildRules();
				return rules.GetBarcodeMaxno();
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}

		}
		public DataSet SelectCodexLeechdomclassAndIsaccount()
		{
			try
			{
				CodexChildRules rules=new CodexChildRules();
				return rules.SelectCodexLeechdomclassAndIsaccount();//将显示在药品检索窗口中的药品分类
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// Forwards the whole input DataSet and returns the DataSet the rules produce. Whether the
		/// input itself is changed is decided by CodexChildRules, not here.
		/// </summary>
		public DataSet FindLeechdomInfo(DataSet dsGlassesInfo)
		{
			try
			{
				CodexChildRules rules=new CodexChildRules();
				return rules.FindLeechdomInfo(dsGlassesInfo);
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}

		}

        /// <summary>
        /// 判断是否有业务发生过后，方可调增
        /// </summary>
        /// <param name="leechdomNo"></param>
        /// <returns></returns>
        public bool ExistsBuinessRecord(string leechdomNo)
        {
            // A failed check does not come back as false, because any exception is rethrown as
            // LogonException. A false result therefore only ever means the rules returned false.
            try
            {
                CodexChildRules rules = new CodexChildRules();
                return rules.ExistsBuinessRecord(leechdomNo);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
		/// <summary>
		/// Works the same way as ExistsBuinessRecord but forwards to a different rules method. The
		/// true or false result comes only from the rules, and errors surface as exceptions.
		/// </summary>
		public bool ExistsBuinessRecordbByCodexLeechdom(string leechdomNo)
		{
			try
			{
				CodexChildRules rules=new CodexChildRules();
				return rules.ExistsBuinessRecordbByCodexLeechdom(leechdomNo);
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}

		}
		/// <summary>
		/// 根据库房Id和查询条件，查询该库房的药品
		/// </summary>
		/// <returns></returns>
		public DataSet FindMaterailCodexAllInfo(string storeroomId,string condition)
		{
			try
			{
				CodexChildRules rules=new CodexChildRules();
				return rules.FindMaterailCodexAllInfo(storeroomId,condition);
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}

		}
		/// <summary>
		/// 根据剂型和药品分类
		/// </summary>
		/// <returns></returns>
		public DataSet FindAllCodex(string leechdomClass,string dosageType)
		{
			try
			{
				CodexChildRules rules=new CodexChildRules();
				return rules.FindAllCodex(leechdomClass,dosageType);
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}

		}

        public DataSet FindAllMaterialInfo()
        {
            try
            {
                CodexChildRules rules = new CodexChildRules();
                return rules.FindAllMaterialInfo();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 检索所有的药品商品名称
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllTradeName()
        {
            try
            {
                CodexChildRules rules = new CodexChildRules();
                return rules.FindAllTradeName();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据流水号更新药品的医保限价价格
        /// </summary>
        public void UpdateMedicareFixingPrice(string leechdomNo, double medicareFixingPrice)
        {
            try
            {
                CodexChildRules rules = new CodexChildRules();
                // The price is passed as a double and this layer does no rounding. Binary
                // floating-point rounding therefore carries through; for example, 0.1 has no exact
                // double value.
                rules.UpdateMedicareFixingPrice(leechdomNo, medicareFixingPrice);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// 为药品调增界面提供条件查询
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DataSet FindAllPharmacyAllLeechdomInfo(string condition)
        {
            try
            {
                CodexChildRules rules = new CodexChildRules();
                return rules.FindAllPharmacyAllLeechdomInfo(condition);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Parallels UpdateMedicare but forwards to UpdateNMedicare with nMedicareType. Both
        /// methods take leechdomNo as the first argument.
        /// </summary>
        public void UpdateNMedicare(string leechdomNo, string nMedicareType)
        {
            try
            {
                CodexChildRules rules = new CodexChildRules();
                rules.UpdateNMedicare(leechdomNo, nMedicareType);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 检索出非全保类型的药品
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllCodexNbMedicareType()
        {
            try
            {
                CodexChildRules rules = new CodexChildRules();
                return rules.FindAllCodexNbMedicareType();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// officeID and keyValue are forwarded in that order, and neither is checked for null or
        /// empty.
        /// </summary>
        public DataSet FindAllYCCodexByOfficeID(string officeID, string keyValue)
        {
            try
            {
                CodexChildRules rules = new CodexChildRules();
                return rules.FindAllYCCodexByOfficeID(officeID, keyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
		
		/// <summary>
		/// 根据药品明细编号查询药品附加信息
		/// </summary>
		/// <param name="LEECHDOMDETAILNO"></param>
		/// <returns></returns>
		 public DataSet FindAllByLeechdomdetailID(string LEECHDOMDETAILNO)
		{
			// C# names are case-sensitive, so this method is separate from
			// FindAllByLEECHDOMDETAILNO above and forwards to its own rules method with the
			// matching name.
			try
			{
				CodexChildRules rules=new CodexChildRules();
				return rules.FindAllByLeechdomdetailID(LEECHDOMDETAILNO);
			}
			catch(Exception ex)
			{
				throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}		
		}

        /// <summary>
        /// The barcode string is forwarded as it is, with no trimming or format check here.
        /// </summary>
        public DataSet FindCodexByBarcode(string barcode)
        {
            try
            {
                CodexChildRules rules = new CodexChildRules();
                return rules.FindCodexByBarcode(barcode);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void UpdateByKey(string keyValue, Hashtable values)
		{
            try
            {
                CodexChildRules rules = new CodexChildRules();
                // The Hashtable goes to the rules unchanged, so its keys and values are whatever
                // the caller put in, and an empty table is passed on as it is.
                rules.UpdateByKey(keyValue, values);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
		}

        public DataSet FindMaterialInfo(string barCode)
        {
            try
            {
                CodexChildRules rules = new CodexChildRules();
                return rules.FindMaterialInfo(barCode);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// FindAllByLEECHDOMNO, FindAllByLEECHDOMDETAILNO and FindAllByLeechdomdetailID each
        /// forward to a different rules method. A call site must pick the one that matches the key
        /// it holds.
        /// </summary>
        public DataSet FindAllByLEECHDOMNO(string LEECHDOMNO)
        {
            try
            {
                CodexChildRules rules = new CodexChildRules();
                return rules.FindAllByLEECHDOMNO(LEECHDOMNO);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
