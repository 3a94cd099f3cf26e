/*
 * Stand-in for the native Emb_Python_DLL library that src/Python.cs and
 * src/PythonConverters/PythonConverters.cs call through DllImport. It can't be had, so this
 * replacement hands the work to Debian's embedded Python (libpython3). Built as
 * libEmb_Python_DLL.so; PyC_LoadOptions, PyC_ArgsTest, PyC_StartDebug, PyC_StopDebug and
 * PyC_Func_Run are left out, as nothing says what they do.
 */
#define PY_SSIZE_T_CLEAN
#include <Python.h>
#include <dlfcn.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef struct
{
    int Value;
    char *ErrorMsg;
    char *Information;
} ReturnStruct;

/* Every entry point may come from any managed thread, so each one takes the GIL. */
#define GIL_BEGIN PyGILState_STATE gil = PyGILState_Ensure();
#define GIL_END PyGILState_Release(gil);

/* Addresses travel as 4 bytes, as the C# converters write and read them. */
static void *read_address(const unsigned char *slot)
{
    uint32_t address;
    memcpy(&address, slot, 4);
    return (void *)(uintptr_t)address;
}

static void write_address(unsigned char *slot, const void *value)
{
    uint32_t address = (uint32_t)(uintptr_t)value;
    memcpy(slot, &address, 4);
}

int PyC_Initialize(void)
{
    if (!Py_IsInitialized())
    {
        /* Debian's extension modules expect libpython's symbols to be loaded globally. */
        Dl_info info;
        if (dladdr((void *)Py_Initialize, &info) && info.dli_fname != NULL)
        {
            dlopen(info.dli_fname, RTLD_NOW | RTLD_GLOBAL | RTLD_NOLOAD);
        }
        Py_Initialize();
        PyEval_SaveThread();
    }
    return Py_IsInitialized();
}

int PyC_IsInitialized(void)
{
    return Py_IsInitialized();
}

int PyC_Finalize(void)
{
    if (!Py_IsInitialized())
    {
        return 0;
    }
    PyGILState_Ensure();
    return Py_FinalizeEx();
}

int PyC_RunSimpleString(const char *command)
{
    GIL_BEGIN
    int result = PyRun_SimpleString(command);
    GIL_END
    return result;
}

void PyC_DecRef(PyObject *object)
{
    GIL_BEGIN
    Py_XDECREF(object);
    GIL_END
}

/* Finds module.method: -1 an invalid module name, -2 a module that is missing or fails to import,
 * -3 a method that is missing or not callable, 1 with *function set. */
static int find_function(const char *module, const char *method, PyObject **function)
{
    if (module == NULL || module[0] == '\0')
    {
        return -1;
    }
    PyObject *pModule = PyImport_ImportModule(module);
    if (pModule == NULL)
    {
        PyErr_Print();
        return -2;
    }
    *function = method == NULL ? NULL : PyObject_GetAttrString(pModule, method);
    Py_DECREF(pModule);
    if (*function == NULL || !PyCallable_Check(*function))
    {
        PyErr_Clear();
        Py_XDECREF(*function);
        return -3;
    }
    return 1;
}

int PyC_RunMethod(const char *module, const char *method, PyObject *args, PyObject **ret)
{
    GIL_BEGIN
    PyObject *function;
    *ret = NULL;
    int result = find_function(module, method, &function);
    if (result == 1)
    {
        PyObject *value = PyObject_CallObject(function, args);
        Py_DECREF(function);
        if (value == NULL)
        {
            PyErr_Print();
            result = -4;
        }
        else if (value == Py_None)
        {
            Py_DECREF(value);
        }
        else
        {
            *ret = value;
        }
    }
    GIL_END
    return result;
}

int PyC_GetMethodDoc(const char *module, const char *method, char **func_doc)
{
    GIL_BEGIN
    PyObject *function;
    int result = find_function(module, method, &function);
    if (result == 1)
    {
        PyObject *doc = PyObject_GetAttrString(function, "__doc__");
        const char *text = doc != NULL && PyUnicode_Check(doc) ? PyUnicode_AsUTF8(doc) : "";
        *func_doc = strdup(text != NULL ? text : "");
        PyErr_Clear();
        Py_XDECREF(doc);
        Py_DECREF(function);
    }
    GIL_END
    return result;
}

