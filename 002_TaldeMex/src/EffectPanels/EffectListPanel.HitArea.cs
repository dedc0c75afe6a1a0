namespace EffectPanels {
	internal partial class EffectListPanel {
		/// <summary>
		/// What a point of the panel falls on: nothing, an item's check box, or the rest of an
		/// item.
		/// </summary>
		public enum HitArea {
			None,
			CheckBox,
			Item
		}
	}
}
