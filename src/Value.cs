/*
 * Represents a number as a double mantissa times a power of 1000, so the int power lets magnitudes
 * exceed the double range, with BigValue as the form it converts to and from. Addition and
 * subtraction normalize both sides and rescale the lower-power one, returning the larger operand
 * unchanged when powers differ by more than MAX_NUM_DELTA. Multiplication and division combine
 * powers and renormalize, while comparisons rescale without normalizing. ToIntString,
 * ToFloatString and Trans(float) print K, M, B, T or two-letter suffixes from s_allTail.
 * Trans(BigValue) and ToBigValue convert through decimal text and EnhancePow.
 */
using System;
using UnityEngine;

/// <summary>
/// Holds m_innerValue × 1000^m_iBaseNum. After Normalize a nonzero mantissa's magnitude lies in [1,
/// 1000), and a zero mantissa goes to power 0. For example 1,500,000 is stored as 1.5 at power 2.
/// </summary>
public struct Value : IEquatable<Value>
{
	public double m_innerValue;
	private int m_iBaseNum;

	public const float MAX_FLOAT_DELTA = 1e9f;

	/// <summary>
	/// Magnitude below which a power-0 value counts as zero in IsZeroOrNegative and the string
	/// formatters.
	/// </summary>
	public const float ZERO_FLOAT = 1e-4f;

	private static string[] s_allTail = new string[26]
	{
		"a",
		"b",
		"c",
		"d",
		"e",
		"f",
		"g",
		"h",
		"i",
		"j",
		"k",
		"l",
		"m",
		"n",
		"o",
		"p",
		"q",
		"r",
		"s",
		"t",
		"u",
		"v",
		"w",
		"x",
		"y",
		"z"
	};

	/// <summary>
	/// Maximum number of characters Trans keeps from decimal text that begins with '.'.
	/// </summary>
	private static readonly int s_iIgnoreRate = 100;

	/// <summary>
	/// Largest power gap that + and - still combine; e.g. 5 at power 3 plus 7 at power 0 has gap 3
	/// and returns 5 at power 3 unchanged.
	/// </summary>
	public const int MAX_NUM_DELTA = 2;

	/// <summary>
	/// Stores the double as given at power 0 without normalizing, so 1500 stays 1500 at power 0
	/// until an operation normalizes it.
	/// </summary>
	public Value(double value)
	{
		m_innerValue = value;
		m_iBaseNum = 0;
	}

	public Value(double value, int baseNum)
	{
		m_innerValue = value;
		m_iBaseNum = baseNum;
	}

	public Value(Value v)
	{
		m_innerValue = v.m_innerValue;
		m_iBaseNum = v.m_iBaseNum;
	}

	public override bool Equals(object obj)
	{
		if (obj == null)
		{
			return false;
		}
		if (!(obj is Value))
		{
			return false;
		}
		return Equals((Value)obj);
	}

	public bool Equals(Value obj)
	{
		// Both sides are normalized first, so 1500 at power 0 equals 1.5 at power 1; the mantissas
		// must then match exactly as doubles.
		Value value = normalized;
		obj.Normalize();
		if (!value.m_innerValue.Equals(obj.m_innerValue) || value.m_iBaseNum != obj.m_iBaseNum)
		{
			return false;
		}
		return true;
	}

	public override int GetHashCode()
	{
		// Hashes only the normalized mantissa, which Equals also requires to match, so equal
		// values hash alike.
		return normalized.m_innerValue.GetHashCode();
	}

	public int BaseNum => m_iBaseNum;

	public bool IsNegative => m_innerValue < 0.0;

	public bool IsZeroOrNegative
	{
		get
		{
			if (IsNegative)
			{
				return true;
			}
			Value value = normalized;
			// A normalized nonzero mantissa is at least 1 in magnitude, so this holds only for a
			// zero mantissa, which Normalize puts at power zero.
			if (value.m_iBaseNum <= 0 && Mathf.Abs((float)value.m_innerValue) <= ZERO_FLOAT)
			{
				return true;
			}
			return false;
		}
	}

	public float ToFloat()
	{
		return (float)ToDouble();
	}

	/// <summary>
	/// Scales the raw mantissa by 1000 once per power step, multiplying for positive powers and
	/// dividing for negative ones; e.g. 1.5 at power 2 gives 1,500,000. Powers past the double
	/// range give infinity.
	/// </summary>
	public double ToDouble()
	{
		int power = m_iBaseNum;
		double result = m_innerValue;
		if (power > 0)
		{
			while (--power >= 0)
			{
				result *= 1000.0;
			}
		}
		else
		{
			while (++power <= 0)
			{
				result /= 1000.0;
			}
		}
		return result;
	}

