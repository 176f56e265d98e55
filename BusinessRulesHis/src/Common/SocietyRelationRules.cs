/*
 * Wraps SocietyRelationDAO calls so that each data method opens its own connection from
 * DataAccessFactory and closes it in finally. The insert, update and delete methods also run
 * inside a SingleTransaction on that same connection: it commits on success and rolls back on any
 * exception. Every failure, including read failures, is rethrown as LogonException carrying the
 * original message and inner exception. No state is kept between calls. insertEntity gives new
 * RELATIONID values to added rows of the DataSet's first table before saving.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common
{
    public class SocietyRelationRules
    {
        public SocietyRelationRules()
        {
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            //Open connection of database
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            // The transaction and the DAO below are both built on this connection, so the DAO's
            // writes fall inside the transaction.
            dataAccess.Open();

            //Open single transaction of ados.net
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();

            try
            {
                SocietyRelationDAO dao = new SocietyRelationDAO(dataAccess);
                string strMax;
                //Produce new serial no.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Reset for each row so a value from an earlier added row is never carried
                    // over.
                    strMax = "";
                    // Only Added rows get a new key. Modified or deleted rows in the same DataSet
                    // keep their RELATIONID and are still passed to dao.updateEntity.
                    if (dr.RowState == DataRowState.Added)
                    {
                        // The serial number is fetched through the open connection, under the name
                        // "H_RELATION".
                        strMax = MaxSerialNo.GetMaxSerialNo(dataAccess, "H_RELATION");
                        // Pads short values to four characters, for example "7" becomes "0007". A
                        // value of four or more characters, such as "12345", is left unchanged.
                        strMax = strMax.PadLeft(4, '0');
                        dr["RELATIONID"] = strMax;
                    }

                }
                // One call saves all rows, and only after every added row has its key set.
                dao.updateEntity(entityData);

                // Reached only if key generation and saving both succeed. Any exception from
                // either goes to the catch and rolls back.
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                // Callers catching the original exception type will not see it, because it is
                // wrapped here.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //Close connection of database
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            //Open connection of database
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            //Open single transaction of ados.net
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();

            try
            {
                SocietyRelationDAO dao = new SocietyRelationDAO(dataAccess);

                // This is the same DAO call as insertEntity but without key generation, so added
                // rows reach it with whatever RELATIONID they already hold.
                dao.updateEntity(entityData);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //Close connection of database
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            //Open connection of database
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            //Open single transaction of ados.net
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();

            try
            {
                SocietyRelationDAO dao = new SocietyRelationDAO(dataAccess);
                // Removal is delegated wholly to the DAO inside the transaction, so a failure
                // leaves nothing committed.
                dao.deleteEntity(entityData);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //Close connection of database
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Read methods use no transaction, only an open connection.
        /// </summary>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            //Open connection of database
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                SocietyRelationDAO dao = new SocietyRelationDAO(dataAccess);

                // The finally block still closes the connection after this value is computed and
                // before the caller receives it.
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //Close connection of database
                dataAccess.Close();
            }
        }
        public DataSet FindAll()
        {
            //Open connection of database
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                SocietyRelationDAO dao = new SocietyRelationDAO(dataAccess);

                return dao.FindAll();
            }
            catch (Exception ex)
            {
                // Read errors are wrapped the same way as write errors, with no rollback because
                // no transaction was begun.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //Close connection of database
                dataAccess.Close();
            }
        }


        /// <summary>
        ///  同一本院查询所有关系，排除重复
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllNameByDistinct()
        {
            //Open connection of database
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                SocietyRelationDAO dao = new SocietyRelationDAO(dataAccess);

                // The connection is closed in finally once the DAO has returned its result.
                return dao.FindAllNameByDistinct();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //Close connection of database
                dataAccess.Close();
            }
        }



    }
}
