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

	private static readonly int s_iIgnoreRate = 100;

	public const int MAX_NUM_DELTA = 2;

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
			if (value.m_iBaseNum <= 0 && Mathf.Abs((float)value.m_innerValue) <= 1e-4f)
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

	public double ToDouble()
	{
		// Applies the power one factor of 1000 at a time, e.g. 2.5 at power 2 gives 2,500,000 and
		// 2.5 at power -1 gives 0.0025.
		int num = m_iBaseNum;
		double num2 = m_innerValue;
		if (num > 0)
		{
			while (--num >= 0)
			{
				num2 *= 1000.0;
			}
		}
		else
		{
			while (++num <= 0)
			{
				num2 /= 1000.0;
			}
		}
		return num2;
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

	public static bool operator >(Value a, Value b)
	{
		// Same alignment as >=, with strict comparisons.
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
		a.m_innerValue = 0.0 - a.m_innerValue;
		return a;
	}

	public static Value operator +(Value a, Value b)
	{
		// Normalizing first puts both mantissas in [1, 1000), so the power gap reflects the real
		// size gap.
		a.Normalize();
		b.Normalize();
		if (a.m_iBaseNum != b.m_iBaseNum)
		{
			// b is rescaled to a's power, one factor of 1000 per unit of difference, e.g. 1.5 at
			// power 3 plus 2 at power 1 gives 1.500002 at power 3.
			int num = a.m_iBaseNum - b.m_iBaseNum;
			if (num > 0)
			{
				// A gap above 2 powers, a factor over one million, returns a unchanged and b is
				// dropped.
				if (num > 2)
				{
					return a;
				}
				while (--num >= 0)
				{
					b.m_innerValue /= 1000.0;
				}
			}
			else
			{
				if (num < -2)
				{
					return b;
				}
				// b is multiplied up to a's lower power, so the result keeps a's power.
				while (++num <= 0)
				{
					b.m_innerValue *= 1000.0;
				}
			}
		}
		a.m_innerValue += b.m_innerValue;
		return a;
	}

	public static Value operator -(Value a, Value b)
	{
		a.Normalize();
		b.Normalize();
		if (a.m_iBaseNum != b.m_iBaseNum)
		{
			int num = a.m_iBaseNum - b.m_iBaseNum;
			if (num > 0)
			{
				if (num > 2)
				{
					return a;
				}
				while (--num >= 0)
				{
					b.m_innerValue /= 1000.0;
				}
			}
			else
			{
				if (num < -2)
				{
					// For subtraction the dropped operand is a, so the result is b negated.
					return -b;
				}
				while (++num <= 0)
				{
					b.m_innerValue *= 1000.0;
				}
			}
		}
		a.m_innerValue -= b.m_innerValue;
		return a.normalized;
	}

	public static Value operator *(Value a, Value b)
	{
		// Powers add and mantissas multiply, e.g. 2 at power 2 times 3 at power 1 gives 6 at power
		// 3.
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
		// Dividing by zero yields zero at power 0 rather than an infinite mantissa.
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
		return new Value(b) - a;
	}

	public Value normalized => Normalize(this);

	/// <summary>
	/// Works on the magnitude so the same loops serve negative values, then restores the sign. E.g.
	/// -0.002 at power 0 becomes -2 at power -1. A zero mantissa goes to power 0.
	/// </summary>
	public void Normalize()
	{
		double num = m_innerValue;
		int num2 = (num == 0.0) ? 0 : m_iBaseNum;
		bool flag = false;
		if (num < 0.0)
		{
			flag = true;
			num = 0.0 - num;
		}
		if (num >= 1000.0)
		{
			do
			{
				num /= 1000.0;
				num2++;
			}
			while (num >= 1000.0);
		}
		else if (num < 1.0 && num > 0.0)
		{
			do
			{
				num *= 1000.0;
				num2--;
			}
			while (num < 1.0);
		}
		if (flag)
		{
			num = 0.0 - num;
		}
		m_innerValue = num;
		m_iBaseNum = num2;
	}

	/// <summary>
	/// Static form of Normalize. The struct argument is a copy, so the caller's value is left as it
	/// was.
	/// </summary>
	public static Value Normalize(Value value)
	{
		double num = value.m_innerValue;
		int num2 = (num == 0.0) ? 0 : value.m_iBaseNum;
		bool flag = false;
		if (num < 0.0)
		{
			flag = true;
			num = 0.0 - num;
		}
		if (num >= 1000.0)
		{
			do
			{
				num /= 1000.0;
				num2++;
			}
			while (num >= 1000.0);
		}
		else if (num < 1.0 && num > 0.0)
		{
			do
			{
				num *= 1000.0;
				num2--;
			}
			while (num < 1.0);
		}
		if (flag)
		{
			num = 0.0 - num;
		}
		value.m_innerValue = num;
		value.m_iBaseNum = num2;
		return value;
	}

	public string ToIntString()
	{
		Value value = normalized;
		int num = value.m_iBaseNum;
		double num2 = value.m_innerValue;
		bool flag = false;
		if (num2 < 0.0)
		{
			flag = true;
			num2 = 0.0 - num2;
		}
		// Any negative power prints as "0", so normalized values below 1 are not shown.
		if (num < 0 || (num == 0 && num2 < 9.9999997473787516E-05))
		{
			return "0";
		}
		if (num == 0)
		{
			return $"{(flag ? "-" : string.Empty)}{(int)num2}";
		}
		string arg;
		// Powers 1 to 4 use K, M, B, T. From power 5 two letters follow, (power - 5) / 26 and
		// (power - 5) % 26, so 5 gives "aa", 6 "ab" and 31 "ba". Powers above 680 index past
		// s_allTail.
		switch (num)
		{
		case 1:
			arg = "K";
			break;
		case 2:
			arg = "M";
			break;
		case 3:
			arg = "B";
			break;
		case 4:
			arg = "T";
			break;
		default:
		{
			int num3 = (num - 1 - 4) / 26;
			int num4 = (num - 1 - 4) % 26;
			arg = s_allTail[num3] + s_allTail[num4];
			break;
		}
		}
		// The "0" format rounds the mantissa to a whole number, e.g. 12.34 at power 2 prints
		// "12M".
		return $"{(flag ? "-" : string.Empty)}{num2:0}{arg}";
	}

	public string ToFloatString()
	{
		Value value = normalized;
		int num = value.m_iBaseNum;
		double num2 = value.m_innerValue;
		bool flag = false;
		if (num2 < 0.0)
		{
			flag = true;
			num2 = 0.0 - num2;
		}
		// Below one the magnitude moves to power 0, so two decimals show, e.g. 0.5 gives "0.50".
		if (num < 0)
		{
			num2 = Math.Abs(value.ToDouble());
			num = 0;
		}
		if (num < 0 || (num == 0 && num2 < 9.9999997473787516E-05))
		{
			return "0";
		}
		if (num == 0)
		{
			return $"{(flag ? "-" : string.Empty)}{num2:0.00}";
		}
		string arg;
		switch (num)
		{
		case 1:
			arg = "K";
			break;
		case 2:
			arg = "M";
			break;
		case 3:
			arg = "B";
			break;
		case 4:
			arg = "T";
			break;
		default:
		{
			int num3 = (num - 1 - 4) / 26;
			int num4 = (num - 1 - 4) % 26;
			arg = s_allTail[num3] + s_allTail[num4];
			break;
		}
		}
		return $"{(flag ? "-" : string.Empty)}{num2:0.00}{arg}";
	}

	public override string ToString()
	{
		return $"{m_innerValue},{m_iBaseNum}";
	}

	public string Dump()
	{
		return $"[{m_iBaseNum}]{m_innerValue}({ToIntString()})";
	}

	private static int CalculateBaseNum(BigValue v)
	{
		// Counts the integer digits of the text form after removing the sign and the fraction.
		// Each full group of three beyond the first adds a power, e.g. 123456 gives power 1 and
		// 1234 gives power 0.
		string text = v.m_innerValue.ToString();
		if (text[0] == '-')
		{
			text = text.Substring(1, text.Length - 1);
		}
		int num = text.IndexOf('.');
		if (num > 0)
		{
			text = text.Substring(0, num);
		}
		else if (num == 0)
		{
			return 0;
		}
		int num2 = text.Length / 3 - 1;
		return (num2 >= 0) ? num2 : 0;
	}

	public static Value Trans(BigValue v, int precision = 3)
	{
		int iBaseNum = CalculateBaseNum(v);
		// Scales down by 10^(3 × power). The mantissa can still exceed 1000, e.g. 99999 stays
		// 99999 at power 0.
		v /= BigValue.EnhancePow(10f, iBaseNum * 3);
		string text = v.m_innerValue.ToString();
		int num = text.IndexOf('.');
		int length = 0;
		if (num > 0)
		{
			// Cuts the text rather than rounding. With the default precision of 3 this keeps the
			// dot and two decimals, e.g. "123.456789" becomes "123.45".
			length = ((text.Length <= num + precision) ? text.Length : (num + precision));
			text = text.Substring(0, length);
		}
		else if (num == 0)
		{
			length = ((text.Length <= s_iIgnoreRate) ? text.Length : s_iIgnoreRate);
			text = text.Substring(0, length);
		}
		return new Value(0.0, iBaseNum)
		{
			m_innerValue = double.Parse(text, System.Globalization.CultureInfo.InvariantCulture)
		};
	}

	public static string Trans(float v)
	{
		// Magnitudes below 1000 print with float.ToString and no suffix. Larger ones are divided
		// below 1000 and print with two decimals, e.g. 1234567 gives "1.23M".
		if (Mathf.Abs(v) < 1000f)
		{
			return v.ToString();
		}
		int num = 0;
		bool flag = false;
		if (v < 0f)
		{
			flag = true;
			v = 0f - v;
		}
		while (v >= 1000f)
		{
			num++;
			v /= 1000f;
		}
		string arg;
		switch (num)
		{
		case 1:
			arg = "K";
			break;
		case 2:
			arg = "M";
			break;
		case 3:
			arg = "B";
			break;
		case 4:
			arg = "T";
			break;
		default:
		{
			int num2 = (num - 1 - 4) / 26;
			int num3 = (num - 1 - 4) % 26;
			arg = s_allTail[num2] + s_allTail[num3];
			break;
		}
		}
		string text = $"{v:f2}{arg}";
		if (flag)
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
			return value.m_innerValue / BigValue.EnhancePow(10f, -value.m_iBaseNum * 3);
		}
		return BigValue.EnhancePow(10f, value.m_iBaseNum * 3) * value.m_innerValue;
	}
}