	public static bool operator >=(Value a, Value b)
	{
		// Operands are not normalized here. The lower-power side is divided by 1000 per step,
		// raising its power by one, and compared after each step until both powers match. The early
		// returns hold only while the divided side is not negative, so two negatives compare as
		// their negations swapped.
		if (a.m_iBaseNum != b.m_iBaseNum)
		{
			if (a.m_innerValue < 0.0 && b.m_innerValue < 0.0)
			{
				return -b >= -a;
			}
			// Example: a = 2 at power 1 and b = 500 at power 0; 2 >= 500 fails, then b becomes 0.5
			// at power 1 and 2 >= 0.5 returns true, as 2000 >= 500.
			if (a.m_iBaseNum > b.m_iBaseNum)
			{
				if (a.m_innerValue >= b.m_innerValue)
				{
					return true;
				}
				while (b.m_iBaseNum < a.m_iBaseNum)
				{
					b.m_innerValue /= 1000.0;
					b.m_iBaseNum++;
					if (a.m_innerValue >= b.m_innerValue)
					{
						return true;
					}
				}
				return false;
			}
			// Mirror case where a has the lower power: with a = 900 at power 0 and b = 1 at power
			// 1, a becomes 0.9 at power 1 and 1 > 0.9 returns false, as 900 < 1000.
			if (a.m_innerValue < b.m_innerValue)
			{
				return false;
			}
			while (a.m_iBaseNum < b.m_iBaseNum)
			{
				a.m_innerValue /= 1000.0;
				a.m_iBaseNum++;
				if (b.m_innerValue > a.m_innerValue)
				{
					return false;
				}
			}
			return true;
		}
		return a.m_innerValue >= b.m_innerValue;
	}

	public static bool operator <=(Value a, Value b)
	{
		return b >= a;
	}

	/// <summary>
	/// Same rescaling as &gt;=, with each test made strict, so values equal after rescaling give
	/// false.
	/// </summary>
	public static bool operator >(Value a, Value b)
	{
		if (a.m_iBaseNum != b.m_iBaseNum)
		{
			if (a.m_innerValue < 0.0 && b.m_innerValue < 0.0)
			{
				return -b > -a;
			}
			if (a.m_iBaseNum > b.m_iBaseNum)
			{
				if (a.m_innerValue > b.m_innerValue)
				{
					return true;
				}
				while (b.m_iBaseNum < a.m_iBaseNum)
				{
					b.m_innerValue /= 1000.0;
					b.m_iBaseNum++;
					if (a.m_innerValue > b.m_innerValue)
					{
						return true;
					}
				}
				return false;
			}
			if (a.m_innerValue <= b.m_innerValue)
			{
				return false;
			}
			while (a.m_iBaseNum < b.m_iBaseNum)
			{
				a.m_innerValue /= 1000.0;
				a.m_iBaseNum++;
				if (b.m_innerValue >= a.m_innerValue)
				{
					return false;
				}
			}
			return true;
		}
		return a.m_innerValue > b.m_innerValue;
	}

	public static bool operator <(Value a, Value b)
	{
		return b > a;
	}

	public static Value operator -(Value a)
	{
		// Only the sign changes, so the power stays valid and no normalizing is needed.
		a.m_innerValue = 0.0 - a.m_innerValue;
		return a;
	}

	/// <summary>
	/// E.g. 1.5 at power 2 plus 300 at power 1: b becomes 0.3 and the sum is 1.8 at power 2. When b
	/// has the higher power its mantissa is multiplied down to a's power instead, so 2 at power 0
	/// plus 3 at power 1 gives 3002 at power 0.
	/// </summary>
	public static Value operator +(Value a, Value b)
	{
		a.Normalize();
		b.Normalize();
		if (a.m_iBaseNum != b.m_iBaseNum)
		{
			int powerGap = a.m_iBaseNum - b.m_iBaseNum;
			if (powerGap > 0)
			{
				if (powerGap > MAX_NUM_DELTA)
				{
					return a;
				}
				while (--powerGap >= 0)
				{
					b.m_innerValue /= 1000.0;
				}
			}
			else
			{
				if (powerGap < -MAX_NUM_DELTA)
				{
					return b;
				}
				while (++powerGap <= 0)
				{
					b.m_innerValue *= 1000.0;
				}
			}
		}
		// The sum keeps a's power and is returned without normalizing, so 999 plus 1 gives 1000 at
		// power 0.
		a.m_innerValue += b.m_innerValue;
		return a;
	}

