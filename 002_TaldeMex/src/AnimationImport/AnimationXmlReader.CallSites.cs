using System;
using System.Runtime.CompilerServices;

namespace AnimationImport
{
	internal partial class AnimationXmlReader
	{
		/// <summary>
		/// Dynamic call sites for the behavior timing values; each starts null and is created on
		/// first use, then reused.
		/// </summary>
		private static class TimingCallSites
		{
			public static CallSite<Func<CallSite, object, bool>> CheckTimingA;
			public static CallSite<Func<CallSite, object, bool>> CheckTimingB;
			public static CallSite<Func<CallSite, int, object, object>> GetTimingIndexed;
			public static CallSite<Func<CallSite, object, string, object>> GetTimingNamed;
		}

		/// <summary>
		/// Dynamic call sites for the property effect values; each starts null and is created on
		/// first use, then reused.
		/// </summary>
		private static class ObjectCallSites
		{
			public static CallSite<Func<CallSite, object, bool>> CheckObjectA;
			public static CallSite<Func<CallSite, object, bool>> CheckObjectB;
			public static CallSite<Func<CallSite, object, bool>> CheckObjectC;
			public static CallSite<Func<CallSite, object, bool>> CheckObjectD;
			public static CallSite<Func<CallSite, int, object, object>> GetIndexedA;
			public static CallSite<Func<CallSite, int, object, object>> GetIndexedB;
			public static CallSite<Func<CallSite, string, object, object>> GetNamedA;
			public static CallSite<Func<CallSite, string, object, object>> GetNamedB;
		}
	}
}
