/*
 * Reads and writes the T_CODEX_COST table, which links a charge item (LEECHDOMNO) and a rebate
 * type (REBATEID) to a medicare or check type, through the injected IDataAccess held in the data
 * field. The write methods take a DataSet and bind each row to SQL through ParamField pairs that
 * map a @parameter to a column of that row. updateEntity chooses INSERT, DELETE or UPDATE from
 * each pending row's RowState. The finders build SQL text with named parameters and fill either a
 * Codex_CostData or a plain DataSet. Every data method wraps any exception in a LogonException
 * that carries the original message and the inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;
using System.Collections;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// 费用项目与个人类型关系对应表(T_CODEX_COST),数据访问层,对基本表(T_CODEX_COST)进行数据库访问操作
    /// </summary>
    public class Codex_CostDAO:IEntityDAO 
    {
        /// <summary>
        /// Every method runs its SQL through this field. Only the one-argument constructor sets it,
        /// so after the parameterless constructor any call dereferences null, and the caller gets a
        /// LogonException.
        /// </summary>
        private IDataAccess data;

        #region 建构函数
        public Codex_CostDAO()
        {
	    }
	    public Codex_CostDAO(IDataAccess data)
	    {
            this.data = data;
	    }
        #endregion

        #region 接口方法
        /// <summary>
        /// Inserts every row of the T_CODEX_COST table whatever its RowState, so Unchanged rows are
        /// inserted too. One SqlStruct is reused for all rows, and affected-row counts are not
        /// checked here, unlike updateEntity.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "INSERT INTO T_CODEX_COST (ISSTOP,LEECHDOMNO,MEDICARETYPEID,REBATEID,SUMMERY,TYPEMARK) values (@ISSTOP,@LEECHDOMNO,@MEDICARETYPEID,@REBATEID,@SUMMERY,@TYPEMARK)";
				sqlStruct.ParamFields = new ParamField[]
				{
					new ParamField("@ISSTOP","ISSTOP"),
					new ParamField("@LEECHDOMNO","LEECHDOMNO"),
					new ParamField("@MEDICARETYPEID","MEDICARETYPEID"),
					new ParamField("@REBATEID","REBATEID"),
					new ParamField("@SUMMERY","SUMMERY"),
					new ParamField("@TYPEMARK","TYPEMARK")
			    };
                foreach (DataRow datarow in entityData.Tables["T_CODEX_COST"].Rows)
                {
                   data.ExecuteNonQuery(datarow, sqlStruct);
                }
            }
            catch (Exception e)
            {
                // Rows sent before a failing one are already executed. The loop stops at the
                // failure, and the caller sees only a LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                // With nothing pending, GetChanges returns null, so the method returns without
                // touching the database.
                if (entityData.GetChanges() == null)
                    return;
                SqlStruct sqlStruct = new SqlStruct();
                // GetChanges builds a copy that holds only Added, Deleted and Modified rows, and
                // the loop works on that copy. The caller's DataSet keeps its row states, because
                // nothing here accepts them.
                foreach (DataRow datarow in entityData.GetChanges().Tables["T_CODEX_COST"].Rows)
                {
                  // The shared SqlStruct is reused, so each case must set both SqlString and
                  // ParamFields before executing. Row states outside these three cases run no
                  // statement.
                  switch(datarow.RowState)
                  {
					case DataRowState.Added:
                      sqlStruct.SqlString = "INSERT INTO T_CODEX_COST (ISSTOP,LEECHDOMNO,MEDICARETYPEID,REBATEID,SUMMERY,TYPEMARK) values (@ISSTOP,@LEECHDOMNO,@MEDICARETYPEID,@REBATEID,@SUMMERY,@TYPEMARK)";
					  sqlStruct.ParamFields = new ParamField[]
					  {
						new ParamField("@ISSTOP","ISSTOP"),
						new ParamField("@LEECHDOMNO","LEECHDOMNO"),
						new ParamField("@MEDICARETYPEID","MEDICARETYPEID"),
						new ParamField("@REBATEID","REBATEID"),
						new ParamField("@SUMMERY","SUMMERY"),
            			new ParamField("@TYPEMARK","TYPEMARK")
			          };
                      int intAdd = data.ExecuteNonQuery(datarow, sqlStruct);
                      // A zero count throws here. This LogonException is caught below and wrapped
                      // again with the same message, and the loop stops, leaving earlier rows
                      // already applied.
                      if (intAdd == 0)
                      {
                          throw new Sylatro.ExceptionManagement.LogonException("记录没有新增成功！");
                      }
					  break;
					case DataRowState.Deleted:
						sqlStruct.SqlString = "DELETE FROM T_CODEX_COST WHERE LEECHDOMNO=@LEECHDOMNO AND REBATEID=@REBATEID";
						sqlStruct.ParamFields = new ParamField[]
						{
							new ParamField("@LEECHDOMNO","LEECHDOMNO"),
							new ParamField("@REBATEID","REBATEID")
			            };
						// A Deleted row's current values can't be read. RejectChanges returns this
						// copied row to Unchanged with its original LEECHDOMNO and REBATEID, so
						// the key parameters can bind, and the caller's row is not affected.
						datarow.RejectChanges();
                        int intDel = data.ExecuteNonQuery(datarow, sqlStruct);
                      if (intDel == 0)
                      {
                          throw new Sylatro.ExceptionManagement.LogonException("记录没有删除成功！");
                      }
                      break;
					case DataRowState.Modified:
						// Only ISSTOP, MEDICARETYPEID and SUMMERY are written, and TYPEMARK keeps
						// its stored value. The two key columns select the row, and zero matches
						// raises 更新失败.
						sqlStruct.SqlString = "UPDATE T_CODEX_COST SET ISSTOP=@ISSTOP,MEDICARETYPEID=@MEDICARETYPEID,SUMMERY=@SUMMERY WHERE LEECHDOMNO=@LEECHDOMNO AND REBATEID=@REBATEID";
						sqlStruct.ParamFields = new ParamField[]
						{
							new ParamField("@ISSTOP","ISSTOP"),
							new ParamField("@MEDICARETYPEID","MEDICARETYPEID"),
							new ParamField("@SUMMERY","SUMMERY"),
							new ParamField("@LEECHDOMNO","LEECHDOMNO"),
							new ParamField("@REBATEID","REBATEID")
			           };
                        int intUp = data.ExecuteNonQuery(datarow, sqlStruct);
                        if (intUp == 0)
                            throw new Sylatro.ExceptionManagement.LogonException("更新失败！");
                      break;
				  }
                }
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

	    /// <summary>
	    /// Acts only on Deleted rows and builds a fresh SqlStruct for each one. There is no null
	    /// check, so a DataSet with no pending changes makes GetChanges return null, which ends in
	    /// a LogonException. Delete counts are not checked.
	    /// </summary>
	    public void deleteEntity(DataSet entityData)
        {
            try
            {
				SqlStruct sqlStruct;
				foreach (DataRow datarow in entityData.GetChanges().Tables["T_CODEX_COST"].Rows)
                {
                    if (datarow.RowState == DataRowState.Deleted)
                    {
						sqlStruct = new SqlStruct();
						sqlStruct.SqlString = "DELETE FROM T_CODEX_COST WHERE LEECHDOMNO=@LEECHDOMNO AND REBATEID=@REBATEID";
						sqlStruct.ParamFields = new ParamField[]
						{
							new ParamField("@LEECHDOMNO","LEECHDOMNO"),
							new ParamField("@REBATEID","REBATEID")
			            };
						datarow.RejectChanges();
						data.ExecuteNonQuery(datarow, sqlStruct);
					}
                }
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

	    //根据主键删除实体(通过传值获取)
	    public void deleteRow(string LEECHDOMNO,string REBATEID)
        {
            try
            {
            string strSql="";
			QueryParameterCollection sqlParams = new QueryParameterCollection(1);
            // Both arguments form the composite key. Whatever ExecuteNonQuery reports is not
            // examined, so a pair that matches no row raises no error here.
            strSql="DELETE FROM T_CODEX_COST WHERE LEECHDOMNO=@LEECHDOMNO AND REBATEID=@REBATEID";
            sqlParams.Add("@LEECHDOMNO", LEECHDOMNO);
			sqlParams.Add("@REBATEID", REBATEID);
			data.ExecuteNonQuery(strSql, sqlParams);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

	    public DataSet FindByPrimaryKey(object strKeyValue)//根据主键查找
        {
            try
            {
				SqlStruct sqlStruct = new SqlStruct();
			    string strSql="";
				QueryParameterCollection sqlParams;
				Codex_CostData entityData=new Codex_CostData();
				strSql="SELECT T_CODEX_COST.ISSTOP,T_CODEX_COST.LEECHDOMNO,T_CODEX_COST.MEDICARETYPEID,T_CODEX_COST.REBATEID,T_CODEX_COST.SUMMERY,T_CODEX_COST.TYPEMARK"; //共6列
				strSql=strSql+" from T_CODEX_COST";
				strSql=strSql+" WHERE LEECHDOMNO=@LEECHDOMNO AND REBATEID=@REBATEID";
				sqlParams=new QueryParameterCollection(2);
				// The one value is bound to both key parameters. With strKeyValue "A1", only a row
				// whose LEECHDOMNO and REBATEID are both "A1" comes back, filled into the
				// T_CODEX_COST table of a Codex_CostData.
				sqlParams.Add("@LEECHDOMNO",strKeyValue);
				sqlParams.Add("@REBATEID",strKeyValue);
				data.ExecuteDataset(strSql, sqlParams, (DataSet)entityData, "T_CODEX_COST");
				return entityData;
			}
            catch(Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
	    public DataSet FindByPrimaryKey(ArrayList KeyValue)//根据主键查找多个值时进行查找
        {
            try
            {
				SqlStruct sqlStruct = new SqlStruct();
			    string strSql="";
				QueryParameterCollection sqlParams;
				Codex_CostData entityData=new Codex_CostData();
				strSql="SELECT T_CODEX_COST.ISSTOP,T_CODEX_COST.LEECHDOMNO,T_CODEX_COST.MEDICARETYPEID,T_CODEX_COST.REBATEID,T_CODEX_COST.SUMMERY,T_CODEX_COST.TYPEMARK"; //共6列
				strSql=strSql+" from T_CODEX_COST";
				strSql=strSql+" WHERE LEECHDOMNO=@LEECHDOMNO AND REBATEID=@REBATEID";
				sqlParams=new QueryParameterCollection(2);
				// Expects KeyValue[0] as LEECHDOMNO and KeyValue[1] as REBATEID, for example
				// {"A1","3"}. A list with fewer than two elements throws
				// ArgumentOutOfRangeException, which surfaces as a LogonException.
				sqlParams.Add("@LEECHDOMNO",KeyValue[0]);
				sqlParams.Add("@REBATEID",KeyValue[1]);
				data.ExecuteDataset(strSql, sqlParams, (DataSet)entityData, "T_CODEX_COST");
				return entityData;
			}
            catch(Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        public DataSet FindChargeItemCost()
        {
            try
            {
                string strSql = "";
                Codex_CostData entityData = new Codex_CostData();
                // Returns only rows with TYPEMARK=1, each widened with item name, spell code and
                // summary from D_SUMMARY_INFO, plus REBATENAME and CHECKTYPE. LEFT JOINs keep a
                // row even when a lookup has no match, leaving those columns null. A lookup key
                // matched by several rows repeats the row.
                strSql = "SELECT TCC.*,DSI.CHARGEITEM,DSI.SPELLNO,DSI.SUMMARY,TR.REBATENAME,TCT.CHECKTYPE ";
                strSql += "FROM T_CODEX_COST TCC ";
                strSql += "LEFT JOIN D_SUMMARY_INFO DSI ";
                strSql += "ON DSI.ITEMID=TCC.LEECHDOMNO ";
                strSql += "LEFT JOIN T_REBATETYPE TR ";
                strSql += "ON TR.REBATEID=TCC.REBATEID ";
                strSql += "LEFT JOIN T_CHECK_TYPE TCT ";
                strSql += "ON TCT.CHECKID=TCC.MEDICARETYPEID ";
                strSql += "WHERE TCC.TYPEMARK=1 ";

                // The joined columns land in the Codex_CostData under the T_CODEX_COST table name.
                data.ExecuteDataset(strSql, (DataSet)entityData, "T_CODEX_COST");
                return entityData;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 返回住院医保项目信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindChargeItem()
        {
            try
            {
                string strSql = "";
                Codex_CostData entityData = new Codex_CostData();

                strSql = "SELECT DSI.*,TCT.CHECKTYPE,TCT.CHECKID FROM D_SUMMARY_INFO DSI ";
                strSql += "LEFT JOIN T_CHECK_TYPE TCT ON DSI.ESPECIALCHECK=TCT.CHECKID ";
                // Excludes the four ITEMID values '01' to '04' and any item whose STOPFLAG is not
                // 0. The left join adds CHECKTYPE and CHECKID from the item's ESPECIALCHECK, and
                // these are null when unmatched.
                strSql += "WHERE (DSI.ITEMID <> '01' ";
                strSql += "AND DSI.ITEMID <> '02' ";
                strSql += "AND DSI.ITEMID <> '03' ";
                strSql += "AND DSI.ITEMID <> '04') ";
                strSql += "AND DSI.STOPFLAG=0 ";

                // The result goes into a Codex_CostData but under the D_SUMMARY_INFO table name,
                // so callers must read that table, not T_CODEX_COST.
                data.ExecuteDataset(strSql, (DataSet)entityData, "D_SUMMARY_INFO");
                return entityData;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 得到住院收费项目和自付病人自己的个人类型
        /// </summary>
        /// <param name="inhosID"></param>
        /// <param name="itemID"></param>
        /// <returns></returns>
        public DataSet FindCheckTypeOfItem_Inhos(string inhosID, string itemID)
        {
            try
            {
                string strSql = "";
                DataSet ds = new DataSet();
                // Both branches follow the inpatient record's FEETYPEID to
                // T_REBATETYPE.CHARGKINDID, then that REBATEID to the T_CODEX_COST row for the
                // item. The first branch looks up MEDICARETYPEID in T_MEDICARE_CLASS, and the
                // second looks it up in T_CHECK_TYPE.
                strSql = " SELECT ";
                strSql += "TCC.LEECHDOMNO,";
                strSql += "TCT.MEDICARECLASS AS CHECKTYPE ";
                strSql += " FROM H_INHOS_RECORD HIR,";
                strSql += "T_REBATETYPE TRT,";
                strSql += "T_CODEX_COST TCC,";
                strSql += "T_MEDICARE_CLASS TCT ";
                strSql += " WHERE HIR.FEETYPEID=TRT.CHARGKINDID ";
                strSql += " AND TRT.REBATEID=TCC.REBATEID ";
                strSql += " AND TCC.MEDICARETYPEID=TCT.MEDICAREID ";
                strSql += " AND HIR.INHOSID=@INHOSID ";
                strSql += " AND TCC.LEECHDOMNO=@ITEMID ";
                // UNION ALL keeps duplicates, so an ID found in both lookup tables yields two
                // rows. The result columns take the first branch's names, LEECHDOMNO and
                // CHECKTYPE.
                strSql += " UNION ALL ";
                strSql += " SELECT ";
                strSql += "TCC.LEECHDOMNO,";
                strSql += "TCT.CHECKTYPE ";
                strSql += " FROM H_INHOS_RECORD HIR,";
                strSql += "T_REBATETYPE TRT,";
                strSql += "T_CODEX_COST TCC,";
                strSql += "T_CHECK_TYPE TCT ";
                strSql += " WHERE HIR.FEETYPEID=TRT.CHARGKINDID ";
                strSql += " AND TRT.REBATEID=TCC.REBATEID ";
                strSql += " AND TCC.MEDICARETYPEID=TCT.CHECKID ";
                strSql += " AND HIR.INHOSID=@INHOSID ";
                strSql += " AND TCC.LEECHDOMNO=@ITEMID ";

                // @INHOSID and @ITEMID each appear in both branches but are added only once.
                QueryParameterCollection Params = new QueryParameterCollection(2);
                Params.Add("@INHOSID", inhosID);
                Params.Add("@ITEMID", itemID);

                // Fills a plain DataSet rather than a Codex_CostData, and passes no table name.
                data.ExecuteDataset(strSql, Params, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        #endregion
    }
}
