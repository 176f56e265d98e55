/*
 * Wraps the infection report card tables in business-rule methods. Each method gets a connection
 * from DataAccessFactory, opens it, and builds DAO objects on that same connection. Every method
 * closes the connection in a finally block, and any exception is rethrown as a LogonException that
 * keeps the original message and inner exception. The entity write methods and
 * InsertReport/UpdateReport run inside a SingleTransaction, which commits only after every DAO
 * call succeeds and is rolled back otherwise. InsertReport and UpdateReport link patient data, the
 * report card and three child tables through the card's REPORTID.
 */
using System;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data;
using EntityDAO.His.Infection;
using EntityData.His.Infection;

namespace BusinessRules.His.Infection
{
    /// <summary>
    /// Holds no fields, so all state lives in the connection each call creates and closes.
    /// </summary>
    public class InfectionReportCardRules
    {
        /// <summary>
        /// 插入实体
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            // A new connection is made and opened for each call, so separate calls never share a
            // connection or a transaction.
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            // The transaction is bound to the same connection the DAO is built on; a DAO on
            // another connection would fall outside the commit/rollback.
            SingleTransaction st = new SingleTransaction(oda);
            st.Begin();

            try
            {
                InfectionReportCardDAO Dao = new InfectionReportCardDAO(oda);
                Dao.insertEntity(entityData);

                // Commit is reached only if the DAO insert returned without throwing.
                st.Commit();
            }
            catch (Exception ex)
            {
                // Rollback runs before the rethrow so that a partial write is undone while the
                // connection is still open; the finally block closes it afterwards.
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Closing in finally releases the connection on success and on failure alike.
                oda.Close();
            }
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            SingleTransaction st = new SingleTransaction(oda);
            st.Begin();

            try
            {
                InfectionReportCardDAO Dao = new InfectionReportCardDAO(oda);
                // Same connection and transaction pattern as insertEntity, delegating the update
                // to the DAO.
                Dao.updateEntity(entityData);

                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                oda.Close();
            }
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            SingleTransaction st = new SingleTransaction(oda);
            st.Begin();

            try
            {
                InfectionReportCardDAO Dao = new InfectionReportCardDAO(oda);
                // Same connection and transaction pattern as insertEntity, delegating the delete
                // to the DAO.
                Dao.deleteEntity(entityData);

                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                oda.Close();
            }
        }


