/*
 * Reads and writes the S_CHARGE_KIND table of charge kinds through the IDataAccess passed to the
 * constructor, keyed on CHARGEKINDID. Writes walk the S_CHARGE_KIND table of a caller's DataSet
 * and send each row through a SqlStruct, where each ParamField pairs a placeholder with a row
 * column. Reads fill a new ChargeKindData, return a single scalar, or build a list of names.
 * Several reads filter on USECONFINE, where '全院' rows always come back alongside the scope asked
 * for, and on ISNOTMEDINSURANCE. Every method wraps any failure, its own zero-row errors included,
 * in a LogonException that carries the original message and exception.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;


namespace EntityDAO.His.Common
{
	/// <summary>
	/// 功能：费用类别DAO
	/// </summary>
	public class ChargeKindDAO:IEntityDAO
	{
		/// <summary>
		/// Only the second constructor sets this. With the parameterless one it stays null, and any
		/// call that reaches a query fails, wrapped like any other error.
		/// </summary>
		private IDataAccess data=null;

		public ChargeKindDAO()
		{
		}

		public ChargeKindDAO(IDataAccess data )
		{
			this.data=data;
		}

		#region IEntityDAO 成员

		public void insertEntity(DataSet entityData)
		{

			try
			{
				SqlStruct sqlStruct=new SqlStruct();
			
				sqlStruct.SqlString="INSERT INTO S_CHARGE_KIND "+
					"(CHARGEKINDID,CODENO,SPELLNO,CUSTOMNO,STROKENO,CHARGEKIND,USECONFINE,ALLOWARREARAGE,ISNOTMEDINSURANCE,MEDICAREINTERFACENAME ) VALUES (:CHARGEKINDID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:CHARGEKIND,:USECONFINE,:ALLOWARREARAGE,:ISNOTMEDINSURANCE,:MEDICAREINTERFACENAME )";
				//为SQL语句注入参数
				sqlStruct.ParamFields=new ParamField[]
					{
						new ParamField(":CHARGEKINDID","CHARGEKINDID"),//CHARGEKINDID
						new ParamField(":CODENO","CODENO"),//CODENO
						new ParamField(":SPELLNO","SPELLNO"),//SPELLNO
						new ParamField(":CUSTOMNO","CUSTOMNO"),//CUSTOMNO
						new ParamField(":STROKENO","STROKENO"),//STROKENO
						new ParamField(":CHARGEKIND","CHARGEKIND"),//CHARGEKIND
						new ParamField(":USECONFINE","USECONFINE"),//USECONFINE
						new ParamField(":ALLOWARREARAGE","ALLOWARREARAGE"),//ALLOWARREARAGE
						new ParamField(":ISNOTMEDINSURANCE","ISNOTMEDINSURANCE"),//ISNOTMEDINSURANCE
						new ParamField(":MEDICAREINTERFACENAME", "MEDICAREINTERFACENAME")
					};
                
				int iResult;
				foreach(DataRow rowCurrent in entityData.Tables["S_CHARGE_KIND"].Rows)
				{
					// No GetChanges copy is made here: the caller's rows are scanned directly and
					// only Added ones are inserted. Unchanged, modified and deleted rows are
					// skipped without error.
					if(rowCurrent.RowState==DataRowState.Added)
					{
						iResult=data.ExecuteNonQuery(rowCurrent,sqlStruct);
						// Zero affected rows stops the loop, and this method does not undo the
						// rows inserted before it.
						if(iResult==0)
						{
							throw new LogonException("费用类别没有新增成功！");
						}
					}
				}
			}
			catch (System.Exception err)
			{
				throw new LogonException(err.Message,err);
			}

		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				//判断DataSet是否有变化
				if(entityData.GetChanges()==null)
					return;

				// Sends one INSERT, DELETE or UPDATE per row of a GetChanges copy. RejectChanges
				// on a deleted row therefore touches only the copy, and the caller's DataSet keeps
				// its pending state.
				SqlStruct sqlStruct=new SqlStruct();
				int iResult;
				
				//如果有更新			
				foreach(DataRow rowCurrent in entityData.GetChanges().Tables["S_CHARGE_KIND"].Rows)
				{
					switch(rowCurrent.RowState)
					{
						case DataRowState.Added:
							sqlStruct.SqlString="INSERT INTO S_CHARGE_KIND "+
								"(CHARGEKINDID,CODENO,SPELLNO,CUSTOMNO,STROKENO,CHARGEKIND,USECONFINE,ALLOWARREARAGE,ISNOTMEDINSURANCE,MEDICAREINTERFACENAME ) VALUES (:CHARGEKINDID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:CHARGEKIND,:USECONFINE,:ALLOWARREARAGE,:ISNOTMEDINSURANCE,:MEDICAREINTERFACENAME )";
							sqlStruct.ParamFields=new ParamField[]
								{
									new ParamField(":CHARGEKINDID","CHARGEKINDID"),//CHARGEKINDID
									new ParamField(":CODENO","CODENO"),//CODENO
									new ParamField(":SPELLNO","SPELLNO"),//SPELLNO
									new ParamField(":CUSTOMNO","CUSTOMNO"),//CUSTOMNO
									new ParamField(":STROKENO","STROKENO"),//STROKENO
									new ParamField(":CHARGEKIND","CHARGEKIND"),//CHARGEKIND
									new ParamField(":USECONFINE","USECONFINE"),//USECONFINE
									new ParamField(":ALLOWARREARAGE","ALLOWARREARAGE"),//ALLOWARREARAGE
									new ParamField(":ISNOTMEDINSURANCE","ISNOTMEDINSURANCE"),//ISNOTMEDINSURANCE
									new ParamField(":MEDICAREINTERFACENAME", "MEDICAREINTERFACENAME")
								};
							iResult=data.ExecuteNonQuery(rowCurrent,sqlStruct);
							if(iResult==0)
							{
								throw new LogonException("费用类别没有新增成功！");
							}
							break;
						case DataRowState.Deleted:
							sqlStruct.SqlString="DELETE FROM S_CHARGE_KIND WHERE CHARGEKINDID=:CHARGEKINDID";
							sqlStruct.ParamFields=new ParamField[]
								{
									new ParamField(":CHARGEKINDID","CHARGEKINDID")
								};
							rowCurrent.RejectChanges();//因为要用到DataRow的字段值，所以需要在执行前撤销删除操作
							iResult=data.ExecuteNonQuery(rowCurrent,sqlStruct);
							if(iResult==0)
							{
								throw new LogonException("费用类别没有删除成功！");
							}
							break;
						case DataRowState.Modified:
							// CHARGEKINDID appears only in the WHERE clause, so this UPDATE
							// rewrites every other column but never the key.
							sqlStruct.SqlString="UPDATE S_CHARGE_KIND SET CODENO=:CODENO,SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO,CHARGEKIND=:CHARGEKIND,USECONFINE=:USECONFINE,ALLOWARREARAGE=:ALLOWARREARAGE,ISNOTMEDINSURANCE=:ISNOTMEDINSURANCE,MEDICAREINTERFACENAME=:MEDICAREINTERFACENAME WHERE CHARGEKINDID=:CHARGEKINDID";
							sqlStruct.ParamFields=new ParamField[]
								{
									new ParamField(":CODENO","CODENO"),//CODENO
									new ParamField(":SPELLNO","SPELLNO"),//SPELLNO
									new ParamField(":CUSTOMNO","CUSTOMNO"),//CUSTOMNO
									new ParamField(":STROKENO","STROKENO"),//STROKENO
									new ParamField(":CHARGEKIND","CHARGEKIND"),//CHARGEKIND
									new ParamField(":USECONFINE","USECONFINE"),//USECONFINE
									new ParamField(":ALLOWARREARAGE","ALLOWARREARAGE"),//ALLOWARREARAGE
									new ParamField(":ISNOTMEDINSURANCE","ISNOTMEDINSURANCE"),//ISNOTMEDINSURANCE
									new ParamField(":MEDICAREINTERFACENAME", "MEDICAREINTERFACENAME"),
									new ParamField(":CHARGEKINDID","CHARGEKINDID")//CHARGEKINDID
								};

							// Zero rows means no stored record has this CHARGEKINDID. The error
							// ends the loop, so later changed rows are not sent.
							iResult=data.ExecuteNonQuery(rowCurrent,sqlStruct);
							if(iResult==0)
							{
								throw new LogonException("费用类别没有更新成功！");
							}
							break;
					}
				}
			}
			catch(System.Exception err)
			{
                throw new LogonException(err.Message, err);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
				sqlStruct.SqlString="DELETE FROM S_CHARGE_KIND WHERE CHARGEKINDID=:CHARGEKINDID";
				sqlStruct.ParamFields=new ParamField[]
					{
						new ParamField(":CHARGEKINDID","CHARGEKINDID")
					};
                
				int iResult;
				// Deletes every row of the table by CHARGEKINDID, whatever its RowState. An id
				// with no stored record throws and stops the remaining deletes.
				foreach(DataRow rowCurrent in entityData.Tables["S_CHARGE_KIND"].Rows)
				{
					iResult=data.ExecuteNonQuery(rowCurrent,sqlStruct);
					if(iResult==0)
					{
						throw new LogonException("费用类别没有删除成功！");
					}
				}
			}
			catch (System.Exception err)
			{
				throw new LogonException(err.Message,err);
			}
		}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
				string strSql="";
				QueryParameterCollection para;
				ChargeKindData d=new ChargeKindData();
				
				// An unknown id gives an empty ChargeKindData, not null.
				strSql="SELECT * FROM S_CHARGE_KIND WHERE CHARGEKINDID=:CHARGEKINDID";				
				para=new QueryParameterCollection(1);
				para.Add(":CHARGEKINDID",strKeyValue);
				data.ExecuteDataset(strSql,para,d,"S_CHARGE_KIND");
				
				return d;
			}
			catch (System.Exception err)
			{
				throw new LogonException(err.Message,err);
			}
		}

		//增加可变参数的重载方法
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
				string strSql="";
				QueryParameterCollection para;
				ChargeKindData d=new ChargeKindData();
				
				// Only KeyValue[0] is used. An empty list throws, and the catch below wraps that
				// error.
				strSql="SELECT * FROM S_CHARGE_KIND WHERE CHARGEKINDID=:CHARGEKINDID";				
				para=new QueryParameterCollection(1);
				para.Add(":CHARGEKINDID",KeyValue[0]);
				data.ExecuteDataset(strSql,para,d,"S_CHARGE_KIND");
				
				return d;
			}
			catch (System.Exception err)
			{
				throw new LogonException(err.Message,err);
			}
		}
        /// <summary>
        /// 功能：查询所有费用类别
        /// </summary>
        /// <returns></returns>
		public DataSet FindAll()
		{
			try
			{
				// The other filtered lists below use the same CODENO order.
				string strSql="SELECT * FROM S_CHARGE_KIND ORDER BY CODENO";				
				ChargeKindData d=new ChargeKindData();
				data.ExecuteDataset(strSql,d,"S_CHARGE_KIND");
				
				return d;
			}
			catch (System.Exception err)
			{
				throw new LogonException(err.Message,err);
			}
		}

        /// <summary>
        /// 功能：根据范围查询所有费用类别
        /// </summary>
        /// <returns></returns>
        public DataSet FindChargeByUsecnfine()
        {
            try
            {
                // Returns only three columns. The scope is fixed to '门诊' and '全院', unlike
                // FindAllByServiceObject, which takes the scope as a parameter.
                string strSql="SELECT DISTINCT chargekind,CHARGEKINDID,codeno  FROM S_CHARGE_KIND where useconfine = '门诊'or useconfine = '全院' ORDER BY CODENO";//用DISTINCT去掉重复的
                ChargeKindData d = new ChargeKindData();
                data.ExecuteDataset(strSql, d, "S_CHARGE_KIND");

                return d;
            }
            catch (System.Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        /// 功能：查询参加社保的所有费用类别
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllMedicareChargeKind()
        {
            try
            {
                // A NULL ISNOTMEDINSURANCE never passes <>, so those rows are left out along with
                // the '否' ones.
                string strSql = "SELECT * FROM S_CHARGE_KIND WHERE ISNOTMEDINSURANCE <> '否' ORDER BY CODENO";
                ChargeKindData d = new ChargeKindData();
                data.ExecuteDataset(strSql, d, "S_CHARGE_KIND");

                return d;
            }
            catch (System.Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        /// 功能：根据服务对象查询所有费用类别
        /// </summary>
        /// <param name="ServiceObject"></param>
        /// <returns></returns>
        public DataSet FindAllByServiceObject(string ServiceObject )
        {
            try
            {
                ChargeKindData d = new ChargeKindData( );
                QueryParameterCollection para = new QueryParameterCollection(1);
                // Example: ServiceObject '门诊' returns the '门诊' kinds plus the '全院' kinds. A value
                // that matches nothing still returns every '全院' kind.
                string strSql = "SELECT * FROM S_CHARGE_KIND where USECONFINE =:USECONFINE or USECONFINE = '全院' ORDER BY CODENO";
                para.Add(":USECONFINE", ServiceObject);//门诊服务或住院服务
                data.ExecuteDataset(strSql,para,d, "S_CHARGE_KIND");

                return d;
            }
            catch (System.Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

		/// <summary>
		/// 根据费用类别查找是否允许欠费
		/// </summary>
		/// <param name="ChargeKindID"></param>
		/// <returns></returns>
		public decimal FindAllowarrearageByChargeKindID(string ChargeKindID)
		{
			try
			{
				string strSql = "SELECT ALLOWARREARAGE FROM S_CHARGE_KIND WHERE CHARGEKINDID = :CHARGEKINDID";
				QueryParameterCollection para = new QueryParameterCollection(1);
				para.Add(":CHARGEKINDID", ChargeKindID);
				// If the scalar comes back null, Convert.ToDecimal yields 0. A DBNull or
				// non-numeric ALLOWARREARAGE throws, and the catch below wraps that error.
				return Convert.ToDecimal(data.ExecuteScalar(strSql, para));
			}
			catch (System.Exception err)
			{
				throw new LogonException(err.Message, err);
			}
		}

        /// <summary>
        /// 根据传入的费用类别名，返回费用类型ID
        /// </summary>
        /// <param name="CHARGEKIND"></param>
        /// <returns></returns>
        public DataSet HNFindKindIDByKind(string CHARGEKIND)
        {
            try
            {
                string strSql = "select CHARGEKINDID from S_CHARGE_KIND where CHARGEKIND=@CHARGEKIND";
                // Fills only the CHARGEKINDID column, one row per kind with exactly this name. A
                // repeated name gives several rows and an unknown name gives none.
                ChargeKindData d = new ChargeKindData();
                QueryParameterCollection para = new QueryParameterCollection(1);
                para.Add("@CHARGEKIND", CHARGEKIND);
                data.ExecuteDataset(strSql, para, d, "S_CHARGE_KIND");

                return d;
            }
            catch (System.Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 功能：根据服务对象查询所有费用类别
        /// </summary>
        /// <param name="ServiceObject">属服务对象</param>
        /// <returns></returns>
        public System.Collections.Generic.List<string> FindChargeKind(string ServiceObject)
        {
            try
            {
                // Applies the tests of FindAllMedicareChargeKind and FindAllByServiceObject
                // together and returns only the names, in CODENO order.
                string strSql = "SELECT CHARGEKIND FROM S_CHARGE_KIND WHERE ISNOTMEDINSURANCE <> '否' AND (USECONFINE =:USECONFINE OR USECONFINE = '全院') ORDER BY CODENO";
                List<string> lstRetChargeKind = new List<string>( );
                QueryParameterCollection para = new QueryParameterCollection(1);
                para.Add(":USECONFINE", ServiceObject);//门诊服务或住院服务
                // The reader is closed when reading ends, including when reading a row throws.
                using (IDataReader reader = data.ExecuteReader(strSql, para))
                {
                    while (reader.Read())
                    {
                        // A NULL CHARGEKIND reads as DBNull, whose ToString adds an empty string
                        // instead of skipping the row.
                        lstRetChargeKind.Add(reader["CHARGEKIND"].ToString());
                    }
                }

                // No match gives an empty list, never null.
                return lstRetChargeKind;
            }
            catch (System.Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
		#endregion
	}
}
