/*
 * Reads, as DataTables, medical-material stock rows and the suppliers, offices and goods whose
 * rows in MM_GOODSSTATE, joined by barcode, are in the '可结款' or '已汇总' state. Each method runs one
 * fixed SQL query through the injected IDataAccess and returns the first table of the result. Each
 * method rethrows any failure as a LogonException that keeps the original as its inner exception.
 * The methods share only the accessor and need no call order. The supplier and office lists give
 * the ids that the matching per-supplier and per-office goods queries take.
 */
using System;
using System.Linq;
using Sylatro.Data;
using System.Data;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.MedicalMaterialFull
{
  public  class MMMonthCheckOutDAO
  {

        #region 成员

        /// <summary>
        /// The accessor that every query runs through. Only the constructor that takes an
        /// IDataAccess assigns it.
        /// </summary>
        private IDataAccess data;

        public MMMonthCheckOutDAO() { }

        public MMMonthCheckOutDAO(IDataAccess data)
        {
            this.data = data;
        }


        #endregion

        #region  读取账本信息

        /// <summary>
        /// Builds the ledger list. Every join is inner, so a storeroom in-list row appears only
        /// when it has codex detail, a storage count with its office, a codex entry, goods tender
        /// info and a goods-state row; a missing link drops the row.
        /// </summary>
        public DataTable GetGoodsInfo()
      {    
            try
            {
                // Keeps rows whose detail is not stopped and whose storage row is not banned from
                // sale (a NULL BANSELL counts as allowed), with codex class '医材' and ISACCOUNT
                // '是'. The leading 'True' is a constant string column named Checked on every row.
                string sqltext = @"select 
'True' Checked,h.GOODSSTATEID, a.PLCODE, a.SMALLSTORAGENO,g.GENERICNAME,g.GOODSNAME,b.SPECS,b.BUYPRICE,b.PACK,b.UNIT,c.AMOUNT,a.MONEY,d.OFFICE,h.GOODSSTATEID,h.STATE,a.LEECHDOMNO
from T_INLIST_STOREROOM a  
join T_CODEX_DETAIL b on a.LEECHDOMNO = b.LEECHDOMDETAILNO
join T_COUNT_STORAGE c on  a.LEECHDOMNO = c.LEECHDOMNO
join T_OFFICE d on c.DRUGSTOREID = d.OFFICEID
join T_CODEX e on b.LEECHDOMNO = e.LEECHDOMNO 
join MM_GOODSANDTENDERINFO g on a.PLCODE = g.GSID
join MM_GOODSSTATE h on a.PLCODE = h.BARCODE
where b.STOPFLAG <> 1 
AND (c.BANSELL<>'1' OR c.BANSELL IS NULL) 
AND e.LEECHDOMCLASS = '医材'
AND b.ISACCOUNT='是' ";
                // Only the first table of the returned DataSet is read; this query yields a single
                // result set.
                return data.ExecuteDataset(sqltext).Tables[0];
            }
            catch (Exception exception)
            {
                // The message is copied and the original exception is kept as the inner exception,
                // so the SQL error is still available to callers.
                throw new LogonException(exception.Message, exception);
            }
        }

        #endregion 

        #region  供应商结算
        /// <summary>
        /// 获取没帐的可结款的供应商
        /// </summary>
        public DataTable GetCanCheckOutSuplier()
        {
            try
            {
                // GROUP BY over all four selected columns lists each supplier once, however many
                // of its goods are in the '可结款' state. A supplier with no such goods is not
                // listed.
                string sqltext = @"
select b.SUPPLIERID , b.SUPPLIERNAME  ,b.SPEELNO,b.CUSTOMNO
from MM_GOODSANDTENDERINFO a 
join MM_SUPPLIER b on a.SUPPLIERID = b.SUPPLIERID
join MM_GOODSSTATE c on a.GSID = c.BARCODE
where c.STATE = '可结款'
group by b.SUPPLIERID,b.SUPPLIERNAME,b.SPEELNO,b.CUSTOMNO
";
                return data.ExecuteDataset(sqltext).Tables[0];
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 根据供应商获取可结款或已汇总的物品
        /// </summary>
        public DataTable GetCanCheckOutGoodsBySuplier(int Type, string SuppierID)
        {
            try
            {
                // Type 0 selects '可结款' rows and any other value selects '已汇总'; for example, Type 1
                // gives b.STATE = '已汇总'. Only that fixed literal is spliced into the text, and the
                // supplier id is passed as a parameter.
                string sqltext = @"select b.GOODSSTATEID, b.BARCODE,a.SUPPLIERID  from MM_GOODSANDTENDERINFO a
join MM_GOODSSTATE b on a.GSID = b.BARCODE
where 
a.SUPPLIERID = @SUPPLIERID and 
b.STATE = '" + (Type==0?"可结款":"已汇总") + @"'
";


                // One row comes back per goods-state row, so several state rows on one barcode
                // give several rows.
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@SUPPLIERID", SuppierID);
                return data.ExecuteDataset(sqltext, parameters).Tables[0];
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
 

        #endregion

        #region 科室结算

        /// <summary>
        /// 获取有可结款物品的科室
        /// </summary>
        public DataTable GetCanCheckOutOffice()
        {
            try
            {
                // Offices are reached through the storage count's DRUGSTOREID, and GROUP BY lists
                // each office once. Storage rows banned from sale (BANSELL '1') do not make an
                // office eligible.
                string sqltext = @"
select d.OFFICEID,d.OFFICE, d.CODENO,d.CUSTOMNO,d.SPELLNO,d.STROKENO
from T_INLIST_STOREROOM a   
join T_COUNT_STORAGE c on  a.LEECHDOMNO = c.LEECHDOMNO
join T_OFFICE d on c.DRUGSTOREID = d.OFFICEID  
join MM_GOODSSTATE i on a.PLCODE= i.BARCODE
where  (c.BANSELL<>'1' OR c.BANSELL IS NULL)   
AND i.STATE = '可结款' 
group by d.OFFICEID,d.OFFICE, d.CODENO,d.CUSTOMNO,d.SPELLNO,d.STROKENO";
                return data.ExecuteDataset(sqltext).Tables[0];
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 根据科室获取可结款的物品
        /// </summary>
        public DataTable GetCanCheckOutGoodsByOffice(string OfficeID)
        {
            try
            {


                // The joins and filters match GetCanCheckOutOffice, so any office id that query
                // lists returns at least one row here. SELECT * returns the columns of all four
                // joined tables.
                string sqltext = @"
select * from MM_GOODSSTATE e 
join T_INLIST_STOREROOM a  on e.BARCODE = a.PLCODE
join T_COUNT_STORAGE c on  a.LEECHDOMNO = c.LEECHDOMNO
join T_OFFICE d on c.DRUGSTOREID = d.OFFICEID
where d.OFFICEID = @OFFICEID and (c.BANSELL<>'1' OR c.BANSELL IS NULL)   
AND e.STATE = '可结款' 

";


                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@OFFICEID", OfficeID);
                return data.ExecuteDataset(sqltext, parameters).Tables[0];
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        #endregion

        #region 物品结算

        /// <summary>
        /// 获取所有的可结款物品信息
        /// </summary>
        public DataTable GetCanCheckOutGoods()
        {
            try
            {


                // The derived table groups state rows by BARCODE, so each goods info row appears
                // once even when several '可结款' state rows share its barcode. Only the columns of
                // MM_GOODSANDTENDERINFO are returned.
                string sqltext = @"
select a.* from MM_GOODSANDTENDERINFO a
join 
(
select b.BARCODE from
MM_GOODSSTATE b 
where  b.STATE = '可结款'
group by b.BARCODE
) as b on a.GSID = b.BARCODE
";


                return data.ExecuteDataset(sqltext).Tables[0];
           
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        /// <summary>
        ///根据GoodsID获取没帐的物品
        /// </summary>
        public DataTable GetCanCheckOutGoodsByGoodsID(string GoodsID)
        {
            try
            {
                // Unlike GetCanCheckOutGoods, this keeps one row per state row and gives a barcode
                // and GOODSSTATEID pair for each '可结款' state row of that GOODSID.
                string sqltext = @"select b.BARCODE,b.GOODSSTATEID from MM_GOODSANDTENDERINFO a
join MM_GOODSSTATE b on a.GSID = b.BARCODE
where  b.STATE = '可结款'  
AND a.GOODSID = @GOODSID
";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@GOODSID", GoodsID); 
                return data.ExecuteDataset(sqltext,parameters).Tables[0];
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        #endregion

        #region 汇总列表

        /// <summary>
        /// 获取已汇总的供应商
        /// </summary>
        public DataTable GetSummary()
        {
            try
            {
                // Builds the same grouped supplier list as GetCanCheckOutSuplier, but for the
                // '已汇总' state. A listed supplier's goods come from GetCanCheckOutGoodsBySuplier
                // with a non-zero Type.
                string sqltext = @"
select b.SUPPLIERID , b.SUPPLIERNAME  ,b.SPEELNO,b.CUSTOMNO
from MM_GOODSANDTENDERINFO a 
join MM_SUPPLIER b on a.SUPPLIERID = b.SUPPLIERID
join MM_GOODSSTATE c on a.GSID = c.BARCODE
where c.STATE = '已汇总'
group by b.SUPPLIERID,b.SUPPLIERNAME,b.SPEELNO,b.CUSTOMNO
";
                return data.ExecuteDataset(sqltext).Tables[0];
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        #endregion

  }
}
