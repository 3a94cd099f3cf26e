using System;
using System.Text;
using System.Reflection;
using System.Runtime.InteropServices;

namespace DataTypes
{
	public class Python
	{
		#region " DLL Interfaces "

		[DllImport("Emb_Python_DLL.dll", EntryPoint="PyC_Initialize")] 
		public static extern int PyC_Initialize();

		[DllImport("Emb_Python_DLL.dll", EntryPoint="PyC_Finalize")] 
		public static extern int PyC_Finalize();

		[DllImport("Emb_Python_DLL.dll", EntryPoint="PyC_IsInitialized")] 
		public static extern int PyC_IsInitialized();

		[DllImport("Emb_Python_DLL.dll", EntryPoint="PyC_LoadOptions")] 
		public static extern int PyC_LoadOptions(int options);

		#endregion

		#region " _ComplexArray "

		/// <summary>
		/// Native layout with two unsigned counts followed by two pointers; field order must match
		/// the native definition.
		/// </summary>
		private struct _ComplexArray
		{
			public UInt32 Rows;
			public UInt32 Cols;
			public IntPtr Real;
			public IntPtr Imag;
		}

		#endregion

		#region " ReturnStruct "
        /// <summary>
        /// Contains the result of a call to Python.PyCFuncRun
        /// </summary>
        /// <remarks>
        /// The messages contained in the structure will only be useful if there is an error with the python function.
        /// If the value is less than zero a problem occured with the python function.
        /// </remarks>
		public struct ReturnStruct
		{
            /// <summary>
            /// Value calculated by the python function or a negative number if an error occured.
            /// </summary>
			public int Value;
            /// <summary>
            /// Error message if the value is less than zero.
            /// </summary>
			public String ErrorMsg;
            /// <summary>
            /// Informative message if the value is less than zero.
            /// </summary>
			public String Information;
		}

		/// <summary>
		/// Layout read back from native memory; the string fields are read from native string
		/// pointers.
		/// </summary>
		private struct _ReturnStruct
		{
			public int Value;
			public string ErrorMsg;
			public string Information;

			public ReturnStruct ToPublic()
			{
				ReturnStruct s = new ReturnStruct();

				s.Value = this.Value;
				s.ErrorMsg = this.ErrorMsg.ToString();
				s.Information = this.Information.ToString();

				return s;
			}
		}

		#endregion

		#region " Old Functions (Possibly Re-Written for Compatibility)"

        [DllImport("Emb_Python_DLL.dll", EntryPoint = "PyC_Func_Run")]
		private static extern IntPtr PyC_Func_Run(StringBuilder module, StringBuilder func, ref _ComplexArray in1, ref _ComplexArray out1);
		[DllImport("Emb_Python_DLL.dll", EntryPoint = "PyC_Func_Run_General")]
        private static extern IntPtr PyC_Func_Run_General(StringBuilder fmt, StringBuilder module, StringBuilder func, double val, ref double retVal);

        /// <summary>
        /// Runs a python module's function
        /// </summary>
        /// <param name="module">Module to search for function</param>
        /// <param name="func">Function to run</param>
        /// <param name="val">Argument to python function</param>
        /// <param name="NewVal">Return value for python function</param>
        /// <returns>Structure containing a value and two messages (Value from execution, Error Message, and Informative Message)</returns>
        /// <remarks>
        /// The messages contained in the structure will only be useful if there is an error with the python function.
        /// If the value is less than zero a problem occured with the python function.
        /// </remarks>
		public static ReturnStruct PyCFuncRun(string module, string func, double val, ref double NewVal) {

			StringBuilder sb_module = new StringBuilder(module);
			StringBuilder sb_func = new StringBuilder(func);
			// "dd" matches one double argument and one double result.
			StringBuilder sb_fmt = new StringBuilder("dd");
			
			IntPtr Ptr = Python.PyC_Func_Run_General(sb_fmt, sb_module, sb_func, val, ref NewVal);
			// The struct is copied into managed memory and turned into public strings before
			// DestroyStructure frees its native members.
			_ReturnStruct _val = (_ReturnStruct)Marshal.PtrToStructure(Ptr, typeof(_ReturnStruct));
			ReturnStruct v = _val.ToPublic();
			Marshal.DestroyStructure(Ptr, typeof(_ReturnStruct));

			return v;
		}
		[DllImport("Emb_Python_DLL.dll", EntryPoint="PyC_VaBuildValue")]
		public static extern IntPtr PyC_VaBuildValue(StringBuilder format, ref byte ap);

