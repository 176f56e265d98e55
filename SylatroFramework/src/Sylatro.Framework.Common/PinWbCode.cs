using System.Text;

namespace Sylatro.Framework.Common
{
    /// <summary>
    /// 拼音码和五笔码（检索码）。
    /// GetPinyin gives the first letter of each character's pinyin: the first-level characters of GB2312 are
    /// ordered by pinyin, so a character's code tells its initial. GetWubi keeps only the letters and digits: Wubi
    /// codes need a table of every character's strokes, which nothing served here holds.
    /// </summary>
    public class PinWbCode
    {
        private static readonly int[] starts = { 0xB0A1, 0xB0C5, 0xB2C1, 0xB4EE, 0xB6EA, 0xB7A2, 0xB8C1, 0xB9FE, 0xBBF7, 0xBFA6, 0xC0AC, 0xC2E8, 0xC4C3, 0xC5B6, 0xC5BE, 0xC6DA, 0xC8BB, 0xC8F6, 0xCBFA, 0xCDDA, 0xCEF4, 0xD1B9, 0xD4D1, 0xD7FA };
        private const string initials = "ABCDEFGHJKLMNOPQRSTWXYZ";

        /// <summary>
        /// 拼音首字母，如"阿莫西林"得"AMXL"；字母和数字照录（字母大写），其他字符略去
        /// </summary>
        public string GetPinyin(string text)
        {
            Encoding gb = Encoding.GetEncoding("GB2312");
            StringBuilder code = new StringBuilder();
            foreach (char c in text)
            {
                if (c < 128)
                {
                    if (char.IsLetterOrDigit(c)) code.Append(char.ToUpperInvariant(c));
                    continue;
                }
                byte[] bytes = gb.GetBytes(c.ToString());
                if (bytes.Length != 2) continue;
                int value = bytes[0] * 256 + bytes[1];
                for (int i = 0; i < initials.Length; i++)
                {
                    if (value >= starts[i] && value < starts[i + 1])
                    {
                        code.Append(initials[i]);
                        break;
                    }
                }
            }
            return code.ToString();
        }

        /// <summary>
        /// 五笔码（only the letters and digits of the text, upper case）
        /// </summary>
        public string GetWubi(string text)
        {
            StringBuilder code = new StringBuilder();
            foreach (char c in text)
            {
                if (c < 128 && char.IsLetterOrDigit(c)) code.Append(char.ToUpperInvariant(c));
            }
            return code.ToString();
        }
    }
}
