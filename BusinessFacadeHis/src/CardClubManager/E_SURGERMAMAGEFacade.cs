/*
 * Passes record maintenance and lookups for E_SURGERMAMAGE data straight to E_SURGERMAMAGERules.
 * It also creates, removes and finds link records addressed by an iUCODENO and an iOCODENO string.
 * Every method builds its own E_SURGERMAMAGERules inside a try block, forwards its arguments
 * unchanged and returns whatever the rules call returns. The facade therefore holds no state, and
 * its calls can come in any order. Any exception from that block, construction of the rules object
 * included, is rethrown as a LogonException carrying the original message and the original
 * exception.
 */
namespace BusinessFacade.His.CardClubManager
{
    using System;
    using System.Collections;
    using System.Data;
    using Sylatro.ExceptionManagement;
    using BusinessRules.His.CardClubManager;

    /// <summary>
    /// Deriving from MarshalByRefObject lets a caller in another application domain work with an
    /// instance through a remoting proxy instead of a serialized copy.
    /// </summary>
    public class E_SURGERMAMAGEFacade : MarshalByRefObject
    {
        /// <summary>
        /// The class has no fields, so this parameterless constructor has nothing to set up.
        /// </summary>
        public E_SURGERMAMAGEFacade()
        {
        }

        /// <summary>
        /// 新增记录
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // A new rules object per call means nothing from an earlier insert, update or
                // query carries over to the next one.
                E_SURGERMAMAGERules rules = new E_SURGERMAMAGERules();
                rules.insertEntity(entityData);
            }
            catch (Exception exc)
            {
                // Catching the base Exception turns every failure into a LogonException. The
                // original stays reachable as the inner exception, so its type and stack trace are
                // not lost.
                throw (new LogonException(exc.Message, exc));
            }
        }

        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                E_SURGERMAMAGERules rules = new E_SURGERMAMAGERules();
                rules.updateEntity(entityData);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                E_SURGERMAMAGERules rules = new E_SURGERMAMAGERules();
                rules.deleteEntity(entityData);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }

        /// <summary>
        /// 按主键查询记录
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                E_SURGERMAMAGERules rules = new E_SURGERMAMAGERules();
                // The key arrives as an untyped Object and is handed on as is; any conversion to
                // the key column's type happens in the rules layer.
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }

        /// <summary>
        /// 按主键查询记录（以字符串数组的方式实现，主键可以是复合主键）
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                E_SURGERMAMAGERules rules = new E_SURGERMAMAGERules();
                // This overload serves a compound key. The ArrayList is passed on untouched, so
                // the order of its items is exactly the order the caller built.
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        /// <summary>
        /// INHOSID and INHOSTIMES are forwarded together with no check here, so a null or empty id
        /// or a zero or negative count reaches the rules query unchanged.
        /// </summary>
        public DataSet GetOnePatientRecordByINHOSID_INHOSTIMES(string INHOSID, int INHOSTIMES)
        {
            try
            {
                E_SURGERMAMAGERules rules = new E_SURGERMAMAGERules();
                return rules.GetOnePatientRecordByINHOSID_INHOSTIMES(INHOSID, INHOSTIMES);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }

        //新增手术与医生的对应记录
        public void insertEntityDocAndOps(string iUCODENO, string iOCODENO)
        {
            try
            {
                E_SURGERMAMAGERules rules = new E_SURGERMAMAGERules();
                // The link is written from two plain strings rather than a DataSet.
                // deleteEntityDocAndOps and FindByPrimaryKeyDocAndOps take the same iUCODENO and
                // iOCODENO pair in the same order.
                rules.insertEntityDocAndOps(iUCODENO, iOCODENO);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        //删除手术与医生的对应记录
        public void deleteEntityDocAndOps(string iUCODENO, string iOCODENO)
        {
            try
            {
                E_SURGERMAMAGERules rules = new E_SURGERMAMAGERules();
                rules.deleteEntityDocAndOps(iUCODENO, iOCODENO);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        //按医生与手术编码查对应记录
        public DataSet FindByPrimaryKeyDocAndOps(string iUCODENO, string iOCODENO)
        {
            try
            {
                E_SURGERMAMAGERules rules = new E_SURGERMAMAGERules();
                return rules.FindByPrimaryKeyDocAndOps(iUCODENO, iOCODENO);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }
        }
        //获取医生手术对应关系信息
        public DataSet FindDocAndOps(string iUCODENO)
        {
            try
            {
                E_SURGERMAMAGERules rules = new E_SURGERMAMAGERules();
                // Only iUCODENO is forwarded, leaving iOCODENO unfiltered, whereas
                // FindByPrimaryKeyDocAndOps passes both values.
                return rules.FindDocAndOps(iUCODENO);
            }
            catch (Exception exc)
            {
                throw (new LogonException(exc.Message, exc));
            }

        }
    }

}
