/*
 * Manages template records through CEmrTemplateDAO. Writes go through a private helper, while the
 * reads and the delete each open their own connection. The helper gets a connection from the base
 * class by connection-string index, opens it and starts a SingleTransaction. It then passes the
 * connection and a new DAO to a delegate, commits, and returns the delegate's integer. Both insert
 * methods give each template a new GUID string as its ID before calling the DAO. Every method
 * closes its connection in a finally block and rethrows failures as LogonException with the
 * original exception as inner exception.
 */
using System;
using Sylatro.Data;
using EntityData.His.Common;
using EntityDAO.His.Common;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityDAO.His;
using IBusinessRules.His.Common;


namespace BusinessRules.His.Common
{
    public class EmrTemplateRules : BusinessRulesBase, IEmrTemplateRules
    {
        /// <summary>
        /// The delegate's return value becomes the method's result. If the delegate throws, the
        /// transaction is rolled back, so nothing it wrote through this connection is committed.
        /// Every caller in this class passes null for the index.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, CEmrTemplateDAO, int> func)
        {
            IDataAccess dataAccess = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();

            try
            {
                CEmrTemplateDAO dao = new CEmrTemplateDAO(dataAccess);
                // The delegate gets the same connection the DAO was built on, so any extra work it
                // does joins the same transaction.
                int returnValue = func(dataAccess, dao);
                // Commit comes after the delegate, so all DAO calls made inside it are committed
                // together or not at all.
                trans.Commit();
                return returnValue;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public int Insert(CEmrTemplateData entity)
        {
            return this.Common(null, (data, dao) =>
            {
                // Any TemplateID already set on the entity is overwritten, so the ID is always a
                // new GUID string. The caller's object holds that ID after the call.
                entity.TemplateID = Guid.NewGuid().ToString();
                return dao.Insert(entity);
            });
        }

        public void Insert(EntityList<CEmrTemplateData> list)
        {
            this.Common(null, (data, dao) =>
            {
                foreach (CEmrTemplateData item in list)
                {
                    // Each item gets its own GUID, and all inserts share one transaction. For
                    // example, if the third of five inserts throws, the first two are rolled back
                    // as well.
                    item.TemplateID = Guid.NewGuid().ToString();
                    dao.Insert(item);
                }
                // AcceptChange runs inside the delegate, after every insert but before the helper
                // commits.
                list.AcceptChange();
                // The helper needs an int result; this 1 does not reflect how many items were
                // inserted and is dropped by the void method.
                return 1;
            });
        }

        public int Update(CEmrTemplateData entity)
        {
            return this.Common(null, (data, dao) =>
            {
                // The DAO's own return value is passed back unchanged through the helper.
                return dao.Update(entity);
            });
        }

        public int Delete(string id)
        {
            // The delete runs without a SingleTransaction, so this method commits nothing and
            // rolls nothing back.
            IDataAccess dataAccess = this.GetDataAccessByConnectionStringIndex(null);
            dataAccess.Open();

            try
            {
                CEmrTemplateDAO dao = new CEmrTemplateDAO(dataAccess);
                return dao.Delete(id);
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

        public EntityList<CEmrTemplateData> GetAll(string operatorid, string strname, string userid)
        {
            IDataAccess dataAccess = this.GetDataAccessByConnectionStringIndex(null);
            dataAccess.Open();

            try
            {
                CEmrTemplateDAO dao = new CEmrTemplateDAO(dataAccess);
                // All three arguments go to the DAO as given; none of them is checked for null
                // here.
                return dao.GetAll(operatorid, strname, userid);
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

        public EntityList<CEmrTemplateData> GetByType(string tempType)
        {
            IDataAccess dataAccess = this.GetDataAccessByConnectionStringIndex(null);
            dataAccess.Open();

            try
            {
                CEmrTemplateDAO dao = new CEmrTemplateDAO(dataAccess);
                // Connection handling matches GetAll: open, query, close in finally, and wrap any
                // error.
                return dao.GetByType(tempType);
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

        public EntityList<CEmrTemplateData> GetByType(string tempType, string operatorid)
        {
            IDataAccess dataAccess = this.GetDataAccessByConnectionStringIndex(null);
            dataAccess.Open();

            try
            {
                CEmrTemplateDAO dao = new CEmrTemplateDAO(dataAccess);
                // This overload also passes an operator ID along with the template type.
                return dao.GetByType(tempType, operatorid);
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

        public EntityList<CEmrTemplateData> GetForDoctor(string userid, string officeid, string filters)
        {
            IDataAccess dataAccess = this.GetDataAccessByConnectionStringIndex(null);
            dataAccess.Open();

            try
            {
                CEmrTemplateDAO dao = new CEmrTemplateDAO(dataAccess);
                // The filters string goes to the DAO unchanged, together with the user and office
                // IDs.
                return dao.GetForDoctor(userid, officeid, filters);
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
    }
}
