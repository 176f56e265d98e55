/*
 * Forwards disinfection record operations to DesinfectionRecordRules, most methods building a new
 * rules object inside a try block and returning the result unchanged. Failures inside those try
 * blocks are rethrown as LogonException carrying the original message and the original exception
 * as its cause. The one step this layer adds is in the DataSet overload of AuditingEntity, which
 * first reads the server's date and time through CommonFacade and passes it to the rules with the
 * operator and record number. The class holds no fields, so calls share no state, and as a
 * MarshalByRefObject it can be reached through a remoting proxy.
 */
using System;
using Sylatro.ExceptionManagement;
using System.Data;
using BusinessRules.His.ProvideService;
using BusinessFacade.His.Common;

namespace BusinessFacade.His.ProvideService
{
    public class DesinfectionRecordFacade:MarshalByRefObject
    {
        public DesinfectionRecordFacade()
        { 
        }

        /// <summary>
        /// ²åÈëÏû¶¾¼ÇÂ¼»ù±¾ÐÅÏ¢
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                DesinfectionRecordRules entityRules = new DesinfectionRecordRules();
                // The DataSet is handed over whole and nothing is returned, so the caller gets no
                // generated values back from this call.
                entityRules.insertEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// ¸üÐÂÏû¶¾¼ÇÂ¼»ù±¾ÐÅÏ¢
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                DesinfectionRecordRules entityRules = new DesinfectionRecordRules();
                // Only the DataSet is forwarded; unlike AuditingEntity, no operator or server time
                // is attached here.
                entityRules.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// É¾³ýÏû¶¾¼ÇÂ¼»ù±¾ÐÅÏ¢
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
        }