	public static Value operator -(Value a, Value b)
	{
		a.Normalize();
		b.Normalize();
		if (a.m_iBaseNum != b.m_iBaseNum)
		{
			int powerGap = a.m_iBaseNum - b.m_iBaseNum;
			if (powerGap > 0)
			{
				if (powerGap > MAX_NUM_DELTA)
				{
					return a;
				}
				while (--powerGap >= 0)
				{
					b.m_innerValue /= 1000.0;
				}
			}
			else
			{
				if (powerGap < -MAX_NUM_DELTA)
				{
					// When b's power is more than MAX_NUM_DELTA above a's, a is dropped and the
					// result is b negated.
					return -b;
				}
				while (++powerGap <= 0)
				{
					b.m_innerValue *= 1000.0;
				}
			}
		}
		a.m_innerValue -= b.m_innerValue;
		// Unlike +, the difference is normalized, e.g. 1 at power 1 minus 500 at power 0 gives 0.5
		// at power 1, then 500 at power 0.
		return a.normalized;
	}

	/// <summary>
	/// Powers add and mantissas multiply; e.g. 2 at power 1 times 600 at power 0 gives 1200 at
	/// power 1, normalized to 1.2 at power 2.
	/// </summary>
	public static Value operator *(Value a, Value b)
	{
		a.m_iBaseNum += b.m_iBaseNum;
		a.m_innerValue *= b.m_innerValue;
		return a.normalized;
	}

	public static Value operator /(Value a, Value b)
	{
		// Powers subtract and mantissas divide, e.g. 6 at power 3 over 3 at power 1 gives 2 at
		// power 2. A zero divisor yields zero at power 0, as the float and double forms do.
		if (b.m_innerValue == 0.0)
		{
			return default(Value);
		}
		a.m_iBaseNum -= b.m_iBaseNum;
		a.m_innerValue /= b.m_innerValue;
		return a.normalized;
	}

	public static Value operator *(float b, Value a)
	{
		// A zero factor returns zero at power 0.
		if (b == 0f)
		{
			return default(Value);
		}
		a.m_innerValue *= b;
		return a.normalized;
	}

	public static Value operator *(Value a, float b)
	{
		if (b == 0f)
		{
			return default(Value);
		}
		a.m_innerValue *= b;
		return a.normalized;
	}

	public static Value operator /(Value a, float b)
	{
		if (b == 0f)
		{
			return default(Value);
		}
		a.m_innerValue /= b;
		return a.normalized;
	}

	public static Value operator *(double b, Value a)
	{
		if (b == 0.0)
		{
			return default(Value);
		}
		a.m_innerValue *= b;
		return a.normalized;
	}

	public static Value operator *(Value a, double b)
	{
		if (b == 0.0)
		{
			return default(Value);
		}
		a.m_innerValue *= b;
		return a.normalized;
	}

	public static Value operator /(Value a, double b)
	{
		if (b == 0.0)
		{
			return default(Value);
		}
		a.m_innerValue /= b;
		return a.normalized;
	}

	public static Value operator +(Value a, float b)
	{
		// The float becomes a Value at power 0, so the gap rule applies: 5 added to 1 at power 4
		// is dropped.
		return a + new Value(b);
	}

	public static Value operator -(Value a, float b)
	{
		return a - new Value(b);
	}

	public static Value operator +(float b, Value a)
	{
		return a + new Value(b);
	}

	public static Value operator -(float b, Value a)
	{
		// Keeps the operand order, computing b minus a.
		return new Value(b) - a;
	}

	/// <summary>
	/// Returns a normalized copy and leaves this value as it is.
	/// </summary>
	public Value normalized => Normalize(this);

