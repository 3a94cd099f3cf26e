/*
 * Wraps named, indexed values of fixed CLR types as IPythonObject instances for plugin use.
 * PythonObjectBase holds the name, index and type, which are set once at construction, plus a
 * settable value and converter. Each subclass only pins the type and pairs it with a matching
 * converter from DataTypes.PythonConverters. So the constructor chosen decides how the value is
 * turned into bytes and back through IPythonObjectConverter.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace DataTypes.PythonObjects
{
    // Base of the python obj classes
    public abstract class PythonObjectBase : IPythonObject
    {
        private string _Name;
        private int _Index;
        private Type _Type;
        private object _Value;
        private IPythonObjectConverter _Converter;

        /// <summary>
        /// Stores the arguments as given, without checks. Afterwards only Value and Converter can
        /// be replaced.
        /// </summary>
        protected PythonObjectBase(string Name, int Index, Type Type, object Value, IPythonObjectConverter Converter)
        {
            _Name = Name;
            _Index = Index;
            _Type = Type;
            _Value = Value;
            _Converter = Converter;
        }

        /// <summary>
        /// Replacing the converter does not update Type.
        /// </summary>
        public IPythonObjectConverter Converter
        {
            get { return _Converter; }
            set { _Converter = value; }
        }

        public int Index
        {
            get { return _Index; }
        }

        public string Name
        {
            get { return _Name; }
        }

        public Type Type
        {
            get { return _Type; }
        }

        /// <summary>
        /// The value is held as object, so the value types that subclasses pass in are boxed. The
        /// setter accepts any object, whatever Type says.
        /// </summary>
        public object Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
    }

    public class PythonInt16 : PythonObjectBase
    {
        /// <summary>
        /// Type is fixed to Int16, and each instance gets its own new Int16Converter.
        /// </summary>
        public PythonInt16(string Name, int Index, Int16 Value)
            : base(Name, Index, typeof(Int16), Value, new DataTypes.PythonConverters.Int16Converter())
        {
        }
    }

    public class PythonUInt16 : PythonObjectBase
    {
        /// <summary>
        /// Marked not CLS-compliant because the UInt16 parameter is not a CLS type, and the other
        /// unsigned wrappers do the same.
        /// </summary>
        [System.CLSCompliant(false)]
        public PythonUInt16(string Name, int Index, UInt16 Value)
            : base(Name, Index, typeof(UInt16), Value, new DataTypes.PythonConverters.UInt16Converter())
        {
        }
    }

    public class PythonInt32 : PythonObjectBase
    {
        public PythonInt32(string Name, int Index, Int32 Value)
            : base(Name, Index, typeof(Int32), Value, new DataTypes.PythonConverters.Int32Converter())
        {
        }
    }

    public class PythonUInt32 : PythonObjectBase
    {
        [System.CLSCompliant(false)] 
        public PythonUInt32(string Name, int Index, UInt32 Value)
            : base(Name, Index, typeof(UInt32), Value, new DataTypes.PythonConverters.UInt32Converter())
        {
        }
    }

    public class PythonInt64 : PythonObjectBase
    {
        public PythonInt64(string Name, int Index, Int64 Value)
            : base(Name, Index, typeof(Int64), Value, new DataTypes.PythonConverters.Int64Converter())
        {
        }
    }

    public class PythonUInt64 : PythonObjectBase
    {
        [System.CLSCompliant(false)] 
        public PythonUInt64(string Name, int Index, UInt64 Value)
            : base(Name, Index, typeof(UInt64), Value, new DataTypes.PythonConverters.UInt64Converter())
        {
        }
    }

    public class PythonSingle : PythonObjectBase
    {
        public PythonSingle(string Name, int Index, Single Value)
            : base(Name, Index, typeof(Single), Value, new DataTypes.PythonConverters.SingleConverter())
        {
        }
    }

    public class PythonDouble : PythonObjectBase
    {
        public PythonDouble(string Name, int Index, Double Value)
            : base(Name, Index, typeof(Double), Value, new DataTypes.PythonConverters.DoubleConverter())
        {
        }
    }

    public class PythonDoubleArray : PythonObjectBase
    {
        /// <summary>
        /// Type records the element type Double while Value holds the whole array, so only the
        /// converter and Value tell this apart from PythonDouble.
        /// </summary>
        public PythonDoubleArray(string Name, int Index, Double[] Values)
            : base(Name, Index, typeof(Double), Values, new DataTypes.PythonConverters.DoubleArrayConverter())
        {
        }
    }

    

    public class PythonString : PythonObjectBase
    {
        /// <summary>
        /// A null Value is stored as is, and Type still reads string.
        /// </summary>
        public PythonString(string Name, int Index, string Value)
            : base(Name, Index, typeof(string), Value, new DataTypes.PythonConverters.StringConverter())
        {
        }
    }

}
