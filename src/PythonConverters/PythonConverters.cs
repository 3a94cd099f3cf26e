/*
 * Converts .NET values to and from byte buffers that Python.RunMethod passes to the native build
 * and parse calls, with each converter supplying a format code and a slot size. Arguments go by
 * value: Convert(object) produces the slot bytes, which are laid end to end in argument order.
 * Results go by reference: GetNewRef pins a default object and yields its address, the native
 * parse writes through it, ConvertRef(buffer, ref index) reads each value back in the same order,
 * and FreeRef then releases the pin. Each converter instance holds only one pin at a time, so
 * every GetNewRef needs its FreeRef before the next one.
 */
using System;
using System.Runtime.InteropServices;

namespace DataTypes.PythonConverters
{
	/// <summary>
	/// Subclasses supply six hooks: reading a value from a buffer, writing one to bytes, reading
	/// through a native address, the slot size, the format code and a default object for result
	/// slots.
	/// </summary>
	public abstract class ObjectConverterBase : IPythonObjectConverter, DataTypes.IPythonObjectConverter
	{
		#region " Declarations "

		/// <summary>
		/// The pin taken by the latest ConvertRefObject; FreeRef frees it, so FreeRef must follow a
		/// GetNewRef or ConvertRef(object) call.
		/// </summary>
		private GCHandle _ObjGCH;

		#endregion

		#region " Public Functions "

		protected abstract object ConvertBuffer(byte[] buffer, int startIndex);
		protected abstract byte[] ConvertObject(object obj);
		/// <summary>
		/// Reads the value the native parse wrote at the pinned address.
		/// </summary>
		protected abstract object ConvertRefPtr(IntPtr Ptr);

		protected abstract int GetBufferLength();
		protected abstract string GetFormat();
		protected abstract object GetNewObject();

		public int BufferLength { get { return this.GetBufferLength(); } }
		/// <summary>
		/// With the shown code this is always 4 bytes, the size of an address slot, whatever the
		/// value type is.
		/// </summary>
		public int BufferRefLength { get { return this.GetBufferRefLength(); } }

		public object Convert(byte[] buffer)
		{
			return this.ConvertBuffer(buffer, 0);
		}

		public object ConvertRef(byte[] buffer)
		{
			return this.ConvertRefBuffer(buffer, 0);
		}

		/// <summary>
		/// Advances the cursor by the value-slot size, so consecutive values can be read in turn;
		/// for example, an Int16 at 0 moves the index to 2, and a double read there moves it to 10.
		/// </summary>
		public object Convert(byte[] buffer, ref int startIndex)
		{
			object obj = this.ConvertBuffer(buffer, startIndex);

			startIndex += this.GetBufferLength();

			return obj;
		}

		/// <summary>
		/// Advances by the address-slot size, so two result values move the index 0 to 4 to 8,
		/// matching how GetNewRef filled the buffer.
		/// </summary>
		public object ConvertRef(byte[] buffer, ref int startIndex)
		{
			object obj = ConvertRefBuffer(buffer, startIndex);

			startIndex += GetBufferRefLength();

			return obj;
		}

		public byte[] Convert(object obj)
		{
			return this.ConvertObject(obj);
		}

		public byte[] ConvertRef(object obj)
		{
			return this.ConvertRefObject(obj);
		}

		public string Format { get { return this.GetFormat(); } }

		public virtual void FreeRef() { this._ObjGCH.Free(); }

		/// <summary>
		/// Pins a fresh default object; the bytes returned are its address, which the native parse
		/// writes the result into.
		/// </summary>
		public byte[] GetNewRef()
		{
			return this.ConvertRefObject(GetNewObject());
		}

		#endregion

		#region " Internally Accessible Functions "

		protected virtual byte[] ConvertRefObject(object obj)
		{
			// Pinning stops the garbage collector from moving the object while native code holds
			// its address.
			this._ObjGCH = GCHandle.Alloc(obj, GCHandleType.Pinned);

			return BitConverter.GetBytes(this._ObjGCH.AddrOfPinnedObject().ToInt32());
		}

