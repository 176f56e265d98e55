/*
 * Rounds with MidpointRounding.AwayFromZero. For example, 2.345m to 2 places gives 2.35, 2.5 to 0
 * places gives 3, and -2.5 gives -3.
 */
using System;

namespace Sylatro.Framework.Common
{
    /// <summary>
    /// 金额、价格的四舍五入（中点远离零，而不是Math.Round默认的银行家舍入）
    /// </summary>
    public static class DecimalRound
    {
        /// <summary>
        /// 四舍五入到decimals位小数
        /// </summary>
        public static decimal Round(decimal value, int decimals)
        {
            return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 四舍五入到decimals位小数
        /// </summary>
        public static double Round(double value, int decimals)
        {
            // A double cannot hold most decimal fractions exactly, so a value written as 2.675 can
            // round to 2.67.
            return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 把价格四舍五入到药品设定的小数位数
        /// </summary>
        public static decimal MyDecimalRound(decimal value, int decimals)
        {
            // Gives the same result as the decimal Round.
            return Round(value, decimals);
        }
    }
}
