using System;

namespace DataTypes.PythonConverters
{
	/// <summary>
	/// Defines a generic method of object conversion from .net object to unmanaged buffer and vice versa
	/// </summary>
	public interface IPythonObjectConverter
	{
		/// <summary>
		/// Byte width of a value passed directly in an argument buffer.
		/// </summary>
		int BufferLength { get; }
		/// <summary>
		/// Byte width of a by-reference slot, which holds an address.
		/// </summary>
		int BufferRefLength { get; }

        /// <summary>
        /// Converts an unmanaged buffer to a .net object
        /// </summary>
        /// <param name="buffer">Buffer with data that will be converted to return object</param>
        /// <returns>Converted object</returns>
		object Convert(Byte[] buffer);
        /// <summary>
        /// Converts a .net object to an unmanaged buffer
        /// </summary>
        /// <param name="obj">.net Object to convert to buffer</param>
        /// <returns>Buffer with data that was converted from .net object</returns>
		byte[] Convert(object obj);
		
		object ConvertRef(Byte[] buffer);
		object Convert(Byte[] buffer, ref int startIndex);
		object ConvertRef(Byte[] buffer, ref int startIndex);
		byte[] ConvertRef(Object obj);
		
		/// <summary>
		/// Python format code for this type, put together into the tuple format string.
		/// </summary>
		string Format { get; }

		/// <summary>
		/// Releases the pin taken by GetNewRef or ConvertRef(object).
		/// </summary>
		void FreeRef();
		byte[] GetNewRef();
	}
}
