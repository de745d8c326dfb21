/*
 * Exposes a native data set as a table. It is built from a file name, a DataSetHeader and an
 * opaque handle, and offers Open, Close, IsOpen and Delete for its lifetime, Rows, Cols,
 * BytesPerRow and Header for its shape, and typed readers for its values. Every method forwards
 * the stored handle to ixmelor_fusionPINVOKE. The constructor and the GetData overloads then check
 * SWIGPendingException and rethrow any native error as a C# exception, while the other methods
 * return whatever the native call returns.
 */
namespace com.dalrizo.fusion {
using System;
using System.Runtime.InteropServices;

public partial class DataSet : IDisposable {
  /// <summary>
  /// Handle to the native data set, passed as the first argument of every native call in this
  /// class; getCPtr exposes it to other wrappers.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// For a null DataSet this returns a handle holding IntPtr.Zero instead of throwing, so native
  /// code receives a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(DataSet obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The header and the handle are converted with their own getCPtr, so null for either sends a
  /// null pointer to the native constructor. The pending-exception check runs after construction,
  /// so a native failure surfaces here as a thrown exception.
  /// </summary>
  public DataSet(String fileName, DataSetHeader header, SWIGTYPE_p_void handle) : this(ixmelor_fusionPINVOKE.new_DataSet(fileName, DataSetHeader.getCPtr(header), SWIGTYPE_p_void.getCPtr(handle)), true) {
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Delete and Close forward to native calls that return nothing and are not followed by an
  /// exception check; they are separate entry points from Dispose.
  /// </summary>
  public void Delete() {
    ixmelor_fusionPINVOKE.DataSet_Delete(swigCPtr);
  }

  /// <summary>
  /// Open reports its outcome only as a bool, because no pending-exception check follows this call,
  /// so a false return is the only failure signal seen here.
  /// </summary>
  public bool Open() {
    bool ret = ixmelor_fusionPINVOKE.DataSet_Open(swigCPtr);
    return ret;
  }

  public void Close() {
    ixmelor_fusionPINVOKE.DataSet_Close(swigCPtr);
  }

  /// <summary>
  /// The header wrapper is built with false as its second argument, whereas the constructor passes
  /// true. The flag is chosen per call, so copy it exactly when adding similar getters.
  /// </summary>
  public DataSetHeader Header() {
    DataSetHeader ret = new DataSetHeader(ixmelor_fusionPINVOKE.DataSet_Header(swigCPtr), false);
    return ret;
  }

  public int Rows() {
    int ret = ixmelor_fusionPINVOKE.DataSet_Rows(swigCPtr);
    return ret;
  }

  public int Cols() {
    int ret = ixmelor_fusionPINVOKE.DataSet_Cols(swigCPtr);
    return ret;
  }

  public bool IsOpen() {
    bool ret = ixmelor_fusionPINVOKE.DataSet_IsOpen(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Single-cell readers take the row before the column and write one value through the typed
  /// pointer wrapper. The overload is picked by the C# type of the last argument, and each type
  /// goes to its own native entry point, __SWIG_0 through __SWIG_8.
  /// </summary>
  public void GetData(int row, int col, SWIGTYPE_p_unsigned_char value) {
    ixmelor_fusionPINVOKE.DataSet_GetData__SWIG_0(swigCPtr, row, col, SWIGTYPE_p_unsigned_char.getCPtr(value));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void GetData(int row, int col, SWIGTYPE_p_char value) {
    ixmelor_fusionPINVOKE.DataSet_GetData__SWIG_1(swigCPtr, row, col, SWIGTYPE_p_char.getCPtr(value));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void GetData(int row, int col, SWIGTYPE_p_unsigned_short value) {
    ixmelor_fusionPINVOKE.DataSet_GetData__SWIG_2(swigCPtr, row, col, SWIGTYPE_p_unsigned_short.getCPtr(value));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void GetData(int row, int col, SWIGTYPE_p_short value) {
    ixmelor_fusionPINVOKE.DataSet_GetData__SWIG_3(swigCPtr, row, col, SWIGTYPE_p_short.getCPtr(value));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void GetData(int row, int col, SWIGTYPE_p_unsigned_int value) {
    ixmelor_fusionPINVOKE.DataSet_GetData__SWIG_4(swigCPtr, row, col, SWIGTYPE_p_unsigned_int.getCPtr(value));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void GetData(int row, int col, SWIGTYPE_p_int value) {
    ixmelor_fusionPINVOKE.DataSet_GetData__SWIG_5(swigCPtr, row, col, SWIGTYPE_p_int.getCPtr(value));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void GetData(int row, int col, SWIGTYPE_p_float value) {
    ixmelor_fusionPINVOKE.DataSet_GetData__SWIG_6(swigCPtr, row, col, SWIGTYPE_p_float.getCPtr(value));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The text arrives in the native std::string or std::wstring behind the wrapper, not in a
  /// managed string.
  /// </summary>
  public void GetData(int row, int col, SWIGTYPE_p_std__string value) {
    ixmelor_fusionPINVOKE.DataSet_GetData__SWIG_7(swigCPtr, row, col, SWIGTYPE_p_std__string.getCPtr(value));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void GetData(int row, int col, SWIGTYPE_p_std__wstring value) {
    ixmelor_fusionPINVOKE.DataSet_GetData__SWIG_8(swigCPtr, row, col, SWIGTYPE_p_std__wstring.getCPtr(value));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Range readers put the column first, then the starting row and the count, the reverse of the
  /// single-cell overloads. Swapping them still compiles, because all three are int.
  /// </summary>
  public void GetData(int col, int startRow, int count, SWIGTYPE_p_std__vectorTunsigned_char_t values) {
    ixmelor_fusionPINVOKE.DataSet_GetData__SWIG_9(swigCPtr, col, startRow, count, SWIGTYPE_p_std__vectorTunsigned_char_t.getCPtr(values));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void GetData(int col, int startRow, int count, SWIGTYPE_p_std__vectorTchar_t values) {
    ixmelor_fusionPINVOKE.DataSet_GetData__SWIG_10(swigCPtr, col, startRow, count, SWIGTYPE_p_std__vectorTchar_t.getCPtr(values));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void GetData(int col, int startRow, int count, SWIGTYPE_p_std__vectorTunsigned_short_t values) {
    ixmelor_fusionPINVOKE.DataSet_GetData__SWIG_11(swigCPtr, col, startRow, count, SWIGTYPE_p_std__vectorTunsigned_short_t.getCPtr(values));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void GetData(int col, int startRow, int count, SWIGTYPE_p_std__vectorTshort_t values) {
    ixmelor_fusionPINVOKE.DataSet_GetData__SWIG_12(swigCPtr, col, startRow, count, SWIGTYPE_p_std__vectorTshort_t.getCPtr(values));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void GetData(int col, int startRow, int count, SWIGTYPE_p_std__vectorTunsigned_int_t values) {
    ixmelor_fusionPINVOKE.DataSet_GetData__SWIG_13(swigCPtr, col, startRow, count, SWIGTYPE_p_std__vectorTunsigned_int_t.getCPtr(values));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void GetData(int col, int startRow, int count, SWIGTYPE_p_std__vectorTint_t values) {
    ixmelor_fusionPINVOKE.DataSet_GetData__SWIG_14(swigCPtr, col, startRow, count, SWIGTYPE_p_std__vectorTint_t.getCPtr(values));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void GetData(int col, int startRow, int count, SWIGTYPE_p_std__vectorTfloat_t values) {
    ixmelor_fusionPINVOKE.DataSet_GetData__SWIG_15(swigCPtr, col, startRow, count, SWIGTYPE_p_std__vectorTfloat_t.getCPtr(values));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void GetData(int col, int startRow, int count, SWIGTYPE_p_std__vectorTstd__string_t values) {
    ixmelor_fusionPINVOKE.DataSet_GetData__SWIG_16(swigCPtr, col, startRow, count, SWIGTYPE_p_std__vectorTstd__string_t.getCPtr(values));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void GetData(int col, int startRow, int count, SWIGTYPE_p_std__vectorTstd__wstring_t values) {
    ixmelor_fusionPINVOKE.DataSet_GetData__SWIG_17(swigCPtr, col, startRow, count, SWIGTYPE_p_std__vectorTstd__wstring_t.getCPtr(values));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// GetDataRaw writes into a caller-supplied buffer pointer and returns an int from the native
  /// call. No pending-exception check follows, so that int is the only result reported.
  /// </summary>
  public int GetDataRaw(int col, int startRow, int count, SWIGTYPE_p_unsigned_char values) {
    int ret = ixmelor_fusionPINVOKE.DataSet_GetDataRaw__SWIG_0(swigCPtr, col, startRow, count, SWIGTYPE_p_unsigned_char.getCPtr(values));
    return ret;
  }

  /// <summary>
  /// This overload hands a managed string straight to the native call with no wrapper conversion,
  /// unlike the other GetDataRaw overloads.
  /// </summary>
  public int GetDataRaw(int col, int startRow, int count, string values) {
    int ret = ixmelor_fusionPINVOKE.DataSet_GetDataRaw__SWIG_1(swigCPtr, col, startRow, count, values);
    return ret;
  }

  public int GetDataRaw(int col, int startRow, int count, SWIGTYPE_p_unsigned_short values) {
    int ret = ixmelor_fusionPINVOKE.DataSet_GetDataRaw__SWIG_2(swigCPtr, col, startRow, count, SWIGTYPE_p_unsigned_short.getCPtr(values));
    return ret;
  }

  public int GetDataRaw(int col, int startRow, int count, SWIGTYPE_p_short values) {
    int ret = ixmelor_fusionPINVOKE.DataSet_GetDataRaw__SWIG_3(swigCPtr, col, startRow, count, SWIGTYPE_p_short.getCPtr(values));
    return ret;
  }

  public int GetDataRaw(int col, int startRow, int count, SWIGTYPE_p_unsigned_int values) {
    int ret = ixmelor_fusionPINVOKE.DataSet_GetDataRaw__SWIG_4(swigCPtr, col, startRow, count, SWIGTYPE_p_unsigned_int.getCPtr(values));
    return ret;
  }

  public int GetDataRaw(int col, int startRow, int count, SWIGTYPE_p_int values) {
    int ret = ixmelor_fusionPINVOKE.DataSet_GetDataRaw__SWIG_5(swigCPtr, col, startRow, count, SWIGTYPE_p_int.getCPtr(values));
    return ret;
  }

  public int GetDataRaw(int col, int startRow, int count, SWIGTYPE_p_float values) {
    int ret = ixmelor_fusionPINVOKE.DataSet_GetDataRaw__SWIG_6(swigCPtr, col, startRow, count, SWIGTYPE_p_float.getCPtr(values));
    return ret;
  }

  public int GetDataRaw(int col, int startRow, int count, SWIGTYPE_p_std__string values) {
    int ret = ixmelor_fusionPINVOKE.DataSet_GetDataRaw__SWIG_7(swigCPtr, col, startRow, count, SWIGTYPE_p_std__string.getCPtr(values));
    return ret;
  }

  public int GetDataRaw(int col, int startRow, int count, SWIGTYPE_p_std__wstring values) {
    int ret = ixmelor_fusionPINVOKE.DataSet_GetDataRaw__SWIG_8(swigCPtr, col, startRow, count, SWIGTYPE_p_std__wstring.getCPtr(values));
    return ret;
  }

  /// <summary>
  /// The enum is cast to int, so the native side receives its underlying numeric value, and
  /// renumbering DataSetColumnTypes changes what is checked. Nothing is returned and no pending
  /// exception is checked here.
  /// </summary>
  public void CheckRowColumnAndType(int row, int col, DataSetColumnTypes type) {
    ixmelor_fusionPINVOKE.DataSet_CheckRowColumnAndType(swigCPtr, row, col, (int)type);
  }

  public int BytesPerRow() {
    int ret = ixmelor_fusionPINVOKE.DataSet_BytesPerRow(swigCPtr);
    return ret;
  }

}

}
