/*
 * Passes DataSet-based insert, update, delete and lookup requests for MedordType records through
 * to MedordTypeRules and returns whatever DataSet that layer produces. Each method builds its own
 * rules object inside a try block, so no state survives between calls. Any failure, including one
 * from the rules constructor, is rethrown as a LogonException that keeps the original as its inner
 * exception. Deriving from MarshalByRefObject lets a caller in another application domain use an
 * instance through a proxy, with the calls running where the object was created.
 */
using System;
using System.Collections;
using System.Data;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;


namespace BusinessFacade.His.Common 
{
	/// <summary>
	/// The class holds no fields of its own, so calls share nothing at this level.
	/// </summary>
	public class MedordTypeFacade : MarshalByRefObject
	{

        /// <summary>
        /// The empty constructor does no setup; every dependency is created per call inside the
        /// methods.
        /// </summary>
        public MedordTypeFacade()
        {
        }
        /// <summary>
        /// Inserts a new entity into the collection.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // A fresh MedordTypeRules is built for each call and is not kept afterwards.
                MedordTypeRules myMedordTypeRules = new MedordTypeRules();
                // The DataSet is handed over as given; the rules layer decides which tables and
                // rows in it are written.
                myMedordTypeRules.insertEntity(entityData);
            }
            catch (Exception myexception)
            {
                throw new LogonException(myexception.Message, myexception);
            }
        }

        /// <summary>
        /// Updates an existing entity in the collection.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                MedordTypeRules myMedordTypeRules = new MedordTypeRules();
                myMedordTypeRules.updateEntity(entityData);
            }
            catch (Exception myexception)
            {
                throw new LogonException(myexception.Message, myexception);
            }
        }

        #region public void deleteEntity(DataSet entityData)

        /// <summary>
        /// Delete existing entity from  the collection.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                MedordTypeRules myMedordTypeRules = new MedordTypeRules();
                myMedordTypeRules.deleteEntity(entityData);
            }
            catch (Exception myexception)
            {
                throw new LogonException(myexception.Message, myexception);
            }
        }
        #endregion

        #region public DataSet FindByPrimaryKey(object strKeyValue)
        /// <summary>
        /// Returns Entity that matches the specified primary key value.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                MedordTypeRules myMedordTypeRules = new MedordTypeRules();
                return myMedordTypeRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception myexception)
            {
                throw new LogonException(myexception.Message, myexception);
            }
        }
        #endregion

        #region public DataSet FindByPrimaryKey(ArrayList KeyValue)
        /// <summary>
        /// Returns Entity that matches the specified primary key value.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                MedordTypeRules myMedordTypeRules = new MedordTypeRules();
                // An ArrayList argument binds to this overload rather than the object one because
                // ArrayList is the more specific parameter type; a list passed through a variable
                // typed as object reaches the single-key form instead.
                return myMedordTypeRules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception myexception)
            {
                throw new LogonException(myexception.Message, myexception);
            }
        }
        #endregion

        #region public DataSet FindAll()
        /// <summary>
        /// Obtains all the Entitys in the collection.
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                MedordTypeRules myMedordTypeRules = new MedordTypeRules();
                return myMedordTypeRules.FindAll();
            }
            catch (Exception myexception)
            {
                throw new LogonException(myexception.Message, myexception);
            }
        }
        #endregion
        #region public DataSet FindByMedordType(string MedordType)
        /// <summary>
        /// 按医嘱类型查找记录
        /// </summary>
        public DataSet FindByMedordType(string MedordType)
        {
            try
            {
                MedordTypeRules myRules = new MedordTypeRules();
                // The MedordType string goes to the rules layer unchanged; no trimming or empty
                // check is done here.
                return myRules.FindByMedordType(MedordType);
            }
            catch (Exception myexception)
            {
                throw new LogonException(myexception.Message, myexception);
            }
        }
        #endregion
        #region public DataSet FindByCustom(string condition)
        /// <summary>
        ///  Finds all the Entitys in the collection that matches the specified custom pattern. 
        /// </summary>
        public DataSet FindByCustom(string condition)
        {
            try
            {
                MedordTypeRules myMedordTypeRules = new MedordTypeRules();
                // The condition string is forwarded exactly as the caller wrote it; the facade
                // adds nothing to it.
                return myMedordTypeRules.FindByCustom(condition);
            }
            catch (Exception myexception)
            {
                throw new LogonException(myexception.Message, myexception);
            }
        }
        #endregion
        #region public DataSet FindAllAutoMedOrd()
        /// <summary>
        /// 找出相关的已经维护好的自动开立医嘱并放入Dataset
        /// 以供医生选择。
        /// </summary>
        public DataSet FindAllAutoMedOrd()
        {
            try
            {
                MedordTypeRules optsettingRules = new MedordTypeRules();
                // FindAllAutoMedOrd takes no arguments, so the selection comes entirely from the
                // rules layer.
                return optsettingRules.FindAllAutoMedOrd();
            }
            catch (System.Exception myexception)
            {
                // Uses the fully qualified name of the same LogonException that the other catches
                // reach through the using directive, so callers see no difference.
                throw new Sylatro.ExceptionManagement.LogonException(myexception.Message, myexception);
            }
        }
        #endregion
    }
}
