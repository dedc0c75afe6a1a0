namespace AnimationEditor3
{
    internal partial class AnimationEditorForm
    {
        /// <summary>
        /// The step applied to the selected points. The list offers five items in this order; the
        /// names the handler switches on stand for the same values.
        /// </summary>
        internal enum PropertyChoice
        {
            First = 0,
            Second = 1,
            Third = 2,
            Fourth = 3,
            Fifth = 4,
            SpreadEven = Second,
            SpreadSmooth = Third,
            EditValues = Fourth,
            Reverse = Fifth
        }

        /// <summary>
        /// What changed, so the form knows which parts to refresh.
        /// </summary>
        private enum RefreshAction
        {
            SelectShape,
            SelectEffect,
            RefreshDetails
        }

        private partial class AnimationPointHolder
        {
            /// <summary>
            /// How the values of a behaviour are edited.
            /// </summary>
            public enum AnimationMode
            {
                Simple,
                FromTo,
                Points,
                Keyframes,
                Effect
            }
        }

        private partial class AnimationEntry
        {
            /// <summary>
            /// Which group the property belongs to (1 whole shape, 2 text and bullet, 3 picture,
            /// fill, line and shadow), in the order the group list offers them.
            /// </summary>
            public enum EffectBehavior
            {
                Property = 1,
                Color = 2,
                Set = 3
            }

            /// <summary>
            /// The kind of value the property takes (BuildEffectList: 1 numbers, 2 on/off, 3 a
            /// choice from a list, 4 colours); the remaining names tell effect classes apart.
            /// </summary>
            public enum EffectKind
            {
                Default = 0,
                Linear = Default,
                Numeric = 1,
                Boolean = 2,
                Toggle = Boolean,
                Switch = Boolean,
                Choice = 3,
                List = Choice,
                Color = 4,
                Enter = 5,
                Exit = 6,
                Emphasis = 7,
                Tag = 8,
                Position = 9,
                Scale = 10,
                X = 11
            }

            /// <summary>
            /// Which list of named values the property draws from (BuildEffectList: 2 font names,
            /// 3 shadow types); the on/off list is looked up under Boolean.
            /// </summary>
            public enum EntryKey
            {
                Default = 0,
                Boolean = 1,
                Toggle = Boolean,
                FontName = 2,
                Text = FontName,
                TextStyle = 3,
                Integer = TextStyle,
                X = 4,
                Z = 5,
                Full = 6,
                CennCent = 7,
                Attribute = 8,
                Color = 9
            }

            /// <summary>
            /// How the property's value is entered (BuildEffectList uses 0 to 5).
            /// </summary>
            public enum DirectionMode
            {
                None = 0,
                Scalar = 1,
                Index = 2,
                Angle = 3,
                Color = 4,
                Other = 5
            }
        }
    }
}
