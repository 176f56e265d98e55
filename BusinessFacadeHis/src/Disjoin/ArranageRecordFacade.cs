/*
 * Exposes ArranageRecordRules to remote callers for records that, by their parameters, tie an
 * office, a doctor, a work type and a date together. Besides the standard writes and lookups,
 * there are range queries by time, lookups by office and date, and three writes taking office,
 * doctor, work type and date. Every method creates a new rules object, forwards the arguments in
 * the received order and returns the rules' result. Any exception is rethrown as LogonException
 * with the original as the inner exception, and the facade keeps no state between calls.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Disjoin;

namespace BusinessFacade.His.Disjoin
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets callers in another application domain invoke these
    /// methods through a proxy.
    /// </summary>
    public class ArranageRecordFacade : MarshalByRefObject
    {
        public ArranageRecordFacade()
		{
		}
		
		
        //* <summary>
        //* 添加Entity
        //*</summary>
        //*<param name="entityData">DataSet</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // The DataSet goes to the rules unexamined, so an empty or null set is left to the
                // rules.
                ArranageRecordRules entityRules = new ArranageRecordRules();
                entityRules.insertEntity(entityData);			
            }
            catch(Exception ex)
            {
                // Both ex.Message and ex are kept in the new exception. Callers catch one type and
                // read InnerException for the cause.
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
                ArranageRecordRules entityRules = new ArranageRecordRules();
                entityRules.updateEntity(entityData);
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
                ArranageRecordRules entityRules = new ArranageRecordRules();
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
        //*<param name="System.Object[]">主键值(object类型数组)</param>
        //*<returns>DataSet</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                ArranageRecordRules entityRules = new ArranageRecordRules();
                // A single key of any type binds here, while an ArrayList argument binds to the
                // next overload.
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
                ArranageRecordRules entityRules = new ArranageRecordRules();
                // Composite key values pass through in the order the caller placed them.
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
                ArranageRecordRules entityRules = new ArranageRecordRules();
                // This returns the rules' DataSet unchanged.
                return entityRules.FindAll();
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        //* <summary>
        //* Time
        //*</summary>
        //*<param name="DateTime">DateTime</param>
        //*<returns></returns>
        public DataSet FindByTime(DateTime beginTime,DateTime endTime)
        {
            try
            {
                ArranageRecordRules entityRules = new ArranageRecordRules();
                // Neither bound is checked here. A beginTime after endTime reaches the rules
                // unchanged.
                return entityRules.FindByTime(beginTime,endTime);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// This adds an office filter to the range query above, with officeID last and the two
        /// dates first.
        /// </summary>
        public DataSet FindByTime(DateTime beginTime ,DateTime endTime,string officeID)
        {
            try
            {
                ArranageRecordRules entityRules = new ArranageRecordRules();
                return entityRules.FindByTime(beginTime,endTime,officeID);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        //* <summary>
        //* 记录医生的排班信息
        //*</summary>
        //*<param name="string">string</param>
        //*<returns></returns>
        public void RecordUserArranage(string officeid,string doctorid,string worktype,DateTime date)
        {
            try
            {
                ArranageRecordRules entityRules = new ArranageRecordRules();
                // This returns nothing, so failure is reported only through the LogonException
                // thrown below.
                entityRules.RecordUserArranage(officeid,doctorid,worktype,date);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        //* <summary>
        //* Update Entity
        //*</summary>
        //*<param name="EntityData">DataSet</param>
        public int UpdateArrangeRecord(DataSet entityData)
        {
            // This initial 0 is never returned, because the method either returns the rules' value
            // or throws.
            int result = 0;
            try
            {
                ArranageRecordRules entityRules = new ArranageRecordRules();
                // The integer comes straight from the rules, so its meaning is set there.
                result = entityRules.UpdateArrangeRecord(entityData);
                return result;				
            }
            catch(Exception ex)
            {
                // On failure the caller gets an exception, not the 0 default.
                throw new LogonException(ex.Message,ex);
            }			
        }

        //* <summary>
        //* 查询医生的排班信息
        //*</summary>
        //*<param name="string">string</param>
        //*<returns></returns>
        public DataSet FindDoctorInfo(string officeID,DateTime time)
        {
            try
            {
                ArranageRecordRules entityRules = new ArranageRecordRules();
                // This takes the office and a single date. The later FindAllDoctorInfo overload
                // with the same parameter types calls a different rules method.
                return entityRules.FindDoctorInfo(officeID,time);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        //* <summary>
        //* 查询医生的排班信息
        //*</summary>
        //*<param name="string">string</param>
        //*<returns></returns>
        public DataSet FindDoctorInfoForAutoRegister(string officeID,DateTime time)
        {
            try
            {
                ArranageRecordRules entityRules = new ArranageRecordRules();
                // This takes the same parameters as FindDoctorInfo but calls a separate rules
                // query, so the two can return different rows.
                return entityRules.FindDoctorInfoForAutoRegister(officeID,time);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        //* <summary>
        //* 查询不是预约审核的医生
        //*</summary>
        //*<param name="string">string</param>
        //*<returns></returns>
        public DataSet FindDoctorInfoWithOutArr(string officeID)
        {
            try
            {
                ArranageRecordRules entityRules = new ArranageRecordRules();
                // This takes no date, only the office, and goes straight to the rules.
                return entityRules.FindDoctorInfoWithOutArr(officeID);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        //* <summary>
        //* 查询检查科室医生信息
        //*</summary>
        //*<param name="string">string</param>
        //*<returns></returns>
        public DataSet FindExamine(DateTime beginTime ,DateTime endTime,string officeID)
        {
            try
            {
                ArranageRecordRules entityRules = new ArranageRecordRules();
                // The order is begin, end, office, and no check is made that the range is in
                // order.
                return entityRules.FindExamine(beginTime,endTime,officeID);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        //* <summary>
        //* 查询检查医生信息
        //*</summary>
        //*<param name="string">string</param>
        //*<returns></returns>
        public DataSet FindDoctorExaminesInfo(DateTime beginTime,DateTime endTime ,string officeID)
        {
            try
            {
                ArranageRecordRules entityRules = new ArranageRecordRules();
                // This three-argument overload calls the rules query without a type filter.
                return entityRules.FindDoctorExaminesInfo(beginTime,endTime,officeID);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        //* <summary>
        //* 查询检查医生信息
        //*</summary>
        //*<param name="string">string</param>
        //*<returns></returns>
        public DataSet FindDoctorExaminesInfo(DateTime beginTime,DateTime endTime ,string officeID,string _type)
        {
            try
            {
                ArranageRecordRules entityRules = new ArranageRecordRules();
                // The extra _type string is forwarded as the fourth argument, which selects the
                // four-argument rules overload.
                return entityRules.FindDoctorExaminesInfo(beginTime,endTime,officeID,_type);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        //* <summary>
        //* 查询医生的排班信息
        //*</summary>
        //*<param name="string">string</param>
        //*<returns></returns>
        public DataSet FindAllDoctorInfo(string officeID,DateTime time)
        {
            try
            {
                ArranageRecordRules entityRules = new ArranageRecordRules();
                // This is the two-argument form, taking an office and one date.
                return entityRules.FindAllDoctorInfo(officeID,time);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        //* <summary>
        //* 查询医生的某段时间的排班信息
        //*</summary>
        //*<param name="string">string</param>
        //*<returns></returns>
        public DataSet FindAllDoctorInfo(string officeID,DateTime starttime,DateTime endtime,string doctorid)
        {
            try
            {
                ArranageRecordRules entityRules = new ArranageRecordRules();
                // This takes a date range and a doctor, in the order office, start, end, doctor.
                // The dates are not checked against each other.
                return entityRules.FindAllDoctorInfo(officeID,starttime,endtime,doctorid);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        //* <summary>
        //* 查询医生的排班信息
        //*</summary>
        //*<param name="string">string</param>
        //*<returns></returns>
        public DataSet FindAllDoctorInfo(string officeID,DateTime time,string workType)
        {
            try
            {
                ArranageRecordRules entityRules = new ArranageRecordRules();
                // This adds a work type after the date, selecting the three-argument rules
                // overload.
                return entityRules.FindAllDoctorInfo(officeID,time,workType);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// This has the same parameter list as RecordUserArranage but returns an int taken straight
        /// from the rules.
        /// </summary>
        public int UpdateBespeakRecord(string officeid,string doctorid,string worktype,DateTime date)
        {
            try
            {
                ArranageRecordRules entityRules = new ArranageRecordRules();
                return entityRules.UpdateBespeakRecord(officeid,doctorid,worktype,date);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// The order is office, doctor, date. The work-type overload further down adds a fourth
        /// string.
        /// </summary>
        public DataSet FindArranageInfo(string officeID, string doctorID, DateTime date)
        {
            try
            {
                ArranageRecordRules entityRules = new ArranageRecordRules();
                return entityRules.FindArranageInfo(officeID,doctorID,date);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// This takes the same arguments as FindArranageInfo but calls a different rules query.
        /// </summary>
        public DataSet FindArranageWorkTypeInfo(string officeID, string doctorID, DateTime date)
        {
            try
            {
                ArranageRecordRules entityRules = new ArranageRecordRules();
                return entityRules.FindArranageWorkTypeInfo(officeID,doctorID,date);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// Here the office comes first. The next overload drops the office and keeps only the date
        /// and the work type.
        /// </summary>
        public DataSet FindArranageDoctorInfo(string officeID, DateTime date, string workType)
        {
            try
            {
                ArranageRecordRules entityRules = new ArranageRecordRules();
                return entityRules.FindArranageDoctorInfo(officeID,date,workType);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// Without an office argument, this passes only the date and work type to the rules.
        /// </summary>
        public DataSet FindArranageDoctorInfo(DateTime date, string workType)
        {
            try
            {
                ArranageRecordRules entityRules = new ArranageRecordRules();
                return entityRules.FindArranageDoctorInfo(date,workType);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// The work type is added last, selecting the four-argument rules overload.
        /// </summary>
        public DataSet FindArranageInfo(string officeID, string doctorID, DateTime date,string workType)
        {
            try
            {
                ArranageRecordRules entityRules = new ArranageRecordRules();
                return entityRules.FindArranageInfo(officeID,doctorID,date,workType);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// This takes office, doctor, work type and date, like the other writes, and reports
        /// failure only by throwing.
        /// </summary>
        public void UpdateBespokeBeclinic(string officeID, string doctorID, string worktype, DateTime date)
        {
            try
            {
                ArranageRecordRules entityRules = new ArranageRecordRules();
                entityRules.UpdateBespokeBeclinic(officeID,doctorID,worktype,date);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// The doctor comes before the office here, unlike the other methods in this class. Both
        /// are strings, so passing them in the usual office-first order still compiles but sends
        /// swapped values.
        /// </summary>
        public DataSet FindArrageDoctor(string doctorid, string officeid,DateTime execdate)
        {
            try
            {
                ArranageRecordRules entityRules = new ArranageRecordRules();
                return entityRules.FindArrageDoctor(doctorid,officeid,execdate);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
    }
}
