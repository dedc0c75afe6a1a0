namespace ExpressionEngine
{
    /// <summary>
    /// Kinds of operator, function and constant symbols. The declaration order is the binding
    /// order used by ComparePrecedence: a lower value binds tighter. Operands pushed as symbols
    /// (constants, the variable) come first, then the functions (Sin_Node to Ln_Node, kept
    /// together as one group), power and the unary signs, then the multiplicative, additive,
    /// relational, equality and logical groups, and the argument separator (Not) last. End marks
    /// an unknown symbol.
    /// </summary>
    internal enum SymbolKind
    {
        LeftBrace,
        RightBrace,
        Constant_Node,
        Var,
        Sin_Node,
        Cos_Node,
        Tan_Node,
        Min_Node,
        Max_Node,
        Abs_Node,
        Angle_To_Arc,
        Arc_To_Angle,
        Log_Node,
        Exp_Node,
        Pow_Node,
        Sqr_Node,
        Acos_Node,
        Cosh_Node,
        Asin_Node,
        Sinh_Node,
        Atan_Node,
        Tanh_Node,
        Rand_Node,
        Ceil_Node,
        Floor_Node,
        Ln_Node,
        Power,
        Neg,
        Pos,
        Mul,
        Div,
        Mod_Node,
        Add,
        Sub,
        LessThan,
        GreaterThan,
        LessEqual,
        GreaterEqual,
        Equal,
        NotEqual,
        And,
        Or,
        Not,
        Unknown,
        End
    }
}
