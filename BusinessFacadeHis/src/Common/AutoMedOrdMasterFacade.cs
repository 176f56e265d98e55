/*
 * Exposes the AutoMedOrdMasterRules operations through a remotable object. Each public method
 * builds a new rules object, forwards its arguments unchanged and returns whatever the rules
 * return. No field is kept between calls, so the methods may be called in any order. Any exception
 * raised below comes back as a LogonException that carries the original message and holds the
 * original error as its inner exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets callers in another application domain work with this
    /// instance through a proxy instead of holding a copy of it.
    /// </summary>
    public class AutoMedOrdMasterFacade : MarshalByRefObject
    {
        /// <summary>
        /// There is nothing to set up, because the facade keeps no state of its own.
        /// </summary>
        public AutoMedOrdMasterFacade()
		{
		}
		
		
        //* <summary>
        //* 添加Entity
        //*</summary>
        //*<param name="entityData">DataSet</param>
        public void insertEntity(DataSet entityData ,DataSet entityData1)
        {
            try
            {
                // Both DataSets go to the rules in the order they were received. Callers must
                // therefore supply them in the order that AutoMedOrdMasterRules.insertEntity
                // expects.
                AutoMedOrdMasterRules entityRules = new AutoMedOrdMasterRules();
                entityRules.insertEntity(entityData,entityData1);			
            }
            catch(Exception ex)
            {
                // The new exception takes ex.Message as its message and ex as its InnerException.
                // The caller can still reach the original error and its stack trace through
                // InnerException.
                throw new LogonException(ex.Message,ex);
            }
        }

        //* <summary>
        //* Update Entity
        //*</summary>
        //*<param name="EntityData">DataSet</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                AutoMedOrdMasterRules entityRules = new AutoMedOrdMasterRules();
                entityRules.updateEntity(entityData);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// This overload takes a second DataSet and binds to the two-argument rules overload. The
        /// single-set updateEntity above goes to a different rules method, so choosing the wrong
        /// overload changes which rules code runs.
        /// </summary>
        public void updateEntity(DataSet entityData ,DataSet entityData1)
        {
            try
            {
                AutoMedOrdMasterRules entityRules = new AutoMedOrdMasterRules();
                entityRules.updateEntity(entityData,entityData1);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        //* <summary>
        //* Delete Entity
        //*</summary>
        //*<param name="EntityData">DataSet</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                AutoMedOrdMasterRules entityRules = new AutoMedOrdMasterRules();
                entityRules.deleteEntity(entityData);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        //* <summary>
        //* 根据主键查找
        //*</summary>
        //*<param name="strKeyValue">主键值</param>
        //*<returns>DataSet</returns>
        public DataSet FindByPrimaryKey(string strKeyValue)
        {
            try
            {
                // The key is not checked for null or empty here. The rules alone decide what such
                // a key returns.
                AutoMedOrdMasterRules entityRules = new AutoMedOrdMasterRules();
                return entityRules.FindByPrimaryKey(strKeyValue);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
		
        //* <summary>
        //* 根据主键查找
        //*</summary>
        //*<param name="System.Object[]">主键值(object类型数组)</param>
        //*<returns>DataSet</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                AutoMedOrdMasterRules entityRules = new AutoMedOrdMasterRules();
                return entityRules.FindByPrimaryKey(KeyValue);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        //* <summary>
        //* 查找所有
        //*</summary>
        //*<returns></returns>
        public DataSet FindAll()
        {
            try
            {
                AutoMedOrdMasterRules entityRules = new AutoMedOrdMasterRules();
                return entityRules.FindAll();
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// All six filter values are typed object and are passed on in the order received. The
        /// facade neither converts nor validates them, so null, DBNull or strings reach the rules
        /// unchanged.
        /// </summary>
        public DataSet FindAutoMedOrd(object MedOrdType, object ItemNo, object MedOrd, object FreqID, object UsageID, object ChildRen)
        {
            try
            {
                AutoMedOrdMasterRules entityRules = new AutoMedOrdMasterRules();
                return entityRules.FindAutoMedOrd(MedOrdType,ItemNo,MedOrd,FreqID,UsageID,ChildRen);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
    }
}
