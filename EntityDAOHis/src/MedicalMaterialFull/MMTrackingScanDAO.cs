/*
 * Answers barcode questions for material tracking scans. It reports how many scan-state records a
 * barcode already has, how many items its barcode record covers, and whether a matching active,
 * accountable stock entry exists, returning its whole-trace flag or full stock details. Each
 * method sends one parameterized query through the IDataAccess passed to the constructor and
 * rethrows any failure as LogonException.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;

namespace EntityDAO.His.MedicalMaterialFull
{
    /// <summary>
    /// 物资一体化扫码跟踪的数据访问类
    /// </summary>
    public class MMTrackingScanDAO
    {
        private IDataAccess data;
        public MMTrackingScanDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// 得到已经扫码过的数量
        /// </summary>
        public int GetGoodsCountHasScaned(string BarCode)
        {
            try
            {
                string sqlstr = @"
select count(a.GOODSSTATEID) from MM_GOODSSTATE a where a.BARCODE = @BARCODE";
                QueryParameterCollection Params = new QueryParameterCollection();
                Params.Add("@BARCODE",BarCode);
                object NumObj = data.ExecuteScalar(sqlstr, Params);
                // A null scalar gives 0. Otherwise the value's text must parse as an int, or
                // int.Parse throws and the error is rethrown.
                return NumObj == null ? 0 : int.Parse(NumObj.ToString());
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据条码得到物资个数
        /// </summary>
        public int GetGoodsCount(string BARCODE)
        {
            try
            {
                string sqlstr = @"
select a.BARCODENUM from T_GOODSBARCODE a where a.BARCODE = @BARCODE";
                QueryParameterCollection Params = new QueryParameterCollection();
                Params.Add("@BARCODE", BARCODE);
                object NumObj = data.ExecuteScalar(sqlstr, Params);
                // A null scalar, as when no barcode row is found, gives 0. Otherwise BARCODENUM's
                // text must parse as an int.
                return NumObj == null ? 0 : int.Parse(NumObj.ToString());
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 检测该条码物资是否存在
        /// </summary>
        public bool CheckGoodsInfo(string BarCode,ref string IsWholeTrace)
        {
            try
            {
                string sqlstr = @"select g.ISWHOLETRACE,a.LEECHDOMNO, a.PLCODE,b.TRADENAME,b.SPECS,DOSAGEUNIT,a.BUYPRICE,a.RETAILPRICE,'' VALIDATILY,d.OFFICE,f.BARCODENUM,h.INSTORAGEDATE
from T_INLIST_STOREROOM a  
join T_CODEX_DETAIL b on a.LEECHDOMNO = b.LEECHDOMDETAILNO
join T_COUNT_STORAGE c on  a.LEECHDOMNO = c.LEECHDOMNO
join T_OFFICE d on c.DRUGSTOREID = d.OFFICEID
join T_CODEX e on b.LEECHDOMNO = e.LEECHDOMNO
join T_GOODSBARCODE f on a.PLCODE = f.BARCODE
join MM_GOODSANDTENDERINFO g on a.PLCODE = g.GSID
join T_IN_STOREROOM h on a.INSTORAGENO = h.INSTORAGENO
where b.STOPFLAG <> 1 
AND (c.BANSELL<>'1' OR c.BANSELL IS NULL) 
AND e.LEECHDOMCLASS = '医材'
AND b.ISACCOUNT='是' 
AND a.PLCODE = @PLCODE";
                QueryParameterCollection Params = new QueryParameterCollection();
                Params.Add("@PLCODE", BarCode);

                // ExecuteScalar yields the first column of the first row, which is ISWHOLETRACE. A
                // null result returns false and leaves IsWholeTrace as the caller set it.
                object IsExistObj = data.ExecuteScalar(sqlstr, Params);
                if (IsExistObj == null)
                {
                    return false;
                }
                else 
                {
                    IsWholeTrace = IsExistObj.ToString();
                    return true;
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataTable GetGoodsInfo(string GoodsBarcode)
        {
            try
            {
                // Each row carries a literal True in Checked and an empty VALIDATILY. The joins
                // give one row per matching storage record, so a code held in several stores
                // yields several rows.
                string sqlstr = @"select  'True' Checked, a.LEECHDOMNO, a.PLCODE,b.TRADENAME,b.SPECS,DOSAGEUNIT,a.BUYPRICE,a.RETAILPRICE,'' VALIDATILY,d.OFFICE,f.ISWHOLETRACE,h.INSTORAGEDATE
from T_INLIST_STOREROOM a  
join T_CODEX_DETAIL b on a.LEECHDOMNO = b.LEECHDOMDETAILNO
join T_COUNT_STORAGE c on  a.LEECHDOMNO = c.LEECHDOMNO
join T_OFFICE d on c.DRUGSTOREID = d.OFFICEID
join T_CODEX e on b.LEECHDOMNO = e.LEECHDOMNO 
join MM_GOODSANDTENDERINFO f on a.PLCODE = f.GSID
join T_IN_STOREROOM h on a.INSTORAGENO = h.INSTORAGENO
where b.STOPFLAG <> 1 
AND (c.BANSELL<>'1' OR c.BANSELL IS NULL) 
AND e.LEECHDOMCLASS = '医材'
AND b.ISACCOUNT='是'
AND a.PLCODE = @PLCODE ";
                QueryParameterCollection Params = new QueryParameterCollection();
                Params.Add("@PLCODE", GoodsBarcode);
                DataSet ds = new DataSet();
 
                data.ExecuteDataset(sqlstr.ToString(), Params, ds);
                // Returns the first table of the filled DataSet, which may have no rows.
                return ds.Tables[0];
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