/* Builds a tuple from values packed end to end in format order: h and H 2 bytes; l, k and f 4;
 * L, K and d 8; s, O and N a 4-byte address. Parentheses only mark the tuple. */
PyObject *PyC_VaBuildValue(const char *format, const unsigned char *buffer)
{
    GIL_BEGIN
    Py_ssize_t count = 0;
    for (const char *code = format; *code != '\0'; code++)
    {
        count += *code != '(' && *code != ')';
    }
    PyObject *tuple = PyTuple_New(count);
    Py_ssize_t index = 0;
    for (const char *code = format; *code != '\0' && tuple != NULL; code++)
    {
        PyObject *item;
        union { int16_t h; uint16_t H; int32_t l; uint32_t k; float f; int64_t L; uint64_t K; double d; } v;
        switch (*code)
        {
            case '(': case ')': continue;
            case 'h': memcpy(&v, buffer, 2); buffer += 2; item = PyLong_FromLong(v.h); break;
            case 'H': memcpy(&v, buffer, 2); buffer += 2; item = PyLong_FromUnsignedLong(v.H); break;
            case 'l': memcpy(&v, buffer, 4); buffer += 4; item = PyLong_FromLong(v.l); break;
            case 'k': memcpy(&v, buffer, 4); buffer += 4; item = PyLong_FromUnsignedLong(v.k); break;
            case 'f': memcpy(&v, buffer, 4); buffer += 4; item = PyFloat_FromDouble(v.f); break;
            case 'L': memcpy(&v, buffer, 8); buffer += 8; item = PyLong_FromLongLong(v.L); break;
            case 'K': memcpy(&v, buffer, 8); buffer += 8; item = PyLong_FromUnsignedLongLong(v.K); break;
            case 'd': memcpy(&v, buffer, 8); buffer += 8; item = PyFloat_FromDouble(v.d); break;
            case 's': item = PyUnicode_FromString((const char *)read_address(buffer)); buffer += 4; break;
            case 'O': item = (PyObject *)read_address(buffer); Py_XINCREF(item); buffer += 4; break;
            case 'N': item = (PyObject *)read_address(buffer); buffer += 4; break;
            default:
                PyErr_Format(PyExc_ValueError, "unknown format code '%c'", *code);
                item = NULL;
        }
        if (item == NULL)
        {
            PyErr_Print();
            Py_CLEAR(tuple);
            break;
        }
        PyTuple_SET_ITEM(tuple, index++, item);
    }
    GIL_END
    return tuple;
}

/* Writes each item of obj to the address held in the buffer's 4-byte slot for its format code.
 * A single result that is not a tuple counts as a tuple of one. Returns 1, or 0 on an error. */
int PyC_VaParseTuple(PyObject *obj, const char *format, unsigned char *buffer)
{
    GIL_BEGIN
    int ok = 1;
    Py_ssize_t count = PyTuple_Check(obj) ? PyTuple_GET_SIZE(obj) : 1;
    Py_ssize_t index = 0;
    for (const char *code = format; *code != '\0' && ok; code++)
    {
        if (*code == '(' || *code == ')')
        {
            continue;
        }
        if (index >= count)
        {
            ok = 0;
            break;
        }
        PyObject *item = PyTuple_Check(obj) ? PyTuple_GET_ITEM(obj, index) : obj;
        void *target = read_address(buffer);
        index++;
        buffer += 4;
        switch (*code)
        {
            case 'h': { int16_t v = (int16_t)PyLong_AsLong(item); memcpy(target, &v, 2); break; }
            case 'H': { uint16_t v = (uint16_t)PyLong_AsUnsignedLong(item); memcpy(target, &v, 2); break; }
            case 'l': { int32_t v = (int32_t)PyLong_AsLong(item); memcpy(target, &v, 4); break; }
            case 'k': { uint32_t v = (uint32_t)PyLong_AsUnsignedLong(item); memcpy(target, &v, 4); break; }
            case 'f': { float v = (float)PyFloat_AsDouble(item); memcpy(target, &v, 4); break; }
            case 'L': { int64_t v = PyLong_AsLongLong(item); memcpy(target, &v, 8); break; }
            case 'K': { uint64_t v = PyLong_AsUnsignedLongLong(item); memcpy(target, &v, 8); break; }
            case 'd': { double v = PyFloat_AsDouble(item); memcpy(target, &v, 8); break; }
            case 's': write_address(target, PyUnicode_AsUTF8(item)); break;
            case 'O': case 'N': write_address(target, item); break;
            default: ok = 0;
        }
        if (PyErr_Occurred())
        {
            PyErr_Print();
            ok = 0;
        }
    }
    GIL_END
    return ok;
}

