/*
 * Checks the two number types used for game amounts. BigValue holds an exact decimal BigNum and
 * supports arithmetic, comparison, truncation and suffix formatting. Value holds a mantissa and a
 * power of 1000, and is compared, combined and formatted across different powers.
 */
using Xunit;

public class NumberTests
{
    [Fact]
    public void BigValueArithmeticAndComparison()
    {
        BigValue a = 1500;
        BigValue b = new BigValue("250.5");
        Assert.Equal("1750.5", (a + b).m_innerValue.ToString());
        Assert.Equal("1249.5", (a - b).m_innerValue.ToString());
        Assert.Equal("375750", (a * b).m_innerValue.ToString());
        // 1 / 2 keeps its fraction exactly as 0.5.
        Assert.Equal("0.5", ((BigValue)1 / 2).m_innerValue.ToString());
        Assert.Equal("-1500", (-a).m_innerValue.ToString());
        Assert.True(a > b && b < a && a >= 1500 && a <= 1500 && a == 1500 && a != b);
        Assert.True(a.Equals((object)(BigValue)1500));

        BigValue c = new BigValue("-12.7");
        // Normalize drops the fraction toward zero, so -12.7 becomes -12 and stays negative.
        c.Normalize();
        Assert.Equal((BigValue)(-12), c);
        Assert.True(c.IsNegative && c.IsZeroOrNegative && !c.IsZero);
        Assert.True(BigValue.zero.IsZero && BigValue.zero.IsZeroOrNegative);
        // Ten to the 30th is 1 followed by 30 zeros, and any base to the power 0 is one.
        Assert.Equal(new BigValue("1000000000000000000000000000000"), BigValue.EnhancePow(10, 30));
        Assert.Equal(BigValue.one, BigValue.EnhancePow(7, 0));
    }

    [Fact]
    public void BigValueToIntStringNamesEveryPower()
    {
        // Values under 1000 print plainly, and K, M, B and T cover 10^3 to 10^12. Two-letter names
        // start at aa for 10^15 and advance one letter per factor of 1000: az is 25 steps on at
        // 10^90, and ba follows at 10^93. 0.5 prints as 0.
        Assert.Equal("999", ((BigValue)999).ToIntString());
        Assert.Equal("12.34K", ((BigValue)12345).ToIntString());
        Assert.Equal("1.23M", ((BigValue)1234567).ToIntString());
        Assert.Equal("-1.00B", ((BigValue)(-1000000000L)).ToIntString());
        Assert.Equal("1.00T", new BigValue("1" + new string('0', 12)).ToIntString());
        Assert.Equal("1.00aa", new BigValue("1" + new string('0', 15)).ToIntString());
        Assert.Equal("1.00az", new BigValue("1" + new string('0', 90)).ToIntString());
        Assert.Equal("1.00ba", new BigValue("1" + new string('0', 93)).ToIntString());
        Assert.Equal("0", new BigValue("0.5").ToIntString());
    }

    [Fact]
    public void ValueArithmeticAcrossPowers()
    {
        // Value(m, n) means m × 1000^n, so 1.5×1000³ + 2×1000 = 1500002000, and the sum keeps the
        // larger power 3.
        var a = new Value(1.5, 3);
        var b = new Value(2, 1);
        var sum = a + b;
        Assert.Equal(3, sum.BaseNum);
        Assert.Equal(1500002000, sum.ToDouble(), 3);
        // Adding 5 at power 0 leaves a equal to itself, and 5 − a equals −a, although b two powers
        // down still counted in the sum.
        Assert.Equal(a, a + new Value(5, 0));
        Assert.Equal(-a, new Value(5, 0) - a);
        // 2×1000² × 3000 is 6×10^9, shown as 6B, and 6×1000³ / (3×1000) is 2×10^6, shown as 2M.
        Assert.Equal("6B", (new Value(2, 2) * new Value(3000, 0)).ToIntString());
        Assert.Equal("2M", (new Value(6, 3) / new Value(3, 1)).ToIntString());
        Assert.True(new Value(1, 2) > new Value(999, 1));
        Assert.True(new Value(-1, 2) < new Value(1, 0));
        // Value(-1,1) is -1000, which is below -500, so it is neither greater than nor equal to
        // it.
        Assert.False(new Value(-1, 1) >= new Value(-500, 0));
        Assert.True(new Value(-500, 0) > new Value(-1, 1));
        Assert.NotEqual(new Value(1, 1), new Value(1, 0));
        // Value(1,1) is 1000, so it equals 1000 at power 0 but not 1.
        Assert.Equal(new Value(1, 1), new Value(1000, 0));

        var zero = new Value(5, 3) - new Value(5, 3);
        Assert.True(zero.IsZeroOrNegative);
        Assert.Equal(7, (zero + new Value(7, 0)).ToDouble());
        // Dividing by a zero mantissa gives default(Value) and does not throw.
        Assert.Equal(default(Value), new Value(6, 3) / new Value(0, 1));

        var v = new Value(-0.002, 0);
        v.Normalize();
        // -0.002 normalizes to -2 at power -1, still worth -0.002, and prints as 0 without
        // decimals.
        Assert.Equal(-1, v.BaseNum);
        Assert.Equal(-0.002, v.ToDouble(), 9);
        Assert.Equal("0", v.ToIntString());
        Assert.Equal("12M", new Value(12.34, 2).ToIntString());
        Assert.Equal("1aa", new Value(1, 5).ToIntString());
        // The integer form cuts 12.34M to 12M, while the float form keeps two decimals, and -3.5
        // prints as -3.50.
        Assert.Equal("12.34M", new Value(12.34, 2).ToFloatString());
        Assert.Equal("-3.50", new Value(-3.5, 0).ToFloatString());

        var culture = System.Globalization.CultureInfo.CurrentCulture;
        // German number formats use a decimal comma, yet "1234.5" must still read as 1234.5. The
        // finally block restores the culture for later tests.
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try
        {
            Assert.Equal(1234.5, Value.Trans(new BigValue("1234.5")).ToDouble());
        }
        finally
        {
            System.Globalization.CultureInfo.CurrentCulture = culture;
        }
    }
}
