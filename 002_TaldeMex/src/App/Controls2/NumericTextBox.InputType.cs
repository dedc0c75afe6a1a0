namespace App.Controls2
{
	internal partial class NumericTextBox
	{
		/// <summary>
		/// 允许输入类型: what the box accepts. String behaves like a plain TextBox, Numeric takes any
		/// run of digits, the rest are parsed as the named number type. The default (0) is String.
		/// </summary>
		public enum InputType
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
}
