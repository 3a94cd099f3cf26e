using System;

namespace DataTypes
{
	public struct Complex:INumberColumnFormatter
	{
        public double I;
		public double Q;
		public string _format;
		public IFormatProvider _formatInfo;

		public Complex(Complex C)
		{
			this.I = C.I;
			this.Q = C.Q;
			this._format = "G10";
			this._formatInfo = null;
		}

		public Complex(double I, double Q)
		{
			this.I = I;
			this.Q = Q;
			this._format = "G10";
			this._formatInfo = null;
		}

        public Complex(double I, double Q, string _format, IFormatProvider _formatInfo)
        {
            this.I = I;
            this.Q =  Q;
            this._format = _format;
            this._formatInfo =  _formatInfo;
        }

        public double IValue
        {
            get { return this.I; }
            set { this.I = value; }
        }

        public double QValue
        {
            get { return this.Q; }
            set { this.Q = value; }
        }

        /// <summary>
        /// Formats Q with the stored format and provider, and a null provider means the current
        /// culture. With "G10", a Q of 0.12345678912 gives "0.1234567891".
        /// </summary>
        public string QValueString
        {
            get 
            {
                return string.Format(_formatInfo, "{0:" + _format + "}", new object[] { Q });
            }
            set
            {}
        }

        public string IValueString
        {
            get
            {
                return string.Format(_formatInfo, "{0:" + _format + "}", new object[] { I });
            }
            set { }
        }

		public double Mag()
		{
			return Math.Sqrt(this.I*this.I + this.Q*this.Q);
		}
		/// <summary>
		/// Returns the angle in radians from Atan2(Q, I), in the range -π to π; for example, I=0
		/// and Q=1 gives π/2.
		/// </summary>
		public double Phase()
		{
			try
			{
				return Math.Atan2(this.Q, this.I);
			}
			catch (Exception)
			{
				return 0;
			}
		}

		/// <summary>
		/// Leaves this value's format and provider unchanged, which is what lets every instance
		/// arithmetic method keep its formatting.
		/// </summary>
		public void SetValue(Complex C)
		{
			this.I = C.I;
			this.Q = C.Q;
		}
		public void SetValue(double I, double Q)
		{
			this.I = I;
			this.Q = Q;
		}

		/// <summary>
		/// Ignores the stored format and uses default double text. The sign of Q picks the joiner,
		/// so I=3, Q=-4 gives "3 - 4j", and Q=0 prints only I.
		/// </summary>
		public override string ToString()
		{
			if (this.Q == 0) return (this.I).ToString();
			else if (this.Q > 0) return (this.I).ToString() + " + " + (this.Q).ToString() + "j";
			else return (this.I).ToString() + " - " + (Math.Abs(this.Q)).ToString() + "j";
		}

        public string Format
        {
            get{ return _format;}
            set{ _format = value;}
        }

        public IFormatProvider FormatInfo
        {
            get{ return _formatInfo;}
            set{ _formatInfo = value;}
        }

		/// <summary>
		/// Complex is a struct, so calling this on a copy, such as a value read from a property,
		/// changes only that copy.
		/// </summary>
		public void Add(Complex C)
		{
			this.SetValue(Add(this, C));
		}
		public void Add(double Value)
		{
			this.SetValue(Add(this, Value));
		}
		/// <summary>
		/// Static operators return a Complex with the default "G10" format regardless of the
		/// operands' formats.
		/// </summary>
		public static Complex Add(Complex C1, Complex C2)
		{
			return new Complex(C1.I + C2.I, C1.Q + C2.Q);
		}
		public static Complex Add(Complex C, double Value)
		{
			return new Complex(C.I + Value, C.Q);
		}

		public void Subtract(Complex C)
		{
			this.SetValue(Subtract(this, C));
		}
		public void Subtract(double Value)
		{
			this.SetValue(Subtract(this, Value));
		}
		public static Complex Subtract(Complex C1, Complex C2)
		{
			return new Complex(C1.I - C2.I, C1.Q - C2.Q);
		}
		public static Complex Subtract(Complex C, double Value)
		{
			return new Complex(C.I - Value, C.Q);
		}

		public void Multiply(Complex C)
		{
			this.SetValue(Multiply(this, C));
		}
		public void Multiply(double Value)
		{
			this.SetValue(Multiply(this, Value));
		}
		/// <summary>
		/// Computes (ac-bd) + (ad+bc)j, so 1+2j times 3+4j gives -5+10j.
		/// </summary>
		public static Complex Multiply(Complex C1, Complex C2)
		{
			return new Complex(C1.I*C2.I - C1.Q*C2.Q, C1.I*C2.Q + C1.Q*C2.I);
		}
		public static Complex Multiply(Complex C, double Value)
		{
			return new Complex(C.I * Value, C.Q * Value);
		}

		public void Divide(Complex C)
		{
			this.SetValue(Divide(this, C));
		}
		public void Divide(double Value)
		{
			this.SetValue(Divide(this, Value));
		}
		/// <summary>
		/// Multiplies by the reciprocal of C2, which is its conjugate divided by I²+Q². For 1+2j
		/// over 1+1j, Den is 2, the reciprocal is 0.5-0.5j, and the result is 1.5+0.5j. A zero C2
		/// makes Den 0, so the parts become NaN or infinite.
		/// </summary>
		public static Complex Divide(Complex C1, Complex C2)
		{
			double Den = C2.I*C2.I + C2.Q*C2.Q;
			return Multiply(C1, new Complex(C2.I/Den, -C2.Q/Den));
		}
		/// <summary>
		/// Divides both parts by Value. A Value of 0 gives infinite or NaN parts under double
		/// rules.
		/// </summary>
		public static Complex Divide(Complex C, double Value)
		{
			return new Complex(C.I/Value, C.Q/Value);
		}

		public static double Mag(double I, double Q)
		{
			return Math.Sqrt(I*I + Q*Q);
		}
		public static double Phase(double I, double Q)
		{
			try
			{
				return Math.Atan2(Q, I);
			}
			catch (Exception)
			{
				return 0;
			}
		}
		/// <summary>
		/// The output length follows IData. QData must be at least as long or indexing throws, and
		/// any extra QData entries are ignored.
		/// </summary>
		public static Complex[] CreateArray(double[] IData, double[] QData)
		{
            Complex[] returnValue = new Complex[IData.Length];
			for (long i = 0; i <= IData.Length-1; i++)
			{
                returnValue[i] = new Complex(IData[i], QData[i]);
			}
			return returnValue;
		}

		public static double[] IData(Complex[] Data)
		{
			double[] returnValue = new double[Data.Length];
			for (long i = 0; i <= Data.Length-1; i++)
			{
				returnValue[i] = Data[i].I;
			}
			return returnValue;
		}
		public static double[] QData(Complex[] Data)
		{
			double [] returnValue = new double[Data.Length];
			for (long i = 0; i <= Data.Length-1; i++)
			{
				returnValue[i] = Data[i].Q;
			}
			return returnValue;
		}
		public static double[] MagData(Complex[] Data)
		{
			double [] returnValue = new double[Data.Length];
			for (long i = 0; i <= Data.Length - 1; i++)
			{
				returnValue[i] = Data[i].Mag();
			}
			return returnValue;
		}
		public static double[] PhaseData(Complex[] Data)
		{
			double [] returnValue = new double[Data.Length];
			for (long i = 0; i <= Data.Length - 1; i++)
			{
				returnValue[i] = Data[i].Phase();
			}
			return returnValue;
		}
    }
}