		protected virtual object ConvertRefBuffer(byte[] buffer, int startIndex)
		{
			// The 4-byte address stored in the slot is read first, and the value is then read from
			// the memory it points to.
			return this.ConvertRefPtr(new IntPtr(BitConverter.ToInt32(buffer, startIndex)));
		}

		protected virtual int GetBufferRefLength()
		{
			return Marshal.SizeOf(typeof(Int32));
		}

		#endregion
	}

	#region " Integer Converters "

	public class Int16Converter : ObjectConverterBase
	{
		#region " Protected Functions "

		protected override object ConvertBuffer(byte[] buffer, int startIndex)
		{
			return BitConverter.ToInt16(buffer, startIndex);
		}

		protected override byte[] ConvertObject(object obj)
		{
			return BitConverter.GetBytes(System.Convert.ToInt16(obj));
		}

		protected override object ConvertRefPtr(IntPtr Ptr)
		{
			return Marshal.ReadInt16(Ptr);
		}

		protected override int GetBufferLength()
		{
			return Marshal.SizeOf(typeof(Int16));
		}

		protected override string GetFormat()
		{
			return "h";
		}

		protected override object GetNewObject()
		{
			return (Int16)0;
		}

		#endregion
	}

	public class UInt16Converter : ObjectConverterBase
	{
		#region " Protected Functions "

		protected override object ConvertBuffer(byte[] buffer, int startIndex)
		{
			return BitConverter.ToUInt16(buffer, startIndex);
		}

		protected override byte[] ConvertObject(object obj)
		{
			return BitConverter.GetBytes(System.Convert.ToUInt16(obj));
		}

		protected override object ConvertRefPtr(IntPtr Ptr)
		{
			// Reads the bits as Int16 and reinterprets them through bytes instead of converting
			// numerically; the bits FFFF read as -1 become 65535.
			return ConvertBuffer(BitConverter.GetBytes(Marshal.ReadInt16(Ptr)), 0);
		}

		protected override int GetBufferLength()
		{
			return Marshal.SizeOf(typeof(UInt16));
		}

		protected override string GetFormat()
		{
			return "H";
		}

		protected override object GetNewObject()
		{
			return (UInt16)0;
		}

		#endregion
	}

	public class Int32Converter : ObjectConverterBase
	{
		#region " Protected Functions "

		protected override object ConvertBuffer(byte[] buffer, int startIndex)
		{
			return BitConverter.ToInt32(buffer, startIndex);
		}

		protected override byte[] ConvertObject(object obj)
		{
			return BitConverter.GetBytes(System.Convert.ToInt32(obj));
		}

		protected override object ConvertRefPtr(IntPtr Ptr)
		{
			return Marshal.ReadInt32(Ptr);
		}

		protected override int GetBufferLength()
		{
			return Marshal.SizeOf(typeof(Int32));
		}

		protected override string GetFormat()
		{
			return "l";
		}

		protected override object GetNewObject()
		{
			// Returns a boxed Int32, so the pinned storage is exactly 4 bytes.
			return 0;
		}

		#endregion
	}

	public class UInt32Converter : ObjectConverterBase
	{
		#region " Protected Functions "

		protected override object ConvertBuffer(byte[] buffer, int startIndex)
		{
			return BitConverter.ToUInt32(buffer, startIndex);
		}

		protected override byte[] ConvertObject(object obj)
		{
			return BitConverter.GetBytes(System.Convert.ToUInt32(obj));
		}

		protected override object ConvertRefPtr(IntPtr Ptr)
		{
			// Reinterprets the Int32 bits as unsigned, so -1 comes back as 4294967295.
			return ConvertBuffer(BitConverter.GetBytes(Marshal.ReadInt32(Ptr)), 0);
		}

		protected override int GetBufferLength()
		{
			return Marshal.SizeOf(typeof(UInt32));
		}

		protected override string GetFormat()
		{
			return "k";
		}

		protected override object GetNewObject()
		{
			return (UInt32)0;
		}

		#endregion
	}

	public class Int64Converter : ObjectConverterBase
	{
		#region " Protected Functions "

		protected override object ConvertBuffer(byte[] buffer, int startIndex)
		{
			return BitConverter.ToInt64(buffer, startIndex);
		}

