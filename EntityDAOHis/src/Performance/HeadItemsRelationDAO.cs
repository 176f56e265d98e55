/*
 * Writes and reads rows of PER_HEADITEMRELATIONS, each of which links a form (FORMSID) and a head
 * (HEADID) to an item (ITEMID) with an AMOUNT, through an injected IDataAccess; updateEntity and
 * FindByPrimaryKey work on PER_EXPRESSIONS instead. insertEntity walks the relation rows and, by
 * RowState, inserts Added rows and deletes Deleted ones. deleteEntity and DeleteRow remove
 * relations matched on FORMSID, HEADID and ITEMID. FindByHeadInfo joins relations to form, head
 * and summary tables to list a head's items with unit and price. Failures inside each try block
 * are rethrown as LogonException wrapping the original exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Performance
{
    /// <summary>
    /// HeadItemsRelationDAO 的摘要说明
    /// </summary>
    public class HeadItemsRelationDAO : IEntityDAO
    {
        /// <summary>
        /// Only the constructor taking IDataAccess sets this field; with the parameterless
        /// constructor it stays null, so every query call fails with a null reference.
        /// </summary>
        IDataAccess data;

        public HeadItemsRelationDAO()
        {
        }

        public HeadItemsRelationDAO(IDataAccess data)
        {
            this.data = data;
        }
        #region  实现 IEntityDAO 接口
        /// <summary>
        /// 保存新增数据
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            //1, 保存数据
            try
            {
                // The DELETE below reuses this four-field list, and its WHERE clause uses FORMSID,
                // HEADID and ITEMID from it.
                var sqlStructIn = new SqlStruct();
                sqlStructIn.SqlString = "INSERT INTO PER_HEADITEMRELATIONS(FORMSID,HEADID,ITEMID,AMOUNT) VALUES(@FORMSID,@HEADID,@ITEMID,@AMOUNT) ";
                ParamField[] spc2 ={  new ParamField("@FORMSID", "FORMSID"),
                                        new ParamField("@HEADID", "HEADID"),
                                        new ParamField("@ITEMID", "ITEMID"),
                                        new ParamField("@AMOUNT", "AMOUNT")
                                        };
                sqlStructIn.ParamFields = spc2;
                SqlStruct sqlStructDelete = new SqlStruct();
                sqlStructDelete.SqlString = "DELETE FROM PER_HEADITEMRELATIONS WHERE FORMSID=@FORMSID AND HEADID=@HEADID AND HEADID=@HEADID AND ITEMID=@ITEMID; ";
                sqlStructDelete.ParamFields = spc2;

                foreach (DataRow dr in entityData.Tables["PER_HEADITEMRELATIONS"].Rows)
                {
                    // Added rows are inserted, Deleted rows are deleted, and Unchanged or Modified
                    // rows are skipped; the counts returned are not checked, so a statement that
                    // matches no row raises no error.
                    if (dr.RowState == DataRowState.Added)
                    {
                        data.ExecuteNonQuery(dr, sqlStructIn);
                    }
                    if (dr.RowState == DataRowState.Deleted)
                    {
                        data.ExecuteNonQuery(dr, sqlStructDelete);
                    }
                }

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 保存修改数据
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            //1, 保存数据
            try
            {
                SqlStruct sqlStructUp = new SqlStruct();
                sqlStructUp.SqlString = "UPDATE PER_EXPRESSIONS SET EXPNAME=@EXPNAME,EXPDETAIL=@EXPDETAIL,CUSTOMNO=@CUSTOMNO,SPELLNO=@SPELLNO,STROKENO=@STROKENO,EXPCLASS=@EXPCLASS,CODENO=@CODENO,COMMENTARY=@COMMENTARY WHERE EXPID=@EXPID AND SERIALNO=@SERIALNO ";
                // Two parameters take columns with other names: @SPELLNO reads the row's PYCODE
                // and @STROKENO reads its WBCODE, so rows must carry those columns; every other
                // parameter matches its own column name.
                ParamField[] spc1 ={  new ParamField("@EXPNAME", "EXPNAME"),
                                        new ParamField("@EXPDETAIL", "EXPDETAIL"),
                                        new ParamField("@CUSTOMNO", "CUSTOMNO"),
                                        new ParamField("@SPELLNO", "PYCODE"),
                                        new ParamField("@STROKENO", "WBCODE"),
                                        new ParamField("@EXPCLASS", "EXPCLASS"),
                                        new ParamField("@CODENO", "CODENO"),
                                        new ParamField("@COMMENTARY", "COMMENTARY"),
                                        new ParamField("@EXPID", "EXPID"),
                                        new ParamField("@SERIALNO", "SERIALNO")
                                        };
                sqlStructUp.ParamFields = spc1;

                // Every PER_EXPRESSIONS row is updated, keyed on EXPID plus SERIALNO, whatever its
                // RowState, and the returned counts are ignored.
                foreach (DataRow dr in entityData.Tables["PER_EXPRESSIONS"].Rows)
                {
                    data.ExecuteNonQuery(dr, sqlStructUp);
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 保存删除数据
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            //1, 保存数据
            try
            {
                SqlStruct sqlStructDel = new SqlStruct();
                sqlStructDel.SqlString = "DELETE FROM PER_HEADITEMRELATIONS WHERE FORMSID=@FORMSID AND HEADID=@HEADID AND HEADID=@HEADID AND ITEMID=@ITEMID; ";
                ParamField[] spc2 ={  new ParamField("@FORMSID", "FORMSID"),
                                        new ParamField("@HEADID", "HEADID"),
                                        new ParamField("@ITEMID", "ITEMID")
                                        };
                sqlStructDel.ParamFields = spc2;

                // Every row is deleted whatever its RowState; counts are ignored, so a row with no
                // match in the table passes unnoticed.
                foreach (DataRow dr in entityData.Tables["PER_HEADITEMRELATIONS"].Rows)
                {
                    data.ExecuteNonQuery(dr, sqlStructDel);
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据键值查找记录
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection patas;
                EntityData.His.Performance.BonusAllotPlansData ds = new EntityData.His.Performance.BonusAllotPlansData();

                strSql = "SELECT * FROM PER_EXPRESSIONS WHERE EXPID=@EXPID AND SERIALNO=@SERIALNO ";
                patas = new QueryParameterCollection(2);
                // The single key value is bound to both @EXPID and @SERIALNO, so a row is returned
                // only when both columns equal that one value, for example 5 finds EXPID 5 with
                // SERIALNO 5.
                patas.Add("@EXPID", strKeyValue);
                patas.Add("@SERIALNO", strKeyValue);
                data.ExecuteDataset(strSql, patas, ds, "PER_EXPRESSIONS");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 自定义方法
        /// <summary>
        /// 根据Head查询出其下所有项目
        /// </summary>
        /// <param name="FormsID"></param>
        /// <param name="HeadID"></param>
        public DataSet FindByHeadInfo(int FormsID, int HeadID)
        {
            // The joins keep a relation only when its form title, its head and its summary item
            // all exist and the head belongs to the same form, so a relation that lacks any of
            // these is dropped from the result.
            string strSql = "SELECT PER_HEADITEMRELATIONS.AMOUNT,PER_HEADITEMRELATIONS.FORMSID,PER_HEADITEMRELATIONS.HEADID,PER_HEADITEMRELATIONS.ITEMID,PER_FORMS_TITLE.FORMSNAME,PER_FORMS_HEAD.HEADNAME,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.CODENO,D_SUMMARY_INFO.UNIT,D_SUMMARY_INFO.UNITPRICE,D_SUMMARY_INFO.SUMMARY FROM PER_HEADITEMRELATIONS,PER_FORMS_TITLE,PER_FORMS_HEAD,D_SUMMARY_INFO WHERE PER_HEADITEMRELATIONS.FORMSID=@FORMSID AND PER_HEADITEMRELATIONS.HEADID=@HEADID AND PER_HEADITEMRELATIONS.FORMSID=PER_FORMS_TITLE.FORMSID AND PER_HEADITEMRELATIONS.HEADID=PER_FORMS_HEAD.HEADID AND PER_HEADITEMRELATIONS.ITEMID=D_SUMMARY_INFO.ITEMID AND PER_FORMS_TITLE.FORMSID=PER_FORMS_HEAD.FORMSID; ";
            QueryParameterCollection parameters = new QueryParameterCollection(2);
            parameters.Add("@FORMSID", FormsID);
            parameters.Add("@HEADID", HeadID);
            EntityData.His.Performance.HeadItemRelationsData ds = new EntityData.His.Performance.HeadItemRelationsData();

            // Only the query runs inside the try; the SQL text and parameters are built before it,
            // outside the LogonException wrapping.
            try
            {
                data.ExecuteDataset(strSql, parameters, ds, "PER_HEADITEMRELATIONS");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 删除关联项
        /// </summary>
        /// <param name="FormsID"></param>
        /// <param name="HeadID"></param>
        /// <param name="ItemID"></param>
        public void DeleteRow(int FormsID, int HeadID, string ItemID)
        {
            // Removes one relation directly by its three key values without going through a
            // DataSet; no count is returned or checked, so a call that matches no row does
            // nothing.
            string strSql = "DELETE FROM PER_HEADITEMRELATIONS WHERE FORMSID=@FORMSID AND HEADID=@HEADID AND HEADID=@HEADID AND ITEMID=@ITEMID; ";
            QueryParameterCollection parameters = new QueryParameterCollection(3);
            parameters.Add("@FORMSID", FormsID);
            parameters.Add("@HEADID", HeadID);
            parameters.Add("@ITEMID", ItemID);
            try
            {
                data.ExecuteNonQuery(strSql, parameters);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
    }
}
