namespace AnimationEditor
{
    partial class AnimationEditor4
    {
        /// <summary>
        /// The step an effect action applies to the selected points. The list offers five items in
        /// this order; the names the handler switches on stand for the same values.
        /// </summary>
        internal enum EffectActionKind
        {
            None = 0,
            Add = 1,
            Insert = 2,
            Delete = 3,
            Reverse = 4,
            SpreadXY = Add,
            SpreadTime = Insert,
            EditValues = Delete
        }

        /// <summary>
        /// What changed, so the editor knows which parts to refresh.
        /// </summary>
        internal enum RefreshMode
        {
            SelShapeChange,
            EffectChange,
            PreviewChange
        }

        private partial class EditorState
        {
            /// <summary>
            /// How the values of a behaviour are edited.
            /// </summary>
            public enum EditMode
            {
                FromTo,
                Points,
                Keyframes
            }
        }

        private partial class PointValueKind
        {
            public enum ActionKind
            {
                Default,
                Boolean,
                Choice,
                Color,
                Enumeration,
                Integer,
                List,
                Number,
                Numeric,
                Option,
                Switch,
                Text,
                Toggle,
                Trianometric,
                Visibility,
                LPF,
                LPS,
                LTF,
                MsoAnimTypeColor,
                MsoAnimTypeMotion,
                MsoAnimTypeProperty
            }

            public enum ValueKind
            {
                SingleObject,
                TwoAttributes,
                Discrete,
                Enumeration,
                FontName,
                Integer,
                Number,
                Numeric,
                Option,
                Percent,
                Text,
                Toggle,
                Trianometric
            }

            public enum ChoiceValue
            {
                Animation,
                BuiltinOld,
                WPP,
                Entrance,
                Emphasis,
                Exit
            }

            public enum EffectDirection
            {
                non,
                Single,
                Doubly,
                Triple,
                Quartic,
                LPF
            }
        }
    }
}
