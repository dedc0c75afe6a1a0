/*
 * Turns an infix expression string into postfix order and evaluates it numerically. The
 * constructor fills the operator list and calls Parse. Parse checks bracket balance, then cuts the
 * text at operator characters with FindOperatorIndex, widens each operator into a longer name with
 * MatchSymbol and maps it to a kind with GetSymbolKind. It orders operators by ComparePrecedence
 * on a stack and stores the result in m_outputQueue. Evaluate walks that queue with an operand
 * stack, substituting p_t for the Var symbol. Every literal symbol and message comes from
 * StringTable.GetString2, so the recognised syntax is defined by those table entries.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using Resources3;

namespace ExpressionEngine
{
    internal partial class ExpressionEvaluator
    {
        #region Private variables...
        /// <summary>
        /// Holds the parsed postfix sequence of Token and SymbolToken items. Parse pushes them in
        /// reverse, so enumerating this stack from top to bottom, as Evaluate and BuildDisplayText
        /// do, yields the items in evaluation order. Parse clears it first, so after a rejected
        /// expression it is empty.
        /// </summary>
        private Stack<object> m_outputQueue;
        /// <summary>
        /// Caches the text joined by BuildDisplayText; it stays null until the first call builds
        /// it, and later calls return it as is.
        /// </summary>
        private string m_displayText;
        /// <summary>
        /// Operator strings consulted by FindOperatorIndex; the constructor must fill this before
        /// calling Parse, because the scan reads it.
        /// </summary>
        private List<string> m_operatorChars;
        #endregion

        #region Public methods...

        /// <summary>
        /// Returns the live stack, not a copy, so a caller that pushes or pops changes what
        /// Evaluate and BuildDisplayText later see. An empty stack means the last Parse rejected a
        /// blank or unbalanced expression.
        /// </summary>
        public Stack<object> GetOutputQueue()
        {
            return m_outputQueue;
        }

        public string BuildDisplayText()
        {
            // Builds only while the cache is null; with an empty queue nothing is appended, so
            // null is returned and the next call tries again.
            if (m_displayText == null)
            {
                // Walks top to bottom, which is postfix order, appending each item's text followed
                // by the table entry 57982 separator. For the queue operand a, operand b, Add
                // symbol the result is a, sep, b, sep, Add text, sep, with the separator also
                // trailing the last item.
                foreach (object item in GetOutputQueue())
                {
                    if (item is Token)
                        m_displayText += ((Token)item).Value + StringTable.GetString2(57982);

                    if (item is SymbolToken)
                        m_displayText += ((SymbolToken)item).Value + StringTable.GetString2(57982);
                }
            }

            return m_displayText;
        }
        #endregion

        #region Private methods...

        /// <summary>
        /// Checks two balance rules one character at a time and keeps the open state in tOpen.
        /// Characters from table string 407018 toggle: the first occurrence is added and the next
        /// identical one removes it. Among the 407026 characters, the 72234 string opens and 59442
        /// closes, and a closer with no open 72234 in tOpen returns false at once. Example: toggle,
        /// opener, toggle, closer leaves tOpen as t, then t plus opener, then opener, then empty,
        /// so the result is true.
        /// </summary>
        private bool IsBalanced(string p_expression)
        {
            string tOpen = "";

            for (int i = 0; i < p_expression.Length; i++)
            {
                string tChr = p_expression.Substring(i, 1);

                // Substring(i, 1) isolates one character, so Contains tests membership in the
                // whole toggle set rather than a multi-character match.
                if (StringTable.GetString2(407018).Contains(tChr))
                {
                    // Removing the first matching occurrence pairs a repeated toggle character
                    // with its earlier opener; a third occurrence opens it again.
                    if (tOpen.Contains(tChr))
                        tOpen = tOpen.Remove(tOpen.IndexOf(tChr), 1);
                    else
                        tOpen += tChr;
                }
                else if (StringTable.GetString2(407026).Contains(tChr))
                {
                    // Only the 72234 and 59442 members of this set change state; any other
                    // character in it is passed over.
                    if (tChr == StringTable.GetString2(72234))
                        tOpen += tChr;
                    else if (tChr == StringTable.GetString2(59442))
                    {
                        // One opener is removed per closer, so the count of closers can never
                        // exceed the openers seen so far without returning false.
                        if (tOpen.Contains(StringTable.GetString2(72234)))
                            tOpen = tOpen.Remove(tOpen.IndexOf(StringTable.GetString2(72234)), 1);
                        else
                            return false;
                    }
                }
            }

            // Also true for text containing none of these characters; any opener or toggle left
            // open makes it false.
            return tOpen == "";
        }

        /// <summary>
        /// Returns the index of the first character outside any toggled region that equals p_target
        /// when p_target is non-empty, or otherwise occurs in some m_operatorChars entry, and -1 if
        /// there is none. Because Exists uses Contains, a character that appears inside a longer
        /// multi-character entry also counts, so letters used in function names split operands just
        /// as single-character operators do.
        /// </summary>
        private int FindOperatorIndex(string p_expression, string p_target)
        {
            string tQuotes = "";

            for (int i = 0; i < p_expression.Length; i++)
            {
                string tChr = p_expression.Substring(i, 1);

                // The toggle state is updated before the check below. An opening toggle is
                // therefore never returned, while a closing one empties tQuotes and is then tested
                // like any other character.
                if (StringTable.GetString2(407018).Contains(tChr))
                {
                    if (tQuotes.Contains(tChr))
                        tQuotes = tQuotes.Remove(tQuotes.IndexOf(tChr), 1);
                    else
                        tQuotes += tChr;
                }

                // Characters count only while no toggle is open, so operator characters inside a
                // toggled region stay part of the surrounding operand.
                if (tQuotes == "")
                {
                    if (p_target != "")
                    {
                        if (p_target == tChr)
                            return i;
                    }
                    else if (m_operatorChars.Exists(x => x.Contains(tChr)))
                        return i;
                }
            }

            // -1 means the whole string, or everything outside toggled regions, holds no candidate
            // character.
            return -1;
        }
        #endregion

        #region 构造函数...

        /// <summary>
        /// Builds the operator list and parses at once. The bool from Parse is discarded, so
        /// callers detect failure by an empty GetOutputQueue() or a null from Evaluate.
        /// </summary>
        public ExpressionEvaluator(string p_expression)
        {
            m_outputQueue = new Stack<object>();
            // The list mixes single-character operator strings, the 407052 terminator that Parse
            // appends, and the longer names that GetSymbolKind maps to function, constant and Var
            // kinds. Each character of those names therefore becomes an operand boundary in
            // FindOperatorIndex.
            m_operatorChars = new List<string>(
                new string[]
                {
                    StringTable.GetString2(72234), StringTable.GetString2(59442),
                    StringTable.GetString2(407034), StringTable.GetString2(407040),
                    StringTable.GetString2(64558), StringTable.GetString2(64552), StringTable.GetString2(121688),
                    StringTable.GetString2(56444), StringTable.GetString2(56450),
                    StringTable.GetString2(64576), StringTable.GetString2(64582),
                    StringTable.GetString2(407046), StringTable.GetString2(133526), StringTable.GetString2(60816),
                    StringTable.GetString2(57982), StringTable.GetString2(407052),

                    StringTable.GetString2(407058), StringTable.GetString2(407068), StringTable.GetString2(407078),
                    StringTable.GetString2(407088), StringTable.GetString2(407098), StringTable.GetString2(407108),
                    StringTable.GetString2(407118), StringTable.GetString2(407128), StringTable.GetString2(113690),
                    StringTable.GetString2(407138), StringTable.GetString2(407148), StringTable.GetString2(407158),
                    StringTable.GetString2(407170), StringTable.GetString2(407182), StringTable.GetString2(407194),
                    StringTable.GetString2(407206), StringTable.GetString2(407218), StringTable.GetString2(407230),
                    StringTable.GetString2(407242), StringTable.GetString2(407254), StringTable.GetString2(407266),
                    StringTable.GetString2(407280), StringTable.GetString2(56346), StringTable.GetString2(56404),
                    StringTable.GetString2(57152), StringTable.GetString2(57184), StringTable.GetString2(58448),
                    StringTable.GetString2(407288), StringTable.GetString2(56556), StringTable.GetString2(56572),
                    StringTable.GetString2(56170), StringTable.GetString2(56258), StringTable.GetString2(57966),
                    StringTable.GetString2(407302), StringTable.GetString2(407318), StringTable.GetString2(69162),
                    StringTable.GetString2(347686)
                }
            );

            Parse(p_expression);
        }

        /// <summary>
        /// Converts the infix text to postfix with an operator stack. Operands go straight to
        /// tOutput, while operators wait on tOperators until a closing bracket, a looser incoming
        /// operator or the end of input releases them. It returns false, leaving m_outputQueue
        /// empty, for blank or unbalanced text, and true otherwise.
        /// </summary>
        public bool Parse(string p_expression)
        {
            // Clearing first means a rejected expression also discards the result of any earlier
            // parse.
            m_outputQueue.Clear();

            // Trim only serves this emptiness test; the expression itself keeps its spaces until
            // each operand is trimmed below.
            if (p_expression.Trim() == "")
                return false;
            else if (!IsBalanced(p_expression))
                return false;

            // Lowercasing after the balance check makes every later symbol comparison independent
            // of input case.
            p_expression = p_expression.ToLower();

            // tOutput gathers postfix items in production order; at the end it is reversed into
            // m_outputQueue so that enumeration matches that order.
            Stack<object> tOutput = new Stack<object>();
            Stack<SymbolToken> tOperators = new Stack<SymbolToken>();

            // tPreOp remembers the last symbol consumed, which lets the Sub-after-bracket case
            // below tell a unary use from a binary one.
            SymbolKind tKind = SymbolKind.End;
            string tOperand = "", tPreOp = "";

            int tIdx = 0;
            string tSymbol = "";

            tIdx = FindOperatorIndex(p_expression, "");
            // The appended terminator is itself an m_operatorChars entry, which gives the scan an
            // operator position at the very end, so the last operand is emitted before the loop
            // exits on it.
            p_expression += StringTable.GetString2(407052);

            while (true)
            {
                // Each pass rescans the shortened remainder from its start, so tIdx is always
                // relative to the current p_expression.
                tIdx = FindOperatorIndex(p_expression, "");

                // The text before the operator, trimmed, is the operand. Token's string
                // constructor classifies it, and its Value stays that raw text until Evaluate
                // replaces it with computed doubles.
                tOperand = p_expression.Substring(0, tIdx).Trim();
                tSymbol = p_expression.Substring(tIdx, 1);

                // Two operators in a row, or an operator at the very start, leave an empty operand
                // that pushes nothing.
                if (tOperand != "")
                    tOutput.Push(new Token(tOperand, tOperand));

                // The operand before the terminator was already emitted just above, so breaking
                // here loses nothing.
                if (tSymbol == StringTable.GetString2(407052))
                    break;

                // The opener is kept on the operator stack as a LeftBrace marker that limits
                // popping; it is never emitted to the output.
                if (tSymbol == StringTable.GetString2(72234))
                {
                    tPreOp = tSymbol;

                    tOperators.Push(new SymbolToken(SymbolKind.LeftBrace, StringTable.GetString2(72234)));

                    // Skipping past the character and trimming keeps leading spaces out of the
                    // next operand.
                    p_expression = p_expression.Substring(tIdx + 1).Trim();
                }
                else if (tSymbol == StringTable.GetString2(59442))
                {
                    // Pops operators into the output until the matching LeftBrace, which is
                    // discarded rather than emitted; if none is on the stack the loop simply
                    // empties it.
                    while (tOperators.Count > 0)
                    {
                        if (tOperators.Peek().Type != SymbolKind.LeftBrace)
                            tOutput.Push(tOperators.Pop());
                        else
                        {
                            tOperators.Pop();
                            break;
                        }
                    }

                    tPreOp = tSymbol;

                    p_expression = p_expression.Substring(tIdx + 1).Trim();
                }
                else
                {
                    // MatchSymbol may extend the single character to a longer name and advance
                    // tIdx past its extra characters, and GetSymbolKind then maps the final text.
                    // Example: a three-character name found at index 0 leaves tIdx at 2, so
                    // Substring(tIdx + 1) resumes at index 3.
                    tSymbol = SymbolToken.MatchSymbol(tSymbol, p_expression, ref tIdx);
                    tKind = SymbolToken.GetSymbolKind(tSymbol);

                    // End marks text GetSymbolKind does not recognise; it is consumed without
                    // producing any token.
                    if (tKind == SymbolKind.End)
                    {
                        tPreOp = tSymbol;
                        p_expression = p_expression.Substring(tIdx + 1).Trim();
                    }
                    else if (tOperators.Count == 0 || tOperators.Peek().Type == SymbolKind.LeftBrace)
                    {
                        // A Sub that comes right after an opening bracket, with that bracket still
                        // on top of the stack, becomes unary Neg. Evaluate then negates one
                        // operand instead of needing two.
                        if (tKind == SymbolKind.Sub && tOperators.Count > 0 && tOperators.Peek().Type == SymbolKind.LeftBrace && tPreOp == StringTable.GetString2(72234))
                            tKind = SymbolKind.Neg;

                        tPreOp = tSymbol;
                        // With an empty stack or a bracket on top there is nothing to compare
                        // against, so the operator is pushed directly.
                        tOperators.Push(new SymbolToken(tKind, tSymbol));

                        p_expression = p_expression.Substring(tIdx + 1).Trim();
                    }
                    else
                    {
                        // ComparePrecedence returns 1 when the incoming kind binds tighter than
                        // the stacked one, so it can wait on top without popping anything.
                        if (SymbolToken.ComparePrecedence(tKind, tOperators.Peek().Type) > 0)
                        {
                            tOperators.Push(new SymbolToken(tKind, tSymbol));
                        }
                        else
                        {
                            // Otherwise the loop pops every stacked operator of equal or tighter
                            // binding, stops at a LeftBrace or a looser operator, and then pushes
                            // the new one. Because equal precedence pops, operators of one group
                            // combine left to right: with two Sub operators in a row, the first is
                            // emitted before the second is stacked.
                            while (true)
                            {
                                if (tOperators.Count <= 0)
                                {
                                    tOperators.Push(new SymbolToken(tKind, tSymbol));
                                    break;
                                }
                                // The LeftBrace test keeps popping from crossing into an enclosing
                                // bracket group.
                                if (SymbolToken.ComparePrecedence(tKind, tOperators.Peek().Type) <= 0 && tOperators.Peek().Type != SymbolKind.LeftBrace)
                                {
                                    tOutput.Push(tOperators.Pop());
                                    // Popping the last operator empties the stack, so the new
                                    // operator is pushed here and the loop ends without another
                                    // Peek.
                                    if (tOperators.Count == 0)
                                    {
                                        tOperators.Push(new SymbolToken(tKind, tSymbol));
                                        break;
                                    }
                                    continue;
                                }

                                tOperators.Push(new SymbolToken(tKind, tSymbol));
                                break;
                            }
                        }

                        // The remainder advances past the whole symbol in both branches of this
                        // comparison, including the direct push above.
                        p_expression = p_expression.Substring(tIdx + 1).Trim();
                    }
                }
            }

            // Operators still stacked at the end are flushed in pop order, latest first, which
            // completes the postfix sequence.
            while (true)
            {
                if (tOperators.Count <= 0) break;

                tOutput.Push(tOperators.Pop());
            }

            // Reversing puts the first postfix item on top, so foreach over m_outputQueue visits
            // the items in the order they were produced.
            while (tOutput.Count > 0)
                m_outputQueue.Push(tOutput.Pop());

            return true;
        }

        /// <summary>
        /// Runs the postfix items with an operand stack: each Token is pushed, and each SymbolToken
        /// consumes operands and pushes a Numeric_Real result. p_t is the value used for every Var
        /// symbol. p_deg selects whether trigonometric and hyperbolic arguments are scaled. Returns
        /// null if the queue is empty or if the walk does not end with exactly one operand.
        /// </summary>
        public object Evaluate(double p_t = 0, bool p_deg = false)
        {
            // An empty queue comes from a rejected Parse, so null is how a caller tells a blank or
            // unbalanced expression apart here.
            if (m_outputQueue.Count == 0)
                return null;

            Stack<Token> tOperands = new Stack<Token>();
            object tRet = null;
            Token tFirst;
            Token tSecond;
            // A fresh Random is built on every call, seeded with the hash code of the
            // RNGCryptoServiceProvider instance; only the Rand_Node case reads it.
            RNGCryptoServiceProvider tRNGc = new RNGCryptoServiceProvider();
            Random rndB = new Random(tRNGc.GetHashCode());

            // Relies on the ordering Parse set up: Stack enumeration runs top to bottom, which
            // here is postfix order.
            foreach (object item in m_outputQueue)
            {
                if (item is Token)
                {
                    tOperands.Push((Token)item);
                }
                else
                {
                    switch (((SymbolToken)item).Type)
                    {
                        case SymbolKind.Mul:
                            // In the binary cases tFirst is the right operand, the one pushed
                            // last, and tSecond is the left. Example: postfix 6, 2, Mul pops 2
                            // then 6 and pushes 12. With fewer than two operands the case does
                            // nothing and the walk continues.
                            if (tOperands.Count >= 2)
                            {
                                tFirst = tOperands.Pop();
                                tSecond = tOperands.Pop();

                                // Each operand is checked with IsNumeric before parsing. A
                                // non-numeric one, such as a String-classified operand, throws an
                                // Exception with a table message instead of reaching double.Parse.
                                // Results are stored as doubles and read back through ToString by
                                // the next case.
                                if (Token.IsNumeric(tFirst.Value) && Token.IsNumeric(tSecond.Value))
                                    tOperands.Push(new Token(ValueKind.Numeric_Real, double.Parse(tSecond.Value.ToString()) * double.Parse(tFirst.Value.ToString())));
                                else
                                    throw new Exception(StringTable.GetString2(407326));
                            }
                            break;

                        // Div computes left divided by right under double rules, so a zero divisor
                        // gives infinity or NaN rather than an exception: 1 and 0 give positive
                        // infinity.
                        case SymbolKind.Div:
                            if (tOperands.Count >= 2)
                            {
                                tFirst = tOperands.Pop();
                                tSecond = tOperands.Pop();

                                if (Token.IsNumeric(tFirst.Value) && Token.IsNumeric(tSecond.Value))
                                    tOperands.Push(new Token(ValueKind.Numeric_Real, double.Parse(tSecond.Value.ToString()) / double.Parse(tFirst.Value.ToString())));
                                else
                                    throw new Exception(StringTable.GetString2(407360));
                            }
                            break;

                        // Mod_Node uses the C# remainder, whose sign follows the left operand: -7
                        // and 3 give -1.
                        case SymbolKind.Mod_Node:
                            if (tOperands.Count >= 2)
                            {
                                tFirst = tOperands.Pop();
                                tSecond = tOperands.Pop();

                                if (Token.IsNumeric(tFirst.Value) && Token.IsNumeric(tSecond.Value))
                                    tOperands.Push(new Token(ValueKind.Numeric_Real, double.Parse(tSecond.Value.ToString()) % double.Parse(tFirst.Value.ToString())));
                                else
                                    throw new Exception(StringTable.GetString2(407394));
                            }
                            break;

                        case SymbolKind.Add:
                            if (tOperands.Count >= 2)
                            {
                                tFirst = tOperands.Pop();
                                tSecond = tOperands.Pop();

                                if (Token.IsNumeric(tFirst.Value) && Token.IsNumeric(tSecond.Value))
                                    tOperands.Push(new Token(ValueKind.Numeric_Real, double.Parse(tSecond.Value.ToString()) + double.Parse(tFirst.Value.ToString())));
                                else
                                    throw new Exception(StringTable.GetString2(407428));
                            }
                            break;

                        // Operand order matters here: postfix 8, 3, Sub yields 8 - 3 = 5.
                        case SymbolKind.Sub:
                            if (tOperands.Count >= 2)
                            {
                                tFirst = tOperands.Pop();
                                tSecond = tOperands.Pop();

                                if (Token.IsNumeric(tFirst.Value) && Token.IsNumeric(tSecond.Value))
                                    tOperands.Push(new Token(ValueKind.Numeric_Real, double.Parse(tSecond.Value.ToString()) - double.Parse(tFirst.Value.ToString())));
                                else
                                    throw new Exception(StringTable.GetString2(407462));
                            }
                            break;

                        // The unary cases pop without a count check, so an empty operand stack
                        // makes Stack.Pop throw InvalidOperationException.
                        case SymbolKind.Sin_Node:
                            tFirst = tOperands.Pop();

                            // When p_deg is false the argument is multiplied by PI/180 before
                            // Math.Sin; when true it is passed unchanged. Example: 90 with p_deg
                            // false becomes PI/2 and yields 1.
                            if (Token.IsNumeric(tFirst.Value))
                                tOperands.Push(new Token(ValueKind.Numeric_Real, Math.Sin(double.Parse(tFirst.Value.ToString()) * (p_deg ? 1 : (Math.PI / 180)))));
                            else
                                throw new Exception(StringTable.GetString2(407496));
                            break;

                        // Uses the same p_deg scaling as Sin_Node: 180 with p_deg false becomes PI
                        // and yields -1.
                        case SymbolKind.Cos_Node:
                            tFirst = tOperands.Pop();

                            if (Token.IsNumeric(tFirst.Value))
                                tOperands.Push(new Token(ValueKind.Numeric_Real, Math.Cos(double.Parse(tFirst.Value.ToString()) * (p_deg ? 1 : (Math.PI / 180)))));
                            else
                                throw new Exception(StringTable.GetString2(407496));
                            break;

                        // Uses the same p_deg scaling as Sin_Node; 45 with p_deg false becomes
                        // PI/4 and yields about 1.
                        case SymbolKind.Tan_Node:
                            tFirst = tOperands.Pop();

                            if (Token.IsNumeric(tFirst.Value))
                                tOperands.Push(new Token(ValueKind.Numeric_Real, Math.Tan(double.Parse(tFirst.Value.ToString()) * (p_deg ? 1 : (Math.PI / 180)))));
                            else
                                throw new Exception(StringTable.GetString2(407496));
                            break;

                        // Min_Node and Max_Node take two operands like the other binary cases, but
                        // operand order does not change their result.
                        case SymbolKind.Min_Node:
                            if (tOperands.Count >= 2)
                            {
                                tFirst = tOperands.Pop();
                                tSecond = tOperands.Pop();

                                if (Token.IsNumeric(tFirst.Value) && Token.IsNumeric(tSecond.Value))
                                    tOperands.Push(new Token(ValueKind.Numeric_Real, Math.Min(double.Parse(tSecond.Value.ToString()), double.Parse(tFirst.Value.ToString()))));
                                else
                                    throw new Exception(StringTable.GetString2(407462));
                            }
                            break;

                        case SymbolKind.Max_Node:
                            if (tOperands.Count >= 2)
                            {
                                tFirst = tOperands.Pop();
                                tSecond = tOperands.Pop();

                                if (Token.IsNumeric(tFirst.Value) && Token.IsNumeric(tSecond.Value))
                                    tOperands.Push(new Token(ValueKind.Numeric_Real, Math.Max(double.Parse(tSecond.Value.ToString()), double.Parse(tFirst.Value.ToString()))));
                                else
                                    throw new Exception(StringTable.GetString2(407462));
                            }
                            break;

                        // Abs_Node applies no scaling: -3.5 yields 3.5.
                        case SymbolKind.Abs_Node:
                            tFirst = tOperands.Pop();

                            if (Token.IsNumeric(tFirst.Value))
                                tOperands.Push(new Token(ValueKind.Numeric_Real, Math.Abs(double.Parse(tFirst.Value.ToString()))));
                            else
                                throw new Exception(StringTable.GetString2(407496));
                            break;

                        // Angle_To_Arc multiplies by 180/PI, so an operand of PI yields 180.
                        case SymbolKind.Angle_To_Arc:
                            tFirst = tOperands.Pop();

                            if (Token.IsNumeric(tFirst.Value))
                            {
                                double tRet1 = double.Parse(tFirst.Value.ToString());
                                tOperands.Push(new Token(ValueKind.Numeric_Real, tRet1 * 180 / Math.PI));
                            }
                            else
                                throw new Exception(StringTable.GetString2(407496));
                            break;

                        // Arc_To_Angle divides by 180 and then multiplies by PI, the inverse of
                        // Angle_To_Arc: 180 yields PI.
                        case SymbolKind.Arc_To_Angle:
                            tFirst = tOperands.Pop();

                            if (Token.IsNumeric(tFirst.Value))
                            {
                                double tRet2 = double.Parse(tFirst.Value.ToString());
                                tOperands.Push(new Token(ValueKind.Numeric_Real, tRet2 / 180 * Math.PI));
                            }
                            else
                                throw new Exception(StringTable.GetString2(407496));
                            break;

                        // Math.Log(value, base) receives the right operand as the value and the
                        // left operand as the base: postfix 2, 8, Log_Node gives Math.Log(8, 2) =
                        // 3.
                        case SymbolKind.Log_Node:
                            if (tOperands.Count >= 2)
                            {
                                tFirst = tOperands.Pop();
                                tSecond = tOperands.Pop();

                                if (Token.IsNumeric(tFirst.Value) && Token.IsNumeric(tSecond.Value))
                                    tOperands.Push(new Token(ValueKind.Numeric_Real, Math.Log(double.Parse(tFirst.Value.ToString()), double.Parse(tSecond.Value.ToString()))));
                                else
                                    throw new Exception(StringTable.GetString2(407496));
                            }

                            break;

                        case SymbolKind.Exp_Node:
                            tFirst = tOperands.Pop();

                            if (Token.IsNumeric(tFirst.Value))
                                tOperands.Push(new Token(ValueKind.Numeric_Real, Math.Exp(double.Parse(tFirst.Value.ToString()))));
                            else
                                throw new Exception(StringTable.GetString2(407496));
                            break;

                        // Pow_Node raises the left operand to the right: postfix 2, 3 gives 8. The
                        // Power case below computes the same thing.
                        case SymbolKind.Pow_Node:
                            if (tOperands.Count >= 2)
                            {
                                tFirst = tOperands.Pop();
                                tSecond = tOperands.Pop();

                                if (Token.IsNumeric(tFirst.Value) && Token.IsNumeric(tSecond.Value))
                                    tOperands.Push(new Token(ValueKind.Numeric_Real, Math.Pow(double.Parse(tSecond.Value.ToString()), double.Parse(tFirst.Value.ToString()))));
                                else
                                    throw new Exception(StringTable.GetString2(407496));
                            }
                            break;

                        // Sqr_Node takes the square root through Math.Sqrt, so a negative operand
                        // yields NaN.
                        case SymbolKind.Sqr_Node:
                            tFirst = tOperands.Pop();

                            if (Token.IsNumeric(tFirst.Value))
                                tOperands.Push(new Token(ValueKind.Numeric_Real, Math.Sqrt(double.Parse(tFirst.Value.ToString()))));
                            else
                                throw new Exception(StringTable.GetString2(407496));
                            break;

                        // Acos_Node, Asin_Node and Atan_Node pass the operand unscaled whatever
                        // p_deg is, and Math returns radians; an Acos operand outside -1 to 1
                        // gives NaN.
                        case SymbolKind.Acos_Node:
                            tFirst = tOperands.Pop();

                            if (Token.IsNumeric(tFirst.Value))
                                tOperands.Push(new Token(ValueKind.Numeric_Real, Math.Acos(double.Parse(tFirst.Value.ToString()))));
                            else
                                throw new Exception(StringTable.GetString2(407496));
                            break;

                        // Uses the same p_deg scaling as Sin_Node before Math.Cosh.
                        case SymbolKind.Cosh_Node:
                            tFirst = tOperands.Pop();

                            if (Token.IsNumeric(tFirst.Value))
                                tOperands.Push(new Token(ValueKind.Numeric_Real, Math.Cosh(double.Parse(tFirst.Value.ToString()) * (p_deg ? 1 : (Math.PI / 180)))));
                            else
                                throw new Exception(StringTable.GetString2(407496));
                            break;

                        case SymbolKind.Asin_Node:
                            tFirst = tOperands.Pop();

                            if (Token.IsNumeric(tFirst.Value))
                                tOperands.Push(new Token(ValueKind.Numeric_Real, Math.Asin(double.Parse(tFirst.Value.ToString()))));
                            else
                                throw new Exception(StringTable.GetString2(407496));
                            break;

                        case SymbolKind.Sinh_Node:
                            tFirst = tOperands.Pop();

                            if (Token.IsNumeric(tFirst.Value))
                                tOperands.Push(new Token(ValueKind.Numeric_Real, Math.Sinh(double.Parse(tFirst.Value.ToString()) * (p_deg ? 1 : (Math.PI / 180)))));
                            else
                                throw new Exception(StringTable.GetString2(407496));
                            break;

                        case SymbolKind.Atan_Node:
                            tFirst = tOperands.Pop();

                            if (Token.IsNumeric(tFirst.Value))
                                tOperands.Push(new Token(ValueKind.Numeric_Real, Math.Atan(double.Parse(tFirst.Value.ToString()))));
                            else
                                throw new Exception(StringTable.GetString2(407536));
                            break;

                        // NextDouble lies in [0, 1), so an operand of 10 yields a value from 0 up
                        // to, but not including, 10.
                        case SymbolKind.Rand_Node:
                            tFirst = tOperands.Pop();
                            if (Token.IsNumeric(tFirst.Value))
                                tOperands.Push(new Token(ValueKind.Numeric_Real, rndB.NextDouble() * double.Parse(tFirst.Value.ToString())));
                            else
                                throw new Exception(StringTable.GetString2(407536));
                            break;

                        // Ceiling rounds toward positive infinity: 2.1 gives 3, and -2.9 gives -2.
                        case SymbolKind.Ceil_Node:
                            tFirst = tOperands.Pop();
                            if (Token.IsNumeric(tFirst.Value))
                                tOperands.Push(new Token(ValueKind.Numeric_Real, Math.Ceiling(double.Parse(tFirst.Value.ToString()))));
                            else
                                throw new Exception(StringTable.GetString2(407536));
                            break;

                        // Floor rounds toward negative infinity: 2.9 gives 2, and -2.1 gives -3.
                        case SymbolKind.Floor_Node:
                            tFirst = tOperands.Pop();
                            if (Token.IsNumeric(tFirst.Value))
                                tOperands.Push(new Token(ValueKind.Numeric_Real, Math.Floor(double.Parse(tFirst.Value.ToString()))));
                            else
                                throw new Exception(StringTable.GetString2(407536));
                            break;

                        // Ln_Node is the natural logarithm: 0 gives negative infinity and a
                        // negative operand gives NaN.
                        case SymbolKind.Ln_Node:
                            tFirst = tOperands.Pop();
                            if (Token.IsNumeric(tFirst.Value))
                                tOperands.Push(new Token(ValueKind.Numeric_Real, Math.Log(double.Parse(tFirst.Value.ToString()))));
                            else
                                throw new Exception(StringTable.GetString2(407536));
                            break;

                        // Constant_Node symbols consume no operands. Only the two table strings
                        // compared here push a value, Math.E or Math.PI, and any other constant
                        // text leaves the stack unchanged.
                        case SymbolKind.Constant_Node:
                            string tConstant = ((SymbolToken)item).Value;
                            if (tConstant == StringTable.GetString2(69162))
                                tOperands.Push(new Token(ValueKind.Numeric_Real, Math.E));
                            else if (tConstant == StringTable.GetString2(407318))
                                tOperands.Push(new Token(ValueKind.Numeric_Real, Math.PI));

                            break;

                        // Every Var occurrence pushes p_t, so one parse can be evaluated
                        // repeatedly for different p_t values without parsing again.
                        case SymbolKind.Var:
                            tOperands.Push(new Token(ValueKind.Numeric_Real, p_t));

                            break;

                        // Neg multiplies by -1, so 4 becomes -4.
                        case SymbolKind.Neg:
                            tFirst = tOperands.Pop();

                            if (Token.IsNumeric(tFirst.Value))
                                tOperands.Push(new Token(ValueKind.Numeric_Real, double.Parse(tFirst.Value.ToString()) * -1));
                            else
                                throw new Exception(StringTable.GetString2(407536));
                            break;

                        // Power takes the binary path with the same operand order as Pow_Node.
                        case SymbolKind.Power:
                            if (tOperands.Count >= 2)
                            {
                                tFirst = tOperands.Pop();
                                tSecond = tOperands.Pop();

                                if (Token.IsNumeric(tFirst.Value) && Token.IsNumeric(tSecond.Value))
                                    tOperands.Push(new Token(ValueKind.Numeric_Real, Math.Pow(double.Parse(tSecond.Value.ToString()), double.Parse(tFirst.Value.ToString()))));
                                else
                                    throw new Exception(StringTable.GetString2(407496));
                            }
                            break;
                        // Uses the same p_deg scaling as Sin_Node before Math.Tanh.
                        case SymbolKind.Tanh_Node:
                            tFirst = tOperands.Pop();

                            if (Token.IsNumeric(tFirst.Value))
                                tOperands.Push(new Token(ValueKind.Numeric_Real, Math.Tanh(double.Parse(tFirst.Value.ToString()) * (p_deg ? 1 : (Math.PI / 180)))));
                            else
                                throw new Exception(StringTable.GetString2(407496));
                            break;
                        // Kinds with no case here, including the comparison and logical kinds
                        // GetSymbolKind can return, are skipped and leave the operands untouched.
                        default:
                            break;
                    }
                }
            }

            // A single remaining operand is the result. A lone operand taken straight from the
            // text returns its raw string Value, while any computed result is a boxed double. Zero
            // or several leftovers give null.
            if (tOperands.Count == 1)
            {
                tRet = tOperands.Pop().Value;
            }
            return tRet;
        }
        #endregion

        /// <summary>
        /// Pairs a SymbolKind with the lowercased text it was matched from; its static helpers turn
        /// raw characters into kinds and rank those kinds.
        /// </summary>
        public class SymbolToken
        {
            #region Public variables...
            private SymbolKind _type;

            public SymbolKind Type
            {
                get
                {
                    return _type;
                }
                set
                {
                    _type = value;
                }
            }

            private string _value;

            public string Value
            {
                get
                {
                    return _value;
                }
                set
                {
                    _value = value;
                }
            }
            #endregion

            #region Public methods...
            public SymbolToken(SymbolKind p_type, string p_value)
            {
                Type = p_type;
                Value = p_value;
            }

            /// <summary>
            /// Given the single character p_symbol found at p_index in p_expression, compares
            /// longer table strings at that position and returns the first one that matches. It
            /// advances p_index by that string's length minus one, so the caller's
            /// Substring(p_index + 1) skips the whole symbol. Characters with no branch come back
            /// unchanged and leave p_index as it was.
            /// </summary>
            public static string MatchSymbol(string p_symbol, string p_expression, ref int p_index)
            {
                if (p_symbol == StringTable.GetString2(64576))
                {
                    if (p_expression.Length >= 2)
                    {
                        if (p_expression.Substring(p_index, 2) == StringTable.GetString2(407574))
                        {
                            p_index += 1;
                            return StringTable.GetString2(407574);
                        }
                        else if (p_expression.Substring(p_index, 2) == StringTable.GetString2(407582))
                        {
                            p_index += 1;
                            return StringTable.GetString2(407582);
                        }
                    }
                    // In this branch the single character itself is returned when neither
                    // two-character candidate matches.
                    return StringTable.GetString2(64576);
                }

                if (p_symbol == StringTable.GetString2(64582))
                {
                    if (p_expression.Length >= 2 && p_expression.Substring(p_index, 2) == StringTable.GetString2(407590))
                    {
                        p_index += 1;
                        return StringTable.GetString2(407590);
                    }
                    return StringTable.GetString2(64582);
                }

                // Candidates are tested in the order written, so the first one that matches at
                // p_index wins.
                if (p_symbol == StringTable.GetString2(53558))
                {
                    if (p_expression.Length >= 4 && p_expression.Substring(p_index, 4) == StringTable.GetString2(407206))
                    {
                        p_index += 3;
                        return StringTable.GetString2(407206);
                    }
                    else if (p_expression.Length >= 3 && p_expression.Substring(p_index, 3) == StringTable.GetString2(407058))
                    {
                        p_index += 2;
                        return StringTable.GetString2(407058);
                    }
                    else if (p_expression.Length >= 4 && p_expression.Substring(p_index, 4) == StringTable.GetString2(407158))
                    {
                        p_index += 3;
                        return StringTable.GetString2(407158);
                    }
                    // With no match the 133248 string is returned and p_index is unchanged.
                    // GetSymbolKind maps that string to End, so Parse skips just this one
                    // character.
                    return StringTable.GetString2(133248);
                }

                if (p_symbol == StringTable.GetString2(69174))
                {
                    if (p_expression.Length >= 4 && p_expression.Substring(p_index, 4) == StringTable.GetString2(407182))
                    {
                        p_index += 3;
                        return StringTable.GetString2(407182);
                    }
                    else if (p_expression.Length >= 3 && p_expression.Substring(p_index, 3) == StringTable.GetString2(407068))
                    {
                        p_index += 2;
                        return StringTable.GetString2(407068);
                    }
                    else if (p_expression.Length >= 4 && p_expression.Substring(p_index, 4) == StringTable.GetString2(407254))
                    {
                        p_index += 3;
                        return StringTable.GetString2(407254);
                    }
                    return StringTable.GetString2(133248);
                }

                if (p_symbol == StringTable.GetString2(62992))
                {
                    if (p_expression.Length >= 4 && p_expression.Substring(p_index, 4) == StringTable.GetString2(407230))
                    {
                        p_index += 3;
                        return StringTable.GetString2(407230);
                    }
                    else if (p_expression.Substring(p_index, 3) == StringTable.GetString2(407078))
                    {
                        p_index += 2;
                        return StringTable.GetString2(407078);
                    }
                    return StringTable.GetString2(133248);
                }

                if (p_symbol == StringTable.GetString2(69138))
                {
                    if (p_expression.Length >= 3 && p_expression.Substring(p_index, 3) == StringTable.GetString2(407088))
                    {
                        p_index += 2;
                        return StringTable.GetString2(407088);
                    }
                    else if (p_expression.Length >= 3 && p_expression.Substring(p_index, 3) == StringTable.GetString2(407098))
                    {
                        p_index += 2;
                        return StringTable.GetString2(407098);
                    }
                    return StringTable.GetString2(133248);
                }

                if (p_symbol == StringTable.GetString2(63074))
                {
                    if (p_expression.Length >= 3 && p_expression.Substring(p_index, 3) == StringTable.GetString2(407108))
                    {
                        p_index += 2;
                        return StringTable.GetString2(407108);
                    }
                    else if (p_expression.Length >= 4 && p_expression.Substring(p_index, 4) == StringTable.GetString2(407218))
                    {
                        p_index += 3;
                        return StringTable.GetString2(407218);
                    }
                    else if (p_expression.Length >= 4 && p_expression.Substring(p_index, 4) == StringTable.GetString2(407194))
                    {
                        p_index += 3;
                        return StringTable.GetString2(407194);
                    }
                    else if (p_expression.Length >= 4 && p_expression.Substring(p_index, 4) == StringTable.GetString2(407170))
                    {
                        p_index += 3;
                        return StringTable.GetString2(407170);
                    }
                    return StringTable.GetString2(133248);
                }

                if (p_symbol == StringTable.GetString2(130072))
                {
                    if (p_expression.Length >= 3 && p_expression.Substring(p_index, 3) == StringTable.GetString2(407118))
                    {
                        p_index += 2;
                        return StringTable.GetString2(407118);
                    }
                    return StringTable.GetString2(133248);
                }

                if (p_symbol == StringTable.GetString2(69162))
                {
                    if (p_expression.Length >= 3 && p_expression.Substring(p_index, 3) == StringTable.GetString2(407138))
                    {
                        p_index += 2;
                        return StringTable.GetString2(407138);
                    }
                    return StringTable.GetString2(69162);
                }

                if (p_symbol == StringTable.GetString2(341686))
                {
                    if (p_expression.Length >= 4 && p_expression.Substring(p_index, 4) == StringTable.GetString2(407266))
                    {
                        p_index += 3;
                        return StringTable.GetString2(407266);
                    }
                    return StringTable.GetString2(133248);
                }

                if (p_symbol == StringTable.GetString2(376588))
                {
                    if (p_expression.Length >= 3 && p_expression.Substring(p_index, 3) == StringTable.GetString2(407148))
                    {
                        p_index += 2;
                        return StringTable.GetString2(407148);
                    }
                    else if (p_expression.Length >= 2 && p_expression.Substring(p_index, 2) == StringTable.GetString2(407318))
                    {
                        p_index += 1;
                        return StringTable.GetString2(407318);
                    }
                    else if (p_expression.Length >= 5 && p_expression.Substring(p_index, 5) == StringTable.GetString2(56346))
                    {
                        p_index += 4;
                        return StringTable.GetString2(56346);
                    }
                    else if (p_expression.Length >= 5 && p_expression.Substring(p_index, 5) == StringTable.GetString2(56404))
                    {
                        p_index += 4;
                        return StringTable.GetString2(56404);
                    }
                    else if (p_expression.Length >= 5 && p_expression.Substring(p_index, 5) == StringTable.GetString2(57152))
                    {
                        p_index += 4;
                        return StringTable.GetString2(57152);
                    }
                    else if (p_expression.Length >= 5 && p_expression.Substring(p_index, 5) == StringTable.GetString2(57184))
                    {
                        p_index += 4;
                        return StringTable.GetString2(57184);
                    }
                    else if (p_expression.Length >= 5 && p_expression.Substring(p_index, 5) == StringTable.GetString2(58448))
                    {
                        p_index += 4;
                        return StringTable.GetString2(58448);
                    }
                    else if (p_expression.Length >= 5 && p_expression.Substring(p_index, 5) == StringTable.GetString2(407288))
                    {
                        p_index += 4;
                        return StringTable.GetString2(407288);
                    }
                    return StringTable.GetString2(133248);
                }

                if (p_symbol == StringTable.GetString2(62998))
                {
                    if (p_expression.Length >= 3 && p_expression.Substring(p_index, 3) == StringTable.GetString2(407128))
                    {
                        p_index += 2;
                        return StringTable.GetString2(407128);
                    }
                    else if (p_expression.Length >= 4 && p_expression.Substring(p_index, 4) == StringTable.GetString2(407242))
                    {
                        p_index += 3;
                        return StringTable.GetString2(407242);
                    }
                    return StringTable.GetString2(133248);
                }

                if (p_symbol == StringTable.GetString2(53534))
                {
                    if (p_expression.Length >= 2 && p_expression.Substring(p_index, 2) == StringTable.GetString2(407280))
                    {
                        p_index += 1;
                        return StringTable.GetString2(407280);
                    }
                    else if (p_expression.Length >= 3 && p_expression.Substring(p_index, 3) == StringTable.GetString2(113690))
                    {
                        p_index += 2;
                        return StringTable.GetString2(113690);
                    }
                    return StringTable.GetString2(133248);
                }

                if (p_symbol == StringTable.GetString2(130340))
                {
                    if (p_expression.Length >= 6 && p_expression.Substring(p_index, 6) == StringTable.GetString2(56556))
                    {
                        p_index += 5;
                        return StringTable.GetString2(56556);
                    }
                    else if (p_expression.Length >= 6 && p_expression.Substring(p_index, 6) == StringTable.GetString2(56572))
                    {
                        p_index += 5;
                        return StringTable.GetString2(56572);
                    }
                    else if (p_expression.Length >= 6 && p_expression.Substring(p_index, 6) == StringTable.GetString2(56170))
                    {
                        p_index += 5;
                        return StringTable.GetString2(56170);
                    }
                    else if (p_expression.Length >= 6 && p_expression.Substring(p_index, 6) == StringTable.GetString2(56258))
                    {
                        p_index += 5;
                        return StringTable.GetString2(56258);
                    }
                    else if (p_expression.Length >= 6 && p_expression.Substring(p_index, 6) == StringTable.GetString2(57966))
                    {
                        p_index += 5;
                        return StringTable.GetString2(57966);
                    }
                    else if (p_expression.Length >= 6 && p_expression.Substring(p_index, 6) == StringTable.GetString2(407302))
                    {
                        p_index += 5;
                        return StringTable.GetString2(407302);
                    }
                    return StringTable.GetString2(133248);
                }

                // Single-character operators and any other character without a branch reach here
                // and are returned as given.
                return p_symbol;
            }

            /// <summary>
            /// Maps operator text to a kind, with p_binary selecting the binary reading. The 56444
            /// and 56450 strings give Pos or Neg when unary and Add or Sub when binary, and the
            /// 407034 string is Power either way. Every other listed operator is End when unary,
            /// and unlisted text is End.
            /// </summary>
            public static SymbolKind ResolveSymbolKind(string p_symbol, bool p_binary)
            {
                if (p_symbol == StringTable.GetString2(407034))
                    return SymbolKind.Power;
                if (p_symbol == StringTable.GetString2(56444))
                    return !p_binary ? SymbolKind.Pos : SymbolKind.Add;
                if (p_symbol == StringTable.GetString2(56450))
                    return !p_binary ? SymbolKind.Neg : SymbolKind.Sub;
                if (p_symbol == StringTable.GetString2(64558))
                    return !p_binary ? SymbolKind.End : SymbolKind.Mul;
                if (p_symbol == StringTable.GetString2(64552))
                    return !p_binary ? SymbolKind.End : SymbolKind.Div;
                if (p_symbol == StringTable.GetString2(121688))
                    return !p_binary ? SymbolKind.End : SymbolKind.Mod_Node;
                if (p_symbol == StringTable.GetString2(64576))
                    return !p_binary ? SymbolKind.End : SymbolKind.LessThan;
                if (p_symbol == StringTable.GetString2(64582))
                    return !p_binary ? SymbolKind.End : SymbolKind.GreaterThan;
                if (p_symbol == StringTable.GetString2(407574))
                    return !p_binary ? SymbolKind.End : SymbolKind.LessEqual;
                if (p_symbol == StringTable.GetString2(407590))
                    return !p_binary ? SymbolKind.End : SymbolKind.GreaterEqual;
                if (p_symbol == StringTable.GetString2(407582))
                    return !p_binary ? SymbolKind.End : SymbolKind.NotEqual;
                if (p_symbol == StringTable.GetString2(407046))
                    return !p_binary ? SymbolKind.End : SymbolKind.Equal;
                if (p_symbol == StringTable.GetString2(133526))
                    return !p_binary ? SymbolKind.End : SymbolKind.And;
                if (p_symbol == StringTable.GetString2(60816))
                    return !p_binary ? SymbolKind.End : SymbolKind.Or;
                if (p_symbol == StringTable.GetString2(57982))
                    return !p_binary ? SymbolKind.End : SymbolKind.Not;
                if (p_symbol == StringTable.GetString2(407598))
                    return !p_binary ? SymbolKind.End : SymbolKind.Unknown;

                return SymbolKind.End;
            }

            /// <summary>
            /// Looks up symbol text by exact string, in order. Both 407034 and 407040 map to Power,
            /// many names share Constant_Node (Evaluate tells them apart by text), and 347686 is
            /// Var. Anything else, including the bracket strings and the 133248 fallback from
            /// MatchSymbol, is End, which Parse treats as a symbol to skip.
            /// </summary>
            public static SymbolKind GetSymbolKind(string p_symbol)
            {
                if (p_symbol == StringTable.GetString2(407034))
                    return SymbolKind.Power;
                if (p_symbol == StringTable.GetString2(407040))
                    return SymbolKind.Power;
                if (p_symbol == StringTable.GetString2(56444))
                    return SymbolKind.Add;
                if (p_symbol == StringTable.GetString2(56450))
                    return SymbolKind.Sub;
                if (p_symbol == StringTable.GetString2(64558))
                    return SymbolKind.Mul;
                if (p_symbol == StringTable.GetString2(64552))
                    return SymbolKind.Div;
                if (p_symbol == StringTable.GetString2(121688))
                    return SymbolKind.Mod_Node;
                if (p_symbol == StringTable.GetString2(64576))
                    return SymbolKind.LessThan;
                if (p_symbol == StringTable.GetString2(64582))
                    return SymbolKind.GreaterThan;
                if (p_symbol == StringTable.GetString2(407574))
                    return SymbolKind.LessEqual;
                if (p_symbol == StringTable.GetString2(407590))
                    return SymbolKind.GreaterEqual;
                if (p_symbol == StringTable.GetString2(407582))
                    return SymbolKind.NotEqual;
                if (p_symbol == StringTable.GetString2(407046))
                    return SymbolKind.Equal;
                if (p_symbol == StringTable.GetString2(133526))
                    return SymbolKind.And;
                if (p_symbol == StringTable.GetString2(60816))
                    return SymbolKind.Or;
                if (p_symbol == StringTable.GetString2(57982))
                    return SymbolKind.Not;
                if (p_symbol == StringTable.GetString2(407598))
                    return SymbolKind.Unknown;
                if (p_symbol == StringTable.GetString2(407058))
                    return SymbolKind.Sin_Node;
                if (p_symbol == StringTable.GetString2(407068))
                    return SymbolKind.Cos_Node;
                if (p_symbol == StringTable.GetString2(407078))
                    return SymbolKind.Tan_Node;
                if (p_symbol == StringTable.GetString2(407088))
                    return SymbolKind.Min_Node;
                if (p_symbol == StringTable.GetString2(407098))
                    return SymbolKind.Max_Node;
                if (p_symbol == StringTable.GetString2(407108))
                    return SymbolKind.Abs_Node;
                if (p_symbol == StringTable.GetString2(407118))
                    return SymbolKind.Angle_To_Arc;
                if (p_symbol == StringTable.GetString2(407128))
                    return SymbolKind.Arc_To_Angle;
                if (p_symbol == StringTable.GetString2(113690))
                    return SymbolKind.Log_Node;
                if (p_symbol == StringTable.GetString2(407138))
                    return SymbolKind.Exp_Node;
                if (p_symbol == StringTable.GetString2(407148))
                    return SymbolKind.Pow_Node;
                if (p_symbol == StringTable.GetString2(407158))
                    return SymbolKind.Sqr_Node;
                if (p_symbol == StringTable.GetString2(407170))
                    return SymbolKind.Acos_Node;
                if (p_symbol == StringTable.GetString2(407182))
                    return SymbolKind.Cosh_Node;
                if (p_symbol == StringTable.GetString2(407194))
                    return SymbolKind.Asin_Node;
                if (p_symbol == StringTable.GetString2(407206))
                    return SymbolKind.Sinh_Node;
                if (p_symbol == StringTable.GetString2(407218))
                    return SymbolKind.Atan_Node;
                if (p_symbol == StringTable.GetString2(407230))
                    return SymbolKind.Tanh_Node;
                if (p_symbol == StringTable.GetString2(407242))
                    return SymbolKind.Rand_Node;
                if (p_symbol == StringTable.GetString2(407254))
                    return SymbolKind.Ceil_Node;
                if (p_symbol == StringTable.GetString2(407266))
                    return SymbolKind.Floor_Node;
                if (p_symbol == StringTable.GetString2(407280))
                    return SymbolKind.Ln_Node;
                if (p_symbol == StringTable.GetString2(56346))
                    return SymbolKind.Constant_Node;
                if (p_symbol == StringTable.GetString2(56404))
                    return SymbolKind.Constant_Node;
                if (p_symbol == StringTable.GetString2(57152))
                    return SymbolKind.Constant_Node;
                if (p_symbol == StringTable.GetString2(57184))
                    return SymbolKind.Constant_Node;
                if (p_symbol == StringTable.GetString2(58448))
                    return SymbolKind.Constant_Node;
                if (p_symbol == StringTable.GetString2(407288))
                    return SymbolKind.Constant_Node;
                if (p_symbol == StringTable.GetString2(56556))
                    return SymbolKind.Constant_Node;
                if (p_symbol == StringTable.GetString2(56572))
                    return SymbolKind.Constant_Node;
                if (p_symbol == StringTable.GetString2(56170))
                    return SymbolKind.Constant_Node;
                if (p_symbol == StringTable.GetString2(56258))
                    return SymbolKind.Constant_Node;
                if (p_symbol == StringTable.GetString2(57966))
                    return SymbolKind.Constant_Node;
                if (p_symbol == StringTable.GetString2(407302))
                    return SymbolKind.Constant_Node;
                if (p_symbol == StringTable.GetString2(407318))
                    return SymbolKind.Constant_Node;
                if (p_symbol == StringTable.GetString2(69162))
                    return SymbolKind.Constant_Node;
                if (p_symbol == StringTable.GetString2(347686))
                    return SymbolKind.Var;

                return SymbolKind.End;
            }

            /// <summary>
            /// A non-empty p_symbol returns true at once. Otherwise the top of p_output decides: a
            /// Token allows popping unless the operator stack's top is LeftBrace, a RightBrace
            /// SymbolToken allows it, and anything else does not. Both Peek calls throw
            /// InvalidOperationException on an empty stack, and an item that is neither Token nor
            /// SymbolToken makes the cast throw; the ref parameters are only read.
            /// </summary>
            public static bool CanPopOperator(ref Stack<object> p_output, ref Stack<SymbolToken> p_operators, string p_symbol)
            {
                if (p_symbol != "") return true;

                object tNode = p_output.Peek();

                if (tNode is Token)
                {
                    if (p_operators.Peek().Type != SymbolKind.LeftBrace)
                        return true;

                    return false;
                }
                else if (((SymbolToken)tNode).Type == SymbolKind.RightBrace)
                    return true;

                return false;
            }

            //p_kind1不更改底栈内容情况下可以入底栈
            public static int ComparePrecedence(SymbolKind p_kind1, SymbolKind p_kind2)
            {
                // Depends on the numeric order of SymbolKind values: a smaller incoming value
                // binds tighter and yields 1, a larger one -1. Identical kinds, or kinds within
                // the same inclusive range (Mul to Mod_Node, Add to Sub, LessThan to GreaterEqual,
                // Equal to NotEqual, Sin_Node to Ln_Node), return 0, which Parse treats as pop
                // first. Reordering the enum changes both the ranges and the precedence.
                if (p_kind1 == p_kind2)
                    return 0;
                else if (p_kind1 >= SymbolKind.Mul && p_kind1 <= SymbolKind.Mod_Node && p_kind2 >= SymbolKind.Mul && p_kind2 <= SymbolKind.Mod_Node)
                    return 0;
                else if (p_kind1 >= SymbolKind.Add && p_kind1 <= SymbolKind.Sub && p_kind2 >= SymbolKind.Add && p_kind2 <= SymbolKind.Sub)
                    return 0;
                else if (p_kind1 >= SymbolKind.LessThan && p_kind1 <= SymbolKind.GreaterEqual && p_kind2 >= SymbolKind.LessThan && p_kind2 <= SymbolKind.GreaterEqual)
                    return 0;
                else if (p_kind1 >= SymbolKind.Equal && p_kind1 <= SymbolKind.NotEqual && p_kind2 >= SymbolKind.Equal && p_kind2 <= SymbolKind.NotEqual)
                    return 0;
                else if (p_kind1 >= SymbolKind.Sin_Node && p_kind1 <= SymbolKind.Ln_Node && p_kind2 >= SymbolKind.Sin_Node && p_kind2 <= SymbolKind.Ln_Node)
                    return 0;
                else if (p_kind1 < p_kind2)
                    return 1;

                return -1;
            }
            #endregion
        }

        /// <summary>
        /// An operand whose Value holds either the raw operand text from Parse or a double computed
        /// by Evaluate, with Type recording how it was classified.
        /// </summary>
        public class Token
        {
            private ValueKind _type;

            public ValueKind Type
            {
                get
                {
                    return _type;
                }
                set
                {
                    _type = value;
                }
            }

            private string _key;

            public string Key
            {
                get
                {
                    return _key;
                }
                set
                {
                    _key = value;
                }
            }

            private object _value;

            public object Value
            {
                get
                {
                    return _value;
                }
                set
                {
                    _value = value;
                }
            }

            /// <summary>
            /// Evaluate uses this constructor for every computed result; Type is taken as given and
            /// p_value is not checked against it.
            /// </summary>
            public Token(ValueKind p_type, object p_value)
            {
                Type = p_type;
                Value = p_value;
            }

            /// <summary>
            /// Type is classified from p_key and p_value is stored as Value; p_key itself is not
            /// assigned to Key here. Parse passes the same text for both.
            /// </summary>
            public Token(string p_key, object p_value)
            {
                Type = ClassifyValueKind(p_key);
                Value = p_value;
            }

            /// <summary>
            /// The first rule that matches wins. Text containing the 72234 string is Custom even if
            /// otherwise numeric. Because the numeric check comes before the date check, text both
            /// parsers accept is Numeric_Real. Anything else is String.
            /// </summary>
            public static ValueKind ClassifyValueKind(string p_text)
            {
                if (p_text.IndexOf(StringTable.GetString2(72234)) > -1)
                    return ValueKind.Custom;

                if (IsNumeric(p_text))
                    return ValueKind.Numeric_Real;

                if (IsDate(p_text))
                    return ValueKind.DateTime;

                return ValueKind.String;
            }

            /// <summary>
            /// Uses double.TryParse with the current culture and its default Float and
            /// AllowThousands styles, so exponent forms such as 1e3 pass and the culture's group
            /// separator is accepted. p_value.ToString() runs first, so null throws
            /// NullReferenceException. Evaluate follows a true result with double.Parse on the same
            /// text.
            /// </summary>
            public static bool IsNumeric(object p_value)
            {
                double tmr;

                return double.TryParse(p_value.ToString(), out tmr);
            }

            /// <summary>
            /// Uses DateTime.TryParse with the current culture; ClassifyValueKind consults it only
            /// after the numeric check has failed.
            /// </summary>
            public static bool IsDate(object p_value)
            {
                DateTime tmr;

                return DateTime.TryParse(p_value.ToString(), out tmr);
            }
        }

    }
}
