namespace quameVik.CoreFoundation {

	using System;

	/// <summary>
	/// <para>定义Json类型代码的枚举。</para>
	/// </summary>
	[Serializable]
	public enum JsonTypeCode {
		/// <summary>
		/// <para>字符类型的代码。</para>
		/// </summary>
		String,
		/// <summary>
		/// <para>数字类型的代码。</para>
		/// </summary>
		Number,
		/// <summary>
		/// <para>布尔类型的代码。</para>
		/// </summary>
		Boolean,
		/// <summary>
		/// <para>空类型的代码。</para>
		/// </summary>
		Null,
		/// <summary>
		/// <para>对象类型的代码。</para>
		/// </summary>
		Object,
		/// <summary>
		/// <para>数组类型的代码。</para>
		/// </summary>
		Array
	}
}
