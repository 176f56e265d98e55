/*
 * Passes pharmacy requisition calls through to PharmacyRequLeechRules. Most methods create a new
 * rules object inside a try block, forward their arguments unchanged and return whatever the rules
 * return. Any exception raised while building the rules object or running the call is rethrown as
 * a LogonException built from the original message, with the original kept as the inner exception.
 * The facade keeps no fields, so calls share no state and this layer imposes no call order. It
 * derives from MarshalByRefObject, so a client in another application domain can call it through a
 * proxy.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Pharmacy;

namespace BusinessFacade.His.Pharmacy
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets callers in another application domain reach an
    /// instance through a proxy instead of receiving a copy of it.
    /// </summary>
    public class PharmacyRequLeechFacade : MarshalByRefObject
    {
        /// <summary>
        /// The constructor does no work because a rules object is created inside each call, so one
        /// facade instance can be kept and reused for any number of calls.
        /// </summary>
        public PharmacyRequLeechFacade()
        {
        }

        public DataSet insertEntity(DataSet entityData)
        {
            try
            {
                // Creating the rules object inside the try means a failure in its constructor is
                // wrapped the same way as a failure in the insert itself.
                PharmacyRequLeechRules entityRules = new PharmacyRequLeechRules();
                // The DataSet built by the rules is handed back unchanged; updateEntity and
                // deleteEntity below return nothing.
                return entityRules.insertEntity(entityData);
            }
            catch (Exception e)
            {
                // Every exception type is turned into LogonException here, so a caller that wants
                // the specific database or rules exception must look at InnerException.
                throw new LogonException(e.Message, e);
            }

        }


        public void updateEntity(DataSet entityData)
        {
            try
            {
                PharmacyRequLeechRules entityRules = new PharmacyRequLeechRules();
                // The whole DataSet goes to the rules, which decide which tables and rows are
                // applied; nothing is filtered in this layer.
                entityRules.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        public void deleteEntity(DataSet entityData)
        {

            try
            {
                PharmacyRequLeechRules entityRules = new PharmacyRequLeechRules();
                // Nothing is returned, so a caller learns of a failure only through the
                // LogonException thrown below.
                entityRules.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        // load entity by primary key
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                PharmacyRequLeechRules entityRules = new PharmacyRequLeechRules();
                // The key is typed as Object, so any value, null included, reaches the rules with
                // no check or conversion here.
                return entityRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        // load entity by primary key
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                PharmacyRequLeechRules entityRules = new PharmacyRequLeechRules();
                // An ArrayList argument binds to this overload rather than the Object one, because
                // C# overload resolution prefers the more specific parameter type; keys built as a
                // list therefore land here.
                return entityRules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        //¹¦ÄÜ ²éÕÒ¶àÌõ˜¼Â¼
        /// <summary>
        /// ²éÕÒËùÓÐÂú×ãÌõŒþµÄÁì藯Ïû¶¾ÉêÓ蔅Ï¢
        /// </summary>
        public DataSet FindRequestList()
        {
            try
            {
                PharmacyRequLeechRules entityRules = new PharmacyRequLeechRules();
                // This FindRequestList overload forwards no filter at all; the other overloads add
                // state, officeID, or officeId and type.
                return entityRules.FindRequestList();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// ²éÕÒËùÓÐÂú×ãÌõŒþµÄÁì藯Ïû¶¾ÉêÓ蔅Ï¢
        /// </summary>
        public DataSet FindRequestList(int state)
        {
            try
            {
                PharmacyRequLeechRules entityRules = new PharmacyRequLeechRules();
                // The state number is forwarded as is, so state 1 reaches the rules as 1; its
                // meaning is defined by the rules, not here.
                return entityRules.FindRequestList(state);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// ²éÕÒËùÓÐÂú×ãÌõŒþµÄÁì藯Ïû¶¾ÉêÓ蔅Ï¢
        /// </summary>
        public DataSet FindRequestList(int state, string officeID)
        {
            try
            {
                PharmacyRequLeechRules entityRules = new PharmacyRequLeechRules();
                // officeID is added to the state filter and forwarded without a null or empty
                // check.
                return entityRules.FindRequestList(state, officeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        //²éÕÒÏêÏû¶¾ÉêÓ蔅Ï¢   
        public DataSet FindRequestData(string RequisitionNo)
        {
            try
            {
                PharmacyRequLeechRules rule = new PharmacyRequLeechRules();
                // RequisitionNo is passed on exactly as given; this layer does not trim or
                // validate it.
                return rule.FindRequestData(RequisitionNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// »ñÈ¡¿âŽæµÄÎïÁÏÐÅÏ¢
        /// </summary>
        public DataSet FindMedicStorage(string PharmacyID)
        {
            return null;
        }

        /// <summary>
        /// ÕÒµœËùÓÐµÄÉêÓÃµ¥
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllRequest()
        {
            try
            {
                PharmacyRequLeechRules entityRules = new PharmacyRequLeechRules();
                // This parameterless FindAllRequest differs from the overload at the end of the
                // class that narrows the result by storeroomID and state.
                return entityRules.FindAllRequest();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// ÕÒœøÄ³Ò»²¿ÃÅËùÓÐµÄÉêÓÃµ¥
        /// </summary>
        /// <returns></returns>
        public DataSet FindByOfficeID(string officeID)
        {
            try
            {
                PharmacyRequLeechRules pRules = new PharmacyRequLeechRules();
                // officeID is the only argument and is forwarded unchanged.
                return pRules.FindByOfficeID(officeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// ÕÒœø¿âŽæ³ö¿âÊýŸÝ
        /// </summary>
        /// <param name="RequisitionNo"></param>
        /// <returns></returns>
        public DataSet FindOutStore(string RequisitionNo)
        {
            try
            {
                PharmacyRequLeechRules rule = new PharmacyRequLeechRules();
                // The DataSet for the requisition number is returned as the rules build it; an
                // empty or null result is not altered here.
                return rule.FindOutStore(RequisitionNo);
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// ²éÕÒ¿âŽæÐÅÏ¢
        /// </summary>
        /// <returns></returns>
        public DataSet FindMedicStorageAmount(string storeroomId, string leechdomNo)
        {
            try
            {
                PharmacyRequLeechRules medicRule = new PharmacyRequLeechRules();
                // Both arguments are strings, so swapping storeroomId and leechdomNo would still
                // compile; the order must match the rules method's parameters.
                return medicRule.FindMedicStorageAmount(storeroomId, leechdomNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        /// <summary>
        /// ÐÞžÄµ¥ŸÝµÄŽŠÀí×ŽÌ¬
        /// </summary>
        /// <param name="RequisitionNo"></param>
        /// <param name="state"></param>
        /// <path>
        /// BusinessFacade.His.Pharmacy.PharmacyRequLeechFacade
        /// </path>
        public void UpdateByRequisitionNo(string RequisitionNo, int state)
        {
            try
            {
                PharmacyRequLeechRules rule = new PharmacyRequLeechRules();
                // Nothing comes back, so the caller cannot learn from this call how many rows
                // changed; only a thrown LogonException signals failure.
                rule.UpdateByRequisitionNo(RequisitionNo, state);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// É¾³ý÷ž¾Ý
        /// </summary>
        /// <param name="RequisitionNo"></param>
        public void Delete(string RequisitionNo, int state)
        {
            try
            {
                PharmacyRequLeechRules rule = new PharmacyRequLeechRules();
                // The state value is forwarded together with RequisitionNo; this layer adds no
                // condition of its own before the rules delete.
                rule.Delete(RequisitionNo, state);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        /// <summary>
        /// ²éÕÒËùÓÐÒÑŸ­Áì¿éÏû¶¾ÉêÓÃµ¥µÄÁì际Ï¢×ÜŒÇÂŒ
        /// </summary>
        /// <param name="storeroomid"></param>
        /// <param name="type"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public DataSet FindDepartmentRequestRecord(string officeid, string storeroomid, string starttime, string endtime, string type, int state)
        {
            try
            {
                PharmacyRequLeechRules rule = new PharmacyRequLeechRules();
                // starttime and endtime arrive as strings and are forwarded without parsing, so
                // their format must be one the rules accept.
                return rule.FindDepartmentRequestRecord(officeid, storeroomid, starttime, endtime, type, state);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// žüÐÂ橱»ÌõÊýŸÝ
        /// </summary>
        /// <param name="RequisitionNo"></param>
        public void UpdataStateByRequisitionNo(string RequisitionNo)
        {
            try
            {
                PharmacyRequLeechRules rule = new PharmacyRequLeechRules();
                // Unlike UpdateByRequisitionNo, this method takes no state argument, so any state
                // change is decided entirely by the rules.
                rule.UpdataStateByRequisitionNo(RequisitionNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// ³éÐãÖŽÐÐÎïÁÏ×ÊÔŽ¿âŽæÊýÁ¿µÄ·œ·š
        /// </summary>
        public int getStorageAmount(string leechdomNo, string batchSerial, string pharmacyid)
        {
            try
            {
                PharmacyRequLeechRules rule = new PharmacyRequLeechRules();
                // A failure surfaces as LogonException rather than as a zero or negative amount,
                // so callers never receive a fallback number from this layer.
                return rule.getStorageAmount(leechdomNo, batchSerial, pharmacyid);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// ²éÕÒËùÓÐÂú×ãÌõŒþµÄ²¿ÃÅÏû¶¾ÉêÓ蔅Ï¢×ÜŒÇÂŒ
        /// </summary>
        public DataSet FindDepartmentRequestRecord(string officeid, string storeroomid, string type, int state)
        {
            try
            {
                PharmacyRequLeechRules rule = new PharmacyRequLeechRules();
                // This FindDepartmentRequestRecord overload omits the starttime and endtime
                // strings; the compiler picks between the two by argument count.
                return rule.FindDepartmentRequestRecord(officeid, storeroomid, type, state);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// ²éÕÒËùÓÐÂú×ãÌõŒþµÄÉêÓÃµ¥
        /// </summary>
        public DataSet FindRequestList(string officeId, string type, int state)
        {
            try
            {
                PharmacyRequLeechRules entityRules = new PharmacyRequLeechRules();
                // AddFindRequestList below takes the same officeId, type and state, but each
                // method calls its own rules method, so the two are not interchangeable.
                return entityRules.FindRequestList(officeId, type, state);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Ìí¼ÓµÄ²éÕÒËùÓÐÂú×ãÌõŒþµÄÉêÓÃµ¥
        /// </summary>
        /// <param name="officeId"></param>
        /// <param name="type"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public DataSet AddFindRequestList(string officeId, string type, int state)
        {
            try
            {
                PharmacyRequLeechRules entityRules = new PharmacyRequLeechRules();
                // The arguments go to the rules' AddFindRequestList rather than FindRequestList,
                // so the same arguments can yield different rows from the two methods.
                return entityRules.AddFindRequestList(officeId, type, state);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// ²éÕÒËùÓÐÒÑŸ­Áì¿éµÄĞèÒª???µÄichdom purchasing¶¯ÎïÒ©ŒÁÂŒµÄÉêÓÃµ¥
        /// </summary>
        public DataSet FindAllRequestListByID(string type, int state, string REQUISITIONDEPARTID)
        {
            try
            {
                PharmacyRequLeechRules entityRules = new PharmacyRequLeechRules();
                // The department id comes last here, whereas FindRequestList puts officeId first;
                // keep this order in mind when switching between them.
                return entityRules.FindAllRequestListByID(type, state, REQUISITIONDEPARTID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        //ÕÒËùÓÐÂú×ãÌõŒþµÄ¿âŽæÁì¿é»ÌÉêÓÃµ¥
        public DataSet FindAllRequestList(string type, int state)
        {
            try
            {
                PharmacyRequLeechRules entityRules = new PharmacyRequLeechRules();
                // This takes the same type and state as FindAllRequestListByID but no department
                // id, so the rules receive no department filter.
                return entityRules.FindAllRequestList(type, state);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindAllRequest(string storeroomID,int state)
        {
            try
            {
                PharmacyRequLeechRules entityRules = new PharmacyRequLeechRules();
                // This overload of FindAllRequest narrows the lookup by storeroomID and state,
                // both forwarded unchanged.
                return entityRules.FindAllRequest(storeroomID,state);
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);
            }
        }
    }
}
