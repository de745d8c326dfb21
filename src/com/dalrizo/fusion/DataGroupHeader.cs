/*
 * Describes a native data group header: its name, its list of data set headers and two stored uint
 * positions. Data set headers are added through AddDataSetHdr and read back as non-owning
 * wrappers, so those wrappers depend on this header staying alive. FindDataSetHeader can return
 * null, while the indexed getters always wrap whatever pointer comes back.
 */
namespace com.dalrizo.fusion {

using System;
using System.Runtime.InteropServices;

public partial class DataGroupHeader : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal static HandleRef getCPtr(DataGroupHeader obj) {
    if (obj != null)
      return obj.swigCPtr;
    else
      return new HandleRef(null, IntPtr.Zero);
  }

  ~DataGroupHeader() {
    Dispose();
  }

  public DataGroupHeader() : this(ixmelor_fusionPINVOKE.new_DataGroupHeader__SWIG_0(), true) {
  }

  /// <summary>
  /// The name arrives as a native wstring handle, and a native failure during construction is
  /// surfaced by the pending-exception check.
  /// </summary>
  public DataGroupHeader(SWIGTYPE_p_std__wstring n) : this(ixmelor_fusionPINVOKE.new_DataGroupHeader__SWIG_1(SWIGTYPE_p_std__wstring.getCPtr(n)), true) {
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Clear() {
    ixmelor_fusionPINVOKE.DataGroupHeader_Clear(swigCPtr);
  }

  public void SetName(SWIGTYPE_p_std__wstring p) {
    ixmelor_fusionPINVOKE.DataGroupHeader_SetName(swigCPtr, SWIGTYPE_p_std__wstring.getCPtr(p));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns an owning wstring wrapper, unlike the data set getters, so the caller releases it
  /// independently of this header.
  /// </summary>
  public SWIGTYPE_p_std__wstring GetName() {
    SWIGTYPE_p_std__wstring ret = new SWIGTYPE_p_std__wstring(ixmelor_fusionPINVOKE.DataGroupHeader_GetName(swigCPtr), true);
    return ret;
  }

  public int GetDataSetCnt() {
    int ret = ixmelor_fusionPINVOKE.DataGroupHeader_GetDataSetCnt(swigCPtr);
    return ret;
  }

  /// <summary>
  /// A null p is forwarded as a null pointer, and any native failure shows up through the
  /// pending-exception check.
  /// </summary>
  public void AddDataSetHdr(DataSetHeader p) {
    ixmelor_fusionPINVOKE.DataGroupHeader_AddDataSetHdr(swigCPtr, DataSetHeader.getCPtr(p));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Wraps the returned pointer without a null check and without ownership, and the index is not
  /// range-checked in managed code.
  /// </summary>
  public DataSetHeader GetDataSet(int index) {
    DataSetHeader ret = new DataSetHeader(ixmelor_fusionPINVOKE.DataGroupHeader_GetDataSet(swigCPtr, index), false);
    return ret;
  }

  /// <summary>
  /// Behaves like GetDataSet on the managed side; the two differ only in which native accessor they
  /// call.
  /// </summary>
  public DataSetHeader GetDataSetConst(int index) {
    DataSetHeader ret = new DataSetHeader(ixmelor_fusionPINVOKE.DataGroupHeader_GetDataSetConst(swigCPtr, index), false);
    return ret;
  }

  /// <summary>
  /// Writes the range bounds into the caller's begin and end iterator objects instead of returning
  /// them.
  /// </summary>
  public void GetDataSetIterators(SWIGTYPE_p_std__vectorTzensaro_calvin_io__DataSetHeader_t__iterator begin, SWIGTYPE_p_std__vectorTzensaro_calvin_io__DataSetHeader_t__iterator end) {
    ixmelor_fusionPINVOKE.DataGroupHeader_GetDataSetIterators(swigCPtr, SWIGTYPE_p_std__vectorTzensaro_calvin_io__DataSetHeader_t__iterator.getCPtr(begin), SWIGTYPE_p_std__vectorTzensaro_calvin_io__DataSetHeader_t__iterator.getCPtr(end));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetDataSetPos(uint pos) {
    ixmelor_fusionPINVOKE.DataGroupHeader_SetDataSetPos(swigCPtr, pos);
  }

  public uint GetDataSetPos() {
    uint ret = ixmelor_fusionPINVOKE.DataGroupHeader_GetDataSetPos(swigCPtr);
    return ret;
  }

  public void SetNextCubePos(uint pos) {
    ixmelor_fusionPINVOKE.DataGroupHeader_SetNextCubePos(swigCPtr, pos);
  }

  public uint GetNextCubePos() {
    uint ret = ixmelor_fusionPINVOKE.DataGroupHeader_GetNextCubePos(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Returns null when no pointer comes back, so callers can test the result. A non-null result is
  /// non-owning and tied to this header's lifetime.
  /// </summary>
  public DataSetHeader FindDataSetHeader(SWIGTYPE_p_std__wstring dataSetName) {
    IntPtr cPtr = ixmelor_fusionPINVOKE.DataGroupHeader_FindDataSetHeader(swigCPtr, SWIGTYPE_p_std__wstring.getCPtr(dataSetName));
    DataSetHeader ret = (cPtr == IntPtr.Zero) ? null : new DataSetHeader(cPtr, false);
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
