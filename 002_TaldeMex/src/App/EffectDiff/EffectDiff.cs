/*
 * Compares two PowerPoint animation effects and collects their differences as a list of DiffEntry
 * records, each keyed by a scope and section pair. CompareEffects checks general properties, then
 * hands timing, parameters, information and behaviors to helper comparers that append to the same
 * list. Every recorded difference goes through AddChange, which uses GetChangesFor to find or
 * create the entry for its scope and section. Within an entry, each property name maps to a list
 * holding the before value followed by the after value.
 */
namespace App.EffectDiff {
    using System;
    using System.Collections.Generic;
    using Microsoft.Office.Interop.PowerPoint;

    internal partial class EffectDiff {
        
        public static List<EffectDiff.DiffEntry> CompareEffects(Microsoft.Office.Interop.PowerPoint.Effect before, Microsoft.Office.Interop.PowerPoint.Effect after) {
            List<EffectDiff.DiffEntry> changes = new List<EffectDiff.DiffEntry>();
            
            // If reading any of these properties throws, the remaining general checks are skipped
            // silently, but the later section comparisons below still run.
            try
            {           
                // Each differing property gets two AddChange calls under the same name, before
                // first, so its list reads [before, after].
                if (before.EffectType != after.EffectType)
                {
                    EffectDiff.AddChange(changes, EffectDiff.DiffScope.Effect, EffectDiff.DiffSection.General, Resources3.StringTable.GetString2(68640), before.EffectType);
                    EffectDiff.AddChange(changes, EffectDiff.DiffScope.Effect, EffectDiff.DiffSection.General, Resources3.StringTable.GetString2(68640), after.EffectType);
                }

                if (before.Exit != after.Exit)
                {
                    EffectDiff.AddChange(changes, EffectDiff.DiffScope.Effect, EffectDiff.DiffSection.General, Resources3.StringTable.GetString2(68664), before.Exit);
                    EffectDiff.AddChange(changes, EffectDiff.DiffScope.Effect, EffectDiff.DiffSection.General, Resources3.StringTable.GetString2(68664), after.Exit);
                }

                if (before.Shape != after.Shape)
                {
                    EffectDiff.AddChange(changes, EffectDiff.DiffScope.Effect, EffectDiff.DiffSection.General, Resources3.StringTable.GetString2(68676), before.Shape);
                    EffectDiff.AddChange(changes, EffectDiff.DiffScope.Effect, EffectDiff.DiffSection.General, Resources3.StringTable.GetString2(68676), after.Shape);
                }
            }
            catch
            {
            }

            // These run outside the try block, so their order decides the order of any new
            // entries, because GetChangesFor appends new entries at the end.
            CompareTiming(ref changes, EffectDiff.DiffSection.Timing, before.Timing, after.Timing);
            
            CompareParameters(ref changes, before.EffectParameters, after.EffectParameters);
            CompareInformation(ref changes, before.EffectInformation, after.EffectInformation);
            CompareBehaviors(ref changes, before.Behaviors, after.Behaviors);
            
            return changes;
        }

        private static void CompareParameters(ref List<EffectDiff.DiffEntry> a, Microsoft.Office.Interop.PowerPoint.EffectParameters b, Microsoft.Office.Interop.PowerPoint.EffectParameters changes)
        {
        }
        
        private static void CompareInformation(ref List<EffectDiff.DiffEntry> a, Microsoft.Office.Interop.PowerPoint.EffectInformation b, Microsoft.Office.Interop.PowerPoint.EffectInformation changes)
        {
        
        }

        private static void CompareTiming(ref List<EffectDiff.DiffEntry> a, EffectDiff.DiffSection b, Microsoft.Office.Interop.PowerPoint.Timing changes, Microsoft.Office.Interop.PowerPoint.Timing d)
        {
        }

        private static void CompareBehaviors(ref List<EffectDiff.DiffEntry> a, Microsoft.Office.Interop.PowerPoint.AnimationBehaviors b, Microsoft.Office.Interop.PowerPoint.AnimationBehaviors changes)
        {
            // An exception from any pair ends the remaining pair comparisons without being
            // reported.
            try
            {
                // When counts differ, only the two counts are recorded and no individual behaviors
                // are compared; otherwise behaviors are paired by position.
                if (b.Count != changes.Count)
                {
                    EffectDiff.AddChange(a, EffectDiff.DiffScope.Effect, EffectDiff.DiffSection.Behaviors, Resources3.StringTable.GetString2(68690), b.Count);
                    EffectDiff.AddChange(a, EffectDiff.DiffScope.Effect, EffectDiff.DiffSection.Behaviors, Resources3.StringTable.GetString2(68690), changes.Count);
                }
                else
                {
                    // Office collections are 1-based, so the loop runs from 1 through Count
                    // inclusive.
                    for (int i = 1; i <= b.Count; i++)
                    {
                        Microsoft.Office.Interop.PowerPoint.AnimationBehavior d = b[i];
                        Microsoft.Office.Interop.PowerPoint.AnimationBehavior e = changes[i];
                        CompareBehavior(ref a, d, e);
                    }
                }
            }
            catch
            {
            }
        }

        private static void CompareBehavior(ref List<EffectDiff.DiffEntry> a, Microsoft.Office.Interop.PowerPoint.AnimationBehavior b, Microsoft.Office.Interop.PowerPoint.AnimationBehavior changes) {
        }
        
        public EffectDiff() {
            return;
        }
        
        /// <summary>
        /// Returns the live dictionary of the first entry matching both scope and section, so
        /// callers' edits land in the list directly.
        /// </summary>
        public static Dictionary<string, List<object>> GetChangesFor(List<EffectDiff.DiffEntry> entries, EffectDiff.DiffScope scope, EffectDiff.DiffSection section)
        {
            int index = entries.FindIndex((EffectDiff.DiffEntry d) => d.Scope == scope && d.Section == section);
            if (index == -1)
            {
                // Passing null lets the constructor create a fresh dictionary, and the new entry's
                // index is the last one.
                entries.Add(new EffectDiff.DiffEntry(scope, section, null));
                index = entries.Count - 1;
            }
            return entries[index].Changes;
        }
        
        /// <summary>
        /// For example, two calls with the same scope, section and name, with values 3 then 5,
        /// leave one entry whose list for that name is [3, 5].
        /// </summary>
        public static void AddChange(List<EffectDiff.DiffEntry> entries, EffectDiff.DiffScope scope, EffectDiff.DiffSection section, string name, object value)
        {
            Dictionary<string, List<object>> dictionary = EffectDiff.GetChangesFor(entries, scope, section);
            if (!dictionary.ContainsKey(name))
            {
                dictionary.Add(name, new List<object>());
            }
            dictionary[name].Add(value);
        }
        
        /// <summary>
        /// One group of changes for a scope and section; Changes maps a property name to the values
        /// recorded for it in call order.
        /// </summary>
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
            /// A null c keeps the fresh dictionary; a non-null c replaces it with the caller's own
            /// dictionary object, which is not copied.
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
