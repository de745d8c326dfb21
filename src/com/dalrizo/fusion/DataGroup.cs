/*
 * Wraps a native data group built from a file name, a header and an opaque handle. The header and
 * data sets it hands out are non-owning wrappers, valid only while this group is alive.
 */
namespace com.dalrizo.fusion {

using System;
using System.Runtime.InteropServices;

public partial class DataGroup : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal static HandleRef getCPtr(DataGroup obj) {
    if (obj != null)
      return obj.swigCPtr;
    else
      return new HandleRef(null, IntPtr.Zero);
  }

  ~DataGroup() {
    Dispose();
  }

  public DataGroup(string filename, DataGroupHeader dch, SWIGTYPE_p_void handle) : this(ixmelor_fusionPINVOKE.new_DataGroup(filename, DataGroupHeader.getCPtr(dch), SWIGTYPE_p_void.getCPtr(handle)), true) {
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public DataGroupHeader Header() {
    DataGroupHeader ret = new DataGroupHeader(ixmelor_fusionPINVOKE.DataGroup_Header(swigCPtr), false);
    return ret;
  }

  /// <summary>
  /// Returns null when the native lookup gives back a null pointer, instead of wrapping
  /// IntPtr.Zero.
  /// </summary>
  public DataSet DataSet(uint dataSetIdx) {
    IntPtr cPtr = ixmelor_fusionPINVOKE.DataGroup_DataSet__SWIG_0(swigCPtr, dataSetIdx);
    DataSet ret = (cPtr == IntPtr.Zero) ? null : new DataSet(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Looks up a data set by name. The null check runs before the pending-exception check, so a
  /// native failure still throws even when no pointer came back.
  /// </summary>
  public DataSet DataSet(SWIGTYPE_p_std__wstring dataSetName) {
    IntPtr cPtr = ixmelor_fusionPINVOKE.DataGroup_DataSet__SWIG_1(swigCPtr, SWIGTYPE_p_std__wstring.getCPtr(dataSetName));
    DataSet ret = (cPtr == IntPtr.Zero) ? null : new DataSet(cPtr, false);
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
