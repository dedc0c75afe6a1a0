namespace ExpressionEngine
{
    /// <summary>
    /// What an operand holds: a number, a date, plain text, or a custom (bracketed) expression.
    /// </summary>
    internal enum ValueKind
    {
        Numeric_Real,
        DateTime,
        String,
        Custom
    }
}