		[DllImport("Emb_Python_DLL.dll", EntryPoint="PyC_VaParseTuple")]
		public static extern int PyC_VaParseTuple(IntPtr Ptr, StringBuilder format, ref byte ap);
		
		[DllImport("Emb_Python_DLL.dll", EntryPoint="PyC_ArgsTest")]
		public static extern int PyC_ArgsTest(StringBuilder format, ref int val);

		[DllImport("Emb_Python_DLL.dll", EntryPoint="PyC_GetMethodDoc")]
		public static extern int PyC_GetMethodDoc(
			StringBuilder module, StringBuilder method, 
			[MarshalAs(UnmanagedType.LPStr)]
			ref string func_doc);

		[DllImport("Emb_Python_DLL.dll", EntryPoint="PyC_RunMethod")]
		public static extern int PyC_RunMethod(StringBuilder module, StringBuilder method, IntPtr pArgs, ref IntPtr pReturn);

		#endregion

		#region " Public functions "

		[DllImport("Emb_Python_DLL.dll", EntryPoint="PyC_RunSimpleString")]
		public static extern int PyC_RunSimpleString(StringBuilder command);

		[DllImport("Emb_Python_DLL.dll", EntryPoint="PyC_GetArrayObjectLength")]
		public static extern int PyC_GetArrayObjectLength(IntPtr pObject);
		[DllImport("Emb_Python_DLL.dll", EntryPoint="PyC_ObjectToArray")]
		public static extern void PyC_ObjectToArray(IntPtr pObject, ref double data, int length);
		[DllImport("Emb_Python_DLL.dll", EntryPoint="PyC_ArrayToObject")]
		public static extern IntPtr PyC_ArrayToObject(ref double data, int length);

		[DllImport("Emb_Python_DLL.dll", EntryPoint="PyC_DecRef")]
		public static extern void PyC_DecRef(IntPtr pObject);

		#endregion

		#region " Debugging Functions "

		[DllImport("Emb_Python_DLL.dll", EntryPoint="PyC_StartDebug")]
		public static extern void PyC_StartDebug(StringBuilder filename);

		[DllImport("Emb_Python_DLL.dll", EntryPoint="PyC_StopDebug")]
		public static extern void PyC_StopDebug();

		#endregion

		#region " Generic functions "