		protected override byte[] ConvertObject(object obj)
		{
			return BitConverter.GetBytes(System.Convert.ToInt64(obj));
		}

		protected override object ConvertRefPtr(IntPtr Ptr)
		{
			return Marshal.ReadInt64(Ptr);
		}

		protected override int GetBufferLength()
		{
			return Marshal.SizeOf(typeof(Int64));
		}

		protected override string GetFormat()
		{
			return "L";
		}

		protected override object GetNewObject()
		{
			return (Int64)0;
		}

		#endregion
	}

	public class UInt64Converter : ObjectConverterBase
	{
		#region " Protected Functions "

		protected override object ConvertBuffer(byte[] buffer, int startIndex)
		{
			return BitConverter.ToUInt64(buffer, startIndex);
		}

		protected override byte[] ConvertObject(object obj)
		{
			return BitConverter.GetBytes(System.Convert.ToUInt64(obj));
		}

		protected override object ConvertRefPtr(IntPtr Ptr)
		{
			return ConvertBuffer(BitConverter.GetBytes(Marshal.ReadInt64(Ptr)), 0);
		}

		protected override int GetBufferLength()
		{
			return Marshal.SizeOf(typeof(UInt64));
		}

		protected override string GetFormat()
		{
			return "K";
		}

		protected override object GetNewObject()
		{
			return (UInt64)0;
		}

		#endregion
	}

	#endregion
	#region " Floating Num Converters "

	public class SingleConverter : ObjectConverterBase
	{
		#region " Protected Functions "

		protected override object ConvertBuffer(byte[] buffer, int startIndex)
		{
			return BitConverter.ToSingle(buffer, startIndex);
		}

		protected override byte[] ConvertObject(object obj)
		{
			return BitConverter.GetBytes(System.Convert.ToSingle(obj));
		}

		protected override object ConvertRefPtr(IntPtr Ptr)
		{
			// Moves the raw 32 bits into a float without numeric conversion, so the bit pattern of
			// 1.0f reads back as 1.0f, not as 1065353216.
			return ConvertBuffer(BitConverter.GetBytes(Marshal.ReadInt32(Ptr)), 0);
		}

		protected override int GetBufferLength()
		{
			return Marshal.SizeOf(typeof(Single));
		}

		protected override string GetFormat()
		{
			return "f";
		}

		protected override object GetNewObject()
		{
			return (Single)0.0;
		}

		#endregion
	}

	public class DoubleConverter : ObjectConverterBase
	{
		#region " Protected Functions "

		protected override object ConvertBuffer(byte[] buffer, int startIndex)
		{
			return BitConverter.ToDouble(buffer, startIndex);
		}

		protected override byte[] ConvertObject(object obj)
		{
			return BitConverter.GetBytes(System.Convert.ToDouble(obj));
		}

		protected override object ConvertRefPtr(IntPtr Ptr)
		{
			// Reads the 64 raw bits and reinterprets them as a double, as the Single converter
			// does with 32 bits.
			return ConvertBuffer(BitConverter.GetBytes(Marshal.ReadInt64(Ptr)), 0);
		}

		protected override int GetBufferLength()
		{
			return Marshal.SizeOf(typeof(Double));
		}

		protected override string GetFormat()
		{
			return "d";
		}

		protected override object GetNewObject()
		{
			return 0.0;
		}

		#endregion
	}

	#endregion
	#region " Special Converters "

	/// <summary>
	/// Array values cross as handles to native array objects made by PyC_ArrayToObject, not as the
	/// doubles themselves; Python.RunMethod turns the "O" code into "N" for arguments.
	/// </summary>
	public class DoubleArrayConverter : ObjectConverterBase
	{
		#region " Protected Functions "

		protected override object ConvertBuffer(byte[] buffer, int startIndex)
		{
			// The slot holds an object handle; its length is queried and the elements are copied
			// into a new managed array.
			IntPtr pObject = new IntPtr(BitConverter.ToInt32(buffer, startIndex));
			int length = Python.PyC_GetArrayObjectLength(pObject);
			double[] data = new double[length];
			// A length of 0 returns an empty array without copying, since data[0] would be out of
			// range.
			if (length > 0)
				Python.PyC_ObjectToArray(pObject, ref data[0], length);
			return data;
		}

