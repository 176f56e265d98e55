/*
 * Passes pharmacy data requests from callers to a matching rules-layer method and hands the result
 * back unchanged. Every public method follows the same pattern: it builds a new
 * LeechdomEcipeInfoRules instance, forwards its arguments, and returns the DataSet or finishes
 * with no result. No state is kept between calls, so calls may come in any order. Any exception
 * from the rules layer is caught and thrown again as a LogonException.
 */
using System;
using Sylatro.ExceptionManagement;
using System.Data;
using System.Collections;

namespace BusinessFacade.His.Pharmacy
{
    /// <summary>
    /// Because the class derives from MarshalByRefObject, a caller in another application domain
    /// gets a proxy, and each call runs in the domain that holds the instance. The class has no
    /// fields, so one shared instance is enough for many callers.
    /// </summary>
    public class LeechdomEcipeInfoFacade : MarshalByRefObject
    {
        /// <summary>
        /// Nothing to set up, because each method creates its own rules object on every call.
        /// </summary>
        public LeechdomEcipeInfoFacade()
        {
        }

        /// <summary>
        /// The DataSet is passed on as given. This layer does not check it for null or empty
        /// tables, so the rules layer decides what happens with such input.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Pharmacy.LeechdomEcipeInfoRules rule = new BusinessRules.His.Pharmacy.LeechdomEcipeInfoRules();
                rule.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // The wrapper copies the message and keeps the original as InnerException, so the
                // first stack trace is not lost. A LogonException raised inside the rules layer is
                // caught here as well and wrapped again, so callers may need to walk the
                // InnerException chain to reach the root cause.
                throw new LogonException(ex.Message, ex);
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Pharmacy.LeechdomEcipeInfoRules rule = new BusinessRules.His.Pharmacy.LeechdomEcipeInfoRules();
                rule.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Insert, update and delete each use a separate rules instance. This facade does not group
        /// them into one unit across calls.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Pharmacy.LeechdomEcipeInfoRules rule = new BusinessRules.His.Pharmacy.LeechdomEcipeInfoRules();
                rule.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The overload is chosen by the argument's compile-time type. An ArrayList held in a
        /// variable of type object therefore comes here and not to the ArrayList overload below.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.Pharmacy.LeechdomEcipeInfoRules rule = new BusinessRules.His.Pharmacy.LeechdomEcipeInfoRules();
                return rule.FindByPrimaryKey(strKeyValue);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Reached only when the caller's argument is typed as ArrayList; the list is forwarded
        /// without checks on its count or contents.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Pharmacy.LeechdomEcipeInfoRules rule = new BusinessRules.His.Pharmacy.LeechdomEcipeInfoRules();
                return rule.FindByPrimaryKey(KeyValue);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Days stays a string here; this layer does not parse it or check its range.
        /// </summary>
        public DataSet FindEcipeList(string Days)
        {
            try
            {
                BusinessRules.His.Pharmacy.LeechdomEcipeInfoRules rule = new BusinessRules.His.Pharmacy.LeechdomEcipeInfoRules();
                return rule.FindEcipeList(Days);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same as the single-argument overload, with operatorId also forwarded unchanged.
        /// </summary>
        public DataSet FindEcipeList(string Days,string operatorId)
        {
            try
            {
                BusinessRules.His.Pharmacy.LeechdomEcipeInfoRules rule = new BusinessRules.His.Pharmacy.LeechdomEcipeInfoRules();
                return rule.FindEcipeList(Days,operatorId);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindEcipeInfo(string ecipeNum)
        {
            try
            {
                BusinessRules.His.Pharmacy.LeechdomEcipeInfoRules rule = new BusinessRules.His.Pharmacy.LeechdomEcipeInfoRules();
                return rule.FindEcipeInfo(ecipeNum);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindEcipeInfoByRegisterID(string RegisterId)
        {
            try
            {
                BusinessRules.His.Pharmacy.LeechdomEcipeInfoRules rule = new BusinessRules.His.Pharmacy.LeechdomEcipeInfoRules();
                return rule.FindEcipeInfoByRegisterID(RegisterId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// The string ID is passed through as given, with no trimming or null check at this level.
        /// </summary>
        public DataSet FindDistinctEcipeNumByRegisterID(string strRegisterID)
        {
            try
            {
                BusinessRules.His.Pharmacy.LeechdomEcipeInfoRules rule = new BusinessRules.His.Pharmacy.LeechdomEcipeInfoRules();
                return rule.FindDistinctEcipeNumByRegisterID(strRegisterID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindRegisterList()
        {
            try
            {
                BusinessRules.His.Pharmacy.LeechdomEcipeInfoRules rule = new BusinessRules.His.Pharmacy.LeechdomEcipeInfoRules();
                return rule.FindRegisterList();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The parameterless and Days overloads of FindRegister map one-to-one onto the rules
        /// methods with the same signatures.
        /// </summary>
        public DataSet FindRegister()
        {
            try
            {
                BusinessRules.His.Pharmacy.LeechdomEcipeInfoRules rule = new BusinessRules.His.Pharmacy.LeechdomEcipeInfoRules();
                return rule.FindRegister();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindRegister(string Days)
        {
            try
            {
                BusinessRules.His.Pharmacy.LeechdomEcipeInfoRules rule = new BusinessRules.His.Pharmacy.LeechdomEcipeInfoRules();
                return rule.FindRegister(Days);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Uses the same create, forward and wrap pattern as the other methods, with no extra
        /// handling of the ID.
        /// </summary>
        public DataSet FindRegisterInfoByRegisterID(string RegisterID)
        {
            try
            {
                BusinessRules.His.Pharmacy.LeechdomEcipeInfoRules rule = new BusinessRules.His.Pharmacy.LeechdomEcipeInfoRules();
                return rule.FindRegisterInfoByRegisterID(RegisterID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
