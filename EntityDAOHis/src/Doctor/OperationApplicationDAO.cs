using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework.Common;
using Sylatro.ExceptionManagement;
namespace EntityDAO.His.Doctor
{
    /// <summary>
    /// Holds no state besides the data-access object, so an instance can serve any mix of these
    /// methods once it was built with a working IDataAccess.
    /// </summary>
    public class OperationApplicationDAO
    {
        /// <summary>
        /// Every query and update in the class goes through this object; only the one-argument
        /// constructor assigns it and nothing reassigns it afterwards.
        /// </summary>
        private IDataAccess data;     
        /// <summary>
        /// Leaves data null, so on an instance built this way any method fails at its first call on
        /// data; working instances need the IDataAccess overload.
        /// </summary>
        public OperationApplicationDAO()
        {
        }
        /// <summary>
        /// Stores the caller's reference as given, with no null check, so the same data-access
        /// object is used by every later call on this instance.
        /// </summary>
        public OperationApplicationDAO(IDataAccess data)
        {
            this.data = data;
        }
        #region 默认操作
        /// <summary>
        /// Inserts every row of the table named O_OPERATIONAPPLICATION in entityData, ignoring any
        /// other tables; if the set has no table of that name the Tables lookup returns null and
        /// the loop throws NullReferenceException, which is rethrown to the caller.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
            
                // SqlStruct carries the statement text together with the ParamField list, and the
                // pair is handed unchanged to ExecuteNonQuery for each row.
                SqlStruct oSql = new SqlStruct();
                // Columns absent from this list, among them DELIVERYTYPE, ISINVALID,
                // OPERATIONSTARTTIME and OPERATIONENDTIME, are not written on insert; DELIVERYTYPE
                // is written by updateEntity and the two actual times by UpdateOperation, so a
                // freshly inserted row is not yet counted by the workload statistics.
                oSql.SqlString = @"INSERT INTO O_OPERATIONAPPLICATION(AFTERDIAGNOSEID, AFTERDIAGNOSENAME, APPLYTIME, 
ARRANGEID, ARRANGETIME, ATTENDINGDOCTORID, 
BEFOREDIAGNOSEID, BEFOREDIAGNOSENAME, CURRENTINHOSMARK, 
DIAGNOSEID, EXAMERID, EXAMIDEA, 
EXAMSTATE, EXAMTIME, FIRSTASSISTANT, 
FIRSTCIRCUIT, FIRSTNARCOSISDOCTOR, FIRSTOPERATIONID, 
FIRSTOPERATIONNAME, FIRSTWASHNURSE, INHOSID, 
NARCOSISARRANGEID, NARCOSISARRANGETIME, NARCOSISTYPE, 
NARCOSISTYPEID, OFFICEID, OPERATIONOFFICE, 
OPERATIONDEGREE, OPERATIONDOCTOR, OPERATIONEDTIME, 
OPERATIONNO, OPERATIONSPACE, PROPOSERID, 
REMARK, SECONDASSISTANT, SECONDCIRCUIT, 
SECONDNARCOSISDOCTOR, SECONDOPERATIONID, SECONDOPERATIONNAME, 
SECONDWASHNURSE, STATE, THREEOPERATIONID, 
THREEOPERATIONNAME,PLANOPERATIONTIME,PARENTNO,CHILDNO,THIRDASSISTANT,FOURTHASSISTANT,VISITORS,INDICATIONS,INCISIONLEVEL1,INCISIONLEVEL2,INCISIONLEVEL3)
                                values
( @AFTERDIAGNOSEID, @AFTERDIAGNOSENAME, @APPLYTIME, 
@ARRANGEID, @ARRANGETIME, @ATTENDINGDOCTORID, 
@BEFOREDIAGNOSEID, @BEFOREDIAGNOSENAME, @CURRENTINHOSMARK, 
@DIAGNOSEID, @EXAMERID, @EXAMIDEA, 
@EXAMSTATE, @EXAMTIME, @FIRSTASSISTANT, 
@FIRSTCIRCUIT, @FIRSTNARCOSISDOCTOR, @FIRSTOPERATIONID, 
@FIRSTOPERATIONNAME, @FIRSTWASHNURSE, @INHOSID, 
@NARCOSISARRANGEID, @NARCOSISARRANGETIME, @NARCOSISTYPE, 
@NARCOSISTYPEID, @OFFICEID, @OPERATIONOFFICE, 
@OPERATIONDEGREE, @OPERATIONDOCTOR, @OPERATIONEDTIME, 
@OPERATIONNO, @OPERATIONSPACE, @PROPOSERID, 
@REMARK, @SECONDASSISTANT, @SECONDCIRCUIT,
 @SECONDNARCOSISDOCTOR, @SECONDOPERATIONID, @SECONDOPERATIONNAME, 
@SECONDWASHNURSE, @STATE, @THREEOPERATIONID, 
@THREEOPERATIONNAME,@PLANOPERATIONTIME,@PARENTNO,@CHILDNO,@THIRDASSISTANT,@FOURTHASSISTANT,@VISITORS,@INDICATIONS,@INCISIONLEVEL1,@INCISIONLEVEL2,@INCISIONLEVEL3)";

