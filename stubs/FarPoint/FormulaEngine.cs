// FarPoint Spread（表計算コントロール）の代替実装。プログラム側の呼び出しから書いたもの。
// 数式：A1 参照、数値、+ - * /、括弧、単項マイナス、ROUND・FLOOR・CEILING。
// エラーは "#DIV/0!" "#VALUE!" "#NAME?" "#REF!"（循環参照）。計算中は文字列、セルの値は CalcError。
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace FarPoint.Win.Spread
{
    internal static class FormulaEngine
    {
        public const string ErrDiv0 = "#DIV/0!";
        public const string ErrValue = "#VALUE!";
        public const string ErrName = "#NAME?";
        public const string ErrRef = "#REF!";

        #region 構文木

        internal abstract class Node
        {
        }

        private sealed class Number : Node
        {
            public double Value;
        }

        private sealed class Reference : Node
        {
            public int Row, Column;
        }

        private sealed class Unary : Node
        {
            public Node Operand;
        }

        private sealed class Binary : Node
        {
            public char Op;
            public Node Left, Right;
        }

        private sealed class Function : Node
        {
            public string Name;
            public List<Node> Args = new List<Node>();
        }

        #endregion

        #region 列名と参照

        /// <summary>
        /// 0 始まりの列番号を列名にする（0 → "A"、負なら ""）
        /// </summary>
        public static string ColumnLetters(int index)
        {
            if (index < 0)
                return "";
            StringBuilder sb = new StringBuilder();
            for (int n = index + 1; n > 0; n = (n - 1) / 26)
                sb.Insert(0, (char)('A' + (n - 1) % 26));
            return sb.ToString();
        }

        /// <summary>
        /// "B3" のような参照（英大文字 1～3 字 + 1 始まりの行）を 0 始まりの行・列にする
        /// </summary>
        public static bool TryParseReference(string name, out int row, out int column)
        {
            row = column = -1;
            if (string.IsNullOrEmpty(name))
                return false;
            int i = 0;
            int col = 0;
            while (i < name.Length && name[i] >= 'A' && name[i] <= 'Z')
            {
                col = col * 26 + (name[i] - 'A' + 1);
                i++;
            }
            if (i == 0 || i > 3 || i == name.Length || name[i] == '0')
                return false;
            int r = 0;
            for (int j = i; j < name.Length; j++)
            {
                if (name[j] < '0' || name[j] > '9' || j - i > 7)
                    return false;
                r = r * 10 + (name[j] - '0');
            }
            row = r - 1;
            column = col - 1;
            return true;
        }

        #endregion

        #region 構文解析

        /// <summary>
        /// 数式を解析する（誤りは FormatException、大きすぎる数は OverflowException）
        /// </summary>
        public static Node Parse(string text)
        {
            Parser p = new Parser(text);
            Node n = p.ParseExpression();
            p.SkipSpace();
            // Anything left after the expression, such as the colon of a range like A1:B2 or a
            // comparison like A1>2, is a parse error in this stub, which EvaluateCell turns into
            // #NAME?; Spread's own parser accepts ranges and comparison operators.
            if (p.Pos < text.Length)
                throw new FormatException("数式の誤り: " + text);
            return n;
        }

        private sealed class Parser
        {
            private readonly string s;
            public int Pos;

            public Parser(string text)
            {
                s = text;
            }

            public void SkipSpace()
            {
                while (Pos < s.Length && char.IsWhiteSpace(s[Pos]))
                    Pos++;
            }

            private char Peek()
            {
                SkipSpace();
                return Pos < s.Length ? s[Pos] : '\0';
            }

            private FormatException Error()
            {
                return new FormatException("数式の誤り: " + s);
            }

            public Node ParseExpression()
            {
                Node left = ParseTerm();
                for (char c = Peek(); c == '+' || c == '-'; c = Peek())
                {
                    Pos++;
                    left = new Binary { Op = c, Left = left, Right = ParseTerm() };
                }
                return left;
            }

            private Node ParseTerm()
            {
                Node left = ParseFactor();
                for (char c = Peek(); c == '*' || c == '/'; c = Peek())
                {
                    Pos++;
                    left = new Binary { Op = c, Left = left, Right = ParseFactor() };
                }
                return left;
            }

            private Node ParseFactor()
            {
                char c = Peek();
                if (c == '-' || c == '+')
                {
                    Pos++;
                    Node operand = ParseFactor();
                    return c == '-' ? new Unary { Operand = operand } : operand;
                }
                if (c == '(')
                {
                    Pos++;
                    Node inner = ParseExpression();
                    if (Peek() != ')')
                        throw Error();
                    Pos++;
                    return inner;
                }
                if (char.IsDigit(c) || c == '.')
                    return ParseNumber();
                if (IsLetter(c))
                    return ParseName();
                // Text literals in quotes and absolute references such as $A$1 stop here with a
                // FormatException, so the cell gets #NAME?, whereas Spread evaluates both.
                throw Error();
            }

            private static bool IsLetter(char c)
            {
                return (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z');
            }

            private Node ParseNumber()
            {
                int start = Pos;
                while (Pos < s.Length && (char.IsDigit(s[Pos]) || s[Pos] == '.'))
                    Pos++;
                if (Pos < s.Length && (s[Pos] == 'E' || s[Pos] == 'e'))
                {
                    int save = Pos++;
                    if (Pos < s.Length && (s[Pos] == '+' || s[Pos] == '-'))
                        Pos++;
                    if (Pos < s.Length && char.IsDigit(s[Pos]))
                    {
                        while (Pos < s.Length && char.IsDigit(s[Pos]))
                            Pos++;
                    }
                    else
                    {
                        Pos = save;
                    }
                }
                double d;
                if (!double.TryParse(s.Substring(start, Pos - start), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                    throw Error();
                if (double.IsInfinity(d))
                    throw new OverflowException();
                return new Number { Value = d };
            }

            private Node ParseName()
            {
                int start = Pos;
                while (Pos < s.Length && (IsLetter(s[Pos]) || char.IsDigit(s[Pos])))
                    Pos++;
                string name = s.Substring(start, Pos - start);
                if (Peek() == '(')
                {
                    // 関数名は英字のみ
                    foreach (char ch in name)
                    {
                        if (!IsLetter(ch))
                            throw Error();
                    }
                    Pos++;
                    Function f = new Function { Name = name };
                    if (Peek() != ')')
                    {
                        f.Args.Add(ParseExpression());
                        while (Peek() == ',')
                        {
                            Pos++;
                            f.Args.Add(ParseExpression());
                        }
                    }
                    if (Peek() != ')')
                        throw Error();
                    Pos++;
                    return f;
                }
                int row, column;
                if (!TryParseReference(name, out row, out column))
                    throw Error();
                return new Reference { Row = row, Column = column };
            }
        }

        #endregion

        #region 評価

        /// <summary>
        /// シートの数式を評価する（1 回の再計算の間だけ使う）
        /// </summary>
        internal sealed class Evaluator
        {
            private readonly SheetView m_sheet;
            private readonly Dictionary<long, bool> m_state = new Dictionary<long, bool>();

            public Evaluator(SheetView sheet)
            {
                m_sheet = sheet;
            }

            /// <summary>
            /// 数式セルを計算して値を格納する（計算中に再び来たら循環参照）
            /// </summary>
            public object EvaluateCell(int row, int column)
            {
                CellData d = m_sheet.GetData(row, column);
                if (d == null || d.Formula == null)
                    return d == null ? null : d.Value;
                long key = ((long)row << 20) | (uint)column;
                bool done;
                if (m_state.TryGetValue(key, out done))
                    return done ? (d.Value is CalcError ? d.Value.ToString() : d.Value) : ErrRef;
                m_state[key] = false;
                object v;
                try
                {
                    if (d.Expr == null)
                        d.Expr = Parse(d.Formula);
                    v = Evaluate(d.Expr);
                }
                catch (FormatException)
                {
                    v = ErrName;
                }
                if (v is double && (double.IsNaN((double)v) || double.IsInfinity((double)v)))
                    v = ErrValue;
                d.Value = v is string ? new CalcError((string)v) : v;
                m_state[key] = true;
                return v;
            }

            /// <summary>
            /// 式の値（double かエラー文字列）
            /// </summary>
            private object Evaluate(Node n)
            {
                if (n is Number)
                    return ((Number)n).Value;
                if (n is Reference)
                {
                    Reference r = (Reference)n;
                    if (!m_sheet.InRange(r.Row, r.Column))
                        return ErrRef;
                    CellData d = m_sheet.GetData(r.Row, r.Column);
                    if (d != null && d.Formula != null)
                        return EvaluateCell(r.Row, r.Column);
                    return ToNumber(d == null ? null : d.Value);
                }
                if (n is Unary)
                {
                    object v = Evaluate(((Unary)n).Operand);
                    return v is string ? v : -(double)v;
                }
                if (n is Binary)
                {
                    Binary b = (Binary)n;
                    object l = Evaluate(b.Left);
                    if (l is string)
                        return l;
                    object r = Evaluate(b.Right);
                    if (r is string)
                        return r;
                    double x = (double)l, y = (double)r;
                    switch (b.Op)
                    {
                        case '+': return x + y;
                        case '-': return x - y;
                        case '*': return x * y;
                        default:
                            if (y == 0)
                                return ErrDiv0;
                            return x / y;
                    }
                }
                return EvaluateFunction((Function)n);
            }

            private object EvaluateFunction(Function f)
            {
                string name = f.Name.ToUpperInvariant();
                // Any function other than ROUND, FLOOR and CEILING gives #NAME? in this stub,
                // unlike Spread, whose engine evaluates a large function library including SUM and
                // IF.
                if (name != "ROUND" && name != "FLOOR" && name != "CEILING")
                    return ErrName;
                if (f.Args.Count != 2)
                    return ErrValue;
                object a = Evaluate(f.Args[0]);
                if (a is string)
                    return a;
                object b = Evaluate(f.Args[1]);
                if (b is string)
                    return b;
                try
                {
                    decimal x = (decimal)(double)a;
                    decimal y = (decimal)(double)b;
                    if (name == "ROUND")
                    {
                        int digits = (int)Math.Truncate(y);
                        if (digits >= 0)
                            return (double)Math.Round(x, Math.Min(digits, 28), MidpointRounding.AwayFromZero);
                        decimal scale = Pow10(-digits);
                        return (double)(Math.Round(x / scale, MidpointRounding.AwayFromZero) * scale);
                    }
                    if (y == 0)
                        return name == "FLOOR" ? ErrDiv0 : (object)0.0;
                    decimal q = x / y;
                    return (double)((name == "FLOOR" ? Math.Floor(q) : Math.Ceiling(q)) * y);
                }
                catch (OverflowException)
                {
                    return ErrValue;
                }
            }

            private static decimal Pow10(int n)
            {
                decimal p = 1;
                for (int i = 0; i < n; i++)
                    p *= 10;
                return p;
            }
        }

        /// <summary>
        /// セルの値を数値にする（空=0、bool=1/0、数字の文字列は数値、他は #VALUE!）
        /// </summary>
        public static object ToNumber(object value)
        {
            if (value == null)
                return 0.0;
            if (value is bool)
                return (bool)value ? 1.0 : 0.0;
            if (value is CalcError)
                return value.ToString();
            if (value is double || value is float || value is int || value is long || value is decimal || value is short)
                return Convert.ToDouble(value);
            string s = Convert.ToString(value, CultureInfo.InvariantCulture).Normalize(NormalizationForm.FormKC).Trim();
            if (s.Length == 0)
                return 0.0;
            s = s.Replace(",", "").Replace("¥", "").Replace("\\", "").Replace("$", "").Replace("円", "").Trim();
            double d;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                return d;
            return ErrValue;
        }

        #endregion
    }

    /// <summary>
    /// 数式セルのエラー値。文字列にするとエラー名（"#DIV/0!" など）、数値にすると NaN
    /// （プログラムはセルの値を Convert.ToDouble してからエラー名を調べる）
    /// </summary>
    [Serializable]
    internal sealed class CalcError : IConvertible
    {
        private readonly string m_name;

        public CalcError(string name)
        {
            m_name = name;
        }

        public override string ToString() { return m_name; }
        public override bool Equals(object obj) { return obj is CalcError && ((CalcError)obj).m_name == m_name; }
        public override int GetHashCode() { return m_name.GetHashCode(); }
        public TypeCode GetTypeCode() { return TypeCode.Object; }
        public string ToString(IFormatProvider provider) { return m_name; }
        public double ToDouble(IFormatProvider provider) { return double.NaN; }
        public float ToSingle(IFormatProvider provider) { return float.NaN; }
        public decimal ToDecimal(IFormatProvider provider) { throw new InvalidCastException(m_name); }
        public bool ToBoolean(IFormatProvider provider) { throw new InvalidCastException(m_name); }
        public char ToChar(IFormatProvider provider) { throw new InvalidCastException(m_name); }
        public DateTime ToDateTime(IFormatProvider provider) { throw new InvalidCastException(m_name); }
        public sbyte ToSByte(IFormatProvider provider) { throw new InvalidCastException(m_name); }
        public byte ToByte(IFormatProvider provider) { throw new InvalidCastException(m_name); }
        public short ToInt16(IFormatProvider provider) { throw new InvalidCastException(m_name); }
        public ushort ToUInt16(IFormatProvider provider) { throw new InvalidCastException(m_name); }
        public int ToInt32(IFormatProvider provider) { throw new InvalidCastException(m_name); }
        public uint ToUInt32(IFormatProvider provider) { throw new InvalidCastException(m_name); }
        public long ToInt64(IFormatProvider provider) { throw new InvalidCastException(m_name); }
        public ulong ToUInt64(IFormatProvider provider) { throw new InvalidCastException(m_name); }
        public object ToType(Type conversionType, IFormatProvider provider) { return conversionType == typeof(string) ? (object)m_name : Convert.ChangeType(ToDouble(provider), conversionType, provider); }
    }
}
