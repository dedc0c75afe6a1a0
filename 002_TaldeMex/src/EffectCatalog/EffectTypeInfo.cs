/*
 * Holds an effect type's identifier and display name as two strings, both starting empty rather
 * than null; ToString returns the name, so any text display of the object shows it.
 */
namespace EffectCatalog
{
    class EffectTypeInfo
    {
        string typeId;

        public string TypeId
        {
            get { return typeId; }
            set { typeId = value; }
        }

        string typeName;

        public string TypeName
        {
            get { return typeName; }
            set { typeName = value; }
        }

        public override string ToString()
        {
            return typeName;
        }

        public EffectTypeInfo() 
        {
            typeId = "";
            typeName = "";
        }
    }
}
