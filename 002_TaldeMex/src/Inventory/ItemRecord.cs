/*
 * Holds one inventory item as plain public fields with no validation; unset fields stay null, and
 * IsActive stays false.
 */
namespace Inventory
{
    internal class ItemRecord
    {
        public string Name;

        public string Description;

        public bool IsActive;

        public string Category;

        public string Code;

        public Office.ShapeXml.Base.AnimationStoreBase.EffectTiming Details;
    }
}
