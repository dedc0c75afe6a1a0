namespace AnimationImport
{
	internal partial class AnimationXmlReader
	{
		/// <summary>
		/// Which values a scale, rotation, colour or property behavior holds. All writes every value;
		/// FromTo: both start and end; To: the end alone; By: a relative amount. The other names
		/// stand for the same values where callers read them as value forms (Down / way_subtract:
		/// start and end, Up / way_start: end only, Custom / way_end: relative).
		/// </summary>
		public enum BehaviorValues
		{
			All,
			FromTo,
			To,
			By,
			Down = FromTo,
			Up = To,
			Custom = By,
			way_subtract = FromTo,
			way_start = To,
			way_end = By
		}
	}
}
