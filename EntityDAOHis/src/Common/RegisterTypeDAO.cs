/*
 * Stores and looks up registration-type rows in T_REGISTER_TYPE through the IDataAccess given to
 * the second constructor. insertEntity and updateEntity use hand-written SQL with one named
 * parameter per column and act only on Added or Modified rows. deleteEntity gets its statement
 * from SqlGenerator and restores each deleted row so its key can be bound. The finds fill a
 * RegisterTypeData under the T_REGISTER_TYPE table name, by exact id, by id prefix, or in full.
 * Every exception, including a write that affects no row, is rewrapped as LogonException, and no
 * method here opens or commits a transaction.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement ;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    /// <summary> 
    /// RegisterTypeDAO 数据实体访问类。
    /// </summary>
	
    public class RegisterTypeDAO:IEntityDAO
    {
        /// <summary>
        /// This field must be set through the second constructor before any call, or the null
        /// reference is rewrapped as LogonException.
        /// </summary>
        private IDataAccess data;
        public RegisterTypeDAO()
        {
        }
        public RegisterTypeDAO(IDataAccess data)
        {
            this.data = data;
        }
        #region IEntityDAO 成员
        /// <summary>
        /// insertEntity 方法用于将指定实体类新增数据保存到持久载体，返回保存是否成功。
        /// </summary>
        /// <param name="entityData">实体数据集</param>
        public void insertEntity(DataSet entityData)
        {
            SqlStruct sqlStruct=new SqlStruct();
            try
            {
                //使用手工方式设置SQL，性能优于自动方式（由系统自动产生）
                sqlStruct.SqlString="INSERT INTO T_REGISTER_TYPE (REGISTERTYPEID,CODENO,SPELLNO,REGISTERCLASS,CUSTOMNO,REGISTERFEE,STROKENO,EXAMINEMONEY,MEDICALRECORDFEE) values (:REGISTERTYPEID,:CODENO,:SPELLNO,:REGISTERCLASS,:CUSTOMNO,:REGISTERFEE,:STROKENO,:EXAMINEMONEY,:MEDICALRECORDFEE)";
                // Nine ParamFields cover the nine inserted columns, one for each placeholder in
                // the INSERT.
                sqlStruct.ParamFields = new ParamField[9]{
                                                              new ParamField(":REGISTERTYPEID","REGISTERTYPEID"),
new ParamField(":CODENO","CODENO"),
new ParamField(":SPELLNO","SPELLNO"),
new ParamField(":REGISTERCLASS","REGISTERCLASS"),
new ParamField(":CUSTOMNO","CUSTOMNO"),
new ParamField(":REGISTERFEE","REGISTERFEE"),
new ParamField(":STROKENO","STROKENO"),
new ParamField(":EXAMINEMONEY","EXAMINEMONEY"),
new ParamField(":MEDICALRECORDFEE","MEDICALRECORDFEE")
                                                              
                                                          };     
                int AffectedRows;
                //执行保存
                foreach(DataRow dr in entityData.Tables["T_REGISTER_TYPE"].Rows )
                {
                    // Only Added rows are inserted; other row states in the table are skipped.
                    if(dr.RowState ==DataRowState.Added)
                    {
                        AffectedRows=data.ExecuteNonQuery(dr,sqlStruct);
                        // Zero affected rows counts as failure; rows inserted earlier remain
                        // unless the caller rolls back.
                        if(AffectedRows==0)
                        {
                            throw new LogonException("记录没有新增成功！");	
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        
        }

        /// <summary>
        /// updateEntity 方法用于将指定实体类更新数据保存到持久载体，并返回是否成功。
        /// </summary>
        /// <param name="entityData">实体数据集</param>
        public void updateEntity(DataSet entityData)
        {
            SqlStruct sqlStruct=new SqlStruct();

            try
            {
                //使用手工方式设置SQL，性能优于自动方式（由系统自动产生）
                //执行保存
                foreach(DataRow dr in entityData.Tables["T_REGISTER_TYPE"].Rows )
                {
                    // Only Modified rows are written here, so a DataSet that mixes added, changed
                    // and deleted rows also needs insertEntity and deleteEntity.
                    if(dr.RowState ==DataRowState.Modified)
                    {
                        sqlStruct.SqlString="UPDATE T_REGISTER_TYPE SET CODENO=:CODENO,SPELLNO=:SPELLNO,REGISTERCLASS=:REGISTERCLASS,CUSTOMNO=:CUSTOMNO,REGISTERFEE=:REGISTERFEE,STROKENO=:STROKENO,EXAMINEMONEY=:EXAMINEMONEY,MEDICALRECORDFEE=:MEDICALRECORDFEE WHERE REGISTERTYPEID=:REGISTERTYPEID";
                        // REGISTERTYPEID is the key and is not updated; it only feeds the WHERE
                        // clause and is listed last.
                        sqlStruct.ParamFields = new ParamField[9]{
new ParamField(":CODENO","CODENO"),
new ParamField(":SPELLNO","SPELLNO"),
new ParamField(":REGISTERCLASS","REGISTERCLASS"),
new ParamField(":CUSTOMNO","CUSTOMNO"),
new ParamField(":REGISTERFEE","REGISTERFEE"),
new ParamField(":STROKENO","STROKENO"),
new ParamField(":EXAMINEMONEY","EXAMINEMONEY"),
new ParamField(":MEDICALRECORDFEE","MEDICALRECORDFEE"),
new ParamField(":REGISTERTYPEID","REGISTERTYPEID")
                                                                 };
                        int AffectedRows=data.ExecuteNonQuery(dr,sqlStruct);
                        // Zero affected rows means no row had this REGISTERTYPEID, which is
                        // treated as failure.
                        if(AffectedRows==0)
                        {
                            throw new LogonException("记录没有更新成功！");	
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// deleteEntity 方法用于将从指定实体类删除数据保存到持久载体，并返回是否成功。
        /// </summary>
        /// <param name="entityData">实体数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            SqlStruct sqlStruct=new SqlStruct();
            SqlGenerator sqlGen=SqlGenerator.Instance();
            try
            {
                //执行删除
                foreach(DataRow dr in entityData.Tables["T_REGISTER_TYPE"].Rows )
                {
                    // Only rows marked Deleted are processed; the delete statement is generated
                    // again from entityData for each of them.
                    if(dr.RowState ==DataRowState.Deleted)
                    {
                        sqlStruct =sqlGen.GenerateSql(entityData,SqlOperationType.Delete); 
                        // RejectChanges restores the row's original values so its key can be
                        // bound; because the loop runs over entityData itself, the processed rows
                        // no longer show as Deleted in the caller's DataSet afterward.
                        dr.RejectChanges();
                        int AffectedRows=data.ExecuteNonQuery(dr,sqlStruct);
                        if(AffectedRows==0)
                        {
                            // Zero affected rows stops the loop; rows deleted earlier remain
                            // unless the caller rolls back.
                            throw new LogonException("记录没有删除成功！");	
                        }
                    }
                }

            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }			
        /// <summary>
        /// FindByPrimaryKey 方法用于查询指定实体类主键的数据。
        /// </summary>
        /// <param name="strKeyValue">实体类的值</param>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            SqlStruct sqlStruct=new SqlStruct();
            try
            {
                string strSQL="";

                // Exact match on REGISTERTYPEID; an unknown id leaves the returned table with no
                // rows.
                strSQL="SELECT T_REGISTER_TYPE.REGISTERTYPEID,T_REGISTER_TYPE.CODENO,T_REGISTER_TYPE.SPELLNO,T_REGISTER_TYPE.REGISTERCLASS,T_REGISTER_TYPE.CUSTOMNO,T_REGISTER_TYPE.REGISTERFEE,T_REGISTER_TYPE.STROKENO,T_REGISTER_TYPE.EXAMINEMONEY,T_REGISTER_TYPE.MEDICALRECORDFEE from T_REGISTER_TYPE WHERE REGISTERTYPEID=:REGISTERTYPEID";
                QueryParameterCollection queryParameters=new QueryParameterCollection(1);
                queryParameters.Add(":REGISTERTYPEID",strKeyValue);

                RegisterTypeData RegisterTypes=new RegisterTypeData();
                data.ExecuteDataset(strSQL,queryParameters,RegisterTypes,"T_REGISTER_TYPE");
                return RegisterTypes;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            
        }

        /// <summary>
        /// FindByCustom 方法用于查询模糊匹配指定主键数据。
        /// </summary>
        /// <param name="strValue">实体类的值</param>
        public DataSet FindByCustom(object strValue)
        {
            try
            {
                string strSQL="";
                RegisterTypeData registerTypeFee=new RegisterTypeData();           
                strSQL="SELECT * FROM T_REGISTER_TYPE WHERE REGISTERTYPEID LIKE :STRVALUE";
                QueryParameterCollection queryParameters=new QueryParameterCollection(1);
                // Prefix match: "01" becomes "01%" and matches every id that starts with 01, and a
                // null strValue becomes "%" and matches all rows.
                queryParameters.Add(":STRVALUE",strValue + "%");
                data.ExecuteDataset(strSQL,queryParameters,registerTypeFee,"T_REGISTER_TYPE");
                return registerTypeFee;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// FindAll 方法用于查询实体类。
        /// </summary>
        public DataSet FindAll()
        {
            RegisterTypeData registerTypes=new RegisterTypeData();
            try
            {
                // Returns all registration types, ordered by REGISTERCLASS; with no parameters,
                // the overload without a parameter collection is used.
                string strSQL="SELECT * FROM T_REGISTER_TYPE ORDER BY REGISTERCLASS";
                data.ExecuteDataset(strSQL,registerTypes,"T_REGISTER_TYPE");
                return registerTypes;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        #endregion
      
    }
}
