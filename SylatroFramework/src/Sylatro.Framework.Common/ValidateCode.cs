/*
 * Makes four-digit random codes from one shared Random, locked on every draw; the overload taking
 * an old code keeps drawing until the result differs from it.
 */
using System;

namespace Sylatro.Framework.Common
{
    /// <summary>
    /// 卡的随机校验码：四位数字，不足四位前补零
    /// </summary>
    public class ValidateCode
    {
        private static readonly Random random = new Random();

        /// <summary>
        /// 生成新的随机码
        /// </summary>
        public string GenValidateCode()
        {
            lock (random)
            {
                // Next(0, 10000) gives 0 to 9999, so 42 is padded to "0042".
                return random.Next(0, 10000).ToString().PadLeft(4, '0');
            }
        }

        /// <summary>
        /// 生成与oldCode不同的新随机码
        /// </summary>
        public string GenValidateCode(string oldCode)
        {
            string code;
            do
            {
                code = GenValidateCode();
            }
            while (code == oldCode);
            return code;
        }
    }
}
