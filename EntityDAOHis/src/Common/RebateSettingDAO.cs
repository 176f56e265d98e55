/*
 * Saves and queries T_REBATESETTING rows through an IDataAccess given at construction, with SQL
 * that uses @-prefixed named parameters. Each write method runs one statement per row of the
 * DataSet's T_REBATESETTING table, with ParamField pairs mapping placeholders to row columns. A
 * zero row count is raised as a failure. updateEntity chooses INSERT, DELETE or UPDATE from each
 * changed row's RowState. Queries fill a typed RebateSettingData under the table name
 * T_REBATESETTING, and FindAll joins T_REBATETYPE to add each rebate type's name. Every data
 * method rethrows failures as LogonException, keeping the original message.
 */
using System;
using System.Collections;
using System.Data ;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using Sylatro.Data;

namespace EntityDAO.His.Common
{
	/// <summary>
	/// RebateSettingDAO 的摘要说明。
	/// </summary>
	public class RebateSettingDAO:IEntityDAO
	{
		/// <summary>
		/// Only the one-argument constructor sets this. After the default constructor it stays
		/// null, and each data method then fails with a NullReferenceException that is rewrapped as
		/// LogonException.
		/// </summary>
		private IDataAccess data;

		/// <summary>
		/// 默认构造函数
		/// </summary>
		public RebateSettingDAO()
		{
		}

		public RebateSettingDAO(IDataAccess data)
		{
			this.data = data;
		}

        /// <summary>
        /// 新增一个实体。
        /// </summary>
        /// <param name="entityData">需要保存的实体(DataSet)</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct ss = new SqlStruct();

                ss.SqlString = "INSERT INTO T_REBATESETTING (REBATESETTINGID,REBATEID,INHOSSTARTMONEY,CLINICSTARTMONEY,CLINICSECTACCOUNT,INHOSSECTACCOUNT) values (@REBATESETTINGID,@REBATEID,@INHOSSTARTMONEY,@CLINICSTARTMONEY,@CLINICSECTACCOUNT,@INHOSSECTACCOUNT)";
				 
                // Six placeholders, each paired with the DataRow column of the same name that
                // supplies its value.
                ss.ParamFields = new ParamField[] {		 	new ParamField("@REBATESETTINGID","REBATESETTINGID")	 	,new ParamField("@REBATEID","REBATEID")	 	,new ParamField("@INHOSSTARTMONEY","INHOSSTARTMONEY")	 	,new ParamField("@CLINICSTARTMONEY","CLINICSTARTMONEY")	 	,new ParamField("@CLINICSECTACCOUNT","CLINICSECTACCOUNT")	 	,new ParamField("@INHOSSECTACCOUNT","INHOSSECTACCOUNT")	};
				 

                int count;

