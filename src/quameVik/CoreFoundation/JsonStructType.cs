namespace quameVik.CoreFoundation {

	using System;

	/// <summary>
	/// <para>定义Json结构类型的枚举。</para>
	/// </summary>
	[Serializable]
	public enum JsonStructType {
		/// <summary>
		/// <para>空。</para>
		/// </summary>
		None,
		/// <summary>
		/// <para>数组结构。</para>
		/// </summary>
		Array,
		/// <summary>
		/// <para>对象结构。</para>
		/// </summary>
		Object
	}
}
