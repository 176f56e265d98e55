namespace BusinessRules.His.EMRPAD
{
	/// <summary>
	/// 病历锁定标志，E_PATIENTPADRECORD.ISLOCK（是否锁定）的取值；新病历为0，即未锁定。
	/// </summary>
	public enum EnumIslock
	{
		/// <summary>
		/// 未锁定
		/// </summary>
		UnLock = 0,

		/// <summary>
		/// 已锁定
		/// </summary>
		Lock = 1
	}
}