		protected override byte[] ConvertObject(object obj)
		{
			IntPtr pObject;

			// A null or empty array still produces a native object, of length 0, made from a dummy
			// double because data[0] cannot be taken.
			if (obj != null && ((double[])obj).Length > 0)
			{
				double[] data = (double[])obj;
				pObject = Python.PyC_ArrayToObject(ref data[0], data.Length);
			}
			else
			{
				double data = 0.0;
				pObject = Python.PyC_ArrayToObject(ref data, 0);
			}

			return BitConverter.GetBytes(pObject.ToInt32());
		}

		protected override object ConvertRefPtr(IntPtr Ptr)
		{
			return ConvertBuffer(BitConverter.GetBytes(Marshal.ReadInt32(Ptr)), 0);
		}

		protected override int GetBufferLength()
		{
			return Marshal.SizeOf(typeof(Int32));
		}

		protected override string GetFormat()
		{
			return "O";
		}

		protected override object GetNewObject()
		{
			// A null default makes ConvertRefObject create an empty native array as the starting
			// result.
			return null;
		}

		/// <summary>
		/// Pins a boxed IntPtr holding the native object handle rather than the managed array, so
		/// the parse can replace the handle in place.
		/// </summary>
		protected override byte[] ConvertRefObject(object obj)
		{
			IntPtr pObject;

			if (obj != null && ((double[])obj).Length > 0)
			{
				double[] data = (double[])obj;
				pObject = Python.PyC_ArrayToObject(ref data[0], data.Length);
			}
			else
			{
				double data = 0.0;
				pObject = Python.PyC_ArrayToObject(ref data, 0);
			}

			return base.ConvertRefObject(pObject);
		}

		#endregion
	}

	public class StringConverter : ObjectConverterBase
	{
		/// <summary>
		/// The unmanaged copy made by the latest ConvertRefObject, which FreeRef releases.
		/// </summary>
		private IntPtr _pStr;

		#region " Protected Functions "

		protected override object ConvertBuffer(byte[] buffer, int startIndex)
		{
			IntPtr pString = new IntPtr(BitConverter.ToInt32(buffer, startIndex));

			// Reads bytes up to the first null terminator as an ANSI string.
			return Marshal.PtrToStringAnsi(pString);
		}

		protected override byte[] ConvertObject(object obj)
		{
			// A null object becomes an empty string through Convert.ToString.
			string str = System.Convert.ToString(obj);

			// Copies the string into unmanaged ANSI memory; Python.RunMethod frees it once the
			// engine has built its arguments.
			return BitConverter.GetBytes(Marshal.StringToHGlobalAnsi(str).ToInt32());
		}

		protected override object ConvertRefPtr(IntPtr Ptr)
		{
			// The pinned slot holds a string address that the native side may have replaced, so it
			// is read first and then decoded.
			return ConvertBuffer(BitConverter.GetBytes(Marshal.ReadInt32(Ptr)), 0);
		}

		protected override int GetBufferLength()
		{
			return Marshal.SizeOf(typeof(Int32));
		}

		protected override string GetFormat()
		{
			return "s";
		}

		protected override object GetNewObject()
		{
			// An empty default gives the result slot a valid pointer to an empty ANSI string
			// before parsing.
			return String.Empty;
		}

		/// <summary>
		/// Pins the IntPtr to the unmanaged copy, giving the native side the address of the string
		/// address. FreeRef frees the copy with the pin.
		/// </summary>
		protected override byte[] ConvertRefObject(object obj)
		{
			string str = System.Convert.ToString(obj);

			this._pStr = Marshal.StringToHGlobalAnsi(str);

			return base.ConvertRefObject(this._pStr);
		}

		public override void FreeRef()
		{
			// Unpins the slot first and then frees the string copy, so any ConvertRef reading must
			// happen before this call, as Python.RunMethod does.
			base.FreeRef();
			Marshal.FreeHGlobal(this._pStr);
		}

		#endregion
	}

	#endregion
}
