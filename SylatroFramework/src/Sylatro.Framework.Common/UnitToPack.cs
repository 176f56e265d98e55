/*
 * Converts counts in the smallest unit to pack counts and back. The pack count is amount divided
 * or multiplied by changeRatio, and a ratio of zero or less leaves it unchanged; the invariant
 * culture keeps the decimal point a dot.
 */
using System;
using System.Globalization;

namespace Sylatro.Framework.Common
{
    /// <summary>
    /// 最小单位数量与包装数量之间的换算。changeRatio是每个包装含的最小单位数，
    /// 不大于0时不换算。包装数量以文本表示，最多四位小数。
    /// </summary>
    public class UnitToPack
    {
        /// <summary>
        /// 把最小单位数量换算成包装数量，例如比例10、数量25得"2.5"
        /// </summary>
        public string GetPackAmount(int changeRatio, decimal amount)
        {
            decimal pack = changeRatio > 0 ? amount / changeRatio : amount;
            // Ratio 3 and amount 10 give 3.3333…, which is cut to 3.3333; "0.####" drops trailing
            // zeros, so 20/10 prints "2".
            return Math.Round(pack, 4, MidpointRounding.AwayFromZero).ToString("0.####", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 把包装数量文本换算成最小单位数量（保留两位小数），例如比例10、"2.5"得25
        /// </summary>
        public decimal GetUnitAmount(int changeRatio, string packAmount)
        {
            decimal pack = decimal.Parse(packAmount.Trim(), CultureInfo.InvariantCulture);
            decimal unit = changeRatio > 0 ? pack * changeRatio : pack;
            return Math.Round(unit, 2, MidpointRounding.AwayFromZero);
        }
    }
}
