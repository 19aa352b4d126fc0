/*
 * Wraps a BigNum so values can be built from integers, floats, doubles or decimal strings and
 * combined with comparison and arithmetic operators, each of which forwards to the matching BigNum
 * operator. EnhancePow builds a power of a float by multiplying float-sized chunks into a
 * BigValue. ToIntString turns the BigNum's decimal text into a short label such as 1.23M.
 * Value.Trans and Value.ToBigValue use EnhancePow to move between this form and Value's
 * mantissa-and-power form.
 */
using System;

public struct BigValue : IEquatable<BigValue>
{
	public BigNum m_innerValue;

	public static BigValue zero = new BigValue(0L);

	public static BigValue one = new BigValue(1L);

	/// <summary>
	/// Letters for suffixes past T; ToIntString picks two of them by index.
	/// </summary>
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

	public BigValue(long v)
	{
		// The long is passed as its decimal text, so BigNum parses it just as the string
		// constructor does.
		m_innerValue = new BigNum(v.ToString());
	}

	public BigValue(string v)
	{
		m_innerValue = new BigNum(v);
	}

	public BigValue(float v)
	{
		m_innerValue = new BigNum((double)v, false);
	}

	public BigValue(double v)
	{
		m_innerValue = new BigNum(v, false);
	}

	public BigValue(BigNum v)
	{
		m_innerValue = v;
	}

	public override bool Equals(object obj)
	{
		if (obj == null)
		{
			return false;
		}
		if (!(obj is BigValue))
		{
			return false;
		}
		return Equals((BigValue)obj);
	}