	/// <summary>
	/// Works on the magnitude so the same loops serve negative values, then restores the sign. E.g.
	/// -0.002 at power 0 becomes -2 at power -1. A zero mantissa goes to power 0.
	/// </summary>
	public void Normalize()
	{
		double mantissa = m_innerValue;
		// A zero mantissa resets the power, so zeros stored with any power are equal under Equals.
		int power = (mantissa == 0.0) ? 0 : m_iBaseNum;
		bool isNegative = false;
		if (mantissa < 0.0)
		{
			isNegative = true;
			mantissa = -mantissa;
		}
		if (mantissa >= 1000.0)
		{
			do
			{
				mantissa /= 1000.0;
				power++;
			}
			while (mantissa >= 1000.0);
		}
		else if (mantissa < 1.0 && mantissa > 0.0)
		{
			// The mantissa > 0 test above keeps zero out of this loop, where multiplying would
			// never reach 1.
			do
			{
				mantissa *= 1000.0;
				power--;
			}
			while (mantissa < 1.0);
		}
		if (isNegative)
		{
			mantissa = -mantissa;
		}
		m_innerValue = mantissa;
		m_iBaseNum = power;
	}

	/// <summary>
	/// Same steps as the instance Normalize, applied to a copy that is returned.
	/// </summary>
	public static Value Normalize(Value value)
	{
		double mantissa = value.m_innerValue;
		int power = (mantissa == 0.0) ? 0 : value.m_iBaseNum;
		bool isNegative = false;
		if (mantissa < 0.0)
		{
			isNegative = true;
			mantissa = -mantissa;
		}
		if (mantissa >= 1000.0)
		{
			do
			{
				mantissa /= 1000.0;
				power++;
			}
			while (mantissa >= 1000.0);
		}
		else if (mantissa < 1.0 && mantissa > 0.0)
		{
			do
			{
				mantissa *= 1000.0;
				power--;
			}
			while (mantissa < 1.0);
		}
		if (isNegative)
		{
			mantissa = -mantissa;
		}
		value.m_innerValue = mantissa;
		value.m_iBaseNum = power;
		return value;
	}

	/// <summary>
	/// Works on a normalized copy; values below one print as 0, power-0 values print their
	/// truncated integer part, and higher powers print the mantissa rounded to a whole number with
	/// a suffix.
	/// </summary>
	public string ToIntString()
	{
		Value value = normalized;
		int power = value.m_iBaseNum;
		double magnitude = value.m_innerValue;
		bool isNegative = false;
		if (magnitude < 0.0)
		{
			isNegative = true;
			magnitude = -magnitude;
		}
		if (power < 0 || (power == 0 && magnitude < ZERO_FLOAT))
		{
			return "0";
		}
		if (power == 0)
		{
			// The int cast truncates, so 12.9 prints 12.
			return $"{(isNegative ? "-" : string.Empty)}{(int)magnitude}";
		}
		string suffix;
		switch (power)
		{
		case 1:
			suffix = "K";
			break;
		case 2:
			suffix = "M";
			break;
		case 3:
			suffix = "B";
			break;
		case 4:
			suffix = "T";
			break;
		default:
		{
			// Same mapping as BigValue.ToIntString: power 5 gives aa, power 31 gives ba.
			int first = (power - 1 - 4) / 26;
			int second = (power - 1 - 4) % 26;
			suffix = s_allTail[first] + s_allTail[second];
			break;
		}
		}
		// The 0 format rounds, so 1.6 at power 2 prints 2M.
		return $"{(isNegative ? "-" : string.Empty)}{magnitude:0}{suffix}";
	}

	public string ToFloatString()
	{
		Value value = normalized;
		int power = value.m_iBaseNum;
		double magnitude = value.m_innerValue;
		bool isNegative = false;
		if (magnitude < 0.0)
		{
			isNegative = true;
			magnitude = -magnitude;
		}
		// Below one the magnitude moves to power 0, so two decimals show, e.g. 0.5 gives "0.50".
		if (power < 0)
		{
			magnitude = Math.Abs(value.ToDouble());
			power = 0;
		}
		if (power < 0 || (power == 0 && magnitude < ZERO_FLOAT))
		{
			return "0";
		}
		if (power == 0)
		{
			return $"{(isNegative ? "-" : string.Empty)}{magnitude:0.00}";
		}
		string suffix;
		switch (power)
		{
		case 1:
			suffix = "K";
			break;
		case 2:
			suffix = "M";
			break;
		case 3:
			suffix = "B";
			break;
		case 4:
			suffix = "T";
			break;
		default:
		{
			int first = (power - 1 - 4) / 26;
			int second = (power - 1 - 4) % 26;
			suffix = s_allTail[first] + s_allTail[second];
			break;
		}
		}
		// Two decimals with the suffix, e.g. 1.234 at power 1 prints 1.23K.
		return $"{(isNegative ? "-" : string.Empty)}{magnitude:0.00}{suffix}";
	}

