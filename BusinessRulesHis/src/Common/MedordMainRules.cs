/*
 * Coordinates medical-order main records and their detail records through MedordMainDAO and
 * MedordDetailDAO, mostly passing DataSets and query arguments straight through. Every method
 * opens its own IDataAccess from DataAccessFactory.instance and closes it in finally, so calls
 * share no state. Inserts, updates and deletes run inside a SingleTransaction on that accessor, so
 * main and detail writes commit or roll back together. Failures are rethrown either as
 * LogonException or as plain Exception, some with the original as InnerException and some with
 * only its message.
 */
namespace BusinessRules.His.Common
{
    using System;
    using EntityDAO.His.Common;
    using Sylatro.Data;
    using System.Data;
    using Sylatro.ExceptionManagement;

    public class MedordMainRules
    {
        public MedordMainRules() { }

        /// <summary>
        /// Saves main rows as given: unlike the two-DataSet overload, no MEDORDID is generated in
        /// this method.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            SingleTransaction sT = new SingleTransaction(accessor);
            sT.Begin();

            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                medordMainDAO.insertEntity(entityData);

                sT.Commit();
            }
            catch (Exception exception)
            {
                sT.Rollback();
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }
        }

        /// <summary>
        /// entityData holds main rows and entityData2 their details. Main rows whose RowState is
        /// Added get a MEDORDID from the S_MEDORD_MAIN serial, padded to four characters, before
        /// the main insert. Every detail row then receives that ID, and both inserts share one
        /// transaction.
        /// </summary>
        public void insertEntity(DataSet entityData, DataSet entityData2)
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            SingleTransaction sT = new SingleTransaction(accessor);
            sT.Begin();

            try
            {
                // Holds the most recently generated ID. With two Added main rows numbered 0011 and
                // 0012, every detail row gets 0012. If no main row is Added, this keeps its
                // initial value.
                string medordid = "";
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    if (dr.RowState == DataRowState.Added)
                    {
                        medordid = MaxSerialNo.GetMaxSerialNo(accessor, "S_MEDORD_MAIN");
                        // "42" becomes "0042"; a serial already four or more characters long is
                        // left unchanged.
                        medordid = medordid.PadLeft(4, '0');
                        dr["MEDORDID"] = medordid;
                    }
                }
                // Main rows are saved before detail rows on the same accessor and transaction, so
                // a failure in the detail insert also undoes this insert.
                medordMainDAO.insertEntity(entityData);
                MedordDetailDAO medordDetailDAO = new MedordDetailDAO(accessor);
                foreach (DataRow dr in entityData2.Tables[0].Rows)
                {
                    // Overwrites whatever MEDORDID each detail row already holds, whatever its
                    // RowState.
                    dr["MEDORDID"] = medordid;
                }
                medordDetailDAO.insertEntity(entityData2);

                sT.Commit();
            }
            catch (Exception exception)
            {
                sT.Rollback();
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }
        }

        /// <summary>
        /// Updates main rows only; detail rows are not touched by this overload.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            SingleTransaction sT = new SingleTransaction(accessor);
            sT.Begin();
            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                medordMainDAO.updateEntity(entityData);
                sT.Commit();
            }
            catch (Exception exception)
            {
                sT.Rollback();
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }
        }

        /// <summary>
        /// Argument order is main then detail, while the writes below run detail then main.
        /// </summary>
        public void updateEntity(DataSet entityData, DataSet entityData2)
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            SingleTransaction sT = new SingleTransaction(accessor);
            sT.Begin();
            try
            {
                MedordDetailDAO medordDetailDAO = new MedordDetailDAO(accessor);
                // Both updates share one transaction, so an exception from either rolls back the
                // other before the accessor closes.
                medordDetailDAO.updateEntity(entityData2);
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                medordMainDAO.updateEntity(entityData);

                sT.Commit();
            }
            catch (Exception exception)
            {
                sT.Rollback();
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }
        }

        /// <summary>
        /// Removes main rows through the DAO, then deletes the detail rows of each main row by its
        /// MEDORDID, all in one transaction.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            SingleTransaction sT = new SingleTransaction(accessor);
            sT.Begin();
            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                medordMainDAO.deleteEntity(entityData);
                MedordDetailDAO medordDetailDAO = new MedordDetailDAO(accessor);
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Trim strips surrounding spaces from the ID before it is used as the key.
                    // This makes one DAO call per main row, so N rows mean N detail deletes.
                    medordDetailDAO.deleteEntityByMedordID(dr["MEDORDID"].ToString().Trim());
                }
                sT.Commit();
            }
            catch (Exception exception)
            {
                sT.Rollback();
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }
        }

        /// <summary>
        /// Chosen for keys that are not strings. A string argument binds instead to the
        /// FindByPrimaryKey(string) overload further down.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                return medordMainDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }
        }

        /// <summary>
        /// Passes the whole list of keys to the DAO in a single call on one connection.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                return medordMainDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }
        }

        /// <summary>
        /// Returns the DAO's string as is; any failure reaches the caller as LogonException.
        /// </summary>
        public string FindExcludetypeByMedOrdID(string medOrdID)
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                return medordMainDAO.FindExcludetypeByMedOrdID(medOrdID);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }
        }


        #region [医嘱执行单]
        /// <summary>
        /// condition goes to the DAO unchanged; this layer adds no filtering of its own.
        /// </summary>
        public DataSet FindAllNurseItem(string condition)
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                return medordMainDAO.FindAllNurseItem(condition);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }
        }

        public DataSet FindExeOffice()
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                return medordMainDAO.FindExeOffice();
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }
        }

       /// <summary>
       /// Takes one medordid, while FindExeOffice above takes no argument; both wrap errors in
       /// LogonException.
       /// </summary>
       public DataSet FindExeMedordOffice( string medordid )
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                return medordMainDAO.FindExeMedordOffice(medordid);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }
        }
        #endregion

        /// <summary>
        /// officeID is forwarded unchanged; errors become LogonException with the original inside.
        /// </summary>
        public DataSet FindAllCheckTestByExeOfficeID(string officeID)
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                return medordMainDAO.FindAllCheckTestByExeOfficeID(officeID);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }
        }

        public DataSet FindAll()
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                return medordMainDAO.FindAll();
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }
        }

        /// <summary>
        /// From here through FindMeddordTypeHuli, errors are rethrown as plain Exception, not
        /// LogonException. A caller catching only LogonException will not catch these.
        /// </summary>
        public DataSet FindAllMedordMainAndItem()
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                return medordMainDAO.FindAllMedordMainAndItem();
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }
        }

      public DataSet FindAllMedordMainToHlZL()
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                return medordMainDAO.FindAllMedordMainToHlZL();
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }
        }

      /// <summary>
      /// The stopflag overload forwards the flag to the matching DAO method. The parameterless
      /// version calls the DAO without it.
      /// </summary>
      public DataSet FindAllMedordMainToHlZL(int stopflag)
      {
          IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
          accessor.Open();
          try
          {
              MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
              return medordMainDAO.FindAllMedordMainToHlZL(stopflag);
          }
          catch (Exception exception)
          {
              throw new Exception(exception.Message, exception);
          }
          finally
          {
              accessor.Close();
          }
      }

      /// <summary>
      /// Takes no filter and returns the DAO's DataSet as is; errors become a plain Exception with
      /// the original inside.
      /// </summary>
      public DataSet FindMedordType()
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                return medordMainDAO.FindMedordType();
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }
        }
        ///<summary>
        ///获取医嘱类型
        ///</summary>
        public DataSet FindMeddordTypeHuli()
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                return medordMainDAO.FindMeddordTypeHuli();
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }
        }

        /// <summary>
        /// This group of lookups returns to LogonException wrapping, with the original exception as
        /// InnerException.
        /// </summary>
        public DataSet FindAllByOfficeID(string EXECOFFICEID)
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                return medordMainDAO.FindAllByOfficeID(EXECOFFICEID);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }
        }

        /// <summary>
        /// Forwards to the DAO's FindAllDetail on a fresh connection, with no transaction.
        /// </summary>
        public DataSet FindAllDetail()
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                return medordMainDAO.FindAllDetail();
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }
        }

        public DataSet FindAllMedordMain()
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                return medordMainDAO.FindAllMedordMain();
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }
        }

        /// <summary>
        /// Single-argument overload: errors become LogonException, while the overload taking
        /// displayMZ uses a message-only Exception.
        /// </summary>
        public DataSet FindMedordByMedordType(string MEDORDTYPE)
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                return medordMainDAO.FindMedordByMedordType(MEDORDTYPE);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }
        }

        /// <summary>
        /// Takes a string ID and calls a separate DAO method from FindByPrimaryKey.
        /// </summary>
        public DataSet FindOneByPrimaryKey(string MEDORDID)
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                return medordMainDAO.FindOneByPrimaryKey(MEDORDID);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }
        }

        /// <summary>
        /// 根据医嘱ID获得医嘱摘要信息
        /// </summary>
        public DataSet FindSummaryInfoByMedOrdID(string medOrdID)
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                // medOrdID is forwarded as given; the DataSet comes back unchanged from the DAO.
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                return medordMainDAO.FindSummaryInfoByMedOrdID(medOrdID);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }
        }

        /// <summary>
        /// 根据医嘱id获取医嘱与单价并且计算医嘱费用
        /// </summary>
        public decimal FindMedordAndUnitprice(string medordid)
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                DataSet dsMedDetail = new DataSet();
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                dsMedDetail = medordMainDAO.FindMedordAndUnitprice(medordid);
                // Sums UNITPRICE times AMOUNT over every row of the first table. Rows (3.50, 2)
                // and (10, 1) give 7.00 + 10 = 17.00, and an empty table returns 0.
                decimal decPrice = 0;
                foreach (DataRow dr in dsMedDetail.Tables[0].Rows)
                {
                    // Convert.ToDecimal throws on DBNull, so a row lacking either value fails the
                    // whole call with a wrapped Exception rather than being skipped.
                    decPrice = decPrice + Convert.ToDecimal(dr["UNITPRICE"]) * Convert.ToDecimal(dr["AMOUNT"]);
                }
                return decPrice;
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }
        }

        /// <summary>
        /// 根据医嘱ID获取具有摘要的项目
        /// </summary>
        public DataSet FindSummaryItemID(string medordid)
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                // Returns the DAO's DataSet unchanged; failures become a plain Exception holding
                // the original as InnerException.
                return medordMainDAO.FindSummaryItemID(medordid);
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }
        }

        /// <summary>
        /// 是否包含检验项目
        /// </summary>
        public Boolean IsContainCheckItem(String ItemID)
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                // The result is the DAO's boolean; this layer adds no check of ItemID.
                return medordMainDAO.IsContainCheckItem(ItemID);
            }
            catch (Exception exception)
            {
                // Only the message is kept, so the caller's Exception has no InnerException and no
                // original stack trace. The methods below wrap errors the same way.
                throw new Exception(exception.Message);
            }
            finally
            {
                accessor.Close();
            }
            
        }

       

        public DataSet FindMedordByMedordType(string MEDORDTYPE,Boolean displayMZ)
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                // displayMZ is forwarded with MEDORDTYPE to the two-argument DAO overload.
                return medordMainDAO.FindMedordByMedordType(MEDORDTYPE, displayMZ);
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message);
            }
            finally
            {
                accessor.Close();
            }
        }



        public DataSet FindByInspectCategory(string insCat, string filters)
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                // insCat and filters are forwarded unchanged.
                return medordMainDAO.FindByInspectCategory(insCat, filters);
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message);
            }
            finally
            {
                accessor.Close();
            }
        }
        //增加个未停医嘱的参数
        public DataSet FindByInspectCategory(string insCat, string filters,int stopflag)
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                // Same as the two-argument overload except that stopflag is forwarded as a third
                // argument.
                return medordMainDAO.FindByInspectCategory(insCat, filters,stopflag);
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message);
            }
            finally
            {
                accessor.Close();
            }
        }
        public DataSet FindByInspectType(string insType, string ExecOfficeid, string strFilter)
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                // insType, ExecOfficeid and strFilter are forwarded in that order.
                return medordMainDAO.FindByInspectType(insType, ExecOfficeid, strFilter);
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message);
            }
            finally
            {
                accessor.Close();
            }
        }
        public DataSet FindByInspectType(string insType, string ExecOfficeid, string strFilter,int stopflag)
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                // Adds stopflag to the three-argument call above; errors are wrapped in the same
                // message-only way.
                return medordMainDAO.FindByInspectType(insType, ExecOfficeid, strFilter,stopflag);
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message);
            }
            finally
            {
                accessor.Close();
            }
        }



        public DataSet getByInspectType(string insType, string strFilter)
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                // Takes no office ID, unlike FindByInspectType, and forwards both strings to the
                // DAO.
                return medordMainDAO.getByInspectType(insType, strFilter);
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message);
            }
            finally
            {
                accessor.Close();
            }
        }



        public DataSet FindByInspectCategoryInhos(string inspectcategory, string insCat, string filters)
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                // The three strings are forwarded in the order received.
                return medordMainDAO.FindByInspectCategoryInhos(inspectcategory, insCat, filters);
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message);
            }
            finally
            {
                accessor.Close();
            }
        }
        /// <summary>
        /// 根据keyvalue查找（只有医嘱表查询）。
        /// </summary>
        public DataSet FindByPrimaryKey(string strKeyValue)
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                // String arguments bind to this overload rather than FindByPrimaryKey(object).
                // Unlike FindOneByPrimaryKey, it calls the DAO's FindByPrimaryKey.
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                return medordMainDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                accessor.Close();
            }
        }
        public DataSet FindByInspectTypeInhos(string insType, string examItem, string strFilter, int stopflag)
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                // Forwards all four arguments, stopflag included, to the DAO.
                return medordMainDAO.FindByInspectTypeInhos(insType, examItem, strFilter, stopflag);
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message);
            }
            finally
            {
                accessor.Close();
            }
        }
        ///<summary>
        ///根据医嘱id获取检查的医嘱检查类型和执行科室
        ///</summary>
        public DataSet FindCPByInspectCategoryOfficeID(string medordid)
        {
            IDataAccess accessor = DataAccessFactory.instance.CreateDataAccess();
            accessor.Open();
            try
            {
                MedordMainDAO medordMainDAO = new MedordMainDAO(accessor);
                // medordid is forwarded unchanged; failures become a message-only Exception.
                return medordMainDAO.FindCPByInspectCategoryOfficeID(medordid);
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message);
            }
            finally
            {
                accessor.Close();
            }
        }


    }
}