        /// <summary>
        /// 逻辑规则的数据按主键查询
        /// </summary>
        /// <param name="strKeyValue"></param>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Read-only lookup: no transaction is started, and the DataSet the DAO returns is
            // handed back unchanged.
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            try
            {

                InfectionReportCardDAO Dao = new InfectionReportCardDAO(oda);

                return Dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                oda.Close();
            }

        }

        /// <summary>
        /// Overload that passes a list of key values to the DAO's matching FindByPrimaryKey, for
        /// keys made of several values.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            try
            {

                InfectionReportCardDAO Dao = new InfectionReportCardDAO(oda);

                return Dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                oda.Close();
            }

        }


        /// <summary>
        /// 逻辑规则的数据查询
        /// </summary>
        public DataSet FindAll()
        {
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            try
            {

                InfectionReportCardDAO Dao = new InfectionReportCardDAO(oda);

                // Returns whatever the DAO's FindAll yields, with no filtering at this level.
                return Dao.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                oda.Close();
            }

        }


        /// <summary>
        /// 逻辑规则的按主键删除
        /// </summary>
        /// <param name="strKeyValue"></param>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            // Unlike deleteEntity, this delete runs without a SingleTransaction, so there is no
            // explicit commit or rollback here.
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            try
            {
                InfectionReportCardDAO Dao = new InfectionReportCardDAO(oda);

                Dao.DeleteByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                oda.Close();
            }


        }


        /// <summary>
        /// 登记传染病检查记录单
        /// </summary>
        /// <param name="infecctionData"></param>
        /// <param name="patientData"></param>
        public void InsertReport(DataSet infecctionData, DataSet patientData, DataSet sufferData, DataSet sufOccupData, DataSet sufILLData)
        {
            // InsertReport writes the patient, the report card and the card's three child tables
            // on one connection. A failure at any step rolls back all of them.
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            string strDiagnoseID = null;
            DateTime dtAccessionTime;
            // Reads the first patient row before the try block. A patient DataSet that already
            // carries a DIAGNOSEID keeps it and its ACCESSIONTIME; an empty DIAGNOSEID gets a
            // freshly generated id.
            if (patientData.Tables[0].Rows[0]["DIAGNOSEID"].ToString() != string.Empty)
            {
                strDiagnoseID = patientData.Tables[0].Rows[0]["DIAGNOSEID"].ToString();//执行的诊疗id号
                dtAccessionTime = Convert.ToDateTime(patientData.Tables[0].Rows[0]["ACCESSIONTIME"]);
            }
            else
            {
                //执行自动生成单证流水号方法
                strDiagnoseID = EntityDAO.His.Clinic.MaxOrder.GetMaxDiagnoseID();//执行的诊疗id号
                // Formatting the current time to seconds and parsing it back drops the fraction,
                // e.g. 12:30:45.678 becomes 12:30:45.
                dtAccessionTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            }

            // The transaction starts only after the diagnose id is settled. The id generator is
            // called without this connection, so it is outside the transaction.
            SingleTransaction st = new SingleTransaction(oda);
            st.Begin();
            try
            {
                if (patientData != null)
                {
                    EntityDAO.His.Common.PatientInfoDAO pdao = new EntityDAO.His.Common.PatientInfoDAO(oda);
                    // BeginEdit/EndEdit bracket the two assignments so the row is changed as one
                    // edit before the DAO inserts it.
                    patientData.Tables[0].Rows[0].BeginEdit();

                    //执行的诊疗id号
                    patientData.Tables[0].Rows[0]["DIAGNOSEID"] = strDiagnoseID;
                    // ACCESSIONTIME is written back as a string from DateTime.ToString(), so its
                    // text form follows the current culture's date format.
                    patientData.Tables[0].Rows[0]["ACCESSIONTIME"] = dtAccessionTime.ToString();
                    patientData.Tables[0].Rows[0].EndEdit();
                    pdao.insertEntity(patientData);
                }
                InfectionReportCardDAO Dao = new InfectionReportCardDAO(oda);
                infecctionData.Tables[0].Rows[0].BeginEdit();
                // The new card's REPORTID is taken from GetMaxSerialNo for IF_INFECTIONREPORTCARD
                // on the transaction's connection. The card also gets the same DIAGNOSEID as the
                // patient, which ties the two records together.
                infecctionData.Tables[0].Rows[0]["REPORTID"] = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(oda, "IF_INFECTIONREPORTCARD");
                infecctionData.Tables[0].Rows[0]["DIAGNOSEID"] = strDiagnoseID;
                infecctionData.Tables[0].Rows[0].EndEdit();
                Dao.insertEntity(infecctionData);

                // REPORTID is read back from the row after the insert and converted to int; the
                // serial value must therefore be numeric, or Convert.ToInt32 throws and the whole
                // report rolls back.
                int reportID = Convert.ToInt32(infecctionData.Tables[0].Rows[0]["REPORTID"]);
                SufferCaseDAO sufferDAO = new SufferCaseDAO(oda);
                // Every row of the first table in sufferData is stamped with the new REPORTID
                // before the batch insert, which links the suffer cases to this card.
                foreach (DataRow dr in sufferData.Tables[0].Rows)
                {
                    dr.BeginEdit();
                    dr["REPORTID"] = reportID;
                    dr.EndEdit();
                }
                sufferDAO.insertEntity(sufferData);

                // Occupation rows get the same REPORTID stamping, then are inserted in one DAO
                // call.
                SufferOccupationDAO suffOccupDAO = new SufferOccupationDAO(oda);
                foreach (DataRow dr in sufOccupData.Tables[0].Rows)
                {
                    dr.BeginEdit();
                    dr["REPORTID"] = reportID;
                    dr.EndEdit();
                }
                suffOccupDAO.insertEntity(sufOccupData);

                SufferILLDAO suffILLDAO = new SufferILLDAO(oda);
                // Each illness row needs two values: its own SUFFERILLID, requested from
                // GetMaxSerialNo once per row, and the shared REPORTID.
                foreach (DataRow dr in sufILLData.Tables[0].Rows)
                {
                    dr.BeginEdit();
                    dr["SUFFERILLID"] = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(oda, "IF_SUFFERILL");
                    dr["REPORTID"] = reportID;
                    dr.EndEdit();
                }
                suffILLDAO.insertEntity(sufILLData);
                // Commit happens only after the patient, the card and all three child inserts have
                // succeeded.
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                oda.Close();
            }
        }

        /// <summary>
        /// 更新传染病检查记录单
        /// </summary>
        /// <param name="infecctionData"></param>
        /// <param name="patientData"></param>
        public void UpdateReport(DataSet infecctionData, DataSet patientData, DataSet sufferData, DataSet sufOccupData, DataSet sufILLData)
        {
            // UpdateReport updates the patient and card rows in place and replaces the three child
            // tables, all inside one transaction.
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            SingleTransaction st = new SingleTransaction(oda);
            st.Begin();
            try
            {
                //patient
                EntityDAO.His.Common.PatientInfoDAO pdao = new EntityDAO.His.Common.PatientInfoDAO(oda);
                // Patient data is updated without a null check, unlike the null check in
                // InsertReport.
                pdao.updateEntity(patientData);

                //ReportCard
                InfectionReportCardDAO Dao = new InfectionReportCardDAO(oda);
                Dao.updateEntity(infecctionData);

                // The report id is read from the table named IF_INFECTIONREPORTCARD, so the card
                // DataSet must contain a table under that name, not just a first table.
                string reportID = infecctionData.Tables["IF_INFECTIONREPORTCARD"].Rows[0]["REPORTID"].ToString();
                //occupation
                SufferOccupationDAO suffOccupDAO = new SufferOccupationDAO(oda);
                // Delete-then-insert replaces the occupation rows for this REPORTID. The incoming
                // rows are not stamped here, so they must already carry the REPORTID.
                suffOccupDAO.DeleteByPrimaryKey(reportID);
                suffOccupDAO.insertEntity(sufOccupData);

                //suffer
                SufferCaseDAO sufferDAO = new SufferCaseDAO(oda);
                // Suffer case rows are replaced the same way, and their REPORTID must likewise
                // already be set by the caller.
                sufferDAO.DeleteByPrimaryKey(reportID);
                sufferDAO.insertEntity(sufferData);

                //suffILL
                SufferILLDAO suffILLDAO = new SufferILLDAO(oda);
                // The existing illness rows are deleted first. Re-inserted rows each get a new
                // SUFFERILLID from GetMaxSerialNo, so illness ids change on every update.
                suffILLDAO.DeleteByPrimaryKey(reportID);
                foreach (DataRow dr in sufILLData.Tables[0].Rows)
                {
                    dr.BeginEdit();
                    dr["SUFFERILLID"] = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(oda, "IF_SUFFERILL");
                    // An empty SUBILLID is turned into DBNull before insert, e.g. "" is stored as
                    // NULL while "12" is kept as is.
                    dr["SUBILLID"] = dr["SUBILLID"].ToString().Length > 0 ? dr["SUBILLID"] : DBNull.Value;
                    dr.EndEdit();
                }
                suffILLDAO.insertEntity(sufILLData);

                // Commit covers the patient update, the card update and all three
                // delete-and-insert pairs together.
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                oda.Close();
            }
        }


        /// <summary>
        /// 获取最大登记序号
        /// </summary>
        public int FindMaxReportID()
        {
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            try
            {
                InfectionReportCardDAO Dao = new InfectionReportCardDAO(oda);
                // Returns the DAO's maximum report id as an int; no transaction is needed for this
                // read.
                return Dao.FindMaxReportID();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                oda.Close();
            }
        }

        /// <summary>
        /// 查询所有登记的传染病报告卡
        /// </summary>
        public DataSet FindAllReportCards(int sign)
        {
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            try
            {
                InfectionReportCardDAO Dao = new InfectionReportCardDAO(oda);
                // The sign flag is passed to the DAO unchanged; its meaning is decided there.
                return Dao.FindAllReportCards(sign);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                oda.Close();
            }
        }

        /// <summary>
        /// 查询某张传染病报告卡的详细信息
        /// </summary>
        public DataSet FindEvery(string rid)
        {
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            try
            {
                InfectionReportCardDAO Dao = new InfectionReportCardDAO(oda);
                // The rid string goes straight to the DAO's detail query for one report card.
                return Dao.FindEvery(rid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                oda.Close();
            }
        }

        /// <summary>
        /// 按照传染病类型查询
        /// </summary>
        public DataSet FindReportByInfectionType(int type, string beginTime, string endTime)
        {
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            try
            {
                InfectionReportCardDAO Dao = new InfectionReportCardDAO(oda);
                // Type and the begin and end times are passed through as given; the times stay
                // strings, and any parsing is left to the DAO.
                return Dao.FindReportByInfectionType(type, beginTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                oda.Close();
            }
        }

        /// <summary>
        /// 按照名称查询传染病流行病学调查
        /// </summary>
        public DataSet FindReportInfectionByILLName(string illName, DateTime reportTime, DateTime rTime)
        {
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            try
            {
                InfectionReportCardDAO Dao = new InfectionReportCardDAO(oda);
                // Unlike the type query, this name query takes its time bounds as DateTime values
                // and passes them to the DAO as they are.
                return Dao.FindReportInfectionByILLName(illName, reportTime, rTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                oda.Close();
            }
        }

        /// <summary>
        /// 按照时间和传染病类型查询
        /// </summary>
        public DataSet FindByTimeAndType(string beginTime, string endTime, int type, int sign)
        {
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            try
            {
                InfectionReportCardDAO Dao = new InfectionReportCardDAO(oda);
                // Combines the time range, type and sign filters in one DAO call, with arguments
                // passed in the same order.
                return Dao.FindByTimeAndType(beginTime, endTime, type, sign);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                oda.Close();
            }
        }

        /// <summary>
        /// 查询所有登记的传染病报告卡
        /// </summary>
        public DataSet FindAllReportCards(string _DIAGNOSEID)
        {
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            try
            {
                InfectionReportCardDAO Dao = new InfectionReportCardDAO(oda);
                // Overload of FindAllReportCards that filters by a diagnose id string instead of
                // the int flag; which overload runs depends on the argument type.
                return Dao.FindAllReportCards(_DIAGNOSEID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                oda.Close();
            }
        }

        /// <summary>
        /// 根据查看条件中的InHosID查询报卡
        /// </summary>
        /// <returns></returns>
        public DataSet FindRIDbyInHosID(string InHosID)
        {
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            try
            {
                InfectionReportCardDAO Dao = new InfectionReportCardDAO(oda);
                // Passes the in-hospital id to the DAO to look up the matching report cards.
                return Dao.FindRIDbyInHosID(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                oda.Close();
            }
        }

        /// <summary>
        /// The empty constructor leaves nothing to set up, since each method creates its own
        /// connection and DAOs.
        /// </summary>
        public InfectionReportCardRules()
        {
        }

    }
}