        /// <summary>
        /// ¸ù¾Ý±íÖ÷¼üÈ¡µÃÏû¶¾¼ÇÂ¼»ù±¾ÐÅÏ¢
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                DesinfectionRecordRules entityRules = new DesinfectionRecordRules();
                // The key is typed as object, so any value, null included, is forwarded with no
                // check in this layer.
                return entityRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// »ñÈ¡Ïû¶¾Ð§¹û
        /// </summary>
        /// <returns></returns>
        public DataSet FindDesEffect()
        {
            try
            {
                DesinfectionRecordRules destionrules = new DesinfectionRecordRules();
                // FindDesEffect takes no arguments, so the rules decide the whole result set;
                // FindDesState, FindOfficeInfo and FindDesMode have the same shape.
                return destionrules.FindDesEffect();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// »ñÈ¡Ïû¶¾×´Ì¬
        /// </summary>
        public DataSet FindDesState()
        {
            try
            {
                DesinfectionRecordRules desinfecttionrules = new DesinfectionRecordRules();
                return desinfecttionrules.FindDesState();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// »ñÈ¡ÓÐÎÞ¹¤×÷×éµÄ²¿ÃÅ
        /// </summary>
        /// <returns></returns>
        public DataSet FindOfficeInfo()
        {
            try
            {
                DesinfectionRecordRules Rules = new DesinfectionRecordRules();
                return Rules.FindOfficeInfo();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// ·½·¨ÒÑËü®Ïû
        /// »ñÈ¡¸Ã²¿ÃÅÄÚ³¬¹ý¹æ¶¨¹¤×÷ÈÕ¶È¹¤×÷µÄ¹¤×÷×éÈËÔ±ÁÐ±í
        /// </summary>
        public DataSet FindResponsibilityPerson(string Officeid)
        {
            try
            {
                DesinfectionRecordRules pRules = new DesinfectionRecordRules();
                // Officeid is the only filter passed on, and it is not checked here.
                return pRules.FindResponsibilityPerson(Officeid);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// »ñÈ¡×î´óµÄÏû¶¾ºÅ
        /// </summary>
        /// <returns></returns>
        public int GetDesinfectionMaxNo()
        {
            try
            {
                DesinfectionRecordRules entityRules = new DesinfectionRecordRules();
                // The int comes straight from the rules; on failure a LogonException is thrown
                // instead of a default such as 0, so a caller never gets a fallback number from
                // this layer.
                return entityRules.GetDesinfectionMaxNo();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// »ñÈ¡°üÖÐÏêÏ¸ÐÅÏ¢
        /// </summary>
        /// <returns></returns>
        public DataSet GetPackageDetailInfo()
        {
            try
            {
                DesinfectionRecordRules rule = new DesinfectionRecordRules();
                // No filter is passed, so whatever detail rows the rules choose come back
                // unchanged.
                return rule.GetPackageDetailInfo();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// »ñÈ¡Ïû¶¾·½Ê½
        /// </summary>
        /// <returns></returns>
        public DataSet FindDesMode()
        {
            try
            {
                DesinfectionRecordRules rule = new DesinfectionRecordRules();
                return rule.FindDesMode();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// »ñÈ¡Ïû¶¾×Ô¶¯µ¥¾Ý
        /// </summary>
        /// <returns></returns>
        public DataSet FindDesBillInfo()
        {
            try
            {
                DesinfectionRecordRules rule = new DesinfectionRecordRules();

                // This parameterless FindDesBillInfo differs from the overload further down that
                // takes storeroomId and auditingState; the compiler selects by argument count.
                return rule.FindDesBillInfo();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// ÉóºËÏû¶¾¼ÇÂ¼
        /// </summary>
        /// <param name="entityData"></param>
        public void AuditingEntity(DataSet entityData, string OperatorID, string DesinfectionNO)
        {
            // CommonFacade is created and queried before the try block, so an exception from it
            // reaches the caller as its own type, not wrapped in LogonException.
            CommonFacade commonFacade = new CommonFacade();
            // Reading the time from the server means the rules receive the server clock's value,
            // whatever the calling machine's local time is; operCount holds that DateTime.
            DateTime operCount = commonFacade.GetServerDateTime();

            try
            {
                DesinfectionRecordRules entityRules = new DesinfectionRecordRules();
                // In the rules call the server time sits between OperatorID and DesinfectionNO,
                // not at the end as in this method's own parameters.
                entityRules.AuditingEntity(entityData,OperatorID,operCount,DesinfectionNO);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// »ñÈ¡Ë÷Òý±íÒ³
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllDesInfo(string DesinfectionNo)
        {
            try
            {
                DesinfectionRecordRules rule = new DesinfectionRecordRules();
                // DesinfectionNo is forwarded as given, with no trim or empty check here.
                return rule.FindAllDesInfo(DesinfectionNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// »ñÈ¡×î´óÏû¶¾Ïî¼º
        /// </summary>
        /// <returns></returns>
        public int FindMaxDesSmallNo(string DesinfectionNo)
        {
            try
            {
                DesinfectionRecordRules rule = new DesinfectionRecordRules();
                // Unlike GetDesinfectionMaxNo, this count is scoped to one DesinfectionNo, and a
                // failure is thrown rather than returned as a number.
                return rule.FindMaxDesSmallNo(DesinfectionNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// ²åÈëÏû¶¾¶ÔÏóÐÅÏ¢
        /// </summary>
        /// <param name="detailRow"></param>
        public void InsertDetailData(DataRow detailRow)
        {
            try
            {
                DesinfectionRecordRules rule = new DesinfectionRecordRules();
                // The detail methods take a single DataRow rather than a DataSet, so each call
                // handles one row; several rows need several calls, each with its own rules
                // object.
                rule.InsertDetailData(detailRow);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// ¸üÐÂÏû¶¾¶ÔÏóÐÅÏ¢
        /// </summary>
        /// <param name="detailRow"></param>
        public void UpdateDetailData(DataRow detailRow)
        {
            try
            {
                DesinfectionRecordRules rule = new DesinfectionRecordRules();
                rule.UpdateDetailData(detailRow);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// É¾³ýÏû¶¾¶ÔÏóÐÅÏ¢
        /// </summary>
        /// <param name="detailRow"></param>
        public void DeleteDetailData(DataRow detailRow)
        {
            try
            {
                DesinfectionRecordRules rule = new DesinfectionRecordRules();
                rule.DeleteDetailData(detailRow);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// ¸üÐÂÏû¶¾¼ÇÂ¼
        /// </summary>
        /// <param name="recordRow"></param>
        public void UpdateRecordData(DataRow recordRow)
        {
            try
            {
                DesinfectionRecordRules rule = new DesinfectionRecordRules();
                // UpdateRecordData also works on one DataRow, passing it to the rules unchanged.
                rule.UpdateRecordData(recordRow);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// »æÖÆÎÒÒªÏû¶¾µÄÏû¶¾µ¥
        /// </summary>
        /// <returns></returns>
        public DataSet FindDesBillInfo(string storeroomId, int auditingState)
        {
            try
            {
                DesinfectionRecordRules rule = new DesinfectionRecordRules();
                // auditingState is an int forwarded unchanged next to storeroomId; its values are
                // defined by the rules.
                return rule.FindDesBillInfo(storeroomId, auditingState);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// ²éÕÒÎÒÒªÏû¶¾µÄµ¥¾Ý
        /// </summary>
        /// <returns></returns>
        public DataSet FindDesinfectionInfo(string desinfectionNo)
        {
            try
            {
                DesinfectionRecordRules rules = new DesinfectionRecordRules();
                // desinfectionNo selects the record, and the rules' DataSet is returned as built.
                return rules.FindDesinfectionInfo(desinfectionNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// É¾³ý¸ÃÏû¶¾µ¥
        /// </summary>
        /// <param name="desinfectionNo"></param>
        public void deleteEntity(string desinfectionNo)
        {
            try
            {
                DesinfectionRecordRules rule = new DesinfectionRecordRules();
                // Deletion here is keyed only by desinfectionNo; the rules receive no DataSet.
                rule.deleteEntity(desinfectionNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// ·½·¨¸Ä±ä
        /// ÉóºËÏû¶¾µ¥
        /// </summary>
        /// <param name="OperatorID"></param>
        /// <param name="desinfectionNO"></param>
        public void AuditingEntity(string OperatorID, string desinfectionNO)
        {
            try
            {
                DesinfectionRecordRules rule = new DesinfectionRecordRules();
                // This overload passes no server time and no DataSet; the rules get only the
                // operator and the record number.
                rule.AuditingEntity(OperatorID, desinfectionNO);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// »ñÈ¡¸÷²¿ÃÅÏû¶¾Ïî¼ºÊýºÍÎÛÅÉÏû¶¾²½Öè¹æ·¶¶ÈÏ¼¯
        /// </summary>
        /// <returns></returns>
        public DataSet FindOfficeDesinfectionStat(string startTime, string endTime)
        {
            try
            {
                DesinfectionRecordRules rule = new DesinfectionRecordRules();
                // startTime and endTime are strings forwarded without parsing, so their format
                // must suit the rules.
                return rule.FindOfficeDesinfectionStat(startTime, endTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