/* Calls func(val) and writes its float result. The messages are allocated with malloc, so that
 * Marshal.DestroyStructure frees them; the structure itself is reused by the next call. */
ReturnStruct *PyC_Func_Run_General(const char *fmt, const char *module, const char *func, double val, double *retVal)
{
    static ReturnStruct ret;
    GIL_BEGIN
    PyObject *function;
    ret.Value = find_function(module, func, &function);
    ret.ErrorMsg = NULL;
    ret.Information = NULL;
    if (ret.Value != 1)
    {
        ret.ErrorMsg = strdup(ret.Value == -3 ? "Invalid python method or method not found."
            : ret.Value == -2 ? "Invalid python module or module not found." : "Invalid python module name.");
    }
    else if (strcmp(fmt, "dd") != 0)
    {
        Py_DECREF(function);
        ret.Value = -5;
        ret.ErrorMsg = strdup("Unsupported format; only \"dd\" is handled.");
    }
    else
    {
        PyObject *result = PyObject_CallFunction(function, "d", val);
        Py_DECREF(function);
        double value = result != NULL ? PyFloat_AsDouble(result) : -1.0;
        Py_XDECREF(result);
        if (PyErr_Occurred())
        {
            PyObject *type, *error, *traceback;
            PyErr_Fetch(&type, &error, &traceback);
            PyObject *text = error != NULL ? PyObject_Str(error) : NULL;
            const char *message = text != NULL ? PyUnicode_AsUTF8(text) : NULL;
            ret.Value = -4;
            ret.ErrorMsg = strdup(message != NULL ? message : "An error was raised in the python function.");
            ret.Information = strdup(type != NULL ? ((PyTypeObject *)type)->tp_name : "");
            PyErr_Clear();
            Py_XDECREF(text);
            Py_XDECREF(type);
            Py_XDECREF(error);
            Py_XDECREF(traceback);
        }
        else
        {
            *retVal = value;
            ret.Value = 1;
        }
    }
    if (ret.ErrorMsg == NULL)
    {
        ret.ErrorMsg = strdup("");
    }
    if (ret.Information == NULL)
    {
        ret.Information = strdup("");
    }
    GIL_END
    return &ret;
}

int PyC_GetArrayObjectLength(PyObject *object)
{
    GIL_BEGIN
    Py_ssize_t length = PySequence_Size(object);
    if (length < 0)
    {
        PyErr_Clear();
    }
    GIL_END
    return (int)length;
}

void PyC_ObjectToArray(PyObject *object, double *data, int length)
{
    GIL_BEGIN
    for (int i = 0; i < length; i++)
    {
        PyObject *item = PySequence_GetItem(object, i);
        data[i] = item != NULL ? PyFloat_AsDouble(item) : 0.0;
        Py_XDECREF(item);
    }
    PyErr_Clear();
    GIL_END
}

PyObject *PyC_ArrayToObject(const double *data, int length)
{
    GIL_BEGIN
    PyObject *list = PyList_New(length);
    for (int i = 0; i < length && list != NULL; i++)
    {
        PyList_SET_ITEM(list, i, PyFloat_FromDouble(data[i]));
    }
    GIL_END
    return list;
}
