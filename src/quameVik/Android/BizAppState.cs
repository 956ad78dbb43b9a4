namespace quameVik.Android {
	using System;

	/// <summary>
	/// The bizapp state.
	/// </summary>
	[Serializable]
	public enum BizAppState
	{
		/// <summary>
		/// none is the default value 0, so an unset or zero-initialized BizAppState reads as none.
		/// </summary>
		none,
		add,
		mod,
		del
	}
}
