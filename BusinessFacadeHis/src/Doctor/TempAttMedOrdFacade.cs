/*
 * Forwards reads and writes on TEMPATTMEDORD records to TempAttMedOrdRules, creating one new rules
 * object per call and keeping no state on the facade. Writes take a whole DataSet. Lookups return
 * a DataSet found by primary key, by InHosID, by InHosID plus ParentNo, or by barcode, and
 * findISAFFIRM returns a single string. As a MarshalByRefObject the facade can be called across
 * application domains through a proxy. Each method turns any failure into a LogonException built
 * from the original message and exception.
 */
using System;
using System.Data;
using BusinessRules.His.Doctor;

namespace BusinessFacade.His.Doctor
{
    public class TempAttMedOrdFacade : MarshalByRefObject
    {
        public TempAttMedOrdFacade()
        { }

        public void insertEntity(DataSet entityData)
        {
            try
            {
                TempAttMedOrdRules objRules = new TempAttMedOrdRules();
                objRules.insertEntity(entityData);
            }
            catch (Exception e)
            {
                // The fully qualified LogonException name is needed because this file does not
                // import Sylatro.ExceptionManagement; the wrapping is the same as in the other
                // methods.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                TempAttMedOrdRules objRules = new TempAttMedOrdRules();
                objRules.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                TempAttMedOrdRules objRules = new TempAttMedOrdRules();
                objRules.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                TempAttMedOrdRules objRules = new TempAttMedOrdRules();
                return objRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// This overload takes a key made of several values; the facade passes the ArrayList
        /// through untouched, so the order of its items must be the one TempAttMedOrdRules expects.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                TempAttMedOrdRules objRules = new TempAttMedOrdRules();
                return objRules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Find specified record(s) of TEMPATTMEDORD table
        /// </summary>
        /// <param name="InHosID">InHosID</param>
        public DataSet FindTempAttMedOrdByInHosID(string InHosID)
        {
            try
            {
                TempAttMedOrdRules objRules = new TempAttMedOrdRules();
                return objRules.FindTempAttMedOrdByInHosID(InHosID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// FindTempAttMedOrd
        /// </summary>
        /// <param name="InHosID">InHosID</param>
        /// <param name="ParentNo">ParentNo</param>
        /// <returns>DataSet</returns>
        public DataSet FindTempAttMedOrd(string InHosID, int ParentNo)
        {
            try
            {
                TempAttMedOrdRules objRules = new TempAttMedOrdRules();
                // ParentNo is an int here, whereas findISAFFIRM takes parentno as a string, so a
                // caller holding one form must convert it before calling the other, e.g. 4 becomes
                // "4".
                return objRules.FindTempAttMedOrd(InHosID, ParentNo);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        public DataSet FindNonExecTempAttMedOrd(string InHosID)
        {
            try
            {
                TempAttMedOrdRules objRules = new TempAttMedOrdRules();
                // Takes the same InHosID input as FindTempAttMedOrdByInHosID; which rows count as
                // non-executed is decided entirely by the rules layer.
                return objRules.FindNonExecTempAttMedOrd(InHosID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        public DataSet GetPatentByBarCode(string barcode)
        {
            try
            {
                TempAttMedOrdRules rule = new TempAttMedOrdRules();
                // The barcode string is handed on unchanged, and this layer has no separate
                // handling for a barcode that matches nothing.
                return rule.GetPatentByBarCode(barcode);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        public string findISAFFIRM(string inhosid, string parentno)
        {
            try
            {
                TempAttMedOrdRules objRules = new TempAttMedOrdRules();
                // Returns the string from the rules layer as is; the facade adds no default when
                // it is null or empty.
                return objRules.findISAFFIRM(inhosid, parentno);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
    }
}