                // Each ParamField pairs an SQL placeholder with the column name of the same
                // spelling in the incoming rows, so every listed column is expected in the table
                // passed in, PARENTNO and CHILDNO included.
                oSql.ParamFields = new ParamField[]
                {
                    // 手术后诊断编码		
                    new ParamField("@AFTERDIAGNOSEID","AFTERDIAGNOSEID"),
                    // 手术后诊断名称		
                    new ParamField("@AFTERDIAGNOSENAME","AFTERDIAGNOSENAME"),
                    // 手术申请日期		
                    new ParamField("@APPLYTIME","APPLYTIME"),
                    // 安排者编码		
                    new ParamField("@ARRANGEID","ARRANGEID"),
                    // 安排时间		
                    new ParamField("@ARRANGETIME","ARRANGETIME"),
                    // 主治医生编码		
                    new ParamField("@ATTENDINGDOCTORID","ATTENDINGDOCTORID"),
                    // 术前诊断编码		
                    new ParamField("@BEFOREDIAGNOSEID","BEFOREDIAGNOSEID"),
                    // 术前诊断名称		
                    new ParamField("@BEFOREDIAGNOSENAME","BEFOREDIAGNOSENAME"),
                    // 本次住院标记		
                    new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
                    // 诊断编码		
                    new ParamField("@DIAGNOSEID","DIAGNOSEID"),
                    // 审批者编码		
                    new ParamField("@EXAMERID","EXAMERID"),
                    // 审批意见		
                    new ParamField("@EXAMIDEA","EXAMIDEA"),
                    // 审批状态		
                    new ParamField("@EXAMSTATE","EXAMSTATE"),
                    // 审批时间		
                    new ParamField("@EXAMTIME","EXAMTIME"),
                    // 助手一（RN）		
                    new ParamField("@FIRSTASSISTANT","FIRSTASSISTANT"),
                    // 巡回护士一（RN）		
                    new ParamField("@FIRSTCIRCUIT","FIRSTCIRCUIT"),
                    // 麻醉医生编码一		
                    new ParamField("@FIRSTNARCOSISDOCTOR","FIRSTNARCOSISDOCTOR"),
                    // 手术编码一		
                    new ParamField("@FIRSTOPERATIONID","FIRSTOPERATIONID"),
                    // 手术名称一		
                    new ParamField("@FIRSTOPERATIONNAME","FIRSTOPERATIONNAME"),
                    // 洗手护士一（RN）		
                    new ParamField("@FIRSTWASHNURSE","FIRSTWASHNURSE"),
                    // 住院号		
                    new ParamField("@INHOSID","INHOSID"),
                    // 麻醉安排编码		
                    new ParamField("@NARCOSISARRANGEID","NARCOSISARRANGEID"),
                    // 麻醉安排日期		
                    new ParamField("@NARCOSISARRANGETIME","NARCOSISARRANGETIME"),
                    // 麻醉方式		
                    new ParamField("@NARCOSISTYPE","NARCOSISTYPE"),
                    // 麻醉方式编号		
                    new ParamField("@NARCOSISTYPEID","NARCOSISTYPEID"),
                    // 申请科室		
                    new ParamField("@OFFICEID","OFFICEID"),
                    // 手术科室编码		
                    new ParamField("@OPERATIONOFFICE","OPERATIONOFFICE"),
                    // 手术等级（0：一般手术　1：中等手术　2：大手术　3：特大手术)		
                    new ParamField("@OPERATIONDEGREE","OPERATIONDEGREE"),
                    // 手术医生		
                    new ParamField("@OPERATIONDOCTOR","OPERATIONDOCTOR"),
                    // 手术日期		
                    new ParamField("@OPERATIONEDTIME","OPERATIONEDTIME"),
                    // 手术单号		
                    new ParamField("@OPERATIONNO","OPERATIONNO"),
                    // 手术间		
                    new ParamField("@OPERATIONSPACE","OPERATIONSPACE"),
                    // 申请者编码		
                    new ParamField("@PROPOSERID","PROPOSERID"),
                    // 备注		
                    new ParamField("@REMARK","REMARK"),
                    // 助手二（RN）		
                    new ParamField("@SECONDASSISTANT","SECONDASSISTANT"),
                    // 巡回护士二（RN）		
                    new ParamField("@SECONDCIRCUIT","SECONDCIRCUIT"),
                    // 麻醉医生编码二		
                    new ParamField("@SECONDNARCOSISDOCTOR","SECONDNARCOSISDOCTOR"),
                    // 手术编码二		
                    new ParamField("@SECONDOPERATIONID","SECONDOPERATIONID"),
                    // 手术名称二		
                    new ParamField("@SECONDOPERATIONNAME","SECONDOPERATIONNAME"),
                    // 洗手护士二（RN）		
                    new ParamField("@SECONDWASHNURSE","SECONDWASHNURSE"),
                    // 0已开始 1已完成		
                    new ParamField("@STATE","STATE"),
                    // 手术编码三		
                    new ParamField("@THREEOPERATIONID","THREEOPERATIONID"),
                    // 手术名称三		
                    new ParamField("@THREEOPERATIONNAME","THREEOPERATIONNAME"),
                    // 计划手术时间		
                    new ParamField("@PLANOPERATIONTIME","PLANOPERATIONTIME"),

                    new ParamField("@PARENTNO","PARENTNO"),
                    new ParamField("@CHILDNO","CHILDNO"),
                    // 助手三		
                    new ParamField("@THIRDASSISTANT","THIRDASSISTANT"),
                    // 助手四		
                    new ParamField("@FOURTHASSISTANT","FOURTHASSISTANT"),
                    // 参观人员		
                    new ParamField("@VISITORS","VISITORS"),
                    // 适应症		
                    new ParamField("@INDICATIONS","INDICATIONS"),
                    new ParamField("@INCISIONLEVEL1","INCISIONLEVEL1"),
                    new ParamField("@INCISIONLEVEL2","INCISIONLEVEL2"),
                    new ParamField("@INCISIONLEVEL3","INCISIONLEVEL3")
                };
                // One ExecuteNonQuery per row, in table order; when one row throws, the rows
                // before it have already been executed and the rows after it are not attempted.
                foreach (DataRow dr in entityData.Tables["O_OPERATIONAPPLICATION"].Rows)
                {
                    data.ExecuteNonQuery(dr, oSql);
                }
            }
            catch (Exception e)
            {
                // Rethrows whatever the loop or lookup raised; nothing written before the failure
                // is undone here.
                throw e;
            }
        }
        /// <summary>
        /// Rewrites each row of the O_OPERATIONAPPLICATION table in entityData, matched on
        /// OPERATIONNO; a row whose number no longer exists updates nothing, and the affected-row
        /// count is not returned, so that case is silent.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct oSql = new SqlStruct();
                // Beyond the insert columns this also sets DELIVERYTYPE, so the incoming rows must
                // carry that column; PARENTNO and CHILDNO are not in the SET list, so the link
                // FindApplication uses to join an application to its C_TEMPMEDORD order cannot be
                // changed through this method.
                oSql.SqlString = "UPDATE O_OPERATIONAPPLICATION SET AFTERDIAGNOSEID=@AFTERDIAGNOSEID,AFTERDIAGNOSENAME=@AFTERDIAGNOSENAME,APPLYTIME=@APPLYTIME,ARRANGEID=@ARRANGEID,ARRANGETIME=@ARRANGETIME,ATTENDINGDOCTORID=@ATTENDINGDOCTORID,BEFOREDIAGNOSEID=@BEFOREDIAGNOSEID,BEFOREDIAGNOSENAME=@BEFOREDIAGNOSENAME,CURRENTINHOSMARK=@CURRENTINHOSMARK,DIAGNOSEID=@DIAGNOSEID,EXAMERID=@EXAMERID,EXAMIDEA=@EXAMIDEA,EXAMSTATE=@EXAMSTATE,EXAMTIME=@EXAMTIME,FIRSTASSISTANT=@FIRSTASSISTANT,FIRSTCIRCUIT=@FIRSTCIRCUIT,FIRSTNARCOSISDOCTOR=@FIRSTNARCOSISDOCTOR,FIRSTOPERATIONID=@FIRSTOPERATIONID,FIRSTOPERATIONNAME=@FIRSTOPERATIONNAME,FIRSTWASHNURSE=@FIRSTWASHNURSE,INHOSID=@INHOSID,NARCOSISARRANGEID=@NARCOSISARRANGEID,NARCOSISARRANGETIME=@NARCOSISARRANGETIME,NARCOSISTYPE=@NARCOSISTYPE,NARCOSISTYPEID=@NARCOSISTYPEID,OFFICEID=@OFFICEID,OPERATIONOFFICE=@OPERATIONOFFICE,OPERATIONDEGREE=@OPERATIONDEGREE,OPERATIONDOCTOR=@OPERATIONDOCTOR,OPERATIONEDTIME=@OPERATIONEDTIME,OPERATIONSPACE=@OPERATIONSPACE,PROPOSERID=@PROPOSERID,REMARK=@REMARK,SECONDASSISTANT=@SECONDASSISTANT,SECONDCIRCUIT=@SECONDCIRCUIT,SECONDNARCOSISDOCTOR=@SECONDNARCOSISDOCTOR,SECONDOPERATIONID=@SECONDOPERATIONID,SECONDOPERATIONNAME=@SECONDOPERATIONNAME,SECONDWASHNURSE=@SECONDWASHNURSE,STATE=@STATE,THREEOPERATIONID=@THREEOPERATIONID,THREEOPERATIONNAME=@THREEOPERATIONNAME,PLANOPERATIONTIME = @PLANOPERATIONTIME,THIRDASSISTANT=@THIRDASSISTANT,FOURTHASSISTANT=@FOURTHASSISTANT,VISITORS=@VISITORS,INDICATIONS=@INDICATIONS ,DELIVERYTYPE =@DELIVERYTYPE,INCISIONLEVEL1=@INCISIONLEVEL1,INCISIONLEVEL2=@INCISIONLEVEL2,INCISIONLEVEL3=@INCISIONLEVEL3 where  OPERATIONNO=@OPERATIONNO";
                // @OPERATIONNO is bound only for the WHERE clause, so the key of a row is never
                // changed by this statement; changing a number means deleting and inserting.
                oSql.ParamFields = new ParamField[]
                {
                    // 手术后诊断编码		
                    new ParamField("@AFTERDIAGNOSEID","AFTERDIAGNOSEID"),
                    // 手术后诊断名称		
                    new ParamField("@AFTERDIAGNOSENAME","AFTERDIAGNOSENAME"),
                    // 手术申请日期		
                    new ParamField("@APPLYTIME","APPLYTIME"),
                    // 安排者编码		
                    new ParamField("@ARRANGEID","ARRANGEID"),
                    // 安排时间		
                    new ParamField("@ARRANGETIME","ARRANGETIME"),
                    // 主治医生编码		
                    new ParamField("@ATTENDINGDOCTORID","ATTENDINGDOCTORID"),
                    // 术前诊断编码		
                    new ParamField("@BEFOREDIAGNOSEID","BEFOREDIAGNOSEID"),
                    // 术前诊断名称		
                    new ParamField("@BEFOREDIAGNOSENAME","BEFOREDIAGNOSENAME"),
                    // 本次住院标记		
                    new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
                    // 诊断编码		
                    new ParamField("@DIAGNOSEID","DIAGNOSEID"),
                    // 审批者编码		
                    new ParamField("@EXAMERID","EXAMERID"),
                    // 审批意见		
                    new ParamField("@EXAMIDEA","EXAMIDEA"),
                    // 审批状态		
                    new ParamField("@EXAMSTATE","EXAMSTATE"),
                    // 审批时间		
                    new ParamField("@EXAMTIME","EXAMTIME"),
                    // 助手一（RN）		
                    new ParamField("@FIRSTASSISTANT","FIRSTASSISTANT"),
                    // 巡回护士一（RN）		
                    new ParamField("@FIRSTCIRCUIT","FIRSTCIRCUIT"),
                    // 麻醉医生编码一		
                    new ParamField("@FIRSTNARCOSISDOCTOR","FIRSTNARCOSISDOCTOR"),
                    // 手术编码一		
                    new ParamField("@FIRSTOPERATIONID","FIRSTOPERATIONID"),
                    // 手术名称一		
                    new ParamField("@FIRSTOPERATIONNAME","FIRSTOPERATIONNAME"),
                    // 洗手护士一（RN）		
                    new ParamField("@FIRSTWASHNURSE","FIRSTWASHNURSE"),
                    // 住院号		
                    new ParamField("@INHOSID","INHOSID"),
                    // 麻醉安排编码		
                    new ParamField("@NARCOSISARRANGEID","NARCOSISARRANGEID"),
                    // 麻醉安排日期		
                    new ParamField("@NARCOSISARRANGETIME","NARCOSISARRANGETIME"),
                    // 麻醉方式		
                    new ParamField("@NARCOSISTYPE","NARCOSISTYPE"),
                    // 麻醉方式编号		
                    new ParamField("@NARCOSISTYPEID","NARCOSISTYPEID"),
                    // 申请科室		
                    new ParamField("@OFFICEID","OFFICEID"),
                    // 手术科室编码		
                    new ParamField("@OPERATIONOFFICE","OPERATIONOFFICE"),
                    // 手术等级（0：一般手术　1：中等手术　2：大手术　3：特大手术)		
                    new ParamField("@OPERATIONDEGREE","OPERATIONDEGREE"),
                    // 手术医生		
                    new ParamField("@OPERATIONDOCTOR","OPERATIONDOCTOR"),
                    // 手术日期		
                    new ParamField("@OPERATIONEDTIME","OPERATIONEDTIME"),
                    // 手术间		
                    new ParamField("@OPERATIONSPACE","OPERATIONSPACE"),
                    // 申请者编码		
                    new ParamField("@PROPOSERID","PROPOSERID"),
                    // 备注		
                    new ParamField("@REMARK","REMARK"),
                    // 助手二（RN）		
                    new ParamField("@SECONDASSISTANT","SECONDASSISTANT"),
                    // 巡回护士二（RN）		
                    new ParamField("@SECONDCIRCUIT","SECONDCIRCUIT"),
                    // 麻醉医生编码二		
                    new ParamField("@SECONDNARCOSISDOCTOR","SECONDNARCOSISDOCTOR"),
                    // 手术编码二		
                    new ParamField("@SECONDOPERATIONID","SECONDOPERATIONID"),
                    // 手术名称二		
                    new ParamField("@SECONDOPERATIONNAME","SECONDOPERATIONNAME"),
                    // 洗手护士二（RN）		
                    new ParamField("@SECONDWASHNURSE","SECONDWASHNURSE"),
                    // 0已开始 1已完成		
                    new ParamField("@STATE","STATE"),
                    // 手术编码三		
                    new ParamField("@THREEOPERATIONID","THREEOPERATIONID"),
                    // 手术名称三		
                    new ParamField("@THREEOPERATIONNAME","THREEOPERATIONNAME"),
                    // 计划手术时间		
                    new ParamField("@PLANOPERATIONTIME","PLANOPERATIONTIME"),
                    // OPERATIONNO		
                    new ParamField("@OPERATIONNO","OPERATIONNO"),
                    // 助手三		
                    new ParamField("@THIRDASSISTANT","THIRDASSISTANT"),
                    // 助手四		
                    new ParamField("@FOURTHASSISTANT","FOURTHASSISTANT"),
                    // 参观人员		
                    new ParamField("@VISITORS","VISITORS"),
                    // 适应症		
                    new ParamField("@INDICATIONS","INDICATIONS"),
                    // 是否分娩
                    new ParamField("@DELIVERYTYPE","DELIVERYTYPE"),
	                
                    new ParamField("@INCISIONLEVEL1","INCISIONLEVEL1"),
                    new ParamField("@INCISIONLEVEL2","INCISIONLEVEL2"),
                    new ParamField("@INCISIONLEVEL3","INCISIONLEVEL3")
                        };
                // Same per-row loop as insertEntity: earlier rows stay updated if a later one
                // throws.
                foreach (DataRow dr in entityData.Tables["O_OPERATIONAPPLICATION"].Rows)
                {
                    data.ExecuteNonQuery(dr, oSql);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Deletes, for each row of the O_OPERATIONAPPLICATION table, the stored application with
        /// that OPERATIONNO; only that column is read from the rows, and any other values in them
        /// are ignored.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct oSql = new SqlStruct();
                oSql.SqlString = "DELETE FROM O_OPERATIONAPPLICATION  where OPERATIONNO=@OPERATIONNO ";
                oSql.ParamFields = new ParamField[]
                { // OPERATIONNO		
          new ParamField("@OPERATIONNO","OPERATIONNO")};
                // A row whose OPERATIONNO matches nothing deletes nothing and raises nothing,
                // since the row count is not checked.
                foreach (DataRow dr in entityData.Tables["O_OPERATIONAPPLICATION"].Rows)
                {
                    data.ExecuteNonQuery(dr, oSql);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Table O_OPERATIONAPPLICATION 的FindByPrimaryKey方法
        /// </summary>
        /// <param name="KeyValue"></param>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // Only KeyValue[0] is used, as the OPERATIONNO; an empty list throws
            // ArgumentOutOfRangeException from the ArrayList indexer and any further elements are
            // ignored.
            try
            {

                string strSql = "";				
                QueryParameterCollection ipc;
                DataSet resultDs = new DataSet();
                // The column list is narrower than the table: PARENTNO, CHILDNO, DELIVERYTYPE,
                // THIRDASSISTANT, FOURTHASSISTANT, VISITORS and INDICATIONS are not selected, so a
                // DataSet read here does not carry every column that updateEntity binds.
                strSql = "SELECT PLANOPERATIONTIME,AFTERDIAGNOSEID,AFTERDIAGNOSENAME,APPLYTIME,ARRANGEID,ARRANGETIME,ATTENDINGDOCTORID,BEFOREDIAGNOSEID,BEFOREDIAGNOSENAME,CURRENTINHOSMARK,DIAGNOSEID,EXAMERID,EXAMIDEA,EXAMSTATE,EXAMTIME,FIRSTASSISTANT,FIRSTCIRCUIT,FIRSTNARCOSISDOCTOR,FIRSTOPERATIONID,FIRSTOPERATIONNAME,FIRSTWASHNURSE,INHOSID,NARCOSISARRANGEID,NARCOSISARRANGETIME,NARCOSISTYPE,NARCOSISTYPEID,OFFICEID,OPERATIONOFFICE,OPERATIONDEGREE,OPERATIONDOCTOR,OPERATIONEDTIME,OPERATIONNO,OPERATIONSPACE,PROPOSERID,REMARK,SECONDASSISTANT,SECONDCIRCUIT,SECONDNARCOSISDOCTOR,SECONDOPERATIONID,SECONDOPERATIONNAME,SECONDWASHNURSE,STATE,THREEOPERATIONID,THREEOPERATIONNAME,INCISIONLEVEL1,INCISIONLEVEL2,INCISIONLEVEL3 from O_OPERATIONAPPLICATION WHERE OPERATIONNO=@OPERATIONNO";
              	
                ipc = new QueryParameterCollection(1);
                ipc.Add("@OPERATIONNO", KeyValue[0]);
                // The result table is named O_OPERATIONAPPLICATION, the name the write methods
                // iterate, so its rows can be edited and passed back to them.
                data.ExecuteDataset(strSql, ipc, resultDs, "O_OPERATIONAPPLICATION");

                return resultDs;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Same key lookup as the ArrayList overload but joined for display: proposer's
            // operator name, patient details, the stay record matched on both INHOSID and
            // CURRENTINHOSMARK, the operating doctor's user name, the operating office, and
            // through the stay record the inpatient office returned under the alias 住院科室.
            try
            {

                // Every join is LEFT, so an application is returned even when its patient, stay,
                // user or office rows are missing, with those columns NULL; TF is joined on
                // OPERATIONOFFICE, so TF.OFFICE and TF.OFFICEID describe the operating office,
                // while TC gives the ward the patient is staying in.
                string strSql = " SELECT OO.*,TOO.OPERATORNAME,TP.DIAGNOSEID,TP.PATIENTNAME,TP.AGE,"
                                  + " TP.AGEUNIT,TP.SEX,H.OFFICEBEDID,H.TOTALCONSUMEMONEY,H.BALANCEMONEY,"
                               + " TF.OFFICE,TF.OFFICEID,TU.USERNAME ,TC.OFFICE as 住院科室 "
                               + " ,OO.THIRDASSISTANT,OO.FOURTHASSISTANT,OO.VISITORS "
                                + " FROM O_OPERATIONAPPLICATION OO "
                                + " LEFT JOIN T_OPERATOR TOO ON TOO.OPERATORID=OO.PROPOSERID "
                                + " LEFT JOIN T_PATIENT_INFO TP ON OO.DIAGNOSEID = TP.DIAGNOSEID "
                                + " LEFT JOIN  H_INHOS_RECORD H ON H.INHOSID=OO.INHOSID AND H.CURRENTINHOSMARK=OO.CURRENTINHOSMARK "
                                + " LEFT JOIN T_USERS TU ON OO.OPERATIONDOCTOR=TU.USERID "
                                + " LEFT JOIN T_OFFICE TF ON TF.OFFICEID = OO.OPERATIONOFFICE "
                                + " LEFT JOIN T_OFFICE TC ON TC.OFFICEID = H.INHOSOFFICEID "
                    + " WHERE OO.OPERATIONNO=@OPERATIONNO ";
                   
                QueryParameterCollection ipc = new QueryParameterCollection(1);
                ipc.Add("@OPERATIONNO", strKeyValue);
                DataSet ds = new DataSet();
                data.ExecuteDataset(strSql, ipc, ds, "O_OPERATIONAPPLICATION");
                return ds;

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Table O_OPERATIONAPPLICATION 的FindAll方法
        /// </summary>
        public DataSet FindAll()
        {
            // Returns every application without any filter, invalidated and finished ones
            // included, with the same column list as the ArrayList FindByPrimaryKey overload and
            // the same result table name.
            try
            {
                string strSql = "";				
                DataSet resultDs = new DataSet();
                strSql = "SELECT PLANOPERATIONTIME,AFTERDIAGNOSEID,AFTERDIAGNOSENAME,APPLYTIME,ARRANGEID,ARRANGETIME,ATTENDINGDOCTORID,BEFOREDIAGNOSEID,BEFOREDIAGNOSENAME,CURRENTINHOSMARK,DIAGNOSEID,EXAMERID,EXAMIDEA,EXAMSTATE,EXAMTIME,FIRSTASSISTANT,FIRSTCIRCUIT,FIRSTNARCOSISDOCTOR,FIRSTOPERATIONID,FIRSTOPERATIONNAME,FIRSTWASHNURSE,INHOSID,NARCOSISARRANGEID,NARCOSISARRANGETIME,NARCOSISTYPE,NARCOSISTYPEID,OFFICEID,OPERATIONOFFICE,OPERATIONDEGREE,OPERATIONDOCTOR,OPERATIONEDTIME,OPERATIONNO,OPERATIONSPACE,PROPOSERID,REMARK,SECONDASSISTANT,SECONDCIRCUIT,SECONDNARCOSISDOCTOR,SECONDOPERATIONID,SECONDOPERATIONNAME,SECONDWASHNURSE,STATE,THREEOPERATIONID,THREEOPERATIONNAME,INCISIONLEVEL1,INCISIONLEVEL2,INCISIONLEVEL3 from O_OPERATIONAPPLICATION";
	
                data.ExecuteDataset(strSql, resultDs, "O_OPERATIONAPPLICATION");
                return resultDs;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public DataSet FindAllOperationRoom()
        {
            // Lists every operating room row with its office name; the LEFT JOIN keeps rooms whose
            // OFFICEID has no T_OFFICE row, with OFFICE NULL. No table name is passed, so the
            // result table is named by ExecuteDataset rather than by this class.
            try
            {
                string strSql = "";
                DataSet resultDs = new DataSet();
                strSql = " SELECT OP.*,T.OFFICE FROM O_OPERATIONSPACE OP "
                      + " LEFT JOIN T_OFFICE T ON T.OFFICEID=OP.OFFICEID  ";
                data.ExecuteDataset(strSql, resultDs);
                return resultDs;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
	    /// Table O_OPERATIONAPPLICATION 的DeleteByPrimaryKey方法
	    /// </summary>
	    /// <param name="strKeyValue"></param>
	    public void DeleteByPrimaryKey(object strKeyValue)
        {
            // Deletes one application by number with no prior check of STATE or EXAMSTATE, so a
            // reviewed, arranged or finished application is removed the same way as a fresh one.
            try
            {
                string strSql = "Delete FROM O_OPERATIONAPPLICATION " +
                                " WHERE  OPERATIONNO=@OPERATIONNO";
                QueryParameterCollection ipc = new QueryParameterCollection(1);
                ipc.Add("@OPERATIONNO", strKeyValue);
                // The row count from ExecuteNonQuery is discarded, so deleting a number that does
                // not exist gives no signal to the caller.
                data.ExecuteNonQuery(strSql, ipc);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
        
        #region 未知
        /// <summary>
        /// 根据科室号查询手术申请信息（不包括己取消手术信息）
        /// 0--当天申请（未完成） 2--已审核（未完成） 3--所有有效申请（未完成）
        /// </summary>
        /// <param name="Officeid">科室号</param>
        /// <param name="mark">标志</param>
        /// <returns></returns>
        public DataSet FindApplication(string Officeid, int mark)
        {
            try
            {
                string strSql = "";
                // The configured form format selects the base query. Both versions inner join the
                // application to its temporary order in C_TEMPMEDORD on stay, PARENTNO and CHILDNO
                // with ISAPPLICATION=1, so an application without such an order is never returned;
                // format 2 also requires CT.ISAFFIRM<>0 and drops applications whose EXAMSTATE is
                // -1.
                if (SystemInfo.SystemConfigs["手术申请申请单格式"].DefaultValue.Trim() == "1")
                {
			    // ESTATUS turns EXAMSTATE into text: 0 gives 未审核 (not reviewed), 1 gives 已审核
			    // (reviewed), 2 gives 已安排 (arranged), and any other value, -1 included, gives
			    // NULL. 'WHERE 1=1' lets every filter appended later begin with AND.
			    strSql =
                            " SELECT OO.*,CASE WHEN EXAMSTATE=0 THEN '未审核' WHEN EXAMSTATE=1 THEN '已审核' " 
                          + " WHEN EXAMSTATE=2 THEN '已安排' END  ESTATUS,TOO.OPERATORNAME,CT.*,TP.DIAGNOSEID,TP.PATIENTNAME,TP.AGE,TP.AGEUNIT,TP.SEX,H.OFFICEBEDID,H.INHOSID,"
                          + " H.CURRENTINHOSMARK,H.TOTALCONSUMEMONEY,CO.CODENO,H.BALANCEMONEY,T.OFFICE,T.OFFICEID,CN.NARCOSIS,CO.OPERATIONS,TF.OFFICE,TU.USERNAME "
                          + " FROM O_OPERATIONAPPLICATION OO "
                          + " INNER JOIN C_TEMPMEDORD CT ON "
                          + " CT.INHOSID=OO.INHOSID AND CT.CURRENTINHOSMARK=OO.CURRENTINHOSMARK AND OO.PARENTNO=CT.PARENTNO AND OO.CHILDNO=CT.CHILDNO AND ISAPPLICATION =1"
                          + " INNER JOIN  H_INHOS_RECORD H ON H.INHOSID=CT.INHOSID AND H.CURRENTINHOSMARK=CT.CURRENTINHOSMARK "
                          + " INNER JOIN T_PATIENT_INFO TP ON TP.DIAGNOSEID=H.DIAGNOSEID  "
                          + " INNER JOIN T_OFFICE T ON T.OFFICEID=H.INHOSOFFICEID "
                          + " INNER JOIN C_NARCOSISCODE CN ON CN.NARID=CT.NARID "
                          + " INNER JOIN C_OPSCODE CO ON CO.OPSID=CT.OPERATIONID "
                          + " LEFT JOIN T_OPERATOR TOO ON TOO.OPERATORID=OO.EXAMERID "
                          + " LEFT JOIN T_OFFICE TF ON OO.OPERATIONOFFICE = TF.OFFICEID "
                          + " LEFT JOIN T_USERS TU ON OO.OPERATIONDOCTOR=TU.USERID "
                          + " WHERE  1=1  ";
                }
                else if (SystemInfo.SystemConfigs["手术申请申请单格式"].DefaultValue.Trim() == "2")
                {
                strSql =
                            " SELECT OO.*,CASE WHEN EXAMSTATE=0 THEN '未审核' WHEN EXAMSTATE=1 THEN '已审核' " 
                          + " WHEN EXAMSTATE=2 THEN '已安排' END  ESTATUS,TOO.OPERATORNAME,CT.*,TP.DIAGNOSEID,TP.PATIENTNAME,TP.AGE,TP.AGEUNIT,TP.SEX,H.OFFICEBEDID,H.INHOSID,"
                          + " H.CURRENTINHOSMARK,H.TOTALCONSUMEMONEY,CO.CODENO,H.BALANCEMONEY,T.OFFICE,T.OFFICEID,CN.NARCOSIS,CO.OPERATIONS,TF.OFFICE,TU.USERNAME "
                          + " FROM O_OPERATIONAPPLICATION OO "
                          + " INNER JOIN C_TEMPMEDORD CT ON "
                          + " CT.INHOSID=OO.INHOSID AND CT.CURRENTINHOSMARK=OO.CURRENTINHOSMARK AND OO.PARENTNO=CT.PARENTNO AND OO.CHILDNO=CT.CHILDNO AND ISAPPLICATION =1"
                          + " INNER JOIN  H_INHOS_RECORD H ON H.INHOSID=CT.INHOSID AND H.CURRENTINHOSMARK=CT.CURRENTINHOSMARK "
                          + " INNER JOIN T_PATIENT_INFO TP ON TP.DIAGNOSEID=H.DIAGNOSEID  "
                          + " INNER JOIN T_OFFICE T ON T.OFFICEID=H.INHOSOFFICEID "
                          + " INNER JOIN C_NARCOSISCODE CN ON CN.NARID=CT.NARID "
                          + " INNER JOIN C_OPSCODE CO ON CO.OPSID=CT.OPERATIONID "
                          + " LEFT JOIN T_OPERATOR TOO ON TOO.OPERATORID=OO.EXAMERID "
                          + " LEFT JOIN T_OFFICE TF ON OO.OPERATIONOFFICE = TF.OFFICEID "
                          + " LEFT JOIN T_USERS TU ON OO.OPERATIONDOCTOR=TU.USERID "
                          + " WHERE  1=1 AND CT.ISAFFIRM<>0  AND OO.EXAMSTATE<>-1";
                }
                else
                {
                    // Any other configured value, including one that is empty after Trim, stops
                    // the query with a LogonException asking for the setting to be configured.
                    throw new LogonException("请正确配置[手术申请申请单格式]的默认值！");
                }
                
                QueryParameterCollection ipc = new QueryParameterCollection();
                string strWhere = "";
                // Null and empty both skip the office filter. The filter tests T.OFFICEID, which
                // comes from H.INHOSOFFICEID, the ward of the stay, not the application's OFFICEID
                // or OPERATIONOFFICE.
                if (string.Empty != Officeid && null != Officeid)
                {
                    strWhere += " AND T.OFFICEID=@OFFICEID ";
                    ipc.Add("@OFFICEID", Officeid);
                }
                // Midnight of today, taken once, is the exclusive lower bound for mark 0, while
                // DateTime.Now read below is the inclusive upper bound.
                DateTime datenow = DateTime.Now.Date;
                // Mark 0 keeps rows applied after today's midnight and up to this moment; an
                // application stamped exactly at midnight is outside. The OR group keeps a row
                // that is reviewed or arranged, or whose ISINVALID is anything but -1; the 'is
                // null' arm is needed because ISINVALID<>-1 is not true for NULL. Example:
                // EXAMSTATE 0 with ISINVALID NULL is kept, EXAMSTATE 0 with ISINVALID -1 is
                // dropped, EXAMSTATE 1 with ISINVALID -1 is kept.
                if (mark == 0)
                {
                    strWhere += "  AND (OO.EXAMSTATE=1 or OO.EXAMSTATE=2 or OO.ISINVALID<>-1 or OO.ISINVALID is null)  AND OO.APPLYTIME>@STARTTIME "
                                + " AND OO.APPLYTIME <=@CURRENTTIME AND STATE <> 1";
                    ipc.Add("@STARTTIME", datenow);
                    ipc.Add("@CURRENTTIME", DateTime.Now);
                }
                else if (mark == 2)
                {
                    // Mark 2 keeps any EXAMSTATE other than 0 and no date bound; with format 1
                    // that still admits -1 rows, which only the format 2 base query removes.
                    // STATE<>1 also drops rows whose STATE is NULL.
                    strWhere += " AND OO.EXAMSTATE!=0 AND STATE <> 1";
                }
                else if (mark == 3)
                {
                    // Mark 3 is mark 0 without the date window. A mark other than 0, 2 or 3, such
                    // as 1, adds no condition, so the base query alone decides the rows.
                    strWhere += "  AND (OO.EXAMSTATE=1 or OO.EXAMSTATE=2 or OO.ISINVALID<>-1 or OO.ISINVALID is null)  AND STATE <> 1";
                }
     
                DataSet ds = new DataSet();
               
                // Base text and filters are joined only here; the result table name is left to
                // ExecuteDataset.
                data.ExecuteDataset(strSql+strWhere, ipc, ds);

                return ds;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 按科室、手术间、住院号及审核状态查询手术申请信息
        /// </summary>
        /// <param name="Officeid"></param>
        /// <param name="statetime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public DataSet FindApplication(string Officeid, string OPERATIONSPACE, string inhosid, DateTime statetime, DateTime endtime,int isexa)
        {
            try
            {
                string strSql = string.Empty;
                // Same two form formats as the mark overload, but here both base queries already
                // exclude finished operations with STATE<>1, and the format 2 text adds
                // EXAMSTATE<>-1 without the ISAFFIRM condition used by the other two overloads.
                if (SystemInfo.SystemConfigs["手术申请申请单格式"].DefaultValue.Trim() == "1")
                {
                 strSql =
                            " SELECT OO.*, CO.CODENO,CASE WHEN EXAMSTATE=0 THEN '未审核' WHEN EXAMSTATE=1 THEN '已审核' "
                         + " WHEN EXAMSTATE=2 THEN '已安排' END  ESTATUS ,TOO.OPERATORNAME"
                         + ",CT.*,TP.DIAGNOSEID,TP.PATIENTNAME,TP.AGE,TP.AGEUNIT,TP.SEX,H.OFFICEBEDID,H.INHOSID, "
                         + "H.CURRENTINHOSMARK,H.TOTALCONSUMEMONEY,H.BALANCEMONEY,T.OFFICE,T.OFFICEID,CN.NARCOSIS,CO.OPERATIONS,TF.OFFICE,TU.USERNAME,H.OFFICEBEDID"
                         + " FROM O_OPERATIONAPPLICATION OO "
                         + "INNER JOIN C_TEMPMEDORD CT ON "
                         + " CT.INHOSID=OO.INHOSID AND CT.CURRENTINHOSMARK=OO.CURRENTINHOSMARK AND OO.PARENTNO=CT.PARENTNO AND OO.CHILDNO=CT.CHILDNO AND ISAPPLICATION =1" 
                         + " INNER JOIN  H_INHOS_RECORD H ON H.INHOSID=CT.INHOSID AND H.CURRENTINHOSMARK=CT.CURRENTINHOSMARK "
                         + " INNER JOIN T_PATIENT_INFO TP ON TP.DIAGNOSEID=H.DIAGNOSEID  "
                         + " INNER JOIN T_OFFICE T ON T.OFFICEID=H.INHOSOFFICEID "
                         + "INNER JOIN C_NARCOSISCODE CN ON CN.NARID=CT.NARID "
                         + "INNER JOIN C_OPSCODE CO ON CO.OPSID=CT.OPERATIONID "
                         + "LEFT JOIN T_OPERATOR TOO ON TOO.OPERATORID=OO.EXAMERID "
                         + "LEFT JOIN T_OFFICE TF ON OO.OPERATIONOFFICE = TF.OFFICEID "
                         + "LEFT JOIN T_USERS TU ON OO.OPERATIONDOCTOR=TU.USERID "
                         + " WHERE  1=1 AND STATE <> 1 "
                        ;
                }
                else if (SystemInfo.SystemConfigs["手术申请申请单格式"].DefaultValue.Trim() == "2")
                {
                    strSql =
                            " SELECT OO.*,CO.CODENO,CASE WHEN EXAMSTATE=0 THEN '未审核' WHEN EXAMSTATE=1 THEN '已审核' "
                             + " WHEN EXAMSTATE=2 THEN '已安排' END  ESTATUS ,TOO.OPERATORNAME"
                             + ",CT.*,TP.DIAGNOSEID,TP.PATIENTNAME,TP.AGE,TP.AGEUNIT,TP.SEX,H.OFFICEBEDID,H.INHOSID, "
                             + "H.CURRENTINHOSMARK,H.TOTALCONSUMEMONEY,H.BALANCEMONEY,T.OFFICE,T.OFFICEID,CN.NARCOSIS,CO.OPERATIONS,TF.OFFICE,TU.USERNAME,H.OFFICEBEDID"
                             + " FROM O_OPERATIONAPPLICATION OO "
                             + "INNER JOIN C_TEMPMEDORD CT ON "
                             + " CT.INHOSID=OO.INHOSID AND CT.CURRENTINHOSMARK=OO.CURRENTINHOSMARK AND OO.PARENTNO=CT.PARENTNO AND OO.CHILDNO=CT.CHILDNO AND ISAPPLICATION =1" 
                             + " INNER JOIN  H_INHOS_RECORD H ON H.INHOSID=CT.INHOSID AND H.CURRENTINHOSMARK=CT.CURRENTINHOSMARK "
                             + " INNER JOIN T_PATIENT_INFO TP ON TP.DIAGNOSEID=H.DIAGNOSEID  "
                             + " INNER JOIN T_OFFICE T ON T.OFFICEID=H.INHOSOFFICEID "
                             + "INNER JOIN C_NARCOSISCODE CN ON CN.NARID=CT.NARID "
                             + "INNER JOIN C_OPSCODE CO ON CO.OPSID=CT.OPERATIONID "
                             + "LEFT JOIN T_OPERATOR TOO ON TOO.OPERATORID=OO.EXAMERID "
                             + "LEFT JOIN T_OFFICE TF ON OO.OPERATIONOFFICE = TF.OFFICEID "
                             + "LEFT JOIN T_USERS TU ON OO.OPERATIONDOCTOR=TU.USERID "
                             + " WHERE  1=1  AND STATE <> 1 AND OO.EXAMSTATE<>-1 "
                            ;
                }
                else
                {
                    throw new LogonException("请正确配置[手术申请申请单格式]的默认值！");
                }
                QueryParameterCollection ipc = new QueryParameterCollection();
                string strWhere = "";
                // Office, inpatient number and operating room each narrow the result only when
                // non-null and non-empty, and any combination is joined with AND. Example: empty
                // office, inhosid given and empty room adds the single condition on OO.INHOSID.
                // The office test is again on the stay's ward T.OFFICEID.
                if (string.Empty != Officeid && null != Officeid)
                {
                    strWhere += " AND T.OFFICEID=@OFFICEID ";
                    ipc.Add("@OFFICEID", Officeid);
                }
                if (string.Empty != inhosid && null != inhosid)
                {
                    strWhere += " AND OO.INHOSID=@INHOSID ";
                    ipc.Add("@INHOSID", inhosid);
                }
                if (string.Empty != OPERATIONSPACE && null != OPERATIONSPACE)
                {
                    strWhere += " AND OO.OPERATIONSPACE=@OPERATIONSPACE ";
                    ipc.Add("@OPERATIONSPACE", OPERATIONSPACE);
                }
                // isexa 0 keeps rows not marked invalid, ISINVALID either NULL or anything but -1,
                // whatever their EXAMSTATE. isexa 1 binds isexa itself as @EXAMSTATE, so it
                // selects EXAMSTATE 1. isexa 2 keeps every EXAMSTATE except 0, arranged rows
                // included. Any other value adds no review condition.
                if (isexa == 0)
                {
                    strWhere += " AND (OO.ISINVALID<>-1 or OO.ISINVALID is null) ";
                }
                else if (isexa == 1)
                {
                    strWhere += " AND OO.EXAMSTATE=@EXAMSTATE ";
                    ipc.Add("@EXAMSTATE", isexa);
                }
                else if (isexa == 2)//已审核（所有审核后状况）
                {
                    strWhere += " AND OO.EXAMSTATE <> 0 ";             
                }
                DataSet ds = new DataSet();
               
                data.ExecuteDataset(strSql+strWhere , ipc, ds);

                return ds;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 按科室、住院号、申请时间及审核状态查询手术申请信息
        /// </summary>
        /// <param name="Officeid"></param>
        /// <param name="statetime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public DataSet FindApplication(string Officeid,string inhosid, DateTime statetime, DateTime endtime,int isexa)
        {
            try
            {
                string strSql ;
                // Here the application-time window is written into both base queries: APPLYTIME
                // from statetime inclusive to endtime exclusive, so consecutive windows never
                // share an application. Example: with windows midnight-to-midnight, an application
                // stamped exactly at the boundary midnight belongs only to the later window.
                if (SystemInfo.SystemConfigs["手术申请申请单格式"].DefaultValue.Trim() == "1")
                {
  
                strSql =
                             " SELECT OO.*,CO.CODENO,CASE WHEN EXAMSTATE=0 THEN '未审核' WHEN EXAMSTATE=1 THEN '已审核' " 
                          + " WHEN EXAMSTATE=2 THEN '已安排' END  ESTATUS,TOO.OPERATORNAME"
                          + ",CT.*,TP.DIAGNOSEID,TP.PATIENTNAME,TP.AGE,TP.AGEUNIT,TP.SEX,H.OFFICEBEDID,H.INHOSID, "
                          + "H.CURRENTINHOSMARK,H.TOTALCONSUMEMONEY,H.BALANCEMONEY,T.OFFICE,T.OFFICEID,CN.NARCOSIS,CO.OPERATIONS,TF.OFFICE,TU.USERNAME "
                          + " FROM O_OPERATIONAPPLICATION OO "
                          + "INNER JOIN C_TEMPMEDORD CT ON "
                          + " CT.INHOSID=OO.INHOSID AND CT.CURRENTINHOSMARK=OO.CURRENTINHOSMARK AND OO.PARENTNO=CT.PARENTNO AND OO.CHILDNO=CT.CHILDNO AND ISAPPLICATION =1 " 
                          + "INNER JOIN  H_INHOS_RECORD H ON H.INHOSID=CT.INHOSID AND H.CURRENTINHOSMARK=CT.CURRENTINHOSMARK "
                          + " INNER JOIN T_PATIENT_INFO TP ON TP.DIAGNOSEID=H.DIAGNOSEID  "
                          + " INNER JOIN T_OFFICE T ON T.OFFICEID=H.INHOSOFFICEID "
                          + "INNER JOIN C_NARCOSISCODE CN ON CN.NARID=CT.NARID "
                          + "INNER JOIN C_OPSCODE CO ON CO.OPSID=CT.OPERATIONID "
                          + "LEFT JOIN T_OPERATOR TOO ON TOO.OPERATORID=OO.EXAMERID  "
                          + "LEFT JOIN T_OFFICE TF ON OO.OPERATIONOFFICE = TF.OFFICEID "
                          + "LEFT JOIN T_USERS TU ON OO.OPERATIONDOCTOR=TU.USERID "
                          + " WHERE  1=1 AND STATE <> 1   AND OO.APPLYTIME>=@statetime AND OO.APPLYTIME <@endtime "
                          ;
                }
                else if (SystemInfo.SystemConfigs["手术申请申请单格式"].DefaultValue.Trim() == "2")
                {
                    strSql =
                                " SELECT OO.*,CO.CODENO,CASE WHEN EXAMSTATE=0 THEN '未审核' WHEN EXAMSTATE=1 THEN '已审核' WHEN EXAMSTATE=2 THEN '已安排' END  ESTATUS,TOO.OPERATORNAME"
                             + ",CT.*,TP.DIAGNOSEID,TP.PATIENTNAME,TP.AGE,TP.AGEUNIT,TP.SEX,H.OFFICEBEDID,H.INHOSID, "
                             + "H.CURRENTINHOSMARK,H.TOTALCONSUMEMONEY,H.BALANCEMONEY,T.OFFICE,T.OFFICEID,CN.NARCOSIS,CO.OPERATIONS,TF.OFFICE,TU.USERNAME"
                             + " FROM O_OPERATIONAPPLICATION OO "
                             + "INNER JOIN C_TEMPMEDORD CT ON "
                             + " CT.INHOSID=OO.INHOSID AND CT.CURRENTINHOSMARK=OO.CURRENTINHOSMARK AND OO.PARENTNO=CT.PARENTNO AND OO.CHILDNO=CT.CHILDNO AND ISAPPLICATION =1 "
                             + "INNER JOIN  H_INHOS_RECORD H ON H.INHOSID=CT.INHOSID AND H.CURRENTINHOSMARK=CT.CURRENTINHOSMARK "
                             + " INNER JOIN T_PATIENT_INFO TP ON TP.DIAGNOSEID=H.DIAGNOSEID  "
                             + " INNER JOIN T_OFFICE T ON T.OFFICEID=H.INHOSOFFICEID "
                             + "INNER JOIN C_NARCOSISCODE CN ON CN.NARID=CT.NARID "
                             + "INNER JOIN C_OPSCODE CO ON CO.OPSID=CT.OPERATIONID "
                             + "LEFT JOIN T_OPERATOR TOO ON TOO.OPERATORID=OO.EXAMERID "
                             + "LEFT JOIN T_OFFICE TF ON OO.OPERATIONOFFICE = TF.OFFICEID "
                             + "LEFT JOIN T_USERS TU ON OO.OPERATIONDOCTOR=TU.USERID "
                             + " WHERE  1=1 AND CT.ISAFFIRM<>0  AND STATE <> 1 AND OO.EXAMSTATE<>-1 AND OO.APPLYTIME>=@statetime AND OO.APPLYTIME <@endtime "
                            ;
                }
                else
                {
                    throw new LogonException("请正确配置[手术申请申请单格式]的默认值！");
                }
                QueryParameterCollection ipc = new QueryParameterCollection();
                // Both base texts always reference @statetime and @endtime, so these two are bound
                // on every path, before the optional filters add theirs.
                ipc.Add("@statetime", statetime);
                ipc.Add("@endtime", endtime);
                string strWhere = "";
                // string.IsNullOrEmpty applies the same null-or-empty rule the other overloads
                // spell out with two comparisons.
                if (false == string.IsNullOrEmpty(Officeid))
                {
                    strWhere += " AND T.OFFICEID=@OFFICEID ";
                    ipc.Add("@OFFICEID", Officeid);
                }
                if (false == string.IsNullOrEmpty(inhosid))
                {
                    strWhere += " AND OO.INHOSID=@INHOSID ";
                    ipc.Add("@INHOSID", inhosid);
                }
 
                // isexa 0 keeps rows that are reviewed or arranged or not marked invalid; isexa 1
                // selects EXAMSTATE 1; isexa 2 keeps EXAMSTATE other than 0 and other than 2, so
                // arranged applications are left out here while the room overload's isexa 2
                // includes them. Other values add no review condition.
                if (isexa == 0)
                {
                    strWhere += " AND (OO.EXAMSTATE =1 or OO.EXAMSTATE=2 or OO.ISINVALID<>-1 or OO.ISINVALID is null) ";
                }
                else if (isexa == 1)
                {
                    strWhere += " AND OO.EXAMSTATE <>2  AND OO.EXAMSTATE=@EXAMSTATE ";
                    ipc.Add("@EXAMSTATE", isexa);
                }
                else if (isexa == 2)//已审核（所有审核后状况）
                {
                    strWhere += " AND OO.EXAMSTATE <>2 AND OO.EXAMSTATE <> 0 ";             
                }
                DataSet ds = new DataSet();
               
                data.ExecuteDataset(strSql+strWhere , ipc, ds);

                return ds;
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// 修改手术申请单的审核状态
        /// </summary>
        /// <param name="OPERATIONNO">手术单号</param>
        /// <param name="EXAMERID">操作员号</param>
        /// <param name="EXAMIDEA">操作意见</param>
        /// <param name="EXAMTIME">审核时间</param>
        /// <param name="EXAMSTATE">审核状态</param>
        /// <returns></returns>
        public int UpdateAppStatus(string OPERATIONNO, string EXAMERID, string EXAMIDEA, DateTime EXAMTIME, int EXAMSTATE)
        {
            // Writes the four review fields of one application in a single statement and returns
            // the affected-row count, 0 when OPERATIONNO matches nothing. The EXAMSTATE values
            // read elsewhere in this class are 0 not reviewed, 1 reviewed, 2 arranged, and -1,
            // which the format 2 lists exclude.
            try
            {
                string strSql = " UPDATE O_OPERATIONAPPLICATION SET EXAMSTATE = @EXAMSTATE, " +
                                " EXAMTIME=@EXAMTIME,EXAMERID=@EXAMERID,EXAMIDEA=@EXAMIDEA " +
                                " WHERE OPERATIONNO =@OPERATIONNO ";
                QueryParameterCollection ipc = new QueryParameterCollection(5);
                ipc.Add("@EXAMSTATE", EXAMSTATE);
                ipc.Add("@EXAMTIME", EXAMTIME);
                ipc.Add("@EXAMERID", EXAMERID);
                ipc.Add("@EXAMIDEA", EXAMIDEA);
                ipc.Add("@OPERATIONNO", OPERATIONNO);

                int m = data.ExecuteNonQuery(strSql, ipc);
                return m;
                
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public int UpdateStatus(string OPERATIONNO, int STATE)
        {
            // Changes only STATE for one OPERATIONNO and returns the affected-row count. The
            // review lists exclude STATE 1 and the schedule queries require STATE 0, so setting 1
            // removes a row from both, while any other non-zero value removes it only from the
            // schedules.
            try
            {
                string strSql;
                QueryParameterCollection ipc = new QueryParameterCollection(5);
                strSql = "UPDATE O_OPERATIONAPPLICATION SET STATE = @STATE WHERE OPERATIONNO =@OPERATIONNO";
                ipc.Add("@STATE", STATE);
                ipc.Add("@OPERATIONNO", OPERATIONNO);
                int m = data.ExecuteNonQuery(strSql, ipc);
                return m;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public DataSet FindIsExecMed(string inhosid, string operationid)
        {
            // Looks for surgical orders ('手术医嘱') still valid (INVALIDMARK 0) for this inpatient
            // number and operation code; CURRENTINHOSMARK is not tested, so orders from every stay
            // under the number count. A non-empty first table means at least one such order
            // exists.
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection ipc = new QueryParameterCollection(2);

                strSql = " SELECT * FROM C_TEMPMEDORD WHERE INHOSID=@INHOSID AND MEDORDTYPE='手术医嘱' AND OPERATIONID = @OPERATIONID AND INVALIDMARK = 0";

                ipc.Add("@INHOSID", inhosid);
                ipc.Add("@OPERATIONID", operationid);

                data.ExecuteDataset(strSql, ipc, ds);

                return ds;
            }
            catch (Exception e)
            {
                // Callers receive a plain Exception carrying the original message, without the
                // original exception attached as InnerException.
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// 查询期间有手术安排的信息
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public DataSet FindOperationApplicationByTime(DateTime StartTime, DateTime EndTime, string opeartionOffice)
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection ipc = new QueryParameterCollection(3);

                // Schedule by actual operation date: OPERATIONEDTIME between the bounds with both
                // ends inclusive, one operating office, STATE 0 and EXAMSTATE 1 or 2. The patient
                // table is a comma join tested in WHERE, and the stay is matched on INHOSID in the
                // join and CURRENTINHOSMARK in WHERE, so rows lacking either drop out, while the
                // LEFT joins keep rows with an unknown applying office or doctor. TF here is
                // joined on OO.OFFICEID, the applying office.
                strSql = " SELECT OO.*,TP.PATIENTNAME,TP.SEX,TP.AGE,TP.AGEUNIT,TF.OFFICE,TU.USERNAME,H.OFFICEBEDID "
                        + "FROM O_OPERATIONAPPLICATION  OO "
                        + " LEFT JOIN T_OFFICE TF ON TF.OFFICEID = OO.OFFICEID "
                        + " LEFT JOIN T_USERS TU ON OO.OPERATIONDOCTOR=TU.USERID "
                        +" INNER JOIN H_INHOS_RECORD H ON OO.INHOSID=H.INHOSID "
                        + " ,T_PATIENT_INFO TP "
                          +" WHERE OPERATIONEDTIME BETWEEN @STARTTIME AND @ENDTIME "
                          + " AND  OO.DIAGNOSEID = TP.DIAGNOSEID AND OO.OPERATIONOFFICE = @OPERATIONOFFICE "
                          + " AND OO.CURRENTINHOSMARK = H.CURRENTINHOSMARK "
                          + " AND STATE =0 "
                          + " AND ( EXAMSTATE=1  or EXAMSTATE=2) "
                          + " ORDER BY OPERATIONEDTIME ";


                ipc.Add("@STARTTIME", StartTime);
                ipc.Add("@ENDTIME", EndTime);
                ipc.Add("@OPERATIONOFFICE", opeartionOffice );

                data.ExecuteDataset(strSql, ipc, ds, "O_OPERATIONAPPLICATION");

                return ds;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// 查询某科的所有手术间
        /// </summary>
        /// <param name="office"></param>
        /// <returns></returns>
        public DataSet FindOperationSpace(string office)
        {
            // Rooms of one office with their SPACESATE column, through an inner comma join, so a
            // room whose office row is missing is not listed; rows are ordered by room, then
            // office id.
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection ipc = new QueryParameterCollection();

                strSql = " SELECT OP.OFFICEID,TOF.OFFICE,OP.OPERATIONSPACE,OP.SPACESATE "
                       + " FROM O_OPERATIONSPACE  OP,T_OFFICE  TOF"
                       + " WHERE OP.OFFICEID = TOF.OFFICEID AND TOF.OFFICEID = @OFFICEID ORDER BY OP.OPERATIONSPACE,OFFICEID ";


                ipc.Add("@OFFICEID", office);

                data.ExecuteDataset(strSql, ipc, ds);

                return ds;
            }
            catch (Exception e)
            {
                // Wraps with the original exception as InnerException, so its type and stack
                // remain reachable by the caller.
                throw new Exception(e.Message, e);
            }
        }


        public DataSet FindOperationApplicationByTime(DateTime StartTime, DateTime EndTime, string space, string opeartionOffice)
        {
            // Room view of the schedule: PLANOPERATIONTIME between the bounds inclusive, one room
            // (@SPACE) and one operating office, only arranged applications (EXAMSTATE 2) that
            // have STATE 0. Patient and stay rows are required in the same way as in the
            // three-argument overload.
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection ipc = new QueryParameterCollection();

                strSql = " SELECT OO.*,TP.PATIENTNAME,TP.SEX,TP.AGE,TP.AGEUNIT,TF.OFFICE,TF.OFFICE,TU.USERNAME,H.OFFICEBEDID "
                    + "FROM O_OPERATIONAPPLICATION  OO "
                    + " LEFT JOIN T_OFFICE TF ON TF.OFFICEID = OO.OFFICEID "
                    + " LEFT JOIN T_USERS TU ON OO.OPERATIONDOCTOR=TU.USERID "
                    + " INNER JOIN H_INHOS_RECORD H ON OO.INHOSID=H.INHOSID "
                    + " ,T_PATIENT_INFO TP "
                      + " WHERE PLANOPERATIONTIME BETWEEN @STARTTIME AND @ENDTIME "
                      + " AND  OO.DIAGNOSEID = TP.DIAGNOSEID AND OO.OPERATIONSPACE = @SPACE "
                      + " AND OO.CURRENTINHOSMARK = H.CURRENTINHOSMARK "
                      + " AND OO.OPERATIONOFFICE = @OPERATIONOFFICE "
                      + " AND EXAMSTATE =2 "
                      + " AND STATE =0 "
                      + " ORDER BY OPERATIONEDTIME ";


                ipc.Add("@STARTTIME", StartTime);
                ipc.Add("@ENDTIME", EndTime);
                ipc.Add("@SPACE", space);
                ipc.Add("@OPERATIONOFFICE", opeartionOffice);

                data.ExecuteDataset(strSql, ipc, ds, "O_OPERATIONAPPLICATION");

                return ds;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// 查询期间有手术安排的信息，不看是否安排手术间
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public DataSet FindOperationDoctorArrangeByTime(DateTime StartTime, DateTime EndTime, string opeartionOffice)
        {
            // Same rows as the room overload of FindOperationApplicationByTime without the room
            // condition: planned time in the inclusive window, arranged, STATE 0, one operating
            // office, so operations with or without an assigned room are returned.
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection ipc = new QueryParameterCollection(3);

                strSql = " SELECT OO.*,TP.PATIENTNAME,TP.SEX,TP.AGE,TP.AGEUNIT,TF.OFFICE,TU.USERNAME,H.OFFICEBEDID "
                    + " FROM O_OPERATIONAPPLICATION  OO "
                    + " LEFT JOIN T_OFFICE  TF ON OO.OFFICEID = TF.OFFICEID "
                    + " LEFT JOIN T_USERS TU ON OO.OPERATIONDOCTOR=TU.USERID "
                    + " INNER JOIN H_INHOS_RECORD H ON OO.INHOSID=H.INHOSID "
                    + " ,T_PATIENT_INFO TP  "
                      + " WHERE PLANOPERATIONTIME BETWEEN @STARTTIME AND @ENDTIME "
                      + " AND  OO.DIAGNOSEID=TP.DIAGNOSEID  "
                      + " AND EXAMSTATE=2 AND STATE=0"
                      + " AND OO.CURRENTINHOSMARK = H.CURRENTINHOSMARK "
                      + " AND OO.OPERATIONOFFICE = @OPERATIONOFFICE "
                      + " ORDER BY OPERATIONEDTIME ";

                ipc.Add("@STARTTIME", StartTime);
                ipc.Add("@ENDTIME", EndTime);
                ipc.Add("@OPERATIONOFFICE", opeartionOffice);

                data.ExecuteDataset(strSql, ipc, ds, "O_OPERATIONAPPLICATION");

                return ds;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// 查询期间有手术安排的信息,不看安排的具体科室
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public DataSet FindOperationDoctorArrangeByTime(DateTime StartTime, DateTime EndTime)
        {
            // Drops the office condition as well, returning every arranged, not-started
            // application planned in the window across all operating offices, with the same
            // patient and stay requirements.
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection ipc = new QueryParameterCollection(3);

                strSql = " SELECT OO.*,TP.PATIENTNAME,TP.SEX,TP.AGE,TP.AGEUNIT,TF.OFFICE,TU.USERNAME,H.OFFICEBEDID "
                   + " FROM O_OPERATIONAPPLICATION  OO "
                    + " LEFT JOIN T_OFFICE  TF ON OO.OFFICEID = TF.OFFICEID "
                    + " LEFT JOIN T_USERS TU ON OO.OPERATIONDOCTOR=TU.USERID "
                    + " INNER JOIN H_INHOS_RECORD H ON OO.INHOSID=H.INHOSID "
                    + " ,T_PATIENT_INFO TP "
                      + " WHERE PLANOPERATIONTIME BETWEEN @STARTTIME AND @ENDTIME "
                      + " AND  OO.DIAGNOSEID=TP.DIAGNOSEID  "
                      + " AND EXAMSTATE=2 AND STATE=0 AND EXAMSTATE <>-1 "
                      + " AND OO.CURRENTINHOSMARK = H.CURRENTINHOSMARK "
                      + " ORDER BY OPERATIONEDTIME ";

                ipc.Add("@STARTTIME", StartTime);
                ipc.Add("@ENDTIME", EndTime);               

                data.ExecuteDataset(strSql, ipc, ds, "O_OPERATIONAPPLICATION");

                return ds;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// 按住院号打印手术排程
        /// </summary>
        /// <param name="Inhosid"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindOperationInfobyInhosID(string Inhosid, DateTime startTime, DateTime endTime, string wen, int deliveryType, int queryType)
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                string wenzhen = "";
                QueryParameterCollection ipc = new QueryParameterCollection(3);

                // queryType 0 reads only current stays from H_INHOS_RECORD; any other value adds,
                // through UNION ALL, the same query against H_LEAVEHOS_RECORD, so operations of
                // discharged stays appear too, except discharge rows marked '中途结转'; the 'IS NULL'
                // arm keeps discharge rows with no MARK, which MARK<>'中途结转' alone would reject.
                if (queryType == 0)
                {
                    // Every join is an inner comma join, so an application is listed only when its
                    // patient, applying office, stay record and a T_USERS row for OPERATIONDOCTOR
                    // all exist; ^@^ marks where the review filter chosen below is placed.
                    strSql = " SELECT OO.*,TP.PATIENTNAME,TP.SEX,TP.AGEUNIT,TP.AGE,TF.OFFICE,HI.OFFICEBEDID,OO.THIRDASSISTANT,OO.FOURTHASSISTANT,OO.VISITORS,TU.USERNAME "
                             + " FROM O_OPERATIONAPPLICATION  OO,T_PATIENT_INFO TP,T_OFFICE TF,H_INHOS_RECORD  HI,T_USERS TU "
                             + " WHERE OPERATIONEDTIME BETWEEN :STARTTIME AND :ENDTIME "
                            + " AND  OO.DIAGNOSEID = TP.DIAGNOSEID AND OO.OFFICEID = TF.OFFICEID AND OO.INHOSID = HI.INHOSID"
                             + " AND OO.CURRENTINHOSMARK = HI.CURRENTINHOSMARK "
                             + "AND OO.OPERATIONDOCTOR=TU.USERID "
                             + " AND OO.INHOSID = :INHOSID ^@^"
                             + " ORDER BY OPERATIONSPACE,OPERATIONDEGREE ASC ";
                }
                else
                {
                    // UNION ALL keeps duplicates, so a stay present in both H_INHOS_RECORD and
                    // H_LEAVEHOS_RECORD returns its operations twice; the outer SELECT lets one
                    // ORDER BY sort the combined rows by room, then degree.
                    strSql = " SELECT *  FROM (" 
			 + " SELECT OO.* ,TP.PATIENTNAME,TP.SEX,TP.AGEUNIT,TP.AGE,TF.OFFICE,HI.OFFICEBEDID,OO.THIRDASSISTANT,OO.FOURTHASSISTANT,OO.VISITORS,TU.USERNAME "
                          + " FROM O_OPERATIONAPPLICATION  OO,T_PATIENT_INFO TP,T_OFFICE TF,H_INHOS_RECORD  HI,T_USERS TU "
                          + " WHERE OPERATIONEDTIME BETWEEN :STARTTIME AND :ENDTIME "
                          + " AND  OO.DIAGNOSEID = TP.DIAGNOSEID AND OO.OFFICEID = TF.OFFICEID " 
                          + " AND OO.INHOSID = HI.INHOSID"
                          + " AND OO.CURRENTINHOSMARK = HI.CURRENTINHOSMARK "
                          + "AND OO.OPERATIONDOCTOR=TU.USERID "
                          + " AND OO.INHOSID = :INHOSID ^@^"
                          + " UNION ALL "
                          + " SELECT OO.*,TP.PATIENTNAME,TP.SEX,TP.AGEUNIT,TP.AGE,TF.OFFICE,HI.OFFICEBEDID,OO.THIRDASSISTANT,OO.FOURTHASSISTANT,OO.VISITORS,TU.USERNAME "
                          + " FROM O_OPERATIONAPPLICATION  OO,T_PATIENT_INFO TP,T_OFFICE TF,H_LEAVEHOS_RECORD  HI,T_USERS TU "
                          + " WHERE  OO.DIAGNOSEID = TP.DIAGNOSEID AND OPERATIONEDTIME BETWEEN :STARTTIME AND :ENDTIME"
                          + " AND  OO.OFFICEID = TF.OFFICEID AND OO.CURRENTINHOSMARK = HI.CURRENTINHOSMARK "
                          + " AND OO.INHOSID = HI.INHOSID"
                          + " AND (HI.MARK <>'中途结转' OR HI.MARK IS NULL ) AND OO.OPERATIONDOCTOR=TU.USERID "
                          + " AND OO.INHOSID = :INHOSID ^@^"
                         + " ) AS AV "
                         + " ORDER BY OPERATIONSPACE,OPERATIONDEGREE ASC ";
                }

                // wen '是' admits EXAMSTATE 1 or 2, any other value, null included, only 2;
                // deliveryType 1 selects DELIVERYTYPE 1 and every other value DELIVERYTYPE 0, so
                // rows with NULL DELIVERYTYPE never match. ISINVALID must be NULL in all four
                // fragments, which excludes rows flagged with any value. Example: wen '是',
                // deliveryType 2 gives '(EXAMSTATE =2 OR EXAMSTATE =1) AND ISINVALID is null and
                // OO.DELIVERYTYPE=0'.
                if (wen == "是")
                {
                    if (deliveryType == 1)
                    {
                        wenzhen = "AND (EXAMSTATE =2 OR EXAMSTATE =1) AND ISINVALID is null and OO.DELIVERYTYPE=1 ";
                    }
                    else
                    {
                        wenzhen = "AND (EXAMSTATE =2 OR EXAMSTATE =1) AND ISINVALID is null and OO.DELIVERYTYPE=0 ";
                    }
                }
                else
                {
                    if (deliveryType == 1)
                    {
                        wenzhen = " AND EXAMSTATE =2 AND ISINVALID is null and  OO.DELIVERYTYPE=1 ";
                    }
                    else
                    {
                        wenzhen = " AND EXAMSTATE =2 AND ISINVALID is null and  OO.DELIVERYTYPE=0 ";
                    }
                }

                // String.Replace swaps every occurrence, so in the union form both branches
                // receive the same review fragment.
                strSql = strSql.Replace("^@^", wenzhen);

                // The placeholders in this text are written with ':' and are bound under those
                // same names.
                ipc.Add(":STARTTIME", startTime);
                ipc.Add(":ENDTIME", endTime);
                ipc.Add(":INHOSID", Inhosid);

                data.ExecuteDataset(strSql, ipc, ds);

                return ds;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        public DataSet FindOperationInfobyOfficeID(string officeid, DateTime starttime, DateTime endtime, string wen, int deliveryType, int queryType)
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                string wenzhen = "";
                string strSql1 = "";
                QueryParameterCollection ipc = new QueryParameterCollection(3);

                // Same shape as FindOperationInfobyInhosID, with an office marker $1$ in place of
                // the inpatient condition, so without an office the query lists every matching
                // operation in the window.
                if (queryType == 0)
                {
                    strSql = " SELECT OO.*,TP.PATIENTNAME,TP.SEX,TP.AGE,TP.AGEUNIT,TF.OFFICE,HI.OFFICEBEDID,OO.THIRDASSISTANT,OO.FOURTHASSISTANT,OO.VISITORS,TU.USERNAME "
                   + " FROM O_OPERATIONAPPLICATION  OO,T_PATIENT_INFO TP,T_OFFICE TF,H_INHOS_RECORD  HI,T_USERS TU "
                   + " WHERE OPERATIONEDTIME BETWEEN :STARTTIME AND :ENDTIME "
                   + " AND  OO.DIAGNOSEID = TP.DIAGNOSEID AND OO.OFFICEID = TF.OFFICEID "
                   + " AND OO.CURRENTINHOSMARK = HI.CURRENTINHOSMARK "
                   + " AND OO.INHOSID = HI.INHOSID "
                   + " AND OO.OPERATIONDOCTOR=TU.USERID "
                   + " $1$ ^@^ "
                   + " ORDER BY OPERATIONSPACE,OPERATIONDEGREE ASC ";
                }
                else
                {
                    strSql = " SELECT * FROM "
                        + " (SELECT OO.*,TP.PATIENTNAME,TP.SEX,TP.AGE,TP.AGEUNIT,TF.OFFICE,HI.OFFICEBEDID,OO.THIRDASSISTANT,OO.FOURTHASSISTANT,OO.VISITORS,TU.USERNAME "
                        + " FROM O_OPERATIONAPPLICATION  OO,T_PATIENT_INFO TP,T_OFFICE TF,H_INHOS_RECORD  HI,T_USERS TU "
                        + " WHERE  OPERATIONEDTIME BETWEEN :STARTTIME AND :ENDTIME "
                        + " AND  OO.DIAGNOSEID = TP.DIAGNOSEID AND OO.OFFICEID = TF.OFFICEID "
                        + " AND OO.CURRENTINHOSMARK = HI.CURRENTINHOSMARK "
                        + " AND OO.INHOSID = HI.INHOSID "
                        + " AND OO.OPERATIONDOCTOR=TU.USERID "
                        + " $1$ ^@^ "
                        + " UNION ALL " 
                        + " SELECT OO.*,TP.PATIENTNAME,TP.SEX,TP.AGE,TP.AGEUNIT,TF.OFFICE,HI.OFFICEBEDID,OO.THIRDASSISTANT,OO.FOURTHASSISTANT,OO.VISITORS,TU.USERNAME "
                        + " FROM O_OPERATIONAPPLICATION  OO,T_PATIENT_INFO TP,T_OFFICE TF,H_LEAVEHOS_RECORD  HI,T_USERS TU "
                        + " WHERE OPERATIONEDTIME BETWEEN :STARTTIME AND :ENDTIME "
                        + " AND  OO.DIAGNOSEID = TP.DIAGNOSEID AND OO.OFFICEID = TF.OFFICEID "
                        + " AND OO.INHOSID = HI.INHOSID"
                        + " AND (HI.MARK <>'中途结转' OR HI.MARK IS NULL ) AND OO.CURRENTINHOSMARK = HI.CURRENTINHOSMARK "
                        + " AND OO.OPERATIONDOCTOR=TU.USERID "
                        + " $1$ ^@^ "
                        + ") T1 "
                        + " ORDER BY OPERATIONSPACE,OPERATIONDEGREE ASC ";
                }

                if (wen == "是")
                {
                    if (deliveryType == 1)
                    {
                        wenzhen = "AND (EXAMSTATE =2 OR EXAMSTATE =1) AND ISINVALID is null and OO.DELIVERYTYPE=1 ";
                    }
                    else
                    {
                        wenzhen = "AND (EXAMSTATE =2 OR EXAMSTATE =1) AND ISINVALID is null and OO.DELIVERYTYPE=0 ";
                    }
                }
                else
                {
                    if (deliveryType == 1)
                    {
                        wenzhen = " AND EXAMSTATE =2 AND ISINVALID is null  and OO.DELIVERYTYPE=1 ";
                    }
                    else
                    {
                        wenzhen = " AND EXAMSTATE =2 AND ISINVALID is null  and OO.DELIVERYTYPE=0 ";
                    }
                }

                strSql = strSql.Replace("^@^", wenzhen);

                ipc.Add(":STARTTIME", starttime);
                ipc.Add(":ENDTIME", endtime);
                // Only the exact empty string removes the office condition; a null officeid is not
                // equal to "" and still adds the condition, with null bound as its value. The
                // condition is on OO.OFFICEID, the applying office.
                if (officeid != "")
                {
                    strSql1 = " AND OO.OFFICEID = :OFFICEID";
                    ipc.Add(":OFFICEID", officeid);
                }
                else
                {
                    strSql1 = "";
                }
                // Replace fills every $1$ marker, one per union branch, after ^@^ has been filled,
                // so no marker remains in the text that is executed.
                strSql = strSql.Replace("$1$", strSql1);

                data.ExecuteDataset(strSql, ipc, ds);

                return ds;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        public DataSet FindAllOperationInfo(DateTime startTime, DateTime endTime, string wen, int deliveryType, int queryType)
        {
            // Same report as the office variant with no office condition at all: only the time
            // window, the review and delivery filter and queryType decide the rows.
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                string wenzhen = "";
                QueryParameterCollection ipc = new QueryParameterCollection(3);

                if (queryType == 0)
                {
                    strSql = " SELECT OO.*,TP.PATIENTNAME,TP.SEX,TP.AGE,TP.AGEUNIT,TF.OFFICE,HI.OFFICEBEDID,OO.THIRDASSISTANT,OO.FOURTHASSISTANT,OO.VISITORS,TU.USERNAME"
                             + " FROM O_OPERATIONAPPLICATION  OO,T_PATIENT_INFO TP,T_OFFICE TF,H_INHOS_RECORD  HI ,T_USERS TU "
                             + " WHERE OPERATIONEDTIME BETWEEN :STARTTIME AND :ENDTIME "
                             + " AND  OO.DIAGNOSEID = TP.DIAGNOSEID AND OO.OFFICEID = TF.OFFICEID "
                             + " AND OO.CURRENTINHOSMARK = HI.CURRENTINHOSMARK "
                             + " AND OO.INHOSID = HI.INHOSID "
                             + " AND OO.OPERATIONDOCTOR=TU.USERID "
                             + " ^@^ "
                             + " ORDER BY OPERATIONSPACE,OPERATIONDEGREE ASC ";
                }
                else
                {
                    strSql = " SELECT * FROM "
                        + " (SELECT OO.*,TP.PATIENTNAME,TP.SEX,TP.AGE,TP.AGEUNIT,TF.OFFICE,HI.OFFICEBEDID,OO.THIRDASSISTANT,OO.FOURTHASSISTANT,OO.VISITORS ,TU.USERNAME "
                        + " FROM O_OPERATIONAPPLICATION  OO,T_PATIENT_INFO TP,T_OFFICE TF,H_INHOS_RECORD  HI ,T_USERS TU "
                        + " WHERE OPERATIONEDTIME BETWEEN :STARTTIME AND :ENDTIME "
                        + " AND  OO.DIAGNOSEID = TP.DIAGNOSEID AND OO.OFFICEID = TF.OFFICEID "
                        + " AND OO.CURRENTINHOSMARK = HI.CURRENTINHOSMARK "
                        + " AND OO.INHOSID = HI.INHOSID "
                        + " AND OO.OPERATIONDOCTOR=TU.USERID "
                        + " ^@^ "
                        + " UNION ALL "
                        + " SELECT OO.*,TP.PATIENTNAME,TP.SEX,TP.AGE,TP.AGEUNIT,TF.OFFICE,HI.OFFICEBEDID,OO.THIRDASSISTANT,OO.FOURTHASSISTANT,OO.VISITORS,TU.USERNAME "
                        + " FROM O_OPERATIONAPPLICATION  OO,T_PATIENT_INFO TP,T_OFFICE TF,H_LEAVEHOS_RECORD  HI,T_USERS TU "
                        + " WHERE OPERATIONEDTIME BETWEEN :STARTTIME AND :ENDTIME "
                        + " AND  OO.DIAGNOSEID = TP.DIAGNOSEID AND OO.OFFICEID = TF.OFFICEID "
                        + " AND OO.CURRENTINHOSMARK = HI.CURRENTINHOSMARK "
                        + " AND OO.INHOSID = HI.INHOSID"
                        + " AND (HI.MARK <>'中途结转' OR HI.MARK IS NULL ) AND OO.OPERATIONDOCTOR=TU.USERID "
                        + " ^@^ "
                        + ") T1 "
                        + " ORDER BY OPERATIONSPACE,OPERATIONDEGREE ASC ";
                }

                // Identical filter choice to the two other report methods: wen '是' also admits
                // reviewed rows, deliveryType 1 selects DELIVERYTYPE 1 and anything else 0, and
                // ISINVALID must be NULL.
                if (wen == "是")
                {
                    if (deliveryType == 1)
                    {
                        wenzhen = "AND (EXAMSTATE =2 OR EXAMSTATE =1) AND ISINVALID is null  and  OO.DELIVERYTYPE=1 ";
                    }
                    else
                    {
                        wenzhen = "AND (EXAMSTATE =2 OR EXAMSTATE =1) AND ISINVALID is null  and  OO.DELIVERYTYPE=0 ";
                    }
                }
                else
                {
                    if (deliveryType == 1)
                    {
                        wenzhen = " AND EXAMSTATE =2 AND ISINVALID is null and OO.DELIVERYTYPE=1  ";
                    }
                    else
                    {
                        wenzhen = " AND EXAMSTATE =2 AND ISINVALID is null and  OO.DELIVERYTYPE=0  ";
                    }
                }

                strSql = strSql.Replace("^@^", wenzhen);

                ipc.Add(":STARTTIME", startTime);
                ipc.Add(":ENDTIME", endTime);

                data.ExecuteDataset(strSql, ipc, ds);

                return ds;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// 查询本次住院信息
        /// </summary>
        /// <param name="inhosid"></param>
        /// <returns></returns>
        public DataSet FindInhosPatientInfo(string inhosid)
        {
            // Header data for a stay: charge doctor's user name, patient identity, bed, money
            // totals and ward, all LEFT joined so a stay row comes back even when the look-ups
            // miss. CURRENTINHOSMARK is not filtered, so one row is returned for each
            // H_INHOS_RECORD row holding that INHOSID.
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection ipc = new QueryParameterCollection(1);

                strSql = " SELECT U.USERNAME,TP.DIAGNOSEID,TP.PATIENTNAME,TP.AGE,TP.SEX,H.OFFICEBEDID,H.INHOSID,TP.AGEUNIT, "
                       + " H.CURRENTINHOSMARK,H.TOTALCONSUMEMONEY,H.BALANCEMONEY,T.OFFICE,T.OFFICEID ,H.CHARGEDOCTORID "
                         + " FROM  H_INHOS_RECORD H "
                         + " LEFT JOIN T_USERS U ON H.CHARGEDOCTORID=U.USERID"
                         + " LEFT JOIN T_PATIENT_INFO TP ON TP.DIAGNOSEID=H.DIAGNOSEID "
                         + " LEFT JOIN T_OFFICE T ON T.OFFICEID=H.INHOSOFFICEID "
                    + " WHERE  H.INHOSID=:INHOSID";

                ipc.Add(":INHOSID", inhosid);


                data.ExecuteDataset(strSql, ipc, ds);

                return ds;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// 按住院号和手术编码查询手术申请及住院信息
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="FIRSTOPERATIONID"></param>
        /// <returns></returns>
        public DataSet FindInhosPatientInfo(string inhosid,string FIRSTOPERATIONID)
        {
            // Finds applications of an inpatient whose first operation code matches. The WHERE
            // test on H.INHOSID rejects applications with no matching stay row, because H.INHOSID
            // is NULL for them, so the first LEFT JOIN acts as an inner one. SELECT * over nine
            // tables returns same-named columns such as OFFICE, OFFICEID and DIAGNOSEID more than
            // once.
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection ipc = new QueryParameterCollection(1);

                strSql = " SELECT * FROM O_OPERATIONAPPLICATION OO "
                         + " LEFT JOIN  H_INHOS_RECORD H ON H.INHOSID=OO.INHOSID AND H.CURRENTINHOSMARK=OO.CURRENTINHOSMARK "
                         + " LEFT JOIN T_USERS U ON H.CHARGEDOCTORID=U.USERID "
                         + " LEFT JOIN T_PATIENT_INFO TP ON TP.DIAGNOSEID=H.DIAGNOSEID "
                         + " LEFT JOIN T_OFFICE T ON T.OFFICEID=H.INHOSOFFICEID "
                          + " LEFT JOIN C_NARCOSISCODE CN ON CN.NARID=OO.NARCOSISTYPEID "
                          + " LEFT JOIN C_OPSCODE CO ON CO.OPSID=OO.FIRSTOPERATIONID "
                          + " LEFT JOIN T_OPERATOR TOO ON TOO.OPERATORID=OO.PROPOSERID "
                          + " LEFT JOIN T_OFFICE TF ON OO.OPERATIONOFFICE = TF.OFFICEID "
                    + " WHERE H.INHOSID=:INHOSID AND "
                    + " OO.FIRSTOPERATIONID=:FIRSTOPERATIONID ";

                ipc.Add(":INHOSID", inhosid);
                ipc.Add(":FIRSTOPERATIONID", FIRSTOPERATIONID);

                data.ExecuteDataset(strSql, ipc, ds);

                return ds;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        public int UpdateExamSate(string Inhosid, string CurrentInhosmark, string ParentNo, string ChildNo)
        {
            // Flags as invalid (ISINVALID -1) the application tied to one temporary order,
            // identified by stay plus the order's PARENTNO and CHILDNO, and returns the number of
            // rows changed. EXAMSTATE is left as it is, so queries that test ISINVALID inside an
            // OR with EXAMSTATE may still return the row when it is reviewed or arranged.
            try
            {
                string strSql;
                QueryParameterCollection ipc = new QueryParameterCollection(4);
                strSql = "UPDATE O_OPERATIONAPPLICATION SET ISINVALID=-1 WHERE INHOSID=@INHOSID " +
                    "AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND PARENTNO=@PARENTNO AND CHILDNO=@CHILDNO ";

                ipc.Add("@INHOSID", Inhosid);
                // The three numeric keys arrive as strings: a non-numeric value throws
                // FormatException, which is rethrown, and a null string becomes 0 under
                // Convert.ToInt32.
                ipc.Add("@CURRENTINHOSMARK", Convert.ToInt32(CurrentInhosmark));
                ipc.Add("@PARENTNO", Convert.ToInt32(ParentNo));
                ipc.Add("@CHILDNO", Convert.ToInt32(ChildNo));
                int m = data.ExecuteNonQuery(strSql, ipc);
                return m;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 汇总手术状况
        /// </summary>
        /// <param name="OperationNO"></param>
        /// <returns></returns>
        public DataSet GetOperInfoByOperNO(string OperationNO)
        {
            // Every column of the application with this number, unjoined; unlike FindByPrimaryKey
            // the result table name is left to ExecuteDataset.
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection ipc = new QueryParameterCollection(1);

                strSql = "select * from O_OPERATIONAPPLICATION where OPERATIONNO=:OPERATIONNO";

                ipc.Add(":OPERATIONNO", OperationNO);

                data.ExecuteDataset(strSql, ipc, ds);

                return ds;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// 查询术医嘱上面的病人信息是否作废，若未作废则给予手术申请，反之则不给
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="PARENTNO"></param>
        /// <returns></returns>
        public DataSet FindInhosPatientInfoByPARENTNO(string inhosid, string PARENTNO)
        {
            // Returns null when the order exists and its first row has ISAPPLICATION '-1';
            // otherwise returns the applications already stored for the same inpatient and
            // PARENTNO, which may be an empty table.
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection ipc = new QueryParameterCollection(2);

                strSql = "select * from C_TEMPMEDORD where INHOSID=:INHOSID and PARENTNO=:PARENTNO";

                ipc.Add(":INHOSID", inhosid);
                // PARENTNO must parse as an integer; a bad value throws FormatException, which the
                // catch wraps. The same collection is reused by the second query, which needs
                // exactly these two parameters.
                ipc.Add(":PARENTNO", Convert.ToInt32(PARENTNO));

                data.ExecuteDataset(strSql, ipc, ds);

                // Only the first returned order row is inspected: when several order rows share
                // the PARENTNO, the ISAPPLICATION of whichever comes first decides.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    string ISAPPLICATION = ds.Tables[0].Rows[0]["ISAPPLICATION"].ToString();

                    // The value is compared as text, so DBNull, which ToString renders as empty,
                    // or any value other than '-1' falls through to the application lookup. Null
                    // is the only signal of an order flagged -1, so callers test for null before
                    // reading Tables.
                    if (ISAPPLICATION == "-1")
                    {
                        return null;
                    }
                    else
                    {
                        // A fresh DataSet keeps the order rows out of the result, so Tables[0] of
                        // the returned set holds applications only.
                        ds = new DataSet();
                        strSql = "select * from O_OPERATIONAPPLICATION " +
                                 " where INHOSID=:INHOSID and PARENTNO=:PARENTNO";

                        data.ExecuteDataset(strSql, ipc, ds);

                        return ds;
                    }
                }
                else
                {
                    // No order row found: the application lookup still runs, so this path returns
                    // a DataSet, never null.
                    DataSet ds1 = new DataSet();
                    strSql = "select * from O_OPERATIONAPPLICATION " +
                             " where INHOSID=:INHOSID and PARENTNO=:PARENTNO";

                    data.ExecuteDataset(strSql, ipc, ds1);

                    return ds1;
                }

                
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }


        public DataSet FindIsExecMedPARENTNO(string inhosid, string PARENTNO)
        {
            // Fills one DataSet with two tables: C_TEMPMEDORD holds the valid surgical orders of
            // this inpatient and PARENTNO, and C_TEMPMEDORD1 holds every valid order of the
            // inpatient flagged ISAPPLICATION -1, whatever its PARENTNO.
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection ipc = new QueryParameterCollection(2);

                strSql = " SELECT * FROM C_TEMPMEDORD WHERE INHOSID=@INHOSID AND MEDORDTYPE='手术医嘱' " +
                    "AND PARENTNO = @PARENTNO AND INVALIDMARK = 0";

                string strSql1 = "SELECT * FROM C_TEMPMEDORD WHERE INHOSID=@INHOSID AND ISAPPLICATION=-1 AND INVALIDMARK = 0";
                ipc.Add("@INHOSID", inhosid);
                // PARENTNO goes through Convert.ToInt32, so a non-numeric value throws before
                // either query runs.
                ipc.Add("@PARENTNO", Convert.ToInt32(PARENTNO));

                data.ExecuteDataset(strSql, ipc, ds, "C_TEMPMEDORD");
                // Explicit table names keep the two result sets apart in the same DataSet; callers
                // read them by these names.
                data.ExecuteDataset(strSql1, ipc, ds, "C_TEMPMEDORD1");
                return ds;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// 更新手术申请表
        /// </summary>
        /// <param name="level1"></param>
        /// <param name="level2"></param>
        /// <param name="level3"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="operationno"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public int UpdateOperation(string level1, string level2, string level3,
            DateTime starttime, DateTime endtime, string operationno,int state)
        {
            // Records the outcome of an operation in one statement: STATE, the three incision
            // levels and the actual start and end times, returning the affected-row count. The end
            // time written here is what the workload statistics test, since they only count rows
            // whose OPERATIONENDTIME is not null and lies in their window.
            try
            {
                string strSql;
                QueryParameterCollection ipc = new QueryParameterCollection(5);
                strSql = "UPDATE O_OPERATIONAPPLICATION SET STATE=@STATE,INCISIONLEVEL1=@INCISIONLEVEL1,"
				+"INCISIONLEVEL2=@INCISIONLEVEL2,INCISIONLEVEL3=@INCISIONLEVEL3,OPERATIONSTARTTIME=@OPERATIONSTARTTIME,"
				+"OPERATIONENDTIME=@OPERATIONENDTIME WHERE OPERATIONNO=@OPERATIONNO";

                ipc.Add("@INCISIONLEVEL1", level1);
                ipc.Add("@INCISIONLEVEL2", level2);
                ipc.Add("@INCISIONLEVEL3", level3);
                ipc.Add("@OPERATIONSTARTTIME", starttime);
                ipc.Add("@OPERATIONENDTIME", endtime);
                ipc.Add("@OPERATIONNO", operationno);
                ipc.Add("@STATE", state);

                int m = data.ExecuteNonQuery(strSql, ipc);
                return m;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 查询手术状况表
        /// </summary>
        /// <param name="inhosid"></param>
        /// <returns></returns>
        public DataSet SelectOperationState(string inhosid)
        {
            // Incision level, apply time, state and actual times of every application for the
            // inpatient across all stays, newest application first.
            try
            {
                string strSql;
                QueryParameterCollection ipc = new QueryParameterCollection();

                strSql = "SELECT INCISIONLEVEL1 ,APPLYTIME,STATE,OPERATIONSTARTTIME,OPERATIONENDTIME"
                       +" FROM O_OPERATIONAPPLICATION  WHERE INHOSID=:INHOSID ORDER BY APPLYTIME DESC";

                ipc.Add("@INHOSID", inhosid);

                // This ExecuteDataset overload returns the DataSet it builds instead of filling
                // one passed in.
                return data.ExecuteDataset(strSql, ipc);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 用电子病例代码查询切口等级信息
        /// </summary>
        /// <param name="codeID"></param>
        /// <returns></returns>
        public DataSet SelectOperLevel(string codeID)
        {
            // Reads the rows of T_OPERLEVEANDAUTIMICROBIAL whose LEECHDOMDETAILNO equals codeID
            // and returns them in the DataSet ExecuteDataset builds; an unknown code gives an
            // empty result.
            try
            {
                string strSql;
                QueryParameterCollection ipc = new QueryParameterCollection();

                strSql = "SELECT * from T_OPERLEVEANDAUTIMICROBIAL WHERE LEECHDOMDETAILNO=:LEECHDOMDETAILNO";

                ipc.Add("@LEECHDOMDETAILNO", codeID);

                return data.ExecuteDataset(strSql, ipc);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 获取手术状态
        /// </summary>
        /// <param name="operationNo"></param>
        /// <returns></returns>
        public int FindOperationState(string operationNo)
        {
            // Reads the STATE of one application. If the scalar comes back null, Convert.ToInt32
            // yields 0, which looks the same as a STATE of 0; a DBNull STATE makes Convert.ToInt32
            // throw InvalidCastException, which is rethrown.
            try
            {
                string strSql;
                QueryParameterCollection ipc = new QueryParameterCollection();

                strSql = "SELECT STATE FROM  O_OPERATIONAPPLICATION WHERE OPERATIONNO=:OPERATIONNO";

                ipc.Add("@OPERATIONNO", operationNo);

                return Convert.ToInt32(data.ExecuteScalar(strSql, ipc));
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region 工作量统计
        /// <summary>
        /// 按科室统计手术台数及其占总手术台数的比率（只统计指定的起止时间内结束的手术）
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndOffice(string startTime,string endTime)
        {
            // Counts finished operations per applying office in the half-open window (startTime,
            // endTime]: an operation ending exactly at startTime is left out, one ending exactly
            // at endTime is counted. Example: 48 operations end in the window and 12 were applied
            // from one office; that row shows 手术台数 12 and 总手术 round(12/48, 4) = 0.2500.
            try
            {
                string strSql;
                QueryParameterCollection ipc = new QueryParameterCollection();
                // The count is cast to decimal before dividing so the share keeps its fraction,
                // and round(..., 4) keeps four places. A group row exists only when at least one
                // operation ended in the window, so the divisor is at least 1 for every returned
                // row. Grouping is by office name, so two offices with the same name merge into
                // one row.
                strSql = "select b.OFFICE as 科室名称,count(b.OFFICE) as 手术台数,round(decimal((count(b.OFFICE)))/(select count(*) from "
+" O_OPERATIONAPPLICATION as a where a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME),4) as 总手术 from O_OPERATIONAPPLICATION as a,t_office as b where a.OFFICEID "
+" = b.OFFICEID and a.OPERATIONENDTIME is not null and  OPERATIONENDTIME>@OPERATIONSTARTTIME and OPERATIONENDTIME<=@OPERATIONENDTIME "
+" group by b.OFFICE order by 总手术 DESC";

                // The bounds are passed as strings and compared by the database with
                // OPERATIONENDTIME, so they must be in a form it accepts as a timestamp.
                ipc.Add("@OPERATIONSTARTTIME", startTime);
                ipc.Add("@OPERATIONENDTIME", endTime);
                return data.ExecuteDataset(strSql, ipc);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 按科室统计每位手术助手（助手一）的手术台数及其占总手术台数的比率（只统计指定的起止时间）
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndFirstAss(string startTime, string endTime)
        {
            // Per first assistant and applying office, counts finished operations in the window
            // and divides by the total finished in the window over all offices and roles. Example:
            // 50 finished, one assistant on 5 of them in one office gives 0.1000.
            try
            {
                string strSql;
                QueryParameterCollection ipc = new QueryParameterCollection();
                // The <>'' test also drops NULL, since NULL<>'' is not true, so operations with no
                // first assistant count only in the divisor; the shares of all assistants can
                // therefore add up to less than 1.
                strSql = "select a.FIRSTASSISTANT as 参与人员,'手术助手' as 角色,b.OFFICE as 住院科室,count(a.OFFICEID) as 手术量,round(decimal((count(a.OFFICEID)))/(select count(*) from "
+" O_OPERATIONAPPLICATION as a where a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME),4) as  比率 from O_OPERATIONAPPLICATION as a,T_OFFICE as b where a.OFFICEID "
+" = b.OFFICEID and a.FIRSTASSISTANT <>''and a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME group by a.FIRSTASSISTANT,b.OFFICE order by 比率 DESC";

                ipc.Add("@OPERATIONSTARTTIME", startTime);
                ipc.Add("@OPERATIONENDTIME", endTime);
                return data.ExecuteDataset(strSql, ipc);
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// 按科室统计指定手术助手（助手一）的手术台数及比率（只统计指定的起止时间）
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndFirstAss(string startTime, string endTime,string name)
        {
            // Same statistic restricted to one first assistant, matched exactly on the stored
            // FIRSTASSISTANT value.
            try
            {
                string strSql;
                QueryParameterCollection ipc = new QueryParameterCollection();

                // The divisor is still every finished operation in the window, not just this
                // person's. Example: 40 finished, the person assisted 4 in one office and 2 in
                // another: two rows, 0.1000 and 0.0500.
                strSql = "select a.FIRSTASSISTANT as 参与人员,'手术助手' as 角色,b.OFFICE as 住院科室,count(a.OFFICEID) as 手术量,round(decimal((count(a.OFFICEID)))/(select count(*) from "
+" O_OPERATIONAPPLICATION as a where a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME),4) as  比率 from O_OPERATIONAPPLICATION as a,T_OFFICE as b where a.OFFICEID "
+" = b.OFFICEID and a.FIRSTASSISTANT <>''and a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME and a.FIRSTASSISTANT=@NAME "
+"  group by a.FIRSTASSISTANT,b.OFFICE order by 比率 DESC";

                ipc.Add("@OPERATIONSTARTTIME", startTime);
                ipc.Add("@OPERATIONENDTIME", endTime);
                ipc.Add("@NAME",name);
                return data.ExecuteDataset(strSql, ipc);
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// 按科室统计每位手术助手（助手二）的手术台数及其占总手术台数的比率（只统计指定的起止时间）
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndSecoundAss(string startTime, string endTime)
        {
            // Second-assistant version of the first-assistant statistic; someone recorded as first
            // assistant on some operations and second on others gets rows from both methods, each
            // share measured against the same overall total.
            try
            {
                string strSql;
                QueryParameterCollection ipc = new QueryParameterCollection();
                // Grouping is by the stored SECONDASSISTANT value and the office name, with the
                // same half-open window on the end time in the grouped rows and in the divisor.
                strSql = "select a.SECONDASSISTANT as 参与人员,'手术助手' as 角色,b.OFFICE as 住院科室,count(a.OFFICEID) as 手术量,round(decimal((count(a.OFFICEID)))/(select count(*) from "
+" O_OPERATIONAPPLICATION as a where a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME),4) as  比率 from O_OPERATIONAPPLICATION as a,T_OFFICE as b where a.OFFICEID "
+" = b.OFFICEID and a.SECONDASSISTANT <>''and a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME group by a.SECONDASSISTANT,b.OFFICE order by 比率 DESC";

                ipc.Add("@OPERATIONSTARTTIME", startTime);
                ipc.Add("@OPERATIONENDTIME", endTime);
                return data.ExecuteDataset(strSql, ipc);
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// 按科室统计指定手术助手（助手二）的手术台数及比率（只统计指定的起止时间）
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndSecoundAss(string startTime, string endTime,string name)
        {
            // Exact match on SECONDASSISTANT; a name that never appears yields an empty table
            // rather than a row with zero, because rows only come from groups.
            try
            {
                string strSql;
                QueryParameterCollection ipc = new QueryParameterCollection();

                // The extra equality only narrows the grouped rows; the subquery in the divisor is
                // unchanged, so shares stay comparable with the unfiltered overload.
                strSql = "select a.SECONDASSISTANT as 参与人员,'手术助手' as 角色,b.OFFICE as 住院科室,count(a.OFFICEID) as 手术量,round(decimal((count(a.OFFICEID)))/(select count(*) from "
+" O_OPERATIONAPPLICATION as a where a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME),4) as  比率 from O_OPERATIONAPPLICATION as a,T_OFFICE as b where a.OFFICEID "
+" = b.OFFICEID and a.SECONDASSISTANT <>''and a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME and a.SECONDASSISTANT=@NAME "
+"  group by a.SECONDASSISTANT,b.OFFICE order by 比率 DESC";

                ipc.Add("@OPERATIONSTARTTIME", startTime);
                ipc.Add("@OPERATIONENDTIME", endTime);
                ipc.Add("@NAME", name);
                return data.ExecuteDataset(strSql, ipc);
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// 对于巡回护士1按科室统计手术情况，（分别以科室为单位，统计出各个巡回护士在本科的手术台数，并求出其在总手术台数中的比率。）（只统计指定的起止时间内的巡回护士情况）
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndFirstCir(string startTime, string endTime)
        {
            // Circulating-nurse-one statistic, grouped by nurse and applying office; the fixed
            // text '巡回护士' fills the role column, and the five column aliases are the same as in
            // the other role statistics.
            try
            {
                string strSql;
                QueryParameterCollection ipc = new QueryParameterCollection();
                // Operations with FIRSTCIRCUIT empty or NULL are excluded from the groups but
                // remain in the divisor.
                strSql = "select a.FIRSTCIRCUIT as 参与人员,'巡回护士' as 角色,b.OFFICE as 住院科室,count(a.OFFICEID) as 手术量,round(decimal((count(a.OFFICEID)))/(select count(*) from "
+" O_OPERATIONAPPLICATION as a where a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME),4) as  比率 from O_OPERATIONAPPLICATION as a,T_OFFICE as b where a.OFFICEID "
+" = b.OFFICEID and a.FIRSTCIRCUIT <>'' and a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME group by a.FIRSTCIRCUIT,b.OFFICE order by 比率 DESC";

                ipc.Add("@OPERATIONSTARTTIME", startTime);
                ipc.Add("@OPERATIONENDTIME", endTime);
                return data.ExecuteDataset(strSql, ipc);
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// 对于巡回护士1，按科室统计指定人员的手术台数及比率（只统计指定的起止时间）
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndFirstCir(string startTime, string endTime,string name)
        {
            // Exact match on the stored FIRSTCIRCUIT value; the result has one row per office this
            // nurse worked for inside the window.
            try
            {
                string strSql;
                QueryParameterCollection ipc = new QueryParameterCollection();

                // The divisor counts all finished operations in the window, so this nurse's shares
                // reflect her part of the whole hospital total.
                strSql = "select a.FIRSTCIRCUIT as 参与人员,'巡回护士' as 角色,b.OFFICE as 住院科室,count(a.OFFICEID) as 手术量,round(decimal((count(a.OFFICEID)))/(select count(*) from "
+" O_OPERATIONAPPLICATION as a where a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME),4) as  比率 from O_OPERATIONAPPLICATION as a,T_OFFICE as b where a.OFFICEID "
+" = b.OFFICEID and a.FIRSTCIRCUIT <>'' and a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME and a.FIRSTCIRCUIT=@NAME group by a.FIRSTCIRCUIT,b.OFFICE order by 比率 DESC";

                ipc.Add("@OPERATIONSTARTTIME", startTime);
                ipc.Add("@OPERATIONENDTIME", endTime);
                ipc.Add("@NAME", name);
                return data.ExecuteDataset(strSql, ipc);
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        ///  对于巡回护士2按科室统计手术情况，（分别以科室为单位，统计出各个巡回护士在本科的手术台数，并求出其在总手术台数中的比率。）（只统计指定的起止时间内的巡回护士情况）
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndSecoundCir(string startTime, string endTime)
        {
            // Circulating-nurse-two statistic with the same structure as the first-nurse one; a
            // nurse recorded in both slots appears in the results of both methods, each time
            // against the same total.
            try
            {
                string strSql;
                QueryParameterCollection ipc = new QueryParameterCollection();
                // Empty or NULL SECONDCIRCUIT values are excluded from the groups but not from the
                // divisor.
                strSql = "select a.SECONDCIRCUIT as 参与人员,'巡回护士' as 角色,b.OFFICE as 住院科室,count(a.OFFICEID) as 手术量,round(decimal((count(a.OFFICEID)))/(select count(*) from "
+" O_OPERATIONAPPLICATION as a where a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME),4) as  比率 from O_OPERATIONAPPLICATION as a,T_OFFICE as b where a.OFFICEID "
+" = b.OFFICEID and a.SECONDCIRCUIT <>'' and a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME group by a.SECONDCIRCUIT,b.OFFICE order by 比率 DESC";

                ipc.Add("@OPERATIONSTARTTIME", startTime);
                ipc.Add("@OPERATIONENDTIME", endTime);
                return data.ExecuteDataset(strSql, ipc);
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// 对于巡回护士2，按科室统计指定人员的手术台数及比率（只统计指定的起止时间）
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndSecoundCir(string startTime, string endTime,string name)
        {
            // Exact match on SECONDCIRCUIT; an unknown name gives an empty table.
            try
            {
                string strSql;
                QueryParameterCollection ipc = new QueryParameterCollection();

                // Same divisor as the unfiltered overload, so the shares can be compared directly
                // with its rows.
                strSql = "select a.SECONDCIRCUIT as 参与人员,'巡回护士' as 角色,b.OFFICE as 住院科室,count(a.OFFICEID) as 手术量,round(decimal((count(a.OFFICEID)))/(select count(*) from "
+" O_OPERATIONAPPLICATION as a where a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME),4) as  比率 from O_OPERATIONAPPLICATION as a,T_OFFICE as b where a.OFFICEID "
+" = b.OFFICEID and a.SECONDCIRCUIT <>'' and a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME and a.SECONDCIRCUIT=@NAME group by a.SECONDCIRCUIT,b.OFFICE order by 比率 DESC";

                ipc.Add("@OPERATIONSTARTTIME", startTime);
                ipc.Add("@OPERATIONENDTIME", endTime);
                ipc.Add("@NAME", name);
                return data.ExecuteDataset(strSql, ipc);
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// 对于麻醉医师1按科室统计手术情况，（分别以科室为单位，统计出各个麻醉医师在本科的手术台数，并求出其在总手术台数中的比率。）（只统计指定的起止时间）
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndFirstNar(string startTime, string endTime)
        {
            // First-anaesthetist statistic, role text '麻醉医师', grouped by the stored
            // FIRSTNARCOSISDOCTOR value and applying office.
            try
            {
                string strSql;
                QueryParameterCollection ipc = new QueryParameterCollection();

                // The office grouped here is the applying office joined through a.OFFICEID, not
                // OPERATIONOFFICE, so the rows show where the operation was requested from.
                strSql = "select a.FIRSTNARCOSISDOCTOR as 参与人员,'麻醉医师' as 角色,b.OFFICE as 住院科室,count(a.OFFICEID) as 手术量,round(decimal((count(a.OFFICEID)))/(select count(*) from "
+" O_OPERATIONAPPLICATION as a where a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME),4) as  比率 from O_OPERATIONAPPLICATION as a,T_OFFICE as b where a.OFFICEID "
+" = b.OFFICEID and a.FIRSTNARCOSISDOCTOR <>'' and a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME group by a.FIRSTNARCOSISDOCTOR,b.OFFICE order by 比率 DESC";

                ipc.Add("@OPERATIONSTARTTIME", startTime);
                ipc.Add("@OPERATIONENDTIME", endTime);
                return data.ExecuteDataset(strSql, ipc);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 对于麻醉医师1，按科室统计指定人员的手术台数及比率（只统计指定的起止时间）
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndFirstNar(string startTime, string endTime,string name)
        {
            // Exact match on FIRSTNARCOSISDOCTOR, compared with whatever value is stored in that
            // column.
            try
            {
                string strSql;
                QueryParameterCollection ipc = new QueryParameterCollection();

                // Rows are ordered by share, highest first, which for one person puts the office
                // with the most operations at the top.
                strSql = "select a.FIRSTNARCOSISDOCTOR as 参与人员,'麻醉医师' as 角色,b.OFFICE as 住院科室,count(a.OFFICEID) as 手术量,round(decimal((count(a.OFFICEID)))/(select count(*) from "
+" O_OPERATIONAPPLICATION as a where a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME),4) as  比率 from O_OPERATIONAPPLICATION as a,T_OFFICE as b where a.OFFICEID "
+" = b.OFFICEID and a.FIRSTNARCOSISDOCTOR <>'' and a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME and a.FIRSTNARCOSISDOCTOR=@NAME "
+"  group by a.FIRSTNARCOSISDOCTOR,b.OFFICE order by 比率 DESC";

                ipc.Add("@OPERATIONSTARTTIME", startTime);
                ipc.Add("@OPERATIONENDTIME", endTime);
                ipc.Add("@NAME", name);
                return data.ExecuteDataset(strSql, ipc);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 对于麻醉医师2按科室统计手术情况，（分别以科室为单位，统计出各个麻醉医师在本科的手术台数，并求出其在总手术台数中的比率。）（只统计指定的起止时间）
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndSecoundNar(string startTime, string endTime)
        {
            // Second-anaesthetist statistic with the same count, divisor and grouping as the
            // first-anaesthetist one.
            try
            {
                string strSql;
                QueryParameterCollection ipc = new QueryParameterCollection();

                // Empty or NULL SECONDNARCOSISDOCTOR values are excluded from the groups and kept
                // in the divisor.
                strSql = "select a.SECONDNARCOSISDOCTOR as 参与人员,'麻醉医师' as 角色,b.OFFICE as 住院科室,count(a.OFFICEID) as 手术量,round(decimal((count(a.OFFICEID)))/(select count(*) from "
+" O_OPERATIONAPPLICATION as a where a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME),4) as  比率 from O_OPERATIONAPPLICATION as a,T_OFFICE as b where a.OFFICEID "
+" = b.OFFICEID and a.SECONDNARCOSISDOCTOR <>'' and a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME group by a.SECONDNARCOSISDOCTOR,b.OFFICE order by 比率 DESC";

                ipc.Add("@OPERATIONSTARTTIME", startTime);
                ipc.Add("@OPERATIONENDTIME", endTime);
                return data.ExecuteDataset(strSql, ipc);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 对于麻醉医师2，按科室统计指定人员的手术台数及比率（只统计指定的起止时间）
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndSecoundNar(string startTime, string endTime, string name)
        {
            // Exact match on SECONDNARCOSISDOCTOR; no match gives an empty table.
            try
            {
                string strSql;
                QueryParameterCollection ipc = new QueryParameterCollection();

                // The divisor subquery is identical to the unfiltered form, so shares stay on the
                // same scale.
                strSql = "select a.SECONDNARCOSISDOCTOR as 参与人员,'麻醉医师' as 角色,b.OFFICE as 住院科室,count(a.OFFICEID) as 手术量,round(decimal((count(a.OFFICEID)))/(select count(*) from "
+" O_OPERATIONAPPLICATION as a where a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME),4) as  比率 from O_OPERATIONAPPLICATION as a,T_OFFICE as b where a.OFFICEID "
+" = b.OFFICEID and a.SECONDNARCOSISDOCTOR <>'' and a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME and a.SECONDNARCOSISDOCTOR=@NAME "
+"  group by a.SECONDNARCOSISDOCTOR,b.OFFICE order by 比率 DESC";

                ipc.Add("@OPERATIONSTARTTIME", startTime);
                ipc.Add("@OPERATIONENDTIME", endTime);
                ipc.Add("@NAME", name);
                return data.ExecuteDataset(strSql, ipc);
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// 对于洗手护士1按科室统计手术情况，（分别以科室为单位，统计出各个洗手护士在本科的手术台数，并求出其在总手术台数中的比率。）（只统计指定的起止时间）
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndFirstWash(string startTime, string endTime)
        {
            // First scrub-nurse statistic, role text '洗手护士', grouped by the stored FIRSTWASHNURSE
            // value and applying office.
            try
            {
                string strSql;
                QueryParameterCollection ipc = new QueryParameterCollection();

                // count(a.OFFICEID) only counts rows whose OFFICEID is not NULL, and the inner
                // join to T_OFFICE already requires a matching office, so every joined row is
                // counted.
                strSql = "select a.FIRSTWASHNURSE as 参与人员,'洗手护士' as 角色,b.OFFICE as 住院科室,count(a.OFFICEID) as 手术量,round(decimal((count(a.OFFICEID)))/(select count(*) from "
+" O_OPERATIONAPPLICATION as a where a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME),4) as  比率 from O_OPERATIONAPPLICATION as a,T_OFFICE as b where a.OFFICEID "
+" = b.OFFICEID and a.FIRSTWASHNURSE <>'' and a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME group by a.FIRSTWASHNURSE,b.OFFICE order by 比率 DESC";

                ipc.Add("@OPERATIONSTARTTIME", startTime);
                ipc.Add("@OPERATIONENDTIME", endTime);
                return data.ExecuteDataset(strSql, ipc);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 对于洗手护士1，按科室统计指定人员的手术台数及比率（只统计指定的起止时间）
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndFirstWash(string startTime, string endTime, string name)
        {
            // Exact match on FIRSTWASHNURSE, with the same half-open window on the end time.
            try
            {
                string strSql;
                QueryParameterCollection ipc = new QueryParameterCollection();

                // The filter narrows the grouped rows only; the subquery total is the whole
                // window.
                strSql = "select a.FIRSTWASHNURSE as 参与人员,'洗手护士' as 角色,b.OFFICE as 住院科室,count(a.OFFICEID) as 手术量,round(decimal((count(a.OFFICEID)))/(select count(*) from "
+" O_OPERATIONAPPLICATION as a where a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME),4) as  比率 from O_OPERATIONAPPLICATION as a,T_OFFICE as b where a.OFFICEID "
+" = b.OFFICEID and a.FIRSTWASHNURSE <>'' and a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME and a.FIRSTWASHNURSE=@NAME "
+"  group by a.FIRSTWASHNURSE,b.OFFICE order by 比率 DESC";

                ipc.Add("@OPERATIONSTARTTIME", startTime);
                ipc.Add("@OPERATIONENDTIME", endTime);
                ipc.Add("@NAME", name);
                return data.ExecuteDataset(strSql, ipc);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 对于洗手护士2按科室统计手术情况，（分别以科室为单位，统计出各个洗手护士在本科的手术台数，并求出其在总手术台数中的比率。）（只统计指定的起止时间）
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndSecondWash(string startTime, string endTime)
        {
            // Second scrub-nurse statistic, same structure as the first; a nurse recorded in both
            // slots appears in the results of both methods.
            try
            {
                string strSql;
                QueryParameterCollection ipc = new QueryParameterCollection();

                // Empty or NULL SECONDWASHNURSE values drop out of the groups but stay in the
                // divisor.
                strSql = "select a.SECONDWASHNURSE as 参与人员,'洗手护士' as 角色,b.OFFICE as 住院科室,count(a.OFFICEID) as 手术量,round(decimal((count(a.OFFICEID)))/(select count(*) from "
+" O_OPERATIONAPPLICATION as a where a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME),4) as  比率 from O_OPERATIONAPPLICATION as a,T_OFFICE as b where a.OFFICEID "
+" = b.OFFICEID and a.SECONDWASHNURSE <>'' and a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME group by a.SECONDWASHNURSE,b.OFFICE order by 比率 DESC";

                ipc.Add("@OPERATIONSTARTTIME", startTime);
                ipc.Add("@OPERATIONENDTIME", endTime);
                return data.ExecuteDataset(strSql, ipc);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 对于洗手护士2，按科室统计指定人员的手术台数及比率（只统计指定的起止时间）
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndSecondWash(string startTime, string endTime, string name)
        {
            // Exact match on SECONDWASHNURSE; an unknown name gives an empty table.
            try
            {
                string strSql;
                QueryParameterCollection ipc = new QueryParameterCollection();

                // Same divisor as the unfiltered overload, so the rows can be compared with it
                // directly.
                strSql = "select a.SECONDWASHNURSE as 参与人员,'洗手护士' as 角色,b.OFFICE as 住院科室,count(a.OFFICEID) as 手术量,round(decimal((count(a.OFFICEID)))/(select count(*) from "
+" O_OPERATIONAPPLICATION as a where a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME),4) as  比率 from O_OPERATIONAPPLICATION as a,T_OFFICE as b where a.OFFICEID "
+" = b.OFFICEID and a.SECONDWASHNURSE <>'' and a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME and a.SECONDWASHNURSE=@NAME"
+"  group by a.SECONDWASHNURSE,b.OFFICE order by 比率 DESC";

                ipc.Add("@OPERATIONSTARTTIME", startTime);
                ipc.Add("@OPERATIONENDTIME", endTime);
                ipc.Add("@NAME", name);
                return data.ExecuteDataset(strSql, ipc);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 对于手术医师,按科室统计手术情况，（分别以科室为单位，统计出各个医师在本科的手术台数，并求出其在总手术台数中的比率。）（只统计指定的起止时间）
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndOperationDoctor(string startTime, string endTime)
        {
            // Operating-doctor statistic: T_USERS is joined on USERID = OPERATIONDOCTOR and rows
            // are grouped by USERNAME, so doctors appear by display name and two users sharing a
            // name merge into one row.
            try
            {
                string strSql;
                QueryParameterCollection ipc = new QueryParameterCollection();

                // An OPERATIONDOCTOR with no T_USERS row is dropped from the groups by the inner
                // join but still counted in the divisor.
                strSql = "select USERNAME as 参与人员,'手术医师' as 角色,b.OFFICE as 住院科室,count(a.OFFICEID) as 手术量,round(decimal((count(a.OFFICEID)))/(select count(*) from "
+" O_OPERATIONAPPLICATION as a where a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME),4) as  比率 from O_OPERATIONAPPLICATION as a,T_OFFICE as b,T_USERS where a.OFFICEID "
+" = b.OFFICEID and USERID=a.OPERATIONDOCTOR and a.OPERATIONDOCTOR <>'' and a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME group by USERNAME,b.OFFICE order by 比率 DESC";

                ipc.Add("@OPERATIONSTARTTIME", startTime);
                ipc.Add("@OPERATIONENDTIME", endTime);
                return data.ExecuteDataset(strSql, ipc);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 对于手术医师，按科室统计指定医师的手术台数及比率（只统计指定的起止时间）
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindWorkloadByTimeAndOperationDoctor(string startTime, string endTime,string name)
        {
            // Here name is compared with USERNAME, the display name, whereas the other role
            // filters compare name with the value stored in their role column.
            try
            {
                string strSql;
                QueryParameterCollection ipc = new QueryParameterCollection();

                // The divisor is the same window total as in every other role statistic.
                strSql = "select USERNAME as 参与人员,'手术医师' as 角色,b.OFFICE as 住院科室,count(a.OFFICEID) as 手术量,round(decimal((count(a.OFFICEID)))/(select count(*) from "
+" O_OPERATIONAPPLICATION as a where a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME),4) as  比率 from O_OPERATIONAPPLICATION as a,T_OFFICE as b,T_USERS "
+" where a.OFFICEID = b.OFFICEID and USERID=a.OPERATIONDOCTOR and a.OPERATIONDOCTOR <>'' and a.OPERATIONENDTIME is not null and OPERATIONENDTIME>@OPERATIONSTARTTIME and "
+"  OPERATIONENDTIME<=@OPERATIONENDTIME and USERNAME=@NAME "
+"  group by USERNAME,b.OFFICE order by 比率 DESC";

                ipc.Add("@OPERATIONSTARTTIME", startTime);
                ipc.Add("@OPERATIONENDTIME", endTime);
                ipc.Add("@NAME", name);
                return data.ExecuteDataset(strSql, ipc);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 查询手术状况表
        /// </summary>
        /// <param name="inhosid"></param>
        /// <returns></returns>
        public DataSet SelectOperationState(string inhosid,int currentinhosmark)
        {
            // Same columns as the single-argument overload, narrowed to one stay by
            // CURRENTINHOSMARK, newest application first.
            try
            {
                string strSql;
                QueryParameterCollection ipc = new QueryParameterCollection();

                strSql = "SELECT INCISIONLEVEL1 ,APPLYTIME,STATE,OPERATIONSTARTTIME,OPERATIONENDTIME"
                       +" FROM O_OPERATIONAPPLICATION  WHERE INHOSID=:INHOSID and  CURRENTINHOSMARK=@CURRENTINHOSMARK ORDER BY APPLYTIME DESC";

                ipc.Add("@INHOSID", inhosid);
                ipc.Add("@CURRENTINHOSMARK", currentinhosmark);
                return data.ExecuteDataset(strSql, ipc);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 修改导管室手术安排
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntityRom(DataSet entityData)
        {
            // Arrangement update whose SET clause covers diagnoses, review fields, operation
            // codes, offices, degree, doctor, dates, room and incision levels, but no assistant,
            // anaesthetist or nurse column, nor STATE or DELIVERYTYPE, so those keep their stored
            // values.
            try
            {
                SqlStruct oSql = new SqlStruct();
                // Matched on OPERATIONNO like the other updates; the key itself is not in the SET
                // list.
                oSql.SqlString = "UPDATE O_OPERATIONAPPLICATION SET AFTERDIAGNOSEID=@AFTERDIAGNOSEID,AFTERDIAGNOSENAME=@AFTERDIAGNOSENAME,APPLYTIME=@APPLYTIME,ARRANGEID=@ARRANGEID,ARRANGETIME=@ARRANGETIME,ATTENDINGDOCTORID=@ATTENDINGDOCTORID,BEFOREDIAGNOSEID=@BEFOREDIAGNOSEID,BEFOREDIAGNOSENAME=@BEFOREDIAGNOSENAME,CURRENTINHOSMARK=@CURRENTINHOSMARK,DIAGNOSEID=@DIAGNOSEID,EXAMERID=@EXAMERID,EXAMIDEA=@EXAMIDEA,EXAMSTATE=@EXAMSTATE,EXAMTIME=@EXAMTIME,FIRSTOPERATIONID=@FIRSTOPERATIONID,FIRSTOPERATIONNAME=@FIRSTOPERATIONNAME,INHOSID=@INHOSID,NARCOSISARRANGEID=@NARCOSISARRANGEID,NARCOSISARRANGETIME=@NARCOSISARRANGETIME,NARCOSISTYPE=@NARCOSISTYPE,NARCOSISTYPEID=@NARCOSISTYPEID,OFFICEID=@OFFICEID,OPERATIONOFFICE=@OPERATIONOFFICE,OPERATIONDEGREE=@OPERATIONDEGREE,OPERATIONDOCTOR=@OPERATIONDOCTOR,OPERATIONEDTIME=@OPERATIONEDTIME,OPERATIONSPACE=@OPERATIONSPACE,PROPOSERID=@PROPOSERID,REMARK=@REMARK,SECONDOPERATIONID=@SECONDOPERATIONID,SECONDOPERATIONNAME=@SECONDOPERATIONNAME,INCISIONLEVEL1=@INCISIONLEVEL1,INCISIONLEVEL2=@INCISIONLEVEL2,INCISIONLEVEL3=@INCISIONLEVEL3,THREEOPERATIONID=@THREEOPERATIONID,THREEOPERATIONNAME=@THREEOPERATIONNAME,PLANOPERATIONTIME = @PLANOPERATIONTIME where  OPERATIONNO=@OPERATIONNO ";
                oSql.ParamFields = new ParamField[]
                {
                    // 手术后诊断编码		
                    new ParamField("@AFTERDIAGNOSEID","AFTERDIAGNOSEID"),
                    // 手术后诊断名称		
                    new ParamField("@AFTERDIAGNOSENAME","AFTERDIAGNOSENAME"),
                    // 手术申请日期		
                    new ParamField("@APPLYTIME","APPLYTIME"),
                    // 安排者编码		
                    new ParamField("@ARRANGEID","ARRANGEID"),
                    // 安排时间		
                    new ParamField("@ARRANGETIME","ARRANGETIME"),
                    // 主治医生编码		
                    new ParamField("@ATTENDINGDOCTORID","ATTENDINGDOCTORID"),
                    // 术前诊断编码		
                    new ParamField("@BEFOREDIAGNOSEID","BEFOREDIAGNOSEID"),
                    // 术前诊断名称		
                    new ParamField("@BEFOREDIAGNOSENAME","BEFOREDIAGNOSENAME"),
                    // 本次住院标记		
                    new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
                    // 诊断编码		
                    new ParamField("@DIAGNOSEID","DIAGNOSEID"),
                    // 审批者编码		
                    new ParamField("@EXAMERID","EXAMERID"),
                    // 审批意见		
                    new ParamField("@EXAMIDEA","EXAMIDEA"),
                    // 审批状态		
                    new ParamField("@EXAMSTATE","EXAMSTATE"),
                    // 审批时间		
                    new ParamField("@EXAMTIME","EXAMTIME"),
                    // 手术编码一		
                    new ParamField("@FIRSTOPERATIONID","FIRSTOPERATIONID"),
                    // 手术名称一		
                    new ParamField("@FIRSTOPERATIONNAME","FIRSTOPERATIONNAME"),
                    // 住院号		
                    new ParamField("@INHOSID","INHOSID"),
                    // 麻醉安排编码		
                    new ParamField("@NARCOSISARRANGEID","NARCOSISARRANGEID"),
                    // 麻醉安排日期		
                    new ParamField("@NARCOSISARRANGETIME","NARCOSISARRANGETIME"),
                    // 麻醉方式		
                    new ParamField("@NARCOSISTYPE","NARCOSISTYPE"),
                    // 麻醉方式编号		
                    new ParamField("@NARCOSISTYPEID","NARCOSISTYPEID"),
                    // 申请科室		
                    new ParamField("@OFFICEID","OFFICEID"),
                    // 手术科室编码		
                    new ParamField("@OPERATIONOFFICE","OPERATIONOFFICE"),
                    // 手术等级（0：一般手术　1：中等手术　2：大手术　3：特大手术)		
                    new ParamField("@OPERATIONDEGREE","OPERATIONDEGREE"),
                    // 手术医生		
                    new ParamField("@OPERATIONDOCTOR","OPERATIONDOCTOR"),
                    // 手术日期		
                    new ParamField("@OPERATIONEDTIME","OPERATIONEDTIME"),
                    // 手术间		
                    new ParamField("@OPERATIONSPACE","OPERATIONSPACE"),
                    // 申请者编码		
                    new ParamField("@PROPOSERID","PROPOSERID"),
                    // 备注		
                    new ParamField("@REMARK","REMARK"),
                    // 手术编码二		
                    new ParamField("@SECONDOPERATIONID","SECONDOPERATIONID"),
                    // 手术名称二		
                    new ParamField("@SECONDOPERATIONNAME","SECONDOPERATIONNAME"),
                    // 0已开始 1已完成		
                    new ParamField("@STATE","STATE"),
                    // 手术编码三		
                    new ParamField("@THREEOPERATIONID","THREEOPERATIONID"),
                    // 手术名称三		
                    new ParamField("@THREEOPERATIONNAME","THREEOPERATIONNAME"),
                    // 计划手术时间		
                    new ParamField("@PLANOPERATIONTIME","PLANOPERATIONTIME"),
                    // OPERATIONNO		
                    new ParamField("@OPERATIONNO","OPERATIONNO"),
	                
                    new ParamField("@INCISIONLEVEL1","INCISIONLEVEL1"),
                    new ParamField("@INCISIONLEVEL2","INCISIONLEVEL2"),
                    new ParamField("@INCISIONLEVEL3","INCISIONLEVEL3")
                };
                // Per-row loop as in updateEntity: rows before a failing one stay updated.
                foreach (DataRow dr in entityData.Tables["O_OPERATIONAPPLICATION"].Rows)
                {
                    data.ExecuteNonQuery(dr, oSql);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region 扩展
        /// <summary>
        /// 修改医生安排
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntityDoctor(DataSet entityData)
        {
            // Sets the assistant and anaesthetist columns together with the general fields, but
            // not OPERATIONSPACE, OPERATIONDEGREE, STATE, DELIVERYTYPE or any nurse column. The
            // staff columns of this method and of updateEntityNurse do not overlap, though both
            // rewrite the shared general columns from their own rows.
            try
            {
                SqlStruct oSql = new SqlStruct();
                // Matched on OPERATIONNO; only FIRSTASSISTANT and SECONDASSISTANT are written
                // among the assistants, so THIRDASSISTANT and FOURTHASSISTANT keep their stored
                // values.
                oSql.SqlString = "UPDATE O_OPERATIONAPPLICATION SET AFTERDIAGNOSEID=@AFTERDIAGNOSEID,FIRSTASSISTANT=@FIRSTASSISTANT,SECONDASSISTANT=@SECONDASSISTANT,AFTERDIAGNOSENAME=@AFTERDIAGNOSENAME,APPLYTIME=@APPLYTIME,ARRANGEID=@ARRANGEID,FIRSTNARCOSISDOCTOR=@FIRSTNARCOSISDOCTOR,SECONDNARCOSISDOCTOR=@SECONDNARCOSISDOCTOR,ARRANGETIME=@ARRANGETIME,ATTENDINGDOCTORID=@ATTENDINGDOCTORID,BEFOREDIAGNOSEID=@BEFOREDIAGNOSEID,BEFOREDIAGNOSENAME=@BEFOREDIAGNOSENAME,CURRENTINHOSMARK=@CURRENTINHOSMARK,DIAGNOSEID=@DIAGNOSEID,EXAMERID=@EXAMERID,EXAMIDEA=@EXAMIDEA,EXAMSTATE=@EXAMSTATE,EXAMTIME=@EXAMTIME,FIRSTOPERATIONID=@FIRSTOPERATIONID,FIRSTOPERATIONNAME=@FIRSTOPERATIONNAME,INHOSID=@INHOSID,NARCOSISARRANGEID=@NARCOSISARRANGEID,NARCOSISARRANGETIME=@NARCOSISARRANGETIME,NARCOSISTYPE=@NARCOSISTYPE,NARCOSISTYPEID=@NARCOSISTYPEID,OFFICEID=@OFFICEID,OPERATIONOFFICE=@OPERATIONOFFICE,OPERATIONDOCTOR=@OPERATIONDOCTOR,OPERATIONEDTIME=@OPERATIONEDTIME,PROPOSERID=@PROPOSERID,REMARK=@REMARK,SECONDOPERATIONID=@SECONDOPERATIONID,SECONDOPERATIONNAME=@SECONDOPERATIONNAME,INCISIONLEVEL1=@INCISIONLEVEL1,INCISIONLEVEL2=@INCISIONLEVEL2,INCISIONLEVEL3=@INCISIONLEVEL3,THREEOPERATIONID=@THREEOPERATIONID,THREEOPERATIONNAME=@THREEOPERATIONNAME,PLANOPERATIONTIME = @PLANOPERATIONTIME where  OPERATIONNO=@OPERATIONNO ";
                oSql.ParamFields = new ParamField[]
                {
                    // 手术后诊断编码		
                    new ParamField("@AFTERDIAGNOSEID","AFTERDIAGNOSEID"),
                    // 手术后诊断名称		
                    new ParamField("@AFTERDIAGNOSENAME","AFTERDIAGNOSENAME"),
                    // 手术申请日期		
                    new ParamField("@APPLYTIME","APPLYTIME"),
                    // 安排者编码		
                    new ParamField("@ARRANGEID","ARRANGEID"),
                    // 安排时间		
                    new ParamField("@ARRANGETIME","ARRANGETIME"),
                    // 主治医生编码		
                    new ParamField("@ATTENDINGDOCTORID","ATTENDINGDOCTORID"),
                    // 术前诊断编码		
                    new ParamField("@BEFOREDIAGNOSEID","BEFOREDIAGNOSEID"),
                    // 术前诊断名称		
                    new ParamField("@BEFOREDIAGNOSENAME","BEFOREDIAGNOSENAME"),
                    // 本次住院标记		
                    new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
                    // 诊断编码		
                    new ParamField("@DIAGNOSEID","DIAGNOSEID"),
                    // 审批者编码		
                    new ParamField("@EXAMERID","EXAMERID"),
                    // 审批意见		
                    new ParamField("@EXAMIDEA","EXAMIDEA"),
                    // 审批状态		
                    new ParamField("@EXAMSTATE","EXAMSTATE"),
                    // 审批时间		
                    new ParamField("@EXAMTIME","EXAMTIME"),
                    // 手术编码一		
                    new ParamField("@FIRSTOPERATIONID","FIRSTOPERATIONID"),
                    // 手术名称一		
                    new ParamField("@FIRSTOPERATIONNAME","FIRSTOPERATIONNAME"),
                    // 住院号		
                    new ParamField("@INHOSID","INHOSID"),
                    // 麻醉安排编码		
                    new ParamField("@NARCOSISARRANGEID","NARCOSISARRANGEID"),
                    // 麻醉安排日期		
                    new ParamField("@NARCOSISARRANGETIME","NARCOSISARRANGETIME"),
                    // 麻醉方式		
                    new ParamField("@NARCOSISTYPE","NARCOSISTYPE"),
                    // 麻醉方式编号		
                    new ParamField("@NARCOSISTYPEID","NARCOSISTYPEID"),
                    // 申请科室		
                    new ParamField("@OFFICEID","OFFICEID"),
                    // 手术科室编码		
                    new ParamField("@OPERATIONOFFICE","OPERATIONOFFICE"),
                    // 手术等级（0：一般手术　1：中等手术　2：大手术　3：特大手术)		
                    new ParamField("@OPERATIONDEGREE","OPERATIONDEGREE"),
                    // 手术医生		
                    new ParamField("@OPERATIONDOCTOR","OPERATIONDOCTOR"),
                    // 手术日期		
                    new ParamField("@OPERATIONEDTIME","OPERATIONEDTIME"),
                    // 手术间		
                    new ParamField("@OPERATIONSPACE","OPERATIONSPACE"),
                    // 申请者编码		
                    new ParamField("@PROPOSERID","PROPOSERID"),
                    // 备注		
                    new ParamField("@REMARK","REMARK"),
                    // 手术编码二		
                    new ParamField("@SECONDOPERATIONID","SECONDOPERATIONID"),
                    // 手术名称二		
                    new ParamField("@SECONDOPERATIONNAME","SECONDOPERATIONNAME"),
                    // 0已开始 1已完成		
                    new ParamField("@STATE","STATE"),
                    // 手术编码三		
                    new ParamField("@THREEOPERATIONID","THREEOPERATIONID"),
                    // 手术名称三		
                    new ParamField("@THREEOPERATIONNAME","THREEOPERATIONNAME"),
                    // 计划手术时间		
                    new ParamField("@PLANOPERATIONTIME","PLANOPERATIONTIME"),
                    // OPERATIONNO		
                    new ParamField("@OPERATIONNO","OPERATIONNO"),
                    new ParamField("@INCISIONLEVEL1","INCISIONLEVEL1"),
	                
                    new ParamField("@INCISIONLEVEL2","INCISIONLEVEL2"),
                    new ParamField("@INCISIONLEVEL3","INCISIONLEVEL3"),
                    // 助手一（RN）		
                    new ParamField("@FIRSTASSISTANT","FIRSTASSISTANT"),
                    // 助手二（RN）		
                    new ParamField("@SECONDASSISTANT","SECONDASSISTANT"),
                                        // 麻醉医生编码一		
                    new ParamField("@FIRSTNARCOSISDOCTOR","FIRSTNARCOSISDOCTOR"),
                    // 麻醉医生编码二		
                    new ParamField("@SECONDNARCOSISDOCTOR","SECONDNARCOSISDOCTOR")
                };
                // One ExecuteNonQuery per row; a failure stops the loop with earlier rows already
                // written.
                foreach (DataRow dr in entityData.Tables["O_OPERATIONAPPLICATION"].Rows)
                {
                    data.ExecuteNonQuery(dr, oSql);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 修改器械安排
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntityNurse(DataSet entityData)
        {
            // Nurse counterpart of updateEntityDoctor: sets scrub and circulating nurse columns
            // with the general fields, leaving assistants, anaesthetists, OPERATIONSPACE,
            // OPERATIONDEGREE, STATE and DELIVERYTYPE as stored.
            try
            {
                SqlStruct oSql = new SqlStruct();
                // The general columns are rewritten from the incoming row too, so a row read
                // before another method changed them writes the older values back.
                oSql.SqlString = "UPDATE O_OPERATIONAPPLICATION SET AFTERDIAGNOSEID=@AFTERDIAGNOSEID,AFTERDIAGNOSENAME=@AFTERDIAGNOSENAME,APPLYTIME=@APPLYTIME,ARRANGEID=@ARRANGEID,FIRSTWASHNURSE=@FIRSTWASHNURSE,SECONDWASHNURSE=@SECONDWASHNURSE,FIRSTCIRCUIT=@FIRSTCIRCUIT,SECONDCIRCUIT=@SECONDCIRCUIT,ARRANGETIME=@ARRANGETIME,ATTENDINGDOCTORID=@ATTENDINGDOCTORID,BEFOREDIAGNOSEID=@BEFOREDIAGNOSEID,BEFOREDIAGNOSENAME=@BEFOREDIAGNOSENAME,CURRENTINHOSMARK=@CURRENTINHOSMARK,DIAGNOSEID=@DIAGNOSEID,EXAMERID=@EXAMERID,EXAMIDEA=@EXAMIDEA,EXAMSTATE=@EXAMSTATE,EXAMTIME=@EXAMTIME,FIRSTOPERATIONID=@FIRSTOPERATIONID,FIRSTOPERATIONNAME=@FIRSTOPERATIONNAME,INHOSID=@INHOSID,NARCOSISARRANGEID=@NARCOSISARRANGEID,NARCOSISARRANGETIME=@NARCOSISARRANGETIME,NARCOSISTYPE=@NARCOSISTYPE,NARCOSISTYPEID=@NARCOSISTYPEID,OFFICEID=@OFFICEID,OPERATIONOFFICE=@OPERATIONOFFICE,OPERATIONDOCTOR=@OPERATIONDOCTOR,OPERATIONEDTIME=@OPERATIONEDTIME,PROPOSERID=@PROPOSERID,REMARK=@REMARK,SECONDOPERATIONID=@SECONDOPERATIONID,SECONDOPERATIONNAME=@SECONDOPERATIONNAME,INCISIONLEVEL1=@INCISIONLEVEL1,INCISIONLEVEL2=@INCISIONLEVEL2,INCISIONLEVEL3=@INCISIONLEVEL3,THREEOPERATIONID=@THREEOPERATIONID,THREEOPERATIONNAME=@THREEOPERATIONNAME,PLANOPERATIONTIME = @PLANOPERATIONTIME where  OPERATIONNO=@OPERATIONNO ";
                oSql.ParamFields = new ParamField[]
                {
                    // 手术后诊断编码		
                    new ParamField("@AFTERDIAGNOSEID","AFTERDIAGNOSEID"),
                    // 手术后诊断名称		
                    new ParamField("@AFTERDIAGNOSENAME","AFTERDIAGNOSENAME"),
                    // 手术申请日期		
                    new ParamField("@APPLYTIME","APPLYTIME"),
                    // 安排者编码		
                    new ParamField("@ARRANGEID","ARRANGEID"),
                    // 安排时间		
                    new ParamField("@ARRANGETIME","ARRANGETIME"),
                    // 主治医生编码		
                    new ParamField("@ATTENDINGDOCTORID","ATTENDINGDOCTORID"),
                    // 术前诊断编码		
                    new ParamField("@BEFOREDIAGNOSEID","BEFOREDIAGNOSEID"),
                    // 术前诊断名称		
                    new ParamField("@BEFOREDIAGNOSENAME","BEFOREDIAGNOSENAME"),
                    // 本次住院标记		
                    new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
                    // 诊断编码		
                    new ParamField("@DIAGNOSEID","DIAGNOSEID"),
                    // 审批者编码		
                    new ParamField("@EXAMERID","EXAMERID"),
                    // 审批意见		
                    new ParamField("@EXAMIDEA","EXAMIDEA"),
                    // 审批状态		
                    new ParamField("@EXAMSTATE","EXAMSTATE"),
                    // 审批时间		
                    new ParamField("@EXAMTIME","EXAMTIME"),
                    // 手术编码一		
                    new ParamField("@FIRSTOPERATIONID","FIRSTOPERATIONID"),
                    // 手术名称一		
                    new ParamField("@FIRSTOPERATIONNAME","FIRSTOPERATIONNAME"),
                    // 住院号		
                    new ParamField("@INHOSID","INHOSID"),
                    // 麻醉安排编码		
                    new ParamField("@NARCOSISARRANGEID","NARCOSISARRANGEID"),
                    // 麻醉安排日期		
                    new ParamField("@NARCOSISARRANGETIME","NARCOSISARRANGETIME"),
                    // 麻醉方式		
                    new ParamField("@NARCOSISTYPE","NARCOSISTYPE"),
                    // 麻醉方式编号		
                    new ParamField("@NARCOSISTYPEID","NARCOSISTYPEID"),
                    // 申请科室		
                    new ParamField("@OFFICEID","OFFICEID"),
                    // 手术科室编码		
                    new ParamField("@OPERATIONOFFICE","OPERATIONOFFICE"),
                    // 手术等级（0：一般手术　1：中等手术　2：大手术　3：特大手术)		
                    new ParamField("@OPERATIONDEGREE","OPERATIONDEGREE"),
                    // 手术医生		
                    new ParamField("@OPERATIONDOCTOR","OPERATIONDOCTOR"),
                    // 手术日期		
                    new ParamField("@OPERATIONEDTIME","OPERATIONEDTIME"),
                    // 手术间		
                    new ParamField("@OPERATIONSPACE","OPERATIONSPACE"),
                    // 申请者编码		
                    new ParamField("@PROPOSERID","PROPOSERID"),
                    // 备注		
                    new ParamField("@REMARK","REMARK"),
                    // 手术编码二		
                    new ParamField("@SECONDOPERATIONID","SECONDOPERATIONID"),
                    // 手术名称二		
                    new ParamField("@SECONDOPERATIONNAME","SECONDOPERATIONNAME"),
                    // 0已开始 1已完成		
                    new ParamField("@STATE","STATE"),
                    // 手术编码三		
                    new ParamField("@THREEOPERATIONID","THREEOPERATIONID"),
                    // 手术名称三		
                    new ParamField("@THREEOPERATIONNAME","THREEOPERATIONNAME"),
                    // 计划手术时间		
                    new ParamField("@PLANOPERATIONTIME","PLANOPERATIONTIME"),
                    // OPERATIONNO		
                    new ParamField("@OPERATIONNO","OPERATIONNO"),
                    new ParamField("@INCISIONLEVEL1","INCISIONLEVEL1"),
	                
                    new ParamField("@INCISIONLEVEL2","INCISIONLEVEL2"),
                    new ParamField("@INCISIONLEVEL3","INCISIONLEVEL3"),
                    // 洗手护士一（RN）		
                    new ParamField("@FIRSTWASHNURSE","FIRSTWASHNURSE"),
                    // 洗手护士二（RN）		
                    new ParamField("@SECONDWASHNURSE","SECONDWASHNURSE"),
                    // 巡回护士一（RN）		
                    new ParamField("@FIRSTCIRCUIT","FIRSTCIRCUIT"),
                    // 巡回护士二（RN）		
                    new ParamField("@SECONDCIRCUIT","SECONDCIRCUIT")

                };
                // Same per-row loop; earlier rows stay updated when a later one throws.
                foreach (DataRow dr in entityData.Tables["O_OPERATIONAPPLICATION"].Rows)
                {
                    data.ExecuteNonQuery(dr, oSql);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
    }
}
