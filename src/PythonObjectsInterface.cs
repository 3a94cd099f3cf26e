using System;
using System.Windows.Forms;

namespace DataTypes
{
    /// <summary>
    /// One named, indexed argument passed to a script, with the converter for its bytes.
    /// </summary>
    public interface IPythonObject
    {
        // Read-Only
        String Name { get; }
        Int32 Index { get; }
        Type Type { get; }

        // Read-Write
        object Value { get; set; }
        IPythonObjectConverter Converter { get; set; }
    }

    // Interface facillitating the conversion of data from
    // .Net CLR safe types to unsafe IronPython byte streams and back
    public interface IPythonObjectConverter
    {
        // no ref
        Byte[] Convert(Object obj);
        /// <summary>
        /// startIndex is by ref so the converter can move it past the bytes read, letting several
        /// values be read from one buffer in order.
        /// </summary>
        Object Convert(Byte[] buffer);
        Object Convert(Byte[] buffer, ref Int32 startIndex);
        
        // Ref
        Byte[] ConvertRef(Object obj);
        Object ConvertRef(Byte[] buffer);
        Object ConvertRef(Byte[] buffer, ref Int32 startIndex);

        // Ref only
        Byte[] GetNewRef();
        void FreeRef();

        // description
        Int32 BufferLength { get; }
        Int32 BufferRefLength { get; }
        String Format { get; }
    }

    // Interface which facillitates the conversion of a class
    // which implements IPythonObject into two usable plugin arguments
    public interface IPythonObjectProvider
    {
        // Required method
        Int32 ObjectCount { get; }
        /// <summary>
        /// Get and set overloads reach an argument by index, from 0 up to ObjectCount.
        /// </summary>
        IPythonObject PythonObject(Int32 index);
        void PythonObject(Int32 index, IPythonObject value);
    }


}
