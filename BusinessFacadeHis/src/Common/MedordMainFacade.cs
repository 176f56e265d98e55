/*
 * Remotable facade over MedordMainRules, covering insert, update and delete plus many lookups of
 * order records. Each method makes a new MedordMainRules, passes its arguments straight through
 * and returns the result, so no state is shared and calls can be made in any order. Failures are
 * rethrown in two ways: some methods wrap them in LogonException, others in plain
 * System.Exception, each keeping the message and nesting the original. A caller that catches only
 * LogonException will therefore miss failures from the methods that use System.Exception, such as
 * the FindByInspectCategory and FindByInspectType overloads.
 */
using System ;
using BusinessRules.His.Common ;
using Sylatro.ExceptionManagement ;
using System.Data ;
using System.Collections;

namespace BusinessFacade.His.Common {
    /// <summary>
    /// Facade API
    ///
    /// Server object <ServerObject></ServerObject>
    /// </summary>
    public class MedordMainFacade : MarshalByRefObject {
        /// <summary>
        /// Empty constructor. MarshalByRefObject lets clients hold a proxy to this object, and
        /// every member builds its own rules instance.
        /// </summary>
        public MedordMainFacade() {
        }


        //医嘱表
        public void insertEntity(DataSet entityData) {
            try {
                MedordMainRules rules = new MedordMainRules();
                rules.insertEntity(entityData);
            } catch (Exception e) {
                throw new LogonException(e.Message,e);
            }
        }

        /// <summary>
        /// 添加医技检查单申请
        /// </summary>
        public void insertEntity(DataSet entityData, DataSet entityData2) {
            // Both DataSets reach the rules layer in one call, so any ordering or transaction
            // across the two is handled by MedordMainRules.
            try {
                MedordMainRules rules = new MedordMainRules();
                rules.insertEntity(entityData, entityData2);
            } catch (Exception e) {
                throw new LogonException(e.Message,e);
            }
        }

        //医嘱表
        public void updateEntity(DataSet entityData) {
            try {
                MedordMainRules rules = new MedordMainRules();
                rules.updateEntity(entityData);
            } catch (Exception e) {
                throw new LogonException(e.Message,e);
            }
        }

        /// <summary>
        /// 修改医技检查单申请
        /// </summary>
        public void updateEntity(DataSet entityData, DataSet entityData2) {
            // Mirrors the two-DataSet insert: both sets go to the rules layer together in one
            // call.
            try {
                MedordMainRules rules = new MedordMainRules();
                rules.updateEntity(entityData, entityData2);
            } catch (Exception e) {
                throw new LogonException(e.Message,e);
            }
        }

        //医嘱表
        public void deleteEntity(DataSet entityData) {
            try {
                MedordMainRules rules = new MedordMainRules();
                rules.deleteEntity(entityData);
            } catch (Exception e) {
                throw new LogonException(e.Message,e);
            }
        }

        //医嘱表
        public DataSet FindByPrimaryKey(Object strKeyValue) {
            try {
                MedordMainRules rules = new MedordMainRules();
                return rules.FindByPrimaryKey(strKeyValue);
            } catch (Exception e) {
                throw new LogonException(e.Message,e);
            }
        }

        //医嘱表
        public DataSet FindByPrimaryKey(ArrayList KeyValue) {
            try {
                MedordMainRules rules = new MedordMainRules();
                return rules.FindByPrimaryKey(KeyValue);
            } catch (Exception e) {
                throw new LogonException(e.Message,e);
            }
        }

