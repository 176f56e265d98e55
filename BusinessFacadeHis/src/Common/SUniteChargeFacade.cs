/*
 * Exposes the unite-charge business rules through a remotable facade. Each public method creates a
 * fresh SUniteChargeRules instance, passes its arguments through unchanged, and either returns the
 * resulting DataSet or finishes the write. No fields hold state between calls, so callers need no
 * particular call order. Failures are rethrown: most as LogonException carrying the original
 * message and inner exception, and some as plain Exception. The methods that read cached grouping
 * data switch the returned DataSet to binary remoting format before handing it back.
 */
#region
using System;
using System.Collections;
using System.Data;
using System.Runtime.Remoting.Messaging;
using Sylatro.ExceptionManagement;

#endregion

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets remote callers reach an instance through a proxy
    /// instead of receiving a copy. The class holds no fields, so every instance behaves the same.
    /// </summary>
    public class SUniteChargeFacade : MarshalByRefObject
    {
        /// <summary>
        /// Nothing to initialise here, because each method builds its own rules object when it
        /// runs.
        /// </summary>
        public SUniteChargeFacade()
        {
        }

        public void insertEntity(DataSet entityData)
        {
            // The rules object is created per call, so nothing from one call carries over to the
            // next.
            try
            {
                var ClassRules = new BusinessRules.His.Common.SUniteChargeRules();
                ClassRules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Every failure from the insert, whatever its type, reaches the caller as
                // LogonException with the same message and the original exception as
                // InnerException.
                throw new LogonException(ex.Message, ex);
            }
        }

        public void insertOldEntity(DataSet entityData)
        {
            try
            {
                // Forwarded to insertOldEntity rather than insertEntity; it uses the same creation
                // and wrapping pattern as the plain insert.
                var ClassRules = new BusinessRules.His.Common.SUniteChargeRules();
                ClassRules.insertOldEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// The facade does not check the DataSet's shape or nullness. Whatever the rules do with a
        /// bad or null argument surfaces wrapped in LogonException.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                var ClassRules = new BusinessRules.His.Common.SUniteChargeRules();
                ClassRules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Deletion driven by the rows of a DataSet; compare deleteEntityByUniteCode below, which
        /// deletes by code string alone.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                var ClassRules = new BusinessRules.His.Common.SUniteChargeRules();
                ClassRules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Find DataSet by PrimaryKey
        ///</summary>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            // The key is typed as Object and handed to the rules untouched, so any conversion to
            // the column type happens there.
            try
            {
                var ClassRules = new BusinessRules.His.Common.SUniteChargeRules();
                return ClassRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// C# picks the overload from the argument's static type. An ArrayList held in an object
        /// variable therefore calls the Object overload above, not this one.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                var ClassRules = new BusinessRules.His.Common.SUniteChargeRules();
                return ClassRules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Takes no filter and returns whatever the rules' FindUniteChargeAll produces; kept
        /// separate from FindAll below.
        /// </summary>
        public DataSet FindUniteChargeAll()
        {
            try
            {
                var ClassRules = new BusinessRules.His.Common.SUniteChargeRules();
                return ClassRules.FindUniteChargeAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Parameterless FindAll; the string overload further down filters by ower and reports
        /// errors differently.
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                var ClassRules = new BusinessRules.His.Common.SUniteChargeRules();
                return ClassRules.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The unit code string is passed on unchecked; null or empty values are left to the rules
        /// to handle.
        /// </summary>
        public DataSet FindUnitCode(string UnitCode)
        {
            try
            {
                var ClassRules = new BusinessRules.His.Common.SUniteChargeRules();
                return ClassRules.FindUnitCode(UnitCode);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Overload of FindAll that narrows the result by ower.
        /// </summary>
        public DataSet FindAll(string ower)
        {
            try
            {
                var ClassRules = new BusinessRules.His.Common.SUniteChargeRules();
                return ClassRules.FindAll(ower);
            }
            catch(Exception ex)
            {
                // Rethrows a plain Exception built from the message alone, so the caller cannot
                // see the original exception type, inner exception or stack trace.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 取分组信息的缓存数据
        /// </summary>
        public DataSet GetDistinctUniteCodeByOperatorID(string usingSubSys, string strOperatorID,string recipeType)
        {
            // Three-argument form that also passes recipeType; a two-argument overload appears
            // later.
            try
            {
                var classHelp = new BusinessRules.His.Common.SUniteChargeRules();
                DataSet returnDataSet = classHelp.GetDistinctUniteCodeByOperatorID(usingSubSys, strOperatorID,recipeType);
                // Binary RemotingFormat makes the DataSet serialise in binary rather than XML when
                // it crosses the remoting boundary. If the rules return null, this line throws
                // NullReferenceException, which the catch turns into LogonException.
                returnDataSet.RemotingFormat = SerializationFormat.Binary;
                return returnDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按User找缓存的分组数据
        /// </summary>
        /// <param name="strCode">分组代码</param>
        /// <param name="usingSubSys">类型 "1"--抗菌药物</param>
        /// <param name="strOperatorID">User</param>
        /// <returns></returns>
        public DataSet GetDistinctUniteCode(string strCode, string usingSubSys, string strOperatorID,string recipeType)
        {
            // Filters by group code, sub-system and operator, plus recipeType in this overload.
            try
            {
                var classHelp = new BusinessRules.His.Common.SUniteChargeRules();
                DataSet returnDataSet = classHelp.GetDistinctUniteCode(strCode, usingSubSys, strOperatorID, recipeType);
                // Same binary switch as the other cached-group reads, applied before the DataSet
                // leaves the facade.
                returnDataSet.RemotingFormat = SerializationFormat.Binary;
                return returnDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 取分组信息
        /// </summary>
        /// <param name="usingSubSys"></param>
        /// <returns></returns>
        public DataSet GetUnionInfo(string usingSubSys)
        {
            // Only the sub-system is given; the two-argument GetUnionInfo further down also
            // narrows by unite code.
            try
            {
                var classHelp = new BusinessRules.His.Common.SUniteChargeRules();
                return classHelp.GetUnionInfo(usingSubSys);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Errors here are rethrown as plain Exception rather than LogonException, but the original
        /// is kept as InnerException.
        /// </summary>
        public DataSet GetDrugAndMedord(string usingSubSys)
        {
            try
            {
                var classHelp = new BusinessRules.His.Common.SUniteChargeRules();
                return classHelp.GetDrugAndMedord(usingSubSys);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Adds a unite code to the sub-system filter; error handling is the same as the
        /// one-argument form.
        /// </summary>
        public DataSet GetDrugAndMedord(string usingSubSys, string uniteCode)
        {
            try
            {
                var classHelp = new BusinessRules.His.Common.SUniteChargeRules();
                return classHelp.GetDrugAndMedord(usingSubSys, uniteCode);
            }
            catch(Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        public DataSet FindUnionInfoByUniteCode(string UNITECODE)
        {
            // Lookup by a single unite code string, wrapped in LogonException on failure.
            try
            {
                var ClassRules = new BusinessRules.His.Common.SUniteChargeRules();
                return ClassRules.FindUnionInfoByUniteCode(UNITECODE);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Like FindAll(string) and FindDistinctOwer, this rethrows with the message only and drops
        /// the inner exception.
        /// </summary>
        public DataSet Findprescription(string ower)
        {
            try
            {
                var ClassRules = new BusinessRules.His.Common.SUniteChargeRules();
                return ClassRules.Findprescription(ower);
            }
            catch(Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        public DataSet FindUnionInfoByUsingSubsys(string USINGSUBSYS)
        {
            // Filters group data by sub-system only.
            try
            {
                var ClassRules = new BusinessRules.His.Common.SUniteChargeRules();
                return ClassRules.FindUnionInfoByUsingSubsys(USINGSUBSYS);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindUnionAllInfoByUsingSubsys(string USINGSUBSYS)
        {
            // Separate rules call from FindUnionInfoByUsingSubsys; any difference between their
            // result sets comes from the rules, not from this class.
            try
            {
                var ClassRules = new BusinessRules.His.Common.SUniteChargeRules();
                return ClassRules.FindUnionAllInfoByUsingSubsys(USINGSUBSYS);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindDistinctUsingSubsys()
        {
            // No arguments; returns the rules' list of distinct sub-system values.
            try
            {
                var ClassRules = new BusinessRules.His.Common.SUniteChargeRules();
                return ClassRules.FindDistinctUsingSubsys();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 科室
        /// </summary>
        /// <returns></returns>
        public DataSet FindDistinctOwer()
        {
            // Returns the rules' distinct ower values. Failures come back as a message-only
            // Exception.
            try
            {
                var ClassRules = new BusinessRules.His.Common.SUniteChargeRules();
                return ClassRules.FindDistinctOwer();
            }
            catch(Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public void deleteEntityByUniteCode(string UNITECODE)
        {
            // Deletes by code alone, unlike deleteEntity, which takes a DataSet.
            try
            {
                var ClassRules = new BusinessRules.His.Common.SUniteChargeRules();
                ClassRules.deleteEntityByUniteCode(UNITECODE);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary> 根据取到的分组代码获取相应的数据集
        ///   <param name="uniteCode">替换后的分组代码：可以是数组</param>
        ///   <param name="UsingSubSys">参数类别：1,2,3,4,5抗菌药物，6中药，7西药</param>
        /// </summary>
        /// <param name="uniteCode"></param>
        /// <param name="UsingSubSys"></param>
        /// <returns></returns>
        public DataSet GetUnionInfo(string uniteCode, string UsingSubSys)
        {
            // The XML comment says uniteCode may hold several codes. It is still one string here,
            // so any splitting happens in the rules.
            try
            {
                var classHelp = new BusinessRules.His.Common.SUniteChargeRules();
                return classHelp.GetUnionInfo(uniteCode, UsingSubSys);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet GetUnionInfoByOwer(string uniteCode, string ower)
        {
            // Filters by ower instead of sub-system; errors lose their inner exception, like the
            // other message-only rethrows.
            try
            {
                var classHelp = new BusinessRules.His.Common.SUniteChargeRules();
                return classHelp.GetUnionInfoByOwer(uniteCode, ower);
            }
            catch(Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 获得第一次和第二次的批次常用药物
        /// </summary>
        public DataSet GetBatMedOrd(string officeName, string operatorName,string condition)
        {
            try
            {
                // All three strings are forwarded unchanged, including the free-form condition, so
                // the rules decide how condition is used.
                var classHelp = new BusinessRules.His.Common.SUniteChargeRules();
                return classHelp.GetBatMedOrd(officeName, operatorName,condition);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet GetDistinctUniteCodeByOperatorID(string usingSubSys, string strOperatorID)
        {
            // Two-argument overload with no recipeType. It calls the rules' matching two-argument
            // method, not the three-argument one.
            try
            {
                var classHelp = new BusinessRules.His.Common.SUniteChargeRules();
                DataSet returnDataSet = classHelp.GetDistinctUniteCodeByOperatorID(usingSubSys, strOperatorID);
                // Binary format is applied here as well, so both overloads return DataSets in the
                // same remoting format.
                returnDataSet.RemotingFormat = SerializationFormat.Binary;
                return returnDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按User找缓存的分组数据
        /// </summary>
        /// <param name="strCode">分组代码</param>
        /// <param name="usingSubSys">类型 "1"--抗菌药物</param>
        /// <param name="strOperatorID">User</param>
        /// <returns></returns>
        public DataSet GetDistinctUniteCode(string strCode, string usingSubSys, string strOperatorID)
        {
            // Three-argument overload without recipeType; both its result and its error handling
            // match the four-argument version.
            try
            {
                var classHelp = new BusinessRules.His.Common.SUniteChargeRules();
                DataSet returnDataSet = classHelp.GetDistinctUniteCode(strCode, usingSubSys, strOperatorID);
                returnDataSet.RemotingFormat = SerializationFormat.Binary;
                return returnDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据束缚种类取主诉
        /// </summary>
        /// <param name="usingSubSys"></param>
        /// <param name="recipeType"></param>
        /// <param name="execOffice"></param>
        /// <returns></returns>
        public DataSet GetUniteCodeByRecipeTypeExecOffice(string usingSubSys, string recipeType, string execOffice) 
        {
            try 
            {
                // The execution office is sent to the rules together with the sub-system and
                // recipe type.
                var classRules = new BusinessRules.His.Common.SUniteChargeRules();
                return classRules.GetUniteCodeByRecipeTypeExecOffice(usingSubSys, recipeType, execOffice);
            }
               catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据束缚种类 科室取主诉
        /// </summary>
        /// <param name="usingSubSys"></param>
        /// <param name="recipeType"></param>
        /// <param name="execOffice"></param>
        /// <returns></returns>
        public DataSet GetUniteCodeByRecipeTypeExecOffice(string code,string usingSubSys, string recipeType, string execOffice)
        {
            try
            {
                // The extra leading code argument narrows the same query to one group code.
                var classRules = new BusinessRules.His.Common.SUniteChargeRules();
                return classRules.GetUniteCodeByRecipeTypeExecOffice(code, usingSubSys, recipeType, execOffice);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet GetOftenLeechdom(string strOperator)
        {
            try
            {
                // The operator string is the only filter; errors are wrapped in plain Exception
                // with the inner exception kept.
                var classRules = new BusinessRules.His.Common.SUniteChargeRules();
                return classRules.GetOftenLeechdom(strOperator);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        public DataSet GetOftenCheck(string strOperator, string strCheckType)
        {
            try
            {
                // Adds a check-type filter alongside the operator; error handling matches
                // GetOftenLeechdom.
                var classRules = new BusinessRules.His.Common.SUniteChargeRules();
                return classRules.GetOftenCheck(strOperator, strCheckType);
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        public DataSet FindUnionInfoByUniteName(string ower, string uniteName, string usingsubsys)
        {
            try
            {
                // Searches by name within an ower and sub-system; argument order here is ower,
                // name, sub-system.
                var classRules = new BusinessRules.His.Common.SUniteChargeRules();
                return classRules.FindUnionInfoByUniteName(ower, uniteName, usingsubsys);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取合理用药提示信息
        /// </summary>
        /// <param name="usingSubSys">1,2,3,4,5所有抗菌药物，6所有中药，7所有西药</param>
        /// <param name="strUnitCode"></param>
        /// <returns></returns>
        public DataSet GetUnitInfoByUnitCode(string usingSubSys, string strUnitCode)
        {
            try
            {
                // The XML comment's value ranges for usingSubSys are not checked here; any string
                // goes to the rules.
                var classHelp = new BusinessRules.His.Common.SUniteChargeRules();
                return classHelp.GetUnitInfoByUnitCode(usingSubSys, strUnitCode);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// 取分组信息明细
        public DataSet FindUnionInfoDetail(string usingSubSys, string uniteCode)
        {
            try
            {
                // Its argument order (sub-system first) differs from GetUnionInfo(uniteCode,
                // UsingSubSys), so take care when switching between the two.
                var classHelp = new BusinessRules.His.Common.SUniteChargeRules();
                return classHelp.FindUnionInfoDetail(usingSubSys, uniteCode);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #region 合理用药

        /// <summary>
        /// 按执行科室取缓存的分组数据
        /// </summary>
        /// <param name="usingSubSys"></param>
        /// <param name="execOffice"></param>
        /// <returns></returns>
        public DataSet GetDistinctUniteCodeByExecOffice(string usingSubSys, string execOffice)
        {
            try
            {
                // Groups are selected by execution office instead of operator.
                var classRules = new BusinessRules.His.Common.SUniteChargeRules();
                DataSet returnDataSet = classRules.GetDistinctUniteCodeByExecOffice(usingSubSys, execOffice);
                // Like the operator-based cached reads, the DataSet is switched to binary
                // serialisation before it is returned; a null result fails here and is wrapped in
                // LogonException.
                returnDataSet.RemotingFormat = SerializationFormat.Binary;
                return returnDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion
    }
}
