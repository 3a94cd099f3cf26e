/*
 * Stores a 24-bit value as three bytes and converts it implicitly to and from int.
 */
using System;

namespace DataTypes
{
	[Serializable]
	public class Bits24
	{
		byte  low = 0,
	 		  mid = 0,
			  high = 0;
		public Bits24() {}

		public Bits24(byte low, byte mid, byte high)
		{
			this.low = low;
			this.mid = mid;
			this.high = high;
		}

		/// <summary>
		/// Rebuilds high*65536 + mid*256 + low, so the result is never negative; low 1, mid 2, high
		/// 3 gives 0x030201.
		/// </summary>
		public static implicit operator int(Bits24 bits24)
		{
			// cannot use left shift on byte
			int result;
			result = bits24.high;
			result <<= 8;
			result += bits24.mid;
			result <<= 8;
			result += bits24.low;

			return result;
		}

		/// <summary>
		/// Keeps only the low 24 bits, so -1 becomes three 0xFF bytes and converts back as
		/// 16777215.
		/// </summary>
		public static implicit operator Bits24(int val)
		{
			byte low, mid, high;

			low = (byte)val;
			val >>= 8;
			mid = (byte)val;
			val >>= 8;
			high = (byte)val;

			return new Bits24( low, mid, high);
		}

		public byte this[int idx]
		{
			get
			{
				switch(idx)
				{
					case 0 : return low ;
					case 1 : return mid ;
					case 2 : return high ;
					// Only positions 0 (low) to 2 (high) are valid.
					default : throw new Exception( idx + " not allowed as indexer");
				}						
			}
			set
			{
				switch(idx)
				{
					case 0 : low = value; break;
					case 1 : mid = value; break;
					case 2 : high = value; break;
					default : throw new Exception( idx + " not allowed as indexer");
				}						
			}
		}
	}
}
