/*
 * Wraps a string immutably. The + operator returns a new instance with text appended, so `s +=
 * "x"` rebinds s and leaves other references to the old instance unchanged.
 */
namespace Sylatro.Data
{
    /// <summary>
    /// 拼接中的条件文本（SQL条件或DataTable.Select的行筛选表达式），用+=追加，ToString取出
    /// </summary>
    public class SqlSplice
    {
        private readonly string text;

        public SqlSplice(string text)
        {
            // Null becomes empty, so ToString never returns null.
            this.text = text ?? string.Empty;
        }

        public static SqlSplice operator +(SqlSplice splice, string text)
        {
            // A null right operand adds nothing, because string concatenation treats null as
            // empty. A null left operand throws.
            return new SqlSplice(splice.text + text);
        }

        public override string ToString()
        {
            return text;
        }
    }

    /// <summary>
    /// 字符串到SqlSplice的转换
    /// </summary>
    public static class SqlSpliceExtensions
    {
        /// <summary>
        /// 以text开始一个行筛选表达式
        /// </summary>
        public static SqlSplice AsRowFilter(this string text)
        {
            // "A=1".AsRowFilter() + " AND B=2" gives "A=1 AND B=2".
            return new SqlSplice(text);
        }
    }
}