        public string FindExcludetypeByMedOrdID(string medOrdID) {
            // The string from the rules layer is returned as is; no default is substituted here
            // when it is null or empty.
            try
            {
                MedordMainRules rules = new MedordMainRules();
                return rules.FindExcludetypeByMedOrdID(medOrdID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindAllNurseItem(string condition) {
            // The condition is forwarded verbatim; how it becomes a query is up to
            // MedordMainRules.
            try {
                MedordMainRules rules = new MedordMainRules ();
                return rules.FindAllNurseItem(condition);
            } catch(Exception e) {
                throw new LogonException(e.Message,e);
            }
        }

        // 查找所有医嘱执行科室 医嘱执行科室表
        public DataSet FindExeOffice() {
            try {
                MedordMainRules rules = new MedordMainRules ();
                return rules.FindExeOffice();
            } catch(Exception e) {
                throw new LogonException(e.Message,e);
            }
        }

        public DataSet FindExeMedordOffice(string medordid) {
            try
            {
                MedordMainRules rules = new MedordMainRules();
                return rules.FindExeMedordOffice(medordid);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据科室ID查找所有的检验项目
        /// </summary>
        public DataSet FindAllCheckTestByExeOfficeID(string officeID) {
            try {
                MedordMainRules rules = new MedordMainRules();
                return rules.FindAllCheckTestByExeOfficeID(officeID);
            } catch (Exception e) {
                throw new LogonException(e.Message,e);
            }
        }

        /// <summary>
        /// 查找所有的医嘱信息
        /// </summary>
        public DataSet FindAll() {
            try {
                MedordMainRules rules = new MedordMainRules ();
                return rules.FindAll();
            } catch(Exception e) {
                throw new LogonException(e.Message,e);
            }
        }

        /// <summary>
        ///  查询医嘱信息
        /// </summary>
        public DataSet FindAllMedordMainAndItem() {
            try {
                MedordMainRules rules = new MedordMainRules();
                return rules.FindAllMedordMainAndItem();
            } catch (Exception e) {
                // Unlike the members above, this one wraps failures in plain Exception rather than
                // LogonException, so a catch for LogonException will not see them.
                throw new Exception(e.Message,e);
            }
        }

        /// <summary>
        /// Parameterless overload. The int overload below also forwards stopflag, and what a given
        /// stopflag value selects is set by the rules layer. Both wrap failures in plain Exception.
        /// </summary>
        public DataSet FindAllMedordMainToHlZL() {
            try {
                MedordMainRules rules = new MedordMainRules();
                return rules.FindAllMedordMainToHlZL();
            } catch (Exception e) {
                throw new Exception(e.Message, e);
            }
        }

        //医嘱表
        public DataSet FindAllMedordMainToHlZL(int stopflag) {
            try {
                MedordMainRules rules = new MedordMainRules();
                return rules.FindAllMedordMainToHlZL(stopflag);
            } catch (Exception e) {
                throw new Exception(e.Message, e);
            }
        }


        //医嘱表
        public DataSet FindMedordType() {
            try {
                MedordMainRules rules = new MedordMainRules();
                return rules.FindMedordType();
            } catch (Exception e) {
                throw new Exception(e.Message, e);
            }
        }

        //获取那些有医嘱类型为护理、其他的
        public DataSet FindMeddordTypeHuli() {
            try
            {
                MedordMainRules rules = new MedordMainRules();
                return rules.FindMeddordTypeHuli();
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        //根据要求医嘱执行科室查询医嘱表
        public DataSet FindAllByOfficeID(string EXECOFFICEID) {
            try {
                MedordMainRules rules = new MedordMainRules ();
                return rules.FindAllByOfficeID(EXECOFFICEID);
            } catch(Exception e) {
                throw new LogonException(e.Message,e);
            }
        }

        //查询医嘱表所有记录
        public DataSet FindAllDetail() {
            try {
                MedordMainRules rules = new MedordMainRules ();
                return rules.FindAllDetail();
            } catch(Exception e) {
                throw new LogonException(e.Message,e);
            }
        }

        //查询医嘱表所有记录,用于自动退出、屏蔽医嘱信息
        public DataSet FindAllMedordMain()
        {
            try
            {
                MedordMainRules rules = new MedordMainRules();
                return rules.FindAllMedordMain();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Wraps errors in LogonException. The two-argument overload further down, which also takes
        /// displayMZ, wraps them in plain Exception instead.
        /// </summary>
        public DataSet FindMedordByMedordType(string MEDORDTYPE) {
            try
            {
                MedordMainRules rules = new MedordMainRules();
                return rules.FindMedordByMedordType(MEDORDTYPE);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindOneByPrimaryKey(string MEDORDID)
        {
            try
            {
                // Takes the key as a string, like the string FindByPrimaryKey overload, but calls
                // the separate rules method FindOneByPrimaryKey.
                MedordMainRules rules = new MedordMainRules();
                return rules.FindOneByPrimaryKey(MEDORDID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindSummaryInfoByMedOrdID(string medOrdID)
        {
            try
            {
                MedordMainRules rules = new MedordMainRules();
                return rules.FindSummaryInfoByMedOrdID(medOrdID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public decimal FindMedordAndUnitprice(string medordid)
        {
            try
            {
                // The decimal comes back unconverted. On failure the caller gets a wrapped
                // Exception, not a zero or default price.
                MedordMainRules rules = new MedordMainRules();
                return rules.FindMedordAndUnitprice(medordid);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        public DataSet FindSummaryItemID(string medordid)
        {
            try
            {
                MedordMainRules rules = new MedordMainRules();
                return rules.FindSummaryItemID(medordid);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        public bool IsContainCheckItem(string ItemID) {//在医院开检验项目时，是否已开相同医嘱
            // The bool is passed back directly, so a failure in the check surfaces as an
            // exception, never as false.
            try {
                MedordMainRules rules = new MedordMainRules ();
                return rules.IsContainCheckItem(ItemID);
            } catch(Exception e) {
                throw new Exception(e.Message,e);
            }
        }


        /// <summary>
        /// Adds displayMZ to the one-argument form; the arguments reach the rules layer in the same
        /// order.
        /// </summary>
        public DataSet FindMedordByMedordType(string MEDORDTYPE, bool displayMZ) {
            try
            {
                MedordMainRules rules = new MedordMainRules();
                return rules.FindMedordByMedordType(MEDORDTYPE, displayMZ);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        public DataSet FindByInspectCategory(string insCat, string filters)
        {
            try
            {
                MedordMainRules rules = new MedordMainRules();
                return rules.FindByInspectCategory(insCat, filters);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }


        /// <summary>
        ///  为数据中心
        /// </summary>
        public DataSet FindByInspectCategory(string insCat, string filters, int stopflag)
        {
            // Adds stopflag to the two-argument overload above; filters is forwarded unchanged by
            // both.
            try
            {
                MedordMainRules rules = new MedordMainRules();
                return rules.FindByInspectCategory(insCat, filters, stopflag);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        public DataSet FindByInspectType(string insType, string ExecOfficeid, string strFilter)
        {
            try
            {
                MedordMainRules rules = new MedordMainRules();
                return rules.FindByInspectType(insType, ExecOfficeid, strFilter);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

       
        public  DataSet FindByInspectType(string insType, string ExecOfficeid, string strFilter, int stopflag)
        {
           
            // Same as the three-argument FindByInspectType but also forwards stopflag. Both wrap
            // errors in plain Exception.
            try
            {
                MedordMainRules rules = new MedordMainRules();
                return rules.FindByInspectType(insType, ExecOfficeid, strFilter,stopflag);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// 根据检查类型查的数据
        /// </summary>
        public DataSet getByInspectType(string insType, string strFilter)
        {
            // Takes no ExecOfficeid, unlike FindByInspectType; insType and strFilter are forwarded
            // as given.
            try
            {
                MedordMainRules rules = new MedordMainRules();
                return rules.getByInspectType(insType, strFilter);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// 根据检验类型及类选标识查找检验项目(计算住院费)
        /// </summary>
        public DataSet FindByInspectCategoryInhos(string inspectcategory, string insCat, string filters)
        {
            // The three strings go through in the order they arrive: inspectcategory, insCat, then
            // filters.
            try
            {
                MedordMainRules rules = new MedordMainRules();
                return rules.FindByInspectCategoryInhos(inspectcategory, insCat, filters);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// With this overload present, a key typed as string binds here rather than to the Object
        /// overload. Only keys of another static type reach FindByPrimaryKey(Object). Both
        /// overloads wrap errors in LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(string strKeyValue)
        {
            try
            {
                MedordMainRules rules = new MedordMainRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        ///   为检验类型住院用
        /// </summary>
        public DataSet FindByInspectTypeInhos(string insType, string examItem, string strFilter, int stopflag)
        {
           
            // examItem takes the place that ExecOfficeid holds in FindByInspectType; all four
            // arguments are forwarded in order.
            try
            {
                MedordMainRules rules = new MedordMainRules();
                return rules.FindByInspectTypeInhos(insType,examItem,strFilter, stopflag);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// 根据检查类别查找出来了科室发送CP信息（医嘱发送），递交病例
        /// </summary>
        public System.Data.DataSet FindCPByInspectCategoryOfficeID(string medordid)
        {
            // Only medordid is passed. The fully qualified System.Data.DataSet and
            // System.Exception are the same types used elsewhere in the class.
            try
            {
                MedordMainRules rules = new MedordMainRules();
                return rules.FindCPByInspectCategoryOfficeID(medordid);
            }
            catch (Exception e)
            {
                throw new System.Exception(e.Message, e);
            }
        }
    }
}
