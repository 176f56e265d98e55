/*
 * Answers barcode scan queries for tracked materials by handing each call to a new
 * MMTrackingScanRules: checking a barcode, counting items not yet scanned and reading item
 * details. Any failure is rethrown as a LogonException wrapping the original.
 */
using System;
using System.Data;
namespace BusinessFacade.His.MedicalMaterialFull
{
    using IBusinessRules.His.MedicalMaterialFull;
    using BusinessRules.His.MedicalMaterialFull;
    /// <summary>
    /// 物资追踪扫描相关Facade
    /// </summary>
    public class MMTrackingScanFacade : System.MarshalByRefObject
    {
        public MMTrackingScanFacade()
        { }

        /// <summary>
        /// 验证用户输入的二维码是否正确及其是否属于某个计划下生成的，如果是，将其物资编号、物资名称等其他信息赋值到DataTable
        /// </summary>
        /// <param name="BarCode">二维码</param>
        /// <returns>用户输入的二维码正确则返回true否则返回false</returns>
        public bool CheckGoodsInfo(string BarCode, ref string IsWholeTrace)
        {
            try
            {
                MMTrackingScanRules rules = new MMTrackingScanRules();
                // Because IsWholeTrace is passed by ref, whatever the rules write into it reaches
                // the caller's variable, even if the rules throw after writing.
                return rules.CheckGoodsInfo(BarCode, ref IsWholeTrace);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获得剩余还没有扫描的物资数量
        /// </summary>
        public int GetRemainCount(string BarCode)
        {
            try
            {
                MMTrackingScanRules rules = new MMTrackingScanRules();
                // The remaining count is the total for the barcode minus the items already
                // scanned, both read through the same rules object. For example, 10 total and 3
                // scanned gives 7. The difference is returned without any clamping.
                return rules.GetGoodsCount(BarCode) - rules.GetGoodsCountHasScaned(BarCode);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获得扫描编码对应的物资编码
        /// </summary>
        public DataTable GetGoodsInfo(string GoodsBarcode)
        {
            try
            {
                MMTrackingScanRules rules = new MMTrackingScanRules();
                // The table comes straight from the rules layer, so its columns and row count are
                // set there.
                return rules.GetGoodsInfo(GoodsBarcode);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
