/*
 * Provides DataSet-based access to I_BALANCE_OTHERMONEYINFO, whose rows are keyed by DIAGNOSEID,
 * ITEMNAME and MEDTYPE. The write methods pair one SQL statement with ParamField mappings from
 * parameter names to column names, then execute that statement once for each row of the DataSet
 * table named I_BALANCE_OTHERMONEYINFO. The lookup methods fill a new DataSet, using that same
 * table name for keyed queries. FindItemMoney joins this table to I_BALANCE_INFO to total item
 * values per item name. Exceptions are caught and rethrown to the caller unchanged in type.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Medicare;
using Sylatro.Data;

namespace EntityDAO.His.Medicare
{
    /// <summary>
    ///   I_BALANCE_OTHERMONEYINFODAO Class 对应表 I_BALANCE_OTHERMONEYINFO 的DataAccess Object
    /// </summary>
    public class I_BALANCE_OTHERMONEYINFODAO : Sylatro.Framework.IEntityDAO
    {
        private IDataAccess data;
	
        /// <summary>
        /// Leaves data null, and every method in this class calls through data.
        /// </summary>
        public I_BALANCE_OTHERMONEYINFODAO()
        {
        }
        public I_BALANCE_OTHERMONEYINFODAO(IDataAccess data)
        {
           this.data = data;
        }
        #region IEntityDAO 成员
        /// <summary>
        /// Each ParamField links an SQL parameter to the DataRow column of the same name, so every
        /// row supplies its own values. The DataSet must contain a table with exactly this name. An
        /// empty table executes nothing.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct struSql = new SqlStruct();
                struSql.SqlString = "INSERT INTO I_BALANCE_OTHERMONEYINFO(DIAGNOSEID, ITEMNAME, ITEMVALUE, MEDTYPE,INVOICEID ) values ( @DIAGNOSEID, @ITEMNAME, @ITEMVALUE, @MEDTYPE, @INVOICEID)";
			    struSql.ParamFields = new ParamField[]{
					new ParamField("@DIAGNOSEID","DIAGNOSEID"),
					new ParamField("@ITEMNAME","ITEMNAME"),
					new ParamField("@ITEMVALUE","ITEMVALUE"),
					new ParamField("@MEDTYPE","MEDTYPE"),
					new ParamField("@INVOICEID","INVOICEID")
					
			    };

                foreach (System.Data.DataRow dr in entityData.Tables["I_BALANCE_OTHERMONEYINFO"].Rows)
                {
                    this.data.ExecuteNonQuery(dr, struSql);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The WHERE clause uses the same three key parameters that the SET list assigns. A row can
        /// therefore only change ITEMVALUE and INVOICEID; the key columns are rewritten with their
        /// own values.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct struSql = new SqlStruct();
                struSql.SqlString = "UPDATE I_BALANCE_OTHERMONEYINFO" + 
				                      " SET" +
                                        " DIAGNOSEID=@DIAGNOSEID," +
                                        "ITEMNAME=@ITEMNAME," +
                                        "ITEMVALUE=@ITEMVALUE," +
                                        "MEDTYPE=@MEDTYPE,"+
                                        "INVOICEID=@INVOICEID"+
                                        " where  DIAGNOSEID=@DIAGNOSEID and ITEMNAME=@ITEMNAME and MEDTYPE=@MEDTYPE "
				                      ;
				struSql.ParamFields = new ParamField[]{
						
														new ParamField("@DIAGNOSEID","DIAGNOSEID"),
														new ParamField("@ITEMNAME","ITEMNAME"),
														new ParamField("@ITEMVALUE","ITEMVALUE"),
                                                        new ParamField("@MEDTYPE","MEDTYPE"),
                                                        new ParamField("@INVOICEID","INVOICEID")
						
				                      };



                foreach (System.Data.DataRow dr in entityData.Tables["I_BALANCE_OTHERMONEYINFO"].Rows)
                {
                    this.data.ExecuteNonQuery(dr, struSql);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Deletes the one row per DataRow that matches all three key columns. ITEMVALUE and
        /// INVOICEID are not consulted.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct struSql = new SqlStruct();
                struSql.SqlString = "DELETE FROM I_BALANCE_OTHERMONEYINFO  where DIAGNOSEID=@DIAGNOSEID and ITEMNAME=@ITEMNAME and MEDTYPE=@MEDTYPE  ";
                struSql.ParamFields = new ParamField[] {
				              new ParamField("@DIAGNOSEID", "DIAGNOSEID"),
				              new ParamField("@ITEMNAME", "ITEMNAME"),
				              new ParamField("@MEDTYPE", "MEDTYPE")
			              };



                foreach (System.Data.DataRow dr in entityData.Tables["I_BALANCE_OTHERMONEYINFO"].Rows)
                {
                    this.data.ExecuteNonQuery(dr, struSql);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// 删除当前登记流水中某种费用类型的所有费用
        /// </summary>
        public void DeleteOtherInfo(string diagnoseId, string medtype)
        {
            try
            {
                string struCommand = string.Empty;
                struCommand = "DELETE FROM I_BALANCE_OTHERMONEYINFO " +
                                            " where " +
                                           "DIAGNOSEID=@DIAGNOSEID and MEDTYPE=@MEDTYPE";
                QueryParameterCollection param = new QueryParameterCollection(2);
                param.Add("@DIAGNOSEID", diagnoseId);
                param.Add("@MEDTYPE", medtype);
                data.ExecuteNonQuery(struCommand, param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }




        /// <summary>
        /// KeyValue must hold DIAGNOSEID, ITEMNAME and MEDTYPE at indexes 0, 1 and 2, in that
        /// order. Fewer than three entries throws before any query runs. The result table is named
        /// I_BALANCE_OTHERMONEYINFO and is empty when nothing matches.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                string struCommand = "";
                System.Data.DataSet selectData = new System.Data.DataSet();
                struCommand = "SELECT DIAGNOSEID,ITEMNAME,ITEMVALUE,MEDTYPE,INVOICEID "+
                                "from I_BALANCE_OTHERMONEYINFO " +
                                "WHERE DIAGNOSEID=@DIAGNOSEID and ITEMNAME=@ITEMNAME and MEDTYPE=@MEDTYPE"; 
                QueryParameterCollection param = new QueryParameterCollection(3);
                param.Add("@DIAGNOSEID", KeyValue[0]);
                param.Add("@ITEMNAME", KeyValue[1]);
                param.Add("@MEDTYPE", KeyValue[2]);
                data.ExecuteDataset(struCommand, param, selectData, "I_BALANCE_OTHERMONEYINFO");
                return selectData;

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Same query as the ArrayList overload, but it accepts any IList passed as object. The
        /// cast throws if the argument is not an IList.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                string struCommand = "SELECT DIAGNOSEID,ITEMNAME,ITEMVALUE,MEDTYPE,INVOICEID " +
									 "FROM I_BALANCE_OTHERMONEYINFO " +
									 " WHERE " +
                                    " DIAGNOSEID=@DIAGNOSEID and ITEMNAME=@ITEMNAME and MEDTYPE=@MEDTYPE";
 

				IList keys = (IList)strKeyValue;
				QueryParameterCollection param = new QueryParameterCollection(3);
				param.Add("@DIAGNOSEID", keys[0]);
				param.Add("@ITEMNAME", keys[1]);
                param.Add("@MEDTYPE", keys[2]);
                System.Data.DataSet selectData = new System.Data.DataSet();
				data.ExecuteDataset(struCommand, param, selectData, "I_BALANCE_OTHERMONEYINFO");
				return selectData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Loads the whole table into a DataSet table named I_BALANCE_OTHERMONEYINFO.
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                string struCommand = "";
                System.Data.DataSet selectData = new System.Data.DataSet();

                struCommand = "SELECT DIAGNOSEID,ITEMNAME,ITEMVALUE,MEDTYPE,INVOICEID"+
                                " from I_BALANCE_OTHERMONEYINFO";

                data.ExecuteDataset(struCommand, selectData, "I_BALANCE_OTHERMONEYINFO");
                return selectData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Despite the shared key layout, index 1 here is read as INVOICEID rather than ITEMNAME.
        /// So this returns every item of one invoice for the given diagnose id and medtype, not a
        /// single row.
        /// </summary>
        public DataSet FindAllByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                string sqlString = "";
               QueryParameterCollection param;
                System.Data.DataSet selectData = new System.Data.DataSet();
                sqlString = "SELECT DIAGNOSEID,ITEMNAME,ITEMVALUE,MEDTYPE,INVOICEID " +
                                "from I_BALANCE_OTHERMONEYINFO " +
                                "WHERE DIAGNOSEID=@DIAGNOSEID and INVOICEID=@INVOICEID and MEDTYPE=@MEDTYPE";
                param = new QueryParameterCollection(3);
                param.Add("@DIAGNOSEID", KeyValue[0]);
                param.Add("@INVOICEID", KeyValue[1]);
                param.Add("@MEDTYPE", KeyValue[2]);
                data.ExecuteDataset(sqlString, param, selectData, "I_BALANCE_OTHERMONEYINFO");
                return selectData;

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }





        /// <summary>
        /// Expects the same three-item IList as FindByPrimaryKey(object): DIAGNOSEID, ITEMNAME,
        /// MEDTYPE.
        /// </summary>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            try
            {
                string struCommand = "Delete FROM I_BALANCE_OTHERMONEYINFO " +
									 " WHERE " +
                                    " DIAGNOSEID=@DIAGNOSEID and ITEMNAME=@ITEMNAME and MEDTYPE=@MEDTYPE";
				IList keys = (IList)strKeyValue;
				QueryParameterCollection param = new QueryParameterCollection(3);
				param.Add("@DIAGNOSEID", keys[0]);
				param.Add("@ITEMNAME", keys[1]);
                param.Add("@MEDTYPE", keys[2]);


				data.ExecuteNonQuery(struCommand, param);



            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查询分类型费用小计
        /// </summary>
        /// <param name="operatorID">操作员</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">中止时间</param>
        /// <param name="medtype">1门诊 2 住院</param>
        /// <returns></returns>
        public DataSet FindItemMoney(string operatorID, DateTime startTime, DateTime endTime, int medtype, int flag, string balanceSign)
        {
            try
            {
                string sqlString = "";
                System.Data.DataSet dataSet = new System.Data.DataSet();
                sqlString = " SELECT ITEMNAME,SUM(ITEMVALUE) AS ITEMVALUE "
                          + " FROM I_BALANCE_INFO,I_BALANCE_OTHERMONEYINFO "
                          + " WHERE I_BALANCE_INFO.OPERATORID = @OPERATORID " 
                          + " AND I_BALANCE_INFO.OPERATEDATE > @STARTTIME" 
                          + " AND I_BALANCE_INFO.OPERATEDATE <= @ENDTIME "
                          + " AND I_BALANCE_OTHERMONEYINFO.MEDTYPE = @MEDTYPE "
                          + " AND I_BALANCE_INFO.REGISTFLOWNO = I_BALANCE_OTHERMONEYINFO.DIAGNOSEID "
                          + " AND I_BALANCE_INFO.FLAG=@FLAG "
                          +" AND I_BALANCE_INFO.BALANCESIGN=@BALANCESIGN "
                          + " GROUP BY ITEMNAME ";

                QueryParameterCollection param = new QueryParameterCollection(6);
                param.Add("@OPERATORID", operatorID); ;
                param.Add("@STARTTIME", startTime);
                param.Add("@ENDTIME", endTime); 
                param.Add("@MEDTYPE", medtype);
                param.Add("@FLAG", flag);
                param.Add("@BALANCESIGN",balanceSign);
                data.ExecuteDataset(sqlString, param, dataSet);
                return dataSet;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查询所有的项目名称
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllItemName()
        {
            try
            {
                string sqlString = "";
                System.Data.DataSet dataSet = new System.Data.DataSet();
                // DISTINCT returns each item name once, however many rows or diagnose ids use it.
                sqlString = " SELECT DISTINCT ITEMNAME"
                          + " FROM I_BALANCE_OTHERMONEYINFO"
                          + " ";
                data.ExecuteDataset(sqlString, dataSet);
                return dataSet;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        #endregion
    }
}
