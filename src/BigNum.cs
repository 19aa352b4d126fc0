/*
 * Stores decimal numbers as a BigInteger scaled by 10^10, built from text or a double, combined
 * through operators, and printed back as plain decimal text. Parse folds the exponent and the dot
 * position into one power-of-ten shift. That puts every value on the same scale, so each
 * comparison is a plain BigInteger comparison.
 */
using System;
using System.Globalization;
using System.Numerics;

/// <summary>
/// Arbitrary-precision decimal: an integer scaled by 10^DECIMALS. Division and parsing keep
/// DECIMALS digits after the dot and cut the rest.
/// </summary>
public class BigNum
{
    public const int DECIMALS = 10;
    /// <summary>
    /// The scale is 10^10. The value 1 is stored as 10000000000.
    /// </summary>
    static readonly BigInteger s_scale = BigInteger.Pow(10, DECIMALS);

    public struct Scaled
    {
        public BigInteger value;
        public bool IsZero => value.IsZero;
        public bool IsNegative => value.Sign < 0;
    }

    public Scaled m_base;

    /// <summary>
    /// Takes a value that is already scaled. The operators use this constructor so they don't scale
    /// twice.
    /// </summary>
    BigNum(BigInteger scaled)
    {
        m_base.value = scaled;
    }

    /// <summary>
    /// Plain or exponent text: "-12.5", "1234567", "1.5E+20".
    /// </summary>
    public BigNum(string text)
    {
        m_base.value = Parse(text.Trim());
    }

    /// <summary>
    /// bInteger: keep only the integer part.
    /// </summary>
    public BigNum(double v, bool bInteger)
    {
        // "R" with the invariant culture gives text that parses back to the same double, with a
        // dot and possibly an exponent, which Parse reads.
        m_base.value = Parse(v.ToString("R", CultureInfo.InvariantCulture));
        if (bInteger)
        {
            // BigInteger division truncates toward zero. For -2.5 the stored value -25000000000
            // becomes -2, then -20000000000.
            m_base.value = m_base.value / s_scale * s_scale;
        }
    }

    /// <summary>
    /// Example "1.5E+20": exp is 20, digits are "15", one digit after the dot gives exp 20+10-1 =
    /// 29, and 15·10^29 is 1.5e20 scaled.
    /// </summary>
    static BigInteger Parse(string text)
    {
        int exp = 0;
        int e = text.IndexOfAny(new[] { 'E', 'e' });
        if (e >= 0)
        {
            exp = int.Parse(text.Substring(e + 1), CultureInfo.InvariantCulture);
            text = text.Substring(0, e);
        }
        bool negative = text.StartsWith("-");
        text = text.TrimStart('-', '+');
        int dot = text.IndexOf('.');
        string digits = dot < 0 ? text : text.Remove(dot, 1);
        // "-12.5" gives digits "125" and exp 10-1 = 9, so 125·10^9 is 12.5 scaled. More than 10
        // fraction digits make exp negative.
        exp += DECIMALS - (dot < 0 ? 0 : text.Length - dot - 1);
        // Text such as "", "." or "-" leaves no digits and parses as zero.
        if (digits.Length == 0)
        {
            digits = "0";
        }
        var value = BigInteger.Parse(digits, CultureInfo.InvariantCulture);
        // A negative exp divides, which cuts the extra digits off the magnitude before the sign is
        // put back.
        value = exp >= 0 ? value * BigInteger.Pow(10, exp) : value / BigInteger.Pow(10, -exp);
        return negative ? -value : value;
    }

    public override bool Equals(object obj)
    {
        return obj is BigNum other && m_base.value == other.m_base.value;
    }

    public override int GetHashCode()
    {
        return m_base.value.GetHashCode();
    }

    public override string ToString()
    {
        var abs = BigInteger.Abs(m_base.value);
        var text = BigInteger.DivRem(abs, s_scale, out var fraction).ToString(CultureInfo.InvariantCulture);
        if (!fraction.IsZero)
        {
            // PadLeft restores the zeros that lead the fraction. For 0.05 the fraction 500000000
            // becomes "0500000000", and after trimming it reads "05".
            text += "." + fraction.ToString(CultureInfo.InvariantCulture).PadLeft(DECIMALS, '0').TrimEnd('0');
        }
        return m_base.IsNegative ? "-" + text : text;
    }

    public static bool operator ==(BigNum a, BigNum b)
    {
        // These operators read both operands' fields. A null operand therefore throws, while
        // Equals returns false.
        return a.m_base.value == b.m_base.value;
    }

    public static bool operator !=(BigNum a, BigNum b)
    {
        return a.m_base.value != b.m_base.value;
    }

    public static bool operator <(BigNum a, BigNum b)
    {
        return a.m_base.value < b.m_base.value;
    }

    public static bool operator >(BigNum a, BigNum b)
    {
        return a.m_base.value > b.m_base.value;
    }

    public static bool operator <=(BigNum a, BigNum b)
    {
        return a.m_base.value <= b.m_base.value;
    }

    public static bool operator >=(BigNum a, BigNum b)
    {
        return a.m_base.value >= b.m_base.value;
    }

    public static BigNum operator -(BigNum a)
    {
        return new BigNum(-a.m_base.value);
    }

    public static BigNum operator +(BigNum a, BigNum b)
    {
        return new BigNum(a.m_base.value + b.m_base.value);
    }

    public static BigNum operator -(BigNum a, BigNum b)
    {
        return new BigNum(a.m_base.value - b.m_base.value);
    }

    public static BigNum operator *(BigNum a, BigNum b)
    {
        // The product of two scaled values carries the scale twice, so one factor is divided out.
        // For 1.5·2, 15e9·2e10/1e10 gives 3e10.
        return new BigNum(a.m_base.value * b.m_base.value / s_scale);
    }

    public static BigNum operator /(BigNum a, BigNum b)
    {
        // Scaling the dividend first keeps 10 fraction digits. For 1/3, 1e20/3e10 gives
        // 3333333333. A zero divisor throws DivideByZeroException.
        return new BigNum(a.m_base.value * s_scale / b.m_base.value);
    }
}