	public bool Equals(BigValue obj)
	{
		if (!m_innerValue.Equals(obj.m_innerValue))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Drops the fractional part by cutting the decimal text at the first '.', so 3.7 becomes 3 and
	/// -3.7 becomes -3; text that starts with '.' becomes 0.
	/// </summary>
	public void Normalize()
	{
		string text = m_innerValue.ToString();
		int dotIndex = text.IndexOf('.');
		if (dotIndex > 0)
		{
			text = text.Substring(0, dotIndex);
		}
		else if (dotIndex == 0)
		{
			text = "0";
		}
		m_innerValue = new BigNum(text);
	}

	public override int GetHashCode()
	{
		return base.GetHashCode();
	}

	public static bool operator ==(BigValue a, BigValue b)
	{
		return a.m_innerValue == b.m_innerValue;
	}

	public static bool operator !=(BigValue a, BigValue b)
	{
		return a.m_innerValue != b.m_innerValue;
	}

	public static bool operator >(BigValue a, BigValue b)
	{
		return a.m_innerValue > b.m_innerValue;
	}

	public static bool operator <(BigValue a, BigValue b)
	{
		return a.m_innerValue < b.m_innerValue;
	}

	public static bool operator <=(BigValue a, BigValue b)
	{
		return a.m_innerValue <= b.m_innerValue;
	}

	public static bool operator >=(BigValue a, BigValue b)
	{
		return a.m_innerValue >= b.m_innerValue;
	}

	public static BigValue operator -(BigValue a)
	{
		// The 0 only supplies a struct through the int conversion; the next line replaces its
		// inner value with the BigNum result.
		BigValue result = 0;
		result.m_innerValue = -a.m_innerValue;
		return result;
	}

	public static BigValue operator +(BigValue a, BigValue b)
	{
		BigValue result = 0;
		result.m_innerValue = a.m_innerValue + b.m_innerValue;
		return result;
	}

	public static BigValue operator -(BigValue a, BigValue b)
	{
		BigValue result = 0;
		result.m_innerValue = a.m_innerValue - b.m_innerValue;
		return result;
	}

	public static BigValue operator *(BigValue a, BigValue b)
	{
		BigValue result = 0;
		result.m_innerValue = a.m_innerValue * b.m_innerValue;
		return result;
	}

	public static BigValue operator /(BigValue a, BigValue b)
	{
		BigValue result = 0;
		result.m_innerValue = a.m_innerValue / b.m_innerValue;
		return result;
	}

	public static implicit operator BigValue(BigNum a)
	{
		return new BigValue(a);
	}

	public static implicit operator BigValue(float a)
	{
		return new BigValue(a);
	}

	public static implicit operator BigValue(double a)
	{
		return new BigValue(a);
	}

	public static implicit operator BigValue(int a)
	{
		return new BigValue((long)a);
	}

	public static implicit operator BigValue(long a)
	{
		return new BigValue(a);
	}

	public bool IsZero => m_innerValue.m_base.IsZero;

	public bool IsNegative => m_innerValue.m_base.IsNegative;

	public bool IsZeroOrNegative
	{
		get
		{
			if (!m_innerValue.m_base.IsZero)
			{
				return m_innerValue.m_base.IsNegative;
			}
			return true;
		}
	}

	/// <summary>
	/// Returns n to the power p by multiplying Mathf.Pow chunks into a BigValue, so no single float
	/// chunk overflows. The chunk exponent shrinks as n grows: 2^64, 4^32, 8^21, 5000^10, and 10^36
	/// for both the 6 and 4 chunks all stay below the float limit of about 3.4e38, and larger n
	/// uses squares. The last chunk takes whatever is left of p, fractional part included.
	/// </summary>
	public static BigValue EnhancePow(float n, float p)
	{
		if (p == 0f)
		{
			return one;
		}
		if (p == 1f)
		{
			return n;
		}
		BigValue result = (BigValue)1;
		if (n <= 2f)
		{
			while (p > 0f)
			{
				if (p < 64f)
				{
					result *= UnityEngine.Mathf.Pow(n, p);
				}
				else
				{
					result *= UnityEngine.Mathf.Pow(n, 64f);
				}
				p -= 64f;
			}
		}
		else if (n <= 4f)
		{
			while (p > 0f)
			{
				if (p < 32f)
				{
					result *= UnityEngine.Mathf.Pow(n, p);
				}
				else
				{
					result *= UnityEngine.Mathf.Pow(n, 32f);
				}
				p -= 32f;
			}
		}
		else if (n <= 8f)
		{
			while (p > 0f)
			{
				if (p < 21f)
				{
					result *= UnityEngine.Mathf.Pow(n, p);
				}
				else
				{
					result *= UnityEngine.Mathf.Pow(n, 21f);
				}
				p -= 21f;
			}
		}
		else if (n <= 5000f)
		{
			// With n = 10 and p = 15 this loop multiplies 10^10, then 10^5, and stops when p
			// reaches -5, giving 10^15 as Value.ToBigValue needs for power 5.
			while (p > 0f)
			{
				if (p < 10f)
				{
					result *= UnityEngine.Mathf.Pow(n, p);
				}
				else
				{
					result *= UnityEngine.Mathf.Pow(n, 10f);
				}
				p -= 10f;
			}
		}
		else if (n <= 1000000f)
		{
			while (p > 0f)
			{
				if (p < 6f)
				{
					result *= UnityEngine.Mathf.Pow(n, p);
				}
				else
				{
					result *= UnityEngine.Mathf.Pow(n, 6f);
				}
				p -= 6f;
			}
		}
		else if (n <= 1000000000f)
		{
			while (p > 0f)
			{
				if (p < 4f)
				{
					result *= UnityEngine.Mathf.Pow(n, p);
				}
				else
				{
					result *= UnityEngine.Mathf.Pow(n, 4f);
				}
				p -= 4f;
			}
		}
		else
		{
			while (p > 0f)
			{
				if (p < 2f)
				{
					result *= UnityEngine.Mathf.Pow(n, p);
				}
				else
				{
					result *= UnityEngine.Mathf.Pow(n, 2f);
				}
				p -= 2f;
			}
		}
		return result;
	}

	/// <summary>
	/// Works on the decimal text: the integer digits are grouped in threes, the leading group plus
	/// two more digits become a two-decimal number, and the group count picks the suffix.
	/// </summary>
	public string ToIntString()
	{
		string text = m_innerValue.ToString();
		bool isNegative = false;
		if (text[0] == '-')
		{
			isNegative = true;
			text = text.Substring(1, text.Length - 1);
		}
		int dotIndex = text.IndexOf('.');
		if (dotIndex > 0)
		{
			text = text.Substring(0, dotIndex);
		}
		else if (dotIndex == 0)
		{
			return "0";
		}
		// Counts three-digit groups after the leading group, e.g. 7 digits give 2, which maps to
		// M.
		int power = (text.Length - 1) / 3;
		if (power == 0)
		{
			return text;
		}
		// Keeps the leading group of 1 to 3 digits plus two more; with 1234567 the length is (7 +
		// 2) % 3 + 3 = 3, so "123" / 100 gives 1.23M, and with 12345 it is 4, giving 12.34K.
		// Digits past these are cut, not rounded.
		string digits = text.Substring(0, (text.Length + 2) % 3 + 3);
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
			// Two-letter suffixes use (power - 5) / 26 and (power - 5) % 26, so power 5 gives "aa"
			// and 31 gives "ba". Powers above 680 index past s_allTail.
			int first = (power - 5) / 26;
			int second = (power - 5) % 26;
			suffix = s_allTail[first] + s_allTail[second];
			break;
		}
		}
		string result = $"{float.Parse(digits) / 100f:F2}" + suffix;
		if (isNegative)
		{
			result = '-' + result;
		}
		return result;
	}
}
