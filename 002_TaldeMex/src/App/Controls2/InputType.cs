namespace App.Controls2
{
	/// <summary>
	/// 允许输入类型: what a NumericTextBox accepts. String behaves like a plain TextBox; the rest
	/// are parsed as the named number type. The default (0) is String.
	/// </summary>
	internal enum InputType
	{
		String,
		Numeric,
		Currency,
		Single,
		Double,
		Decimal,
		Short,
		Integer,
		Long
	}
}