        /// <summary>
        /// Runs a python module's function
        /// </summary>
        /// <param name="Module">Module to search for function in</param>
        /// <param name="Function">Function to be run</param>
        /// <param name="Args">Arguments to be passed to the function (These are passed through the IPythonObjectConverter interface)</param>
        /// <param name="Returns">Defines what objects will be "returned" by the function (These are passed through the IPythonObjectConverter interface)</param>
        /// <remarks>
		/// 	<para>
		///		This is the most generic way to run a python module's function, it should work for just about any 
		///		structure we use.
		///		</para>
        /// </remarks>
		public static void RunMethod(string Module, string Function, IPythonObject[] Args, IPythonObject[] Returns)
		{
			IntPtr pArgs = IntPtr.Zero;
			IntPtr pReturn = IntPtr.Zero;

			// The arguments are packed end to end in Args order, each at its BufferLength width,
			// and that order must match the format codes added below. Two Int32 arguments give an
			// 8-byte buffer and the format "(ll)".
			if (Args.Length > 0)
			{
				int iLen = 0;
				for (int i = 0; i <= Args.Length - 1; i++)
				{
					iLen += Args[i].Converter.BufferLength;
				}
				byte[] buffer = new byte[iLen];

				string sFormat = "(";
				iLen = 0;
				for (int i = 0; i <= Args.Length - 1; i++)
				{
					IPythonObject obj = Args[i];

					Array.Copy(obj.Converter.Convert(obj.Value), 0, buffer, iLen, obj.Converter.BufferLength);

					sFormat += obj.Converter.Format;
					iLen += obj.Converter.BufferLength;
				}
				sFormat += ")";
				// "N" makes the engine take over the reference to each array object, where "O"
				// would add one, so the arrays made by Convert are not leaked.
				sFormat = sFormat.Replace("O", "N");
				pArgs = Python.PyC_VaBuildValue(new StringBuilder(sFormat), ref buffer[0]);

				// The engine holds its own copies now, so the ANSI strings made by Convert are freed.
				iLen = 0;
				for (int i = 0; i <= Args.Length - 1; i++)
				{
					if (Args[i].Converter is PythonConverters.StringConverter)
						Marshal.FreeHGlobal(new IntPtr(BitConverter.ToInt32(buffer, iLen)));
					iLen += Args[i].Converter.BufferLength;
				}
			}

			int result = Python.PyC_RunMethod(new StringBuilder(Module), new StringBuilder(Function), pArgs, ref pReturn);

            // Result 1 is success. A null return while results are expected, or one that does not
            // parse into them, is mapped to -1024 so it is thrown with the other failures below.
            if (result == 1)
            {
                if (!pReturn.Equals(IntPtr.Zero))
                {
                    int iLen = 0;
                    for (int i = 0; i <= Returns.Length - 1; i++)
                    {
                        iLen += Returns[i].Converter.BufferRefLength;
                    }
                    byte[] buffer = new byte[iLen];

                    // The result slots are addresses of pinned values for the parse to write into,
                    // so the widths are BufferRefLength, 4 bytes each.
                    string sFormat = "";
                    iLen = 0;
                    for (int i = 0; i <= Returns.Length - 1; i++)
                    {
                        IPythonObject obj = Returns[i];

                        Array.Copy(obj.Converter.GetNewRef(), 0, buffer, iLen, obj.Converter.BufferRefLength);

                        sFormat += obj.Converter.Format;
                        iLen += obj.Converter.BufferRefLength;
                    }
                    bool parsed = PyC_VaParseTuple(pReturn, new StringBuilder(sFormat), ref buffer[0]) != 0;

                    iLen = 0;
                    for (int i = 0; i <= Returns.Length - 1; i++)
                    {
                        IPythonObject obj = Returns[i];
                        // Reads each value back in the same order and releases its pin straight
                        // after; a failed parse leaves the values as they were.
                        if (parsed) obj.Value = obj.Converter.ConvertRef(buffer, ref iLen);
                        obj.Converter.FreeRef();
                    }
                    if (!parsed) result = -1024;
                }
                else if (Returns.Length > 0) result = -1024;
            }
			// References are released before any exception is thrown, so they are dropped on
			// failure as well as on success.
			if (!pArgs.Equals(IntPtr.Zero)) {
				PyC_DecRef(pArgs);
			}
			if (!pReturn.Equals(IntPtr.Zero)) {
				PyC_DecRef(pReturn);
			}

			switch (result)
			{
				case 1:
					break;
				case -1024:
					throw new Exception("Error calling python method. Please check for errors and valid argument / return value count.");
				case -3:
					throw new Exception("Invalid python method or method not found.");
				case -2:
					throw new Exception("Invalid python module or module not found. Please make sure module exists and check for errors.");
				case -1:
					throw new Exception("Invalid python module name.");
				default:
					throw new Exception("An unknown python error has occured.");
			}
        }
		#endregion

	}
}
