/*
 * Builds and reads a native header that describes a data set: its name, a list of name/value
 * parameters, an ordered list of column types, a row count and two file positions. Columns are
 * appended one at a time, either from a ColumnType wrapper or by a typed helper, and are read back
 * by index with GetColumnType. The size getters report values held on the native side. Methods
 * whose native call can fail check SWIGPendingException afterwards and rethrow.
 */
namespace com.dalrizo.fusion {
using System;
using System.Runtime.InteropServices;

public partial class DataSetHeader : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal static HandleRef getCPtr(DataSetHeader obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer calls Dispose, so native cleanup runs through one method whether the caller
  /// disposes the object or the collector finalizes it.
  /// </summary>
  ~DataSetHeader() {
    Dispose();
  }

  /// <summary>
  /// The parameterless constructor creates a fresh native header and passes true. Headers returned
  /// by DataSet.Header and DataSetReader.GetDataSetHeader pass false instead.
  /// </summary>
  public DataSetHeader() : this(ixmelor_fusionPINVOKE.new_DataSetHeader(), true) {
  }

  public void Clear() {
    ixmelor_fusionPINVOKE.DataSetHeader_Clear(swigCPtr);
  }

  public int GetDataSize() {
    int ret = ixmelor_fusionPINVOKE.DataSetHeader_GetDataSize(swigCPtr);
    return ret;
  }

  public int GetRowSize() {
    int ret = ixmelor_fusionPINVOKE.DataSetHeader_GetRowSize(swigCPtr);
    return ret;
  }

  public void SetName(SWIGTYPE_p_std__wstring p) {
    ixmelor_fusionPINVOKE.DataSetHeader_SetName(swigCPtr, SWIGTYPE_p_std__wstring.getCPtr(p));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each call wraps a new native string, built with true like the result of GetColumnType, so
  /// every call yields a separate wrapper object.
  /// </summary>
  public SWIGTYPE_p_std__wstring GetName() {
    SWIGTYPE_p_std__wstring ret = new SWIGTYPE_p_std__wstring(ixmelor_fusionPINVOKE.DataSetHeader_GetName(swigCPtr), true);
    return ret;
  }

  public int GetNameValParamCnt() {
    int ret = ixmelor_fusionPINVOKE.DataSetHeader_GetNameValParamCnt(swigCPtr);
    return ret;
  }

  public void AddNameValParam(ParameterNameValueType p) {
    ixmelor_fusionPINVOKE.DataSetHeader_AddNameValParam(swigCPtr, ParameterNameValueType.getCPtr(p));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Neither iterator is returned. The caller creates both iterator wrappers and their handles go
  /// to the native call, so results can reach the caller only through those objects.
  /// </summary>
  public void GetNameValIterators(SWIGTYPE_p_std__vectorTzensaro_calvin_parameter__ParameterNameValueType_t__const_iterator begin, SWIGTYPE_p_std__vectorTzensaro_calvin_parameter__ParameterNameValueType_t__const_iterator end) {
    ixmelor_fusionPINVOKE.DataSetHeader_GetNameValIterators(swigCPtr, SWIGTYPE_p_std__vectorTzensaro_calvin_parameter__ParameterNameValueType_t__const_iterator.getCPtr(begin), SWIGTYPE_p_std__vectorTzensaro_calvin_parameter__ParameterNameValueType_t__const_iterator.getCPtr(end));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The bool is the native found flag; the matching parameter, if there is one, reaches the caller
  /// through the result object passed by handle.
  /// </summary>
  public bool FindNameValParam(SWIGTYPE_p_std__wstring name, ParameterNameValueType result) {
    bool ret = ixmelor_fusionPINVOKE.DataSetHeader_FindNameValParam(swigCPtr, SWIGTYPE_p_std__wstring.getCPtr(name), ParameterNameValueType.getCPtr(result));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void AddColumnType(ColumnType colType) {
    ixmelor_fusionPINVOKE.DataSetHeader_AddColumnType(swigCPtr, ColumnType.getCPtr(colType));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddIntColumnType() {
    ixmelor_fusionPINVOKE.DataSetHeader_AddIntColumnType(swigCPtr);
  }

  public void AddUIntColumnType() {
    ixmelor_fusionPINVOKE.DataSetHeader_AddUIntColumnType(swigCPtr);
  }

  public void AddShortColumnType() {
    ixmelor_fusionPINVOKE.DataSetHeader_AddShortColumnType(swigCPtr);
  }

  public void AddUShortColumnType() {
    ixmelor_fusionPINVOKE.DataSetHeader_AddUShortColumnType(swigCPtr);
  }

  public void AddByteColumnType() {
    ixmelor_fusionPINVOKE.DataSetHeader_AddByteColumnType(swigCPtr);
  }

  public void AddUByteColumnType() {
    ixmelor_fusionPINVOKE.DataSetHeader_AddUByteColumnType(swigCPtr);
  }

  public void AddFloatColumnType() {
    ixmelor_fusionPINVOKE.DataSetHeader_AddFloatColumnType(swigCPtr);
  }

  /// <summary>
  /// Text columns take a length, passed on unchanged as an int; the fixed-width helpers above take
  /// none.
  /// </summary>
  public void AddAsciiColumnType(int len) {
    ixmelor_fusionPINVOKE.DataSetHeader_AddAsciiColumnType(swigCPtr, len);
  }

  public void AddUnicodeColumnType(int len) {
    ixmelor_fusionPINVOKE.DataSetHeader_AddUnicodeColumnType(swigCPtr, len);
  }

  public ColumnType GetColumnType(int index) {
    ColumnType ret = new ColumnType(ixmelor_fusionPINVOKE.DataSetHeader_GetColumnType(swigCPtr, index), true);
    return ret;
  }

  public int GetRowCnt() {
    int ret = ixmelor_fusionPINVOKE.DataSetHeader_GetRowCnt(swigCPtr);
    return ret;
  }

  public void SetRowCnt(int p) {
    ixmelor_fusionPINVOKE.DataSetHeader_SetRowCnt(swigCPtr, p);
  }

  public int GetColumnCnt() {
    int ret = ixmelor_fusionPINVOKE.DataSetHeader_GetColumnCnt(swigCPtr);
    return ret;
  }

  /// <summary>
  /// File positions are uint, so offsets above uint.MaxValue (4294967295) cannot be stored through
  /// these setters.
  /// </summary>
  public void SetHeaderStartFilePos(uint pos) {
    ixmelor_fusionPINVOKE.DataSetHeader_SetHeaderStartFilePos(swigCPtr, pos);
  }

  public uint GetHeaderStartFilePos() {
    uint ret = ixmelor_fusionPINVOKE.DataSetHeader_GetHeaderStartFilePos(swigCPtr);
    return ret;
  }

  public void SetDataStartFilePos(uint pos) {
    ixmelor_fusionPINVOKE.DataSetHeader_SetDataStartFilePos(swigCPtr, pos);
  }

  public uint GetDataStartFilePos() {
    uint ret = ixmelor_fusionPINVOKE.DataSetHeader_GetDataStartFilePos(swigCPtr);
    return ret;
  }

}

}
