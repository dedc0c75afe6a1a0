namespace App.EffectDiff {
    using System;
    using System.Collections.Generic;
    using Microsoft.Office.Interop.PowerPoint;

    internal partial class EffectDiff {
        
        /// <summary>
        /// Returns a list of change groups for two effects; any property whose values differ gets a
        /// two-item list.
        /// </summary>
        public static List<EffectDiff.DiffEntry> CompareEffects(Microsoft.Office.Interop.PowerPoint.Effect a, Microsoft.Office.Interop.PowerPoint.Effect b) {
            List<EffectDiff.DiffEntry> c = new List<EffectDiff.DiffEntry>();
            
            try
            {           
                // The three general comparisons share one try block, so if reading a property
                // throws, the remaining general checks are skipped and the exception is swallowed.
                if (a.EffectType != b.EffectType)
                {
                    // The old value is added before the new one, keeping each property's list in
                    // before/after order.
                    EffectDiff.AddChange(c, EffectDiff.DiffScope.Effect, EffectDiff.DiffSection.General, Resources3.StringTable.GetString2(68640), a.EffectType);
                    EffectDiff.AddChange(c, EffectDiff.DiffScope.Effect, EffectDiff.DiffSection.General, Resources3.StringTable.GetString2(68640), b.EffectType);
                }

                if (a.Exit != b.Exit)
                {
                    EffectDiff.AddChange(c, EffectDiff.DiffScope.Effect, EffectDiff.DiffSection.General, Resources3.StringTable.GetString2(68664), a.Exit);
                    EffectDiff.AddChange(c, EffectDiff.DiffScope.Effect, EffectDiff.DiffSection.General, Resources3.StringTable.GetString2(68664), b.Exit);
                }

                if (a.Shape != b.Shape)
                {
                    EffectDiff.AddChange(c, EffectDiff.DiffScope.Effect, EffectDiff.DiffSection.General, Resources3.StringTable.GetString2(68676), a.Shape);
                    EffectDiff.AddChange(c, EffectDiff.DiffScope.Effect, EffectDiff.DiffSection.General, Resources3.StringTable.GetString2(68676), b.Shape);
                }
            }
            catch
            {
            }

            // These calls sit outside the try block, so an exception raised while reading Timing
            // or the other collections reaches the caller.
            CompareTiming(ref c, EffectDiff.DiffSection.Timing, a.Timing, b.Timing);
            
            CompareParameters(ref c, a.EffectParameters, b.EffectParameters);
            CompareInformation(ref c, a.EffectInformation, b.EffectInformation);
            CompareBehaviors(ref c, a.Behaviors, b.Behaviors);
            
            return c;
        }

        private static void CompareParameters(ref List<EffectDiff.DiffEntry> a, Microsoft.Office.Interop.PowerPoint.EffectParameters b, Microsoft.Office.Interop.PowerPoint.EffectParameters c)
        {
        }
        
        private static void CompareInformation(ref List<EffectDiff.DiffEntry> a, Microsoft.Office.Interop.PowerPoint.EffectInformation b, Microsoft.Office.Interop.PowerPoint.EffectInformation c)
        {
        
        }

        private static void CompareTiming(ref List<EffectDiff.DiffEntry> a, EffectDiff.DiffSection b, Microsoft.Office.Interop.PowerPoint.Timing c, Microsoft.Office.Interop.PowerPoint.Timing d)
        {
        }

        private static void CompareBehaviors(ref List<EffectDiff.DiffEntry> a, Microsoft.Office.Interop.PowerPoint.AnimationBehaviors b, Microsoft.Office.Interop.PowerPoint.AnimationBehaviors c)
        {
            try
            {
                // When the counts differ only the two counts are recorded and the behaviours are
                // not compared one by one, since positions would not line up.
                if (b.Count != c.Count)
                {
                    EffectDiff.AddChange(a, EffectDiff.DiffScope.Effect, EffectDiff.DiffSection.Behaviors, Resources3.StringTable.GetString2(68690), b.Count);
                    EffectDiff.AddChange(a, EffectDiff.DiffScope.Effect, EffectDiff.DiffSection.Behaviors, Resources3.StringTable.GetString2(68690), c.Count);
                }
                else
                {
                    // PowerPoint collections are 1-based, so the loop runs from 1 to Count
                    // inclusive.
                    for (int i = 1; i <= b.Count; i++)
                    {
                        Microsoft.Office.Interop.PowerPoint.AnimationBehavior d = b[i];
                        Microsoft.Office.Interop.PowerPoint.AnimationBehavior e = c[i];
                        CompareBehavior(ref a, d, e);
                    }
                }
            }
            catch
            {
            }
        }

        private static void CompareBehavior(ref List<EffectDiff.DiffEntry> a, Microsoft.Office.Interop.PowerPoint.AnimationBehavior b, Microsoft.Office.Interop.PowerPoint.AnimationBehavior c) {
        }
        
        public EffectDiff() {
            return;
        }
        
        public static Dictionary<string, List<object>> GetChangesFor(List<EffectDiff.DiffEntry> a, EffectDiff.DiffScope b, EffectDiff.DiffSection c)
        {
            // Entries are keyed by the (scope, section) pair, so each pair maps to at most one
            // entry and all its changes share one dictionary.
            int index = a.FindIndex((EffectDiff.DiffEntry d) => d.Scope == b && d.Section == c);
            if (index == -1)
            {
                // On first use of a scope and section an empty entry is appended, so the returned
                // dictionary is always live and mutations land in the list.
                a.Add(new EffectDiff.DiffEntry(b, c, null));
                index = a.Count - 1;
            }
            return a[index].Changes;
        }
        
        public static void AddChange(List<EffectDiff.DiffEntry> a, EffectDiff.DiffScope b, EffectDiff.DiffSection c, string d, object e)
        {
            Dictionary<string, List<object>> dictionary = EffectDiff.GetChangesFor(a, b, c);
            if (!dictionary.ContainsKey(d))
            {
                dictionary.Add(d, new List<object>());
            }
            // Values are appended in call order, so a property compared as a pair holds the first
            // effect's value at index 0 and the second's at index 1.
            dictionary[d].Add(e);
        }
        
        public class DiffEntry
        {
            public EffectDiff.DiffScope Scope;
            
            public EffectDiff.DiffSection Section;
            
            public Dictionary<string, List<object>> Changes;

            public DiffEntry()
            {
                this.Changes = new Dictionary<string, List<object>>();
            }

            /// <summary>
            /// A supplied dictionary replaces the fresh one and is shared by reference; passing
            /// null leaves an empty dictionary.
            /// </summary>
            public DiffEntry(EffectDiff.DiffScope a, EffectDiff.DiffSection b, Dictionary<string, List<object>> c = null)
            {
                this.Changes = new Dictionary<string, List<object>>();
                this.Scope = a;
                this.Section = b;
                if (c != null)
                {
                    this.Changes = c;
                }
            }
        }
        
    }
}
