/*
 * Holds a type's identifier and display name as two settable strings, with the name alone serving
 * as the object's text form.
 */
namespace TypeDescriptors {
	internal class TypeDescriptor {
		string typeId ;
		string typeName ;
		public string TypeId {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this.typeId;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				this.typeId = value;
			}
		}
		public string TypeName {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this.typeName;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				this.typeName = value;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string ToString() {
			// Only the name is returned, so wherever a descriptor is shown as text its identifier
			// never appears.
			return this.typeName;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TypeDescriptor() {
			// Both fields begin as empty strings, so a new descriptor returns "" rather than null
			// until its setters assign other values.
			this.typeId = "";
			this.typeName = "";
		}
	}
}
