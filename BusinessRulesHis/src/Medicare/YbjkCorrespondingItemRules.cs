/*
 * Passes YbjkCorrespondingItem data between callers and YbjkCorrespondingItemDAO, as DataSet
 * objects for rows and lookups and as a string for FindByMaxItemNoHis. Each method creates its own
 * data access through DataAccessFactory.instance, opens it, and closes it in finally, rethrowing
 * any exception as LogonException with the original inside. insertEntity, updateEntity and
 * deleteEntity add a SingleTransaction that commits when the DAO call returns and rolls back when
 * it throws. The finders, DealSysInitial, FindByMaxItemNoHis and GetDiffenentPrihisForHis run on
 * the open connection without one. No state is kept between calls.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityDAO.His.Medicare;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Medicare
{
    /// <summary>
    /// Takes no connection index; every method uses CreateDataAccess() called with no arguments.
    /// </summary>
    public class YbjkCorrespondingItemRules
    {
        public YbjkCorrespondingItemRules()
        {
        }

        /// <summary>
        /// insert YbjkCorrespondingItem entity
        /// </summary>
        /// <param name="entityData">the entity object</param>
        public void insertEntity(DataSet entityData)
        {
            // Commit is reached only after the DAO has finished with the whole DataSet, so a
            // failure partway through rolls back whatever had already been written.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();

            da.Open();
            SingleTransaction trans = new SingleTransaction(da);
            trans.Begin();
            try
            {
                //调用明细的数据访问类
                YbjkCorrespondingItemDAO entityDAO = new YbjkCorrespondingItemDAO(da);
                entityDAO.insertEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Rollback runs before the rethrow, and the finally block then closes the
                // connection.
                trans.Rollback();
                throw new LogonException(ex.Message, ex);

            }
            finally
            {
                da.Close();
            }

        }

        /// <summary>
        /// update YbjkCorrespondingItem entity
        /// </summary>
        /// <param name="entityData">the entity object</param>
        public void updateEntity(DataSet entityData)
        {

            // Same transactional sequence as insertEntity, but calling the DAO's update.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();

            da.Open();
            SingleTransaction trans = new SingleTransaction(da);
            trans.Begin();
            try
            {
                //调用明细的数据访问类
                YbjkCorrespondingItemDAO entityDAO = new YbjkCorrespondingItemDAO(da);
                entityDAO.updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);

            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// delete YbjkCorrespondingItem entity
        /// </summary>
        /// <param name="entityData">the entity object</param>
        public void deleteEntity(DataSet entityData)
        {

            // Same transactional sequence as insertEntity, but calling the DAO's delete with the
            // whole DataSet.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();

            da.Open();
            SingleTransaction trans = new SingleTransaction(da);
            trans.Begin();
            try
            {
                //调用明细的数据访问类
                YbjkCorrespondingItemDAO entityDAO = new YbjkCorrespondingItemDAO(da);
                entityDAO.deleteEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);

            }
            finally
            {
                da.Close();
            }

        }

        /// <summary>
        /// FindByPrimaryKey YbjkCorrespondingItem entity
        /// </summary>
        /// <param name="strKeyValue">the entity object key word</param>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // The key is typed as object, so any check of its type is left to the DAO; reads like
            // this one open no transaction.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                //明细的数据访问类对象
                YbjkCorrespondingItemDAO entityDAO = new YbjkCorrespondingItemDAO(da);
                return entityDAO.FindByPrimaryKey(strKeyValue);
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
        /// find YbjkCorrespondingItem entity by PrimaryKey
        /// </summary>
        /// <param name="KeyValue"> Condition value</param>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // C# resolves to this overload rather than the object one when the argument's static
            // type is ArrayList; the list reaches the DAO unchanged.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                //明细的数据访问类对象
                YbjkCorrespondingItemDAO entityDAO = new YbjkCorrespondingItemDAO(da);
                return entityDAO.FindByPrimaryKey(KeyValue);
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
        /// find YbjkCorrespondingItem entity by ItemType
        /// </summary>
        /// <param name="ItemType">Item type</param>
        public DataSet FindByItemType(string ItemType)
        {
            // ItemType is not checked or converted here, so null or empty values reach the DAO as
            // given.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                //明细的数据访问类对象
                YbjkCorrespondingItemDAO entityDAO = new YbjkCorrespondingItemDAO(da);
                return entityDAO.FindByItemType(ItemType);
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
        /// find YbjkCorrespondingItem entity by ItemNoHis
        /// </summary>
        /// <param name="ItemType">Item type</param>
        /// <param name="Itemnohis">Itemnohis</param>
        public DataSet FindYbItemByItemnohis(string ItemType, string Itemnohis)
        {
            // The three FindYbItemByItemnohis overloads differ only in the extra filters they
            // forward: none here, hospitalName in the next one, and Itemdatahis with flag in the
            // last. Each goes to the DAO overload with the same parameter list.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                //明细的数据访问类对象
                YbjkCorrespondingItemDAO entityDAO = new YbjkCorrespondingItemDAO(da);
                return entityDAO.FindYbItemByItemnohis(ItemType, Itemnohis);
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
        /// find YbjkCorrespondingItem entity by ItemNoHis
        /// </summary>
        /// <param name="ItemType">Item type</param>
        /// <param name="Itemnohis">Itemnohis</param>
        public DataSet FindYbItemByItemnohis(string ItemType, string Itemnohis, string hospitalName)
        {
            // hospitalName is forwarded unchanged with ItemType and Itemnohis to the
            // three-argument DAO overload.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                //明细的数据访问类对象
                YbjkCorrespondingItemDAO entityDAO = new YbjkCorrespondingItemDAO(da);
                return entityDAO.FindYbItemByItemnohis(ItemType, Itemnohis, hospitalName);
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
        /// find YbjkCorrespondingItem entity by ItemNoHis
        /// </summary>
        /// <param name="ItemType">Item type</param>
        /// <param name="Itemnohis">Itemnohis</param>
        public DataSet FindYbItemByItemnohis(string ItemType, string Itemnohis, int Itemdatahis, string flag)
        {
            // Itemdatahis is an int and flag a string, and both go unchanged to the four-argument
            // DAO overload.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                //明细的数据访问类对象
                YbjkCorrespondingItemDAO entityDAO = new YbjkCorrespondingItemDAO(da);
                return entityDAO.FindYbItemByItemnohis(ItemType, Itemnohis, Itemdatahis, flag);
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
        /// find YbjkCorrespondingItem entity by ItemNamehis
        /// </summary>
        /// <param name="ItemType">Item type</param>
        /// <param name="Itemnamehis">Itemnamehis</param>
        public DataSet FindYbItemByItemnamehis(string ItemType, string Itemnamehis)
        {
            // This is a lookup by Itemnamehis rather than Itemnohis; both arguments pass straight
            // to the DAO.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                //明细的数据访问类对象
                YbjkCorrespondingItemDAO entityDAO = new YbjkCorrespondingItemDAO(da);
                return entityDAO.FindYbItemByItemnamehis(ItemType, Itemnamehis);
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
        /// 处理系统类初始化数据
        /// </summary>
        public void DealSysInitial()
        {
            // Runs the DAO's DealSysInitial on an open connection without opening a
            // SingleTransaction here, so any grouping of its statements is left to the DAO. It
            // returns nothing and reports failure only by throwing LogonException.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                //明细的数据访问类对象
                YbjkCorrespondingItemDAO entityDAO = new YbjkCorrespondingItemDAO(da);
                entityDAO.DealSysInitial();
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
        public string FindByMaxItemNoHis(string ItemType)
        {
            // Returns the DAO's string result directly; the value is produced before the finally
            // block closes the connection.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                //明细的数据访问类对象
                YbjkCorrespondingItemDAO entityDAO = new YbjkCorrespondingItemDAO(da);
                return entityDAO.FindByMaxItemNoHis(ItemType);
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


        ///<summary>
        /// 根据类别查询医保字典中的Prihisdata
        ///</summary>
        ///<param name="itemType">类别：1诊疗项目，药品字典类别1：普通药品 2：中草药 3：医院制剂</param>
        ///<returns>DataSet数据集(方式一：多个表形式);DataTable数据表(方式二：单个表形式)</returns>
        public DataSet GetDiffenentPrihisForHis(string itemType)
        {
            // itemType is passed to the DAO unchanged, and the DataSet it returns is handed back
            // after the connection is closed in finally.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                //明细的数据访问类对象
                YbjkCorrespondingItemDAO entityDAO = new YbjkCorrespondingItemDAO(da);
                return entityDAO.GetDiffenentPrihisForHis(itemType);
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
