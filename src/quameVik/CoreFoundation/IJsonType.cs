using System;

namespace quameVik.CoreFoundation {
	/// <summary>
	/// <para>定义Json类型的接口。</para>
	/// </summary>
	public interface IJsonType {
		/// <summary>
		/// <para>Json类型代码。</para>
		/// </summary>
		JsonTypeCode JsonTypeCode { get; }

		/// <summary>
		/// <para>把此对象写入到Json写入器中。</para>
		/// </summary>
		/// <param name="writer">
		/// <para>Json写入器对象。</para>
		/// </param>
		void Write(IJsonWriter writer);
	}

	/// <summary>
	/// <para>定义字符Json类型的接口。</para>
	/// </summary>
	public interface IJsonString : IJsonType,
		IEquatable<IJsonString>, IEquatable<string>,
		IComparable<IJsonString>, IComparable<string> {
		/// <summary>
		/// <para>字符值。</para>
		/// </summary>
		string Value { get; }
	}

	/// <summary>
	/// <para>定义数值Json类型的接口。</para>
	/// </summary>
	public interface IJsonNumber : IJsonType,
		IEquatable<IJsonNumber>, IEquatable<double>,
		IComparable<IJsonNumber>, IComparable<double>,
		IFormattable {
		/// <summary>
		/// <para>数值。</para>
		/// </summary>
		double Value { get; }
	}

	/// <summary>
	/// <para>定义布尔Json类型的接口。</para>
	/// </summary>
	public interface IJsonBoolean : IJsonType,
		IEquatable<IJsonBoolean>, IEquatable<bool> {
		/// <summary>
		/// <para>布尔值。</para>
		/// </summary>
		bool Value { get; }
	}
}
