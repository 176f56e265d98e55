namespace BusinessRules.His
{
	/// <summary>
	/// 业务规则所用的常量
	/// </summary>
	public class Constant
	{
		/// <summary>
		/// 病案首页状态，E_PATHOLOGICALFIRSTPAGE.ISPIGEONHOLE的取值。正常为0；已归档为1，即UpdateIsPigeonhole写入的值；
		/// 两种提交状态没有代码写出其值，取该列其他状态（0、1、2、5、14、15、18、20）未用的下一个数。
		/// </summary>
		public enum PatientPadStateCode
		{
			/// <summary>
			/// 正常（正在编写）
			/// </summary>
			NORMAL = 0,

			/// <summary>
			/// 已归档
			/// </summary>
			PIGEONHOLED = 1,

			/// <summary>
			/// 首页已提交病案
			/// </summary>
			CASESUBMIT = 3,

			/// <summary>
			/// 首页已提交归档
			/// </summary>
			FIRSTPAGESUBMIT = 4
		}
	}
}
