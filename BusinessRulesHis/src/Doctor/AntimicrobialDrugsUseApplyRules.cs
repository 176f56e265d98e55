/*
 * Business-layer entry points that forward each call to AntimicrobialDrugsUseApplyDAO, each on a
 * fresh connection from DataAccessFactory.instance that is closed in finally. Every method
 * rethrows any exception from the DAO as LogonException, keeping the original message and the
 * original as inner exception. Only insertEntity wraps its work in a SingleTransaction; the
 * updates and queries call the DAO directly on the open connection. No state is kept between
 * calls: each method builds its own connection and DAO, so separate calls never share a
 * transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityData;
using EntityData.His.Doctor;
using EntityDAO.His.Doctor;

namespace BusinessRules.His.Doctor
{
    public class AntimicrobialDrugsUseApplyRules 
    {
        public AntimicrobialDrugsUseApplyRules()
        {
        }
        #region insert
        /// <summary>
        /// Opens a connection, begins a SingleTransaction on it and inserts through the DAO. Commit
        /// is reached only when dao.insertEntity returns normally, and the DAO's int result is
        /// passed back unchanged.
        /// </summary>
        public int insertEntity(CAntimicrobialdrugsuseapplyData entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            try
            {
                AntimicrobialDrugsUseApplyDAO dao = new AntimicrobialDrugsUseApplyDAO(data);
                int ret = dao.insertEntity(entityData);
                st.Commit();
                return ret;
            }
            catch (Exception ex)
            {
                // Callers see every failure as LogonException, including database errors, so they
                // must catch that type and read InnerException for the underlying cause.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs on success and on failure alike, so the connection is released after Commit
                // as well as after a thrown exception.
                data.Close();
            }
        }
        #endregion

        #region select
        /// <summary>
        /// Forwards the four filter values unchanged to the DAO's matching selectCount overload,
        /// with no transaction for this read. A DataSet is disconnected, so the result stays usable
        /// after finally closes the connection.
        /// </summary>
        public DataSet selectCount(string id, int parentNo, int childNo, int span)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                AntimicrobialDrugsUseApplyDAO dao = new AntimicrobialDrugsUseApplyDAO(data);
                return dao.selectCount(id, parentNo, childNo, span);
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
        /// Two-argument form of the same query, forwarding only id and parentNo to the DAO's
        /// two-argument overload.
        /// </summary>
        public DataSet selectCount(string id, int parentNo)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                AntimicrobialDrugsUseApplyDAO dao = new AntimicrobialDrugsUseApplyDAO(data);
                return dao.selectCount(id, parentNo);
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
        /// Parameterless query; the DAO's DataSet is returned as is.
        /// </summary>
        public DataSet selectRoleDoctor()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                AntimicrobialDrugsUseApplyDAO dao = new AntimicrobialDrugsUseApplyDAO(data);
                return dao.selectRoleDoctor();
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

        #region update
        /// <summary>
        /// Forwards the six advice strings, the result code, id and time to the DAO in that order
        /// and returns its int. Unlike insertEntity, no SingleTransaction wraps the call, so the
        /// DAO statement runs directly on the plain connection.
        /// </summary>
        public int updateResult(string advice1, string advice2, string advice3, string advice4, string advice5, string advice6, int result, string id, DateTime time)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                AntimicrobialDrugsUseApplyDAO dao = new AntimicrobialDrugsUseApplyDAO(data);
                return dao.updateResult(advice1, advice2, advice3, advice4, advice5, advice6, result, id, time);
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
        /// Although it sits in the update region, this only reads: it forwards id and time to the
        /// DAO's selectCount(id, time) overload and returns that DataSet.
        /// </summary>
        public DataSet selectRoleDoctor(string id, DateTime time)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                AntimicrobialDrugsUseApplyDAO dao = new AntimicrobialDrugsUseApplyDAO(data);
                return dao.selectCount(id, time);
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
        /// Updates through the DAO with no SingleTransaction and returns the DAO's result. The
        /// entity object is handed to the DAO as the caller passed it.
        /// </summary>
        public int updateEntity(CAntimicrobialdrugsuseapplyData entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            
            try
            {
                AntimicrobialDrugsUseApplyDAO dao = new AntimicrobialDrugsUseApplyDAO(data);
                int ret = dao.updateEntity(entityData);
                return ret;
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
        #region 修改不合理用药
        /// <summary>
        /// Reads the list for one user id through the DAO on a fresh connection.
        /// </summary>
        public DataSet selectInfoList(string userid)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                AntimicrobialDrugsUseApplyDAO dao = new AntimicrobialDrugsUseApplyDAO(data);
                return dao.selectInfoList(userid);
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
        /// Same list, narrowed by dt1 and dt2. Both dates go to the DAO unchanged, so the ordering
        /// of the pair and whether the ends are inclusive depend on the DAO's query.
        /// </summary>
        public DataSet selectInfoList(DateTime dt1, DateTime dt2,string userid)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                AntimicrobialDrugsUseApplyDAO dao = new AntimicrobialDrugsUseApplyDAO(data);
                return dao.selectInfoList(dt1, dt2,userid);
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
        /// All four keys arrive as strings here, including parentNo and childNo, unlike the int
        /// parameters of selectCount. They are forwarded exactly as given.
        /// </summary>
        public DataSet selectSpecialResorn(string inhosID, string parentNo, string childNo, string longortemp)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                AntimicrobialDrugsUseApplyDAO dao = new AntimicrobialDrugsUseApplyDAO(data);
                return dao.selectSpecialResorn(inhosID, parentNo, childNo, longortemp);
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
