/*
 * A WinForms text box that limits typing and pasting to text that parses as the chosen InputType.
 * It reformats numbers with a cloned current-culture format and an optional unit suffix, and it
 * clamps committed values into MinValue..MaxValue. Each display-related setter runs the current
 * text back through FormatText, which strips the unit, parses, reformats and re-appends the unit.
 * Pressing Return or leaving the control runs ValidateRange and then raises ValueChanged, but only
 * when the text differs from lastCommittedText.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Layout;
using PowerPointClipboard;

namespace App.Controls2
{
	internal partial class NumericTextBox : TextBox
	{
		[Category("扩展属性")]
		[Description("数据最大值")]
		public double MaxValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return maxValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				maxValue = value;
				// Changing a bound re-clamps the shown text at once, so with ClampToRange on,
				// lowering MaxValue below the current number rewrites the text to the new maximum.
				ValidateRange();
			}
		}

		[Category("扩展属性")]
		[Description("数据最小值")]
		public double MinValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return minValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				minValue = value;
				ValidateRange();
			}
		}

		[Category("扩展属性")]
		[Description("确认时是否把数值限制在最小值和最大值之间")]
		public bool ClampToRange
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return clampToRange;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				clampToRange = value;
			}
		}

		[Category("扩展属性")]
		[Description("设置允许类型：\nString跟普通TextBox功能一样\nNumeric只要是数字就可以")]
		public InputType AllowedInputType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return inputType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				inputType = value;
				// Switching to String turns the suffix off, and switching back to a numeric type
				// does not turn it on again.
				if (inputType == InputType.String)
				{
					showUnit = false;
				}
				ImeMode = inputType != InputType.String ? ImeMode.Disable : ImeMode.NoControl;
				// Reformats under the new type; only Single and Double keep decimalPlaces, and
				// every other numeric type formats with zero decimal digits.
				base.Text = FormatText(base.Text);
				Invalidate();
				Update();
			}
		}

		[Description("是否需要单位后缀")]
		[Category("扩展属性")]
		public bool ShowUnit
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return showUnit;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				showUnit = value;
				base.Text = FormatText(base.Text);
				Invalidate();
				Update();
			}
		}

		[Description("单位后缀")]
		[Category("扩展属性")]
		public string Unit
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return unitSuffix;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				unitSuffix = value;
				base.Text = FormatText(base.Text);
				Invalidate();
				Update();
			}
		}

		[Description("小数位数")]
		[Category("扩展属性")]
		public int DecimalPlaces
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return decimalPlaces;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Only reformats when the count actually changes, so assigning the same value
				// leaves the text alone.
				bool changed = decimalPlaces != value;
				decimalPlaces = value;
				if (changed)
				{
					base.Text = FormatText(Text);
					Invalidate();
					Update();
				}
			}
		}

		[Category("扩展属性")]
		[Description("mixed状态")]
		public bool IsMixed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isMixed;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				isMixed = value;
				if (isMixed)
				{
					// Mixed state shows empty text, and ValidateRange and HandleLeave both skip
					// empty mixed text so it is not replaced by the minimum.
					base.Text = "";
				}
			}
		}

		public override string Text
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.Text;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				string formatted = FormatText(value);
				// An assignment whose formatted text fails partial validation is dropped silently
				// and the old text stays. Clearing lastCommittedText makes the next commit raise
				// ValueChanged even if the text is unchanged.
				if (IsValidInput(formatted, true))
				{
					base.Text = formatted;
					ValidateRange();
					lastCommittedText = null;
					Invalidate();
					Update();
				}
			}
		}

		public string TextWithoutUnit
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (inputType == InputType.String)
				{
					return Text;
				}
				return StripUnit(Text, unitSuffix, true);
			}
		}

		public double Value
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (inputType == InputType.String)
				{
					// Returns -1.0 for the String type and for text that does not parse once the
					// unit is removed.
					return -1.0;
				}
				string text = Text;
				if (unitSuffix != "")
				{
					text = StripUnit(text, unitSuffix, true);
				}
				double number = 0.0;
				if (double.TryParse(text, out number))
				{
					return number;
				}
				return -1.0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (inputType == InputType.String)
				{
					return;
				}
				string text = Text;
				if (unitSuffix != "")
				{
					text = StripUnit(text, unitSuffix, true);
				}
				double number = 0.0;
				// Writes only when the box is empty or the parsed current number differs from the
				// new one beyond 1E-05 by GeometryHelper.DoubleApproxEqual; non-empty unparseable
				// text is never overwritten here.
				if (text == "" || (double.TryParse(text, out number) && !GeometryHelper.DoubleApproxEqual(number, value, 1E-05)))
				{
					// Magnitudes below 1E-06 are written as a string-table entry instead of
					// value.ToString(). The Text setter then formats the result a second time.
					Text = FormatText(Math.Abs(value) < 1E-06
						? global::Resources3.StringTable.GetString2(142330)
						: value.ToString() + (showUnit ? unitSuffix : ""));
				}
			}
		}

		public event EventHandler ValueChanged;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string StripUnit(string text, string unit, bool matchExtra = true)
		{
			// The unit text is concatenated into the pattern as is, twice, so any characters with
			// regex meaning in it act as pattern syntax. matchExtra adds one more fragment after
			// each occurrence.
			string result = Regex.Replace(text,
				global::Resources3.StringTable.GetString2(342424) + unit + global::Resources3.StringTable.GetString2(59442)
				+ (matchExtra ? global::Resources3.StringTable.GetString2(64558) : "")
				+ global::Resources3.StringTable.GetString2(342434) + unit + global::Resources3.StringTable.GetString2(59442)
				+ (matchExtra ? global::Resources3.StringTable.GetString2(64558) : "")
				+ global::Resources3.StringTable.GetString2(342442), "");
			if (inputType != InputType.String && result != "")
			{
				// For numeric types a second pattern is removed; a leading '-' is kept out of that
				// removal and a string-table prefix is put back before the cleaned remainder.
				if (result[0] == '-')
				{
					return global::Resources3.StringTable.GetString2(56450) + Regex.Replace(result, global::Resources3.StringTable.GetString2(342450), "");
				}
				return Regex.Replace(result, global::Resources3.StringTable.GetString2(342450), "");
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string FormatText(string text)
		{
			string result = text;
			if (unitSuffix != "")
			{
				result = StripUnit(result, unitSuffix, true);
			}
			// NumberFormatInfo.CurrentInfo is read-only, so a clone is needed before changing
			// digits or separators.
			NumberFormatInfo format = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
			format.NumberDecimalDigits = inputType == InputType.Single || inputType == InputType.Double ? decimalPlaces : 0;
			// The group separator is emptied so formatted output contains no thousands separators.
			format.NumberGroupSeparator = "";
			double number = 0.0;
			// Text that fails to parse comes back with its unit stripped and without the unit
			// re-added.
			if (inputType != InputType.String && double.TryParse(result, out number))
			{
				result = number.ToString(global::Resources3.StringTable.GetString2(64534), format) + (showUnit && inputType != InputType.String ? unitSuffix : "");
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NumericTextBox()
		{
			// The maximum defaults to int.MaxValue as a double; minValue is left at 0.
			maxValue = 2147483647.0;
			unitSuffix = "";
			decimalPlaces = 2;
			Leave += HandleLeave;
			KeyDown += HandleKeyDown;
			KeyUp += HandleKeyUp;
			// Leave and LostFocus both call HandleLeave, so a commit can run twice. The second run
			// raises nothing because the text already equals lastCommittedText.
			LostFocus += HandleLeave;
			GotFocus += HandleGotFocus;
			DoubleBuffered = true;
			AcceptsReturn = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateRange()
		{
			// Nothing is clamped when ClampToRange is off or when an empty mixed state is being
			// kept.
			if ((IsMixed && base.Text == "") || !clampToRange)
			{
				return;
			}
			switch (inputType)
			{
			case InputType.Single:
			{
				// Empty or invalid text is replaced by the minimum, passed through float so it
				// prints as a float.
				if (base.Text == "" || !IsValidInput(base.Text, false))
				{
					base.Text = FormatText(((float)minValue).ToString());
					Invalidate();
					Update();
					return;
				}
				string text = Text;
				if (unitSuffix != "")
				{
					text = StripUnit(text, unitSuffix, true);
				}
				float number = 0f;
				// If parsing fails after validation passed, the text is left untouched.
				if (!float.TryParse(text, out number))
				{
					break;
				}
				// With MinValue 0 and MaxValue 10, the text "12.5" becomes FormatText("10"), and
				// "-3" becomes FormatText("0").
				if (number < minValue)
				{
					base.Text = FormatText(((float)minValue).ToString());
				}
				else if (number > maxValue)
				{
					base.Text = FormatText(((float)maxValue).ToString());
				}
				else
				{
					// In-range text is still reformatted, so a committed value always ends up in
					// formatted form.
					base.Text = FormatText(base.Text);
				}
				Invalidate();
				Update();
				return;
			}
			case InputType.Double:
			{
				if (base.Text == "" || !IsValidInput(base.Text, false))
				{
					base.Text = FormatText(minValue.ToString());
					Invalidate();
					Update();
					return;
				}
				string text = Text;
				if (unitSuffix != "")
				{
					text = StripUnit(text, unitSuffix, true);
				}
				double number = 0.0;
				if (!double.TryParse(text, out number))
				{
					break;
				}
				if (number < minValue)
				{
					base.Text = FormatText(minValue.ToString());
				}
				else if (number > maxValue)
				{
					base.Text = FormatText(maxValue.ToString());
				}
				else
				{
					base.Text = FormatText(base.Text);
				}
				Invalidate();
				Update();
				return;
			}
			case InputType.Integer:
			{
				if (base.Text == "" || !IsValidInput(base.Text, false))
				{
					base.Text = FormatText(((int)minValue).ToString());
					Invalidate();
					Update();
					return;
				}
				string text = Text;
				if (unitSuffix != "")
				{
					text = StripUnit(text, unitSuffix, true);
				}
				int number = 0;
				if (!int.TryParse(text, out number))
				{
					break;
				}
				// Compares against rounded bounds but writes truncated ones. For MinValue 2.6 the
				// test bound is 3, so "2" counts as below and is replaced by (int)2.6, which is
				// "2".
				if (number < (int)Math.Round(minValue))
				{
					base.Text = FormatText(((int)minValue).ToString());
				}
				else if (number > (int)Math.Round(maxValue))
				{
					base.Text = FormatText(((int)maxValue).ToString());
				}
				else
				{
					base.Text = FormatText(base.Text);
				}
				Invalidate();
				Update();
				break;
			}
			// Numeric, Currency, Decimal, Short, Long and String are never clamped.
			default:
				break;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HandleKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// Return is swallowed on key-down and committed on key-up. OnKeyPress also commits
				// on '\r', and whichever runs second sees unchanged text and raises nothing.
				e.Handled = true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HandleKeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				CommitValue();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleGotFocus(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleLeave(object sender, EventArgs e)
		{
			if (IsMixed && base.Text == "")
			{
				return;
			}
			CommitValue();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsValidInput(string text, bool allowPartial)
		{
			bool result = true;
			// Null or empty text is valid for every type.
			if (string.IsNullOrEmpty(text))
			{
				return result;
			}
			// During typing, a lone string-table token counts as valid for every type except
			// Numeric, so an unfinished entry is not blocked.
			if (allowPartial && text.Equals(global::Resources3.StringTable.GetString2(56450)) && inputType != InputType.Numeric)
			{
				return result;
			}
			// Validation relies on Parse throwing; any exception, including the one for an unknown
			// type, turns the result into false.
			try
			{
				// The unit is stripped for every numeric type before parsing.
				if (inputType != InputType.String)
				{
					if (unitSuffix != "")
					{
						text = StripUnit(text, unitSuffix, true);
					}
				}
				switch (inputType)
				{
				case InputType.String:
					break;
				case InputType.Numeric:
					if (!Regex.IsMatch(text, global::Resources3.StringTable.GetString2(342468)))
					{
						result = false;
					}
					break;
				case InputType.Currency:
					decimal.Parse(text);
					// Currency also rejects text whose substring from the first string-table token
					// is longer than 3 characters. With the token at index 2 of 6-character text,
					// the substring length is 4, so the text is invalid.
					if (text.IndexOf(global::Resources3.StringTable.GetString2(107254)) != -1 && text.Substring(text.IndexOf(global::Resources3.StringTable.GetString2(107254))).Length > 3)
					{
						result = false;
					}
					break;
				case InputType.Single:
					float.Parse(text);
					break;
				case InputType.Double:
					double.Parse(text);
					break;
				case InputType.Decimal:
					decimal.Parse(text);
					break;
				case InputType.Short:
					short.Parse(text);
					break;
				case InputType.Integer:
					int.Parse(text);
					break;
				case InputType.Long:
					long.Parse(text);
					break;
				default:
					throw new ApplicationException();
				}
			}
			catch
			{
				result = false;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Ctrl+V and Shift+Insert build the text that would result from replacing the
			// selection with the clipboard text. Returning true marks the key handled, so an
			// invalid paste never reaches the box.
			if (keyData == (Keys.V | Keys.Control) || keyData == (Keys.Insert | Keys.Shift))
			{
				IDataObject dataObject = new DataObject();
				PowerPointHelper2.GetClipboardDataObject(ref dataObject);
				string candidate = string.Concat(new string[]
				{
					base.Text.Substring(0, SelectionStart),
					(string)dataObject.GetData(DataFormats.Text),
					base.Text.Substring(SelectionStart + SelectionLength)
				});
				if (!IsValidInput(candidate, true))
				{
					return true;
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Ctrl+A arrives as character 1 and selects all text.
			if (char.IsControl(e.KeyChar) && e.KeyChar == '\u0001')
			{
				SelectAll();
				e.Handled = true;
				return;
			}
			if (e.KeyChar == '\r')
			{
				e.Handled = true;
				// Repeats CommitValue inline for the Enter character.
				ValidateRange();
				if (ValueChanged != null && (lastCommittedText == null || lastCommittedText != base.Text))
				{
					lastCommittedText = base.Text;
					ValueChanged.BeginInvoke(this, EventArgs.Empty, null, null);
				}
				return;
			}
			if (inputType != InputType.String)
			{
				char keyChar = e.KeyChar;
				if (!char.IsControl(keyChar))
				{
					// One string-table character is always refused for numeric types.
					if (keyChar.ToString() == global::Resources3.StringTable.GetString2(55938))
					{
						e.Handled = true;
						return;
					}
					string candidate = string.Concat(new string[]
					{
						base.Text.Substring(0, SelectionStart),
						keyChar.ToString(),
						base.Text.Substring(SelectionStart + SelectionLength)
					});
					if (!IsValidInput(candidate, true))
					{
						// Blocks a character whose prospective text is invalid; control characters
						// such as Backspace skip this check.
						e.Handled = true;
					}
				}
			}
			base.OnKeyPress(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CommitValue()
		{
			ValidateRange();
			if (ValueChanged != null && (lastCommittedText == null || lastCommittedText != base.Text))
			{
				lastCommittedText = base.Text;
				// Delegate BeginInvoke runs handlers asynchronously on a thread-pool thread, so a
				// handler that touches controls must marshal back to the UI thread.
				ValueChanged.BeginInvoke(this, EventArgs.Empty, null, null);
			}
		}

		private InputType inputType;

		private double maxValue;

		private double minValue;

		private bool showUnit;

		private string unitSuffix;

		private int decimalPlaces;

		private bool isMixed;

		/// <summary>
		/// Clamping is on by default.
		/// </summary>
		private bool clampToRange = true;

		/// <summary>
		/// Text at the last ValueChanged raise; null means the next commit always raises the event.
		/// </summary>
		private string lastCommittedText;
	}
}