                // Every row is inserted whatever its RowState. A row that inserts nothing raises
                // an error and stops the loop, and the rows before it have already been executed.
                foreach (DataRow dr in entityData.Tables["T_REBATESETTING"].Rows)
                {
                    count = data.ExecuteNonQuery(dr, ss);
                    if (count == 0)
                    {
                        throw new LogonException("记录没有新增成功！");
                    }
                }
            }
            catch (Exception e)
            {
                // The LogonException thrown inside the try is caught here too and wrapped again
                // with the same message.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新一个实体。
        /// </summary>
        /// <param name="entityData">需要更新的实体(DataSet)</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct ss = new SqlStruct();

                // GetChanges returns a copy holding only changed rows, so the caller's row states
                // are untouched. When nothing has changed it returns null, and reading Tables on
                // it throws a NullReferenceException that reaches the caller as a LogonException.
                foreach (DataRow dr in entityData.GetChanges().Tables["T_REBATESETTING"].Rows)
                {
                    // Only Added, Deleted and Modified are handled; any other state runs no SQL.
                    switch (dr.RowState)
                    {		
                        case DataRowState.Added:		
                            ss.SqlString = "INSERT INTO T_REBATESETTING (REBATESETTINGID,REBATEID,INHOSSTARTMONEY,CLINICSTARTMONEY,CLINICSECTACCOUNT,INHOSSECTACCOUNT) values (@REBATESETTINGID,@REBATEID,@INHOSSTARTMONEY,@CLINICSTARTMONEY,@CLINICSECTACCOUNT,@INHOSSECTACCOUNT)";					
                            ss.ParamFields = new ParamField[] {							 	new ParamField("@REBATESETTINGID","REBATESETTINGID")						 	,new ParamField("@REBATEID","REBATEID")						 	,new ParamField("@INHOSSTARTMONEY","INHOSSTARTMONEY")						 	,new ParamField("@CLINICSTARTMONEY","CLINICSTARTMONEY")						 	,new ParamField("@CLINICSECTACCOUNT","CLINICSECTACCOUNT")						 	,new ParamField("@INHOSSECTACCOUNT","INHOSSECTACCOUNT")}; 
                            int count = data.ExecuteNonQuery(dr, ss);
						
        						if (count == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }

                            break;
                        case DataRowState.Deleted:
			
						
                            ss.SqlString = "DELETE FROM T_REBATESETTING WHERE REBATESETTINGID=@REBATESETTINGID";
						
        			
                            ss.ParamFields = new ParamField[]{	
								new ParamField("@REBATESETTINGID","REBATESETTINGID")}						
					;						
                            // A deleted row's current values cannot be read, so RejectChanges
                            // restores its original values on the copy and REBATESETTINGID can
                            // fill the WHERE clause. The caller's row stays marked Deleted.
                            dr.RejectChanges();
                            int countDelete = data.ExecuteNonQuery(dr, ss);
						
        					if ( countDelete== 0)
        					{
        						throw new LogonException("记录没有删除成功！"); 
        					}
        					
        					break;
        				case DataRowState.Modified:
                            ss.SqlString = "UPDATE T_REBATESETTING SET REBATEID=@REBATEID,INHOSSTARTMONEY=@INHOSSTARTMONEY,CLINICSTARTMONEY=@CLINICSTARTMONEY,CLINICSECTACCOUNT=@CLINICSECTACCOUNT,INHOSSECTACCOUNT=@INHOSSECTACCOUNT WHERE REBATESETTINGID=@REBATESETTINGID";
					
        			
                            // Parameters follow the order of the placeholders in the SQL, with
                            // REBATESETTINGID last for the WHERE clause. The other five columns
                            // are overwritten with the row's current values.
                            ss.ParamFields = new ParamField[] {							 new ParamField("@REBATEID","REBATEID")						 	,new ParamField("@INHOSSTARTMONEY","INHOSSTARTMONEY")						 	,new ParamField("@CLINICSTARTMONEY","CLINICSTARTMONEY")						 	,new ParamField("@CLINICSECTACCOUNT","CLINICSECTACCOUNT")						 	,new ParamField("@INHOSSECTACCOUNT","INHOSSECTACCOUNT")						,new ParamField("@REBATESETTINGID","REBATESETTINGID")						};						
						
						int countUpdate = data.ExecuteNonQuery(dr, ss);
        		
        					if (countUpdate == 0)
        					{
        						throw new LogonException("记录没有更新成功！"); 
        					}
        					
        					break;
				
        			}
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除一个实体。
        /// </summary>
        /// <param name="entityData">需要删除的实体(DataSet)</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                // Every row in the table is deleted by REBATESETTINGID alone, whatever its
                // RowState. A row that matches nothing raises an error and stops the loop.
                ss.SqlString = "DELETE FROM T_REBATESETTING WHERE REBATESETTINGID=@REBATESETTINGID";
				 
                ss.ParamFields = new ParamField[] {		 	new ParamField("@REBATESETTINGID","REBATESETTINGID")	};
				 

                int count;
                foreach (DataRow dr in entityData.Tables["T_REBATESETTING"].Rows)
                {
                    count = data.ExecuteNonQuery(dr, ss);
                    if (count == 0)
                    {
                        throw new LogonException("记录没有删除成功！");
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }	
        }

        /// <summary>
        /// 查找RebateSettingId。
        /// </summary>
        /// <param name="strKeyValue">需要查找的RebateSettingId。</param>
        /// <returns>存放了一条资料的实体数据。</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct ss = new SqlStruct();

                string strSql = "";
                QueryParameterCollection qpc;
                EntityData.His.Common.RebateSettingData dsPackageData = new EntityData.His.Common.RebateSettingData();

                // Returns all six columns named in the INSERT. An unmatched id raises no exception
                // here.
                strSql = "SELECT T_REBATESETTING.REBATESETTINGID,T_REBATESETTING.REBATEID,T_REBATESETTING.INHOSSTARTMONEY,T_REBATESETTING.CLINICSTARTMONEY,T_REBATESETTING.CLINICSECTACCOUNT,T_REBATESETTING.INHOSSECTACCOUNT from T_REBATESETTING WHERE REBATESETTINGID=@REBATESETTINGID";
                qpc = new QueryParameterCollection(1);

                qpc.Add("@REBATESETTINGID", strKeyValue);

                data.ExecuteDataset(strSql, qpc, (DataSet)dsPackageData, "T_REBATESETTING");
                return dsPackageData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查找RebateSettingId。
        /// </summary>
        /// <param name="KeyValue">需要查找的RebateSettingId。</param>
        /// <returns>存放了一条资料的实体数据。</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct ss = new SqlStruct();

                string strSql = "";
                QueryParameterCollection qpc;
                EntityData.His.Common.RebateSettingData dsPackageData = new EntityData.His.Common.RebateSettingData();

                strSql = "SELECT T_REBATESETTING.REBATESETTINGID,T_REBATESETTING.REBATEID,T_REBATESETTING.INHOSSTARTMONEY,T_REBATESETTING.CLINICSTARTMONEY,T_REBATESETTING.CLINICSECTACCOUNT,T_REBATESETTING.INHOSSECTACCOUNT from T_REBATESETTING WHERE REBATESETTINGID=@REBATESETTINGID";
                qpc = new QueryParameterCollection(1);

                // Only the first element is used as the key. An empty list throws
                // ArgumentOutOfRangeException, which is rewrapped below.
                qpc.Add("@REBATESETTINGID", KeyValue[0]);

                data.ExecuteDataset(strSql, qpc, (DataSet)dsPackageData, "T_REBATESETTING");
                return dsPackageData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查找所有的打折设置
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                SqlStruct ss = new SqlStruct();

                string strSql = "";      
                EntityData.His.Common.RebateSettingData dsPackageData = new EntityData.His.Common.RebateSettingData();

                // This is an implicit inner join, so a setting whose REBATEID has no row in
                // T_REBATETYPE is left out. Each result row carries the type's REBATENAME as an
                // extra column named REBATE.
                strSql = " SELECT T_REBATESETTING.*,T_REBATETYPE.REBATENAME As REBATE  FROM T_REBATESETTING,T_REBATETYPE where T_REBATESETTING.REBATEID = T_REBATETYPE.REBATEID";

                data.ExecuteDataset(strSql, (DataSet)dsPackageData, "T_REBATESETTING");
                return dsPackageData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 按照打折ID查询，主要是为门诊住院共用, 现在默认为一个打折类型存在且唯一,不存在提示用户如何做,
        /// 存在多个的提示数据有问题
        /// </summary>
        public DataSet FindByRebateID(String rebateID)
        {
            try
            {
                SqlStruct ss = new SqlStruct();

                string strSql = "";
                QueryParameterCollection qpc;
                EntityData.His.Common.RebateSettingData dsPackageData = new EntityData.His.Common.RebateSettingData();

                strSql = "SELECT * from T_REBATESETTING WHERE REBATEID=@REBATEID";
                qpc = new QueryParameterCollection(1);

                qpc.Add("@REBATEID", rebateID);

                data.ExecuteDataset(strSql, qpc, (DataSet)dsPackageData, "T_REBATESETTING");

                // Exactly one setting per rebate type is required; zero rows and more than one row
                // each raise a LogonException that names the rebate id.
                if (dsPackageData.Tables[0].Rows.Count == 0)
                {
                    throw new LogonException("打折类型ID为[" + rebateID + "]的设置还没有维护,请先维护");
                }
                else if (dsPackageData.Tables[0].Rows.Count > 1)
                {
                    throw new LogonException("打折类型ID为[" + rebateID + "]的设置维护了多条");
                }
                return dsPackageData;
            }
            catch (Exception e)
            {
                // The LogonExceptions for zero or several rows are caught here and wrapped again
                // with the same message, so the caller still sees the text naming the id.
                throw new LogonException(e.Message, e);
            }
        }
        
    }
}	
