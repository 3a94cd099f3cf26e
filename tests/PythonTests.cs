/*
 * Runs the Python bridge against a small module written at startup, with one function that stores
 * its arguments, one that returns None, one that squares and one that raises. The tests check that
 * numeric wrapper values arrive as the right Python numbers and that each kind of failure becomes
 * an Exception with its own message. They also cover error reporting through the single-value
 * call's return struct and a double array converted to an engine object and back.
 */
using System;
using System.IO;
using System.Text;
using DataTypes.PythonObjects;
using Xunit;

namespace DataTypes.Tests
{
    public class PythonTests
    {
        private const string Module = "datatypes_test_module";

        /// <summary>
        /// A static constructor runs once before the first test. The interpreter is therefore
        /// initialised once, and the module folder, unique per run, is put first on sys.path so
        /// that import finds it.
        /// </summary>
        static PythonTests()
        {
            string folder = Path.Combine(Path.GetTempPath(), "datatypes-python-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, Module + ".py"),
                "last = None\n" +
                "def store(*args):\n    global last\n    last = args\n" +
                "def nothing():\n    return None\n" +
                "def square(x):\n    return x * x\n" +
                "def fail(x):\n    raise ValueError('bad value')\n");
            Python.PyC_Initialize();
            Python.PyC_RunSimpleString(new StringBuilder("import sys; sys.path.insert(0, r'" + folder + "')"));
        }

        [Fact]
        public void RunMethodHandsNumericArgumentsToTheFunction()
        {
            // Values sit at or beyond the edges of narrower types, such as 65535 and 4000000000,
            // so a wrong conversion would change them.
            IPythonObject[] args =
            {
                new PythonInt16("a", 0, -3), new PythonUInt16("b", 1, 65535), new PythonInt32("c", 2, -70000),
                new PythonUInt32("d", 3, 4000000000), new PythonInt64("e", 4, -5000000000), new PythonSingle("f", 5, 1.5f),
                new PythonDouble("g", 6, 2.25),
            };

            Python.RunMethod(Module, "store", args, new IPythonObject[0]);

            Assert.Equal(1, Python.PyC_IsInitialized());
            // The check runs as Python code: 0 means the assert passed, and if it failed the
            // assert message prints last.
            Assert.Equal(0, Python.PyC_RunSimpleString(new StringBuilder(
                "import " + Module + " as m\nassert m.last == (-3, 65535, -70000, 4000000000, -5000000000, 1.5, 2.25), m.last")));
        }

        /// <summary>
        /// last exists in the module but is a variable, not a function, and gets the same message
        /// as a missing method; fail raising ValueError gives the generic message.
        /// </summary>
        [Theory]
        [InlineData("", "store", "Invalid python module name.")]
        [InlineData("no_such_module_here", "store", "Invalid python module or module not found. Please make sure module exists and check for errors.")]
        [InlineData(Module, "no_such_method", "Invalid python method or method not found.")]
        [InlineData(Module, "last", "Invalid python method or method not found.")]
        [InlineData(Module, "fail", "An unknown python error has occured.")]
        public void RunMethodTurnsFailuresIntoExceptions(string module, string method, string message)
        {
            IPythonObject[] args = { new PythonDouble("x", 0, 1.0) };

            Exception error = Assert.Throws<Exception>(() => Python.RunMethod(module, method, args, new IPythonObject[0]));

            Assert.Equal(message, error.Message);
        }

        [Fact]
        public void RunMethodExpectingResultsFromNoneFails()
        {
            IPythonObject[] returns = { new PythonDouble("r", 0, 0.0) };

            Exception error = Assert.Throws<Exception>(() => Python.RunMethod(Module, "nothing", new IPythonObject[0], returns));

            Assert.StartsWith("Error calling python method.", error.Message);
        }

        [Fact]
        public void PyCFuncRunComputesAValueAndReportsErrors()
        {
            double result = 0;
            Python.ReturnStruct ok = Python.PyCFuncRun(Module, "square", 3.0, ref result);
            Assert.True(ok.Value >= 0);
            Assert.Equal(9.0, result);

            double untouched = -1;
            // On failure Value is negative, ErrorMsg holds the Python exception's text, and the
            // ref argument keeps its -1.
            Python.ReturnStruct failed = Python.PyCFuncRun(Module, "fail", 3.0, ref untouched);
            Assert.True(failed.Value < 0);
            Assert.Equal("bad value", failed.ErrorMsg);
            Assert.Equal(-1, untouched);
        }

        [Fact]
        public void DoubleArrayGoesToAnEngineObjectAndBack()
        {
            double[] data = { 1.5, -2.0, 3.25 };

            // Passing ref data[0] hands over the start of the array together with its length;
            // DecRef releases the engine object once its values have been copied back.
            IntPtr list = Python.PyC_ArrayToObject(ref data[0], data.Length);
            int length = Python.PyC_GetArrayObjectLength(list);
            double[] back = new double[length];
            Python.PyC_ObjectToArray(list, ref back[0], length);
            Python.PyC_DecRef(list);

            Assert.Equal(data, back);
        }
    }
}