	public override string ToString()
	{
		// Prints the raw fields without normalizing, e.g. 1500,0 for new Value(1500).
		return $"{m_innerValue},{m_iBaseNum}";
	}

	public string Dump()
	{
		// Shows power, raw mantissa and the ToIntString label together.
		return $"[{m_iBaseNum}]{m_innerValue}({ToIntString()})";
	}

	/// <summary>
	/// Estimates the power of 1000 from the count of integer digits as digits / 3 - 1, never below
	/// 0, so for inputs with at least three digits the mantissa Trans derives keeps three to five
	/// integer digits: 1,234,567 gives 1 and leaves 1234.567.
	/// </summary>
	private static int CalculateBaseNum(BigValue v)
	{
		string text = v.m_innerValue.ToString();
		if (text[0] == '-')
		{
			text = text.Substring(1, text.Length - 1);
		}
		int dotIndex = text.IndexOf('.');
		if (dotIndex > 0)
		{
			text = text.Substring(0, dotIndex);
		}
		else if (dotIndex == 0)
		{
			// Text starting with '.' has no integer digits, so the power is 0.
			return 0;
		}
		int baseNum = text.Length / 3 - 1;
		return (baseNum >= 0) ? baseNum : 0;
	}

	/// <summary>
	/// Divides v by 10^(3 × power) through EnhancePow, then cuts its decimal text to dotIndex +
	/// precision characters, which keeps precision - 1 decimals: with precision 3, 1234.567 becomes
	/// 1234.56. The result is parsed with the invariant culture and is not normalized.
	/// </summary>
	public static Value Trans(BigValue v, int precision = 3)
	{
		int iBaseNum = CalculateBaseNum(v);
		v /= BigValue.EnhancePow(10f, iBaseNum * 3);
		string text = v.m_innerValue.ToString();
		int dotIndex = text.IndexOf('.');
		int length = 0;
		if (dotIndex > 0)
		{
			length = ((text.Length <= dotIndex + precision) ? text.Length : (dotIndex + precision));
			text = text.Substring(0, length);
		}
		else if (dotIndex == 0)
		{
			// Text with a leading '.' keeps up to s_iIgnoreRate characters; text without '.' is
			// parsed whole.
			length = ((text.Length <= s_iIgnoreRate) ? text.Length : s_iIgnoreRate);
			text = text.Substring(0, length);
		}
		return new Value(0.0, iBaseNum)
		{
			m_innerValue = double.Parse(text, System.Globalization.CultureInfo.InvariantCulture)
		};
	}

	/// <summary>
	/// Below 1000 in magnitude the float prints as is; otherwise it is divided by 1000 until it is
	/// below 1000, e.g. 1,234,567 gives 1.234567 at power 2 and prints 1.23M.
	/// </summary>
	public static string Trans(float v)
	{
		if (Mathf.Abs(v) < 1000f)
		{
			return v.ToString();
		}
		int power = 0;
		bool isNegative = false;
		if (v < 0f)
		{
			isNegative = true;
			v = -v;
		}
		while (v >= 1000f)
		{
			power++;
			v /= 1000f;
		}
		string suffix;
		switch (power)
		{
		case 1:
			suffix = "K";
			break;
		case 2:
			suffix = "M";
			break;
		case 3:
			suffix = "B";
			break;
		case 4:
			suffix = "T";
			break;
		default:
		{
			int first = (power - 1 - 4) / 26;
			int second = (power - 1 - 4) % 26;
			suffix = s_allTail[first] + s_allTail[second];
			break;
		}
		}
		string text = $"{v:f2}{suffix}";
		if (isNegative)
		{
			text = $"-{text}";
		}
		return text;
	}

	public static BigValue ToBigValue(Value value)
	{
		// Multiplies the mantissa by 10^(3 × power), e.g. 2.5 at power 2 gives 2,500,000. A
		// negative power divides instead, e.g. 2.5 at power -1 gives 0.0025.
		if (value.m_iBaseNum < 0)
		{
			// The double mantissa converts to BigValue implicitly, so both branches do the
			// arithmetic through BigValue's BigNum operators.
			return value.m_innerValue / BigValue.EnhancePow(10f, -value.m_iBaseNum * 3);
		}
		return BigValue.EnhancePow(10f, value.m_iBaseNum * 3) * value.m_innerValue;
	}
}
