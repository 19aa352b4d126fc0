using System;

/// <summary>
/// Wraps a BigNum. Each operator delegates to BigNum and returns a new wrapper.
/// </summary>
public struct BigValue : IEquatable<BigValue>
{
	public BigNum m_innerValue;

	public static BigValue zero = new BigValue(0L);

	public static BigValue one = new BigValue(1L);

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
		m_innerValue = new BigNum(v.ToString());
	}

	public BigValue(string v)
	{
		m_innerValue = new BigNum(v);
	}

	public BigValue(float v)
	{
		// The float is widened to double first, so it carries only float precision.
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
		if (!m_innerValue.Equals((object)obj.m_innerValue))
		{
			return false;
		}
		return true;
	}

	public void Normalize()
	{
		// Truncates toward zero by cutting the text at the dot, e.g. "-12.7" becomes "-12". Text
		// starting with the dot becomes "0".
		string text = m_innerValue.ToString();
		int num = text.IndexOf('.');
		if (num > 0)
		{
			text = text.Substring(0, num);
		}
		else if (num == 0)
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
		BigValue result = (BigValue)0;
		result.m_innerValue = -a.m_innerValue;
		return result;
	}

	public static BigValue operator +(BigValue a, BigValue b)
	{
		BigValue result = (BigValue)0;
		result.m_innerValue = a.m_innerValue + b.m_innerValue;
		return result;
	}

	public static BigValue operator -(BigValue a, BigValue b)
	{
		BigValue result = (BigValue)0;
		result.m_innerValue = a.m_innerValue - b.m_innerValue;
		return result;
	}

	public static BigValue operator *(BigValue a, BigValue b)
	{
		BigValue result = (BigValue)0;
		result.m_innerValue = a.m_innerValue * b.m_innerValue;
		return result;
	}

	public static BigValue operator /(BigValue a, BigValue b)
	{
		BigValue result = (BigValue)0;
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
	/// Multiplies in chunks of at most 64, 32, 21, 10, 6, 4 or 2 powers, chosen by the size of n,
	/// so each Mathf.Pow stays within float range, e.g. 8^21 or 5000^10. The last chunk takes the
	/// remainder, so a fractional p works. A negative p skips every loop and yields one. E.g.
	/// EnhancePow(10, 30) multiplies three chunks of 10^10.
	/// </summary>
	public static BigValue EnhancePow(float n, float p)
	{
		if (p == 0f)
		{
			return one;
		}
		if (p == 1f)
		{
			return (BigValue)n;
		}
		BigValue result = (BigValue)1;
		if (n <= 2f)
		{
			while (p > 0f)
			{
				if (p < 64f)
				{
					result *= (BigValue)UnityEngine.Mathf.Pow(n, p);
				}
				else
				{
					result *= (BigValue)UnityEngine.Mathf.Pow(n, 64f);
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
					result *= (BigValue)UnityEngine.Mathf.Pow(n, p);
				}
				else
				{
					result *= (BigValue)UnityEngine.Mathf.Pow(n, 32f);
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
					result *= (BigValue)UnityEngine.Mathf.Pow(n, p);
				}
				else
				{
					result *= (BigValue)UnityEngine.Mathf.Pow(n, 21f);
				}
				p -= 21f;
			}
		}
		else if (n <= 5E+03f)
		{
			while (p > 0f)
			{
				if (p < 10f)
				{
					result *= (BigValue)UnityEngine.Mathf.Pow(n, p);
				}
				else
				{
					result *= (BigValue)UnityEngine.Mathf.Pow(n, 10f);
				}
				p -= 10f;
			}
		}
		else if (n <= 1E+06f)
		{
			while (p > 0f)
			{
				if (p < 6f)
				{
					result *= (BigValue)UnityEngine.Mathf.Pow(n, p);
				}
				else
				{
					result *= (BigValue)UnityEngine.Mathf.Pow(n, 6f);
				}
				p -= 6f;
			}
		}
		else if (n <= 1E+09f)
		{
			while (p > 0f)
			{
				if (p < 4f)
				{
					result *= (BigValue)UnityEngine.Mathf.Pow(n, p);
				}
				else
				{
					result *= (BigValue)UnityEngine.Mathf.Pow(n, 4f);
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
					result *= (BigValue)UnityEngine.Mathf.Pow(n, p);
				}
				else
				{
					result *= (BigValue)UnityEngine.Mathf.Pow(n, 2f);
				}
				p -= 2f;
			}
		}
		return result;
	}

	public string ToIntString()
	{
		string text = m_innerValue.ToString();
		bool flag = false;
		if (text[0] == '-')
		{
			flag = true;
			text = text.Substring(1, text.Length - 1);
		}
		int num = text.IndexOf('.');
		if (num > 0)
		{
			text = text.Substring(0, num);
		}
		else if (num == 0)
		{
			return "0";
		}
		// Power of 1000 from the integer digit count. Up to three digits print unchanged.
		int num2 = (text.Length - 1) / 3;
		if (num2 == 0)
		{
			return text;
		}
		// Keeps the leading group of one to three digits plus two more, then divides by 100 to
		// give two decimals. Later digits are cut, not rounded, e.g. 1234567 keeps "123" and
		// prints "1.23M", and 12345 prints "12.34K".
		string s = text.Substring(0, (text.Length + 2) % 3 + 3);
		string text2;
		switch (num2)
		{
		case 1:
			text2 = "K";
			break;
		case 2:
			text2 = "M";
			break;
		case 3:
			text2 = "B";
			break;
		case 4:
			text2 = "T";
			break;
		default:
		{
			// Two-letter suffixes use (power - 5) / 26 and (power - 5) % 26, so power 5 gives "aa"
			// and 31 gives "ba". Powers above 680 index past s_allTail.
			int num3 = (num2 - 5) / 26;
			int num4 = (num2 - 5) % 26;
			text2 = s_allTail[num3] + s_allTail[num4];
			break;
		}
		}
		string text3 = $"{float.Parse(s) / 100f:F2}" + text2;
		if (flag)
		{
			text3 = '-' + text3;
		}
		return text3;
	}
}
