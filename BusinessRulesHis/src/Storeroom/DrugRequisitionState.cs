namespace BusinessRules.His.Storeroom
{
	/// <summary>
	/// 药品申领单状态，P_PHARMACYREQULEECH.STATE的取值。代码写出的状态为0、1、2、3（失效）、6（已调拨）；
	/// 审核不通过没有代码写出其值，取该列其他状态未用的下一个数。
	/// </summary>
	public enum DrugRequisitionState
	{
		/// <summary>
		/// 调拨申领审核不通过
		/// </summary>
		VerifyFail = 4
	}
}
